/*
 * Tests the course of a level from its dialogs to its result: goals and the quest board, the game
 * clock and star times, results saved in the player file, the last level leading to the outro,
 * time running out, and the pause menu. Levels are started and won through LevelTests.StartLevel
 * and LevelTests.WinLevel, or through the same command sequence written out where a player profile
 * or a data directory must be set first. Quest cuts single quest entries out of a "show" dump so
 * that assertions can match their label and stroke lines.
 */
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

/// Goals, the clock, pausing and the end of "lvl1".
public class EndOfLevelTests {
    /// <summary>
    /// Returns the text from "Quest" plus the index up to the end of the following line, so the
    /// quest's label and its Stroke line. For example, "Quest0 [a]\n  Stroke [slider 1]\n" yields
    /// the text without the final newline. If the quest or the second newline is missing, Substring
    /// throws.
    /// </summary>
    private static string Quest(string screen, int i) {
        int at = screen.IndexOf("Quest" + i);
        return screen.Substring(at, screen.IndexOf('\n', screen.IndexOf('\n', at) + 1) - at);
    }

    [Fact]
    public void GoalsFollowTheGameAndTheQuestBoardMarksThemUntilAllAreDone() {
        LevelTests.StartLevel();
        Goal food = ObjectManager.GoalManager.Goals[0];
        // Food of exactly 20 meets the first goal, and its quest line is struck through with
        // slider 1.
        ObjectManager.Resources.Food = 20;
        string screen = TestGame.Run("wait 1", "show");
        Assert.True(food.Accomplished);
        Assert.Contains("Gather 20 food   (20/20)\"]\n      Stroke  [slider 1]", Quest(screen, 0));
        // Going above 20 must not replay the GoalDone sound, while dropping to 19 undoes the goal
        // and clears the stroke, so a goal follows the current amount.
        ObjectManager.Resources.Food = 25;
        TestGame.Run("wait 0.1");
        Assert.False(AudioController.IsPlaying("GoalDone"));
        ObjectManager.Resources.Food = 19;
        screen = TestGame.Run("wait 1", "show");
        Assert.False(food.Accomplished);
        Assert.Contains("(19/20)\"]\n      Stroke  [slider 0]", Quest(screen, 0));
        Assert.Contains("Build a mint   (0/1)\"]\n      Stroke  [slider 0]", Quest(screen, 1));

        // After a win every goal is met, including the tower at 1/1, requests are disabled, and
        // the Level done title shows.
        LevelTests.WinLevel();
        screen = TestGame.Run("show");
        Assert.All(ObjectManager.GoalManager.Goals, g => Assert.True(g.Accomplished));
        Assert.Contains("Build the tower up   (1/1)", Quest(screen, 2));
        Assert.True(ObjectManager.LevelControl.RequestsDisabled);
        Assert.Contains("Title  [label \"Level done!\"]", screen);
    }

    [Fact]
    public void TheClockRunsTheDaysAndTheLevelTimeAndMovesWhenTimeIsAddedOrRemoved() {
        // the level's times are read on a device whose decimal separator is a comma
        CultureInfo culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try {
            TestGame.Start("lvl1");
            TestGame.Run("wait 3");
        } finally {
            CultureInfo.CurrentCulture = culture;
        }
        TestGame.Run("click Play", "wait 0.5", "click Skip", "wait 0.5", "swipe Left", "wait 0.5");
        GameClock clock = ObjectManager.GameClock;
        Assert.Equal(125f, clock.LvlGoldTime);
        Assert.Equal(156.25f, clock.LvlTime);
        Assert.Equal(110f, ObjectManager.LevelManager.DevelopersTime);
        ObjectManager.Resources.Wood = 10;
        // A finished mint adds one gold per 10 s.
        TestGame.Run("tap Mint", "wait 10");
        int gold = ObjectManager.Resources.Gold;
        TestGame.Run("wait 10");
        Assert.Equal(gold + 1, ObjectManager.Resources.Gold);

        float remaining = clock.GetLvlRemainingTime();
        // RemoveLvlTime lowers the remaining time by exactly 120 (to one decimal place), which
        // drops the reward to SILVER and the clock slider into 0.01–0.4; AddLvlTime(50) moves the
        // slider up into 0.4–0.8.
        clock.RemoveLvlTime(120f);
        Assert.Equal(remaining - 120f, clock.GetLvlRemainingTime(), 1);
        TestGame.Run("wait 1");
        Assert.Equal(LEVEL_STAR.SILVER, ObjectManager.LevelManager.StarToReward);
        Assert.InRange(TestGame.Find<UISlider>("GUI/Clock").sliderValue, 0.01f, 0.4f);
        clock.AddLvlTime(50f);
        TestGame.Run("wait 1");
        Assert.InRange(TestGame.Find<UISlider>("GUI/Clock").sliderValue, 0.4f, 0.8f);
    }

