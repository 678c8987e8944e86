/*
 * Checks the menu scene and what it carries into the game: ship choice, the start button's
 * loading, link buttons, the feedback form on quit, and the music handler that survives scene
 * loads. Host.Reset followed by Scenes.Register stands for restarting the app while the saved
 * settings stay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void ShipChoiceIsShownSavedAndSpawnedAfterARestart()
    {
        Load(0);
        Host.Frame();
        var show = Find<showShip>("showShip");
        var display = Find<RawImage>("shipDisplay");
        Assert.Same(show.ships[0], display.texture);
        show.setSelection(1);
        Host.Frame();
        Assert.Same(show.ships[1], display.texture);
        Transform platform = GameObject.Find("platform").transform;
        float yaw = Yaw(platform.forward);
        Host.Run(1);
        // The platform turns 10 degrees in one second.
        Assert.Equal(10, Yaw(platform.forward) - yaw, 1);

        // After a restart the saved choice 1 comes back, and the game spawns ship1.
        Host.Reset();
        Scenes.Register();
        Load(0);
        Host.Frame();
        Assert.Equal(1, Find<showShip>("showShip").selectedShip);
        Load(1);
        Host.Frame();
        Assert.Equal("ship1(Clone)", Player.name);
    }

    [Fact]
    public void StartButtonBuildsTheWorldShowingProgress()
    {
        Load(0);
        Find<setSelectedShip>("startButton").LoadButton(1);
        Text text = Find<Text>("loadingText");
        Host.Run(0.1f);
        // Part way through, the text shows a whole or decimal percentage.
        Assert.Matches(@"^Building world: \d+(\.\d+)?%$", text.text);
        Host.Run(0.2f);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.NotNull(GameObject.Find("world"));
        Assert.Null(GameObject.Find("startButton"));
    }

    [Fact]
    public void LinksOpenAndTheOneShotButtonGoes()
    {
        Load(0);
        Find<openLink>("openLink").OpenLink("https://example.com/a");
        Find<link>("linkButton").openLink("https://example.com/b");
        Host.Frame();
        Assert.Equal(new[] { "https://example.com/a", "https://example.com/b" }, Application.openedURLs);
        // The one-shot button removes itself after opening its link; the other stays.
        Assert.Null(GameObject.Find("linkButton"));
        Assert.NotNull(GameObject.Find("openLink"));
    }

    [Fact]
    public void FeedbackFormOpensOnTheFirstQuitOnlyUnlessReset()
    {
        Load(0);
        Application.Quit();
        Application.Quit();
        Assert.Equal(new[] { "https://example.com/feedback" }, Application.openedURLs);

        // The form is remembered across a restart until requestreset is set, after which one quit
        // opens it again.
        Host.Reset();
        Scenes.Register();
        Load(0);
        Application.Quit();
        Assert.Empty(Application.openedURLs);
        Find<openResponceform>("backgroundSoundHandeler").requestreset = true;
        Application.Quit();
        Assert.Single(Application.openedURLs);
    }

    [Fact]
    public void OneMusicHandlerLivesOnAndFadesToTheScene()
    {
        Load(0);
        Host.Run(1);
        Assert.Equal(60, Application.targetFrameRate);
        AudioSource menu = Find<AudioSource>("menuMusic"), game = Find<AudioSource>("gameMusic");
        Assert.Equal(0.6f, menu.volume, 0.05);
        Assert.Equal(0, game.volume);

        Load(1);
        Host.Run(1);
        // The same menu source survives the load and fades out while the game track rises to about
        // 0.6.
        Assert.Same(menu, Find<AudioSource>("menuMusic"));
        Assert.True(menu.volume < 0.05f);
        Assert.Equal(0.6f, game.volume, 0.05);

        Load(0);
        Host.Frame();
        // Back in the menu only one handler exists, still holding the original source.
        Assert.Single(GameObject.FindGameObjectsWithTag("backgroundSoundHandeler"));
        Assert.Same(menu, Find<AudioSource>("menuMusic"));
    }
}
