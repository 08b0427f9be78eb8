/// <summary>
/// The animation step, and the readers of entity and level files. The files hold
/// whitespace-separated words and ints; each word labels the ints after it.
/// </summary>
internal unsafe partial class Module1
{
	/// <summary>
	/// Switches to the wanted animation (+4) at its first frame, which then shows for a whole
	/// delay; moves the current one's frame (Animation+8) on by the count given once its delay in
	/// ticks (Animation+0) has passed since its last step (Animation+4), against the stamp that
	/// DrawSprite leaves at +0; then cuts that frame into the source rectangle.
	/// </summary>
	internal static unsafe void StepAnimation(AnimatedSprite* _this, int update)
	{
		std.s* animations = (std.s*)((byte*)_this + 56);
		if (*(int*)((byte*)_this + 4) != *(int*)((byte*)_this + 72))
		{
			*(int*)((byte*)_this + 72) = *(int*)((byte*)_this + 4);
			Module1.SetFrame(_this, 0);
			*(int*)((byte*)Module1.AnimationVectorAt(animations, (uint)(*(int*)((byte*)_this + 72))) + 4) = *(int*)_this;
		}
		Animation* animation = Module1.AnimationVectorAt(animations, (uint)(*(int*)((byte*)_this + 72)));
		std.r* frames = (std.r*)((byte*)animation + 12);
		if (*(int*)_this - *(int*)((byte*)animation + 4) >= *(int*)animation)
		{
			*(int*)((byte*)animation + 8) = (*(int*)((byte*)animation + 8) + update) % (int)Module1.RectVectorSize(frames);
			*(int*)((byte*)animation + 4) = *(int*)_this;
		}
		Rect* frame = (Rect*)(*(int*)((byte*)frames + 4)) + *(int*)((byte*)animation + 8);
		*(Rect*)((byte*)_this + 8) = *frame;
	}

	/// <summary>
	/// Reads "block" with its offset and size, then "animations" with their count, each as
	/// "animation" with its delay and "frames" with their count and rectangles; returns the block
	/// in operator-new memory.
	/// </summary>
	internal static unsafe Block* ReadBlock(std.istream* stream, std.basic_string* word)
	{
		Block* block = (Block*)Module1.@new(84U);
		int animations = 0;
		Module1.ReadString(stream, word);
		Module1.ReadInt(stream, (int*)((byte*)block + 76));
		Module1.ReadInt(stream, (int*)((byte*)block + 80));
		Module1.ReadInt(stream, (int*)((byte*)block + 32));
		Module1.ReadInt(stream, (int*)((byte*)block + 36));
		Module1.ReadString(stream, word);
		Module1.ReadInt(stream, &animations);
		for (int i = 0; i < animations; i++)
		{
			Animation* animation = (Animation*)Module1.@new(28U);
			int frames = 0;
			Module1.ReadString(stream, word);
			Module1.ReadInt(stream, (int*)animation);
			Module1.ReadString(stream, word);
			Module1.ReadInt(stream, &frames);
			for (int j = 0; j < frames; j++)
			{
				Rect frame;
				Module1.ReadInt(stream, (int*)&frame);
				Module1.ReadInt(stream, (int*)&frame + 1);
				Module1.ReadInt(stream, (int*)&frame + 2);
				Module1.ReadInt(stream, (int*)&frame + 3);
				Module1.AddFrame(animation, &frame);
			}
			Module1.AddAnimation(block, animation);
		}
		return block;
	}

	internal static unsafe void AddFrame(Animation* _this, Rect* frame)
	{
		std.r* rects = (std.r*)((byte*)_this + 12);
		Module1.UninitializedCopyRects(rects, frame, frame + 1, (Rect*)Module1.PushBackSlot(rects, 16));
	}

	/// <summary>
	/// AddAnimation and AddBlock append a copy and free the one they are given.
	/// </summary>
	internal static unsafe void AddAnimation(Block* _this, Animation* animation)
	{
		std.s* list = (std.s*)((byte*)_this + 56);
		Module1.UninitializedCopyAnimations(list, animation, animation + 1, (Animation*)Module1.PushBackSlot(list, 28));
		Module1.DestroyAnimationFrames(animation);
		Module1.delete(animation);
	}

	internal static unsafe void AddBlock(Entity* _this, Block* block)
	{
		Module1.UninitializedCopyBlocks((std.al*)_this, block, block + 1, (Block*)Module1.PushBackSlot(_this, 84));
		Module1.DestroyBlock(block);
		Module1.delete(block);
	}

