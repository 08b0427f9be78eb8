/*
 * Checks the native vector assignments and the tile copy by building vectors of known contents in
 * operator-new memory and reading them back through raw offsets. NewAnimation builds the frames;
 * Rects and Animations wrap it. Firsts turns a rect vector into each rect's first int, which most
 * assertions compare. A rect vector's begin pointer sits at +4 and each Rect is 16 bytes, so rect
 * i starts at begin + 16 * i.
 */
using Xunit;

public unsafe class ContainerTests
{
	/// <summary>
	/// An animation in operator-new memory whose frames are count rects {first + i, 1, 2, 3}, in a
	/// buffer of exactly that capacity.
	/// </summary>
	private static Animation* NewAnimation(int delay, int count, int first)
	{
		// 28 bytes is the size of Animation. Its delay is the int at +0, and its frame vector at
		// +12 is allocated for exactly count rects, so callers know its capacity.
		Animation* animation = (Animation*)Module1.@new(28U);
		*(int*)animation = delay;
		Module1.AllocateRectVector((std.r*)((byte*)animation + 12), (uint)count);
		for (int i = 0; i < count; i++)
		{
			Rect rect;
			*(int*)&rect = first + i;
			*((int*)&rect + 1) = 1;
			*((int*)&rect + 2) = 2;
			*((int*)&rect + 3) = 3;
			Module1.AddFrame(animation, &rect);
		}
		return animation;
	}

	private static std.r* Rects(int count, int first)
	{
		// Only the frame vector at +12 is returned, and the animation stays allocated; for
		// example, Rects(2, 10) holds rects whose first ints are 10 and 11.
		return (std.r*)((byte*)ContainerTests.NewAnimation(0, count, first) + 12);
	}

	private static std.s* Animations(params int[] counts)
	{
		// Each count c adds an animation with delay c and c frames starting at 10 * c. So
		// Animations(2, 1) holds delays 2 and 1 with frames {20, 21} and {10}, in the vector at
		// Block+56.
		Block* block = (Block*)Module1.@new(84U);
		foreach (int count in counts)
		{
			Module1.AddAnimation(block, ContainerTests.NewAnimation(count, count, count * 10));
		}
		return (std.s*)((byte*)block + 56);
	}

	private static int[] Firsts(std.r* rects)
	{
		int[] firsts = new int[Module1.RectVectorSize(rects)];
		for (int i = 0; i < firsts.Length; i++)
		{
			firsts[i] = Native.Int((void*)Native.Int(rects, 4), i * 16);
		}
		return firsts;
	}

	[Fact]
	public void AssignRectVectorCopiesInEachCase()
	{
		std.r* two = ContainerTests.Rects(2, 10);
		std.r* shorter = ContainerTests.Rects(3, 0);
		// The shorter vector was built with capacity 3, so assigning 2 rects and then 3 must reuse
		// the buffer recorded here.
		int buffer = Native.Int(shorter, 4);
		Module1.AssignRectVector(shorter, two);
		Assert.Equal(new[] { 10, 11 }, ContainerTests.Firsts(shorter));
		Assert.Equal(buffer, Native.Int(shorter, 4));
		std.r* three = ContainerTests.Rects(3, 20);
		Module1.AssignRectVector(shorter, three);
		Assert.Equal(new[] { 20, 21, 22 }, ContainerTests.Firsts(shorter));
		Assert.Equal(buffer, Native.Int(shorter, 4));
		std.r* four = ContainerTests.Rects(4, 30);
		Module1.AssignRectVector(shorter, four);
		Assert.Equal(new[] { 30, 31, 32, 33 }, ContainerTests.Firsts(shorter));
		// Bytes 52, 56 and 60 are fields 1 to 3 of rect 3 (48 plus 4, 8 and 12). They show that
		// the fourth rect, which outgrew the capacity, came over whole.
		Assert.Equal(new[] { 1, 2, 3 }, new[] { Native.Int((void*)Native.Int(shorter, 4), 52), Native.Int((void*)Native.Int(shorter, 4), 56), Native.Int((void*)Native.Int(shorter, 4), 60) });
		Module1.AssignRectVector(shorter, ContainerTests.Rects(0, 0));
		Assert.Equal(0U, Module1.RectVectorSize(shorter));
		// Emptying the vector drops its size to 0, while the begin pointer stays non-zero.
		Assert.NotEqual(0, Native.Int(shorter, 4));
	}

	[Fact]
	public void AssignAnimationVectorCopiesTheFramesDeeply()
	{
		std.s* source = ContainerTests.Animations(2, 1);
		std.s* target = ContainerTests.Animations(3);
		Module1.AssignAnimationVector(target, source);
		Assert.Equal(2U, Module1.AnimationVectorSize(target));
		Assert.Equal(1, *(int*)Module1.AnimationVectorAt(target, 1U));
		std.r* frames = (std.r*)((byte*)Module1.AnimationVectorAt(target, 0U) + 12);
		Assert.Equal(new[] { 20, 21 }, ContainerTests.Firsts(frames));
		// The frame buffers of target and source differ, so the frames were copied rather than
		// shared.
		Assert.NotEqual(Native.Int(frames, 4), Native.Int((byte*)Module1.AnimationVectorAt(source, 0U) + 12, 4));
		Module1.AssignAnimationVector(target, ContainerTests.Animations(4));
		Assert.Equal(1U, Module1.AnimationVectorSize(target));
		Assert.Equal(new[] { 40, 41, 42, 43 }, ContainerTests.Firsts((std.r*)((byte*)Module1.AnimationVectorAt(target, 0U) + 12)));
		// Assigning a freshly allocated 16-byte vector is expected to leave the target with size
		// 0.
		Module1.AssignAnimationVector(target, (std.s*)Module1.@new(16U));
		Assert.Equal(0U, Module1.AnimationVectorSize(target));
	}

	[Fact]
	public void AssignBlockVectorAndCopyTileCopyTheBlocks()
	{
		Entity* entity = Native.ReadEntity("data/entity.txt");
		Tile* tile = (Tile*)Module1.@new(80U);
		*(int*)((byte*)entity + 32) = 3;
		Module1.CopyTile(tile, (Tile*)entity);
		Assert.Equal(1U, Module1.BlockVectorSize((std.al*)tile));
		Assert.Equal(3, Native.Int(tile, 32));
		Assert.Equal(288, Module1.GetX((Entity*)tile));
		Block* block = Module1.BlockVectorAt((std.al*)tile, 0U);
		Assert.Equal(32, Native.Int(block, 32));
		Assert.Equal(4U, Module1.AnimationVectorSize((std.s*)((byte*)block + 56)));
		// +60 is the begin pointer of the animation vector at +56, so differing values show that
		// the block's animations were copied deeply.
		Assert.NotEqual(Native.Int(block, 60), Native.Int(Module1.BlockVectorAt((std.al*)entity, 0U), 60));
		Module1.AssignBlockVector((std.al*)tile, (std.al*)Module1.@new(16U));
		Assert.Equal(0U, Module1.BlockVectorSize((std.al*)tile));
	}
}
