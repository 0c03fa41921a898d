/*
 * Checks salon gear end to end: star money unlocking gear and the map announcing it, items put on
 * in the Salon scene, the choices being saved, and the gear worn in a level. StartWithPlayer
 * creates and saves a player with the given star money and tutorial setting in a fresh data
 * directory. It then starts the requested scene again on that same directory, so the scene reads
 * the saved player as a later run would. Shown counts any object found at a path as displayed.
 */
using UnityEngine;
using Xunit;

/// Gear unlocked by star money, announced on the map, put on in "Salon" and worn in the levels.
public class SalonTests {
    /// Ann, a saved player with the given star money, then the scene started as a second run would.
    private static void StartWithPlayer(string scene, int starMoney, bool tutorial = false) {
        TestGame.Start("Intro");
        // Both the player and the settings are saved before the next Start, which shuts the engine
        // down and reuses DataDir.
        PlayerManager.Instance.CreateNewPlayer("Ann", true);
        Player.Instance.StarMoney = starMoney;
        PlayerManager.Instance.SaveCurrentPlayer();
        Settings.Instance.ShowTutorial = tutorial;
        Settings.Instance.Save();
        // Passing DataDir keeps the directory the player was just saved to, rather than the new
        // one Start(scene) would make.
        TestGame.Start(scene, TestGame.DataDir);
        TestGame.Run("wait 0.5");
    }

    private static bool Shown(string path) {
        return PlayerInput.Find(path) != null;
    }

    [Fact]
    public void GearUnlocksAtItsCostAndTheMapAnnouncesItOnce() {
        // One star unlocks nothing; raising star money to 2 while the map runs should, within a
        // tenth of a second, show the badge and the announcement and enable the salon.
        StartWithPlayer("Map", 1);
        Assert.False(Shown("Salon/NewGear"));
        Assert.False(MapManager.Instance.SalonEnabled);
        Player.Instance.StarMoney = 2;
        TestGame.Run("wait 0.1");
        Assert.True(Shown("Salon/NewGear"));
        Assert.True(Shown("MapTutorial/GearUnlocked"));
        Assert.True(MapManager.Instance.SalonEnabled);

        // A second start on the same data shows the badge but not the announcement, and star money
        // is still 2, so both were saved.
        TestGame.Start("Map", TestGame.DataDir);
        TestGame.Run("wait 0.5");
        Assert.True(Shown("Salon/NewGear"));
        Assert.False(Shown("MapTutorial/GearUnlocked"));
        Assert.Equal(2, Player.Instance.StarMoney);
    }

    [Fact]
    public void InTheSalonAnUnlockedItemIsPutOnALockedOneRefusedAndTheChoiceKept() {
        // With 9 stars HELM_LAVA is still locked, so its button is refused, and holding it shows
        // 26 as the stars it needs.
        StartWithPlayer("Salon", 9);
        Assert.Contains("disabled: GremlinHead/HELM_LAVA/Button", TestGame.Run("click GremlinHead/HELM_LAVA/Button"));
        string screen = TestGame.Run("hold GremlinHead/HELM_LAVA", "show");
        Assert.Contains("StarsNeeded  [label \"26\"]", screen);
        // HELM_FLOWER starts on the plain gearSlot background with a New badge.
        Assert.Contains("HELM_FLOWER\n        Background  [sprite gearSlot]\n        New  [sprite badgeNew]\n", screen);

        // The tap on the locked item comes first, so its StarsNeeded info is gone when the dump is
        // taken.
        screen = TestGame.Run("tap GremlinHead/HELM_LAVA", "click GremlinHead/HELM_FLOWER/Button", "click TrollSkin/SKIN_D/Button", "wait 0.1", "show");
        Assert.Contains("Head\n        GremlinHeadFlower\n", screen);
        // The first Gremlin is hidden and the one under Salon shown, and that one must also wear
        // the flower head.
        PlayerInput.Find("Gremlin").SetActive(false);
        PlayerInput.Find("Salon").transform.Find("Gremlin").gameObject.SetActive(true);
        Assert.Contains("Head\n        GremlinHeadFlower\n", TestGame.Run("show"));
        Assert.Contains("Model  [skin TrollSkinD]", screen);
        // Once chosen, the item's slot background is tinted and its New badge loses its sprite.
        Assert.Contains("HELM_FLOWER\n        Background  [sprite gearSlot RGBA(1.000, 0.920, 0.016, 1.000)]\n        New\n", screen);
        Assert.False(Shown("StarsNeeded"));

        Animation gremlin = PlayerInput.Find("Gremlin/Model").GetComponent<Animation>();
        // Choosing ANIM_B plays walk_B, and after three seconds the model is back to idle.
        TestGame.Run("click GremlinWalk/ANIM_B/Button", "wait 0.1");
        Assert.True(gremlin.IsPlaying("walk_B"));
        TestGame.Run("wait 3");
        Assert.True(gremlin.IsPlaying("idle"));

        // Swiping right moves the salon camera onto the LeftView position.
        TestGame.Run("swipe Right", "wait 1");
        Assert.Equal(PlayerInput.Find("LeftView").transform.position, PlayerInput.Find("Salon/Camera").transform.position);
        TestGame.Run("click Exit", "wait 1");
        Assert.Equal("Map", Application.loadedLevelName);
        // A fresh Map start on the same data shows that the head, the run animation and the troll
        // skin use were saved on exit.
        TestGame.Start("Map", TestGame.DataDir);
        Assert.Equal(SALON_GREMLIN_HEAD.HELM_FLOWER, Player.Instance.SalonGremlinHead);
        Assert.Equal(SALON_GREMLIN_RUN_ANIM.ANIM_B, Player.Instance.SalonGremlinRunAnim);
        Assert.True(Player.Instance.UsedGear.WasGearUsed(SALON_TROLL_SKIN.SKIN_D));
    }