    [Fact]
    public void WinningStoresTheStarAndBestTimeShowsTheSummaryAndClosingItLoadsTheMap() {
        TestGame.Start("lvl1");
        // Creating the profile makes it current, and it is saved as players/<name>.json under
        // TestGame.DataDir.
        PlayerManager.Instance.CreateNewPlayer("Ann", true);
        TestGame.Run("wait 3", "click Play", "wait 0.5", "click Skip", "wait 0.5", "swipe Left", "wait 0.5");
        LevelTests.WinLevel();
        // A quick win earns GOLD with a time between 20 s and 40 s, and the saved file stores GOLD
        // as "star": 2.
        string screen = TestGame.Run("wait 6", "show");
        Assert.Equal(LEVEL_STAR.GOLD, Player.Instance.GetLevelResult(1).Star);
        float time = Player.Instance.GetLevelResult(1).TimeScore;
        Assert.InRange(time, 20f, 40f);
        Assert.Contains("\"star\": 2", File.ReadAllText(Path.Combine(TestGame.DataDir, "players", "Ann.json")));
        Assert.Contains("Star  [sprite starGold]", screen);
        // The summary shows the time formatted by GameUtils.LvlTimeToString.
        Assert.Contains("NowTime\n      Time  [label \"" + GameUtils.LvlTimeToString(time) + "\"]", screen);
        // Closing the summary loads Map, shows level 1 with a gold flower, and selects the button
        // of level 2.
        screen = TestGame.Run("click Summary/Close", "wait 4", "show");
        Assert.Equal("Map", Application.loadedLevelName);
        Assert.Contains("Level1\n      Flower  [sprite starGold]", screen);
        Assert.Equal(2, MapManager.Instance.SelectedMapLevelButton.levelIndex);

        // Passing the same DataDir keeps the profile; the 100 s removed make this win slower, yet
        // the stored star and time stay those of the first, better run.
        TestGame.Start("lvl1", TestGame.DataDir);
        TestGame.Run("wait 3", "click Play", "wait 0.5", "click Skip", "wait 0.5", "swipe Left", "wait 0.5");
        ObjectManager.GameClock.RemoveLvlTime(100f);
        LevelTests.WinLevel();
        Assert.Equal(LEVEL_STAR.GOLD, Player.Instance.GetLevelResult(1).Star);
        Assert.Equal(time, Player.Instance.GetLevelResult(1).TimeScore);
    }

    [Fact]
    public void TheLastLevelIsPlayableAndWinningItLeadsToTheOutro() {
        // lvl40 must start like any other level, and winning it leads to Outro rather than Map
        // after the summary.
        TestGame.Start("lvl40");
        TestGame.Run("wait 3", "click Play", "wait 0.5", "click Skip", "wait 0.5", "swipe Left", "wait 0.5");
        Assert.True(ObjectManager.LevelManager.LevelStarted);
        LevelTests.WinLevel();
        Assert.Equal(LEVEL_STAR.GOLD, Player.Instance.GetLevelResult(40).Star);
        TestGame.Run("wait 6", "click Summary/Close", "wait 3");
        Assert.Equal("Outro", Application.loadedLevelName);
    }

