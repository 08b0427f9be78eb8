/// <summary>
/// What builds the keyboard and mouse state, the event handler and the joystick.
/// </summary>
internal unsafe partial class Module1
{
	/// <summary>
	/// Fills the 133-entry key table: ids 0 to 132 in the order of SDL 1.2's key symbols, taken
	/// from these ranges, so that Escape is id 5 and the arrows Up, Down, Right and Left are 88 to
	/// 91. Every key is up, quit is clear and the vector at +1644 is empty.
	/// </summary>
	internal static unsafe MouseAndKeyboard* ConstructMouseAndKeyboard(MouseAndKeyboard* _this)
	{
		int* ranges = stackalloc int[] { 8, 9, 12, 13, 19, 19, 27, 27, 32, 36, 38, 64, 91, 122, 127, 127, 256, 296, 300, 320 };
		int id = 0;
		for (int i = 0; i < 20; i += 2)
		{
			for (int symbol = ranges[i]; symbol <= ranges[i + 1]; symbol++)
			{
				*(int*)((byte*)_this + 12 + id * 12) = id;
				*(int*)((byte*)_this + 16 + id * 12) = symbol;
				*((byte*)_this + 20 + id * 12) = 0;
				id++;
			}
		}
		*((byte*)_this + 8) = 0;
		std.bu* keys = (std.bu*)((byte*)_this + 1644);
		*(int*)((byte*)keys + 4) = 0;
		*(int*)((byte*)keys + 8) = 0;
		*(int*)((byte*)keys + 12) = 0;
		return _this;
	}

	internal static unsafe Event_Handler* ConstructEventHandler(Event_Handler* _this)
	{
		Module1.ConstructMouseAndKeyboard((MouseAndKeyboard*)((byte*)_this + 8));
		return _this;
	}

	/// <summary>
	/// Opens the first joystick, if there is one. Pair i of the four reads axes 2i and 2i + 1; an
	/// axis that the stick lacks is given the index past its last, which SDL reads as 0.
	/// </summary>
	internal static unsafe Joystick* ConstructJoystick(Joystick* _this)
	{
		*((byte*)_this + 8) = 0;
		if (Module1.SDL_NumJoysticks() > 0)
		{
			_SDL_Joystick* joystick = Module1.SDL_JoystickOpen(0);
			*(int*)((byte*)_this + 12) = (int)joystick;
			*((byte*)_this + 8) = (byte)(joystick != null ? 1 : 0);
			int axes = Module1.SDL_JoystickNumAxes(joystick);
			for (int axis = 0; axis < 8; axis++)
			{
				*(int*)((byte*)_this + 24 + axis / 2 * 16 + axis % 2 * 4) = axis < axes ? axis : axes;
			}
		}
		return _this;
	}

	internal static unsafe void DestroyJoystick(Joystick* _this)
	{
		if (*((byte*)_this + 8) != 0)
		{
			Module1.SDL_JoystickClose((_SDL_Joystick*)(*(int*)((byte*)_this + 12)));
			*((byte*)_this + 8) = 0;
		}
	}
}
