/*
 * Holds the player's saved progress and shared assets behind the static Instance. Upgrade and
 * level IDs, coin count, best score and skin number live in PlayerPrefs: each getter re-reads the
 * stored value, and each setter writes it and saves at once. ID setters also reload the matching
 * template, so the template field matches the new ID. Effect, diamond and text prefabs and one
 * sprite are loaded from Resources on first read and then cached. Setters for coins, score and
 * level raise Action callbacks for listeners.
 */
using System;
using UnityEngine;

// 游戏档案.
public class GameArchives : MonoBehaviour
{
    #region 基础模板读取
    // 第一次加载时使用的关卡.
    public LevelTemplate currentLevelTemplate;
    public FireTemplate fireTemplate;
    public SpeedTemplate speedTemplate;
    public CoinTemplate coinTemplate;
    public OfflineTemplate offlineIncomeTemplate;
    public ColorTemplate colorTemplate;
    public SoundTemplate soundTemplate;
    #endregion

    #region c#变量
    /// <summary>
    /// Cache fields for the lazily loaded properties below. Each stays null until its property is
    /// first read.
    /// </summary>
    GameObject lahuaEffect;
    GameObject hitEffect;
    GameObject smokeEffect;
    GameObject shengjiEffect;
    GameObject paokouEffect;
    GameObject diamondStyle_1, diamondStyle_2, diamondStyle_5, diamondStyle_10;
    GameObject windWordPrefab;
    Sprite canNotBuySprite;
    #endregion
    #region 特效

    public GameObject PaokouEffect
    {
        get
        {
            if (paokouEffect == null)
            {
                // Resources.Load returns null for a missing path, so a bad path makes every later
                // read try the load again.
                paokouEffect = Resources.Load<GameObject>("Particles/paokou/paokou");
            }
            return paokouEffect;
        }
        set
        {
            paokouEffect = value;
        }
    }

    public GameObject ShengjiEffect
    {
        get
        {
            if (shengjiEffect == null)
            {
                shengjiEffect = Resources.Load<GameObject>("Particles/shengji/shengji");
            }
            return shengjiEffect;
        }
        set
        {
            shengjiEffect = value;
        }
    }

    public GameObject SmokeEffect
    {
        get
        {
            if (smokeEffect == null)
            {
                smokeEffect = Resources.Load<GameObject>("Particles/smog/smog");
            }
            return smokeEffect;
        }
    }

