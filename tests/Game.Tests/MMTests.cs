/*
 * Tests the MM menu's profile and settings handlers through clicks and typed text, checking
 * PlayerManager, Player.Instance, the screen dump, AudioController and PlayerPrefs. The first test
 * walks one profile history through create, duplicate, select and delete, and the second applies
 * the options after opening and closing the credits.
 */
using UnityEngine;
using Xunit;

/// The second main menu ("MM"): its handlers that change profiles, with their error paths.
public class MMTests {
    [Fact]
    public void CreateSelectAddAndDeletePlayersWithTheNameChecksTheCodeHas() {
        TestGame.Start("MM");
        // Creating with an empty name makes no player, so there is no last player and Play stays
        // disabled.
        string screen = TestGame.Run("wait 1.5", "click MM/NewPlayer/Create", "show");
        Assert.Contains("Play  [disabled]", screen);
        Assert.False(PlayerManager.Instance.LastPlayerExists);

        screen = TestGame.Run("type MM/NewPlayer/Name Bob", "check MM/NewPlayer/Relaxed off", "click MM/NewPlayer/Create", "wait 0.1", "show");
        Assert.Contains("Welcome  [label \"Welcome back, Bob!\"]", screen);
        Assert.DoesNotContain("Play  [disabled]", screen);
        Assert.False(Player.Instance.Relaxed);

        // A taken name shows an error for less than 2 s.
        screen = TestGame.Run("click ChangePlayer", "wait 0.5", "click Add", "type MM/NewPlayer/Name Bob", "click MM/NewPlayer/Create", "wait 0.5", "show");
        Assert.Contains("Error  [label \"This name is taken\"]", screen);
        Assert.DoesNotContain("Error", TestGame.Run("wait 2", "show"));

        // The #2 suffix picks the second PlayerItem clone in the grid; selecting it makes that
        // player current.
        TestGame.Run("type MM/NewPlayer/Name Ann", "click MM/NewPlayer/Create", "click ChangePlayer", "wait 0.5", "click Grid/PlayerItem(Clone)#2", "click Select", "wait 0.1");
        Assert.Equal("Bob", Player.Instance.Name);
        Assert.Contains("Welcome back, Bob!", TestGame.Run("show"));

        // Deleting the current player removes the name and clears the last player, leaving only
        // the other name in the list.
        TestGame.Run("click ChangePlayer", "wait 0.5", "click Grid/PlayerItem(Clone)#2", "click Delete", "wait 0.5");
        Assert.False(PlayerManager.Instance.ContainsPlayerName("Bob"));
        Assert.False(PlayerManager.Instance.LastPlayerExists);
        screen = TestGame.Run("show");
        Assert.Contains("Name  [label \"Ann\"]", screen);
        Assert.DoesNotContain("Name  [label \"Bob\"]", screen);
    }

    [Fact]
    public void OptionsAndCreditsHandlersChangeAndApplyTheSettings() {
        TestGame.Start("MM");
        TestGame.Run("wait 1.5", "type MM/NewPlayer/Name Bob", "click MM/NewPlayer/Create", "click Options", "click Credits");
        Assert.NotNull(PlayerInput.Find("MM/Credits"));
        // Back closes the credits; the music slider changes the category volume at once, and Apply
        // saves it and leaves fullscreen off.
        TestGame.Run("click Back", "slide Music 0.3", "check Fullscreen off");
        Assert.Null(PlayerInput.Find("MM/Credits"));
        Assert.Equal(0.3f, AudioController.GetCategoryVolume("Music"), 3);
        TestGame.Run("click Apply");
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("musicVolume"), 3);
        Assert.False(Screen.fullScreen);
        Assert.DoesNotContain("Play  [disabled]", TestGame.Run("show"));
    }
}
