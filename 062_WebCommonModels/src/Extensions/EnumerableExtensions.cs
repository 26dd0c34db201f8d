/*
 * Runs an action on each item in order; an exception from the action stops the loop.
 */
using System;
using System.Collections.Generic;

namespace Web.CommonModels.Extensions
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
    }
}
