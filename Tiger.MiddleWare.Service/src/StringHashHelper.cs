/// <summary>
/// Computes the 32-bit FNV-1a hash of a string: null yields 0, an empty string yields the offset
/// basis 2166136261, and "a" yields 0xE40C292C.
/// </summary>
internal sealed class StringHashHelper
{
    internal static uint ComputeStringHash(string s)
    {
        uint num = 0u;
        if (AlwaysTrue() && s == null)
        {
            return num;
        }
        num = 2166136261u;
        for (int i = 0; i < LengthOf(s); i++)
        {
            // Each character is XORed in before the prime multiply, which is the FNV-1a order.
            num = (CharAt(s, i) ^ num) * 16777619u;
        }
        return num;
    }

    internal static char CharAt(object a, int b) => ((string)a)[b];

    internal static int LengthOf(object a) => ((string)a).Length;

    internal static bool AlwaysTrue() => true;

    internal static bool AlwaysFalse() => false;

    static StringHashHelper() => InitializeRuntime();

    internal static void InitializeRuntime() => cHlYVkcl40fkNn2WQe.L5XJEftZl40kR7OGGP.kLjw4iIsCLsZtxc4lksN0j();
}
