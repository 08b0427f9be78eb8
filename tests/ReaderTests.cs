/*
 * Reads the sample entity and level files and checks the blocks, animations, frames and tiles they
 * produce. It then drives UpdateAnimation by writing the block's time stamp directly. A block's
 * +24 mirrors the entity's X, its animations are the vector at +56, and an animation's frames are
 * the vector at +12.
 */
using Xunit;

public unsafe class ReaderTests
{
	[Fact]
	public void TheSampleEntityReadsIntoBlocksAnimationsAndFrames()
	{
		Entity* entity = Native.ReadEntity("data/entity.txt");
		Assert.Equal(new[] { 288, 224, 32, 32 }, new[] { Module1.GetX(entity), Module1.GetY(entity), Module1.GetWidth(entity), Module1.GetHeight(entity) });
		Assert.Equal(1U, Module1.BlockVectorSize((std.al*)entity));
		Block* block = Module1.BlockVectorAt((std.al*)entity, 0U);
		Assert.Equal(288, Native.Int(block, 24));
		std.s* animations = (std.s*)((byte*)block + 56);
		Assert.Equal(4U, Module1.AnimationVectorSize(animations));
		Animation* animation = Module1.AnimationVectorAt(animations, 3U);
		Assert.Equal(150, *(int*)animation);
		std.r* frames = (std.r*)((byte*)animation + 12);
		Assert.Equal(2U, Module1.RectVectorSize(frames));
		// Bytes 16 to 28 of the frame buffer are the four ints of the second frame.
		Assert.Equal(new[] { 224, 0, 32, 32 }, new[] { Native.Int((void*)Native.Int(frames, 4), 16), Native.Int((void*)Native.Int(frames, 4), 20), Native.Int((void*)Native.Int(frames, 4), 24), Native.Int((void*)Native.Int(frames, 4), 28) });
		Assert.Equal(32, Native.Int(block, 16));
	}

	[Fact]
	public void TheSampleLevelReadsIntoTilesWithTypesAndPlaces()
	{
		Level* level = Native.ReadLevel("data/level.txt");
		Assert.Equal(640, Module1.GetLevelWidth(level));
		Assert.Equal(480, Module1.GetLevelHeight(level));
		// 300 tiles at 20 a row give 15 rows, and at 32 pixels a tile that is the reported 640 by
		// 480.
		Assert.Equal(300, Native.Int(level, 4));
		Tile* tiles = (Tile*)Native.Int(level, 0);
		// Tiles are indexed row * 20 + column, so row 5, column 6 lies at (6 * 32, 5 * 32) = (192,
		// 160).
		Tile* wall = tiles + 5 * 20 + 6;
		Assert.Equal(1, Module1.GetTileType(wall));
		Assert.Equal(new[] { 192, 160, 32, 32 }, new[] { Module1.GetX((Entity*)wall), Module1.GetY((Entity*)wall), Module1.GetWidth((Entity*)wall), Module1.GetHeight((Entity*)wall) });
		Assert.Equal(0, Module1.GetTileType(tiles + 21));
		Tile* grass = tiles + 12 * 20 + 2;
		Assert.Equal(2, Native.Int(grass, 60));
		Assert.Equal(0, Module1.GetTileType(grass));
		// The int at +28 of the grass block is 384, which is 12 * 32 and matches row 12.
		Assert.Equal(64, Native.Int(Module1.BlockVectorAt((std.al*)grass, 0U), 8));
		Assert.Equal(384, Native.Int(Module1.BlockVectorAt((std.al*)grass, 0U), 28));
	}

	[Fact]
	public void AMissingFileReadsNothing()
	{
		// A missing file gives an entity with no blocks and a level with a tile count of 0.
		Assert.Equal(0U, Module1.BlockVectorSize((std.al*)Native.ReadEntity("data/missing.txt")));
		Assert.Equal(0, Native.Int(Native.ReadLevel("data/missing.txt"), 4));
	}

	[Fact]
	public void TheAnimationStepsWrapsAndSwitches()
	{
		Entity* entity = Native.ReadEntity("data/entity.txt");
		Block* block = Module1.BlockVectorAt((std.al*)entity, 0U);
		int[] stamps = { 100, 160, 320, 400 };
		int[] sourceX = { 0, 32, 0, 0 };
		for (int i = 0; i < stamps.Length; i++)
		{
			*(int*)block = stamps[i];
			Module1.UpdateAnimation(entity, 1);
			Assert.Equal(sourceX[i], Native.Int(block, 8));
		}
		*(int*)((byte*)entity + 32) = 2;
		*(int*)block = 500;
		Module1.UpdateAnimation(entity, 1);
		Assert.Equal(2, Native.Int(block, 72));
		Assert.Equal(128, Native.Int(block, 8));
		*(int*)block = 650;
		Module1.UpdateAnimation(entity, 1);
		Assert.Equal(160, Native.Int(block, 8));
	}
}
