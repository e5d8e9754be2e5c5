/*
 * Starts the game scene by creating the home panel. When the player has been away for at least
 * five minutes, it also raises a panel with an offline reward above it. The reward is built from
 * awardPerMinute, the time away read from ApplicationScene.timeSpan, and the offline income
 * template.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using TMPro;
using Assets.Scripts;

public class GameScene : PBase
{
    protected override void SuperAwake()
    {
        base.SuperAwake();
    }
    protected override void SuperStart()
    {
        base.SuperStart();
        PanelManager.Create<HomePanel>("UI/Prefab/HomePanel", GameObject.Find("Canvas"));    //创建低层Panel
        // An existing LogInAwardPanel is moved above the newly created home panel.
        if (PanelManager.FindPanel("LogInAwardPanel"))
        {
            PanelManager.FindPanel("LogInAwardPanel").transform.SetAsLastSibling();
        }
        // Offline reward starts after five minutes away. The time counts up to 180 minutes and the
        // OfflineCoins percentage applies on both sides of the cap: 60 minutes at OfflineCoins 100
        // gives 175, 200 minutes at OfflineCoins 500 gives 2628.
        if (ApplicationScene.timeSpan.TotalMinutes >= 5)
        {
            if (ApplicationScene.timeSpan.TotalMinutes >= 180)
            {
                logInAward = (int)Mathf.Round(awardPerMinute * 180 * GameArchives.Instance.offlineIncomeTemplate.OfflineCoins / 100f);
            }
            else
            {
                Debug.Log(awardPerMinute * (float)ApplicationScene.timeSpan.TotalMinutes);
                logInAward = Mathf.RoundToInt(awardPerMinute * (float)ApplicationScene.timeSpan.TotalMinutes * GameArchives.Instance.offlineIncomeTemplate.OfflineCoins / 100f);
            }
            LogInAwardPanel logInAwardPanel = PanelManager.Create<LogInAwardPanel>("UI/Prefab/LogInAwardPanel", GameObject.Find("Canvas"));
            logInAwardPanel.LogInAward = logInAward;
            // Making it the last sibling draws it above the home panel and every other child of
            // the Canvas.
            logInAwardPanel.transform.SetAsLastSibling();
            logInAwardPanel.MoveInForUp<LogInAwardPanel>();
        }
    }

    private int logInAward;
    /// <summary>
    /// Coins per minute away, before the OfflineCoins percentage is applied.
    /// </summary>
    private float awardPerMinute = 2.92f;
}