    [Fact]
    public void WorkersAndTrollsWearTheChosenGearInTheLevels() {
        // Gear is set on the player and saved, then lvl1 starts on the same data and reads it from
        // there.
        StartWithPlayer("Map", 9);
        Player.Instance.SalonGremlinShoulders = SALON_GREMLIN_SHOULDERS.SHOULDERS_LEAF;
        Player.Instance.SalonGremlinSkin = SALON_GREMLIN_SKIN.SKIN_B;
        Player.Instance.SalonTrollHead = SALON_TROLL_HEAD.HELM_PEON;
        PlayerManager.Instance.SaveCurrentPlayer();
        TestGame.Start("lvl1", TestGame.DataDir);
        // Play, Skip and a left swipe get through loading and the intro before the resources are
        // tapped.
        TestGame.Run("wait 3", "click Play", "wait 0.5", "click Skip", "wait 0.5", "swipe Left");
        string screen = TestGame.Run("tap Berries", "tap Boulder", "wait 1", "show");
        Assert.Contains("Worker\n        Model  [skin GremlinSkinB]\n          Head\n          ShoulderLeft\n            GremlinShoulderLeftLeaf\n", screen);
        // No troll skin was chosen here, yet the troll is expected in TrollSkinC.
        Assert.Contains("Troll\n        Model  [skin TrollSkinC]\n          Head\n            TrollHeadPeon\n", screen);
        Assert.Contains("Weapon\n            TrollWeaponLeaf\n", screen);
    }

    [Fact]
    public void TheSalonTutorialRunsOnceUntilTheNewGearIsTried() {
        // Three stars with the tutorial on open the salon at its first step, during which Exit is
        // refused.
        StartWithPlayer("Salon", 3, true);
        Assert.True(Shown("Tutorial/LookAtTheTroll"));
        Assert.Contains("disabled: Exit", TestGame.Run("click Exit"));
        // Swiping right leads to the second step.
        TestGame.Run("swipe Right", "wait 1.5");
        Assert.True(Shown("Tutorial/TryTheNewGear"));
        Vector3 view = PlayerInput.Find("Salon/Camera").transform.position;
        // Both heads and the flower shoulders leave the step open and the camera where it was;
        // only SHOULDERS_LEAF below ends it.
        TestGame.Run("swipe Left", "wait 1", "click GremlinHead/HELM_FLOWER/Button", "click GremlinHead/HELM_LEAF/Button", "click GremlinShoulders/SHOULDERS_FLOWER/Button", "wait 1");
        Assert.Equal(view, PlayerInput.Find("Salon/Camera").transform.position);
        Assert.True(Shown("Tutorial/TryTheNewGear"));
        TestGame.Run("click GremlinShoulders/SHOULDERS_LEAF/Button", "wait 1");
        Assert.False(Shown("Tutorial/TryTheNewGear"));
        TestGame.Run("click Exit", "wait 1");
        Assert.Equal("Map", Application.loadedLevelName);
        Assert.True(MapManager.Instance.SalonEnabled);

        // Raising star money to 4 does not bring the tutorial back on the next salon visit.
        Player.Instance.StarMoney = 4;
        TestGame.Run("wait 0.5", "tap Salon", "wait 1");
        Assert.Equal("Salon", Application.loadedLevelName);
        Assert.False(Shown("Tutorial/LookAtTheTroll"));

        // A new player with three stars and the option off gets no tutorial at all.
        StartWithPlayer("Salon", 3, false);
        Assert.False(Shown("Tutorial/LookAtTheTroll"));
    }
}
