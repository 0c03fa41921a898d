/*
 * Plays through levels and the map to check triggers, scripted action queues, tutorial steps and
 * cheat gestures. StartLevel starts a level in a fresh game and sets ShowTutorial before any
 * command runs. It then clicks through loading, Skip and TapToPlay, and returns the printed log so
 * callers can check messages from that start. Shown counts any object found at a path as
 * displayed, so most checks read whether a panel or effect exists at a given moment. Each cheat is
 * tried in a level or on the map, unlocked by a gesture sequence before its own two-finger swipe.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// Triggers, scripted actions, tutorials and cheats, in "lvl5", "lvl6" and on the map.
public class TutorialTests {
    private static string StartLevel(string level, bool tutorial) {
        TestGame.Start(level);
        Settings.Instance.ShowTutorial = tutorial;
        // The option is set right after Start, before any game time passes.
        return TestGame.Run("wait 3", "click Play", "wait 0.5", "click Skip", "wait 0.5", "tap TapToPlay", "wait 0.5");
    }

    private static bool Shown(string path) {
        return PlayerInput.Find(path) != null;
    }

    [Fact]
    public void TriggersLaunchTheirScriptedActions() {
        // With tutorials off there is no welcome step, yet the level's triggers still run their
        // actions.
        Assert.Contains("lvl5: the tutorial level", StartLevel("lvl5", false));
        Assert.False(Shown("Tutorial/Welcome"));
        // Timber shows within two seconds of the tree tap and is gone two seconds later; the
        // reward message follows 1.8 seconds after that, with the yes sound.
        TestGame.Run("tap Tree", "wait 2");
        Assert.True(Shown("Tree/Timber"));
        TestGame.Run("wait 2");
        Assert.False(Shown("Tree/Timber"));
        string log = TestGame.Run("wait 1.8");
        Assert.Contains("reward gained", log);
        Assert.True(AudioController.IsPlaying("yes"));
        TestGame.Run("click HelpButton", "wait 0.5");
        Assert.True(Shown("HelpButton/Text"));

        // Once every goal is marked done, cinematicsMusic should play within a tenth of a second.
        ObjectManager.GoalManager.SendAllGoalsDone();
        TestGame.Run("wait 0.1");
        Assert.True(AudioController.IsPlaying("cinematicsMusic"));
    }

    [Fact]
    public void TheMapTutorialRunsItsQueueWhichStopsMidwayAndRelaunches() {
        TestGame.Start("Map");
        // With level 1 won, tapping it and then up, down, up, down and a two-finger left swipe
        // start the salon tip sequence.
        Player.Instance.SetLevelResult(1, LevelResult.ImproveLevelResult(LevelResult.NotPlayed(), LEVEL_STAR.GOLD, 100f));
        TestGame.Run("wait 1", "tap Level1", "swipe Up", "swipe Down", "swipe Up", "swipe Down", "swipe2 Left", "wait 0.5");
        Assert.True(Shown("MapTutorial/SalonTip"));
        // While the tip runs, both Play and Right are refused.
        Assert.Contains("disabled: Play", TestGame.Run("click Play"));
        Assert.Contains("disabled: Right", TestGame.Run("click Right"));
        Assert.True(Shown("Particles/SalonSparkles"));
        Assert.True(PlayerInput.Find("Salon").GetComponent<Animation>().IsPlaying("open"));
        TestGame.Run("wait 1");
        Assert.True(Shown("Salon/Confetti(Clone)"));
        Assert.True(Shown("IngameMisc/SalonFlag"));
        Assert.True(MapManager.Instance.SalonEnabled);
        // Three and a half more seconds end the sequence, taking away the tip, confetti and flag
        // and enabling Play again.
        TestGame.Run("wait 3.5");
        Assert.False(Shown("MapTutorial/SalonTip"));
        Assert.False(Shown("Salon/Confetti(Clone)"));
        Assert.False(Shown("IngameMisc/SalonFlag"));
        Assert.True(TestGame.Find<UIImageButton>("Map/Play").isEnabled);
        // Right now works and moves the selection to level 2.
        TestGame.Run("click Right");
        Assert.Equal(2, MapManager.Instance.SelectedMapLevelButton.levelIndex);

        // Stopping the ShowSalon queue half a second in leaves the tip up even five seconds later,
        // and launching it again runs it through to remove the tip.
        SAS_Queue show = PlayerInput.Find("ShowSalon").GetComponent<SAS_Queue>();
        show.Launch();
        TestGame.Run("wait 0.5");
        show.Stop();
        TestGame.Run("wait 5");
        Assert.True(Shown("MapTutorial/SalonTip"));
        show.Launch();
        TestGame.Run("wait 5");
        Assert.False(Shown("MapTutorial/SalonTip"));
    }

    [Fact]
    public void ATutorialShowsEachStepUntilItsConditionThenTheNextAndNoneWithTheOptionOff() {
        // With the option on, the first step shows the welcome text, pauses the game and focuses a
        // spot.
        StartLevel("lvl5", true);
        string screen = TestGame.Run("show");
        Assert.Contains("Text  [label \"Welcome, chief!", screen);
        Assert.True(Services.Pause.IsPaused());
        Assert.True(Shown("GUI/FocusSpot"));
        // Two InfoTable clicks a second apart move from Welcome to CutTree and end the pause.
        TestGame.Run("click InfoTable", "wait 0.5");
        Assert.True(Shown("Tutorial/Welcome"));
        TestGame.Run("wait 1", "click InfoTable", "wait 0.5");
        Assert.False(Services.Pause.IsPaused());
        Assert.True(Shown("Tutorial/CutTree"));
        Assert.True(Shown("IngameMisc/TutorialArrow"));

        // After the rock and tree taps, food should be 6; five seconds later the berry step shows,
        // and the berries take food to 11.
        TestGame.Run("tap Rock", "tap Tree", "wait 1");
        Assert.Equal(6, ObjectManager.Resources.Food);
        Assert.True(Shown("Tutorial/TreeWork"));
        Assert.False(Shown("TutorialArrowGUI"));
        TestGame.Run("wait 5");
        Assert.True(Shown("Tutorial/PickBerries"));
        TestGame.Run("tap Rock", "tap Berries", "wait 6");
        Assert.Equal(11, ObjectManager.Resources.Food);
        Assert.True(Shown("Tutorial/Food"));
        // Food is set straight to 20, after which the hint step shows and food stays at 20.
        ObjectManager.Resources.Food = 20;
        TestGame.Run("wait 0.5", "tap Rock", "wait 0.5");
        Assert.True(Shown("Tutorial/Hint"));
        Assert.True(Shown("Hint/TutorialArrowGUI"));
        Assert.Equal(20, ObjectManager.Resources.Food);
        // Clicking the hint moves on to the Workers step.
        TestGame.Run("click HintPanel/Hint", "wait 0.5");
        Assert.True(Shown("Tutorial/Workers"));

        // A fresh start with the option off leaves the game unpaused and shows no welcome.
        StartLevel("lvl5", false);
        Assert.False(Services.Pause.IsPaused());
        Assert.False(Shown("Tutorial/Welcome"));
    }

    [Fact]
    public void TheBanditTutorialLetsOnlyTheBanditBeTapped() {
        // lvl6 starts without Skip, and after 3.5 seconds of play the bandit step shows with other
        // requests disabled.
        TestGame.Start("lvl6");
        TestGame.Run("wait 3", "click Play", "wait 0.5", "tap TapToPlay", "wait 3.5");
        Assert.True(Shown("Tutorial/FightIt"));
        Assert.True(ObjectManager.LevelControl.RequestsDisabled);
        // The tree tap sends no worker, so two stay hidden.
        TestGame.Run("tap Tree", "wait 0.5");
        Assert.Equal(2, ObjectManager.Workers.GetHiddenWorkersCount(WORKER_TYPE.WORKER));
        // Tapping the bandit's target ends the step and enables requests again.
        TestGame.Run("tap Bandit(Clone)/Target", "wait 0.5");
        Assert.False(Shown("Tutorial/FightIt"));
        Assert.False(ObjectManager.LevelControl.RequestsDisabled);
    }

    [Fact]
    public void CheatsWorkOnlyAfterTheirGesture() {
        // Food starts at 6, and a two-finger right swipe before the unlock gesture leaves it
        // there.
        LevelTests.StartLevel();
        ResourceManager resources = ObjectManager.Resources;
        TestGame.Run("swipe2 Right", "wait 0.1");
        Assert.Equal(6, resources.Food);
        // Up, down, up, down unlocks the cheats; the same swipe then takes food from 6 to 26, and
        // mana is expected at 40.
        TestGame.Run("swipe Up", "swipe Down", "swipe Up", "swipe Down", "swipe2 Right");
        Assert.Equal(26, resources.Food);
        Assert.Equal(40, resources.Mana);
        // A two-finger down swipe takes 30 seconds off the remaining time, compared to one decimal
        // place.
        float remaining = ObjectManager.GameClock.GetLvlRemainingTime();
        TestGame.Run("swipe2 Down");
        Assert.Equal(remaining - 30f, ObjectManager.GameClock.GetLvlRemainingTime(), 1);
        // After Hint is clicked, a two-finger up swipe should leave a Hint label on screen.
        TestGame.Run("click Hint", "swipe2 Up", "wait 1.5");
        Assert.Contains("Label  [label \"Hint\"]", TestGame.Run("show"));

        FPSGraphC fps = Object.FindObjectOfType<FPSGraphC>();
        Assert.False(fps.enabled);
        // A left-right sequence followed by all four two-finger swipes turns antialiasing off and
        // the FPS graph on, while the in-game music keeps playing.
        TestGame.Run("swipe Left", "swipe Right", "swipe Left", "swipe Right", "swipe2 Up", "swipe2 Down", "swipe2 Left", "swipe2 Right");
        Assert.False(Object.FindObjectOfType<AntialiasingAsPostEffect>().enabled);
        Assert.True(fps.enabled);
        Assert.True(AudioController.IsPlaying("ingameMusic"));
        // A two-finger left swipe finishes the level, with its Level done title up within two
        // seconds.
        TestGame.Run("swipe2 Left", "wait 1");
        Assert.Contains("Title  [label \"Level done!\"]", TestGame.Run("wait 1", "show"));

        // On a fresh map the same unlock gesture and a two-finger up swipe set star money to 5.
        TestGame.Start("Map");
        TestGame.Run("wait 1", "swipe Up", "swipe Down", "swipe Up", "swipe Down", "swipe2 Up");
        Assert.Equal(5, Player.Instance.StarMoney);
        // Level 9 is refused until a two-finger right swipe opens it.
        Assert.Contains("disabled: Level9", TestGame.Run("tap Level9"));
        TestGame.Run("swipe2 Right", "wait 0.1");
        Assert.DoesNotContain("disabled: Level9", TestGame.Run("tap Level9"));
    }
}
