using System;
using System.Runtime.InteropServices;

/// <summary>
/// What opens the screen, loads images and fonts, queues text and puts a pixel.
/// </summary>
internal unsafe partial class Module1
{
	/// <summary>
	/// Opens SDL's video and joystick, sets the icon (+24) before the video mode as SDL wants,
	/// opens the screen (+20) and sets the caption. Lines are one pixel thick.
	/// </summary>
	internal static unsafe Graphics* ConstructGraphics(Graphics* _this, int width, int height, sbyte* caption, sbyte* icon)
	{
		if (Module1.SDL_Init(0x20U | 0x200U) < 0)
		{
			Module1.ExitWithSdlError("SDL_Init");
		}
		SDL_Surface* surface = Module1.IMG_Load(icon);
		if (surface == null)
		{
			Module1.ExitWithSdlError(new string(icon));
		}
		*(int*)((byte*)_this + 24) = (int)surface;
		Module1.SDL_WM_SetIcon(surface, null);
		surface = Module1.SDL_SetVideoMode(width, height, 32, 0U);
		if (surface == null)
		{
			Module1.ExitWithSdlError("SDL_SetVideoMode");
		}
		*(int*)((byte*)_this + 20) = (int)surface;
		Module1.SDL_WM_SetCaption(caption, null);
		*(int*)((byte*)_this + 2360) = 1;
		return _this;
	}

	internal static unsafe void ExitWithSdlError(string what)
	{
		Console.Error.WriteLine(what + ": " + new string(Module1.SDL_GetError()));
		Module1.exit(1);
	}

	/// <summary>
	/// Loads an image in the screen's format into one of the four surface tables (0 at +44, 1 the
	/// font sheets at +60, 2 at +76, 3 at +140; their counts at +0..+12), magenta (255, 0, 255)
	/// transparent.
	/// </summary>
	internal static unsafe SDL_Surface* LoadImage(Graphics* _this, int table, sbyte* file)
	{
		SDL_Surface* loaded = Module1.IMG_Load(file);
		if (loaded == null)
		{
			Module1.ExitWithSdlError(new string(file));
		}
		SDL_Surface* surface = Module1.SDL_DisplayFormat(loaded);
		Module1.SDL_FreeSurface(loaded);
		Module1.SDL_SetColorKey(surface, 0x1000U, Module1.SDL_MapRGB(surface->format, 255, 0, 255));
		int* tables = stackalloc int[] { 44, 60, 76, 140 };
		int* count = (int*)_this + table;
		*(int*)((byte*)_this + tables[table] + *count * 4) = (int)surface;
		(*count)++;
		return surface;
	}

	/// <summary>
	/// Puts one pixel on the 32-bit screen; a point off the screen is left out.
	/// </summary>
	internal static unsafe void PutPixel(Graphics* _this, int x, int y, uint color)
	{
		SDL_Surface* screen = (SDL_Surface*)(*(int*)((byte*)_this + 20));
		if (x < 0 || y < 0 || x >= screen->w || y >= screen->h)
		{
			return;
		}
		Module1.SDL_LockSurface(screen);
		*(uint*)((byte*)screen->pixels + y * screen->pitch + x * 4) = color;
		Module1.SDL_UnlockSurface(screen);
	}

	/// <summary>
	/// Opens a file for reading, or reports that it does not open.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool OpenFile(std.ifstream* stream, sbyte* file)
	{
		// Mode ios_base::in, protection _SH_DENYNO, and the virtual base constructed.
		Module1.ConstructFileStream(stream, file, 1, 64, 1);
		if (!Module1.IsFileOpen(stream))
		{
			Console.Error.WriteLine("cannot open " + new string(file));
			return false;
		}
		return true;
	}

	/// <summary>
	/// Loads the next font: its file holds its name, its sheet image and the widths of the
	/// characters 32 to 126. Returns its index, or -1 when the file does not open.
	/// </summary>
	internal static unsafe int LoadFont(Graphics* _this, sbyte* file)
	{
		int index = *(int*)((byte*)_this + 16);
		Font* font = (Font*)((byte*)_this + 396 + index * 488);
		std.ifstream stream;
		if (!Module1.OpenFile(&stream, file))
		{
			Module1.DestroyFileStream(&stream);
			return -1;
		}
		Module1.ConstructFont(font);
		std.basic_string word;
		Module1.ConstructString(&word);
		Module1.ReadString((std.istream*)(&stream), &word);
		sbyte* name = Module1.GetStringData(&word);
		for (int i = 0; i < 31 && name[i] != 0; i++)
		{
			*((sbyte*)font + 428 + i) = name[i];
		}
		Module1.ReadString((std.istream*)(&stream), &word);
		Module1.LoadImage(_this, 1, Module1.GetStringData(&word));
		for (int i = 0; i < 95; i++)
		{
			Module1.ReadInt((std.istream*)(&stream), (int*)((byte*)font + 48 + i * 4));
		}
		Module1.DestroyString(&word);
		Module1.CloseFile(&stream);
		Module1.DestroyFileStream(&stream);
		*(int*)((byte*)_this + 16) = index + 1;
		return index;
	}

	/// <summary>
	/// Queues a text at (x, y) as one glyph sprite per printable character, cut from its cell of
	/// the font's sheet, a grid of 16 columns and 6 rows; the cursor (+464, +468) advances by the
	/// character's width. DrawText draws the queue and empties it.
	/// </summary>
	internal static unsafe void QueueText(Graphics* _this, int font, sbyte* text, int x, int y)
	{
		Font* ptr = (Font*)((byte*)_this + 396 + font * 488);
		SDL_Surface* sheet = (SDL_Surface*)(*(int*)((byte*)_this + 60 + font * 4));
		int cellWidth = sheet->w / 16;
		int cellHeight = sheet->h / 6;
		*(int*)((byte*)ptr + 464) = x;
		*(int*)((byte*)ptr + 468) = y;
		for (; *text != 0; text++)
		{
			if (*text < 32 || *text > 126)
			{
				continue;
			}
			int width = Module1.GetLetterWidth(ptr, *text);
			Sprite glyph;
			*(int*)((byte*)&glyph + 8) = (*text - 32) % 16 * cellWidth;
			*(int*)((byte*)&glyph + 12) = (*text - 32) / 16 * cellHeight;
			*(int*)((byte*)&glyph + 16) = width;
			*(int*)((byte*)&glyph + 20) = cellHeight;
			*(int*)((byte*)&glyph + 24) = *(int*)((byte*)ptr + 464);
			*(int*)((byte*)&glyph + 28) = *(int*)((byte*)ptr + 468);
			*(int*)((byte*)&glyph + 32) = width;
			*(int*)((byte*)&glyph + 36) = cellHeight;
			std.bg* queue = (std.bg*)((byte*)ptr + 472);
			Module1.UninitializedCopySprites(queue, &glyph, &glyph + 1, (Sprite*)Module1.PushBackSlot(queue, 48));
			*(int*)((byte*)ptr + 464) += width;
		}
	}
}
