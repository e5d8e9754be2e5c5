/*
 * The in-game panel, whose pause button, score text and progress bar are found by child name on
 * first use and then cached. On waking it hooks the pause button, subscribes to the score and
 * progress change events of GameArchives and GameController, and draws their current values; on
 * destroy it unsubscribes. Pausing is allowed only in gameState 1: it pauses the game, sets state
 * 4, disables the button and opens PausePanel.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游戏中: 暂停按钮, 分数, 进度条
/// </summary>
public class GamePanel : EffectWidget
{
    private GameObject mPauseBtn;
    public GameObject ccPauseBtn
    {
        get
        {
            if (!mPauseBtn)
            {
                // The child is found once by name and cached; because the test uses the Unity null
                // check, a destroyed child is looked up again.
                mPauseBtn = WJUtils.FindGameObjectByNameInAllChildren(this.gameObject, "PauseBtn");
            }
            return mPauseBtn;
        }
    }
    private Button mPauseBtn_Button;
    public Button ccPauseBtn_Button
    {
        get
        {
            if (mPauseBtn_Button == null)
            {
                // The result is cached after the first read; the PauseBtn child must carry a
                // Button.
                mPauseBtn_Button = ccPauseBtn.GetComponent<Button>();
            }
            return mPauseBtn_Button;
        }
    }
    private GameObject mScoreText;
    public GameObject ccScoreText
    {
        get
        {
            if (!mScoreText)
            {
                mScoreText = WJUtils.FindGameObjectByNameInAllChildren(this.gameObject, "ScoreText");
            }
            return mScoreText;
        }
    }
    private Text mScoreText_Text;
    public Text ccScoreText_Text
    {
        get
        {
            if (mScoreText_Text == null)
            {
                mScoreText_Text = ccScoreText.GetComponent<Text>();
            }
            return mScoreText_Text;
        }
    }
    private GameObject mProgressBar;
    public GameObject ccProgressBar
    {
        get
        {
            if (!mProgressBar)
            {
                mProgressBar = WJUtils.FindGameObjectByNameInAllChildren(this.gameObject, "ProgressBar");
            }
            return mProgressBar;
        }
    }
    private Image mProgressBar_Image;
    public Image ccProgressBar_Image
    {
        get
        {
            if (mProgressBar_Image == null)
            {
                mProgressBar_Image = ccProgressBar.GetComponent<Image>();
            }
            return mProgressBar_Image;
        }
    }

    protected override void SuperOnAwake()
    {
        base.SuperOnAwake();
        ccPauseBtn_Button.onClick.AddListener(OnClickPause);
        GameArchives.Instance.currentScoreChange += SetScoreText;
        GameController.Instance.currentProgressChange += SetProgress;
        // The current values are drawn at once instead of waiting for the first change event.
        SetScoreText(GameArchives.Instance.CurrentScore);
        SetProgress(GameController.Instance.CurrentProgress);
    }

    /// <summary>
    /// 暂停游戏
    /// </summary>
    private void OnClickPause()
    {
        if (GameController.Instance.gameState != 1)
        {
            return;
        }
        // PauseGame is called before the state becomes 4.
        GameController.Instance.PauseGame();
        GameController.Instance.gameState = 4;
        // The button stays off while the game is paused; SetButtonInteractable turns it back on.
        ccPauseBtn_Button.interactable = false;
        PanelManager.Create<PausePanel>("UI/Prefab/PausePanel", GameObject.Find("Canvas")).MoveInForUp<PausePanel>();
    }

    /// <summary>
    /// 切换暂停按钮是否可点: 通关时关, 下一关时开
    /// </summary>
    public void setPauseBtnState()
    {
        // This flips whatever the current state is, so calls must alternate to stay in step;
        // SetButtonInteractable forces it on regardless.
        ccPauseBtn_Button.interactable = !ccPauseBtn_Button.interactable;
    }

    public void SetButtonInteractable()
    {
        ccPauseBtn_Button.interactable = true;
    }

    void SetScoreText(int score)
    {
        ccScoreText_Text.text = score.ToString();
    }

    void SetProgress(int progress)
    {
        // The bar shows progress as a share of the level total: 6 of 24 fills 0.25.
        ccProgressBar_Image.fillAmount = (float)progress / GameController.Instance.currentLevelAllProgress;
    }

    private void OnDestroy()
    {
        // 场景卸载时存档和控制器可能先被销毁
        if (GameArchives.Instance != null)
        {
            GameArchives.Instance.currentScoreChange -= SetScoreText;
        }
        if (GameController.Instance != null)
        {
            GameController.Instance.currentProgressChange -= SetProgress;
        }
    }
}
