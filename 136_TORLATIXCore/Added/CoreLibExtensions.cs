using System;
using System.Linq;

namespace TORLATIX.Core
{
    /// <summary>
    /// The Core's field and string helpers in the extension form the database code calls them in
    /// (value.DataField(), "LIST_Name".EqualSTRING(), name.StartsIn(prefixes)).
    /// </summary>
    public static class CoreLibExtensions
    {
        public static bool DataField(this bool? value) { return CoreLib.DataField(value); }
        public static T Scalar<T>(this object[] config, int position = 0) { return BaseConfig.Scalar<T>(config, position); }
        public static Guid ToGuid_or_Empty(this object value) { return CoreLib.ToGuid_or_Empty(value); }
        public static long ToLong(this object value, long defaultValue = 0) { return CoreLib.ToLong(value, defaultValue); }
        public static int ToInt(this object value, int defaultValue = 0) { return CoreLib.ToInt(value, defaultValue); }
        public static bool ToBool(this object value) { return CoreLib.ToBool(value); }
        /// <summary>The translation of the text by its key ("key".Txt("default text")), the default text without one.</summary>
        public static string Txt(this string key, string defaultText) { return Translation.Txt(string.Empty, key, defaultText); }
        /// <summary>The translation of the element in the class's section (CLASS_NAME.Txt("key", "default text", args)).</summary>
        public static string Txt(this string className, string element, string defaultText, params object[] args) { return Translation.Txt(className, element, defaultText, args); }
        public static int DataField(this int? value) { return CoreLib.DataField(value); }
        public static long DataField(this long? value) { return CoreLib.DataField(value); }
        public static decimal DataField(this decimal? value) { return CoreLib.DataField(value); }
        public static Guid DataField(this Guid? value) { return CoreLib.DataField(value); }
        public static DateTime DataField(this DateTime? value) { return CoreLib.DataField(value); }
        public static string DataField(this string value) { return CoreLib.DataField(value); }
        public static string DataFieldToString(this object value) { return CoreLib.DataFieldToString(value); }

        /// <summary>The Entity SQL "T0.field = " of ESQL.EqualSTRING.</summary>
        public static string EqualSTRING(this string field) { return ESQL.EqualSTRING(field); }

        /// <summary>Whether the text starts with one of the prefixes (no prefixes: every text does).</summary>
        public static bool StartsIn(this string value, params string[] prefixes)
        {
            return prefixes == null || prefixes.Length == 0 || (value != null && prefixes.Any(p => value.StartsWith(p)));
        }
    }
}
