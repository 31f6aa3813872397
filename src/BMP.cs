using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Size is fixed at 44 bytes to match the native bitmap; never copy it byte-wise, use these
/// helpers.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 44)]
[NativeCppClass]
unsafe struct BMP
{
    [SpecialName]
    public static void CopyBitmap(BMP* destination, BMP* source)
    {
        Module1.DeepCopyBitmap(destination, source);
    }

    [SpecialName]
    public static void DestroyBitmap(BMP* target)
    {
        Module1.ReleaseBitmap(target);
    }
}
