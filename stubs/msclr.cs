// Stand-in for the msclr marshalling library: its char buffer, the gcroot holders of a Bitmap, a
// ToolTip and a string (a GCHandle kept as an int at +0), and its allocate and free.
using System.Runtime.InteropServices;

namespace msclr.interop.details
{
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    struct char_buffer<T>
    {
    }
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
struct gcroot<T>
{
}

internal partial class Module1
{
	internal static unsafe void* AllocateMemory(uint _Size)
	{
		return @new(_Size);
	}

	internal static unsafe void FreeMemory(void* _Ptr)
	{
		Marshal.FreeHGlobal((System.IntPtr)_Ptr);
	}

	internal static unsafe void FreeMemory(int _Ptr)
	{
		FreeMemory((void*)_Ptr);
	}
}
