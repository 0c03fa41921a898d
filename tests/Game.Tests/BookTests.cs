/*
 * Drives the book main menu of the "Intro" scene with player commands (click, type, check, slide,
 * wait, show). It checks the screen text, the Player, PlayerManager and Settings singletons, the
 * audio controller, and files under TestGame.DataDir. OpenBook starts the game, clicks the cover
 * and returns the screen. Called with TestGame.DataDir, it starts again on the data that earlier
 * steps wrote, which is how the tests check what was saved. CreatePlayer fills in and submits the
 * new-player page, so it must follow a step that shows that page.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// The book main menu ("Book"), reached from the start and driven with the player's commands.
public class BookTests {
    private static string OpenBook(string dataDir = null) {
        if (dataDir == null) TestGame.Start("Intro"); else TestGame.Start("Intro", dataDir);
        return TestGame.Run("wait 5", "click Cover", "wait 5", "show");
    }

    private static void CreatePlayer(string name, bool relaxed) {
        TestGame.Run("type NewPlayer/Content/Name " + name, "check NewPlayer/Content/Relaxed " + (relaxed ? "on" : "off"), "wait 1", "click NewPlayer/Content/Create", "wait 3");
    }

    [Fact]
    public void OpeningShowsTheNewPlayerPageWithoutAProfileElseGreetsTheLastPlayer() {
        string screen = OpenBook();
        // With no saved profile, the book opens on the new-player page.
        Assert.Contains("Type your name", screen);
        Assert.DoesNotContain("Greetings", screen);
        CreatePlayer("Bob", true);

        screen = OpenBook(TestGame.DataDir);

        // The label's line break appears in the screen text as a backslash followed by n, hence
        // the doubled backslash in this C# string.
        Assert.Contains("Hello  [label \"Greetings, Lord\\nBob\"]", screen);
        Assert.DoesNotContain("Type your name", screen);
    }

    [Fact]
    public void NewPlayerIsCreatedSavedAndSelectedButNotWithAnEmptyNameAndCancelGoesBack() {
        OpenBook();
        // Clicking Create while the name is still empty is refused: Run's output reports the
        // button as disabled, and no last player is recorded.
        string screen = TestGame.Run("wait 1", "click NewPlayer/Content/Create", "show");
        Assert.Contains("disabled: NewPlayer/Content/Create", screen);
        Assert.False(PlayerManager.Instance.LastPlayerExists);

        CreatePlayer("Ann", false);

        Assert.Equal("Ann", Player.Instance.Name);
        Assert.False(Player.Instance.Relaxed);
        // Each profile is saved as players/<name>.json under the data directory.
        Assert.True(File.Exists(Path.Combine(TestGame.DataDir, "players", "Ann.json")));
        Assert.Contains("Greetings, Lord\\nAnn", TestGame.Run("show"));

        screen = TestGame.Run("click MM/Content/Player", "wait 3", "click Players/Content/CreateNew", "wait 3", "click NewPlayer/Content/Cancel", "wait 3", "show");
        // Cancel returns to the players page: its CreateNew button is on screen and the new-player
        // page is not.
        Assert.Contains("CreateNew", screen);
        Assert.DoesNotContain("NewPlayer", screen);
    }

    [Fact]
    public void PlayersPageListsSelectsDeletesAndOpensTheNewPlayerPage() {
        OpenBook();
        CreatePlayer("Bob", true);
        TestGame.Run("click MM/Content/Player", "wait 3", "click Players/Content/CreateNew", "wait 3");
        CreatePlayer("Ann", true);
        string screen = TestGame.Run("click MM/Content/Player", "wait 3", "show");
        Assert.Contains("Name  [label \"Ann\"]", screen);
        Assert.Contains("Name  [label \"Bob\"]", screen);
        // The players page details Ann, the player created last.
        Assert.Contains("PlayerName  [label \"Name: Ann\"]", screen);

        // "#2" picks the second PlayerItem(Clone) in the grid, which the next assert shows to be
        // Bob's.
        screen = TestGame.Run("click Grid/PlayerItem(Clone)#2", "show");
        Assert.Contains("PlayerName  [label \"Name: Bob\"]", screen);
        TestGame.Run("click Players/Content/Select", "wait 4");
        Assert.Equal("Bob", Player.Instance.Name);
        // Select makes Bob both the current player and the one PlayerManager records as the last
        // player.
        Assert.Equal("Bob", PlayerManager.Instance.LastPlayer);

        screen = TestGame.Run("click MM/Content/Player", "wait 3", "click Grid/PlayerItem(Clone)#2", "click Players/Content/Delete", "wait 1", "show");
        Assert.DoesNotContain("Name  [label \"Bob\"]", screen);
        Assert.False(PlayerManager.Instance.ContainsPlayerName("Bob"));
        Assert.Contains("disabled: Players/Content/Select", TestGame.Run("click Players/Content/Select"));
    }

    [Fact]
    public void OptionsChangeTheSettingsWhichAreSavedAppliedAndInForceAtTheNextStart() {
        OpenBook();
        CreatePlayer("Ann", true);
        TestGame.Run("click MM/Content/Options", "wait 3", "slide Options/Content/Music 0.2", "slide Options/Content/Sound 0.4", "check Options/Content/Fullscreen off");
        // The music slider takes effect at once, before Apply is clicked; fullscreen is checked
        // only after Apply.
        Assert.Equal(0.2f, AudioController.GetCategoryVolume("Music"), 3);
        TestGame.Run("click Options/Content/Apply", "wait 3");
        Assert.False(Screen.fullScreen);

        // A new start on the same data must load the saved settings, and the one-second wait comes
        // before they are read.
        OpenBook(TestGame.DataDir);
        TestGame.Run("wait 1");

        Assert.Equal(0.2f, Settings.Instance.MusicVolume, 3);
        // The Sound slider sets the volume of the "Sounds" category.
        Assert.Equal(0.4f, AudioController.GetCategoryVolume("Sounds"), 3);
        Assert.False(Settings.Instance.Fullscreen);
        Assert.Contains("Music  [slider 0.2]", TestGame.Run("click MM/Content/Options", "wait 3", "show"));
    }

    [Fact]
    public void PlayShowsTheCinematicsOnceThenGoesStraightToTheMapAndExitQuits() {
        OpenBook();
        CreatePlayer("Ann", true);
        string screen = TestGame.Run("click MM/Content/Play", "wait 3", "show");
        Assert.Contains("Cinematics", screen);
        // The first Play with this profile shows the cinematics with their music; 4 seconds later
        // they are marked seen in the player and its JSON file, and the Map level is loaded.
        Assert.True(AudioController.IsPlaying("cinematicsMusic"));
        TestGame.Run("wait 4");
        Assert.True(Player.Instance.CinematicsSeen);
        Assert.Contains("\"cinematicsSeen\": true", File.ReadAllText(Path.Combine(TestGame.DataDir, "players", "Ann.json")));
        Assert.Equal("Map", Application.loadedLevelName);

        OpenBook(TestGame.DataDir);
        screen = TestGame.Run("click MM/Content/Play", "wait 1", "show");
        // Once cinematicsSeen is saved, Play reaches the Map within one second and shows no
        // cinematics.
        Assert.DoesNotContain("Cinematics", screen);
        Assert.Equal("Map", Application.loadedLevelName);

        OpenBook(TestGame.DataDir);
        TestGame.Run("click MM/Content/Exit", "wait 0.1");
        // Exit is checked through Engine.QuitRequested 0.1 seconds after the click.
        Assert.True(Engine.QuitRequested);
    }
}
