using System.Runtime.InteropServices;
using System.Text;

/// <summary>
/// What the tests share: one SDL screen on the dummy video driver (SDL is not thread-safe, and
/// the runner runs one test at a time), events put into SDL's queue, and C strings.
/// </summary>
internal static unsafe class Native
{
	private static Graphics* graphics;

	internal static Graphics* Graphics
	{
		get
		{
			if (Native.graphics == null)
			{
				Native.graphics = Module1.ConstructGraphics((Graphics*)Module1.@new(2364U), 640, 480, Native.Text("tests"), Native.Text("data/icon.bmp"));
			}
			return Native.graphics;
		}
	}

	internal static sbyte* Text(string text)
	{
		byte[] bytes = Encoding.ASCII.GetBytes(text + "\0");
		byte* copy = (byte*)Module1.@new((uint)bytes.Length);
		Marshal.Copy(bytes, 0, (System.IntPtr)copy, bytes.Length);
		return (sbyte*)copy;
	}

	[DllImport("libSDL-1.2.so.0")]
	private static extern int SDL_PushEvent(byte* sdlEvent);

	[DllImport("libSDL-1.2.so.0")]
	internal static extern void SDL_WarpMouse(ushort x, ushort y);

	/// <summary>
	/// Empties SDL's queue, then puts one event in: its type, the byte after the device index
	/// (a key's or button's state, or the button) and the int at +8 (a key's symbol).
	/// </summary>
	internal static void Push(byte type, byte second = 0, int symbol = 0)
	{
		Native.Drain();
		Native.Queue(type, second, symbol);
	}

	/// <summary>
	/// Puts one event in behind those already queued.
	/// </summary>
	internal static void Queue(byte type, byte second = 0, int symbol = 0)
	{
		byte* sdlEvent = stackalloc byte[24];
		sdlEvent[0] = type;
		sdlEvent[2] = second;
		*(int*)(sdlEvent + 8) = symbol;
		SDL_PushEvent(sdlEvent);
	}

	internal static void Drain()
	{
		byte* sdlEvent = stackalloc byte[24];
		while (Module1.SDL_PollEvent((SDL_Event*)sdlEvent) != 0)
		{
		}
	}

	internal static Entity* ReadEntity(string file)
	{
		EntityReader* reader = (EntityReader*)Module1.@new(28U);
		Module1.ConstructString((std.basic_string*)reader, Native.Text(file));
		return Module1.ReadEntity(reader);
	}

	internal static Level* ReadLevel(string file)
	{
		TileReader* reader = (TileReader*)Module1.@new(28U);
		Module1.ConstructString((std.basic_string*)reader, Native.Text(file));
		return Module1.ReadLevel(reader);
	}

	internal static int Int(void* p, int offset)
	{
		return *(int*)((byte*)p + offset);
	}
}