    [Fact]
    public void WhenTimeRunsOutATimedPlayerLosesAndARelaxedOnePlaysOnWithoutAStar() {
        LevelTests.StartLevel();
        // A timed player who runs out of time sees Time's up, requests are disabled, and Map loads
        // 4 s later.
        Player.Instance.Relaxed = false;
        ObjectManager.GameClock.RemoveLvlTime(1000f);
        Assert.Contains("Fail  [label \"Time's up!\"]", TestGame.Run("wait 1", "show"));
        Assert.True(ObjectManager.LevelControl.RequestsDisabled);
        TestGame.Run("wait 4");
        Assert.Equal("Map", Application.loadedLevelName);

        LevelTests.StartLevel();
        // After the restart, running out of time shows no Time's up and the reward falls to NONE;
        // winning still marks level 1 finished, but with no star.
        ObjectManager.GameClock.RemoveLvlTime(1000f);
        Assert.DoesNotContain("Time's up", TestGame.Run("wait 1", "show"));
        Assert.Equal(LEVEL_STAR.NONE, ObjectManager.LevelManager.StarToReward);
        LevelTests.WinLevel();
        Assert.True(Player.Instance.GetLevelResult(1).Finished);
        Assert.Equal(LEVEL_STAR.NONE, Player.Instance.GetLevelResult(1).Star);
    }

    [Fact]
    public void DialogsThenATapStartTheLevelAndTheMenuPausesTheGameButNotItsGui() {
        TestGame.Start("lvl1");
        string screen = TestGame.Run("wait 3", "click Play", "wait 0.5", "show");
        Assert.Contains("Welcome to the valley!", screen);
        screen = TestGame.Run("click Next", "wait 0.5", "show");
        Assert.Contains("Gather food, build a mint", screen);
        Assert.DoesNotContain("Tap to play", screen);
        // The object is deactivated and reactivated while the dialogs are open, and the assertions
        // after the next click show its label still appears once the dialogs end.
        GameObject showAfterDialog = PlayerInput.Find("ShowAfterDialog");
        showAfterDialog.SetActive(false);
        showAfterDialog.SetActive(true);
        screen = TestGame.Run("click Next", "wait 0.5", "show");
        Assert.Contains("AfterDialog  [label \"Tap a task!\"]", screen);
        Assert.Contains("Panel  [label \"Tap to play\"]", screen);
        TestGame.Run("tap TapToPlay", "wait 0.5");
        Assert.True(ObjectManager.LevelManager.LevelStarted);

        // The menu pauses the game clock (tpf 0) while GUI time keeps ticking, stops the windmill
        // animation, and disables MenuButton; the volume and tutorial settings changed in the menu
        // are saved to PlayerPrefs.
        TestGame.Run("click MenuButton", "slide Menu/Panel/Music 0.3", "check Menu/Panel/Tutorial off");
        Assert.True(Services.Pause.IsPaused());
        Assert.Equal(0f, Services.Clock.tpf);
        Assert.True(Services.GuiTime.tpf > 0f);
        Assert.False(PlayerInput.Find("Windmill").GetComponent<Animation>()["turn"].enabled);
        screen = TestGame.Run("show");
        Assert.Contains("Paused  [label \"Paused\"]", screen);
        Assert.Contains("disabled: MenuButton", TestGame.Run("click MenuButton"));
        // Across 2 s of pause plus 1 s of play, the remaining time drops by more than 0.5 s, which
        // shows the clock resumes after BackToGame.
        float remaining = ObjectManager.GameClock.GetLvlRemainingTime();
        TestGame.Run("wait 2", "click BackToGame", "wait 1");
        Assert.False(Services.Pause.IsPaused());
        Assert.True(ObjectManager.GameClock.GetLvlRemainingTime() < remaining - 0.5f);
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("musicVolume"), 3);
        Assert.Equal(0, PlayerPrefs.GetInt("showTutorial"));

        // The speed toggle sets a walk speed of 1.333 and SpeedIndex 2.
        TestGame.Run("click Speed/Toggle");
        Assert.Equal(1.333f, Services.WorkersWalk.Speed, 3);
        Assert.Equal(2, Player.Instance.SpeedIndex);
        // Restart goes through LoadingLevel, and after 2 s more the level is back at its dialogs.
        TestGame.Run("click MenuButton", "click Restart", "wait 2");
        Assert.Equal("LoadingLevel", Application.loadedLevelName);
        TestGame.Run("wait 2", "click Play", "wait 0.5", "click Skip", "wait 0.5", "click MenuButton", "click ExitToMap", "wait 2");
        Assert.Equal("Map", Application.loadedLevelName);
    }
}
