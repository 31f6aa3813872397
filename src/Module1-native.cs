/*
 * Holds Module1's shared static progress records, counters and an initialization flag, each pinned
 * at one address for its whole lifetime.
 */
using System.Runtime.CompilerServices;

internal partial class Module1
{
    /// <summary>
    /// Because the runtime never relocates pinned fields, pointers taken to them stay valid.
    /// </summary>
    [FixedAddressValueType]
    internal static Progress PrimaryProgress;

    [FixedAddressValueType]
    internal static int PrimaryCount;

    [FixedAddressValueType]
    internal static Progress SecondaryProgress;

    [FixedAddressValueType]
    internal static int SecondaryCount;

    [FixedAddressValueType]
    internal static Progress TertiaryProgress;

    [FixedAddressValueType]
    internal static bool IsInitialized;

    [FixedAddressValueType]
    internal static Progress FinalProgress;
}
