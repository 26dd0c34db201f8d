/*
 * Formats a DateTimeOffset as UTC with a user date pattern plus a time pattern.
 */
using System;

namespace Web.CommonModels.Extensions
{
    public static class DateTimeOffsetExtensions
    {
        public static string ToUtcDateTimeString(this DateTimeOffset dt, string dateFormat, string timeFormat = "hh:mm:ss tt")
        {
            dateFormat = dateFormat.Replace("/", "'/'");
            dateFormat = dateFormat + " " + timeFormat;
            // The value is shifted to offset zero first, so 10:00 +02:00 prints as 08:00.
            return dt.ToUniversalTime().ToString(dateFormat);
        }
    }
}
