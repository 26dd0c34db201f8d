using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Database
{
    /// <summary>The Core's text flags in the extension form the connection strings of the databases are read with.</summary>
    internal static class DatabaseTextExtensions
    {
        public static bool IsBool(this string value) { return CoreLib.IsBool(value); }

        public static bool ToBool(this string value) { return CoreLib.ToBool(value); }
    }
}
