/*
 * Drives the cannon at the bottom. While the round is in state 1 and firing is allowed, it eases
 * toward the pointer's world x. While the button is held, it spins both wheels toward the pointer,
 * and it picks up the diamonds it touches. It reads GameController.Instance every frame, so that
 * instance must exist.
 */
using UnityEngine;
using DG.Tweening;

public class Player : MonoBehaviour
{
    private Collider2D collider2D;

    private const float zeroDis = 0.1f;
    private const float rotateSpeed = 720;  //旋转速度
    private float realrotateSpeed;

    public Transform leftWheel;
    public Transform rightWheel;
    public Transform barrel;
    public GameObject bulletReferenceObject;

    private float moveSpeed = 20f;
    private Vector3 endPosition;
    private Vector3 wheelAngles;
    // Use this for initialization
    private void Awake()
    {
        collider2D = this.GetComponent<Collider2D>();
        endPosition = new Vector3();

        // Both wheels share one angle vector, seeded from the left wheel, so they turn together.
        this.wheelAngles = leftWheel.localEulerAngles;
    }

    // Update is called once per frame
    void Update()
    {
        if (GameController.Instance.gameState != 1)
        {
            return;
        }

        if (GameController.Instance.canMove)
        {
            endPosition.x = Camera.main.ScreenToWorldPoint(Input.mousePosition).x;
            endPosition.y = this.transform.position.y;
            endPosition.z = this.transform.position.z;
            // Lerp with t = 20 * deltaTime closes about a third of the gap per frame at 60 fps.
            // Lerp clamps t to 1, so at 20 fps or slower the cannon jumps straight to the pointer.
            this.transform.position = Vector3.Lerp(this.transform.position, endPosition, moveSpeed * Time.deltaTime);
        }

        if (Input.GetMouseButton(0))
        {
            // Only the direction matters here: the spin is +720 or -720 degrees per second, or 0
            // within 0.1 units of the pointer.
            SetSpeed(Camera.main.ScreenToWorldPoint(Input.mousePosition).x);

            wheelAngles.z += realrotateSpeed * Time.deltaTime;
            rightWheel.localEulerAngles = wheelAngles;
            leftWheel.localEulerAngles = wheelAngles;
        }

        if (Input.GetMouseButtonUp(0))
        {
            Stop();
        }
    }

    public void SetSpeed(float mouseX)
    {
        float num = Mathf.Abs(mouseX - this.transform.position.x);

        if (num > zeroDis)
        {
            if (mouseX > this.transform.position.x)
            {
                realrotateSpeed = rotateSpeed;
            }
            else if (mouseX < this.transform.position.x)
            {
                realrotateSpeed = -rotateSpeed;
            }
        }
        else
        {
            realrotateSpeed = 0;
        }
    }

    public void Stop()
    {
        realrotateSpeed = 0;
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        // Only colliders tagged diamond are collected. The sound plays before DropDiamond handles
        // the pickup.
        if (collider.tag == "diamond")
        {
            Common.PlaySoundEffect("SFX:coins");
            collider.GetComponent<DropDiamond>().BeEaten();
        }
    }
}
