using System.Runtime.InteropServices;

/// <summary>
/// The program's start: creates the classes and runs a frame at a time until Escape or the
/// window's close.
/// </summary>
internal unsafe partial class Module1
{
	internal static unsafe int Main()
	{
		Graphics* graphics = (Graphics*)Module1.@new(2364U);
		Module1.ConstructGraphics(graphics, 640, 480, Module1.Text("Blocks and Tiles"), Module1.Text("data/icon.bmp"));
		SDL_Surface* tiles = Module1.LoadImage(graphics, 2, Module1.Text("data/tiles.bmp"));
		SDL_Surface* sheet = Module1.LoadImage(graphics, 2, Module1.Text("data/entity.bmp"));
		int font = Module1.LoadFont(graphics, Module1.Text("data/font.txt"));
		TileReader* tileReader = (TileReader*)Module1.@new(28U);
		Module1.ConstructString((std.basic_string*)tileReader, Module1.Text("data/level.txt"));
		Level* level = Module1.ReadLevel(tileReader);
		EntityReader* entityReader = (EntityReader*)Module1.@new(28U);
		Module1.ConstructString((std.basic_string*)entityReader, Module1.Text("data/entity.txt"));
		Entity* player = Module1.ReadEntity(entityReader);
		Event_Handler* events = Module1.ConstructEventHandler((Event_Handler*)Module1.@new(1668U));
		MouseAndKeyboard* input = (MouseAndKeyboard*)((byte*)events + 8);
		Joystick* joystick = Module1.ConstructJoystick((Joystick*)Module1.@new(120U));
		Physics* physics = (Physics*)Module1.@new(8U);
		*(int*)physics = Module1.GetLevelWidth(level);
		*(int*)((byte*)physics + 4) = Module1.GetLevelHeight(level);
		while (*((byte*)input + 8) == 0)
		{
			uint start = Module1.SDL_GetTicks();
			Module1.UpdateFrame(input, joystick, physics, level, player);
			Module1.DrawFrame(graphics, font, input, level, player, tiles, sheet);
			uint spent = Module1.SDL_GetTicks() - start;
			if (spent < 20U)
			{
				Module1.SDL_Delay(20U - spent);
			}
		}
		Module1.ReleaseGraphics(graphics);
		Module1.DestroyJoystick(joystick);
		Module1.SDL_Quit();
		Module1.DestroyEventHandler(events);
		Module1.DestroyEntityReader(entityReader);
		Module1.DestroyTileReader(tileReader);
		return 0;
	}

	/// <summary>
	/// A C string in native memory, for the start's names; it is kept for the program's life.
	/// </summary>
	internal static unsafe sbyte* Text(string text)
	{
		return (sbyte*)Marshal.StringToHGlobalAnsi(text);
	}

	/// <summary>
	/// One frame's input, movement and physics: the arrows and the stick's first pair give the
	/// velocity, the entity moves and shows the animation of its direction (0 right, 1 left, 2 up,
	/// 3 down), and the level's edges and solid tiles (type 1) hold it.
	/// </summary>
	internal static unsafe void UpdateFrame(MouseAndKeyboard* input, Joystick* joystick, Physics* physics, Level* level, Entity* player)
	{
		// PollInput takes one event a call. The mouse's motions come faster than the frames, so
		// all those pending are taken, and a key does not wait behind them.
		do
		{
			Module1.PollInput(input);
		}
		while (*((byte*)input + 1608) == 4 && Module1.SDL_PollEvent(null) != 0);
		Module1.UpdateJoystick(joystick);
		int vx = *(int*)((byte*)joystick + 16);
		int vy = *(int*)((byte*)joystick + 20);
		vx += (Module1.IsKeyDown(input, 90) ? 4 : 0) - (Module1.IsKeyDown(input, 91) ? 4 : 0);
		vy += (Module1.IsKeyDown(input, 89) ? 4 : 0) - (Module1.IsKeyDown(input, 88) ? 4 : 0);
		if (vx != 0 || vy != 0)
		{
			*(int*)((byte*)player + 32) = vx > 0 ? 0 : vx < 0 ? 1 : vy < 0 ? 2 : 3;
		}
		Module1.Move(player, vx, vy);
		Module1.KeepInBounds(physics, player);
		Tile* tiles = (Tile*)(*(int*)level);
		for (int i = 0; i < *(int*)((byte*)level + 4); i++)
		{
			if (Module1.GetTileType(tiles + i) == 1)
			{
				Module1.ResolveCollision(physics, player, (Entity*)(tiles + i));
			}
		}
	}

	/// <summary>
	/// Draws the tiles, the entity with a rectangle around it, and a line of text with the
	/// entity's place and the mouse's, its buttons and its wheel; then shows the frame.
	/// </summary>
	internal static unsafe void DrawFrame(Graphics* graphics, int font, MouseAndKeyboard* input, Level* level, Entity* player, SDL_Surface* tiles, SDL_Surface* sheet)
	{
		Tile* tile = (Tile*)(*(int*)level);
		for (int i = 0; i < *(int*)((byte*)level + 4); i++)
		{
			Module1.DrawEntity(graphics, (Entity*)(tile + i), tiles);
		}
		Module1.DrawEntity(graphics, player, sheet);
		SDL_Surface* screen = (SDL_Surface*)(*(int*)((byte*)graphics + 20));
		Module1.DrawRectangle(graphics, Module1.GetX(player) - 1, Module1.GetY(player) - 1, Module1.GetWidth(player) + 1, Module1.GetHeight(player) + 1, Module1.SDL_MapRGB(screen->format, 255, 255, 0));
		byte* mouse = (byte*)input;
		string text = string.Format("x {0} y {1}  mouse {2} {3}  buttons {4}{5}{6}  wheel {7}", Module1.GetX(player), Module1.GetY(player), *(int*)(mouse + 1628), *(int*)(mouse + 1632), mouse[1636], mouse[1637], mouse[1638], *(int*)(mouse + 1640));
		sbyte* line = Module1.Text(text);
		Module1.QueueText(graphics, font, line, 8, 8);
		Marshal.FreeHGlobal((System.IntPtr)line);
		Module1.DrawText(graphics);
		Module1.Flip(graphics);
	}
}
