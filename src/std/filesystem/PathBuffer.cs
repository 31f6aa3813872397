using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std.filesystem
{
    /// <summary>
    /// Native 32-byte buffer; copies must go through the native helper, never a plain struct copy.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    [UnsafeValueType]
    [NativeCppClass]
    unsafe struct PathBuffer
    {
        [SpecialName]
        public static void CopyPathBuffer(PathBuffer* destination, PathBuffer* source)
        {
            Module1.CopyPath(destination, source);
        }
    }
}
