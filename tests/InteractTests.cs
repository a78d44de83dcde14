/*
 * Exercises interaction with the level's switchable objects, checked through switch flags, spawned
 * flow objects, water height, sprites and logged sounds. Holding the interact input beside a valve
 * or outlet switches it only when held long enough and with the needed item, and switching a valve
 * also drives its twin outlet. A lightswitch is flipped by either player.
 */
using UnityEngine;
using Xunit;

public class InteractTests : GameTest
{
    [Fact]
    public void HoldingInteractWithTheItemUsesIt()
    {
        OpenValve("Keyboard");
        Assert.True(Get<Valve>("Valve1").switchState);
        Assert.Contains("[sound] valve", log.ToString());
    }

    [Fact]
    public void LettingGoTooEarlyUsesNothing()
    {
        // The slot press picks up an item first, so the valve staying shut comes from the 0.2
        // second hold, shorter than the 0.6 seconds the other tests use.
        Hold("Slot1Keyboard", 1 / 60f);
        Hold("InteractKeyboard", 0.2f);
        Engine.Run(1f);
        Assert.False(Get<Valve>("Valve1").switchState);
    }

    [Fact]
    public void WithoutTheRequiredItemTheFailSoundPlays()
    {
        Hold("InteractKeyboard", 0.6f);
        Assert.False(Get<Valve>("Valve1").switchState);
        Assert.Contains("[sound] fail", log.ToString());
    }

    [Fact]
    public void ValveSwitchesItsTwinOutletOnTheOtherSide()
    {
        OpenValve("Keyboard");
        Assert.True(Get<Outlet>("Outlet2").switchState);
        Assert.NotNull(Find("WaterFlow2"));
        Engine.Run(1f);
        Assert.True(Find("Water2").transform.position.y > -1.2f);
        // A second 0.6 second hold on the same valve switches the twin outlet back off and removes
        // its flow object.
        Hold("InteractKeyboard", 0.6f);
        Assert.False(Get<Outlet>("Outlet2").switchState);
        Assert.Null(Find("WaterFlow2"));
    }

    [Fact]
    public void OutletWithItsItemSwitchesItself()
    {
        MoveTo("Player2", 9f);
        OpenValve("Controller");
        Assert.True(Get<Outlet>("Outlet2").switchState);
        Assert.NotNull(Find("WaterFlow2"));
    }

    [Fact]
    public void LightswitchTogglesTheDarknessAndEverySwitch()
    {
        // Each player flips a lightswitch in turn. The first flip turns the section light off and
        // also changes the other switch's sprite, so every switch shows the same shared state.
        MoveTo("Player1", -3f);
        Hold("InteractKeyboard", 0.6f);
        Assert.False(Get<SpriteRenderer>("SectionLight").enabled);
        Assert.Equal("switchOn", Get<SpriteRenderer>("Lightswitch2").sprite.name);
        MoveTo("Player2", 3f);
        Hold("InteractController", 0.6f);
        Assert.True(Get<SpriteRenderer>("SectionLight").enabled);
        Assert.Equal("switchOff", Get<SpriteRenderer>("Lightswitch1").sprite.name);
    }
}
