/*
 * Checks the game rules by driving the running game through the GameTest helpers and asserting on
 * templates, saved values, spawned objects and panels. Each test starts the game or a level,
 * advances time with Wait or single Engine steps, then reads state back. Several tests seed
 * PlayerPrefs or the quit time first, because Start reads them. Timing assertions are placed on
 * both sides of a threshold, so a shift in either direction fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on: lookups, wraps, boundaries, splits, cadence, ball sending, the
/// offline award, sound, panels and the diamond counter.
/// </summary>
public class RuleTests : GameTest
{
    [Fact]
    public void TemplateLookups_JoinWithColonMatchWholeSegmentsAndMissQuietly()
    {
        // Both forms must return the same instance, so the two-argument lookup joins its parts
        // with a colon.
        Assert.Same(SoundTemplate.Tem("SFX:win"), SoundTemplate.Tem("SFX", "win"));
        Assert.Single(LevelTemplate.Lis(1001));
        // A level key of 10 finds nothing even though 1001 starts with 10, so matching is by whole
        // segment, not by prefix.
        Assert.Empty(LevelTemplate.Lis(10));
        Assert.Equal(45, LevelTemplate.Lis().Count);
        Assert.Null(CoinTemplate.Tem(999));
        Assert.Null(FireTemplate.Tem(1001, 1));
        // With no key at all, this lookup throws instead of returning null as the other misses do.
        Assert.Throws<IndexOutOfRangeException>(() => SpeedTemplate.Tem());
    }

    [Fact]
    public void Archive_LevelAndSkinWrapAndBestScoreOnlyRises()
    {
        Start();
        List<int> levels = new List<int>();
        Archive.levelChange += levels.Add;
        // Moving past 1045 wraps to 1001, and the listener receives 45 and then 1, the level
        // number without its 1000 base.
        Archive.CurrentLevelID = 1045;
        Archive.CurrentLevelID++;
        Assert.Equal(1001, Archive.CurrentLevelID);
        Assert.Equal(new[] { 45, 1 }, levels);
        Archive.SkinNum = 4;
        Archive.SkinNum++;
        Assert.Equal(1, Archive.SkinNum);

        Archive.CurrentScore = 5;
        // A lower score leaves the best at 5, and a higher one is written through to PlayerPrefs.
        Archive.CurrentScore = 3;
        Assert.Equal(5, Archive.BestScore);
        Archive.CurrentScore = 7;
        Assert.Equal(7, PlayerPrefs.GetInt("bestScore"));
    }

    [Theory]
    [InlineData(36, "red")]
    [InlineData(35, "roseRed")]
    [InlineData(32, "purplishRed")]
    [InlineData(29, "lilac")]
    [InlineData(28, "purple")]
    [InlineData(4, "green")]
    [InlineData(0, "red")]
    public void GetColorValue_ThresholdsPickColours(int life, string colour)
    {
        Start();
        // Expected arrays are fetched by field name and compared by reference, so GetColorValue
        // must return the shared ColorValue array and not a copy.
        int[] expected = (int[])typeof(ColorValue).GetField(colour).GetValue(null);
        Assert.Same(expected, Game.GetColorValue(life, ColorTemplate.Tem(1001)));
    }

    [Theory]
    [InlineData(27, 2, 1, 1, 0)]
    [InlineData(10, 1, 0, 0, 0)]
    [InlineData(9, 0, 1, 2, 0)]
    [InlineData(4, 0, 0, 2, 0)]
    [InlineData(1, 0, 0, 0, 1)]
    [InlineData(0, 0, 0, 0, 0)]
    public void InitDiamondByBallLife_SplitsIntoTensFivesTwosAndOnes(int life, int tens, int fives, int twos, int ones)
    {
        Start();
        // Life is split greedily: 27 gives 2 tens, 1 five and 1 two, while 9 gives 1 five and 2
        // twos. A remainder of 4 becomes two twos rather than ones, and only a lone 1 produces a
        // one.
        Game.InitDiamondByBallLife(life, new Vector3(0, 5, 0));

        Assert.Equal(tens, Count("DropDiamond4(Clone)"));
        Assert.Equal(fives, Count("DropDiamond3(Clone)"));
        Assert.Equal(twos, Count("DropDiamond2(Clone)"));
        Assert.Equal(ones, Count("DropDiamond1(Clone)"));
    }

    [Fact]
    public void ChangeNumDisplay_ShortensFromFourDigits()
    {
        Start();
        Assert.Equal("999", Game.ChangeNumDisplay(999, 2));
        // 12345 becomes 12.345k, and the third decimal is dropped rather than rounded up, giving
        // 12.34k.
        Assert.Equal("12.34k", Game.ChangeNumDisplay(12345, 2));
    }

    [Fact]
    public void FireSpeed20_FiresTwentyBulletsASecondInRowsOfFifteen()
    {
        PlayerPrefs.SetInt("currentSpeed", 1018);
        StartLevel();
        Input.Press(new Vector2(540, 300));

        // The speed ID is saved before StartLevel so the level reads it. The press then holds
        // firing for 62 frames.
        Assert.Equal(20, BulletsFired(62));
    }

    [Fact]
    public void RefreshPoint_SendsOneMoreBallWithBallsOnTheField()
    {
        StartLevel();
        Wait(1.2f);
        // After the opening 1.2 seconds the level needs 20 points and has sent one ball.
        Assert.Equal(20, Game.currentLevelAllProgress);
        Assert.Single(Game.allBall);

        Game.CurrentProgress = 2;
        Wait(0.2f);
        Assert.Equal(2, Game.allBall.Count);
    }

    [Fact]
    public void RefreshPoint_TwoPassedInOneFrameSendTwoBalls()
    {
        StartLevel();
        Wait(1.2f);

        // Jumping from 0 to 4 in one frame sends two extra balls, one for each 2 points passed,
        // for 3 in all.
        Game.CurrentProgress = 4;
        Wait(0.5f);
        Assert.Equal(3, Game.allBall.Count);
    }

    [Fact]
    public void RefreshPoint_PointsOfAFailedAttemptDoNotCarryOver()
    {
        StartLevel();
        // The step cap of 900 ends the loop even if the level never reaches state 3.
        for (int i = 0; i < 900 && Game.gameState != 3; i++)
        {
            Engine.Step(Program.Frame);
        }
        Wait(0.5f);
        // Two taps, each half a second apart, restart the level. The count taken after the restart
        // is the baseline.
        Tap(540, 1000);
        Wait(0.5f);
        Tap(540, 1000);
        Wait(1.2f);
        int sent = Game.allBall.Count;

        Game.CurrentProgress = 1;
        Wait(0.5f);
        // A single new point after the restart still sends a ball, so progress from the failed
        // attempt was cleared.
        Assert.Equal(sent + 1, Game.allBall.Count);
    }

    [Fact]
    public void Stall_SixSecondsWithoutAHitSendsAnotherBall()
    {
        StartLevel();
        Wait(1.2f);
        // A short press near the edge fires shots, and then release lets the stall timer run
        // without hits.
        Input.Press(new Vector2(1040, 300));
        Wait(0.5f);
        Input.Release();
        Wait(4);
        Assert.Single(Game.allBall);

        // About six seconds after the last shot a second ball arrives, and the game stays in state
        // 1.
        Wait(0.6f);
        Assert.Equal(1, Game.gameState);
        Assert.Equal(2, Game.allBall.Count);
    }

    [Theory]
    [InlineData(4, 1001, null)]
    [InlineData(60, 1001, "175")]
    [InlineData(179, 1041, "2613")]
    [InlineData(200, 1041, "2628")]
    public void OfflineAward_StartsAtFiveMinutesAndCapsAt180WithThePercentage(double minutes, int offlineId, string award)
    {
        // The income ID and quit time are stored before Start so the award is computed at launch.
        PlayerPrefs.SetInt("currentIncome", offlineId);
        SetQuitMinutesAgo(minutes);
        Start();

        // Text is read only when a panel is expected, so a missing panel does not fail the lookup.
        Assert.Equal(award, award == null ? null : Text("AwardText"));
        Assert.Equal(award != null, PanelManager.FindPanel("LogInAwardPanel") != null);
    }

    [Fact]
    public void Sound_MutexSilencesAndMutexAndStopStops()
    {
        Start();
        Engine.Step(Program.Frame);
        Common.PlaySoundEffect("SFX:win");
        // A mutex sound mutes the background track to volume 0 but leaves it reported as playing.
        Assert.Equal(0, WJSound2D.BgAudioSource.volume);
        Assert.True(Common.IsPlaySoundEffect("BGM:bg"));

        // A template added straight to the dictionary shows that MutexAndStopSoundID stops the
        // named sound outright, not just silencing it.
        SoundTemplate.Dic()["Test:stopCoins"] = new SoundTemplate { key = "Test:stopCoins", MutexSoundID = string.Empty, MutexAndStopSoundID = "SFX:coins", Name = "stopCoins", Volume = 1 };
        Common.PlaySoundEffect("SFX:coins");
        Common.PlaySoundEffect("Test:stopCoins");
        Assert.False(Common.IsPlaySoundEffect("SFX:coins"));
        Assert.True(Common.IsPlaySoundEffect("Test:stopCoins"));
    }

    [Fact]
    public void PanelManager_NameIsTakenUntilThePanelExits()
    {
        Start();
        GameObject canvas = GameObject.Find("Canvas");
        EffectWidget home = PanelManager.FindPanel("HomePanel");
        // A name stays registered while its panel exists, so a second create throws.
        Assert.Throws<ArgumentException>(() => PanelManager.Create<HomePanel>("UI/Prefab/HomePanel", canvas));

        home.MoveOutToUpAndDestroy();
        // The name is released as soon as the exit starts, yet the old object is only destroyed
        // later, after 0.5 seconds.
        Assert.Null(PanelManager.FindPanel("HomePanel"));
        HomePanel again = PanelManager.Create<HomePanel>("UI/Prefab/HomePanel", canvas);
        Assert.Same(again, PanelManager.FindPanel("HomePanel"));
        Wait(0.5f);
        Assert.True(home == null);
    }

    [Fact]
    public void EffectWidget_TapsPassThroughAPanelWhileItMoves()
    {
        SetQuitMinutesAgo(60);
        Start();
        Wait(0.1f);
        Vector2 getButton = GameObject.Find("GetBtn").transform.position;
        // At 0.1 seconds the award panel is still moving in, so a tap on its button is not counted
        // as over UI.
        Assert.False(ClickIsOverUI.Instance.IsPointerOverUIObject(getButton));

        Wait(0.4f);
        Assert.True(ClickIsOverUI.Instance.IsPointerOverUIObject(new Vector2(540, 760)));
    }

    [Fact]
    public void DiamondCounter_EachChangeStartsAFullHold()
    {
        StartLevel();
        Wait(2);
        Archive.CornNum += 5;
        Wait(2.5f);
        // The counter holds in place for the full delay again after each change, and returns to
        // 1320 only once 3.5 seconds have passed.
        Assert.Equal(920, GameObject.Find("Back").transform.position.x);

        Wait(1);
        Assert.Equal(1320, GameObject.Find("Back").transform.position.x);
    }

    [Fact]
    public void CutScreen_CoverWaitsTheDelayArgument()
    {
        Start();
        CanvasGroup cover = WJUtils.FindComponent<CanvasGroup>(GameObject.Find("Canvas"), "CutScreen");
        // The final 1f is the delay, so the cover is still opaque at 0.5 seconds and clear again
        // by 1.5 seconds.
        PanelManager.Create<PausePanel>("UI/Prefab/PausePanel", GameObject.Find("Canvas"), null, PanelManager.CloseType.CutScreen, 0.3f, Ease.InOutSine, null, 1f);

        Wait(0.5f);
        Assert.Equal(1, cover.alpha);
        Wait(1);
        Assert.Equal(0, cover.alpha);
    }

    [Fact]
    public void UnpickedDiamond_BlinksAfterSevenSecondsAndGoesAtTen()
    {
        Start();
        Game.InitDiamondByBallLife(1, new Vector3(4, 0, 0));
        SpriteRenderer diamond = GameObject.Find("DropDiamond1(Clone)").GetComponent<SpriteRenderer>();
        Wait(6.9f);
        Assert.True(diamond.enabled);

        HashSet<bool> seen = new HashSet<bool>();
        // Over 30 frames after 6.9 seconds the renderer is seen both on and off, which shows
        // blinking.
        for (int i = 0; i < 30; i++)
        {
            Engine.Step(Program.Frame);
            seen.Add(diamond.enabled);
        }
        Assert.Equal(2, seen.Count);
        Wait(2.6f);
        Assert.Equal(0, Count("DropDiamond1(Clone)"));
    }
}
