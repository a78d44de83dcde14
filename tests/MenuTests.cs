/*
 * Checks menu and game-over flow: scene loading through a message to the play button, an error for
 * an unknown scene name, quitting through Escape or the exit button, and restarting after a
 * WaterComplete event has paused the game.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void PlayButtonLoadsMainLevel()
    {
        Load("MainMenu");
        Find("PlayButton").SendMessage("LoadScene", "MainLevel");
        // The checks run after two 60 fps frames, so the scene change is expected within that
        // time.
        Engine.Run(2 / 60f);
        Assert.Null(Find("PlayButton"));
        Assert.NotNull(Find("Player1"));
    }

    [Fact]
    public void UnknownSceneLogsAnErrorAndTheMenuStays()
    {
        Load("MainMenu");
        Find("PlayButton").SendMessage("LoadScene", "Nowhere");
        Engine.Run(2 / 60f);
        Assert.NotNull(Find("PlayButton"));
        Assert.Contains("Error: Scene 'Nowhere'", log.ToString());
    }

    [Fact]
    public void EscapeAndTheExitButtonQuit()
    {
        Input.Press(KeyCode.Escape);
        Engine.Run(1 / 60f);
        Assert.True(Application.quitRequested);
        Load("MainMenu");
        Find("ExitButton").SendMessage("ExitGame");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void PlayAgainRunsAFreshLevel()
    {
        // The old player is kept so the restart can be shown to destroy it. Unity's overloaded ==
        // reports a destroyed object as null, which a plain reference check would not.
        GameObject player = Find("Player1");
        EventManager.TriggerEvent(EventManager.EventType.WaterComplete, new GameMessage());
        // At 3.1 seconds after the event the time scale reads 0, so the pause follows the
        // game-over by about three seconds.
        Engine.Run(3.1f);
        Assert.Equal(0f, Time.timeScale);
        Find("GameManager").SendMessage("PlayAgain");
        Engine.Run(2 / 60f);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(player == null);
        Assert.NotNull(Find("Player1"));
        Assert.False(Get<Canvas>("GameOverCanvas").enabled);
    }
}
