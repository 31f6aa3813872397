using System.Runtime.InteropServices;

/// <summary>
/// The type of Module1's fixed-address progress globals; it holds no state of its own.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 1)]
struct Progress
{
}

internal partial class Module1
{
    /// <summary>
    /// The two at-exit handlers that RegisterFirstExitHandler and RegisterSecondExitHandler
    /// register: each resets its own progress globals.
    /// </summary>
    internal static void ResetPrimaryProgress()
    {
        PrimaryProgress = default(Progress);
        PrimaryCount = 0;
    }

    internal static void ResetSecondaryProgress()
    {
        SecondaryProgress = default(Progress);
        SecondaryCount = 0;
    }
}
