/*
 * Covers player movement and inventory. It checks walking with its sound and the animator's State
 * and Direction values, and jumps from the ground only. It also checks climbing on a player's own
 * ladder and slowed movement and jumps in water unless a certain item is held. The rest covers
 * picking up, swapping and dropping items through numbered slots, and a crab that falls once water
 * has risen and stuns the player.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest
{
    [Fact]
    public void WalkingMovesWithItsSoundAndStops()
    {
        Transform player = Find("Player1").transform;
        Animator anim = Get<Animator>("Player1");
        Input.SetAxis("HorizontalKeyboard", 1f);
        Engine.Run(1f);
        Assert.True(player.position.x > -5f);
        Assert.True(Get<AudioSource>("Player1").isPlaying);
        // State 1 with Direction 0 comes with walking right. Walking left later gives Direction 1.
        Assert.Equal((1, 0), (anim.GetInteger("State"), anim.GetInteger("Direction")));
        Input.SetAxis("HorizontalKeyboard", 0f);
        // After 1.5 seconds without input the walk sound has stopped and State is back to 0.
        Engine.Run(1.5f);
        Assert.False(Get<AudioSource>("Player1").isPlaying);
        Assert.Equal(0, anim.GetInteger("State"));
        Input.SetAxis("HorizontalKeyboard", -1f);
        Engine.Run(1.5f);
        Assert.Equal((1, 1), (anim.GetInteger("State"), anim.GetInteger("Direction")));
        // An x velocity between -3.2 and -2.5 means a walking speed of about 2.5 to 3.2 units per
        // second to the left.
        Assert.InRange(Get<Rigidbody2D>("Player1").velocity.x, -3.2f, -2.5f);
    }

    [Fact]
    public void JumpThrowsUpFromTheGroundOnly()
    {
        Rigidbody2D body = Get<Rigidbody2D>("Player2");
        Input.Hold("JumpController");
        Engine.Run(1 / 60f);
        Assert.Equal(2, Get<Animator>("Player2").GetInteger("State"));
        Input.Release("JumpController");
        Engine.Run(0.2f);
        // The upward speed 0.2 seconds into the jump is saved. A second press in the air must not
        // raise it, so velocity stays between 0.1 and that value.
        float rising = body.velocity.y;
        Hold("JumpController", 1 / 60f);
        Assert.InRange(body.velocity.y, 0.1f, rising);
        Engine.Run(2f);
        // Two seconds later the player rests on the ground at y 0.5, to two decimal places.
        Assert.Equal(0.5f, Find("Player2").transform.position.y, 2);
    }

    [Fact]
    public void OwnLadderTurnsGravityOffAndClimbs()
    {
        Rigidbody2D body = Get<Rigidbody2D>("Player2");
        // At x 10.5 Player2 is on its own ladder, where gravityScale is 0. Moving away to x 8
        // restores it to 1.
        MoveTo("Player2", 10.5f);
        Assert.Equal(0f, body.gravityScale);
        Input.SetAxis("VerticalController", 1f);
        Engine.Run(1f);
        Assert.True(Find("Player2").transform.position.y > 1f);
        Assert.Equal(3, Get<Animator>("Player2").GetInteger("State"));
        MoveTo("Player2", 8f);
        Assert.Equal(1f, body.gravityScale);
    }

    [Fact]
    public void AnotherPlayersLadderDoesNothing()
    {
        MoveTo("Player1", 10.5f);
        // Player1 at the same spot keeps gravity 1, so the ladder reacts only to its own player.
        Assert.Equal(1f, Get<Rigidbody2D>("Player1").gravityScale);
    }

    [Fact]
    public void WaterHalvesSpeedAndJumpUntilLeft()
    {
        Rigidbody2D body = Get<Rigidbody2D>("Player1");
        MoveTo("Player1", -4.5f);
        // The water is set straight to y 0.5 so the player stands in it without waiting for it to
        // rise.
        Find("Water1").transform.position = new Vector3(-6f, 0.5f, 0f);
        Input.SetAxis("HorizontalKeyboard", 1f);
        Engine.Run(1f);
        Input.SetAxis("HorizontalKeyboard", 0f);
        // In water gravityScale drops to 0.3, and one second of full input moves the player less
        // than 1.2 units from x -4.5.
        Assert.Equal(0.3f, body.gravityScale);
        Assert.True(Find("Player1").transform.position.x < -3.3f);
        Engine.Run(1.5f);
        Hold("JumpKeyboard", 1 / 60f);
        // A jump in water gives 5 to 5.5 upward. After the water is lowered to -1.5, the same jump
        // gives 10 to 11, about twice as much.
        Assert.InRange(body.velocity.y, 5f, 5.5f);
        Find("Water1").transform.position = new Vector3(-6f, -1.5f, 0f);
        Engine.Run(3f);
        Assert.Equal(1f, body.gravityScale);
        Hold("JumpKeyboard", 1 / 60f);
        Assert.InRange(body.velocity.y, 10f, 11f);
    }

    [Fact]
    public void DiveSuitKeepsThePlayerFastInWater()
    {
        MoveTo("Player1", 0f);
        // With the item picked up at x 0, gravity stays 1 in water instead of the 0.3 seen without
        // it.
        Hold("Slot1Keyboard", 1 / 60f);
        Find("Water1").transform.position = new Vector3(-6f, 0.5f, 0f);
        Engine.Run(1 / 60f);
        Assert.Equal(1f, Get<Rigidbody2D>("Player1").gravityScale);
    }

    [Fact]
    public void SlotPicksUpSwapsAndDrops()
    {
        AudioSource wrenchSound = Get<AudioSource>("Wrench1");
        // The same list is read after each press without calling GetInventory again.
        List<Item.ItemType> inventory = Get<PlayerInventory>("Player1").GetInventory();
        Hold("Slot1Keyboard", 1 / 60f);
        Assert.Equal(Item.ItemType.Wrench, inventory[0]);
        // The wrench's AudioSource was fetched before pickup because Wrench1 no longer exists
        // afterwards.
        Assert.True(wrenchSound.isPlaying);
        Assert.Null(Find("Wrench1"));
        MoveTo("Player1", -9f);
        // At x -9 the full slot swaps: a repair kit takes slot 0, and a wrench clone is dropped at
        // the player's x.
        Hold("Slot1Keyboard", 1 / 60f);
        Assert.Equal(Item.ItemType.RepairKit, inventory[0]);
        Assert.Equal(-9f, Find("Wrench(Clone)").transform.position.x);
        MoveTo("Player1", -4.5f);
        // At x -4.5 nothing is in reach, so the press drops the repair kit as a clone and leaves
        // the slot empty.
        Hold("Slot1Keyboard", 1 / 60f);
        Assert.Equal(Item.ItemType.None, inventory[0]);
        Assert.NotNull(Find("RepairKit(Clone)"));
    }

    [Fact]
    public void SlotWithNothingInReachStaysEmpty()
    {
        MoveTo("Player1", -4.5f);
        // Comparing active object counts shows that pressing an empty slot with nothing nearby
        // creates nothing.
        int count = Engine.activeObjects.Count();
        Hold("Slot2Keyboard", 1 / 60f);
        Assert.Equal(Item.ItemType.None, Get<PlayerInventory>("Player1").GetInventory()[1]);
        Assert.Equal(count, Engine.activeObjects.Count());
    }

    [Fact]
    public void FallingCrabStunsThePlayerForFiveSeconds()
    {
        Find("Water1").transform.position = new Vector3(-6f, 0.5f, 0f);
        // Up to 960 frames (16 seconds at 60 fps) are allowed for the crab to appear, then up to
        // 120 frames (2 seconds) for it to vanish.
        for (int frame = 0; frame < 960 && Find("Crab(Clone)") == null; frame++)
            Engine.Run(1 / 60f);
        Assert.NotNull(Find("Crab(Clone)"));
        for (int frame = 0; frame < 120 && Find("Crab(Clone)") != null; frame++)
            Engine.Run(1 / 60f);
        Assert.Null(Find("Crab(Clone)"));
        Transform player = Find("Player1").transform;
        Input.SetAxis("HorizontalKeyboard", 1f);
        Engine.Run(1f);
        // While stunned, a second of walking input leaves the player at x -6.
        Assert.Equal(-6f, player.position.x, 2);
        MoveTo("Player1", -3f);
        Engine.Run(5f);
        // With the input still held, the player's x velocity is back between 0.5 and 1.6 five
        // seconds later.
        Assert.InRange(Get<Rigidbody2D>("Player1").velocity.x, 0.5f, 1.6f);
    }
}
