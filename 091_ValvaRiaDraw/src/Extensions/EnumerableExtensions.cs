/*
 * Eager helpers: Each runs the action on every item in enumeration order, and AddRange feeds each
 * item of range to ICollection.Add, so duplicates follow the target collection's own rules.
 */
using System;
using System.Collections.Generic;

namespace ValvaRia.Draw.Extensions
{
    public static class EnumerableExtensions
    {
        public static void Each<T>(this IEnumerable<T> enumerable, Action<T> action)
        {
            foreach (T item in enumerable)
            {
                action(item);
            }
        }

        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> range)
        {
            foreach (T item in range)
            {
                collection.Add(item);
            }
        }
    }
}
