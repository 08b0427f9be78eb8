/*
 * Feeds single SDL events in through Native.Push and checks how PollInput updates the key table,
 * the quit flag, the wheel value and the mouse position in MouseAndKeyboard. It then checks a
 * joystick's values after UpdateJoystick. Each test makes a fresh handler, so no state carries
 * over between them.
 */
using Xunit;

public unsafe class InputTests
{
	private static MouseAndKeyboard* NewInput()
	{
		Graphics* screen = Native.Graphics;
		// The input object is the MouseAndKeyboard at +8 of the 1668-byte event handler. The
		// shared screen is made first so that SDL is up.
		Event_Handler* events = Module1.ConstructEventHandler((Event_Handler*)Module1.@new(1668U));
		return (MouseAndKeyboard*)((byte*)events + 8);
	}

	[Fact]
	public void AnArrowKeyGoesDownAndUp()
	{
		MouseAndKeyboard* input = InputTests.NewInput();
		Native.Push(2, 1, 276);
		Module1.PollInput(input);
		// Key 276 is expected to land at index 91 of the key table, not at index 90.
		Assert.True(Module1.IsKeyDown(input, 91));
		Assert.False(Module1.IsKeyDown(input, 90));
		Native.Push(3, 0, 276);
		Module1.PollInput(input);
		Assert.False(Module1.IsKeyDown(input, 91));
	}

	[Fact]
	public void EscapeAndTheWindowsCloseQuit()
	{
		MouseAndKeyboard* input = InputTests.NewInput();
		Native.Push(2, 1, 27);
		Module1.PollInput(input);
		// The byte at +8 of the input turns 1 on quit. A new handler is made before the second
		// event so that the flag starts clear again.
		Assert.Equal(1, *((byte*)input + 8));
		input = InputTests.NewInput();
		Native.Push(12);
		Module1.PollInput(input);
		Assert.Equal(1, *((byte*)input + 8));
	}

	[Fact]
	public void AWheelTurnReadsOnce()
	{
		MouseAndKeyboard* input = InputTests.NewInput();
		Native.Push(5, 5);
		Module1.PollInput(input);
		Assert.Equal(-1, Native.Int(input, 1640));
		// The wheel value at +1640 is -1 after the button-5 event and back to 0 on the next poll,
		// so a turn counts only once.
		Module1.PollInput(input);
		Assert.Equal(0, Native.Int(input, 1640));
	}

	[Fact]
	public void AMotionWithTheRightButtonHeldIsNoWheelTurn()
	{
		MouseAndKeyboard* input = InputTests.NewInput();
		Native.Push(4, 4);
		Module1.PollInput(input);
		Assert.Equal(0, Native.Int(input, 1640));
	}

	[Fact]
	public void AMotionSetsThePosition()
	{
		MouseAndKeyboard* input = InputTests.NewInput();
		Native.Drain();
		Native.SDL_WarpMouse(123, 45);
		// After draining, warping the pointer yields the position at +1628 and +1632. The button
		// event that follows must leave X at 123.
		Module1.PollInput(input);
		Assert.Equal(123, Native.Int(input, 1628));
		Assert.Equal(45, Native.Int(input, 1632));
		Native.Push(5, 1);
		Module1.PollInput(input);
		Assert.Equal(123, Native.Int(input, 1628));
	}

	[Fact]
	public void WithNoJoystickUpdateJoystickLeavesItsValues()
	{
		Graphics* screen = Native.Graphics;
		Joystick* joystick = Module1.ConstructJoystick((Joystick*)Module1.@new(120U));
		Module1.UpdateJoystick(joystick);
		// The byte at +8 and every int from +16 to +116 are expected to stay 0.
		Assert.Equal(0, *((byte*)joystick + 8));
		for (int i = 16; i < 120; i += 4)
		{
			Assert.Equal(0, Native.Int(joystick, i));
		}
	}
}
