/*
 * Moves a fired shot upward and removes it once it passes the top edge of the view. Init must run
 * before the first Update, because it sets the speed, starts a 0.1 s slide to the row's x offset
 * and seeds the step.
 */
using UnityEngine;
using DG.Tweening;

public class Bullet : MonoBehaviour
{
    private float speed;
    private Vector3 moveStep = new Vector3();
    [HideInInspector]
    public float power;

    void Start()
    {
        Common.PlaySoundEffect("SFX:Bullet");
    }

    /// <summary>
    /// 初始化子弹
    /// </summary>
    /// <param name="_speed"></param>
    /// <param name="_xOffset"></param>
    public void Init(float _speed ,float _xOffset)
    {
        this.speed = _speed;
        this.transform.DOMoveX(_xOffset, 0.1f);
        moveStep = new Vector3(0, speed, 0);
    }

    // Update is called once per frame
    void Update()
    {
        // The step grows by speed on every frame, so the shot speeds up: with speed 0.05 it moves
        // 0.1, then 0.15, then 0.2 units.
        moveStep.y += speed;
        this.transform.position += moveStep;

        if (this.transform.position.y > GameController.Instance.leftGenerateLocation.y)
        {
            Destroy(gameObject);
        }
    }
}
