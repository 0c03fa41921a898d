/*
 * Drives the game's watcher parts through TestGame.Start, which loads a scene, and TestGame.Run,
 * which advances time or sends input and returns text, where "show" adds a dump of the screen. The
 * tests cover splash timing, the error screen when the splash folder is gone, expected errors,
 * intro and outro timing, the low frame rate tip, the scene checkers, pool cleanup on scene
 * change, and the weather delay. The splash folder and Engine.FrameTime are changed globally and
 * put back in finally blocks, so later tests see the normal setup.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// The splash, intro and outro, and the parts that watch the game: frame rate, errors, scene checks, pools, weather.
public class DiagnosticsTests {
    /// <summary>
    /// True when PlayerInput.Find resolves the slash-separated path, as in "Fps/LowFpsTip", to a
    /// live object.
    /// </summary>
    private static bool Shown(string path) {
        return PlayerInput.Find(path) != null;
    }

    [Fact]
    public void TheSplashShowsEachImageInTurnThenTheMainMenu() {
        TestGame.Start("Splash");
        // The first sample is taken 0.1 s in and the second 3 s later, so the two dumps fall on
        // different splash images and must differ.
        string first = TestGame.Run("wait 0.1", "show");
        string second = TestGame.Run("wait 3", "show");
        Assert.Contains("Screen  [texture ", first);
        Assert.Contains("Screen  [texture ", second);
        Assert.NotEqual(first, second);
        // Nothing named readme in the folder may be put on screen as a splash.
        Assert.DoesNotContain("readme", first + second);
        // By 6.6 s after the start (0.1 + 3 + 3.5), the splash sequence has handed over to the
        // Book scene.
        TestGame.Run("wait 3.5");
        Assert.Equal("Book", Application.loadedLevelName);
    }

    [Fact]
    public void WithoutSplashImagesTheMenuComesAtOnceAndWithoutTheFolderTheGameBreaksDown() {
        // Splash images are read from Data/Splashes under Application.dataPath; the real folder is
        // moved aside and restored in finally.
        string folder = Path.Combine(Application.dataPath, "Data", "Splashes");
        string moved = folder + "-moved";
        Directory.Move(folder, moved);
        try {
            // An empty folder means no images to show, so Book is already loaded 0.1 s after the
            // start.
            Directory.CreateDirectory(folder);
            TestGame.Start("Splash");
            TestGame.Run("wait 0.1");
            Assert.Equal("Book", Application.loadedLevelName);

            // With the folder gone, the Splash scene stays and the screen shows the
            // DirectoryNotFoundException, the ApplicationKiller countdown starting at 8, and the
            // ErrorCam object.
            Directory.Delete(folder);
            TestGame.Start("Splash");
            string screen = TestGame.Run("wait 3", "show");
            Assert.Equal("Splash", Application.loadedLevelName);
            Assert.Contains("DirectoryNotFoundException", screen);
            Assert.Contains("ApplicationKiller  [text \"Game became unstable. Restarting game in: 8", screen);
            Assert.Contains("\nErrorCam\n", screen);
        } finally {
            // The empty test folder must go first, because Directory.Move fails when its target
            // already exists.
            if (Directory.Exists(folder)) Directory.Delete(folder);
            Directory.Move(moved, folder);
        }
    }

    [Fact]
    public void AnExpectedErrorLeavesTheGameRunning() {
        TestGame.Start("Book");
        // The logged message "a known glitch" differs from the entry "known glitch", yet it must
        // not trigger the error screen, so a containment match counts as expected.
        PlayerInput.Find("ApplicationKiller").GetComponent<ApplicationKiller>().expectedErrors = new[] { "known glitch" };
        Debug.LogError("a known glitch");
        Assert.False(Shown("ErrorCam"));
        Assert.DoesNotContain("ApplicationKiller  [text", TestGame.Run("wait 1", "show"));
    }

    [Fact]
    public void TheIntroIsSkippedAndTheOutroClosesTheGameAfterItsTime() {
        TestGame.Start("Intro");
        // Skipping 0.1 s into the intro moves straight to Book, whose log includes the greeting
        // line.
        Assert.Contains("PART: Hello Player", TestGame.Run("wait 0.1", "click Skip", "wait 0.1"));
        Assert.Equal("Book", Application.loadedLevelName);

        TestGame.Start("Outro");
        // The outro requests a quit only between 9.9 s and 10.1 s.
        TestGame.Run("wait 9.9");
        Assert.False(Engine.QuitRequested);
        TestGame.Run("wait 0.2");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void TenSecondsBelowFifteenFramesASecondReportLowFps() {
        TestGame.Start("Map");
        // A frame time of 0.1 s means 10 frames a second, below 15; the tip is absent at 9.5 s and
        // present at 12 s, and the frame time is reset to 30 frames a second in finally.
        Engine.FrameTime = 0.1f;
        try {
            TestGame.Run("wait 9.5");
            Assert.False(Shown("Fps/LowFpsTip"));
            TestGame.Run("wait 2.5");
            Assert.True(Shown("Fps/LowFpsTip"));
        } finally {
            Engine.FrameTime = 1f / 30f;
        }
    }

    [Fact]
    public void TheSceneCheckersSayWhatIsMissing() {
        TestGame.Start("Map");
        // Run returns the log, where the map checker reports its result.
        Assert.Contains("Map is OK", TestGame.Run("wait 0.1"));
        SceneChecker_Map map = Object.FindObjectOfType<SceneChecker_Map>();
        // Removing one of the 44 map level buttons makes the check fail with a count of 43; the
        // 0.05 s waits let Object.Destroy, which is deferred to the end of the frame, take effect.
        Object.Destroy(PlayerInput.Find("Level44"));
        TestGame.Run("wait 0.05");
        Assert.False(map.IsSceneValid());
        Assert.Equal("Number of MapLevelButtons is 43. It should be 44", map.CheckedMessage);

        LevelTests.StartLevel();
        SceneChecker_Level level = Object.FindObjectOfType<SceneChecker_Level>();
        Assert.True(level.IsSceneValid());
        Object.Destroy(PlayerInput.Find("lvl1/Light"));
        TestGame.Run("wait 0.05");
        Assert.False(level.IsSceneValid());
        Assert.Equal("No LeveLight found!", level.CheckedMessage);
        Object.Destroy(PlayerInput.Find("Graph"));
        TestGame.Run("wait 0.05");
        Assert.False(level.IsSceneValid());
        Assert.Equal("No graph found!", level.CheckedMessage);

        // a vertex cut off from the graph fails the check made when the level starts
        TestGame.Start("lvl1");
        // The builder is wrapped so that lvl1 is built as usual and then gets a vertex under
        // Graph, 500 units along z, with no edges; the startup check during the 3 s wait must then
        // log that the graph is not connected and never log success.
        System.Func<string, System.Action> build = Engine.SceneBuilder;
        Engine.SceneBuilder = name => name != "lvl1" ? build(name) : () => {
            build(name)();
            GameObject far = new GameObject("Far");
            far.transform.parent = PlayerInput.Find("Graph").transform;
            far.transform.position = new Vector3(0f, 0f, 500f);
            far.AddComponent<GraphVertex>();
        };
        string log = TestGame.Run("wait 3");
        Assert.Contains("Graph is not connected!", log);
        Assert.DoesNotContain("Level OK!", log);
    }

    [Fact]
    public void BeforeASceneLoadsEverySpawnedObjectGoesBackToItsPool() {
        LevelTests.StartLevel();
        // Tapping Berries and Boulder arms the troll with a weapon spawned from the Workers pool.
        TestGame.Run("tap Berries", "tap Boulder", "wait 1");
        Transform weapon = PlayerInput.Find("Troll/Model/Weapon").transform.GetChild(0);
        SpawnPool workers = PoolManager.Pools["Workers"];
        Assert.True(workers.IsSpawned(weapon));
        // Leaving for Map must despawn the weapon, reparent it to the pool's group, and leave no
        // pooled object active in any pool.
        TestGame.Run("click MenuButton", "click ExitToMap", "wait 2");
        Assert.Equal("Map", Application.loadedLevelName);
        Assert.False(workers.IsSpawned(weapon));
        Assert.Equal(workers.group, weapon.parent);
        Assert.DoesNotContain(PoolManager.Pools.Values.SelectMany(p => p.group.Cast<Transform>()), t => t.gameObject.activeSelf);
    }

    [Fact]
    public void TheWeatherComesAfterItsDelayWithItsSound() {
        LevelTests.StartLevel();
        // The rain clouds appear between 29 s and 30.5 s, and the rain sound starts later, between
        // 30.5 s and 34.5 s.
        TestGame.Run("wait 29");
        Assert.False(Shown("Particles/RainClouds"));
        TestGame.Run("wait 1.5");
        Assert.True(Shown("Particles/RainClouds"));
        Assert.False(AudioController.IsPlaying("rain"));
        TestGame.Run("wait 4");
        Assert.True(AudioController.IsPlaying("rain"));
        Assert.True(Shown("Particles/RainClouds"));
    }
}
