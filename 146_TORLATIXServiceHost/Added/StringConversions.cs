using System;
using System.Globalization;

namespace TORLATIX.ServiceHost
{
    /// <summary>
    /// Reads the values of job files and server replies: text that is no number, flag or date
    /// gives 0 (or the given default), false or no date instead of an exception.
    /// </summary>
    internal static class StringConversions
    {
        public static int ToInt(this string text, int defaultValue = 0)
        {
            return int.TryParse(text?.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value) ? value : defaultValue;
        }

        /// <summary>True for "true" (any case) and for a number other than 0.</summary>
        public static bool ToBool(this string text)
        {
            text = text?.Trim();
            if (bool.TryParse(text, out bool value))
                return value;
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int number) && number != 0;
        }

        public static DateTime? ToDateTime(this string text)
        {
            return DateTime.TryParse(text?.Trim(), CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime value) ? value : (DateTime?)null;
        }
    }
}
