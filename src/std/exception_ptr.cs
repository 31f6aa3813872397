using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
    /// <summary>
    /// Native layout of 8 bytes must match the unmanaged type; copying and destroying go through
    /// native helpers.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [NativeCppClass]
    unsafe struct exception_ptr
    {
        /// <summary>
        /// Both pointers must point at valid 8-byte storage; the native helper does the copy.
        /// </summary>
        [SpecialName]
        public static void CopyExceptionPtr(exception_ptr* destination, exception_ptr* source)
        {
            Module1.__ExceptionPtrCopy(destination, source);
        }

        [SpecialName]
        public static void DestroyExceptionPtr(exception_ptr* target)
        {
            Module1.__ExceptionPtrDestroy(target);
        }
    }
}