	/// <summary>
	/// Reads the entity file that the reader names: "entity" with x, y, width and height, then
	/// "blocks" with their count, each as ReadBlock reads it. A file that does not open gives an
	/// entity with nothing read.
	/// </summary>
	internal static unsafe Entity* ReadEntity(EntityReader* _this)
	{
		Entity* entity = (Entity*)Module1.@new(60U);
		std.ifstream stream;
		if (Module1.OpenFile(&stream, Module1.GetStringData((std.basic_string*)_this)))
		{
			std.istream* input = (std.istream*)(&stream);
			std.basic_string word;
			Module1.ConstructString(&word);
			int blocks = 0;
			Module1.ReadString(input, &word);
			for (int i = 40; i < 56; i += 4)
			{
				Module1.ReadInt(input, (int*)((byte*)entity + i));
			}
			Module1.ReadString(input, &word);
			Module1.ReadInt(input, &blocks);
			for (int i = 0; i < blocks; i++)
			{
				Module1.AddBlock(entity, Module1.ReadBlock(input, &word));
			}
			Module1.DestroyString(&word);
			Module1.CloseFile(&stream);
		}
		Module1.DestroyFileStream(&stream);
		Module1.Move(entity, 0, 0);
		Module1.UpdateAnimation(entity, 0);
		return entity;
	}

	/// <summary>
	/// Reads the level file that the reader names: "columns", "rows", "tile" with the tile width
	/// and height, and "types" with their count and the type of each tile index (1 is solid);
	/// then one tile index a cell, row by row. Each tile is cut from its index's cell of a sheet
	/// laid out in a row. The Level holds its tiles at +0 and their count at +4. A file that does
	/// not open gives a level with nothing read.
	/// </summary>
	internal static unsafe Level* ReadLevel(TileReader* _this)
	{
		Level* level = (Level*)Module1.@new(48U);
		std.ifstream stream;
		if (Module1.OpenFile(&stream, Module1.GetStringData((std.basic_string*)_this)))
		{
			std.istream* input = (std.istream*)(&stream);
			std.basic_string word;
			Module1.ConstructString(&word);
			int columns = 0;
			int rows = 0;
			int width = 0;
			int height = 0;
			int types = 0;
			Module1.ReadString(input, &word);
			Module1.ReadInt(input, &columns);
			Module1.ReadString(input, &word);
			Module1.ReadInt(input, &rows);
			Module1.ReadString(input, &word);
			Module1.ReadInt(input, &width);
			Module1.ReadInt(input, &height);
			Module1.ReadString(input, &word);
			Module1.ReadInt(input, &types);
			// One tile of each index, copied into the cells that hold it.
			Tile* kinds = (Tile*)Module1.@new((uint)(types * 80));
			for (int i = 0; i < types; i++)
			{
				Module1.ReadInt(input, (int*)((byte*)(kinds + i) + 64));
				Module1.SetTileIndex(kinds + i, i);
				Block* block = (Block*)Module1.@new(84U);
				*(int*)((byte*)block + 32) = width;
				*(int*)((byte*)block + 36) = height;
				Animation* animation = (Animation*)Module1.@new(28U);
				Rect frame;
				*(int*)&frame = i * width;
				*((int*)&frame + 1) = 0;
				*((int*)&frame + 2) = width;
				*((int*)&frame + 3) = height;
				Module1.AddFrame(animation, &frame);
				Module1.AddAnimation(block, animation);
				Module1.AddBlock((Entity*)(kinds + i), block);
			}
			Tile* tiles = (Tile*)Module1.@new((uint)(columns * rows * 80));
			for (int i = 0; i < columns * rows; i++)
			{
				int index = 0;
				Module1.ReadInt(input, &index);
				Module1.CopyTile(tiles + i, kinds + index);
				*(int*)((byte*)(tiles + i) + 40) = i % columns * width;
				*(int*)((byte*)(tiles + i) + 44) = i / columns * height;
				*(int*)((byte*)(tiles + i) + 48) = width;
				Module1.SetHeight((Entity*)(tiles + i), height);
				Module1.UpdateAnimation((Entity*)(tiles + i), 0);
			}
			for (int i = 0; i < types; i++)
			{
				Module1.DestroyTile(kinds + i);
			}
			Module1.delete(kinds);
			*(int*)level = (int)tiles;
			*(int*)((byte*)level + 4) = columns * rows;
			*(int*)((byte*)level + 40) = columns * width;
			*(int*)((byte*)level + 44) = rows * height;
			Module1.DestroyString(&word);
			Module1.CloseFile(&stream);
		}
		Module1.DestroyFileStream(&stream);
		return level;
	}
}