    public GameObject HitEffect
    {
        get
        {
            if (hitEffect == null)
            {
                hitEffect = Resources.Load<GameObject>("Particles/hit/hit");
            }
            return hitEffect;
        }
    }
    #endregion
    #region UI图片
    public Sprite CanNotBuySprite
    {
        get
        {
            if (canNotBuySprite == null)
            {
                canNotBuySprite = Resources.Load<Sprite>("UI/Texture/btn-Cantbuy");
            }
            return canNotBuySprite;
        }
        set
        {
            canNotBuySprite = value;
        }
    }
    #endregion
    #region 特效
    public GameObject LahuaEffect
    {
        get
        {
            if (lahuaEffect == null)
            {
                lahuaEffect = Resources.Load<GameObject>("Particles/lahua/lahua");
            }
            return lahuaEffect;
        }
        set
        {
            lahuaEffect = value;
        }
    }
    #endregion
    /// <summary>
    /// Only the first archive becomes Instance, but every archive that wakes loads its own
    /// templates.
    /// </summary>
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        // 读取存档ID对应的模板
        currentLevelTemplate = LevelTemplate.Tem(CurrentLevelID);
        speedTemplate = SpeedTemplate.Tem(CurrentFireSpeedID);
        fireTemplate = FireTemplate.Tem(CurrentPowerID);
        coinTemplate = CoinTemplate.Tem(CurrentCornID);
        offlineIncomeTemplate = OfflineTemplate.Tem(CurrentOfflineIncomeID);
    }
    #region 当前分数
    /// <summary>
    /// cornNumChange gets the new coin total, currentScoreChange the new score, and levelChange the
    /// level number without its leading digit.
    /// </summary>
    public System.Action<int> cornNumChange;
    public System.Action<int> currentScoreChange;
    public System.Action<int> bestScoreChange;
    public System.Action<int> levelChange;

    /// <summary>
    /// PlayerPrefs keys. Renaming any of them leaves earlier saved values unread, and their getters
    /// fall back to defaults.
    /// </summary>
    const string localCurrentCornNum = "cornNum";

    const string localCurrentLevelName = "currentLevel";
    const string localCurrentSpeedName = "currentSpeed";
    const string localCurrentPowerName = "currentPower";
    const string localCurrentCornName = "currentCorn";
    const string localCurrentOfflineIncomeName = "currentIncome";
    const string localBestScoreKey = "bestScore";
    const string skinNumKey = "skinNum";

    /// <summary>
    /// Mirrors of stored values. Getters refresh them from PlayerPrefs before returning, except
    /// currentScore and currentSoundID, which exist only in memory.
    /// </summary>
    int currentScore;
    int bestScore;
    int skinNum;
    int cornNum;
    int currentLevelID;
    int currentFireSpeedID;
    int currentPowerID;
    int currentCornID;
    int currentOfflineIncomeID;
    int currentSoundID;
    public int CurrentScore
    {
        get
        {
            return currentScore;
        }
        set
        {
            if (currentScore != value)
            {
                // GameController.SetClearCheckTime is called only when the score actually changes.
                // Setting the same value skips it but still fires currentScoreChange.
                GameController.SetClearCheckTime();
            }
            currentScore = value;
            if (currentScoreChange != null)
            {
                currentScoreChange(currentScore);
            }
            // Uses >= with a fresh read of the stored best, so a tie is written and saved again.
            // For example, best 50 and score 50 rewrites 50.
            if (currentScore >= BestScore)
            {
                BestScore = currentScore;
            }
        }
    }
    #endregion
    #region 玉米

    public int CornNum
    {
        get
        {
            // The stored value is the source of truth, so CornNum += n reads PlayerPrefs, adds n,
            // then writes and saves the sum.
            cornNum = PlayerPrefs.GetInt(localCurrentCornNum, 0);
            return cornNum;
        }
        set
        {
            cornNum = value;
            if (cornNumChange != null)
            {
                cornNumChange(cornNum);
            }
            PlayerPrefs.SetInt(localCurrentCornNum, cornNum);
            PlayerPrefs.Save();
        }
    }
    #endregion

    #region 关卡切换
    // 本地储存的档案，关卡
    public int CurrentLevelID
    {
        get
        {
            // The default 1001 is used when no level has been saved yet. The template is filled
            // here only if it is still null.
            currentLevelID = PlayerPrefs.GetInt(localCurrentLevelName, 1001);
            if (currentLevelTemplate == null)
            {
                currentLevelTemplate = LevelTemplate.Tem(currentLevelID);
            }
            return currentLevelID;
        }
        set
        {
            currentLevelID = value;
            // IDs above 1045 wrap to 1001, so setting 1046 starts again at the first level.
            if (currentLevelID > 1045)
            {
                currentLevelID = 1001;
            }
            if (levelChange != null)
            {
                // Drops the first digit of the ID text, e.g. 1045 gives "045", which parses to 45,
                // and 1001 gives 1. levelChange runs before the template is reloaded, so handlers
                // that read currentLevelTemplate see the old level.
                levelChange(int.Parse(currentLevelID.ToString().Substring(1)));
            }
            currentLevelTemplate = null;//这是清空内存 并不删除
            currentLevelTemplate = LevelTemplate.Tem(currentLevelID);
            PlayerPrefs.SetInt(localCurrentLevelName, currentLevelID);
            PlayerPrefs.Save();

        }
    }
    #endregion

    #region 更新速度加成
    public int CurrentFireSpeedID
    {
        get
        {
            currentFireSpeedID = PlayerPrefs.GetInt(localCurrentSpeedName, 1001);
            if (speedTemplate == null)
            {
                speedTemplate = SpeedTemplate.Tem(currentFireSpeedID);
            }
            return currentFireSpeedID;
        }
        set
        {
            // Unlike the level setter, no upper bound is applied; any ID is saved and handed to
            // SpeedTemplate.Tem as given.
            currentFireSpeedID = value;
            speedTemplate = null;//这是清空内存 并不删除
            speedTemplate = SpeedTemplate.Tem(currentFireSpeedID);
            PlayerPrefs.SetInt(localCurrentSpeedName, currentFireSpeedID);
            PlayerPrefs.Save();

        }
    }
    #endregion
    #region 更新炮弹威力
    // 更新炮弹威力.
    public int CurrentPowerID
    {
        get
        {
            // Default 1001 applies when nothing is saved. The lazy fill here covers reads that
            // happen before Awake has assigned fireTemplate.
            currentPowerID = PlayerPrefs.GetInt(localCurrentPowerName, 1001);
            if (fireTemplate == null)
            {
                fireTemplate = FireTemplate.Tem(currentPowerID);
            }
            return currentPowerID;
        }
        set
        {
            currentPowerID = value;
            fireTemplate = null; //这是清空内存 并不删除
            fireTemplate = FireTemplate.Tem(currentPowerID);
            PlayerPrefs.SetInt(localCurrentPowerName, currentPowerID);
            PlayerPrefs.Save();

        }
    }
    #endregion
    #region 更新玉米价值
    public int CurrentCornID
    {
        get
        {
            currentCornID = PlayerPrefs.GetInt(localCurrentCornName, 1001);
            if (coinTemplate == null)
            {
                coinTemplate = CoinTemplate.Tem(currentCornID);
            }
            return currentCornID;
        }
        set
        {
            // Same pattern as the other ID setters: reload the template for the new ID, then
            // persist and save it right away.
            currentCornID = value;
            coinTemplate = null; //这是清空内存 并不删除
            coinTemplate = CoinTemplate.Tem(currentCornID);
            PlayerPrefs.SetInt(localCurrentCornName, currentCornID);
            PlayerPrefs.Save();

        }
    }
    #endregion
    #region 离线收益
    public int CurrentOfflineIncomeID
    {
        get
        {
            // Default 1001 when nothing is saved. The template is filled only if still null, so a
            // read never replaces an existing one.
            currentOfflineIncomeID = PlayerPrefs.GetInt(localCurrentOfflineIncomeName, 1001);
            if (offlineIncomeTemplate == null)
            {
                offlineIncomeTemplate = OfflineTemplate.Tem(currentOfflineIncomeID);
            }
            return currentOfflineIncomeID;
        }
        set
        {
            currentOfflineIncomeID = value;
            offlineIncomeTemplate = null; //这是清空内存 并不删除
            offlineIncomeTemplate = OfflineTemplate.Tem(currentOfflineIncomeID);
            PlayerPrefs.SetInt(localCurrentOfflineIncomeName, currentOfflineIncomeID);
            PlayerPrefs.Save();

        }
    }
    #endregion

    /// <summary>
    /// Kept only in memory: it is not written to PlayerPrefs and starts at 0 for each new archive.
    /// </summary>
    public int CurrentSoundID
    {
        get
        {
            return currentSoundID;
        }
        set
        {
            currentSoundID = value;
        }
    }

    #region 钻石环绕光球
    /// <summary>
    /// Each diamond prefab is loaded on first read and kept for later reads; the properties have no
    /// setters.
    /// </summary>
    public GameObject DiamondStyle_1
    {
        get
        {
            if (diamondStyle_1 == null)
            {
                diamondStyle_1 = Resources.Load<GameObject>("GameObject/DropDiamond/DropDiamond1");

            }
            return diamondStyle_1;
        }
    }
    public GameObject DiamondStyle_2
    {
        get
        {
            if (diamondStyle_2 == null)
            {
                diamondStyle_2 = Resources.Load<GameObject>("GameObject/DropDiamond/DropDiamond2");

            }
            return diamondStyle_2;
        }
    }
    public GameObject DiamondStyle_5
    {
        get
        {
            if (diamondStyle_5 == null)
            {
                diamondStyle_5 = Resources.Load<GameObject>("GameObject/DropDiamond/DropDiamond3");

            }
            return diamondStyle_5;
        }
    }
    public GameObject DiamondStyle_10
    {
        get
        {
            if (diamondStyle_10 == null)
            {
                diamondStyle_10 = Resources.Load<GameObject>("GameObject/DropDiamond/DropDiamond4");
            }
            return diamondStyle_10;
        }
    }
    #endregion
    #region 飘字
    /// <summary>
    /// Prefab that DropDiamond instantiates for its "+N" text. The prefab must carry a TextMeshPro
    /// component, because DropDiamond fetches one from it.
    /// </summary>
    public GameObject WindWord
    {
        get
        {
            if (windWordPrefab == null)
            {
                windWordPrefab = Resources.Load<GameObject>("UI/Prefab/WindWord");

            }
            return windWordPrefab;
        }
    }
    #endregion

    #region 最好成绩
    /// <summary>
    /// 设置最好成绩的数值和读取 及其他操作.
    /// </summary>
    public int BestScore
    {
        get
        {
            // 0 is returned when no best score has been saved yet.
            bestScore = PlayerPrefs.GetInt(localBestScoreKey, 0);
            return bestScore;
        }
        set
        {
            bestScore = value;
            PlayerPrefs.SetInt(localBestScoreKey, bestScore);
            PlayerPrefs.Save();
        }
    }
    #endregion

    #region 皮肤
    public int SkinNum
    {
        get
        {
            // Defaults to 1 when nothing is saved yet.
            skinNum = PlayerPrefs.GetInt(skinNumKey, 1);
            return skinNum;
        }
        set
        {
            skinNum = value;
            // Values above 4 wrap to 1, e.g. 5 becomes 1. Values below 1 are stored as given.
            if (skinNum > 4)
            {
                skinNum = 1;
            }
            PlayerPrefs.SetInt(skinNumKey, skinNum);
            PlayerPrefs.Save();
        }
    }
    #endregion
    /// <summary>
    /// Clears the static when the registered archive is destroyed, so it is not reused; the next
    /// Awake registers a new one. A later copy going away leaves the first registered.
    /// </summary>
    private void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    #region Instance
    /// <summary>
    /// Assigned by the first Awake and cleared by that archive's OnDestroy. Other classes, such as
    /// DropDiamond, reach the archive through it.
    /// </summary>
    public static GameArchives Instance = null;
    #endregion
}
