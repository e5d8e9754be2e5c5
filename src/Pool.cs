/*
 * Hands out bullet and ball objects. When its list is empty, it instantiates a template that is
 * loaded from Resources on first use and cached. Otherwise it reactivates and returns the first
 * listed object, which stays in the list. Objects handed back through SetBullet or SetBall are
 * destroyed rather than stored.
 */
using System.Collections.Generic;
using UnityEngine;

public class Pool : MonoBehaviour
{
    public static Pool Instance = null;

    private GameObject bulletTemplate;
    private GameObject ballTemplate;

    private List<GameObject> ballPool = new List<GameObject>();
    private List<GameObject> bulletPool = new List<GameObject>();

    private void Awake()
    {
        // Only the first Pool to wake becomes Instance. Any later one keeps running but cannot be
        // reached through Instance.
        if (Instance == null)
        {
            Instance = this;
        }
    }

    public GameObject GetBullet()
    {
        if (bulletPool.Count <= 0)
        {
            if (bulletTemplate == null)
            {
                bulletTemplate = Resources.Load<GameObject>("GameObject/Bullet");
            }
            GameObject go = Instantiate(bulletTemplate);
            return go;
        }

        bulletPool[0].SetActive(true);
        return bulletPool[0];
    }

    public void SetBullet(GameObject bullet)
    {
        Destroy(bullet);
    }

    public GameObject GetBall()
    {
        if (ballPool.Count <= 0)
        {
            if (ballTemplate == null)
            {
                ballTemplate = Resources.Load<GameObject>("GameObject/Ball");
            }
            GameObject go = Instantiate(ballTemplate);
            return go;
        }

        ballPool[0].SetActive(true);
        return ballPool[0];
    }

    public void SetBall(GameObject ball)
    {
        Destroy(ball);
    }
}
