/*
 * Keeps a UI label in step with the archived diamond count and moves its backing panel between two
 * scene points. Start hooks SetDiamondText to the archive's change event and calls it once with
 * the current count. Each call tweens the panel to originPoint, rewrites the label and sets the
 * startTime flag. Update then adds up frame time while the flag is set and the game state is not
 * 0. After three seconds it tweens the panel to targetPoint and clears both the flag and the
 * counter. The cc-prefixed properties find this object's components, and those of its named
 * children, on first access and cache them.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DiamondLablePanel : MonoBehaviour
{
    private GameObject mDiamondLablePanel;
    private Transform mDiamondLablePanelTransform;
    private RectTransform mDiamondLablePanel_RectTransform;
    private CanvasRenderer mDiamondLablePanel_CanvasRenderer;
    private DiamondLablePanel mDiamondLablePanel_DiamondLablePanel;
    private GameObject mBack;
    private Transform mBackTransform;
    private RectTransform mBack_RectTransform;
    private CanvasRenderer mBack_CanvasRenderer;
    private Image mBack_Image;
    private GameObject mDiamondIcon;
    private Transform mDiamondIconTransform;
    private RectTransform mDiamondIcon_RectTransform;
    private CanvasRenderer mDiamondIcon_CanvasRenderer;
    private Image mDiamondIcon_Image;
    private GameObject mDiamondNumText;
    private Transform mDiamondNumTextTransform;
    private RectTransform mDiamondNumText_RectTransform;
    private CanvasRenderer mDiamondNumText_CanvasRenderer;
    private Text mDiamondNumText_Text;

    /// <summary>
    /// Set by every count change and cleared by Update once the panel has been sent out; public so
    /// other code can read or set it, but hidden from the Inspector.
    /// </summary>
    [HideInInspector]
    public bool startTime;
    /// <summary>
    /// Seconds counted toward the three-second hold; it only grows while startTime is set and the
    /// game state is not 0, and it returns to 0 after MoveOut fires and at each count change.
    /// </summary>
    private float countNum;
    /// <summary>
    /// originPoint and targetPoint are the shown and hidden spots, and both must be assigned in the
    /// Inspector because the tweens read their positions directly.
    /// </summary>
    [SerializeField]
    private Transform originPoint;
    [SerializeField]
    private Transform targetPoint;
    /// <summary>
    /// The transform that actually moves; it is assigned in the Inspector separately from ccBack,
    /// which is found by name.
    /// </summary>
    [SerializeField]
    private Transform backTransform;

    /// <summary>
    /// Each getter uses Unity's overloaded null test, so a cached reference to a destroyed object
    /// counts as missing and is looked up again on the next access.
    /// </summary>
    public GameObject ccDiamondLablePanel
    {
        get
        {
            if (!mDiamondLablePanel)
            {
                mDiamondLablePanel = this.gameObject;
            }
            return mDiamondLablePanel;
        }
    }
    public Transform ccDiamondLablePanelTransform
    {
        get
        {
            if (!mDiamondLablePanelTransform)
            {
                mDiamondLablePanelTransform = ccDiamondLablePanel.transform;
            }
            return mDiamondLablePanelTransform;
        }
    }
    public RectTransform ccDiamondLablePanel_RectTransform
    {
        get
        {
            if (mDiamondLablePanel_RectTransform == null)
            {
                mDiamondLablePanel_RectTransform = ccDiamondLablePanel.GetComponent<RectTransform>();
            }
            return mDiamondLablePanel_RectTransform;
        }
    }
    public CanvasRenderer ccDiamondLablePanel_CanvasRenderer
    {
        get
        {
            if (mDiamondLablePanel_CanvasRenderer == null)
            {
                mDiamondLablePanel_CanvasRenderer = ccDiamondLablePanel.GetComponent<CanvasRenderer>();
            }
            return mDiamondLablePanel_CanvasRenderer;
        }
    }
    public DiamondLablePanel ccDiamondLablePanel_DiamondLablePanel
    {
        get
        {
            if (mDiamondLablePanel_DiamondLablePanel == null)
            {
                mDiamondLablePanel_DiamondLablePanel = ccDiamondLablePanel.GetComponent<DiamondLablePanel>();
            }
            return mDiamondLablePanel_DiamondLablePanel;
        }
    }
    /// <summary>
    /// Each name lookup runs once and is then cached; the string must match the child's name in the
    /// hierarchy for this getter and the getters built on it to find anything.
    /// </summary>
    public GameObject ccBack
    {
        get
        {
            if (!mBack)
            {
                mBack = WJUtils.FindGameObjectByNameInAllChildren(this.gameObject, "Back");
            }
            return mBack;
        }
    }
    public Transform ccBackTransform
    {
        get
        {
            if (!mBackTransform)
            {
                mBackTransform = ccBack.transform;
            }
            return mBackTransform;
        }
    }
    public RectTransform ccBack_RectTransform
    {
        get
        {
            if (mBack_RectTransform == null)
            {
                mBack_RectTransform = ccBack.GetComponent<RectTransform>();
            }
            return mBack_RectTransform;
        }
    }
    public CanvasRenderer ccBack_CanvasRenderer
    {
        get
        {
            if (mBack_CanvasRenderer == null)
            {
                mBack_CanvasRenderer = ccBack.GetComponent<CanvasRenderer>();
            }
            return mBack_CanvasRenderer;
        }
    }
    public Image ccBack_Image
    {
        get
        {
            if (mBack_Image == null)
            {
                mBack_Image = ccBack.GetComponent<Image>();
            }
            return mBack_Image;
        }
    }
    public GameObject ccDiamondIcon
    {
        get
        {
            if (!mDiamondIcon)
            {
                mDiamondIcon = WJUtils.FindGameObjectByNameInAllChildren(this.gameObject, "DiamondIcon");
            }
            return mDiamondIcon;
        }
    }
    public Transform ccDiamondIconTransform
    {
        get
        {
            if (!mDiamondIconTransform)
            {
                mDiamondIconTransform = ccDiamondIcon.transform;
            }
            return mDiamondIconTransform;
        }
    }
    public RectTransform ccDiamondIcon_RectTransform
    {
        get
        {
            if (mDiamondIcon_RectTransform == null)
            {
                mDiamondIcon_RectTransform = ccDiamondIcon.GetComponent<RectTransform>();
            }
            return mDiamondIcon_RectTransform;
        }
    }
    public CanvasRenderer ccDiamondIcon_CanvasRenderer
    {
        get
        {
            if (mDiamondIcon_CanvasRenderer == null)
            {
                mDiamondIcon_CanvasRenderer = ccDiamondIcon.GetComponent<CanvasRenderer>();
            }
            return mDiamondIcon_CanvasRenderer;
        }
    }
    public Image ccDiamondIcon_Image
    {
        get
        {
            if (mDiamondIcon_Image == null)
            {
                mDiamondIcon_Image = ccDiamondIcon.GetComponent<Image>();
            }
            return mDiamondIcon_Image;
        }
    }
    public GameObject ccDiamondNumText
    {
        get
        {
            if (!mDiamondNumText)
            {
                mDiamondNumText = WJUtils.FindGameObjectByNameInAllChildren(this.gameObject, "DiamondNumText");
            }
            return mDiamondNumText;
        }
    }
    public Transform ccDiamondNumTextTransform
    {
        get
        {
            if (!mDiamondNumTextTransform)
            {
                mDiamondNumTextTransform = ccDiamondNumText.transform;
            }
            return mDiamondNumTextTransform;
        }
    }
    public RectTransform ccDiamondNumText_RectTransform
    {
        get
        {
            if (mDiamondNumText_RectTransform == null)
            {
                mDiamondNumText_RectTransform = ccDiamondNumText.GetComponent<RectTransform>();
            }
            return mDiamondNumText_RectTransform;
        }
    }
    public CanvasRenderer ccDiamondNumText_CanvasRenderer
    {
        get
        {
            if (mDiamondNumText_CanvasRenderer == null)
            {
                mDiamondNumText_CanvasRenderer = ccDiamondNumText.GetComponent<CanvasRenderer>();
            }
            return mDiamondNumText_CanvasRenderer;
        }
    }
    public Text ccDiamondNumText_Text
    {
        get
        {
            if (mDiamondNumText_Text == null)
            {
                mDiamondNumText_Text = ccDiamondNumText.GetComponent<Text>();
            }
            return mDiamondNumText_Text;
        }
    }





    // Use this for initialization
    void Start()
    {
        // Subscribing first means later count changes also reach SetDiamondText; the direct call
        // shows the stored count at startup, which also slides the panel in at once.
        GameArchives.Instance.cornNumChange += SetDiamondText;
        SetDiamondText(GameArchives.Instance.CornNum);

    }

    void SetDiamondText(int diamondNum)
    {
        MoveInFromRight();
        // Formatting is handed to GameController with a second argument of 2; the label shows
        // whatever string comes back.
        ccDiamondNumText_Text.text = GameController.Instance.ChangeNumDisplay(diamondNum, 2);
        // Setting the flag and clearing countNum makes each change start a full 3-second hold.
        startTime = true;
        countNum = 0;
    }

    private void OnDestroy()
    {
        // 场景卸载时存档可能先被销毁
        if (GameArchives.Instance != null)
        {
            GameArchives.Instance.cornNumChange -= SetDiamondText;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // While the game state is 0 the timer freezes rather than resets: startTime and countNum
        // keep their values, and counting resumes once the state changes.
        if (GameController.Instance.gameState == 0)
        {
            return;
        }
        if (!startTime)
            return;
        // Time.deltaTime is scaled game time, so a Time.timeScale of 0 also stops the count.
        countNum += Time.deltaTime;
        // At a steady 60 frames per second, about 180 frames of roughly 0.0167 s reach 3; the
        // first frame at or past 3 triggers the move.
        if (countNum >= 3)
        {
            startTime = false;
            MoveOut();
            // Cleared after MoveOut so the next hold starts counting from zero.
            countNum = 0;
        }
    }

    /// <summary>
    /// Public so other code can slide the panel in without changing the count; it does not set
    /// startTime, so the panel stays in until the next count change runs a full hold.
    /// </summary>
    public void MoveInFromRight()
    {
        // Tweens to originPoint's world position over 0.3 s; the InOutBack ease overshoots
        // slightly at both ends.
        backTransform.DOMove(originPoint.position, 0.3f).SetEase(Ease.InOutBack);
    }

    void MoveOut()
    {
        // Same 0.3 s eased tween, this time toward targetPoint, the hidden spot.
        backTransform.DOMove(targetPoint.position, 0.3f).SetEase(Ease.InOutBack);
    }

}
