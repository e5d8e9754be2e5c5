/*
 * Plays the game through GameTest's helpers, one Fact per job. Each test seeds PlayerPrefs where
 * it needs a saved state, builds the scene with Start or StartLevel, and moves time with frames,
 * Wait, taps and held presses. It then reads panels, texts, PlayerPrefs and the archive. Screen
 * points are in the 1080 by 1920 portrait space the Screen stub reports, and the tests take a held
 * press at screen x to aim at world x (x − 540) / 100, as ShootUntil does. The gameState values
 * read here are 0 at home, 1 in play, 2 after a cleared level, 3 after a loss and 4 while paused.
 */
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using TORVILOR;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each job the game sets out to do, played as a player would.
/// </summary>
public class JobTests : GameTest
{
    [Fact]
    public void Start_ShowsHomeSavedDiamondsSkinAndMusic()
    {
        // 1234 saved diamonds show as "1.23k" on the home counter, and skin 3 picks both the
        // background map and the barrel sprite numbered 3.
        PlayerPrefs.SetInt("cornNum", 1234);
        PlayerPrefs.SetInt("skinNum", 3);
        Start();

        Assert.NotNull(PanelManager.FindPanel("HomePanel"));
        Assert.Equal("1.23k", Text("DiamondNumText"));
        Assert.Equal("bg-map3", GameObject.Find("BackImage").GetComponent<RawImage>().texture.name);
        Assert.Equal("sp-player3", GameObject.Find("Barrel").GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(Common.IsPlaySoundEffect("BGM:bg"));
    }

    [Fact]
    public void OfflineReward_CollectingAddsToDiamonds()
    {
        // An hour offline: after half a second the reward panel offers 175, and Archive.CornNum
        // goes from 0 to 175 once it is collected.
        SetQuitMinutesAgo(60);
        Start();
        Wait(0.5f);
        Assert.Equal("175", Text("AwardText"));

        // While the reward panel is up, a tap in the middle does not start a level, so gameState
        // stays 0 until the collect button at (540, 760) is tapped.
        Tap(540, 1000);
        Assert.Equal(0, Game.gameState);
        Tap(540, 760);
        Wait(0.5f);
        Assert.Equal(175, Archive.CornNum);
        Assert.Null(PanelManager.FindPanel("LogInAwardPanel"));
    }

    [Fact]
    public void TapStartsLevel_BallArrivesWithLifeSizeAndColour()
    {
        Start();
        // The 1.5 s wait lets the first ball arrive. It carries life 1, scale 1.4 and the colour
        // (123, 218, 0) out of 255.
        Tap(540, 1000);
        Wait(1.5f);

        Assert.Equal(1, Game.gameState);
        Assert.Null(PanelManager.FindPanel("HomePanel"));
        Assert.NotNull(PanelManager.FindPanel("GamePanel"));
        Ball ball = Assert.Single(Game.allBall);
        Assert.Equal("1", ball.GetComponentInChildren<TextMeshPro>().text);
        Assert.Equal(Vector3.one * 1.4f, ball.transform.localScale);
        Assert.Equal(new Color(123 / 255f, 218 / 255f, 0), ball.GetComponent<SpriteRenderer>().color);
    }

    [Fact]
    public void HoldToAimAndFire_CannonFollowsAndFiresUntilRelease()
    {
        StartLevel();
        // Pressing at screen x 740 aims at world x (740 − 540) / 100 = 2. The cannon reaches that
        // within the 62 frames, and three bullets leave the muzzle in that time.
        Input.Press(new Vector2(740, 300));
        int fired = BulletsFired(62);

        Assert.Equal(3, fired);
        Assert.InRange(Game.player.transform.position.x, 1.95f, 2.05f);
        Assert.NotEqual(0, GameObject.Find("LeftWheel").transform.localEulerAngles.z);
        Assert.NotNull(GameObject.Find("paokou(Clone)"));

        // After release no bullet appears in the next 62 frames, and the muzzle flash object is
        // gone.
        Input.Release();
        Assert.Equal(0, BulletsFired(62));
        Assert.Null(GameObject.Find("paokou(Clone)"));
    }

    [Fact]
    public void BulletsWearBallsDown_ScoreBlastDiamondsAndProgress()
    {
        PlayerPrefs.SetInt("currentLevel", 1003);
        StartLevel();
        // After the first hit scores 1, the single ball is still standing and is labelled 2.
        ShootUntil(() => Archive.CurrentScore == 1, 10);
        Assert.Equal("2", Assert.Single(Game.allBall).GetComponentInChildren<TextMeshPro>().text);

        // Shooting goes on until progress moves. By then the score reads 3, the bar's fill is 2
        // over the level's total progress, and the scene holds one diamond drop and one smoke
        // blast.
        ShootUntil(() => Game.CurrentProgress > 0, 10);
        Assert.Equal("3", Text("ScoreText"));
        Assert.Equal(2f / Game.currentLevelAllProgress, GameObject.Find("ProgressBar").GetComponent<Image>().fillAmount);
        Assert.Equal(1, Count("DropDiamond2(Clone)"));
        Assert.Equal(1, Count("smog(Clone)"));
    }

    [Fact]
    public void CollectDiamonds_CountSavedLabelAndCounterHold()
    {
        StartLevel();
        // 3.5 s in, the diamond counter "Back" sits off screen at x 1320. Collecting the first 2
        // diamonds slides it to 920, 400 to the left, and one second after the 2.5 s wait it is
        // back at 1320.
        Wait(3.5f);
        Assert.Equal(1320, GameObject.Find("Back").transform.position.x);
        ShootUntil(() => Archive.CornNum > 0, 10);

        Assert.Equal(2, PlayerPrefs.GetInt("cornNum"));
        Assert.Equal("+2", GameObject.Find("WindWord(Clone)").GetComponent<TextMeshPro>().text);
        Wait(2.5f);
        Assert.Equal(920, GameObject.Find("Back").transform.position.x);
        Wait(1);
        Assert.Equal(1320, GameObject.Find("Back").transform.position.x);

        // A counter that is gone no longer hears the count.
        Object.Destroy(GameObject.Find("DiamondLablePanel"));
        Engine.Step(Program.Frame);
        // The frame lets the destroy take effect. The archive still saves 2 + 1 = 3 with that
        // listener gone.
        Archive.CornNum += 1;
        Assert.Equal(3, PlayerPrefs.GetInt("cornNum"));
    }

    [Fact]
    public void ClearLevel_SucceedPanelThenNextLevelWithNewSkin()
    {
        // Power row 1091 gives Fire 1000 (see the template test), which makes for a strong cannon
        // within ShootUntil's 90 seconds. Level 1004 is shown as Lv.4 with Lv.5 next, and going on
        // saves level 1005 with background map 2.
        PlayerPrefs.SetInt("currentLevel", 1004);
        PlayerPrefs.SetInt("currentPower", 1091);
        StartLevel();
        ShootUntil(() => Game.gameState == 2, 90);
        Wait(0.5f);

        Assert.True(Common.IsPlaySoundEffect("SFX:win"));
        Assert.Equal("Lv.4", Text("CurrentLevelText"));
        Assert.Equal("Lv.5", Text("NextLevelText"));
        Assert.Equal(Archive.CurrentScore.ToString(), Text("SucceedScore"));
        Assert.Equal(Archive.BestScore.ToString(), Text("HighestScore"));

        Tap(540, 1000);
        Wait(0.5f);
        Assert.Equal(1, Game.gameState);
        Assert.Equal(1005, PlayerPrefs.GetInt("currentLevel"));
        Assert.Null(PanelManager.FindPanel("SucceedPanel"));
        Assert.Equal("bg-map2", GameObject.Find("BackImage").GetComponent<RawImage>().texture.name);
    }

    [Fact]
    public void Fail_BallOnCannonShowsFailedPanelThenTapGoesHome()
    {
        StartLevel();
        // No input is given, so nothing stops the balls. The loop ends at the first frame with
        // gameState 3, or after 900 frames.
        for (int i = 0; i < 900 && Game.gameState != 3; i++)
        {
            Engine.Step(Program.Frame);
        }
        Assert.Equal(3, Game.gameState);
        Assert.NotNull(PanelManager.FindPanel("FailedPanel"));
        Assert.Null(PanelManager.FindPanel("GamePanel"));

        // Back home, the score is reset to 0 and no ball is left, neither in the game's list nor
        // in the scene.
        Wait(0.5f);
        Tap(540, 1000);
        Wait(0.5f);
        Assert.Equal(0, Game.gameState);
        Assert.NotNull(PanelManager.FindPanel("HomePanel"));
        Assert.Equal(0, Archive.CurrentScore);
        Assert.Empty(Game.allBall);
        Assert.Equal(0, Count("Ball(Clone)"));
    }

    [Fact]
    public void PauseAndResume_FreezesPlayUntilTap()
    {
        StartLevel();
        Wait(1.5f);
        // (100, 1800) is the pause button. The ball's x is read right after the tap and checked
        // again after a further second with timeScale at 0, so the ball must not have moved.
        Tap(100, 1800);
        float x = Game.allBall[0].transform.position.x;
        Wait(1);
        Assert.Equal(4, Game.gameState);
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(PanelManager.FindPanel("PausePanel"));
        Assert.False(GameObject.Find("PauseBtn").GetComponent<Button>().interactable);
        Assert.Equal(x, Game.allBall[0].transform.position.x);

        // A tap resumes play: timeScale goes back to 1, the pause button works again, and the ball
        // moves on from x.
        Tap(540, 1000);
        Wait(0.5f);
        Assert.Equal(1, Game.gameState);
        Assert.Equal(1, Time.timeScale);
        Assert.True(GameObject.Find("PauseBtn").GetComponent<Button>().interactable);
        Assert.Null(GameObject.Find("PausePanel"));
        Assert.NotEqual(x, Game.allBall[0].transform.position.x);
    }

    [Fact]
    public void Settings_TogglesWithIconsTakeEffect()
    {
        Start();
        // (980, 1800) opens the settings panel. After its 0.5 s entry, the taps at 1640, 1490 and
        // 1340 toggle music, sound and vibration in that order, and the icon names are asserted as
        // they are set.
        Tap(980, 1800);
        Wait(0.5f);
        Tap(980, 1640);
        Tap(980, 1490);
        Tap(980, 1340);

        Assert.True(WJSound2D.MuteBackground);
        Assert.True(WJSound2D.BgAudioSource.mute);
        Assert.Equal("icon-BgmOff", GameObject.Find("MusicBtn").GetComponent<Image>().sprite.name);
        Assert.False(Common.IsHaveSoundEffect);
        Assert.Equal("icon-SoundOn", GameObject.Find("SoundBtn").GetComponent<Image>().sprite.name);
        Assert.False(Common.IsHaveShockEffect);
        Assert.Equal("icon-VibrateOn", GameObject.Find("ShakeBtn").GetComponent<Image>().sprite.name);
        // With sound effects off, asking to play one leaves it not playing.
        Common.PlaySoundEffect("SFX:coins");
        Assert.False(Common.IsPlaySoundEffect("SFX:coins"));

        // A second tap on the same button closes the panel.
        Tap(980, 1800);
        Assert.Null(PanelManager.FindPanel("SettingPanel"));
    }

    [Fact]
    public void BackKey_CallsNativeAction16()
    {
        Start();
        // One Escape press over one frame records exactly one native action: number 16 with an
        // empty parameter. A second recorded call would make Assert.Single fail.
        Input.PressKey(KeyCode.Escape);
        Engine.Step(Program.Frame);

        Assert.Equal(new KeyValuePair<int, string>(16, ""), Assert.Single(WJUtils.Actions));
    }

    [Fact]
    public void Banner_ShowAndHideReachTheSdk()
    {
        Start();
        GameScene scene = Object.FindObjectOfType<GameScene>();
        // Both methods are non-public instance members of PBase, so they are found by reflection
        // and invoked on the scene's GameScene, which must therefore be a PBase.
        MethodInfo onBannerShow = typeof(PBase).GetMethod("OnBannerShow", BindingFlags.Instance | BindingFlags.NonPublic);
        MethodInfo hideAds = typeof(PBase).GetMethod("HideAds", BindingFlags.Instance | BindingFlags.NonPublic);

        onBannerShow.Invoke(scene, null);
        Assert.True(WJUtils.IsAdsVisible());
        Assert.Equal((int)Common.AdsPosition.Bottom, WJUtils.AdsPosition);
        hideAds.Invoke(scene, null);
        Assert.False(WJUtils.IsAdsVisible());
    }

    [Fact]
    public void Templates_AllEightLookUpTheirRows()
    {
        // Reads one row from each table without any scene. For example, level 1006 points at
        // colour row 1002, whose first colour value is 145.
        Assert.Equal(45, LevelTemplate.Dic().Count);
        Assert.Equal(1002, LevelTemplate.Tem(1006).ColorInfo);
        Assert.Equal(145, ColorTemplate.Tem(1002).color1);
        Assert.Equal(100, CoinTemplate.Tem(1001).GetCoins);
        Assert.Equal(1000, FireTemplate.Tem(1091).Fire);
        Assert.Equal(20, SpeedTemplate.Tem(1018).FireSpeed);
        Assert.Equal(500, OfflineTemplate.Tem(1041).OfflineCoins);
        Assert.Equal("BGM:bg", SoundTemplate.Tem("SFX:win").MutexSoundID);
        Assert.Equal(5, SoundTemplate.Lis("SFX").Count);
        Assert.Equal(6, StoreTemplate.Lis().Count);
        Assert.Equal(0, StoreTemplate.Tem("NoAds").GetCoin);
    }

    [Fact]
    public void Archive_ValuesPersistAndEventsFire()
    {
        Start();
        List<string> events = new List<string>();
        Archive.cornNumChange += n => events.Add("corn " + n);
        Archive.currentScoreChange += n => events.Add("score " + n);
        Archive.levelChange += n => events.Add("level " + n);
        Archive.CornNum = 50;
        Archive.CurrentScore = 9;
        Archive.CurrentLevelID = 1003;
        Archive.SkinNum = 2;
        Archive.CurrentFireSpeedID = 1018;
        Archive.CurrentPowerID = 1091;
        Archive.CurrentCornID = 1002;
        Archive.CurrentOfflineIncomeID = 1041;
        // Only three of the eight setters raise events here. The level event carries 1003 − 1000 =
        // 3, not the row id.
        Assert.Equal(new[] { "corn 50", "score 9", "level 3" }, events);

        Engine.Reset();
        PlayerPrefs.Folder = PlayerPrefs.Folder;   // read the saved file again, as a new run does
        PanelManager.panelDic.Clear();
        Start();
        // After the reload, the score of 9 shows as the best score, and template rows come back
        // from the saved ids. For example, coin row 1002 gives 110 coins, where row 1001 gives
        // 100.
        Assert.Equal(50, Archive.CornNum);
        Assert.Equal(9, Archive.BestScore);
        Assert.Equal(1003, Archive.CurrentLevelID);
        Assert.Equal(2, Archive.SkinNum);
        Assert.Equal(20, Archive.speedTemplate.FireSpeed);
        Assert.Equal(1000, Archive.fireTemplate.Fire);
        Assert.Equal(110, Archive.coinTemplate.GetCoins);
        Assert.Equal(500, Archive.offlineIncomeTemplate.OfflineCoins);

        // A second archive that goes away leaves the first one registered.
        GameArchives first = Archive;
        GameObject copy = new GameObject("GameArchives");
        copy.AddComponent<GameArchives>();
        Object.Destroy(copy);
        // The frame lets Destroy finish before Instance is compared.
        Engine.Step(Program.Frame);
        Assert.Same(first, Archive);
    }

    [Fact]
    public void Panels_CreateFindSlideFadeCoverAndReload()
    {
        Start();
        GameObject canvas = GameObject.Find("Canvas");
        // MoveInForDown starts the panel one screen height (1920) below and slides it to the
        // origin within 0.5 s.
        PausePanel pause = PanelManager.Create<PausePanel>("UI/Prefab/PausePanel", canvas, null, PanelManager.CloseType.MoveInForDown);
        Assert.Same(pause, PanelManager.FindPanel("PausePanel"));
        Assert.Equal(-1920, pause.transform.localPosition.y);
        Wait(0.5f);
        Assert.Equal(Vector3.zero, pause.transform.localPosition);
        bool down = false;
        pause.MoveInForDown<PausePanel>(1f);
        // The callback has run by the time the panel is back at y −1920.
        pause.MoveOutToDown(() => down = true);
        Wait(0.5f);
        Assert.True(down);
        Assert.Equal(-1920, pause.transform.localPosition.y);

        // The panel leaves the lookup at once, but its object is destroyed only after the fade. ==
        // null sees a destroyed object as null, which Assert.Null would not, since it checks the
        // reference only.
        pause.FadeOutAndDestroy();
        Assert.Null(PanelManager.FindPanel("PausePanel"));
        Wait(0.5f);
        Assert.True(pause == null);

        FailedPanel failed = PanelManager.Create<FailedPanel>("UI/Prefab/FailedPanel", canvas);
        // Destroying behind the cut screen leaves the "CutScreen" cover active and fully opaque. A
        // panel created with CloseType.CutScreen then hides the cover within 0.5 s.
        failed.BlankCutScreenDestroy();
        Wait(0.5f);
        CanvasGroup cover = WJUtils.FindComponent<CanvasGroup>(canvas, "CutScreen");
        Assert.True(failed == null);
        Assert.True(cover.gameObject.activeSelf);
        Assert.Equal(1, cover.alpha);
        PanelManager.Create<FailedPanel>("UI/Prefab/FailedPanel", canvas, null, PanelManager.CloseType.CutScreen);
        Wait(0.5f);
        Assert.False(cover.gameObject.activeSelf);

        GameController before = Game;
        PanelManager.RemovePanel("HomePanel");
        PanelManager.RemovePanel("FailedPanel");
        // Reloading the scene destroys the old controller, brings a new one, and registers a
        // HomePanel again.
        PanelManager.LoadScene("GameScene");
        Engine.Step(Program.Frame);
        Assert.True(before == null);
        Assert.NotNull(Game);
        Assert.NotNull(PanelManager.FindPanel("HomePanel"));
    }

    [Fact]
    public void ClickIsOverUI_BothOverloadsSeeButtonsOnly()
    {
        Start();
        Canvas canvas = GameObject.Find("Canvas").GetComponent<Canvas>();

        // (980, 1800) is the settings button and (540, 1000) is open play area. The overload that
        // takes a Canvas must agree with the one that does not.
        Assert.True(ClickIsOverUI.Instance.IsPointerOverUIObject(new Vector2(980, 1800)));
        Assert.False(ClickIsOverUI.Instance.IsPointerOverUIObject(new Vector2(540, 1000)));
        Assert.True(ClickIsOverUI.Instance.IsPointerOverUIObject(canvas, new Vector2(980, 1800)));
        Assert.False(ClickIsOverUI.Instance.IsPointerOverUIObject(canvas, new Vector2(540, 1000)));
    }

    [Fact]
    public void SpringCollider_DrawsGreenSpheresOnlyWithATransform()
    {
        // With no transform nothing is drawn. With one at (1, 2, 0) and radius 2, two gizmos are
        // recorded, each ending in the stub's text for position, radius and colour: "(1.00, 2.00,
        // 0.00) 2 RGBA(0.000, 1.000, 0.000, 1.000)".
        new SpringCollider().DrawDebug();
        Assert.Empty(Gizmos.Drawn);

        GameObject marker = new GameObject("marker");
        marker.transform.position = new Vector3(1, 2, 0);
        new SpringCollider { transform = marker.transform, Radius = 2 }.DrawDebug();
        Assert.Equal(2, Gizmos.Drawn.Count);
        Assert.All(Gizmos.Drawn, d => Assert.EndsWith(new Vector3(1, 2, 0) + " 2 " + Color.green, d));
    }

    [Fact]
    public void Sound_PlayStopAndQueryThroughCommon()
    {
        Start();
        // Common plays and stops an effect by its sound id, and IsPlaySoundEffect reports the
        // state right after each call, with no frame in between.
        Common.PlaySoundEffect("SFX:coins");
        Assert.True(Common.IsPlaySoundEffect("SFX:coins"));
        Common.StopSoundEffect("SFX:coins");
        Assert.False(Common.IsPlaySoundEffect("SFX:coins"));
    }

    [Fact]
    public void Pool_GivesFreshCopiesAndTakesThemBack()
    {
        Start();
        GameObject first = Pool.Instance.GetBullet();
        GameObject second = Pool.Instance.GetBullet();
        GameObject ball = Pool.Instance.GetBall();
        // Two GetBullet calls give two separate objects. Handing one bullet and the ball back and
        // stepping a frame destroys them, while the bullet still held remains.
        Assert.NotSame(first, second);
        Assert.Equal("Bullet(Clone)", first.name);
        Assert.NotNull(ball.GetComponentInChildren<TextMeshPro>());

        Pool.Instance.SetBullet(first);
        Pool.Instance.SetBall(ball);
        Engine.Step(Program.Frame);
        Assert.True(first == null);
        Assert.True(ball == null);
        Assert.False(second == null);
    }
}
