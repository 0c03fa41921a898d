/*
 * Tests lvl1's play, plus lvl2 and lvl3: tapping tasks, workers walking the graph, paying for
 * tasks and collecting rewards, buildings and their upgrades, and cancelling a task. StartLevel
 * and WinLevel are shared with the other test classes, and Workers and At look up workers and
 * graph vertex positions for the assertions. Food starts at 6 with two hidden workers at V0, and
 * the counts traced below build on that.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// The level "lvl1" as the host builds it: tapping tasks, workers on the graph, resources, buildings.
public class LevelTests {
    /// <summary>
    /// Waits out the loading, clicks Play, skips the dialogs, and swipes, 4.5 s in all; afterwards
    /// the level counts as started.
    /// </summary>
    public static void StartLevel(string level = "lvl1") {
        TestGame.Start(level);
        TestGame.Run("wait 3", "click Play", "wait 0.5", "click Skip", "wait 0.5", "swipe Left", "wait 0.5");
    }

    /// Meets lvl1's goals through its tasks: food, a mint, the tower.
    public static void WinLevel() {
        // Enough wood and food to pay for every task, with the tower tapped four times across two
        // 10 s waits.
        ObjectManager.Resources.Wood = 20;
        ObjectManager.Resources.Food = 15;
        TestGame.Run("tap Berries", "tap Mint", "wait 6", "tap Tower", "tap Tower", "wait 10", "tap Tower", "tap Tower", "wait 10");
    }

    /// <summary>
    /// Every Worker of the given type, in the order FindObjectsOfType returns them.
    /// </summary>
    private static Worker[] Workers(WORKER_TYPE type) {
        return Object.FindObjectsOfType<Worker>().Where(w => w.Type == type).ToArray();
    }

    private static Vector3 At(string vertex) {
        return PlayerInput.Find("Graph/" + vertex).transform.position;
    }

    [Fact]
    public void ATapIsTakenOnlyWhenRequestsAreEnabledTheResourcesSufficeAndAWorkerCanTakeIt() {
        StartLevel();
        ResourceManager resources = ObjectManager.Resources;
        // While the menu is open, a tap is ignored, food stays 6, and every worker stays idle.
        TestGame.Run("click MenuButton", "tap Rock", "wait 0.5");
        Assert.Equal(6, resources.Food);
        Assert.All(Workers(WORKER_TYPE.WORKER), w => Assert.True(w.Idle));

        resources.Food = 0;
        TestGame.Run("click BackToGame", "tap Rock", "wait 0.5");
        Assert.Equal(0, resources.Food);
        Assert.All(Workers(WORKER_TYPE.WORKER), w => Assert.True(w.Idle));

        // With food 5 the Rock tap is taken, costing 1, so food goes to 4 and exactly one worker
        // leaves.
        resources.Food = 5;
        TestGame.Run("tap Rock", "wait 0.5");
        Assert.Equal(4, resources.Food);
        Assert.Single(Workers(WORKER_TYPE.WORKER), w => !w.Idle);

        // Boulder goes to the troll, so Log cannot be fully taken; Nugget is not paid for, leaving
        // food at 4.
        TestGame.Run("tap Boulder", "wait 0.5", "tap Log", "wait 0.5");
        Assert.False(Workers(WORKER_TYPE.TROLL)[0].Idle);
        Assert.False(PlayerInput.Find("Log").GetComponent<LevelControlRequestSource>().FullyTreated);
        Assert.Contains("Nugget", TestGame.Run("tap Nugget", "wait 0.5", "show"));
        Assert.Equal(4, resources.Food);
    }

    [Fact]
    public void ATaskQueuesUntilAWorkerIsIdleAndTheClosestIdleWorkerTakesIt() {
        StartLevel();
        // Two workers take Tree and Rock, so Berries waits with no accepted worker; after 10 s
        // food is 6 − 1 for Rock + 5 from Berries = 10.
        TestGame.Run("tap Tree", "tap Rock", "tap Berries", "wait 0.3");
        Assert.All(Workers(WORKER_TYPE.WORKER), w => Assert.False(w.Idle));
        LevelControlRequestSource berries = PlayerInput.Find("Berries").GetComponent<LevelControlRequestSource>();
        Assert.Equal(0, berries.AcceptedWorkerCount);
        TestGame.Run("wait 10");
        Assert.Equal(10, ObjectManager.Resources.Food);

        TestGame.Run("tap Tower", "wait 8");
        // The worker that finished the tower stands idle at V9 and, being closest, is the only one
        // sent to Shrine.
        Worker builder = Workers(WORKER_TYPE.WORKER).Single(w => w.Walker.ActualVertex.name == "V9");
        Assert.True(builder.Idle);
        TestGame.Run("tap Shrine", "wait 0.1");
        Assert.False(builder.Idle);
        Assert.All(Workers(WORKER_TYPE.WORKER).Where(w => w != builder), w => Assert.True(w.Idle));
    }

    [Fact]
    public void AWorkerWalksToTheTaskWorksCarriesTheRewardHomeAndIsIdleAgain() {
        StartLevel();
        TestGame.Run("tap Berries", "wait 0.6");
        Worker worker = Workers(WORKER_TYPE.WORKER).Single(w => !w.Idle);
        Assert.False(worker.Hidden);
        // Halfway along the walk the worker is between V0 and V2; food only rises from 6 to 11
        // once the reward is carried back to V0, where the worker hides.
        Assert.InRange(worker.transform.position.x, 1f, 29f);
        TestGame.Run("wait 1.5");
        Assert.Equal(At("V2"), worker.transform.position);
        Assert.Equal(6, ObjectManager.Resources.Food);
        TestGame.Run("wait 3");
        Assert.Equal(11, ObjectManager.Resources.Food);
        Assert.Equal(At("V0"), worker.transform.position);
        Assert.True(worker.Hidden);
        Assert.True(worker.Idle);
    }

    [Fact]
    public void AStoppedWalkIsReportedStoppedOnceThoughItsWalkerStopsAgainForAnotherWalk() {
        StartLevel();
        // Both walks use the same walker, and each walk's Stopped event must fire once, giving 2
        // rather than a count that includes the other walk's stop.
        GraphWalker walker = Workers(WORKER_TYPE.WORKER)[0].Walker;
        int stopped = 0;
        foreach (string vertex in new[] { "Graph/V2", "Graph/V1" }) {
            WalkWorkerMicroAction walk = WalkWorkerMicroAction.FromActualTo(walker, PlayerInput.Find(vertex).GetComponent<GraphVertex>());
            walk.WorkerMicroActionStopped += () => stopped++;
            walk.Perform();
            TestGame.Run("wait 0.2");
            walk.Stop();
        }
        Assert.Equal(2, stopped);
    }

    [Fact]
    public void ResourcesRespawnTreesFallRocksAreMinedOutAndBuildingsPayAndBoostIncome() {
        StartLevel();
        ResourceManager resources = ObjectManager.Resources;
        // Harvested Berries vanish and respawn within 5 s.
        TestGame.Run("tap Berries", "wait 2.5");
        Assert.Null(PlayerInput.Find("Berries"));
        TestGame.Run("wait 5");
        Assert.NotNull(PlayerInput.Find("Berries"));

        TestGame.Run("tap Tree", "wait 3");
        Assert.True(AudioController.IsPlaying("chop"));
        TestGame.Run("wait 3");
        Assert.False(AudioController.IsPlaying("chop"));
        Assert.Equal(11, resources.Wood);
        // A felled tree shows a Stump and refuses further taps.
        string screen = TestGame.Run("show", "tap Tree");
        Assert.Contains("Tree\n    Stump\n", screen);
        Assert.Contains("disabled: Tree", screen);

        // Mining spawns pooled particles, which are gone once the rock is mined out to Small with
        // gold 10; food ends at 9, being 11 − 1 − 1 for the two mining taps, with the tap on the
        // small rock costing nothing.
        TestGame.Run("tap Rock", "wait 3");
        Assert.NotEmpty(PoolManager.Pools["Particles"].GetComponentsInChildren<ParticleSystem>());
        TestGame.Run("wait 4", "tap Rock", "wait 7");
        Assert.Empty(PoolManager.Pools["Particles"].GetComponentsInChildren<ParticleSystem>());
        Assert.Equal(10, resources.Gold);
        Assert.Contains("Rock\n    Small\n", TestGame.Run("show"));
        TestGame.Run("tap Rock", "wait 0.5");
        Assert.Equal(9, resources.Food);

        resources.Wood = 20;
        // A mint adds one gold per 10 s, and with the tavern Berries give 10 instead of 5, so food
        // goes from 9 to 19.
        TestGame.Run("tap Mint", "tap Tavern", "wait 10");
        int gold = resources.Gold;
        TestGame.Run("wait 10");
        Assert.Equal(gold + 1, resources.Gold);
        TestGame.Run("tap Berries", "wait 5");
        Assert.Equal(19, resources.Food);
    }

    [Fact]
    public void BuildingsAreBuiltAndUpgradedOnceATaskAHouseAddsAWorkerAndAWoodcutterWood() {
        StartLevel();
        // The condition components are added at runtime, with houses needing only one upgrade.
        ConditionBuildTowers towers = new GameObject("TowersBuilt").AddComponent<ConditionBuildTowers>();
        ConditionUpgradeHouses houses = new GameObject("HousesUpgraded").AddComponent<ConditionUpgradeHouses>();
        houses.conditionCount = 1;
        // A built house adds a worker (3), and its upgrade adds another (4) and meets the
        // condition at 1/1.
        TestGame.Run("tap House", "wait 5");
        Assert.Contains("HouseBuilding\n    Level1\n", TestGame.Run("show"));
        Assert.Equal(3, Workers(WORKER_TYPE.WORKER).Length);

        ObjectManager.Resources.Gold = 10;
        ObjectManager.Resources.Wood = 10;
        TestGame.Run("tap HouseBuilding", "wait 6");
        Assert.Contains("HouseBuilding\n    Level1\n    Level2\n", TestGame.Run("show"));
        Assert.Equal(4, Workers(WORKER_TYPE.WORKER).Length);
        Assert.Equal("1/1", houses.GetStatus());

        // Two taps raise the tower's base and middle, and a third its top.
        TestGame.Run("tap Tower", "tap Tower", "wait 8");
        Assert.Contains("Tower\n    Base\n    Middle\n  ", TestGame.Run("show"));
        TestGame.Run("tap Tower", "wait 10");
        Assert.Contains("Top", TestGame.Run("show"));
        Assert.Equal("1/1", towers.GetStatus());

        ObjectManager.Resources.Wood = 9;
        // From 9 wood, the woodcutter takes it down to 2 after 4 s and 0 after 8 s, then yields 1
        // wood within 10 s.
        TestGame.Run("tap Woodcutter", "wait 4");
        Assert.Equal(2, ObjectManager.Resources.Wood);
        TestGame.Run("wait 4");
        Assert.Equal(0, ObjectManager.Resources.Wood);
        Assert.NotNull(PlayerInput.Find("WoodcutterBuilding"));
        TestGame.Run("wait 10");
        Assert.Equal(1, ObjectManager.Resources.Wood);
    }

    [Fact]
    public void TheShackStartsTheLevelAndAWorkingWorkerIsCancelledWithTheTaskRefunded() {
        StartLevel();
        Assert.Equal(6, ObjectManager.Resources.Food);
        Assert.Equal(2, Workers(WORKER_TYPE.WORKER).Length);
        // Every worker starts hidden at the shack's vertex V0.
        Assert.All(Object.FindObjectsOfType<Worker>(), w => Assert.True(w.Hidden && w.transform.position == At("V0")));

        TestGame.Run("tap Berries", "wait 1.5");
        Worker worker = Workers(WORKER_TYPE.WORKER).Single(w => !w.Idle);
        Animation animation = worker.GetComponentInChildren<Animation>();
        Assert.True(animation.IsPlaying("collect"));
        TestGame.Run("wait 1.5");
        // After collecting, the worker carries a visible food model and plays its walk animation.
        Assert.True(worker.transform.Find("Model/food").gameObject.activeSelf);
        Assert.True(animation.IsPlaying("walk_A"));

        TestGame.Run("tap Rock", "wait 3");
        Assert.Equal(10, ObjectManager.Resources.Food);
        // Cancelling the Rock task refunds its 1 food (10 → 11), and no gold is mined.
        TestGame.Run("tap CancelWorkerGadget", "wait 0.5");
        Assert.Equal(11, ObjectManager.Resources.Food);
        TestGame.Run("wait 5");
        Assert.Equal(0, ObjectManager.Resources.Gold);
        Assert.All(Workers(WORKER_TYPE.WORKER), w => Assert.True(w.Idle));
    }

    [Fact]
    public void InAThirdPersonLevelATapOnTheGroundWalksTheWorkerAndATapOnItTurnsIt() {
        // In lvl2, tapping the ground walks the hero to the vertex under it.
        StartLevel("lvl2");
        Worker hero = PlayerInput.Find("Hero").GetComponent<Worker>();
        TestGame.Run("wait 1", "tap Spot0", "wait 2");
        Assert.Equal(At("V0"), hero.transform.position);
        float facing = hero.transform.eulerAngles.y;
        TestGame.Run("tap Hero", "wait 1");
        // Tapping the hero turns it half a circle; for example, 270° becomes (270 + 180) % 360 =
        // 90°.
        Assert.Equal((facing + 180f) % 360f, hero.transform.eulerAngles.y, 1);
        TestGame.Run("tap Bush", "wait 5");
        Assert.Equal(11, ObjectManager.Resources.Food);
        Assert.Equal(At("V4"), hero.transform.position);
        Assert.True(hero.Idle);
    }

    [Fact]
    public void InABonusLevelWorkersStayBusyAfterTheirTaskAndThreeTasksWinIt() {
        StartLevel("lvl3");
        // In lvl3 workers stay busy after a task: two bushes take food from 6 to 16, and a third
        // task brings it to 21, meets the first goal, and leaves every worker busy.
        TestGame.Run("tap Bush", "wait 8", "tap Shrub", "wait 8");
        Assert.Equal(16, ObjectManager.Resources.Food);
        Assert.Equal(2, Workers(WORKER_TYPE.WORKER).Count(w => !w.Idle));
        TestGame.Run("tap Bush", "wait 8");
        Assert.Equal(21, ObjectManager.Resources.Food);
        Assert.All(Workers(WORKER_TYPE.WORKER), w => Assert.False(w.Idle));
        Assert.True(ObjectManager.GoalManager.Goals[0].Accomplished);
    }
}
