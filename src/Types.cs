using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// The native classes, reached through pointers and byte offsets (see Module1). Each size is the
// one that the offsets in Module1 imply for the 32-bit Windows layout.

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct Rect
{
}

[StructLayout(LayoutKind.Sequential, Size = 28)]
[NativeCppClass]
internal struct Animation
{
}

[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct Sprite
{
}

[StructLayout(LayoutKind.Sequential, Size = 76)]
[NativeCppClass]
internal struct AnimatedSprite
{
}

[StructLayout(LayoutKind.Sequential, Size = 84)]
[NativeCppClass]
internal struct Block
{
}

[StructLayout(LayoutKind.Sequential, Size = 60)]
[NativeCppClass]
internal struct Entity
{
}

[StructLayout(LayoutKind.Sequential, Size = 80)]
[NativeCppClass]
internal struct Tile
{
}

[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct Level
{
}

[StructLayout(LayoutKind.Sequential, Size = 2364)]
[NativeCppClass]
internal struct Graphics
{
}

[StructLayout(LayoutKind.Sequential, Size = 488)]
[NativeCppClass]
internal struct Font
{
}

[StructLayout(LayoutKind.Sequential, Size = 120)]
[NativeCppClass]
internal struct Joystick
{
}

[StructLayout(LayoutKind.Sequential, Size = 1660)]
[NativeCppClass]
internal struct MouseAndKeyboard
{
}

[StructLayout(LayoutKind.Sequential, Size = 1668)]
[NativeCppClass]
internal struct Event_Handler
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct Physics
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct Point
{
}

[StructLayout(LayoutKind.Sequential, Size = 28)]
[NativeCppClass]
internal struct EntityReader
{
}

[StructLayout(LayoutKind.Sequential, Size = 28)]
[NativeCppClass]
internal struct TileReader
{
}

// SDL 1.2's own structs, with the fields that the code reads, in the layout of the host's SDL.

[StructLayout(LayoutKind.Sequential)]
internal unsafe struct SDL_Surface
{
	public uint flags;
	public SDL_PixelFormat* format;
	public int w;
	public int h;
	public ushort pitch;
	public void* pixels;
}

[StructLayout(LayoutKind.Sequential)]
internal unsafe struct SDL_PixelFormat
{
	public void* palette;
	public byte BitsPerPixel;
	public byte BytesPerPixel;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct SDL_Rect
{
}

[StructLayout(LayoutKind.Sequential, Size = 20)]
internal struct SDL_Event
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
internal struct _SDL_Joystick
{
}

// The C runtime's.

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct _iobuf
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct _EXCEPTION_POINTERS
{
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct _s__ThrowInfo
{
}

internal enum __enative_startup_state
{
	uninitialized,
	initializing,
	initialized
}

/// <summary>
/// A GCHandle to a string, the message of the start-up step that runs, kept as an int in native
/// memory. ObjectRoot holds one to the at-exit lock the same way.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct StringRoot
{
}

namespace CrtImplementationDetails
{
	internal class Progress
	{
		internal enum State
		{
			Uninitialized,
			Started,
			Finished
		}
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[NativeCppClass]
	internal struct ObjectRoot
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[NativeCppClass]
	internal struct LanguageSupport
	{
	}

	internal class ThisModule
	{
	}
}

namespace std
{
	// basic_string<char>.
	[StructLayout(LayoutKind.Sequential, Size = 28)]
	[NativeCppClass]
	internal struct basic_string
	{
	}

	// vector<Rect>, vector<Animation>, vector<Block>, vector<Sprite> and the vector at
	// MouseAndKeyboard+1644 (bu, bv): begin, end and capacity at +4, +8 and +12.
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	[NativeCppClass]
	internal struct r
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	[NativeCppClass]
	internal struct s
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	[NativeCppClass]
	internal struct al
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	[NativeCppClass]
	internal struct bg
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	[NativeCppClass]
	internal struct bu
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	[NativeCppClass]
	internal struct bv
	{
	}

	// Iterators of vector<Rect>, vector<Animation> and vector<Block>: container and position.
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct o
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct v
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct an
	{
	}

	// The allocators of Rect, Animation, Block and Sprite.
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[NativeCppClass]
	internal struct z
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[NativeCppClass]
	internal struct u
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[NativeCppClass]
	internal struct am
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[NativeCppClass]
	internal struct bh
	{
	}

	// The streams of char (ios is basic_ios<char>), and ios_base.
	[StructLayout(LayoutKind.Sequential, Size = 76)]
	[NativeCppClass]
	internal struct ostream
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 80)]
	[NativeCppClass]
	internal struct istream
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 184)]
	[NativeCppClass]
	internal struct ifstream
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 60)]
	[NativeCppClass]
	internal struct streambuf
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 72)]
	[NativeCppClass]
	internal struct ios
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 56)]
	[NativeCppClass]
	internal struct ios_base
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	internal struct exception
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 40)]
	[NativeCppClass]
	internal struct logic_error
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct forward_iterator_tag
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct _Nonscalar_ptr_iterator_tag
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	internal struct _Range_checked_iterator_tag
	{
	}
}
