// Stand-in for the C++ standard library types that Module1's helpers point into (std::string,
// std::vector and their bases, allocators and iterators, an output stream's sentry). Each is only
// its 32-bit native size: Module1 reads and writes the fields itself at fixed offsets.
using System.Runtime.InteropServices;
using PopSpriteEditor;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 1)] struct _Container_base0 { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] struct _Container_base12 { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] struct _Iterator_base0 { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] struct _Iterator_base12 { }

    /// <summary>std::string: characters inline below capacity 16, else a pointer at 0; size at +16, capacity at +20.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 24)] struct basic_string { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] struct _String_alloc { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] struct _String_base { }
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    struct _String_val
    {
        [StructLayout(LayoutKind.Sequential, Size = 16)] public struct _Bxty { }
    }
    [StructLayout(LayoutKind.Sequential, Size = 1)] struct allocator<T> { }

    /// <summary>An output stream; its sentry keeps the "stream is good" byte at +4.</summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    struct basic_ostream
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)] public struct sentry { }
    }

    [StructLayout(LayoutKind.Sequential, Size = 1)] struct jc { }

    // Vectors, their storage and its value: begin at +0, end at +4, capacity end at +8; their
    // iterators hold one pointer.
    [StructLayout(LayoutKind.Sequential, Size = 12)] struct vector<T> { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] struct _Vector_alloc<T> { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] struct _Vector_val<T> { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] struct _Vector_iterator<T> { }
}

/// <summary>
/// Stand-in for the C++ library functions that Module1's std:: helpers call: string append, vector
/// append, reallocation and release, and path copy. They keep the 32-bit layout those helpers read,
/// with each pointer stored as an int.
/// </summary>
internal partial class Module1
{
	internal static unsafe std.basic_string* AppendChars(std.basic_string* b, sbyte* _Ptr, uint _Count)
	{
		memmove(GrowString(b, _Count), _Ptr, _Count);
		return b;
	}

	internal static unsafe std.basic_string* AppendChars(std.basic_string* b, uint _Count, sbyte _Ch)
	{
		sbyte* end = GrowString(b, _Count);
		for (uint i = 0; i < _Count; i++)
		{
			end[i] = _Ch;
		}
		return b;
	}

	/// <summary>
	/// Makes room for _Count more characters (a new heap buffer once the capacity at +20 is passed),
	/// sets the size at +16 and the terminator, and returns where the new characters go.
	/// </summary>
	private static unsafe sbyte* GrowString(std.basic_string* b, uint _Count)
	{
		uint size = *(uint*)((byte*)b + 16);
		uint capacity = *(uint*)((byte*)b + 20);
		if (size + _Count > capacity)
		{
			uint newCapacity = (size + _Count) | 15u;
			sbyte* buffer = (sbyte*)@new(newCapacity + 1);
			memmove(buffer, GetStringData(b), size);
			if (capacity >= 16u)
			{
				FreeMemory(*(void**)b);
			}
			*(sbyte**)b = buffer;
			*(uint*)((byte*)b + 20) = newCapacity;
		}
		*(uint*)((byte*)b + 16) = size + _Count;
		sbyte* data = GetStringData(b);
		data[size + _Count] = 0;
		return data + size;
	}

	internal static unsafe EditBuffer* EmplaceEditBufferWithSpareRoom(std.vector<EditBuffer>* b, EditBuffer* e)
	{
		EditBuffer* end = (EditBuffer*)*(int*)((byte*)b + 4);
		*end = *e;
		*(int*)((byte*)b + 4) += sizeof(EditBuffer);
		return end;
	}

	internal static unsafe EditBuffer* EmplaceEditBufferCopyWithSpareRoom(std.vector<EditBuffer>* b, EditBuffer* e)
	{
		return EmplaceEditBufferWithSpareRoom(b, e);
	}

	/// <summary>
	/// Inserts e at _Where into a new buffer of twice the capacity (at least one element) and frees
	/// the old one.
	/// </summary>
	internal static unsafe EditBuffer* EmplaceEditBufferReallocating(std.vector<EditBuffer>* b, int _Where, EditBuffer* e)
	{
		byte* begin = (byte*)*(int*)b;
		byte* end = (byte*)*(int*)((byte*)b + 4);
		uint count = (uint)(end - begin) / 12u;
		uint capacity = count == 0 ? 1u : count * 2u;
		byte* buffer = (byte*)@new(capacity * 12u);
		uint before = (uint)((byte*)_Where - begin);
		memmove(buffer, begin, before);
		*(EditBuffer*)(buffer + before) = *e;
		memmove(buffer + before + 12, (byte*)_Where, (uint)(end - (byte*)_Where));
		if (begin != null)
		{
			FreeMemory(begin);
		}
		*(int*)b = (int)buffer;
		*(int*)((byte*)b + 4) = (int)(buffer + (count + 1) * 12u);
		*(int*)((byte*)b + 8) = (int)(buffer + capacity * 12u);
		return (EditBuffer*)(buffer + before);
	}

	internal static unsafe EditBuffer* EmplaceEditBufferCopyReallocating(std.vector<EditBuffer>* b, int _Where, EditBuffer* e)
	{
		return EmplaceEditBufferReallocating(b, _Where, e);
	}

	internal static unsafe void FreeEditBufferStorage(std.vector<EditBuffer>* b)
	{
		ReleaseVector((int*)b);
	}

	internal static unsafe void FreeByteStorage(std.vector<byte>* b)
	{
		ReleaseVector((int*)b);
	}

	private static unsafe void ReleaseVector(int* b)
	{
		if (b[0] != 0)
		{
			FreeMemory(b[0]);
		}
		b[0] = b[1] = b[2] = 0;
	}

	/// <summary>
	/// Copies a path (a wide string: 8 characters inline, else a heap pointer at 0; size at +16,
	/// capacity at +20), giving the copy its own heap characters.
	/// </summary>
	internal static unsafe void CopyPath(std.filesystem.PathBuffer* destination, std.filesystem.PathBuffer* source)
	{
		*destination = *source;
		uint capacity = *(uint*)((byte*)source + 20);
		if (capacity >= 8u)
		{
			uint bytes = (capacity + 1) * 2u;
			void* characters = @new(bytes);
			memmove(characters, *(void**)source, bytes);
			*(void**)destination = characters;
		}
	}
}
