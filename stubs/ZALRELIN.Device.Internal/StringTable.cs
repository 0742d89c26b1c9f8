// Stand-in for ZALRELIN.Device.Internal.StringTable, the obfuscator's table of hidden strings.
// The table is not decoded: every entry reads as an empty string. Compiled into ZALRELIN.Device.
namespace ZALRELIN.Device.Internal
{
    internal static class StringTable
    {
        internal static string Get(int index)
        {
            return string.Empty;
        }
    }
}
