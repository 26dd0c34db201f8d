using System;

namespace TORLATIX.Core
{
    /// <summary>
    /// The Core's value conversions in the extension form the catalog, rating and data validation code calls them in
    /// (this["CAT_Version"].ToString(-1), this["CAT_SysData"].ToDecimal(4), this["CAT_Created"].ToDateTime()).
    /// </summary>
    public static class StandardsConversions
    {
        public static string ToString(this object value, int max) { return CoreLib.ToString(value, max); }
        public static decimal ToDecimal(this object value, int roundTo, decimal defaultValue = 0) { return CoreLib.ToDecimal(value, roundTo, defaultValue); }
        public static DateTime? ToDateTime(this object value, DateTime? defaultValue = null) { return CoreLib.ToDateTime(value, defaultValue); }
        /// <summary>A Guid, its text or its 16 raw bytes (Oracle RAW keys of the data validator) as a Guid.</summary>
        public static Guid? ToGuid(this object value, Guid? defaultValue = null) { return CoreLib.ToGuid(value, defaultValue); }
    }

    public static partial class BaseExtensions
    {
        /// <summary>The same with a field value (null and DBNull count as empty).</summary>
        public static string AddWithoutNull(this string text, string prefix, object value, string suffix = null)
        {
            return AddWithoutNull(text, prefix, CoreLib.ToString(value), suffix);
        }
    }
}
