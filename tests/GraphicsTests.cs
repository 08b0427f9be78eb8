/*
 * Exercises image loading, rectangle drawing and text queuing on the shared screen, reading the
 * results back from Graphics and Font through byte offsets.
 */
using Xunit;

public unsafe class GraphicsTests
{
	[Fact]
	public void AnImageLoadsIntoItsTableAndReleaseGraphicsFreesIt()
	{
		// This is taken for its side effect of constructing the shared screen before LoadImage
		// runs.
		Graphics* screen = Native.Graphics;
		Graphics* graphics = (Graphics*)Module1.@new(2364U);
		SDL_Surface* tiles = Module1.LoadImage(graphics, 2, Native.Text("data/tiles.bmp"));
		Assert.Equal(1, Native.Int(graphics, 8));
		// Slot 2 of the image table is at +76, and the int at +8 reads 1 after one load.
		Assert.Equal((int)tiles, Native.Int(graphics, 76));
		Assert.Equal(96, tiles->w);
		Module1.ReleaseGraphics(graphics);
		Assert.Equal(0, Native.Int(graphics, 76));
	}

	[Fact]
	public void DrawRectangleDrawsAllFourCorners()
	{
		Graphics* graphics = Native.Graphics;
		SDL_Surface* screen = (SDL_Surface*)Native.Int(graphics, 20);
		uint color = Module1.SDL_MapRGB(screen->format, 255, 255, 0);
		// A rectangle at (10, 20) with width 30 and height 40 has its corners at x 10 and 40 and y
		// 20 and 60.
		Module1.DrawRectangle(graphics, 10, 20, 30, 40, color);
		foreach (int[] corner in new[] { new[] { 10, 20 }, new[] { 40, 20 }, new[] { 10, 60 }, new[] { 40, 60 } })
		{
			// Each pixel is found at pixels + y * pitch + x * 4, which assumes a 4-byte pixel.
			Assert.Equal(color, *(uint*)((byte*)screen->pixels + corner[1] * screen->pitch + corner[0] * 4));
		}
	}

	[Fact]
	public void QueuedTextGivesOneGlyphACharacterAndDrawTextEmptiesIt()
	{
		Graphics* graphics = Native.Graphics;
		int font = Module1.LoadFont(graphics, Native.Text("data/font.txt"));
		// Fonts are 488-byte entries starting at Graphics+396, indexed by the number LoadFont
		// returns. A font's name is at +428 and its sprite queue is at +472.
		Font* ptr = (Font*)((byte*)graphics + 396 + font * 488);
		Assert.Equal("boxes", new string((sbyte*)ptr + 428));
		// Three of the four characters yield sprites, so the newline adds none. Each x starts at 5
		// and grows by the previous letter's width, while y stays 7.
		Module1.QueueText(graphics, font, Native.Text("A b\n"), 5, 7);
		std.bg* queue = (std.bg*)((byte*)ptr + 472);
		Assert.Equal(3U, Module1.SpriteVectorSize(queue));
		int x = 5;
		for (uint i = 0; i < 3; i++)
		{
			Assert.Equal(x, Native.Int(Module1.SpriteVectorAt(queue, i), 24));
			Assert.Equal(7, Native.Int(Module1.SpriteVectorAt(queue, i), 28));
			x += Module1.GetLetterWidth(ptr, (sbyte)"A b"[(int)i]);
		}
		Assert.Equal(16, Native.Int(Module1.SpriteVectorAt(queue, 2U), 8));
		Assert.Equal(48, Native.Int(Module1.SpriteVectorAt(queue, 2U), 12));
		Module1.DrawText(graphics);
		Assert.Equal(0U, Module1.SpriteVectorSize(queue));
	}
}
