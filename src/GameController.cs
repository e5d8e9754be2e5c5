/*
 * Runs the round loop. A screen click moves the game through its states, holding the button fires
 * rows of shots from the player's barrel, and a coroutine feeds balls from the level's ball list.
 * StartGame loads the level's ball strings and refresh points, and SendBalls then takes them one
 * by one while gameState stays 1. Progress, kept through CurrentProgress, is divided by the level
 * total to decide when refresh points add extra balls. Update also keeps a six-second stall timer
 * that lets SendBalls push a ball even when the field is busy, and the class turns ball life into
 * diamonds and loads skins by level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Assets.Scripts;
using System;

public class GameController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so callers such as SetClearCheckTime must tolerate
    /// null.
    /// </summary>
    public static GameController Instance = null;

    /// <summary>
    /// Update also handles state 4: a click then closes the PausePanel, sets timeScale back to 1
    /// and returns to state 1. Player reads this field and acts only in state 1.
    /// </summary>
    [HideInInspector]
    public int gameState;   //游戏状态,0初始化完成 1游戏中,2通关 3失败

    [SerializeField]
    public Player player;
    [HideInInspector]
    public int countZ = 1;

    [HideInInspector]
    public List<Ball> allBall = new List<Ball>();   //场上所有的球
    [HideInInspector]
    public Vector2 leftGenerateLocation, rightGenerateLocation; //固定生成的点
    /// <summary>
    /// Set in Awake to the absolute world x of the view's left edge. A click whose truncated x is
    /// at least this far from 0 is ignored.
    /// </summary>
    private float borderWidth;           //平台固定宽度

    private int currentProgress;        //当前进度
    [HideInInspector]
    public int currentLevelEatDiamond;  //当前关卡里面玩家吃的钻石数
    [HideInInspector]
    public int currentLevelAllProgress; //当前关卡所有进度
    /// <summary>
    /// A click in state 1 sets this, and releasing the button clears it. Player follows the pointer
    /// only while it is true.
    /// </summary>
    [HideInInspector]
    public bool canMove;                //子弹是否可以发射
    /// <summary>
    /// Divisor for bullet speed: each shot's starting per-frame step is bulletTransformYvalue / 20.
    /// </summary>
    private float bulletMoveTime = 20f;     //20秒 达到最顶端

    [SerializeField]
    private Transform markPosition;     //标记炮台位置
    [HideInInspector]
    public float bulletTransformYvalue; //子弹高度Y轴

    /// <summary>
    /// Remaining ball strings for the level, each written as life,size,lifeRange,reward. SendBall
    /// takes them from the front.
    /// </summary>
    private List<string> ballInfoArray = new List<string>();
    /// <summary>
    /// Refresh points as percentage strings. A point is removed once progress passes it.
    /// </summary>
    private List<string> refreshBallInfo = new List<string>();
    private float deltaX = 0.1f;    //弹幕的间隔值
    public Action<int> currentProgressChange;   //委托改变
    [SerializeField]
    private Transform backImage;    //更换背景图
    /// <summary>
    /// Counts up in scaled seconds to 6. SetClearCheckTime puts it back to 0.
    /// </summary>
    private float checkTime;//检查时间
    /// <summary>
    /// Update sets this every 6 seconds. SendBalls clears it when it uses the flag to send one
    /// ball.
    /// </summary>
    private bool nochange;//检查是否卡死
    GameObject paokouEffect;//炮口特效
    void Awake()
    {
        Instance = this;//创建单例对象
        GetBallGeneratePosition();  //获取小球生成位置
        borderWidth = Mathf.Abs(Camera.main.ViewportToWorldPoint(new Vector3(0, 1, 0)).x);  //平台固定宽度
        // This is the difference of the absolute y values of the view top and the barrel mark: a
        // top at 5 and a mark at -3 give 2.
        bulletTransformYvalue = Mathf.Abs(Camera.main.ViewportToWorldPoint(new Vector3(0, 1, 0)).y) - Mathf.Abs(markPosition.position.y);    //子弹高度Y轴
        ResetPlayerPosition();

        // The first digit of the level ID is dropped before parsing, so 1012 becomes "012" and
        // then 12. SetSkin loads its art from GameArchives.SkinNum.
        SetSkin(int.Parse(GameArchives.Instance.CurrentLevelID.ToString().Substring(1)));
    }

    #region 玩法方法
    private void ResetBackImage()
    {
        // The background sits at 0 only in the waiting state 0. In every other state it is shifted
        // 200 down.
        if (this.gameState == 0)
        {
            backImage.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
        }
        else
        {
            backImage.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -200f);
        }
    }
    private void ResetPlayerPosition()
    {
        player.transform.DOMove(new Vector3(markPosition.position.x, markPosition.position.y, player.transform.position.z), 0.3f).SetEase(Ease.InOutSine);
    }
    /// <summary>
    /// 开始游戏
    /// </summary>
    private void StartGame(int gameLevel)
    {
        // PauseGame leaves timeScale at 0, so it is set back to 1 before the round's tweens start.
        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }
        ResetPlayerPosition();
        CurrentProgress = 0;
        currentLevelEatDiamond = 0;
        // The queue is emptied here and refilled by GetCurrentLevelBallInfo. Without this, the new
        // level's balls would queue behind any left over.
        ballInfoArray.Clear();
        GetCurrentLevelBallInfo();
        // Update's case 0 calls StartGame while the state is still 0, so the home panel is swapped
        // for the game panel. Case 2 calls it in state 2, so the existing GamePanel is kept.
        if (this.gameState == 0)
        {
            FindObjectOfType<HomePanel>().TweenOutTransform();
            PanelManager.Create<GamePanel>("UI/Prefab/GamePanel", GameObject.Find("Canvas")).MoveInForUp<GamePanel>();
        }
        // The template is built before any ball is sent, because SendBall colors each ball from
        // it.
        GameArchives.Instance.colorTemplate = ColorTemplate.Tem(GameArchives.Instance.currentLevelTemplate.ColorInfo);
        // SendBalls waits one real-time second before it tests gameState. By then the caller has
        // already set the state to 1.
        StartCoroutine(SendBalls(1));
        if (Common.IsPlaySoundEffect("SFX:win"))
        {
            Common.StopSoundEffect("SFX:win");
        }
        Common.PlayBackground("BGM:bg");
        WJSound2D.BgAudioSource.volume = 1;
        WJSound2D.BgAudioSource.pitch = 1;
    }
    /// <summary>
    /// Runs while gameState is 1. A ball is sent when the field is empty, when the six second
    /// stall flag from Update is set, or for each refresh point that progress reaches.
    /// </summary>
    IEnumerator SendBalls(float coolingTime)
    {
        int progressCount = 0;
        // The wait uses real time, so it also passes while timeScale is 0.
        yield return new WaitForSecondsRealtime(coolingTime);
        while (this.gameState == 1)
        {
            // Each refresh point reached adds one ball to send, even with balls on the field.
            progressCount += JudgeCanRefreshBall((float)CurrentProgress / currentLevelAllProgress);
            // An empty queue ends the loop, and the break is what ends the coroutine.
            if (ballInfoArray.Count <= 0)   //不刷新小球了
            {
                StopCoroutine(SendBalls(coolingTime));
                break;
            }
            if (allBall.Count <= 0)
            {
                SendBall();
            }
            else
            {
                if (nochange)
                {
                    this.nochange = false;
                    SendBall();
                }
                else if (progressCount > 0)
                {
                    progressCount--;
                    SendBall();
                }
            }
            // The loop checks once per physics step, so at most one ball is sent per step.
            yield return new WaitForFixedUpdate();
        }
    }
    private void SendBall()
    {
        // A string such as "10,2,5,3" gives life 10 to 14 (Random.Range with ints excludes its
        // top), size 2 and reward 3.
        string[] ball = ballInfoArray[0].Split(',');
        int ballLife = int.Parse(ball[0]) + UnityEngine.Random.Range(0, int.Parse(ball[2]));
        Vector2 birthPlace = GetRandomBirthPlace();
        SendOneBall(ballLife, int.Parse(ball[1]), int.Parse(ball[3]),
            GetColorValue(ballLife, GameArchives.Instance.colorTemplate), birthPlace);
        ballInfoArray.RemoveAt(0);
    }
    /// <summary>
    /// 生成小球
    /// </summary>
    /// <param name="ballLife"></param>
    /// <param name="ballSize"></param>
    /// <param name="color"></param>
    /// <param name="birth"></param>
    private void SendOneBall(int ballLife, int ballSize, int destroyRewardCoin, int[] color, Vector2 birth)
    {
        // The object comes from the pool and is given a new Ball component on every send.
        GameObject go = Pool.Instance.GetBall();
        Ball ball = go.AddComponent<Ball>();
        // Physics and collision stay off while the ball slides in from outside the view.
        // AddVelocity runs when the 2 s slide ends.
        ball.GetComponent<Rigidbody2D>().Sleep();
        ball.GetComponent<CircleCollider2D>().enabled = false;
        ball.Init(ballLife, ballSize, destroyRewardCoin, color);
        // The ball is placed 2 units below the birth point, which lies 1 unit beyond the left or
        // right edge of the view.
        ball.transform.position = new Vector3(birth.x, birth.y - 2, ball.transform.position.z);
        // A positive x means the right-hand point, so the ball moves 2.5 units left; otherwise it
        // moves right. Either way it ends about 1.5 units inside the edge.
        if (ball.transform.position.x > 0)
        {
            ball.transform.DOMoveX(ball.transform.position.x - 2.5f, 2).OnComplete(() => ball.AddVelocity());
        }
        else
        {
            ball.transform.DOMoveX(ball.transform.position.x + 2.5f, 2).OnComplete(() => ball.AddVelocity());
        }
    }
    /// <summary>
    /// 达到进度添加小球
    /// </summary>
    private int JudgeCanRefreshBall(float currentProgress)
    {
        int count = 0;
        foreach (string item in refreshBallInfo)
        {
            // The ratio becomes a whole percent by truncation: 10 of 40 gives 0.25 and so 25,
            // which passes a point of "20" but not one of "50".
            if ((int)(currentProgress * 100) >= int.Parse(item))
            {
                count++;
            }
        }
        // Every passed point is removed, so each is counted once.
        if (count > 0)
        {
            refreshBallInfo.RemoveAll(item => (int)(currentProgress * 100) >= int.Parse(item));
        }
        return count;
    }
    /// <summary>
    /// 关卡设置
    /// </summary> 
    private void GetCurrentLevelBallInfo()
    {
        string allBallInfo = GameArchives.Instance.currentLevelTemplate.BallInfo;
        string allRefreshPoint = GameArchives.Instance.currentLevelTemplate.RefreshPoint;
        // Every comma piece must be a number, because int.Parse in JudgeCanRefreshBall and
        // float.Parse below throw on anything else.
        string[] refreshPoint = allRefreshPoint.Split(',');
        string[] ballInfo = allBallInfo.Split(';');
        // Cleared first, so points left from an earlier attempt do not carry over.
        refreshBallInfo.Clear();
        for (int i = 0; i < refreshPoint.Length; i++)
        {
            refreshBallInfo.Add(refreshPoint[i]);
        }
        //计算出总进度
        this.currentLevelAllProgress = 0;
        for (int j = 0; j < ballInfo.Length; j++)
        {
            ballInfoArray.Add(ballInfo[j]);
            // Each ball adds 2^(size-1) to the total, so balls of sizes 1, 2 and 3 give 1 + 2 + 4
            // = 7.
            currentLevelAllProgress += (int)Mathf.Pow(2, float.Parse(ballInfo[j].Split(',')[1]) - 1);
        }
        ballInfo = null;
        refreshPoint = null;
    }
    /// <summary>
    /// 获取颜色模板
    /// </summary>
    /// <param name="colorTemplate"></param>
    /// <returns></returns>
    public int[] GetColorValue(int ballLife, ColorTemplate colorTemplate)
    {
        // The thresholds are tested from color1 down, so color1 must be the largest. A life below
        // color11 falls back to red, the same as the top band.
        if (ballLife >= colorTemplate.color1)
        {
            return ColorValue.red;
        }
        else if (ballLife >= colorTemplate.color2 && ballLife < colorTemplate.color1)
        {
            return ColorValue.roseRed;
        }
        else if (ballLife >= colorTemplate.color3 && ballLife < colorTemplate.color2)
        {
            return ColorValue.purplishRed;
        }
        else if (ballLife >= colorTemplate.color4 && ballLife < colorTemplate.color3)
        {
            return ColorValue.lilac;
        }
        else if (ballLife >= colorTemplate.color5 && ballLife < colorTemplate.color4)
        {
            return ColorValue.purple;
        }
        else if (ballLife >= colorTemplate.color6 && ballLife < colorTemplate.color5)
        {
            return ColorValue.blue;
        }
        else if (ballLife >= colorTemplate.color7 && ballLife < colorTemplate.color6)
        {
            return ColorValue.babyBlue;
        }
        else if (ballLife >= colorTemplate.color8 && ballLife < colorTemplate.color7)
        {
            return ColorValue.blueGreen;
        }
        else if (ballLife >= colorTemplate.color9 && ballLife < colorTemplate.color8)
        {
            return ColorValue.turquoise;
        }
        else if (ballLife >= colorTemplate.color10 && ballLife < colorTemplate.color9)
        {
            return ColorValue.powderGreen;
        }
        else if (ballLife >= colorTemplate.color11 && ballLife < colorTemplate.color10)
        {
            return ColorValue.green;
        }
        else
        {
            return ColorValue.red;
        }
    }
    /// <summary>
    /// 获取固定的球生成的位置
    /// </summary>
    private void GetBallGeneratePosition()
    {
        // Viewport (0,1) is the view's top-left corner. The left point sits 1 unit left of that x,
        // and the right point sits at its absolute value plus 1, both on the top edge.
        Vector3 startPosition = Camera.main.ViewportToWorldPoint(new Vector3(0, 1, 0));
        leftGenerateLocation = new Vector2(startPosition.x - 1, startPosition.y);
        rightGenerateLocation = new Vector2(Mathf.Abs(startPosition.x) + 1, startPosition.y);
    }
    /// <summary>
    /// 获取随机位置
    /// </summary>
    /// <returns></returns>
    private Vector2 GetRandomBirthPlace()
    {
        //Random.value[0,1)
        if (UnityEngine.Random.value >= 0.5f)
        {
            return this.leftGenerateLocation;
        }
        else
        {
            return this.rightGenerateLocation;
        }
    }
    /// <summary>
    /// 暂停游戏
    /// </summary>
    public void PauseGame()
    {
        Time.timeScale = 0;
    }
    /// <summary>
    /// 继续游戏
    /// </summary>
    public void ResumeGame()
    {
        Time.timeScale = 1;
    }
    /// <summary>
    /// 通关关卡
    /// </summary>
    public void CrossLevel()
    {
        // The fireworks effect is spawned once the panel's slide-in finishes.
        PanelManager.Create<SucceedPanel>("UI/Prefab/SucceedPanel", GameObject.Find("Canvas")).MoveInForUp<SucceedPanel>(0.3f, Ease.InOutSine, cp =>
        {
            Instantiate(GameArchives.Instance.LahuaEffect);
        });
        (PanelManager.FindPanel("GamePanel") as GamePanel).setPauseBtnState();
        // In state 2, the next click starts the following level through Update.
        this.gameState = 2;
    }
    /// <summary>
    /// 游戏结束
    /// </summary>
    public void EndGame()
    {
        // This is reached by a click in state 3. It returns to the home screen in state 0 with the
        // field emptied and the score reset.
        PanelManager.FindPanel("FailedPanel").MoveOutToUpAndDestroy(null);
        PanelManager.Create<HomePanel>("UI/Prefab/HomePanel", GameObject.Find("Canvas"));
        FindObjectOfType<DiamondLablePanel>().MoveInFromRight();
        this.gameState = 0;
        ResetBackImage();
        ResetPlayerPosition();
        ClearAllBall();
        GameArchives.Instance.CurrentScore = 0;
    }
    /// <summary>
    /// 发射子弹
    /// </summary>
    private void SendBullet(float bulletSpeed, float xOffset)
    {
        GameObject go = Pool.Instance.GetBullet();
        go.transform.position = this.player.bulletReferenceObject.transform.position;
        Bullet bullet = go.AddComponent<Bullet>();
        // Fire is a percentage, so Fire 150 gives a power of 1.5.
        bullet.power = GameArchives.Instance.fireTemplate.Fire / 100f;   //Fire为百分比
        // Init slides the shot's x to xOffset over 0.1 s while its Update carries it upward.
        bullet.Init(bulletSpeed, xOffset);
    }
    public static void SetClearCheckTime()
    {
        if (Instance == null)
        {
            return;
        }
        // Restarting the count delays the next stall flag by a full 6 seconds.
        Instance.checkTime = 0;
    }
    float nowCountTime;//子弹倒计时
    /// <summary>
    /// 装弹夹的子弹数
    /// </summary>
    float cartridgeHolderNum;
    /// <summary>
    /// 发射间隔时间
    /// </summary>
    float sendIntervalTime;
    private void Update()
    {
        // Subtracting 6 instead of zeroing keeps the overshoot. The timer runs on scaled time, so
        // it stops while timeScale is 0.
        if (checkTime < 6)
        {
            checkTime += Time.deltaTime;
        }
        else
        {
            nochange = true;
            checkTime -= 6;
        }
        if (Input.GetMouseButtonDown(0))
        {
            // The x is truncated to an int before the compare, so with borderWidth 2.8 a click at
            // x 2.9 becomes 2 and is kept.
            if (Mathf.Abs((int)Camera.main.ScreenToWorldPoint(Input.mousePosition).x) >= borderWidth)
            {
                return;
            }
            // The mouse position also follows touch 0 on a phone, so clicks work without a touch.
            if (ClickIsOverUI.Instance.IsPointerOverUIObject(Input.mousePosition))
            {
                return;
            }
            switch (this.gameState)
            {
                case 0:
                    // StartGame runs while the state is still 0, so the home panel is swapped out.
                    // State 1 is set right after, before SendBalls finishes its first wait.
                    StartGame(GameArchives.Instance.CurrentLevelID);
                    FindObjectOfType<DiamondLablePanel>().startTime = true;
                    this.gameState = 1;
                    ResetBackImage();
                    ResetPlayerPosition();
                    break;
                case 1:
                    if (!canMove)
                    {
                        canMove = true;
                    }
                    // Each press in state 1 makes a new muzzle effect under the barrel's shot
                    // point, and button release destroys it.
                    paokouEffect = Instantiate(GameArchives.Instance.PaokouEffect, this.player.bulletReferenceObject.transform);
                    break;
                case 2:
                    // For the next level, the old balls are removed, the level ID advances, the
                    // skin may change, and StartGame runs in state 2 so the panels stay as they
                    // are.
                    ClearAllBall();
                    countZ = 1;
                    PanelManager.FindPanel("SucceedPanel").MoveOutToUpAndDestroy(null);
                    (PanelManager.FindPanel("GamePanel") as GamePanel).setPauseBtnState();
                    GameArchives.Instance.CurrentLevelID++;
                    ChangeSkin(int.Parse(GameArchives.Instance.CurrentLevelID.ToString().Substring(1)));
                    this.StartGame(GameArchives.Instance.CurrentLevelID);
                    this.gameState = 1;
                    break;
                case 3:
                    EndGame();
                    countZ = 1;
                    break;
                // State 4 is left only by a click here, which closes the PausePanel and restores
                // time.
                case 4:
                    FindObjectOfType<GamePanel>().SetButtonInteractable();
                    FindObjectOfType<PausePanel>().MoveOutToDownAndDestroy(null);
                    this.gameState = 1;
                    Time.timeScale = 1;
                    break;
                default:
                    break;
            }
        }
        if (Input.GetMouseButton(0))
        {
            if (this.gameState == 1)
            {
                // The first held frame of a press reloads, so every press starts with a full
                // cartridge and a zeroed timer.
                if (!IsMouseDown)
                {
                    ReLoadCartridgeHolder();
                    IsMouseDown = true;
                }
                // The timer uses real time, so the firing pace follows seconds whatever timeScale
                // is.
                nowCountTime += Time.unscaledDeltaTime;
                if (nowCountTime >= sendIntervalTime)
                {
                    // Subtracting the interval keeps the leftover time for the next row.
                    nowCountTime -= sendIntervalTime;
                    offsetX = 0;
                    var num = SendOneRowBullet();
                    // The row is centred on the barrel: three shots spaced 0.1 apart start at
                    // centre - 0.1.
                    offsetX = player.bulletReferenceObject.transform.position.x - deltaX * (num - 1) / 2;
                    for (int i = 0; i < num; i++)
                    {
                        SendBullet(this.bulletTransformYvalue / this.bulletMoveTime, offsetX);
                        offsetX += deltaX;
                    }
                    // With FireSpeed 40, fifteen rows empty the cartridge (ten rows of 3 and five
                    // of 2), which at 1/15 s per row takes one second before the reload.
                    cartridgeHolderNum -= num;
                    if (cartridgeHolderNum <= 0)
                    {
                        ReLoadCartridgeHolder();
                    }
                }
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            this.canMove = false;
            if (paokouEffect != null)
            {
                Destroy(paokouEffect.gameObject);
                paokouEffect = null;
            }
            IsMouseDown = false;
        }
    }
    /// <summary>
    /// 清除场上所有球
    /// </summary>
    private void ClearAllBall()
    {
        // Each ball's object is destroyed before the list is emptied.
        if (allBall.Count <= 0)
        {
            return;
        }
        for (int i = 0; i < this.allBall.Count; i++)
        {
            Destroy(allBall[i].gameObject);
        }
        allBall.Clear();
    }

    private void OnDestroy()
    {
        // Clearing the instance lets SetClearCheckTime return without doing anything after this
        // object is gone.
        Instance = null;
    }
    #endregion
    #region 外接属性

    /// <summary>
    /// Every set, even to the same value, calls currentProgressChange with the new value. StartGame
    /// sets 0 at the start of each round.
    /// </summary>
    public int CurrentProgress
    {
        get
        {
            return currentProgress;
        }

        set
        {
            currentProgress = value;
            if (currentProgressChange != null)
            {
                currentProgressChange(currentProgress);
            }
        }
    }
    #endregion

    /// <summary>
    /// True from the first held frame of a press until its release.
    /// </summary>
    private bool IsMouseDown;
    float offsetX;
    #region 发射弹幕相关
    int multiple;//每帧发射数
    int remainder;//最后一帧的多发数
    /// <summary>
    /// 多发射一颗子弹，远程化射速
    /// </summary>
    /// <returns></returns>
    private int SendOneRowBullet()
    {
        // While remainder is positive, the row gets one extra shot. remainder then keeps falling
        // below zero until the next reload resets it.
        int returnNum = multiple;
        if (remainder > 0)
        {
            returnNum = multiple + 1;
        }
        remainder--;
        return returnNum;
    }
    /// <summary>
    /// 重装弹夹，远程化射速
    /// </summary>
    private void ReLoadCartridgeHolder()
    {
        // FireSpeed 40 gives multiple 2, remainder 10 and a row every 1/15 s. FireSpeed 6 gives
        // multiple 0, remainder 6 and single shots every 1/6 s. Both fire FireSpeed shots per
        // second.
        multiple = GameArchives.Instance.speedTemplate.FireSpeed / 15;
        remainder = GameArchives.Instance.speedTemplate.FireSpeed % 15;
        sendIntervalTime = GameArchives.Instance.speedTemplate.FireSpeed >= 15 ? (0.066666666666666666666666666666667f) : 1 / (float)GameArchives.Instance.speedTemplate.FireSpeed;
        cartridgeHolderNum = GameArchives.Instance.speedTemplate.FireSpeed;
        nowCountTime = 0;
    }
    #endregion
    #region 钻石制造
    int tenStyle; int fiveStyle; int twoStyle; int oneStyle;//钻石的分类
    public void InitDiamondByBallLife(int life, Vector3 position)
    {
        oneStyle = 0; twoStyle = 0; fiveStyle = 0; tenStyle = 0;
        // Life is split greedily into coins of 10, 5, 2 and 1: 27 gives two 10s, one 5 and one 2,
        // and 8 gives one 5, one 2 and one 1. A life of 0 falls to the last branch and drops
        // nothing.
        if (life == 1)
        {
            oneStyle = life;
        }
        else if (life == 2)
        {
            twoStyle = life / 2;
        }
        else if (life > 2 && life <= 5)
        {
            if (life == 5)
            {
                fiveStyle = life / 5;
            }
            else
            {
                twoStyle = life / 2;
                oneStyle = life % 2;
            }
        }
        else if (life > 5 && life <= 10)
        {
            if (life == 10)
            {
                tenStyle = life / 10;
            }
            else
            {
                fiveStyle = life / 5;
                twoStyle = (life % 5) / 2;
                oneStyle = (life % 5) % 2;
            }
        }
        else
        {
            tenStyle = life / 10;
            fiveStyle = (life % 10) / 5;
            twoStyle = ((life % 10) % 5) / 2;
            oneStyle = ((life % 10) % 5) % 2;
        }
        if (tenStyle > 0)
        {
            for (int i = 0; i < tenStyle; i++)
            {
                // Each coin is a separate object at the given position, carrying its value in
                // DropDiamond.values.
                var diamond = Instantiate(GameArchives.Instance.DiamondStyle_10, position, Quaternion.identity).AddComponent<DropDiamond>();
                diamond.values = 10;
            }
        }
        if (fiveStyle > 0)
        {
            for (int i = 0; i < fiveStyle; i++)
            {
                var diamond = Instantiate(GameArchives.Instance.DiamondStyle_5, position, Quaternion.identity).AddComponent<DropDiamond>();
                diamond.values = 5;
            }
        }
        if (twoStyle > 0)
        {
            for (int i = 0; i < twoStyle; i++)
            {
                var diamond = Instantiate(GameArchives.Instance.DiamondStyle_2, position, Quaternion.identity).AddComponent<DropDiamond>();
                diamond.values = 2;
            }
        }
        if (oneStyle > 0)
        {
            for (int i = 0; i < oneStyle; i++)
            {
                var diamond = Instantiate(GameArchives.Instance.DiamondStyle_1, position, Quaternion.identity).AddComponent<DropDiamond>();
                diamond.values = 1;
            }
        }
    }
    #endregion
    #region 皮肤处理
    private void ChangeSkin(int currentLevel)
    {
        // Only a level part that is a nonzero multiple of 5 moves to the next skin: level 1010
        // gives 10 and advances the skin, while 1011 does not.
        if (currentLevel / 5 != 0 && currentLevel % 5 == 0)
        {
            GameArchives.Instance.SkinNum++;
            backImage.GetComponent<RawImage>().texture = Resources.Load<Texture>("UI/Texture/BackImage/bg-map" + GameArchives.Instance.SkinNum);
            this.player.barrel.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("UI/Texture/CannonImage/sp-player" + GameArchives.Instance.SkinNum);
            this.player.leftWheel.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("UI/Texture/WheelImage/wheel-map" + GameArchives.Instance.SkinNum);
            this.player.rightWheel.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("UI/Texture/WheelImage/wheel-map" + GameArchives.Instance.SkinNum);
        }
    }
    private void SetSkin(int currentLevel)
    {
        // The art is loaded for the SkinNum held in GameArchives.
        backImage.GetComponent<RawImage>().texture = Resources.Load<Texture>("UI/Texture/BackImage/bg-map" + GameArchives.Instance.SkinNum);
        this.player.barrel.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("UI/Texture/CannonImage/sp-player" + GameArchives.Instance.SkinNum);
        this.player.leftWheel.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("UI/Texture/WheelImage/wheel-map" + GameArchives.Instance.SkinNum);
        this.player.rightWheel.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("UI/Texture/WheelImage/wheel-map" + GameArchives.Instance.SkinNum);
    }
    #endregion
    #region 数字处理
    string singleTemp;
    string singleFirst;
    string singleSecond;
    int singleIndex;
    const string dot = ".";
    const string kword = "k";
    /// <summary>
    /// 数字K,M显示
    /// 需要的数字 当前保留的小数位
    /// </summary>
    /// <param name="Num"></param>
    /// <param name="dotNum"></param>
    /// <returns></returns>
    public string ChangeNumDisplay(int Num, int dotNum)
    {
        // Numbers of up to three characters come back unchanged. Longer ones turn their last three
        // digits into a k, so 12345 with dotNum 1 gives "12.3k" and 1234567 gives "1234.5k".
        // dotNum must be 0 to 3, or Substring throws.
        singleTemp = Num.ToString();
        if (singleTemp.Length <= 3)
        {
            return singleTemp;
        }
        else//1000
        {
            singleIndex = singleTemp.Length - 3;
            singleFirst = singleTemp.Substring(0, singleIndex);
            singleSecond = singleTemp.Substring(singleIndex, dotNum);
            return singleFirst + dot + singleSecond + kword;
        }
    }
    #endregion
}
