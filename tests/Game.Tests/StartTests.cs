/*
 * Checks that starting at Intro reaches Book within five seconds, showing its prompt, with
 * SceneServiceStandard as the scene service.
 */
using UnityEngine;
using Xunit;

public class StartTests {
    [Fact]
    public void FromIntroTheGameReachesTheBookMainMenuWithTheStandardSceneService() {
        TestGame.Start("Intro");
        Assert.Equal("Intro", Application.loadedLevelName);

        string screen = TestGame.Run("wait 5", "show");

        Assert.Equal("Book", Application.loadedLevelName);
        Assert.Contains("Click to open the book", screen);
        Assert.IsType<SceneServiceStandard>(Services.Scene);
    }
}
