/*
 * A ball enemy whose remaining life is shown on a child text. Init sets its size, colour, draw
 * order and life and adds it to GameController.allBall, and AddVelocity later turns its collider
 * on and sends it toward x = 0. While gameState is 1, each bullet trigger takes life and returns
 * the bullet to the pool. The hit that takes life to zero or below blasts the ball, which drops
 * diamonds, adds progress and calls CrossLevel once progress reaches the level total. Touching the
 * player sets gameState to 3 and swaps GamePanel for FailedPanel.
 */
using UnityEngine;
using TMPro;

/// <summary>
/// 小球: 子弹打掉生命, 爆炸掉钻石并增加进度, 碰到炮台则失败
/// </summary>
public class Ball : Enemy
{
    private BallInfo ballInfo;
    private float life;                     //剩余生命
    private TextMeshPro lifeText;
    private const float sizeScale = 0.7f;   //每级大小的缩放
    private const float moveSpeed = 1f;     //落下后的横向速度

    /// <summary>
    /// 初始化小球
    /// </summary>
    public void Init(int _ballLife, int _ballSize, int _destroyRewardCoin, int[] _ballColor)
    {
        ballInfo = new BallInfo(_ballLife, 0, _ballSize, _destroyRewardCoin, _ballColor);
        life = _ballLife;
        // Scale grows with size: size 2 gives 1.4, and size 3 gives 2.1.
        this.transform.localScale = Vector3.one * _ballSize * sizeScale;
        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
        // The colour array holds values from 0 to 255 and needs at least three entries.
        spriteRenderer.color = new Color(_ballColor[0] / 255f, _ballColor[1] / 255f, _ballColor[2] / 255f);
        // Each new ball takes the next sorting order from countZ, so later balls draw on top.
        spriteRenderer.sortingOrder = GameController.Instance.countZ++;    //新球在上层
        lifeText = GetComponentInChildren<TextMeshPro>();
        lifeText.text = _ballLife.ToString();
        GameController.Instance.allBall.Add(this);
    }

    /// <summary>
    /// 开启碰撞, 向中间运动
    /// </summary>
    public void AddVelocity()
    {
        GetComponent<CircleCollider2D>().enabled = true;
        // A ball right of x = 0 moves left at 1 unit a second; any other ball, one at exactly 0
        // included, moves right; the vertical velocity is set to 0.
        GetComponent<Rigidbody2D>().velocity = new Vector2(this.transform.position.x > 0 ? -moveSpeed : moveSpeed, 0);
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.transform.tag == "downBorder")
        {
            Common.PlaySoundEffect("SFX:rebound");
        }
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (GameController.Instance.gameState != 1)
        {
            return;
        }
        Bullet bullet = collider.GetComponent<Bullet>();
        if (bullet != null)
        {
            BeHit(bullet);
        }
        else if (collider.tag == "Player")
        {
            Failed();
        }
    }

    /// <summary>
    /// 被子弹击中
    /// </summary>
    private void BeHit(Bullet bullet)
    {
        // Life is a float cut by the bullet's power, and every hit adds 1 to the score whatever
        // the damage.
        life -= bullet.power;
        GameArchives.Instance.CurrentScore++;
        Destroy(Instantiate(GameArchives.Instance.HitEffect, bullet.transform.position, Quaternion.identity), 1f);
        Pool.Instance.SetBullet(bullet.gameObject);
        // The text rounds up, so life 2.5 shows 3 and life 0.2 shows 1.
        lifeText.text = Mathf.CeilToInt(life).ToString();
        // 同一帧被多颗子弹打死时只爆炸一次
        if (life <= 0 && GameController.Instance.allBall.Remove(this))
        {
            Blast();
        }
    }

    /// <summary>
    /// 爆炸: 掉钻石, 加进度, 进度满则通关
    /// </summary>
    private void Blast()
    {
        Common.PlaySoundEffect("SFX:Blast");
        Destroy(Instantiate(GameArchives.Instance.SmokeEffect, this.transform.position, Quaternion.identity), 1f);
        // The diamond count is destroyRewardCoin × GetCoins / 100 in integer maths: 30 × 150 / 100
        // = 45, while 5 × 10 / 100 = 0.
        GameController.Instance.InitDiamondByBallLife(ballInfo.destroyRewardCoin * GameArchives.Instance.coinTemplate.GetCoins / 100, this.transform.position);
        // Progress gained doubles with each size: size 1 gives 1, and size 3 gives 4.
        GameController.Instance.CurrentProgress += (int)Mathf.Pow(2, ballInfo.ballSize - 1);
        Pool.Instance.SetBall(gameObject);
        // The ball is already back in the pool when the level-complete check runs.
        if (GameController.Instance.CurrentProgress >= GameController.Instance.currentLevelAllProgress)
        {
            Common.PlaySoundEffect("SFX:win");
            GameController.Instance.CrossLevel();
        }
    }

    /// <summary>
    /// 碰到炮台, 游戏失败
    /// </summary>
    private void Failed()
    {
        // Setting gameState to 3 first makes later triggers on every ball return early.
        GameController.Instance.gameState = 3;
        PanelManager.FindPanel("GamePanel").MoveOutToUpAndDestroy(null);
        PanelManager.Create<FailedPanel>("UI/Prefab/FailedPanel", GameObject.Find("Canvas")).MoveInForUp<FailedPanel>();
    }
}
