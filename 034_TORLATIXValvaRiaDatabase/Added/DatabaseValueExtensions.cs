using System;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Database
{
    /// <summary>The Core's value conversions in the extension form the database transfer calls them.</summary>
    internal static class DatabaseValueExtensions
    {
        public static Guid? ToGuid(this object value) { return CoreLib.ToGuid(value); }

        public static string ToSqlDate(this object value, byte targetDb) { return CoreLib.ToSqlDate(value, targetDb); }
    }
}
