/*
 * The offline award panel. Setting LogInAward writes the number into AwardText, and tapping GetBtn
 * adds that number to GameArchives.CornNum, the diamond count, before the panel moves out.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 离线奖励: 显示奖励, 领取后加到钻石
/// </summary>
public class LogInAwardPanel : EffectWidget
{
    private GameObject mAwardText;
    public GameObject ccAwardText
    {
        get
        {
            if (!mAwardText)
            {
                mAwardText = WJUtils.FindGameObjectByNameInAllChildren(this.gameObject, "AwardText");
            }
            return mAwardText;
        }
    }
    private Text mAwardText_Text;
    public Text ccAwardText_Text
    {
        get
        {
            if (mAwardText_Text == null)
            {
                mAwardText_Text = ccAwardText.GetComponent<Text>();
            }
            return mAwardText_Text;
        }
    }
    private GameObject mGetBtn;
    public GameObject ccGetBtn
    {
        get
        {
            if (!mGetBtn)
            {
                mGetBtn = WJUtils.FindGameObjectByNameInAllChildren(this.gameObject, "GetBtn");
            }
            return mGetBtn;
        }
    }
    private Button mGetBtn_Button;
    public Button ccGetBtn_Button
    {
        get
        {
            if (mGetBtn_Button == null)
            {
                mGetBtn_Button = ccGetBtn.GetComponent<Button>();
            }
            return mGetBtn_Button;
        }
    }

    private int logInAward;
    // 离线奖励的钻石数
    public int LogInAward
    {
        get
        {
            return logInAward;
        }
        set
        {
            logInAward = value;
            // The text follows each set, so the AwardText child must exist before the first set.
            ccAwardText_Text.text = logInAward.ToString();
        }
    }

    protected override void SuperOnAwake()
    {
        base.SuperOnAwake();
        ccGetBtn_Button.onClick.AddListener(OnClickGet);
    }

    /// <summary>
    /// 领取奖励
    /// </summary>
    private void OnClickGet()
    {
        // The shown award is added to the diamond count before the panel moves out; if LogInAward
        // was never set, 0 is added.
        GameArchives.Instance.CornNum += LogInAward;
        MoveOutToUpAndDestroy(null);
    }
}
