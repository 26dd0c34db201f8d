using System;
using System.Linq;

namespace TORLATIX.Core
{
    public static class ObjectExtensions
    {
        /// <summary>True when <paramref name="value"/> equals one of <paramref name="items"/> ("a".In("a", "b")).</summary>
        public static bool In<T>(this T value, params T[] items)
        {
            return items != null && items.Contains(value);
        }

        /// <summary>The value, or <paramref name="defaultValue"/> when it is null.</summary>
        public static int ToInt(this int? value, int defaultValue)
        {
            return value ?? defaultValue;
        }

        /// <summary>The value, false when it is null.</summary>
        public static bool ToBool(this bool? value)
        {
            return value ?? false;
        }
    }
}
