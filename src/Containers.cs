using System.Runtime.InteropServices;

/// <summary>
/// The members of the vector instantiations that Module1 calls. A vector keeps its begin, end and
/// capacity at +4, +8 and +12; its elements lie in memory from the runtime's operator new.
/// </summary>
internal unsafe partial class Module1
{
	internal static unsafe Animation* AnimationVectorAt(std.s* _this, uint _Pos)
	{
		return (Animation*)(*(int*)((byte*)_this + 4) + (int)_Pos * 28);
	}

	internal static unsafe Block* BlockVectorAt(std.al* _this, uint _Pos)
	{
		return (Block*)(*(int*)((byte*)_this + 4) + (int)_Pos * 84);
	}

	internal static unsafe Sprite* SpriteVectorAt(std.bg* _this, uint _Pos)
	{
		return (Sprite*)(*(int*)((byte*)_this + 4) + (int)_Pos * 48);
	}

	internal static unsafe Animation* AllocateAnimations(std.u* _this, uint _Count)
	{
		return (Animation*)Module1.@new(_Count * 28U);
	}

	internal static unsafe Rect* AllocateRects(std.z* _this, uint _Count)
	{
		return (Rect*)Module1.@new(_Count * 16U);
	}

	internal static unsafe Block* AllocateBlocks(std.am* _this, uint _Count)
	{
		return (Block*)Module1.@new(_Count * 84U);
	}

	internal static unsafe Sprite* AllocateSprites(std.bh* _this, uint _Count)
	{
		return (Sprite*)Module1.@new(_Count * 48U);
	}

	/// <summary>
	/// A C++ exception that reaches managed code surfaces as an SEHException.
	/// </summary>
	internal static void ThrowVectorTooLong()
	{
		throw new SEHException("vector<T> too long");
	}

	internal static void ThrowRectVectorTooLong()
	{
		Module1.ThrowVectorTooLong();
	}

	internal static void ThrowBlockVectorTooLong()
	{
		Module1.ThrowVectorTooLong();
	}

	internal static void ThrowSpriteVectorTooLong()
	{
		Module1.ThrowVectorTooLong();
	}

	internal static unsafe Rect* CopyRects(Rect* _First, Rect* _Last, Rect* _Dest)
	{
		for (; _First != _Last; _First++, _Dest++)
		{
			*_Dest = *_First;
		}
		return _Dest;
	}

	internal static unsafe Sprite* CopySprites(Sprite* _First, Sprite* _Last, Sprite* _Dest)
	{
		for (; _First != _Last; _First++, _Dest++)
		{
			*_Dest = *_First;
		}
		return _Dest;
	}

	/// <summary>
	/// Assigns the Sprite part and the two ints after it, then the animations, then the current
	/// animation and the offset.
	/// </summary>
	internal static unsafe Block* CopyBlocks(Block* _First, Block* _Last, Block* _Dest)
	{
		for (; _First != _Last; _First++, _Dest++)
		{
			for (int i = 0; i < 56; i += 4)
			{
				*(int*)((byte*)_Dest + i) = *(int*)((byte*)_First + i);
			}
			Module1.AssignAnimationVector((std.s*)((byte*)_Dest + 56), (std.s*)((byte*)_First + 56));
			for (int i = 72; i < 84; i += 4)
			{
				*(int*)((byte*)_Dest + i) = *(int*)((byte*)_First + i);
			}
		}
		return _Dest;
	}

	internal static unsafe Rect* UninitializedCopyRects(std.r* _this, Rect* _First, Rect* _Last, Rect* _Dest)
	{
		return Module1.CopyRects(_First, _Last, _Dest);
	}

	internal static unsafe Sprite* UninitializedCopySprites(std.bg* _this, Sprite* _First, Sprite* _Last, Sprite* _Dest)
	{
		return Module1.CopySprites(_First, _Last, _Dest);
	}

	internal static unsafe Animation* UninitializedCopyAnimations(std.s* _this, Animation* _First, Animation* _Last, Animation* _Dest)
	{
		for (; _First != _Last; _First++, _Dest++)
		{
			Module1.ConstructAnimation((std.u*)_this, _Dest, _First);
		}
		return _Dest;
	}

