using System;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Database
{
    /// <summary>The Core's value conversions in the extension form the database transfer and data exchange call them.</summary>
    internal static class DatabaseValueExtensions
    {
        public static Guid? ToGuid(this object value) { return CoreLib.ToGuid(value); }

        public static string ToSqlDate(this object value, byte targetDb) { return CoreLib.ToSqlDate(value, targetDb); }

        /// <summary>An array that holds at least one element (what the data exchange copies from).</summary>
        public static bool IsValid(this Array array) { return array != null && array.Length > 0; }
    }
}
