// Stand-in for the C and C++ runtime pieces that Module1 calls: operator new, the fatal
// invalid-parameter report, at-exit registration, exception_ptr copy and release, and FILE,
// memmove, feof and fread, which bind to the system's C library.
using System;
using System.Runtime.InteropServices;

/// <summary>The C runtime's FILE, only ever handled through a pointer.</summary>
[StructLayout(LayoutKind.Sequential, Size = 1)]
struct _iobuf
{
}

internal partial class Module1
{
	[DllImport("libc")]
	internal static extern unsafe void* memmove(void* destination, void* source, nuint count);

	[DllImport("libc")]
	internal static extern unsafe int feof(_iobuf* stream);

	[DllImport("libc")]
	internal static extern unsafe nuint fread(void* buffer, nuint size, nuint count, _iobuf* stream);

	internal static unsafe void* @new(uint _Size)
	{
		return Marshal.AllocHGlobal((int)_Size).ToPointer();
	}

	internal static void _invalid_parameter_noinfo_noreturn()
	{
		Environment.FailFast("Invalid parameter");
	}

	/// <summary>Runs the handler when the process exits; 0 means it was registered.</summary>
	internal static unsafe int _atexit_m(delegate*<void> handler)
	{
		IntPtr address = (IntPtr)handler;
		AppDomain.CurrentDomain.ProcessExit += (sender, e) => ((delegate*<void>)address)();
		return 0;
	}

	/// <summary>An exception_ptr keeps a GCHandle to its exception as an int at +0 (0: none).</summary>
	internal static unsafe void __ExceptionPtrCopy(void* destination, void* source)
	{
		int handle = *(int*)source;
		*(int*)destination = handle == 0 ? 0 : (int)(IntPtr)GCHandle.Alloc(((GCHandle)(IntPtr)handle).Target);
	}

	internal static unsafe void __ExceptionPtrDestroy(void* target)
	{
		if (*(int*)target != 0)
		{
			((GCHandle)(IntPtr)(*(int*)target)).Free();
		}
		*(int*)target = 0;
	}
}
