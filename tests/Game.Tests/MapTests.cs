/*
 * Drives the map scene through TestGame and checks level selection, star display, the salon
 * entrance, the Play button's advertisement step and the routes to other scenes. Each test starts
 * a fresh game with TestGame.Start, which gives it a new data directory. It then feeds text
 * commands through TestGame.Run and asserts on the printed screen dump, the loaded scene name, or
 * singletons such as Player, MapManager and MapLoadingLevelInfo. StartMap writes level results
 * straight into Player.Instance before any game time passes, and only then waits three seconds.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// The map ("Map", reached through "LoadingMap") and picking a level to play.
public class MapTests {
    /// Starts at the map with a player who finished the given levels with the given stars.
    private static void StartMap(params LEVEL_STAR[] stars) {
        // Passes false for salonTutorialSeen; TheSalonOpensOnlyOnceItIsEnabled expects the salon
        // to stay disabled in that case.
        StartMap(false, stars);
    }

    private static void StartMap(bool salonTutorialSeen, params LEVEL_STAR[] stars) {
        TestGame.Start("Map");
        Player.Instance.SalonTutorialSeen = salonTutorialSeen;
        // Array position i becomes level i + 1, so GOLD, SILVER, NONE fills levels 1, 2 and 3.
        // Each result is built by improving a not-played record with that star and 100f.
        for (int i = 0; i < stars.Length; i++) Player.Instance.SetLevelResult(i + 1, LevelResult.ImproveLevelResult(LevelResult.NotPlayed(), stars[i], 100f));
        // The flag and results are set after Start but before this wait, so they are in place
        // before the three seconds of game time run.
        TestGame.Run("wait 3");
    }

    [Fact]
    public void LoadingMapLoadsTheMap() {
        // LoadingMap is expected to hand over to Map within a tenth of a second.
        TestGame.Start("LoadingMap");
        TestGame.Run("wait 0.1");
        Assert.Equal("Map", Application.loadedLevelName);
    }

    [Fact]
    public void TheMapShowsStarsSelectsTheNextLevelAndShiftsTheSelection() {
        // Levels 1 to 3 all have results, level 3 included even with NONE, so the selection is
        // expected on level 4, the first level without one.
        StartMap(LEVEL_STAR.GOLD, LEVEL_STAR.SILVER, LEVEL_STAR.NONE);
        string screen = TestGame.Run("show");
        // Each search begins at that level's own line in the dump, so text printed before that
        // level cannot satisfy the check.
        Assert.Contains("Flower  [sprite starGold]", screen.Substring(screen.IndexOf("Level1\n")));
        Assert.Contains("Flower  [sprite starSilver]", screen.Substring(screen.IndexOf("Level2\n")));
        // Level 4 has no result, so its Flower line is expected with no star sprite after it.
        Assert.Contains("Level4\n      Flower\n", screen);
        Assert.Contains("StarMoney  [label \"1\"]", screen);
        Assert.Contains("Chapter  [label \"Chapter 1: The Troll Valley\"]", screen);
        Transform level4 = PlayerInput.Find("Level4").transform;
        // The selection, the arrow and the camera's up target are all expected on level 4.
        Assert.Equal(4, MapManager.Instance.SelectedMapLevelButton.levelIndex);
        Assert.Equal(level4.position, PlayerInput.Find("Arrow").transform.position);
        Assert.Equal(level4, PlayerInput.Find("Map/Camera").GetComponent<SmoothLookAtConstraint>().upTarget);
        // With level 4 selected, Right is expected to be refused.
        Assert.Contains("disabled: Right", TestGame.Run("click Right"));

        // Left moves the selection back one level, to 3, and the three seconds pass before the
        // guide's position is compared within 0.1.
        TestGame.Run("click Left", "wait 3");
        Assert.Equal(3, MapManager.Instance.SelectedMapLevelButton.levelIndex);
        Assert.True(Vector3.Distance(PlayerInput.Find("Level3").transform.position, PlayerInput.Find("Guide").transform.position) <= 0.1f);
        // Level 5 lies past the first level without a result, so tapping it is refused.
        Assert.Contains("disabled: Level5", TestGame.Run("tap Level5"));
        TestGame.Run("wait 5");
        Assert.True(Mathf.Abs(PlayerInput.Find("Hunter").transform.position.x - 3f) < 0.2f);
    }

    [Fact]
    public void TheSalonOpensOnlyOnceItIsEnabled() {
        StartMap();
        // Salon is refused with no results and salonTutorialSeen false.
        Assert.Contains("disabled: Salon", TestGame.Run("tap Salon"));
        // A fresh game with salonTutorialSeen true and still no level results lets the tap open
        // Salon.
        StartMap(true);
        TestGame.Run("tap Salon", "wait 1");
        Assert.Equal("Salon", Application.loadedLevelName);
    }

    [Fact]
    public void TappingALevelSelectsItAndASecondTapLoadsNothing() {
        // One gold result on level 1 puts the first selection on level 2.
        StartMap(LEVEL_STAR.GOLD);
        Assert.Equal(2, MapManager.Instance.SelectedMapLevelButton.levelIndex);
        // Two taps on level 1, a tenth of a second apart, only move the selection; nothing is
        // queued to load and the scene stays Map.
        TestGame.Run("tap Level1", "wait 0.1", "tap Level1", "wait 1");
        Assert.Equal(1, MapManager.Instance.SelectedMapLevelButton.levelIndex);
        Assert.Null(MapLoadingLevelInfo.Instance.LevelToLoad);
        Assert.Equal("Map", Application.loadedLevelName);
    }

    [Fact]
    public void ThePlayButtonShowsAnAdPastLevelFiveUnlessAdsWereRemoved() {
        // Five gold results make level 6 the selected level, the first one past level five.
        StartMap(LEVEL_STAR.GOLD, LEVEL_STAR.GOLD, LEVEL_STAR.GOLD, LEVEL_STAR.GOLD, LEVEL_STAR.GOLD);
        string log = TestGame.Run("wait 2", "click Play", "wait 1");
        // The advertisement log line is expected even though nothing is shown, and Play still goes
        // on to LoadingLevel with lvl6 queued.
        Assert.Contains("Advertisement: nothing shown", log);
        Assert.Equal("lvl6", MapLoadingLevelInfo.Instance.LevelToLoad);
        Assert.Equal(6, MapLoadingLevelInfo.Instance.CurrentlyPlayingLevelIndex);
        Assert.Equal("LoadingLevel", Application.loadedLevelName);

        StartMap(LEVEL_STAR.GOLD, LEVEL_STAR.GOLD, LEVEL_STAR.GOLD, LEVEL_STAR.GOLD, LEVEL_STAR.GOLD);
        // Setting AdsRemoved after the map starts but before Play is clicked is enough for the log
        // to carry no advertisement text at all.
        PlayerPrefs.SetInt("AdsRemoved", 1);
        log = TestGame.Run("wait 2", "click Play", "wait 1");
        Assert.DoesNotContain("Advertisement", log);
        Assert.Equal("LoadingLevel", Application.loadedLevelName);
    }

    [Fact]
    public void TheMapLeadsBackToBothMainMenus() {
        StartMap();
        // Each StartMap is a fresh game, so the book check below does not follow this main menu
        // visit.
        TestGame.Run("click ToMM", "wait 1");
        Assert.Equal("MM", Application.loadedLevelName);
        StartMap();
        TestGame.Run("click ToBook", "wait 1");
        Assert.Equal("Book", Application.loadedLevelName);
        Assert.True(BookInfo.Instance.LoadFromMap);

        // A full new-player path runs intro, cover, naming and creation, then goes from the main
        // menu to the map and on to the book.
        TestGame.Start("Intro");
        TestGame.Run("wait 5", "click Cover", "wait 5", "type NewPlayer/Content/Name Ann", "wait 1", "click NewPlayer/Content/Create", "wait 3");
        // Marked as seen after creation and before the Play click that leads to the map where
        // ToBook is clicked.
        Player.Instance.CinematicsSeen = true;
        string log = TestGame.Run("click MM/Content/Play", "wait 1.5", "click ToBook", "wait 1", "show");
        Assert.Equal("Book", Application.loadedLevelName);
        // Neither log text may appear when the book is reached by this path.
        Assert.DoesNotContain("BookInfo in the scene", log);
        Assert.DoesNotContain("unstable", log);
    }

    [Fact]
    public void TheLoadingScreenLoadsTheLevelAndItsPlayButtonStartsIt() {
        // Starting the level scene directly brings up the loading screen, where a Play click at
        // 0.1 seconds finds nothing on screen.
        TestGame.Start("lvl1");
        Assert.Contains("nothing on the screen at Play", TestGame.Run("wait 0.1", "click Play"));
        string screen = TestGame.Run("wait 3", "show");
        // After three seconds these five scenes are expected loaded, in this order.
        Assert.Equal(new[] { "LoadingLevel", "MasterLevel", "config_A", "lvl1", "guiScene" }, Engine.LoadedScenes);
        Assert.Contains("Progress  [slider 1]", screen);
        Assert.Contains("Goals  [label \"- Gather 20 food\\n- Build a mint\\n- Build the tower up\\n\"]", screen);
        Assert.Contains("Tip  [label \"Tip:", screen);
        Assert.Contains("Play  [label \"Play\"]", screen);
        Assert.NotNull(CameraIdentification.EnvCamera);
        // The GUI's input manager must cast rays through the environment camera set up during
        // loading.
        Assert.Equal(CameraIdentification.EnvCamera, PlayerInput.Find("GUI/EnvInput").GetComponent<TBInputManager>().raycastCamera);

        // Clicking Play removes LoadingLevel, marks level 1 played and writes it to Dummy.json in
        // this test's data directory.
        screen = TestGame.Run("click Play", "wait 1", "show");
        Assert.DoesNotContain("\nLoadingLevel\n", screen);
        Assert.True(ObjectManager.LevelManager.LevelLoaded);
        Assert.True(Player.Instance.GetLevelResult(1).Played);
        Assert.Contains("\"played\": true", File.ReadAllText(Path.Combine(TestGame.DataDir, "players", "Dummy.json")));
    }
}
