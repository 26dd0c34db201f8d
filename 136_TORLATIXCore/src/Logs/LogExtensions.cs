/*
 * Formatting helpers for log text: quoted, comma-separated listings of sequences and a compact
 * duration string.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.Core.Logs
{
    public static class LogExtensions
    {
        public static string ToLoggable<T>(this IEnumerable<T> enumerable)
        {
            if (enumerable == null)
                return "[null]";

            // Each item is quoted and the items are joined with ", ", so {1, 2} gives "'1', '2'".
            // A null item shows as ''.
            return string.Join(", ", enumerable.Select(i => $"'{i}'"));
        }

        public static string ToLoggable<T>(this IEnumerable<T> enumerable,Func<T,string> selector)
        {
            if (enumerable == null)
                return "[null]";

            return enumerable.Select(selector).ToLoggable();
        }

        /// <summary>
        /// Uses the largest non-zero unit: 1.5 days gives 1d12h0m0s, 90 s gives 1m30s, 12.25 s
        /// gives 12s250ms, 45.5 s gives 45s and 0.5 s gives 500ms. Milliseconds are kept only below
        /// 30 seconds.
        /// </summary>
        public static string ToCanonicString(this TimeSpan timeSpan)
        {
            var days = (int)timeSpan.TotalDays;
            if (days > 0)
            {
                return $"{days}d{timeSpan.Hours}h{timeSpan.Minutes}m{timeSpan.Seconds}s";
            }

            if (timeSpan.Hours > 0)
            {
                return $"{timeSpan.Hours}h{timeSpan.Minutes}m{timeSpan.Seconds}s";
            }

            if (timeSpan.Minutes > 0)
            {
                return $"{timeSpan.Minutes}m{timeSpan.Seconds}s";
            }

            if(timeSpan.Seconds < 1)
            {
                return $"{timeSpan.Milliseconds}ms";
            }

            if (timeSpan.Seconds < 30)
            {
                return $"{timeSpan.Seconds}s{timeSpan.Milliseconds}ms";
            }
            return $"{timeSpan.Seconds}s";
        }
    }
}
