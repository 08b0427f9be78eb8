/*
 * Drives whole frames of input, physics and collision on the sample level and entity, and checks
 * where the entity ends up.
 */
using Xunit;

public unsafe class FrameTests
{
	[Fact]
	public void HoldingRightMovesTheEntityUntilAWallStopsIt()
	{
		// This is read for its side effect: the shared screen brings up SDL before events are
		// queued.
		Graphics* screen = Native.Graphics;
		Level* level = Native.ReadLevel("data/level.txt");
		Entity* player = Native.ReadEntity("data/entity.txt");
		MouseAndKeyboard* input = (MouseAndKeyboard*)((byte*)Module1.ConstructEventHandler((Event_Handler*)Module1.@new(1668U)) + 8);
		Joystick* joystick = Module1.ConstructJoystick((Joystick*)Module1.@new(120U));
		// Physics holds the level's width at +0 and its height at +4.
		Physics* physics = (Physics*)Module1.@new(8U);
		*(int*)physics = Module1.GetLevelWidth(level);
		*(int*)((byte*)physics + 4) = Module1.GetLevelHeight(level);
		*(int*)((byte*)player + 32) = 1;
		// A key pressed behind the mouse's motions is taken in the same frame.
		Native.Drain();
		for (int i = 0; i < 3; i++)
		{
			Native.Queue(4);
		}
		Native.Queue(2, 1, 275);
		Module1.UpdateFrame(input, joystick, physics, level, player);
		// One frame moves X from 288 to 292, which is 4 pixels, and the int at +32 is expected
		// back at 0.
		Assert.Equal(292, Module1.GetX(player));
		Assert.Equal(0, Native.Int(player, 32));
		for (int i = 0; i < 100; i++)
		{
			Module1.UpdateFrame(input, joystick, physics, level, player);
		}
		// At 4 pixels a frame, 100 more frames would reach 692, so stopping at 576 shows that a
		// wall blocked the entity. The block's +24 follows X.
		Assert.Equal(576, Module1.GetX(player));
		Assert.Equal(224, Module1.GetY(player));
		Assert.Equal(576, Native.Int(Module1.BlockVectorAt((std.al*)player, 0U), 24));
	}

	[Fact]
	public void ResolveCollisionPushesOutOfACornerOverlappedEqually()
	{
		Tile* wall = (Tile*)Native.Int(Native.ReadLevel("data/level.txt"), 0) + 5 * 20 + 6;
		Entity* player = Native.ReadEntity("data/entity.txt");
		Module1.SetX(player, 220);
		Module1.SetY(player, 188);
		// The wall spans x 192 to 224 and y 160 to 192, so the 32-pixel player at (220, 188)
		// overlaps it by 4 on each axis; X is expected to end at 224.
		Module1.ResolveCollision(null, player, (Entity*)wall);
		Assert.False(Module1.Collides(null, player, (Entity*)wall));
		Assert.Equal(224, Module1.GetX(player));
		Assert.Equal(180, Native.Int(player, 36));
	}
}
