/*
 * The home panel: on waking it hooks its setting button and starts the "BGM:bg" background music.
 * The setting button toggles SettingPanel, closing an open one found through PanelManager or else
 * creating a new one under Canvas. TweenOutTransform moves out both the setting panel, if open,
 * and the home panel itself.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 主页: 设置按钮, 开始游戏时移出
/// </summary>
public class HomePanel : EffectWidget
{
    private GameObject mSettingBtn;
    public GameObject ccSettingBtn
    {
        get
        {
            if (!mSettingBtn)
            {
                mSettingBtn = WJUtils.FindGameObjectByNameInAllChildren(this.gameObject, "SettingBtn");
            }
            return mSettingBtn;
        }
    }
    private Button mSettingBtn_Button;
    public Button ccSettingBtn_Button
    {
        get
        {
            if (mSettingBtn_Button == null)
            {
                mSettingBtn_Button = ccSettingBtn.GetComponent<Button>();
            }
            return mSettingBtn_Button;
        }
    }

    protected override void SuperOnAwake()
    {
        base.SuperOnAwake();
        ccSettingBtn_Button.onClick.AddListener(OnClickSetting);
        // Background music starts each time a home panel wakes.
        Common.PlayBackground("BGM:bg");
    }

    /// <summary>
    /// 打开设置页, 已打开则关闭
    /// </summary>
    private void OnClickSetting()
    {
        // CloseSettingPanel returns true only when it found and closed an open panel, so a second
        // tap closes the panel the first tap opened.
        if (!CloseSettingPanel())
        {
            PanelManager.Create<SettingPanel>("UI/Prefab/SettingPanel", GameObject.Find("Canvas")).MoveInForUp<SettingPanel>();
        }
    }

    /// <summary>
    /// 移出设置页和主页
    /// </summary>
    public void TweenOutTransform()
    {
        CloseSettingPanel();
        MoveOutToUpAndDestroy(null);
    }

    private bool CloseSettingPanel()
    {
        // The panel is looked up by the name "SettingPanel", the name under which its prefab is
        // built.
        EffectWidget settingPanel = PanelManager.FindPanel("SettingPanel");
        if (settingPanel == null)
        {
            return false;
        }
        settingPanel.MoveOutToUpAndDestroy(null);
        return true;
    }
}
