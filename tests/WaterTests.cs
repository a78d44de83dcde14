/*
 * Checks the water driven through EventManager. WaterFlow messages start and stop one player's
 * water, and rising water raises WaterComplete once and then halts. Flooding sets the game-over
 * texts and pauses play, and the tilemap's alpha shimmers over time. Listeners receive only their
 * own event type until removed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Tilemaps;
using UnityEngine.UI;
using Xunit;

public class WaterTests : GameTest
{
    /// <summary>
    /// Raises WaterFlow for one player. The tests show true starting that player's water and false
    /// stopping it.
    /// </summary>
    static void Flow(GameManager.Player player, bool on)
    {
        EventManager.TriggerEvent(EventManager.EventType.WaterFlow, new GameMessage { player = player, boolChange = on });
    }

    [Fact]
    public void WaterRisesForItsPlayerUntilItSendsWaterComplete()
    {
        var complete = new List<GameMessage>();
        EventManager.StartListening(EventManager.EventType.WaterComplete, complete.Add);
        Transform water = Find("Water1").transform;
        Flow(GameManager.Player.Player1, true);
        Engine.Run(3f);
        // After three seconds Water1 is near y 0 while Water2 stays at -1.5, so only the named
        // player's water moves.
        Assert.Equal(0f, water.position.y, 1);
        Assert.Equal(-1.5f, Find("Water2").transform.position.y);
        Assert.Empty(complete);
        Engine.Run(3.5f);
        // WaterComplete arrives exactly once, between 3 and 6.5 seconds, carrying Player1. The
        // water then stops rising.
        Assert.Equal(GameManager.Player.Player1, Assert.Single(complete).player);
        float height = water.position.y;
        Engine.Run(1f);
        Assert.Equal(height, water.position.y);
    }

    [Fact]
    public void FlowSwitchedOffStopsTheWater()
    {
        Transform water = Find("Water2").transform;
        Flow(GameManager.Player.Player2, true);
        // Two starts are followed by two stops. The water still rises 0.5 in the second after the
        // first stop and halts only after the second, so each true needs its own false.
        Flow(GameManager.Player.Player2, true);
        Engine.Run(1f);
        Flow(GameManager.Player.Player2, false);
        float height = water.position.y;
        Engine.Run(1f);
        Assert.Equal(height + 0.5f, water.position.y, 2);
        Flow(GameManager.Player.Player2, false);
        height = water.position.y;
        Engine.Run(1f);
        Assert.Equal(height, water.position.y);
    }

    [Theory]
    [InlineData("Keyboard", "Player2Text", "Player1Text")]
    [InlineData("Controller", "Player1Text", "Player2Text")]
    public void FloodedPlayerLosesAndTheGamePauses(string device, string loser, string winner)
    {
        OpenValve(device);
        Engine.Run(6.5f);
        Assert.Equal("You Lose", Get<Text>(loser).text);
        Assert.Equal("You Win", Get<Text>(winner).text);
        Assert.True(Get<Canvas>("GameOverCanvas").enabled);
        Assert.Contains("[sound] endGame", log.ToString());
        // The time scale is still 1 when the canvas shows and drops to 0 within the next three
        // seconds.
        Assert.Equal(1f, Time.timeScale);
        Engine.Run(3f);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void ShimmerFadesUpAndBackAlongItsCurve()
    {
        Tilemap tilemap = Get<Tilemap>("Water1");
        Engine.Run(1f);
        // Alpha is about 220/255 at one second and back to about 160/255 at two, each within 0.02.
        Assert.Equal(220f / 255f, tilemap.color.a, 0.02f);
        Engine.Run(1f);
        Assert.Equal(160f / 255f, tilemap.color.a, 0.02f);
    }

    [Fact]
    public void ListenerGetsItsOwnEventTypeUntilItStops()
    {
        var heard = new List<GameMessage>();
        UnityAction<GameMessage> listener = heard.Add;
        EventManager.StartListening(EventManager.EventType.WaterFlow, listener);
        // A WaterComplete event does not reach a WaterFlow listener.
        EventManager.TriggerEvent(EventManager.EventType.WaterComplete, new GameMessage());
        Assert.Empty(heard);
        Flow(GameManager.Player.Player2, true);
        Assert.True(Assert.Single(heard).boolChange);
        EventManager.StopListening(EventManager.EventType.WaterFlow, listener);
        Flow(GameManager.Player.Player2, false);
        // After StopListening the second WaterFlow is not heard, so the list still holds one
        // message.
        Assert.Single(heard);
    }
}
