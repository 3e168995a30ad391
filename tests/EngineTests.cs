/*
 * Drives the start scenes on the engine's clock: the splash's four-second wait, the Play button's
 * choice between login and lobby by the saved IsLoggedIN flag, and Exit's quit request.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class EngineTests
{
    [Fact]
    public void SplashWaitsFourSecondsThenPlayGameWithoutSavedLoginOpensLoginSceneWithOverlay()
    {
        TestSupport.Start();
        // 3.9 s leaves the splash up; another 0.2 s crosses the four-second mark.
        Engine.Run(3.9f);
        Assert.Equal("Splash", TestSupport.SceneName);
        Engine.Run(0.2f);
        Assert.Equal("SplashScene", TestSupport.SceneName);
        TestSupport.Click("Main_Scene_Manager/Play");
        // The overlay shows in the click's own frame, while the new scene loads only after a step.
        Assert.True(TestSupport.Find("LoginOverlays").activeSelf);
        Engine.Step();
        Assert.Equal("login_scene", TestSupport.SceneName);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void PlayGameWhenLoggedInOpensLobby()
    {
        TestSupport.Start("SplashScene");
        PlayerPrefs.SetString("IsLoggedIN", "true");
        TestSupport.Click("Play");
        Engine.Step();
        Assert.Equal("choose_scene", TestSupport.SceneName);
    }

    [Fact]
    public void ExitQuitsThePlayer()
    {
        TestSupport.Start("SplashScene");
        TestSupport.Click("Exit");
        Assert.True(Engine.QuitRequested);
    }
}
