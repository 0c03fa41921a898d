/*
 * Plays level "lvl4" through TestGame: each test starts the level, passes its menus with the same
 * scripted commands, then taps objects by path and advances game time with "wait" steps. It checks
 * the game's managers, scene objects found with PlayerInput.Find, and the screen text that
 * TestGame.Run returns. Remaining-time readings are taken only after the start-up sequence. The
 * clock asserts add up every wait run since that reading and compare the sums rounded to whole
 * seconds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// Bandits, trolls, rescues and purges in "lvl4".
public class BanditTests {
    /// <summary>
    /// Uses 4 seconds of game time in all: 3 seconds before Play is clicked, then 0.5 seconds after
    /// each of the next two steps.
    /// </summary>
    private static void StartLevel() {
        TestGame.Start("lvl4");
        TestGame.Run("wait 3", "click Play", "wait 0.5", "tap TapToPlay", "wait 0.5");
    }

    [Fact]
    public void ABanditComesToTheShackAndStealsTime() {
        StartLevel();
        float remaining = ObjectManager.GameClock.GetLvlRemainingTime();
        TestGame.Run("wait 2.6");
        // Single throws unless exactly one Bandit bears the "(Clone)" name that Cloner.Instantiate
        // gives a copy, so by now exactly one bandit has been instantiated.
        Bandit bandit = Object.FindObjectsOfType<Bandit>().Single(b => b.name == "Bandit(Clone)");
        // Right after it appears, the bandit stands exactly on graph vertex V4.
        Assert.Equal(PlayerInput.Find("Graph/V4").transform.position, bandit.transform.position);
        TestGame.Run("wait 1.5");
        Assert.InRange(bandit.transform.position.x, 1f, 59f);
        string screen = TestGame.Run("wait 2", "show");
        // A destroyed Object is still a live reference, so Assert.Null would fail; Object's
        // overloaded == returns true when a destroyed object is compared with null.
        Assert.True(bandit == null);
        Assert.Contains("Amount  [label \"-30s\"]", screen);
        // The waits since the reading total 2.6 + 1.5 + 2 = 6.1 seconds, and the theft takes 30
        // more, as the "-30s" label shows; with precision 0, both sides are rounded to whole
        // seconds.
        Assert.Equal(remaining - 6.1f - 30f, ObjectManager.GameClock.GetLvlRemainingTime(), 0);
    }

    [Fact]
    public void ATrollSentAgainstABanditHuntsItDownAndItDies() {
        StartLevel();
        float remaining = ObjectManager.GameClock.GetLvlRemainingTime();
        TestGame.Run("wait 3.2", "tap Bandit(Clone)/Target", "wait 6");
        Assert.Null(PlayerInput.Find("Bandit(Clone)"));
        Assert.NotNull(PlayerInput.Find("IngameMisc/DeadBanditMushroom"));
        // Only the 3.2 + 6 = 9.2 seconds waited are gone, so the troll killed the bandit before it
        // stole anything.
        Assert.Equal(remaining - 9.2f, ObjectManager.GameClock.GetLvlRemainingTime(), 0);

        ConditionPurgeEvilLands purge = Object.FindObjectOfType<ConditionPurgeEvilLands>();
        purge.enabled = false;
        purge.enabled = true;
        TestGame.Run("tap Guardian/Target", "wait 8");
        Assert.Null(PlayerInput.Find("Guardian"));
        Assert.Null(PlayerInput.Find("EvilLand"));
        Assert.NotNull(PlayerInput.Find("PurgeEffect"));
        // The guardian's tap and the purge of the evil land meet goal 0 of the level.
        Assert.True(ObjectManager.GoalManager.Goals[0].Accomplished);
    }

    [Fact]
    public void ClearingTheRubbleFreesTheBarricadedWorkerAndHealingPurgesTheFarm() {
        StartLevel();
        int workers = ObjectManager.Workers.GetWorkerCount(WORKER_TYPE.WORKER);
        Assert.True(PlayerInput.Find("Graph/V6").GetComponent<GraphVertex>().Blocking);
        TestGame.Run("tap Rubble", "tap CorruptedFarm", "wait 9");
        Assert.Null(PlayerInput.Find("BarricadedWorker"));
        // Freeing the barricaded worker adds exactly one WORKER_TYPE.WORKER worker, and clearing
        // the rubble and healing the farm meet goals 1 and 2.
        Assert.Equal(workers + 1, ObjectManager.Workers.GetWorkerCount(WORKER_TYPE.WORKER));
        Assert.True(ObjectManager.GoalManager.Goals[1].Accomplished);
        Assert.True(ObjectManager.GoalManager.Goals[2].Accomplished);
    }
}

/// The wizard's spells in "lvl4", cast from their spell-casting sources and paid in mana.
public class SpellTests {
    /// <summary>
    /// This is the same start-up as in BanditTests: the menus are passed and 4 seconds of game time
    /// are used.
    /// </summary>
    private static void StartLevel() {
        TestGame.Start("lvl4");
        TestGame.Run("wait 3", "click Play", "wait 0.5", "tap TapToPlay", "wait 0.5");
    }

    [Fact]
    public void ASpellIsPaidInManaTakesEffectAndEndsAfterItsTime() {
        StartLevel();
        ObjectManager.Resources.Mana = 4;
        // With only 4 mana the worker-speed spell is not cast: walk speed stays 1 and no mana is
        // spent.
        TestGame.Run("tap WorkerSpeedSpell", "wait 3");
        Assert.Equal(1f, Services.WorkersWalk.Speed);
        Assert.Equal(4, ObjectManager.Resources.Mana);

        ObjectManager.Resources.Mana = 20;
        ResourceContainer price = PlayerInput.Find("FastHarvestSpell").GetComponent<LevelControlRequestSource>().RequirementsContainer;
        price.enabled = false;
        price.enabled = true;
        TestGame.Run("tap WorkerSpeedSpell", "tap CheaperRequirementsSpell", "wait 3.5");
        // Starting from 20 mana, the two spells cost 10 together.
        Assert.Equal(10, ObjectManager.Resources.Mana);
        // Comparing to three decimal places keeps float error in the boosted speed from failing
        // the test.
        Assert.Equal(1.6f, Services.WorkersWalk.Speed, 3);
        // Under the cheaper-requirements spell, FastHarvestSpell costs 2 mana; after the 60-second
        // wait below, it is back to 5.
        Assert.Equal(2, PlayerInput.Find("FastHarvestSpell").GetComponent<LevelControlRequestSource>().RequirementsContainer.Mana);
        Assert.NotNull(PlayerInput.Find("WorkerSpeedSpell/InfoProgress"));
        // Tapping the worker-speed spell again while its InfoProgress child exists spends no mana.
        TestGame.Run("tap WorkerSpeedSpell", "wait 0.5");
        Assert.Equal(10, ObjectManager.Resources.Mana);

        TestGame.Run("wait 60");
        Assert.Equal(1f, Services.WorkersWalk.Speed, 3);
        Assert.Equal(5, PlayerInput.Find("FastHarvestSpell").GetComponent<LevelControlRequestSource>().RequirementsContainer.Mana);
    }

    [Fact]
    public void MotherNatureHoldsABanditSoItStealsNothingUntilTheSpellEnds() {
        StartLevel();
        float remaining = ObjectManager.GameClock.GetLvlRemainingTime();
        TestGame.Run("tap MotherNatureAidSpell", "wait 3.5");
        Assert.NotNull(PlayerInput.Find("Particles/EntangleParticles"));
        TestGame.Run("wait 3.5");
        Bandit bandit = Object.FindObjectsOfType<Bandit>().Single(b => b.name == "Bandit(Clone)");
        Assert.Equal(PlayerInput.Find("Graph/V4").transform.position, bandit.transform.position);
        // The two waits of 3.5 seconds make 7, so the held bandit has stolen nothing yet.
        Assert.Equal(remaining - 7f, ObjectManager.GameClock.GetLvlRemainingTime(), 0);
        TestGame.Run("wait 60");
        Assert.True(bandit == null);
        // The 67 seconds waited are 3.5 + 3.5 + 60, so losing more than 29 seconds beyond them
        // shows that the freed bandit's 30-second theft took place, with one second of slack.
        Assert.True(ObjectManager.GameClock.GetLvlRemainingTime() < remaining - 67f - 29f);
    }

    [Fact]
    public void TreesGrowBackAndBerriesRipenFasterUnderTheirSpells() {
        StartLevel();
        ObjectManager.Resources.Mana = 20;
        TestGame.Run("tap Tree", "tap Berries", "wait 5");
        // Run returns the screen text, which reports a refused tap as "disabled: <path>", so the
        // tree cannot be tapped five seconds after its first tap.
        Assert.Contains("disabled: Tree", TestGame.Run("tap Tree"));
        Animation unripe = PlayerInput.Find("IngameMisc/UnripeBerries").GetComponent<Animation>();
        // The berries' "grow" animation plays at normal speed until the fast-harvest spell doubles
        // it.
        Assert.Equal(1f, unripe["grow"].speed);
        TestGame.Run("tap TreeRejuvenationSpell", "tap FastHarvestSpell", "wait 8");
        Assert.Equal(2f, unripe["grow"].speed);
        // Ripe berries are still absent 8 seconds after the spells are tapped, and they appear
        // within the next 3 seconds.
        Assert.Null(PlayerInput.Find("IngameMisc/Berries"));
        TestGame.Run("wait 3");
        Assert.NotNull(PlayerInput.Find("IngameMisc/Berries"));
        Assert.DoesNotContain("disabled: Tree", TestGame.Run("tap Tree"));
        // The screen lists the tree as Standing again once it has grown back.
        Assert.Contains("Tree\n    Standing", TestGame.Run("show"));
    }
}
