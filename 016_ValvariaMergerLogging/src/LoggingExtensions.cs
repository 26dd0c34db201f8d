/*
 * Provides text helpers for logging. ToLoggable quotes items and joins them, ToShortString gives
 * the bracketed level tag used by LogEntry.ToString, and ToCanonicString shortens a duration for
 * ElapsedLogger by dropping leading zero units.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Valvaria.Merger.Logging
{
    public static class LoggingExtensions
    {
        public static string ToLoggable<T>(this IEnumerable<T> enumerable)
        {
            // For example [1, 2] gives "'1', '2'" and an empty sequence gives an empty string; a
            // null sequence makes Select throw ArgumentNullException.
            return string.Join(", ", enumerable.Select(i => $"'{i}'"));
        }

        public static string ToLoggable<T>(this IEnumerable<T> enumerable, Func<T, string> selector)
        {
            // Unlike the overload without a selector, this one accepts null and returns a marker
            // instead.
            if (enumerable == null)
            {
                return "[null]";
            }

            return enumerable.Select(selector).ToLoggable();
        }

        public static string ToShortString(this LogLevel level)
        {
            switch (level)
            {
                case LogLevel.Trace: return "[T]";
                case LogLevel.Debug: return "[D]";
                case LogLevel.Info: return "[I]";
                case LogLevel.Error: return "[E]";
                case LogLevel.Warn: return "[W]";
                case LogLevel.Important: return "[!]";
                // Exception, Off and any undefined value reach this branch.
                default:
                    throw new ArgumentOutOfRangeException(nameof(level), level, null);
            }
        }

        public static string ToCanonicString(this TimeSpan timeSpan)
        {
            var totalDays = (int)timeSpan.TotalDays;
            // 1 day, 2 h, 3 min and 4 s gives "1d2h3m4s"; milliseconds are dropped in this branch
            // and the next two.
            if (totalDays > 0) return $"{totalDays}d{timeSpan.Hours}h{timeSpan.Minutes}m{timeSpan.Seconds}s";
            if (timeSpan.Hours > 0) return $"{timeSpan.Hours}h{timeSpan.Minutes}m{timeSpan.Seconds}s";
            if (timeSpan.Minutes > 0) return $"{timeSpan.Minutes}m{timeSpan.Seconds}s";
            // Reached only when days, hours and minutes are zero, so 250 ms gives "250ms".
            if (timeSpan.Seconds < 1) return $"{timeSpan.Milliseconds}ms";
            // 12.345 s gives "12s345ms", while 45.6 s falls through and gives "45s".
            if (timeSpan.Seconds < 30) return $"{timeSpan.Seconds}s{timeSpan.Milliseconds}ms";
            return $"{timeSpan.Seconds}s";
        }
    }
}
