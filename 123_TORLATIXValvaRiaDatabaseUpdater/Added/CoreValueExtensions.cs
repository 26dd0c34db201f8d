using System;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.DatabaseUpdater
{
    /// <summary>The Core's value conversions in the extension form the geo concept update and the database cleaning call them.</summary>
    internal static class CoreValueExtensions
    {
        public static bool ToBool(this string value) { return CoreLib.ToBool(value); }

        public static Guid? ToGuid(this object value) { return CoreLib.ToGuid(value); }

        public static string ToRAWString(this Guid value) { return CoreLib.ToRAWString(value); }
    }
}
