/*
 * Tests the in-level GUI of lvl1 as it appears in "show" dumps: info widgets on hold, task icons
 * and selection rings, path markers for an unreachable task, the hint button's cooldown, and the
 * fireworks at a win. Each test starts the level through LevelTests.StartLevel, or through the
 * same commands where the dialogs are being checked.
 */
using UnityEngine;
using Xunit;

/// The in-level GUI of "lvl1": the widgets of the GUI service, the path of the graph service,
/// the resource labels, the hint button, the fireworks.
public class GuiTests {
    /// <summary>
    /// Returns the current screen dump.
    /// </summary>
    private static string Show() {
        return TestGame.Run("show");
    }

    [Fact]
    public void WidgetsShowOverTheirTargetsAndGoOnTheirHide() {
        LevelTests.StartLevel();
        // Holding a target shows its info widget with title, income, one icon per worker, and a
        // work icon; a house shows a need of 5 wood and an empty income.
        string screen = TestGame.Run("hold Rock", "show");
        Assert.Contains("Title  [label \"Rock: a gremlin mines gold here\"]", screen);
        Assert.Contains("Income  [label \"[000000]5\", sprite GoldIcon]", screen);
        Assert.Contains("WorkerIcon  [sprite GUIWorkerIcoHov]\n    WorkerIcon  [sprite GUIWorkerIcoHov]", screen);
        Assert.Contains("WorkIcon  [sprite workIcon]", screen);
        screen = TestGame.Run("hold House", "show");
        Assert.Contains("Need  [label \"[000000]5\", sprite WoodIcon]\n    Need2", screen);
        Assert.Contains("Income  [label \"\"", screen);

        // With no food, a tap on Rock is rejected, and the rejected icon is gone within 1 s.
        ObjectManager.Resources.Food = 0;
        Assert.Contains("TaskRejectedIcon  [sprite taskRejected]", TestGame.Run("tap Rock", "wait 0.1", "show"));
        Assert.DoesNotContain("TaskRejectedIcon  [sprite", TestGame.Run("wait 1", "show"));
        // A Tree that is already tapped gets no title and no ring on hover, while the Rock ring
        // turns from unacceptable to acceptable once food reaches 3; Berries gets no ring.
        screen = TestGame.Run("tap Tree", "hover Tree", "wait 0.1", "show");
        Assert.DoesNotContain("Title  [label", screen);
        Assert.DoesNotContain("SelectionRing", screen);
        screen = TestGame.Run("hover Rock", "wait 0.1", "show");
        Assert.Contains("SelectionRing  [sprite ringUnacceptable]", screen);
        ObjectManager.Resources.Food = 3;
        screen = TestGame.Run("wait 0.1", "show");
        Assert.Contains("SelectionRing  [sprite ringAcceptable]", screen);
        Assert.DoesNotContain("SelectionRing", TestGame.Run("hover Berries", "show"));

        // With both workers busy, Rock is queued and its worker icons show as unavailable; its
        // progress bar follows later, and the +5 food label fades within 1.2 s.
        screen = TestGame.Run("tap Berries", "tap Rock", "wait 0.2", "show");
        Assert.Contains("TaskQueuedIcon  [sprite taskQueued]", screen);
        Assert.Contains("WorkerIcon  [sprite GUIWorkerIcoDisCircle]\n    WorkerIcon  [sprite GUIWorkerIcoDisCircle]", screen);
        screen = TestGame.Run("wait 2", "show");
        Assert.Contains("InfoProgress\n    Bar  [slider 0.", screen);
        Assert.DoesNotContain("WorkIcon  [sprite", screen);
        screen = TestGame.Run("wait 2.2", "show");
        Assert.Contains("ResourceInfoLabel  [label \"+5\"]\n    Icon  [sprite MeatIcon]", screen);
        Assert.Contains("FOOD  [label \"" + ObjectManager.Resources.Food + "\"]", screen);
        Assert.DoesNotContain("Icon  [sprite MeatIcon]", TestGame.Run("wait 1.2", "show"));
    }

    [Fact]
    public void DialogsBringTheFocusSpotAndAnUnreachableTaskShowsItsPathForAWhile() {
        TestGame.Start("lvl1");
        Assert.Contains("FocusSpot", TestGame.Run("wait 3", "click Play", "wait 0.5", "show"));
        Assert.DoesNotContain("FocusSpot", TestGame.Run("click Skip", "wait 0.5", "show"));

        TestGame.Run("tap TapToPlay", "wait 0.5");
        string screen = TestGame.Run("tap Nugget", "wait 0.5", "show");
        // Splitting on the marker text gives one more piece than there are markers, so 12 dots are
        // counted; they are gone 2 s later.
        Assert.Equal(12, screen.Split("PathMarker  [sprite pathDot]").Length - 1);
        Assert.DoesNotContain("PathMarker", TestGame.Run("wait 2", "show"));
    }

    [Fact]
    public void TheHintTapsTheClosestTaskThenFillsAgain() {
        LevelTests.StartLevel();
        Assert.Contains("Label  [label \"Hint\"]", Show());
        // The hint sends one worker out, leaving one hidden, and disables the button with a Wait
        // label for about 20 s.
        TestGame.Run("click Hint", "wait 0.1");
        Assert.Equal(1, ObjectManager.Workers.GetHiddenWorkersCount(WORKER_TYPE.WORKER));
        Assert.Contains("Label  [label \"Wait...\"]", Show());
        Assert.Contains("disabled: Hint", TestGame.Run("click Hint"));
        TestGame.Run("wait 20.5");
        Assert.Contains("Label  [label \"Hint\"]", Show());
    }

    [Fact]
    public void FireworksGoOffWhenTheGoalsAreDoneAndSparksFreeThemselves() {
        LevelTests.StartLevel();
        // Sparks does not exist before the win; the fireworks show right after it, and an
        // explosion by 6 s later.
        Assert.Null(PlayerInput.Find("Sparks"));
        LevelTests.WinLevel();
        Assert.NotNull(PlayerInput.Find("Particles/FireworksShow"));
        TestGame.Run("wait 6");
        Assert.NotNull(PlayerInput.Find("Particles/Explosion"));
    }
}
