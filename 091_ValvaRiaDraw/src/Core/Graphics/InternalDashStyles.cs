/*
 * Maps dash style names to the shared WPF DashStyles objects and back, through extension methods
 * on string and DashStyle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace ValvaRia.Draw.Core.Graphics
{
    public static class InternalDashStyles
    {
        private static string SOLID = "Solid";
        public static Dictionary<string, DashStyle> InternalDashStylesMap = new Dictionary<string, DashStyle>()
            {
                {SOLID,DashStyles.Solid},
                {"Dash",DashStyles.Dash},
                {"DashDot",DashStyles.DashDot},
                {"DashDotDot",DashStyles.DashDotDot}
            };
        public static string Default
        {
            get => SOLID;
        }
        public static DashStyle ToDashStyle(this string value)
        {
            // Null, empty or unknown names fall back to Solid, so this never returns null.
            if (!string.IsNullOrEmpty(value) && InternalDashStylesMap.ContainsKey(value))
                return InternalDashStylesMap[value];
            else
                return InternalDashStylesMap[Default];
        }
        public static string ToDashString(this DashStyle value)
        {
            // The reverse lookup scans the map by value. A null or unlisted style yields an empty
            // string rather than the Default name.
            if (value != null && InternalDashStylesMap.ContainsValue(value))
                return InternalDashStylesMap.First(x => x.Value.Equals(value)).Key;
            else
                return String.Empty;
        }
    }
}
