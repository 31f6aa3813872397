/*
 * Static helpers that let the rest of the program work on native-layout memory by reading and
 * writing fixed byte offsets. Bitmap code fills and byte-swaps BMP file and info headers, converts
 * resolution between pixels per metre and DPI, and copies clipped pixel rectangles between images.
 * Strings and vectors are handled as raw words: a string keeps short text inline and longer text
 * behind a pointer, and a vector is three pointers (begin, end, capacity end) stored as 32-bit
 * ints. Managed objects such as bitmaps, tooltips and strings are held in native structs through
 * GCHandles. Each handle must be created by an Init or Copy helper before it is read or set, and
 * it stays allocated until the matching Free helper runs.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using PopSpriteEditor;

#pragma warning disable CS1591

internal partial class Module1
{
	/// <summary>
	/// Returns the given address unchanged and allocates nothing, so the caller must supply storage
	/// of at least the needed size.
	/// </summary>
	internal static unsafe void* PlacementNew(uint _Size, void* _Where)
	{
		return _Where;
	}

	/// <summary>
	/// Hands the pointer to the runtime's destroy routine. Call it once per exception_ptr that was
	/// created or assigned.
	/// </summary>
	internal static unsafe void DestroyExceptionPtr(std.exception_ptr* b)
	{
		__ExceptionPtrDestroy(b);
	}

	[SpecialName]
	internal static unsafe std.exception_ptr* AssignExceptionPtr(std.exception_ptr* b, std.exception_ptr* _Rhs)
	{
		// The runtime routine performs the copy. Returning b lets assignments chain in the same
		// way the operator form does.
		__ExceptionPtrCopy(b, _Rhs);
		return b;
	}

	internal static int GetIntMax()
	{
		return int.MaxValue;
	}

	/// <summary>
	/// Counts the bytes before the first zero byte. For the bytes 'a','b',0 the pointer stops at
	/// index 2, so the result is 2. An empty string returns 0 without stepping, and the input must
	/// be zero-terminated.
	/// </summary>
	internal static unsafe uint GetStringLength(sbyte* _First)
	{
		sbyte* ptr = _First;
		if (*_First != 0)
		{
			do
			{
				ptr++;
			}
			while (*ptr != 0);
		}
		return (uint)(ptr - _First);
	}

	internal static unsafe void CopyChar(sbyte* _Left, sbyte* _Right)
	{
		*_Left = *_Right;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreIntsEqual(int* _Left, int* _Right)
	{
		// Compares the pointed-to values rather than the addresses.
		return *_Left == *_Right;
	}

	internal static int GetNegativeOne()
	{
		return -1;
	}

	internal static unsafe void ReleaseContainerBase(std._Container_base0* b)
	{
	}

	[SpecialName]
	internal static unsafe std._Container_base12* InitContainerHeader(std._Container_base12* b, std._Container_base12* _Right)
	{
		*(int*)b = 0;
		return b;
	}

	internal static unsafe void CopyIteratorHeader(std._Iterator_base12* b, std._Container_base12* _Parent)
	{
		// With a null parent the iterator's first word is left as it was.
		if (_Parent != null)
		{
			*(int*)b = *(int*)_Parent;
		}
	}

	internal static uint ToCount(uint _Count)
	{
		return _Count;
	}

	internal static unsafe void* AllocateBytes(uint _Bytes)
	{
		return @new(_Bytes);
	}

	internal static int IntSquare(int number)
	{
		// No overflow check is made. In the default unchecked context a large input such as 50000
		// wraps instead of throwing.
		return number * number;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsBigEndian()
	{
		// Reports little-endian unconditionally. Byte swapping happens only where a caller chooses
		// to call the Flip helpers.
		return false;
	}

	internal static ushort FlipWORD(ushort @in)
	{
		// Swaps the two bytes. For 0x1234, shifting left by 8 and truncating to 16 bits gives
		// 0x3400, shifting right gives 0x12, and OR-ing them gives 0x3412.
		return (ushort)((ushort)(@in << 8) | (@in >> 8));
	}

	internal static uint FlipDWORD(uint @in)
	{
		// Reverses all four bytes. For 0xAABBCCDD, the left half gives (0xCC00 | 0xCCDD0000) << 8
		// = 0xDDCC0000 after 32-bit truncation. The right half gives (0xBB0000 | 0xAABB) >> 8 =
		// 0xBBAA. Together they give 0xDDCCBBAA.
		return ((@in & 0xFF00) | (@in << 16)) << 8 | ((@in & 0xFF0000) | (@in >> 16)) >> 8;
	}

	internal static void SetEasyBMPwarningsOff()
	{
		// These three helpers share the global EasyBMPwarnings flag.
		EasyBMPwarnings = false;
	}

	internal static void SetEasyBMPwarningsOn()
	{
		EasyBMPwarnings = true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool GetEasyBMPwarningState()
	{
		return EasyBMPwarnings;
	}

	internal static int IntPow(int @base, int exponent)
	{
		// A zero or negative exponent skips the loop and yields 1. Otherwise base is multiplied in
		// exponent times, so IntPow(3,4) = 81. Overflow wraps silently.
		int result = 1;
		int num;
		if (0 < exponent)
		{
			num = exponent;
			do
			{
				result = result * @base;
				num = num - 1;
			}
			while (num != 0);
		}
		return result;
	}

	/// <summary>
	/// Stores 0x4D42 at offset 0, which is the ASCII "BM" signature in little-endian order, and
	/// clears the two reserved words at 8 and 10. The size at 4 and the data offset at 12 are left
	/// for the caller to fill.
	/// </summary>
	internal static unsafe BitmapFileHeader* InitBitmapFileHeader(BitmapFileHeader* b)
	{
		*(short*)b = 0x4D42;
		*(short*)((byte*)b + 8) = 0;
		*(short*)((byte*)b + 10) = 0;
		return b;
	}

	internal static unsafe void FlipBitmapFileHeader(BitmapFileHeader* b)
	{
		// Swaps every field in place: the type word at 0, the size at 4, the reserved words at 8
		// and 10, and the offset at 12. Bytes 2 and 3 are never touched, so the in-memory layout
		// has a gap after the type word. Calling the method twice restores the original values.
		ushort type = *(ushort*)b;
		*(ushort*)b = (ushort)((ushort)(type << 8) | (type >> 8));
		uint size = *(uint*)((byte*)b + 4);
		*(uint*)((byte*)b + 4) = ((size & 0xFF0000) | (size >> 16)) >> 8 | ((size & 0xFF00) | (size << 16)) << 8;
		ushort reserved1 = *(ushort*)((byte*)b + 8);
		*(ushort*)((byte*)b + 8) = (ushort)((ushort)(reserved1 << 8) | (reserved1 >> 8));
		ushort reserved2 = *(ushort*)((byte*)b + 10);
		*(ushort*)((byte*)b + 10) = (ushort)((ushort)(reserved2 << 8) | (reserved2 >> 8));
		uint offset = *(uint*)((byte*)b + 12);
		*(uint*)((byte*)b + 12) = ((offset & 0xFF0000) | (offset >> 16)) >> 8 | ((offset & 0xFF00) | (offset << 16)) << 8;
	}

	/// <summary>
	/// Sets planes at 12 to 1 and compression at 16 to 0. Both pixels-per-metre fields at 24 and 28
	/// get 3780, which GetHorizontalDpi turns into 96 (3780 / 39.37 ≈ 96.01, truncated). The colour
	/// counts at 32 and 36 are cleared. Header size, width, height, bit count and image size are
	/// not written here.
	/// </summary>
	internal static unsafe BitmapInfoHeader* InitBitmapInfoHeader(BitmapInfoHeader* b)
	{
		*(short*)((byte*)b + 12) = 1;
		*(int*)((byte*)b + 16) = 0;
		*(int*)((byte*)b + 24) = 3780;
		*(int*)((byte*)b + 28) = 3780;
		*(int*)((byte*)b + 32) = 0;
		*(int*)((byte*)b + 36) = 0;
		return b;
	}

	internal static unsafe void FlipBitmapInfoHeader(BitmapInfoHeader* b)
	{
		// Swaps the 32-bit fields at 0, 4, 8, 16, 20, 24, 28, 32 and 36, and the 16-bit planes and
		// bit count at 12 and 14. These offsets match those written by InitBitmapInfoHeader.
		uint headerSize = *(uint*)b;
		*(uint*)b = ((headerSize & 0xFF0000) | (headerSize >> 16)) >> 8 | ((headerSize & 0xFF00) | (headerSize << 16)) << 8;
		uint width = *(uint*)((byte*)b + 4);
		*(uint*)((byte*)b + 4) = ((width & 0xFF0000) | (width >> 16)) >> 8 | ((width & 0xFF00) | (width << 16)) << 8;
		uint height = *(uint*)((byte*)b + 8);
		*(uint*)((byte*)b + 8) = ((height & 0xFF0000) | (height >> 16)) >> 8 | ((height & 0xFF00) | (height << 16)) << 8;
		ushort planes = *(ushort*)((byte*)b + 12);
		*(ushort*)((byte*)b + 12) = (ushort)((ushort)(planes << 8) | (planes >> 8));
		ushort bitCount = *(ushort*)((byte*)b + 14);
		*(ushort*)((byte*)b + 14) = (ushort)((ushort)(bitCount << 8) | (bitCount >> 8));
		uint compression = *(uint*)((byte*)b + 16);
		*(uint*)((byte*)b + 16) = ((compression & 0xFF0000) | (compression >> 16)) >> 8 | ((compression & 0xFF00) | (compression << 16)) << 8;
		uint imageSize = *(uint*)((byte*)b + 20);
		*(uint*)((byte*)b + 20) = ((imageSize & 0xFF0000) | (imageSize >> 16)) >> 8 | ((imageSize & 0xFF00) | (imageSize << 16)) << 8;
		uint xPixelsPerMeter = *(uint*)((byte*)b + 24);
		*(uint*)((byte*)b + 24) = ((xPixelsPerMeter & 0xFF0000) | (xPixelsPerMeter >> 16)) >> 8 | ((xPixelsPerMeter & 0xFF00) | (xPixelsPerMeter << 16)) << 8;
		uint yPixelsPerMeter = *(uint*)((byte*)b + 28);
		*(uint*)((byte*)b + 28) = ((yPixelsPerMeter & 0xFF0000) | (yPixelsPerMeter >> 16)) >> 8 | ((yPixelsPerMeter & 0xFF00) | (yPixelsPerMeter << 16)) << 8;
		uint colorsUsed = *(uint*)((byte*)b + 32);
		*(uint*)((byte*)b + 32) = ((colorsUsed & 0xFF0000) | (colorsUsed >> 16)) >> 8 | ((colorsUsed & 0xFF00) | (colorsUsed << 16)) << 8;
		uint colorsImportant = *(uint*)((byte*)b + 36);
		*(uint*)((byte*)b + 36) = ((colorsImportant & 0xFF0000) | (colorsImportant >> 16)) >> 8 | ((colorsImportant & 0xFF00) | (colorsImportant << 16)) << 8;
	}

	/// <summary>
	/// The three getters read a BMP's first three ints in a fixed order: bit depth at offset 0,
	/// width at 4 and height at 8.
	/// </summary>
	internal static unsafe int GetBitDepth(BMP* b)
	{
		return *(int*)b;
	}

	internal static unsafe int GetHeight(BMP* b)
	{
		return *(int*)((byte*)b + 8);
	}

	internal static unsafe int GetWidth(BMP* b)
	{
		return *(int*)((byte*)b + 4);
	}

	internal static unsafe int GetColorCount(BMP* b)
	{
		// Computes 2 to the power of the bit depth: 1 gives 2, 8 gives 256 and 24 gives 16777216.
		// A depth of 0 or below returns 1.
		int count = 1;
		int bitDepth = *(int*)b;
		if (0 < bitDepth)
		{
			uint remaining = (uint)bitDepth;
			do
			{
				count = count * 2;
				remaining = remaining - 1u;
			}
			while (remaining != 0);
		}
		int result = count;
		// A 32-bit depth does not use the loop result. It is recomputed as 2^24, so 32 and 24
		// report the same 16777216 colours.
		if (bitDepth == 32)
		{
			int fullCount = 1;
			uint bits = 24u;
			do
			{
				fullCount = fullCount * 2;
				bits = bits - 1u;
			}
			while (bits != 0);
			result = fullCount;
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SafeFread(sbyte* buffer, int size, int number, _iobuf* fp)
	{
		// Returns false at end of file without reading. Otherwise fread must deliver at least
		// number items of size bytes each, so buffer must hold size*number bytes. A short read
		// also returns false.
		if (feof(fp) != 0)
		{
			return false;
		}
		return (int)fread(buffer, (uint)size, (uint)number, fp) >= number;
	}

	/// <summary>
	/// Converts dots per inch to pixels per metre by multiplying by 39.37007874015748 inches per
	/// metre and truncating. For example, 72 DPI becomes 2834 (from 2834.6). Horizontal goes to
	/// offset 20 and vertical to 24.
	/// </summary>
	internal static unsafe void SetDpi(BMP* b, int HorizontalDPI, int VerticalDPI)
	{
		*(int*)((byte*)b + 20) = (int)((double)HorizontalDPI * 39.37007874015748);
		*(int*)((byte*)b + 24) = (int)((double)VerticalDPI * 39.37007874015748);
	}

	internal static unsafe int GetVerticalDpi(BMP* b)
	{
		// A stored zero is replaced with 3780 in the BMP itself before converting, so this getter
		// can modify the image. With 3780 the result is 96.
		if (*(int*)((byte*)b + 24) == 0)
		{
			*(int*)((byte*)b + 24) = 3780;
		}
		return (int)((double)(*(int*)((byte*)b + 24)) / 39.37007874015748);
	}

	internal static unsafe int GetHorizontalDpi(BMP* b)
	{
		// Same as the vertical case but for offset 20: a zero is written back as 3780 and reported
		// as 96 DPI.
		if (*(int*)((byte*)b + 20) == 0)
		{
			*(int*)((byte*)b + 20) = 3780;
		}
		return (int)((double)(*(int*)((byte*)b + 20)) / 39.37007874015748);
	}

	internal static unsafe void RangedPixelToPixelCopyTransparent(BMP* From, int FromL, int FromR, int FromB, int FromT, BMP* To, int ToX, int ToY, RGBApixel* Transparent)
	{
		// The source rectangle is inclusive on all sides. Top and bottom are swapped if they were
		// given the other way round.
		if (FromB < FromT)
		{
			int temp = FromT;
			FromT = FromB;
			FromB = temp;
		}
		int fromWidth = *(int*)((byte*)From + 4);
		// Clips the source rectangle to the source image: right and bottom at most size minus 1,
		// left and top at least 0.
		if (FromR >= fromWidth)
		{
			FromR = fromWidth - 1;
		}
		FromL = ((FromL < 0) ? 0 : FromL);
		int fromHeight = *(int*)((byte*)From + 8);
		if (FromB >= fromHeight)
		{
			FromB = fromHeight - 1;
		}
		FromT = ((FromT < 0) ? 0 : FromT);
		int toWidth = *(int*)((byte*)To + 4);
		// Next, the right and bottom edges are shrunk so the copy fits in the destination starting
		// at ToX, ToY. For example, with a 100-wide source, FromL=-5, FromR=200, a 40-wide
		// destination and ToX=10, FromL becomes 0 and FromR becomes 99, then 0+30-1=29. Source
		// columns 0..29 land at destination columns 10..39.
		if (FromR - FromL + ToX >= toWidth)
		{
			FromR = FromL + (toWidth - ToX) - 1;
		}
		int toHeight = *(int*)((byte*)To + 8);
		if (FromB - FromT + ToY >= toHeight)
		{
			FromB = FromT + (toHeight - ToY) - 1;
		}
		int y = FromT;
		// If clipping leaves an empty range, the outer or inner check skips the loops and nothing
		// is copied.
		if (FromT <= FromB)
		{
			// Fixed offsets map each source coordinate to its destination coordinate, so source
			// (x, y) goes to (x + ToX - FromL, y + ToY - FromT).
			int yOffset = ToY - FromT;
			do
			{
				int x = FromL;
				if (FromL <= FromR)
				{
					int targetY = y + yOffset;
					int xOffset = ToX - FromL;
					do
					{
						// Each pixel goes through PixelToPixelCopyTransparent together with the
						// Transparent colour.
						PixelToPixelCopyTransparent(From, x, y, To, xOffset + x, targetY, Transparent);
						x++;
					}
					while (x <= FromR);
				}
				y++;
			}
			while (y <= FromB);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EasyBMPcheckDataSize()
	{
		return true;
	}

	internal static unsafe void ReleaseStringAlloc(std._String_alloc* b)
	{
	}

	internal static unsafe void ReleaseStringBase(std._String_base* b)
	{
	}

	internal static unsafe void ReleaseStringVal(std._String_val* b)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsSentryOk(std.basic_ostream.sentry* b)
	{
		// Reads the sentry's status byte at offset 4. Any nonzero value counts as ok.
		return *((byte*)b + 4) != 0;
	}

	internal static unsafe void ReleaseStringBuffer(std._String_val._Bxty* b)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLargeString(std._String_val* b)
	{
		// The capacity word at offset 20 tells the two storage modes apart. At 16 or more the text
		// lives in a separate allocation; below that it sits in the struct's own 16 bytes.
		return *(uint*)((byte*)b + 20) >= 16u;
	}

	internal static unsafe sbyte* GetStringValPointer(std._String_val* b)
	{
		sbyte* result = (sbyte*)b;
		// With a large capacity, the first word of the struct is the pointer to the text.
		// Otherwise the struct's own address is the text.
		if (*(uint*)((byte*)b + 20) >= 16u)
		{
			result = *(sbyte**)b;
		}
		return result;
	}

	internal static unsafe std.allocator<sbyte>* InitAllocator(std.allocator<sbyte>* b, std.allocator<sbyte>* _Al)
	{
		return b;
	}

	internal static unsafe std._String_val* GetStringValFromAlloc(std._String_alloc* b)
	{
		return (std._String_val*)b;
	}

	internal static unsafe std._String_val* GetStringValFromAllocConst(std._String_alloc* b)
	{
		return (std._String_val*)b;
	}

	internal static unsafe std.allocator<sbyte>* GetAllocatorFromAlloc(std._String_alloc* b)
	{
		return (std.allocator<sbyte>*)b;
	}

	internal static unsafe std.allocator<sbyte>* GetAllocatorFromAllocConst(std._String_alloc* b)
	{
		return (std.allocator<sbyte>*)b;
	}

	internal static unsafe void FreeStringProxy(std._String_alloc* b)
	{
	}

	internal static unsafe uint GetStringMaxSize(std.basic_string* b)
	{
		// Reports int.MaxValue as the string size limit regardless of the string passed in.
		return int.MaxValue;
	}

	internal static unsafe uint* MaxOfUInts(uint* _Left, uint* _Right)
	{
		// On equal values the left pointer is returned.
		uint* result = (*_Left >= *_Right) ? _Left : _Right;
		return result;
	}

	internal static unsafe sbyte* AllocateChars(std.allocator<sbyte>* b, uint _Count)
	{
		void* result;
		// Blocks of 4096 bytes or more go through AllocateAlignedBlock. A count of 0 returns null
		// without allocating. Any other count uses @new directly.
		if (_Count >= 4096)
		{
			result = AllocateAlignedBlock(_Count);
		}
		else if (_Count != 0)
		{
			result = @new(_Count);
		}
		else
		{
			result = null;
		}
		return (sbyte*)result;
	}

	internal static unsafe std._String_val* GetStringValFromBase(std._String_base* b)
	{
		return (std._String_val*)b;
	}

	internal static unsafe std._String_val* GetStringValFromBaseConst(std._String_base* b)
	{
		return (std._String_val*)b;
	}

	internal static unsafe std.allocator<sbyte>* GetAllocatorFromBase(std._String_base* b)
	{
		return (std.allocator<sbyte>*)b;
	}

	internal static unsafe std.allocator<sbyte>* GetAllocatorFromBaseConst(std._String_base* b)
	{
		return (std.allocator<sbyte>*)b;
	}

	internal static unsafe uint GetAllocatorMaxSize(std.allocator<sbyte>* _Al)
	{
		// Reports uint.MaxValue regardless of the allocator passed in.
		return uint.MaxValue;
	}

	internal static unsafe uint* MinOfUInts(uint* _Left, uint* _Right)
	{
		// On equal values the left pointer is returned, which matches MaxOfUInts.
		uint* result = (*_Right >= *_Left) ? _Left : _Right;
		return result;
	}

	internal static unsafe sbyte* IdentityCharPointer(sbyte* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe sbyte** IdentityCharPointerRef(sbyte** _Val)
	{
		return _Val;
	}

	internal static unsafe void DestroyCharPointer(std.allocator<sbyte>* _Al, sbyte** _Ptr)
	{
	}

	internal static unsafe void ConstructCharPointer(std.allocator<sbyte>* _Al, sbyte** _Ptr, sbyte** b)
	{
		(*_Ptr) = *b;
	}

	internal static unsafe void* AllocateStorage(uint _Bytes)
	{
		void* result;
		// Uses the same three-way split as AllocateChars: 4096 or more is aligned, 0 is null, and
		// everything else goes to @new.
		if (_Bytes >= 4096)
		{
			result = AllocateAlignedBlock(_Bytes);
		}
		else if (_Bytes != 0)
		{
			result = @new(_Bytes);
		}
		else
		{
			result = null;
		}
		return result;
	}

	internal static unsafe std._String_val._Bxty* IdentityStringBuffer(std._String_val._Bxty* b)
	{
		return b;
	}

	internal static unsafe std.allocator<sbyte>* ForwardAllocator(std.allocator<sbyte>* _Arg)
	{
		return _Arg;
	}

	internal static unsafe sbyte** ForwardCharPointerRef(sbyte** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void* AllocateAlignedBlock(uint _Bytes)
	{
		// Requests 35 extra bytes. If adding 35 wraps past uint.MaxValue, the sum would not exceed
		// _Bytes, so the request saturates to uint.MaxValue instead.
		uint count = _Bytes + 35u;
		uint num;
		if (count > _Bytes)
		{
			num = count;
		}
		else
		{
			num = uint.MaxValue;
		}
		count = num;
		void* block = @new(count);
		if (block != null)
		{
			// Adds 35 and clears the low 5 bits to get a 32-byte-aligned address 4 to 35 bytes
			// into the block. For example, block 0x1000 gives 0x1020. The original block address
			// is stored in the 4 bytes just before the returned pointer so it can be recovered
			// later, and the returned address is treated as 32 bits.
			void* ptr = (void*)(((uint)block + 35u) & 0xFFFFFFE0u);
			*(int*)((byte*)ptr - 4) = (int)(uint)block;
			return ptr;
		}
		// A failed allocation goes to the runtime's invalid-parameter handler. The null return
		// follows that call.
		_invalid_parameter_noinfo_noreturn();
		return null;
	}

	internal static unsafe sbyte* MoveChars(sbyte* _First1, sbyte* _First2, uint _Count)
	{
		// memmove handles overlapping ranges. The return value is the destination pointer.
		return (sbyte*)memmove((void*)_First1, (void*)_First2, _Count);
	}

	internal static unsafe void AdoptIterator(std._Iterator_base0* b, void* _Parent)
	{
	}

	internal static uint ToLength(uint _Len)
	{
		return _Len;
	}

	[SpecialName]
	internal static unsafe std.jc* AssignEmpty(std.jc* b, std.jc* _Right)
	{
		return b;
	}

	internal static unsafe void SetSpriteFlag(CSprite* e, [MarshalAs(UnmanagedType.U1)] bool b)
	{
		*(bool*)((byte*)e + 20) = b;
	}

	internal static unsafe Editor* InitEditor(Editor* b)
	{
		*(sbyte*)b = 0;
		*(sbyte*)((byte*)b + 1) = -1;
		*(sbyte*)((byte*)b + 2) = -1;
		return b;
	}

	internal static unsafe void RegisterFirstExitHandler()
	{
		// ResetPrimaryProgress is queued to run when the module exits. Each call registers it
		// again.
		_atexit_m(&ResetPrimaryProgress);
	}

	internal static unsafe void RegisterSecondExitHandler()
	{
		_atexit_m(&ResetSecondaryProgress);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool OnMouseLeftRight(MouseEventArgs e)
	{
		// Compares by equality, so only a pure Left or a pure Right button returns true. A value
		// with both flags set, Middle, or None returns false.
		if (e.Button != MouseButtons.Left && e.Button != MouseButtons.Right)
		{
			return false;
		}
		return true;
	}

	internal static void HexEditorAppend(string text, Color color)
	{
		RichTextBox ctrlHexView = GlobalForms.MainWindow.ctrlHexView;
		// Putting the caret at the end with an empty selection makes SelectionColor apply only to
		// the appended text.
		ctrlHexView.SelectionStart = ctrlHexView.TextLength;
		ctrlHexView.SelectionLength = 0;
		ctrlHexView.SelectionColor = color;
		ctrlHexView.AppendText(text);
		// Restores the default colour so later text is not painted in the colour just used.
		ctrlHexView.SelectionColor = ctrlHexView.ForeColor;
		// Caps user typing at the current length. Programmatic appends through this method can
		// still add text.
		ctrlHexView.MaxLength = ctrlHexView.TextLength;
	}

	internal static unsafe EditBuffer* GetBackEditBuffer(std.vector<EditBuffer>* b)
	{
		// Elements are 12 bytes. The last one starts 12 bytes before the end pointer at offset 4,
		// so the vector must not be empty.
		return (EditBuffer*)(*(byte**)((byte*)b + 4) - 12);
	}

	internal static unsafe uint GetEditBufferCount(std.vector<EditBuffer>* b)
	{
		// Subtracts begin from end and divides by the 12-byte element size. For example, a 36-byte
		// span gives 3.
		return (uint)((*(int*)((byte*)b + 4) - *(int*)b) / 12);
	}

	internal static unsafe std._Vector_iterator<EditBuffer>* GetEditBufferBegin(std.vector<EditBuffer>* b, std._Vector_iterator<EditBuffer>* e)
	{
		*(int*)e = *(int*)b;
		return e;
	}

	internal static unsafe void ClearEditBuffers(std.vector<EditBuffer>* b)
	{
		*(int*)((byte*)b + 4) = *(int*)b;
	}

	internal static unsafe void PopBackEditBuffer(std.vector<EditBuffer>* b)
	{
		*(int*)((byte*)b + 4) += -12;
	}

	internal static unsafe void PushBackEditBuffer(std.vector<EditBuffer>* b, EditBuffer* _Val)
	{
		EmplaceBackEditBuffer(b, _Val);
	}

	internal static unsafe EditBuffer* EmplaceBackEditBuffer(std.vector<EditBuffer>* b, EditBuffer* e)
	{
		// The end pointer is compared with the capacity end at offset 8. If they are equal the
		// vector is full and the reallocating path runs with the end as the insert position;
		// otherwise the element is built in the spare slot.
		uint num = (uint)(*(int*)((byte*)b + 4));
		int num2;
		if (*(int*)((byte*)b + 8) == (int)num)
		{
			num2 = 0;
		}
		else
		{
			num2 = 1;
		}
		if ((byte)num2 != 0)
		{
			return EmplaceEditBufferWithSpareRoom(b, e);
		}
		int pos = (int)num;
		return EmplaceEditBufferReallocating(b, pos, e);
	}

	internal static unsafe void PushBackEditBufferCopy(std.vector<EditBuffer>* b, EditBuffer* _Val)
	{
		EmplaceBackEditBufferCopy(b, _Val);
	}

	internal static unsafe EditBuffer* EmplaceBackEditBufferCopy(std.vector<EditBuffer>* b, EditBuffer* e)
	{
		// Uses the same full-or-spare decision as EmplaceBackEditBuffer, but both branches use the
		// Copy variants of the emplace helpers.
		uint num = (uint)(*(int*)((byte*)b + 4));
		int num2;
		if (*(int*)((byte*)b + 8) == (int)num)
		{
			num2 = 0;
		}
		else
		{
			num2 = 1;
		}
		if ((byte)num2 != 0)
		{
			return EmplaceEditBufferCopyWithSpareRoom(b, e);
		}
		int pos = (int)num;
		return EmplaceEditBufferCopyReallocating(b, pos, e);
	}

	internal static unsafe void DestroyEditBuffers(std.vector<EditBuffer>* b)
	{
		FreeEditBufferStorage(b);
	}

	internal static unsafe std.vector<EditBuffer>* InitEditBuffers(std.vector<EditBuffer>* b)
	{
		*(int*)b = 0;
		*(int*)((byte*)b + 4) = 0;
		*(int*)((byte*)b + 8) = 0;
		return b;
	}

	[SecuritySafeCritical]
	internal static unsafe Bitmap GetBitmapHandleTarget(gcroot<Bitmap>* b)
	{
		// The first word of the gcroot holds the GCHandle's value as a 32-bit int. It must come
		// from InitBitmapHandle or CopyBitmapHandle and must not have been freed yet.
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)b);
		return (Bitmap)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal static unsafe Bitmap GetBitmapHandleTargetConst(gcroot<Bitmap>* b)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)b);
		return (Bitmap)gCHandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe gcroot<Bitmap>* SetBitmapHandleTarget(gcroot<Bitmap>* b, Bitmap t)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)b);
		// Changes the target of the existing handle, so no new handle is allocated and nothing
		// needs freeing afterwards.
		gCHandle.Target = t;
		return b;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeBitmapHandle(gcroot<Bitmap>* b)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)b);
		// Frees the handle and zeroes the word so the struct no longer refers to the freed handle.
		gCHandle.Free();
		*(int*)b = 0;
	}

	[SpecialName]
	internal static unsafe gcroot<Bitmap>* CopyBitmapHandle(gcroot<Bitmap>* b, gcroot<Bitmap>* r)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)r);
		// Allocates a new handle to the same Bitmap instead of sharing r's handle. Each copy
		// therefore owns its own handle and must be freed separately.
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(gCHandle.Target);
		*(int*)b = (int)intPtr.ToPointer();
		return b;
	}

	internal static unsafe gcroot<Bitmap>* InitBitmapHandle(gcroot<Bitmap>* b, Bitmap t)
	{
		// GCHandle.Alloc with no type argument makes a normal handle, which keeps the Bitmap alive
		// until FreeBitmapHandle is called.
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(t);
		*(int*)b = (int)intPtr.ToPointer();
		return b;
	}

	[SecuritySafeCritical]
	internal static unsafe ToolTip GetToolTipHandleTarget(gcroot<ToolTip>* b)
	{
		// The ToolTip handle helpers follow the same 32-bit handle word and ownership rules as the
		// Bitmap ones.
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)b);
		return (ToolTip)gCHandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe gcroot<ToolTip>* SetToolTipHandleTarget(gcroot<ToolTip>* b, ToolTip t)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)b);
		gCHandle.Target = t;
		return b;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeToolTipHandle(gcroot<ToolTip>* b)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)b);
		gCHandle.Free();
		*(int*)b = 0;
	}

	internal static unsafe gcroot<ToolTip>* InitToolTipHandle(gcroot<ToolTip>* b, ToolTip t)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(t);
		*(int*)b = (int)intPtr.ToPointer();
		return b;
	}

	[SecuritySafeCritical]
	internal static unsafe string GetStringHandleTarget(gcroot<string>* b)
	{
		// The string handle helpers follow the same pattern: create with Init, read or retarget,
		// then Free exactly once.
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)b);
		return (string)gCHandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe gcroot<string>* SetStringHandleTarget(gcroot<string>* b, string t)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)b);
		gCHandle.Target = t;
		return b;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeStringHandle(gcroot<string>* b)
	{
		GCHandle gCHandle = (GCHandle)new IntPtr(*(int*)b);
		gCHandle.Free();
		*(int*)b = 0;
	}

	internal static unsafe gcroot<string>* InitStringHandle(gcroot<string>* b, string t)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(t);
		*(int*)b = (int)intPtr.ToPointer();
		return b;
	}

	internal static unsafe uint GetByteCount(std.vector<byte>* b)
	{
		// Byte elements are 1 byte each, so end minus begin is the count.
		return (uint)(*(int*)((byte*)b + 4) - *(int*)b);
	}

	internal static unsafe byte* GetByteEnd(std.vector<byte>* b)
	{
		return *(byte**)((byte*)b + 4);
	}

	internal static unsafe byte* GetByteBegin(std.vector<byte>* b)
	{
		return *(byte**)b;
	}

	internal static unsafe void DestroyBytes(std.vector<byte>* b)
	{
		FreeByteStorage(b);
	}

	internal static unsafe std.vector<byte>* InitBytes(std.vector<byte>* b)
	{
		*(int*)b = 0;
		*(int*)((byte*)b + 4) = 0;
		*(int*)((byte*)b + 8) = 0;
		return b;
	}

	internal static unsafe CSprite.DATA* GetSpriteData(std.vector<CSprite.DATA>* b, uint _Pos)
	{
		// Indexes 36-byte DATA elements from the begin pointer without a bounds check. For
		// example, _Pos 2 is 72 bytes in.
		return (CSprite.DATA*)(*(byte**)b + _Pos * 36u);
	}

	internal static unsafe uint GetRawCount(std.vector<CSprite.RAW>* b)
	{
		// RAW elements are 2 bytes, so the byte span is shifted right by 1. For example, 10 bytes
		// gives 5.
		return (uint)((*(int*)((byte*)b + 4) - *(int*)b) >> 1);
	}

	internal static unsafe CSprite.RAW* GetRawEnd(std.vector<CSprite.RAW>* b)
	{
		return *(CSprite.RAW**)((byte*)b + 4);
	}

	internal static unsafe CSprite.RAW* GetRawBegin(std.vector<CSprite.RAW>* b)
	{
		return *(CSprite.RAW**)b;
	}

	internal static unsafe std.vector<int>* GetRowVector(std.vector<std.vector<int>>* b, uint _Pos)
	{
		// Each inner vector is itself 12 bytes (three words), which sets the stride of the outer
		// array.
		return (std.vector<int>*)(*(byte**)b + _Pos * 12u);
	}

	internal static unsafe int* GetRowElement(std.vector<int>* b, uint _Pos)
	{
		// Uses a 4-byte int stride, so the element is at begin + _Pos*4.
		return (int*)(*(byte**)b + _Pos * 4u);
	}

	internal static unsafe sbyte* ReleaseCharBuffer(msclr.interop.details.char_buffer<sbyte>* b)
	{
		// Returns the pointer and zeroes the stored word, so a later FreeCharBuffer passes 0
		// instead of the released pointer. The caller then owns the memory.
		sbyte* result = *(sbyte**)b;
		*(int*)b = 0;
		return result;
	}

	internal static unsafe sbyte* GetCharBuffer(msclr.interop.details.char_buffer<sbyte>* b)
	{
		return *(sbyte**)b;
	}

	internal static unsafe void FreeCharBuffer(msclr.interop.details.char_buffer<sbyte>* b)
	{
		FreeMemory(*(int*)b);
	}

	internal static unsafe msclr.interop.details.char_buffer<sbyte>* AllocateCharBuffer(msclr.interop.details.char_buffer<sbyte>* b, uint _size)
	{
		*(int*)b = (int)AllocateMemory(_size);
		return b;
	}

	internal static unsafe void ResizeStringFill(std.basic_string* b, uint _Newsize, sbyte _Ch)
	{
		// The current length is at offset 16. A new size not larger than the length truncates in
		// place through ResizeString. A larger size appends _Ch enough times to reach it; for
		// example, length 5 resized to 8 appends 3 copies.
		uint num = (uint)(*(int*)((byte*)b + 16));
		if (_Newsize <= num)
		{
			ResizeString(b, _Newsize);
		}
		else
		{
			AppendChars(b, _Newsize - num, _Ch);
		}
	}

	internal static unsafe sbyte* GetStringData(std.basic_string* b)
	{
		sbyte* result = (sbyte*)b;
		if (*(uint*)((byte*)b + 20) >= 16u)
		{
			result = *(sbyte**)b;
		}
		return result;
	}

	internal static unsafe sbyte* GetStringCharAt(std.basic_string* b, uint _Off)
	{
		sbyte* result = (sbyte*)b;
		if (*(uint*)((byte*)b + 20) >= 16u)
		{
			result = *(sbyte**)b;
		}
		// The offset is not checked against the length or capacity.
		return result + (int)_Off;
	}

	internal static unsafe std.basic_string* AppendCString(std.basic_string* b, sbyte* _Ptr)
	{
		// Finds the terminator the same way GetStringLength does, then appends that many bytes.
		// The terminator itself is not counted.
		sbyte* ptr = _Ptr;
		if (*_Ptr != 0)
		{
			do
			{
				ptr++;
			}
			while (*ptr != 0);
		}
		int num = (int)(ptr - _Ptr);
		return AppendChars(b, _Ptr, (uint)num);
	}

	internal static unsafe std.basic_string* AppendString(std.basic_string* b, std.basic_string* _Right)
	{
		// Takes the length and the data pointer from _Right using the same inline-or-heap rule as
		// GetStringData.
		uint num = (uint)(*(int*)((byte*)_Right + 16));
		sbyte* ptr = (sbyte*)_Right;
		if (*(uint*)((byte*)_Right + 20) >= 16u)
		{
			ptr = *(sbyte**)_Right;
		}
		return AppendChars(b, ptr, num);
	}

	internal static unsafe byte** GetByteVectorEndRef(std._Vector_alloc<byte>* b)
	{
		return (byte**)((byte*)b + 4);
	}

	internal static unsafe byte** GetByteVectorEndRefConst(std._Vector_alloc<byte>* b)
	{
		return (byte**)((byte*)b + 4);
	}

	internal static unsafe byte** GetByteVectorBeginRef(std._Vector_alloc<byte>* b)
	{
		return (byte**)b;
	}

	internal static unsafe byte** GetByteVectorBeginRefConst(std._Vector_alloc<byte>* b)
	{
		return (byte**)b;
	}

	internal static unsafe std._Vector_alloc<byte>* InitByteVector(std._Vector_alloc<byte>* b)
	{
		*(int*)b = 0;
		*(int*)((byte*)b + 4) = 0;
		*(int*)((byte*)b + 8) = 0;
		return b;
	}

	internal static unsafe int** GetIntVectorBeginRef(std._Vector_alloc<int>* b)
	{
		return (int**)b;
	}

	internal static unsafe std._Vector_iterator<EditBuffer>* InitEditBufferIterator(std._Vector_iterator<EditBuffer>* b, EditBuffer* _Parg, std._Container_base0* _Pvector)
	{
		*(EditBuffer**)b = _Parg;
		return b;
	}

	internal static unsafe EditBuffer** GetEditBufferEndRef(std._Vector_alloc<EditBuffer>* b)
	{
		return (EditBuffer**)((byte*)b + 4);
	}

	internal static unsafe EditBuffer** GetEditBufferEndRefConst(std._Vector_alloc<EditBuffer>* b)
	{
		return (EditBuffer**)((byte*)b + 4);
	}

	internal static unsafe EditBuffer** GetEditBufferBeginRef(std._Vector_alloc<EditBuffer>* b)
	{
		return (EditBuffer**)b;
	}

	internal static unsafe EditBuffer** GetEditBufferBeginRefConst(std._Vector_alloc<EditBuffer>* b)
	{
		return (EditBuffer**)b;
	}

	internal static unsafe std.allocator<EditBuffer>* GetEditBufferAllocator(std._Vector_alloc<EditBuffer>* b)
	{
		return (std.allocator<EditBuffer>*)b;
	}

	internal static unsafe std._Vector_val<EditBuffer>* GetEditBufferVectorVal(std._Vector_alloc<EditBuffer>* b)
	{
		return (std._Vector_val<EditBuffer>*)b;
	}

	internal static unsafe void ReleaseEditBufferStorage(std._Vector_alloc<EditBuffer>* b)
	{
	}

	internal static unsafe std._Vector_alloc<EditBuffer>* InitEditBufferStorage(std._Vector_alloc<EditBuffer>* b)
	{
		*(int*)b = 0;
		*(int*)((byte*)b + 4) = 0;
		*(int*)((byte*)b + 8) = 0;
		return b;
	}

	internal static unsafe void OrphanEditBufferRange(std.vector<EditBuffer>* b, EditBuffer* _First, EditBuffer* _Last)
	{
	}

	internal static unsafe void DestroyEditBufferRange(std.vector<EditBuffer>* b, EditBuffer* _First, EditBuffer* _Last)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasEditBufferCapacity(std.vector<EditBuffer>* b)
	{
		// Returns true while end differs from the capacity end, which means one more element fits
		// without reallocating.
		return *(int*)((byte*)b + 8) != *(int*)((byte*)b + 4);
	}

	internal static unsafe CSprite.DATA** GetSpriteDataBeginRef(std._Vector_alloc<CSprite.DATA>* b)
	{
		return (CSprite.DATA**)b;
	}

	internal static unsafe std.vector<int>** GetRowVectorBeginRef(std._Vector_alloc<std.vector<int>>* b)
	{
		return (std.vector<int>**)b;
	}

	internal static unsafe CSprite.RAW** GetRawEndRef(std._Vector_alloc<CSprite.RAW>* b)
	{
		return (CSprite.RAW**)((byte*)b + 4);
	}

	internal static unsafe CSprite.RAW** GetRawEndRefConst(std._Vector_alloc<CSprite.RAW>* b)
	{
		return (CSprite.RAW**)((byte*)b + 4);
	}

	internal static unsafe CSprite.RAW** GetRawBeginRef(std._Vector_alloc<CSprite.RAW>* b)
	{
		return (CSprite.RAW**)b;
	}

	internal static unsafe CSprite.RAW** GetRawBeginRefConst(std._Vector_alloc<CSprite.RAW>* b)
	{
		return (CSprite.RAW**)b;
	}

	internal static unsafe sbyte* GetStringValPointerConst(std._String_val* b)
	{
		sbyte* result = (sbyte*)b;
		if (*(uint*)((byte*)b + 20) >= 16u)
		{
			result = *(sbyte**)b;
		}
		return result;
	}

	internal static unsafe void ResetStringEmpty(std.basic_string* b)
	{
		*(int*)((byte*)b + 16) = 0;
		*(int*)((byte*)b + 20) = 15;
		*(sbyte*)b = 0;
	}

	internal static unsafe void ResizeString(std.basic_string* b, uint _Newsize)
	{
		// Sets the length and writes a terminator at the new size. There is no capacity check, so
		// _Newsize must not exceed the current capacity.
		sbyte* ptr = (sbyte*)b;
		if (*(uint*)((byte*)b + 20) >= 16u)
		{
			ptr = *(sbyte**)b;
		}
		*(int*)((byte*)b + 16) = (int)_Newsize;
		*(ptr + (int)_Newsize) = 0;
	}

	internal static unsafe uint GetStringCapacity(std.basic_string* b)
	{
		// Reads offset 20, where ResetStringEmpty writes the capacity; the length is at 16.
		return (uint)(*(int*)((byte*)b + 20));
	}

	internal static unsafe byte** GetByteVectorCapacityEndRef(std._Vector_alloc<byte>* b)
	{
		// The capacity end is the third word of the vector, after begin and end.
		return (byte**)((byte*)b + 8);
	}

	internal static unsafe std.allocator<byte>* GetByteVectorAllocator(std._Vector_alloc<byte>* b)
	{
		return (std.allocator<byte>*)b;
	}
}
