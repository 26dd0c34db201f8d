using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;

namespace ValvaRia.Measurement3D
{
    internal static class CollectionExtensions
    {
        /// <summary>Runs the action on each item in order (a control's bound commands).</summary>
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
                action(item);
        }

        /// <summary>
        /// Adds the items one by one, so a bound list reports each addition (the section
        /// measurements dialog fills its grid this way).
        /// </summary>
        public static void AddRange<T>(this ICollection<T> list, IEnumerable<T> items)
        {
            foreach (var item in items)
                list.Add(item);
        }

        /// <summary>Splits a point into its coordinates, as (x, y, z) = point.</summary>
        public static void Deconstruct(this Point3D point, out double x, out double y, out double z)
        {
            x = point.X;
            y = point.Y;
            z = point.Z;
        }
    }
}
