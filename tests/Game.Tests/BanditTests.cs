using System.Linq;
using UnityEngine;
using Xunit;

/// Bandits, trolls, rescues and purges in "lvl4".
public class BanditTests {
    private static void StartLevel() {
        TestGame.Start("lvl4");
        TestGame.Run("wait 3", "click Play", "wait 0.5", "tap TapToPlay", "wait 0.5");
    }

    [Fact]
    public void ABanditComesToTheShackAndStealsTime() {
        StartLevel();
        float remaining = ObjectManager.GameClock.GetLvlRemainingTime();
        TestGame.Run("wait 2.6");
        Bandit bandit = Object.FindObjectsOfType<Bandit>().Single(b => b.name == "Bandit(Clone)");
        Assert.Equal(PlayerInput.Find("Graph/V4").transform.position, bandit.transform.position);
        TestGame.Run("wait 1.5");
        Assert.InRange(bandit.transform.position.x, 1f, 59f);
        string screen = TestGame.Run("wait 2", "show");
        Assert.True(bandit == null);
        Assert.Contains("Amount  [label \"-30s\"]", screen);
        Assert.Equal(remaining - 6.1f - 30f, ObjectManager.GameClock.GetLvlRemainingTime(), 0);
    }

    [Fact]
    public void ATrollSentAgainstABanditHuntsItDownAndItDies() {
        StartLevel();
        float remaining = ObjectManager.GameClock.GetLvlRemainingTime();
        TestGame.Run("wait 3.2", "tap Bandit(Clone)/Target", "wait 6");
        Assert.Null(PlayerInput.Find("Bandit(Clone)"));
        Assert.NotNull(PlayerInput.Find("IngameMisc/DeadBanditMushroom"));
        Assert.Equal(remaining - 9.2f, ObjectManager.GameClock.GetLvlRemainingTime(), 0);

        TestGame.Run("tap Guardian/Target", "wait 8");
        Assert.Null(PlayerInput.Find("Guardian"));
        Assert.Null(PlayerInput.Find("EvilLand"));
        Assert.NotNull(PlayerInput.Find("PurgeEffect"));
        Assert.True(ObjectManager.GoalManager.Goals[0].Accomplished);
    }

    [Fact]
    public void ClearingTheRubbleFreesTheBarricadedWorkerAndHealingPurgesTheFarm() {
        StartLevel();
        int workers = ObjectManager.Workers.GetWorkerCount(WORKER_TYPE.WORKER);
        Assert.True(PlayerInput.Find("Graph/V6").GetComponent<GraphVertex>().Blocking);
        TestGame.Run("tap Rubble", "tap CorruptedFarm", "wait 9");
        Assert.Null(PlayerInput.Find("BarricadedWorker"));
        Assert.Equal(workers + 1, ObjectManager.Workers.GetWorkerCount(WORKER_TYPE.WORKER));
        Assert.True(ObjectManager.GoalManager.Goals[1].Accomplished);
        Assert.True(ObjectManager.GoalManager.Goals[2].Accomplished);
    }
}
