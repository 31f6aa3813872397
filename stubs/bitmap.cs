// Stand-in for the pieces of the EasyBMP-style bitmap library that Module1 and src/BMP.cs call:
// the file and info headers, the pixel, the warning switch, pixel copy, and the deep copy and
// release of a BMP. A BMP keeps the library's 32-bit layout: bit depth +0, width +4, height +8,
// pixel columns +12 (one array of Height pixels for each x), colour table +16, pixels per metre +20
// and +24, with each pointer stored as an int.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 14)]
struct BitmapFileHeader
{
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
struct BitmapInfoHeader
{
}

[StructLayout(LayoutKind.Sequential)]
struct RGBApixel
{
	public byte Blue;
	public byte Green;
	public byte Red;
	public byte Alpha;
}

internal partial class Module1
{
	internal static bool EasyBMPwarnings = true;

	private static unsafe RGBApixel* PixelAt(BMP* b, int x, int y)
	{
		int* columns = (int*)*(int*)((byte*)b + 12);
		return (RGBApixel*)columns[x] + y;
	}

	/// <summary>Copies one pixel unless its colour is the transparent one.</summary>
	internal static unsafe void PixelToPixelCopyTransparent(BMP* From, int FromX, int FromY, BMP* To, int ToX, int ToY, RGBApixel* Transparent)
	{
		RGBApixel* source = PixelAt(From, FromX, FromY);
		if (source->Red != Transparent->Red || source->Green != Transparent->Green || source->Blue != Transparent->Blue)
		{
			*PixelAt(To, ToX, ToY) = *source;
		}
	}

	/// <summary>Deep copy: the destination gets its own pixel columns and colour table.</summary>
	internal static unsafe void DeepCopyBitmap(BMP* destination, BMP* source)
	{
		int* to = (int*)destination;
		int* from = (int*)source;
		for (int i = 0; i < 11; i++)
		{
			to[i] = 0;
		}
		to[0] = from[0];
		to[1] = from[1];
		to[2] = from[2];
		to[5] = from[5];
		to[6] = from[6];
		uint columnBytes = (uint)(from[2] * sizeof(RGBApixel));
		int* columns = (int*)@new((uint)(from[1] * 4));
		for (int x = 0; x < from[1]; x++)
		{
			columns[x] = (int)@new(columnBytes);
			memmove((void*)columns[x], (void*)((int*)from[3])[x], columnBytes);
		}
		to[3] = (int)columns;
		if (from[4] != 0)
		{
			uint colorBytes = (uint)(GetColorCount(source) * sizeof(RGBApixel));
			to[4] = (int)@new(colorBytes);
			memmove((void*)to[4], (void*)from[4], colorBytes);
		}
	}

	/// <summary>Frees the pixel columns and colour table and leaves an empty bitmap.</summary>
	internal static unsafe void ReleaseBitmap(BMP* target)
	{
		int* fields = (int*)target;
		if (fields[3] != 0)
		{
			for (int x = 0; x < fields[1]; x++)
			{
				FreeMemory(((int*)fields[3])[x]);
			}
			FreeMemory(fields[3]);
		}
		if (fields[4] != 0)
		{
			FreeMemory(fields[4]);
		}
		for (int i = 0; i < 11; i++)
		{
			fields[i] = 0;
		}
	}
}