	internal static unsafe Block* UninitializedCopyBlocks(std.al* _this, Block* _First, Block* _Last, Block* _Dest)
	{
		for (; _First != _Last; _First++, _Dest++)
		{
			Module1.ConstructBlock((std.am*)_this, _Dest, _First);
		}
		return _Dest;
	}

	/// <summary>
	/// Copy-constructs into raw storage: an empty vector is assigned the source.
	/// </summary>
	internal static unsafe std.r* ConstructRectVectorCopy(std.r* _this, std.r* _Right)
	{
		*(int*)((byte*)_this + 4) = 0;
		*(int*)((byte*)_this + 8) = 0;
		*(int*)((byte*)_this + 12) = 0;
		return Module1.AssignRectVector(_this, _Right);
	}

	internal static unsafe Block* ConstructBlockCopy(Block* _this, Block* _Right)
	{
		*(int*)((byte*)_this + 60) = 0;
		*(int*)((byte*)_this + 64) = 0;
		*(int*)((byte*)_this + 68) = 0;
		Module1.CopyBlocks(_Right, _Right + 1, _this);
		return _this;
	}

	/// <summary>
	/// Assigns the blocks, then the eleven ints from the velocity at +16 to +56.
	/// </summary>
	internal static unsafe Entity* AssignEntity(Entity* _this, Entity* _Right)
	{
		Module1.AssignBlockVector((std.al*)_this, (std.al*)_Right);
		for (int i = 16; i < 60; i += 4)
		{
			*(int*)((byte*)_this + i) = *(int*)((byte*)_Right + i);
		}
		return _this;
	}

	internal static unsafe void ClearRectVector(std.r* _this)
	{
		*(int*)((byte*)_this + 8) = *(int*)((byte*)_this + 4);
	}

	internal static unsafe void ClearAnimationVector(std.s* _this)
	{
		Module1.DestroyAnimationRange(_this, (Animation*)(*(int*)((byte*)_this + 4)), (Animation*)(*(int*)((byte*)_this + 8)));
		*(int*)((byte*)_this + 8) = *(int*)((byte*)_this + 4);
	}

	internal static unsafe void ClearBlockVector(std.al* _this)
	{
		Module1.DestroyBlockRange(_this, (Block*)(*(int*)((byte*)_this + 4)), (Block*)(*(int*)((byte*)_this + 8)));
		*(int*)((byte*)_this + 8) = *(int*)((byte*)_this + 4);
	}

	internal static unsafe void ClearSpriteVector(std.bg* _this)
	{
		*(int*)((byte*)_this + 8) = *(int*)((byte*)_this + 4);
	}

	internal static unsafe void TidyKeyVector(std.bv* _this)
	{
		uint num = (uint)(*(int*)((byte*)_this + 4));
		if (num != 0U)
		{
			Module1.delete((void*)num);
		}
		*(int*)((byte*)_this + 4) = 0;
		*(int*)((byte*)_this + 8) = 0;
		*(int*)((byte*)_this + 12) = 0;
	}

	/// <summary>
	/// push_back's first half: makes room for one element at the end and returns its slot, where
	/// the caller constructs the copy (an UninitializedCopy member). A full buffer grows to twice
	/// its size plus one; no element points back at itself, so they move over as plain bytes.
	/// </summary>
	internal static unsafe byte* PushBackSlot(void* _this, int size)
	{
		int first = *(int*)((byte*)_this + 4);
		int last = *(int*)((byte*)_this + 8);
		if (last == *(int*)((byte*)_this + 12))
		{
			int count = (last - first) / size;
			byte* buffer = (byte*)Module1.@new((uint)((count * 2 + 1) * size));
			for (int i = 0; i < last - first; i++)
			{
				buffer[i] = *(byte*)(first + i);
			}
			if (first != 0)
			{
				Module1.delete((void*)first);
			}
			*(int*)((byte*)_this + 4) = (int)buffer;
			*(int*)((byte*)_this + 12) = (int)buffer + (count * 2 + 1) * size;
			last = (int)buffer + count * size;
		}
		*(int*)((byte*)_this + 8) = last + size;
		return (byte*)last;
	}
}
