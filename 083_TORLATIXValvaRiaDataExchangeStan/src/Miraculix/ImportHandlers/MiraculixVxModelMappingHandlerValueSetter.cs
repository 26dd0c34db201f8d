/*
 * Normalizes a text value before it is assigned to a property, changing it only when the target is
 * DateTime or nullable DateTime. Date text is parsed with the current culture first, then with
 * British, US and German rules, and finally as a bare year number. A parsed date is written back
 * with the current culture's default format, and date text that none of these accept becomes null.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.ImportHandlers
{
    public static class MiraculixVxModelMappingHandlerValueSetter
    {
        /// <summary>
        /// Null, empty or whitespace input is returned unchanged for any target type, as is any
        /// text for a non-date type.
        /// </summary>
        public static string GetValueInProperFormat(string value, Type propertyType)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return value;
            }

            if (propertyType == typeof(DateTime) || propertyType == typeof(DateTime?))
            {
                return FormatDateTimeString(value);
            }

            return value;
        }

        /// <summary>
        /// Returns the parsed date rendered in the current culture's default format, or null when
        /// neither parse path succeeds.
        /// </summary>
        private static string FormatDateTimeString(string value)
        {
            DateTime? dt = ParseDateTime(value);
            if (dt.HasValue)
            {
                return dt.Value.ToString();
            }

            dt = CreateDateTimeFromYearString(value);
            if (dt.HasValue)
            {
                return dt.Value.ToString();
            }

            return null;
        }

        /// <summary>
        /// The first culture that accepts the text wins, so an ambiguous day and month string such
        /// as 03/04/2020 is read by the current culture before any fixed culture is tried.
        /// </summary>
        private static DateTime? ParseDateTime(string value)
        {
            if (DateTime.TryParse(value, out DateTime dt))
            {
                return dt;
            }

            if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("en-GB"), System.Globalization.DateTimeStyles.None, out dt))
            {
                return dt;
            }

            if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out dt))
            {
                return dt;
            }

            if (DateTime.TryParse(value, System.Globalization.CultureInfo.GetCultureInfo("de-DE"), System.Globalization.DateTimeStyles.None, out dt))
            {
                return dt;
            }

            return null;
        }

        private static DateTime? CreateDateTimeFromYearString(string value)
        {
            // Reached only after every culture rejects the text; a whole number from 1753 up to
            // 9999 becomes 1 January of that year, and a number outside that range gives null.
            if (int.TryParse(value, out int year) && year >= 1753 && year <= DateTime.MaxValue.Year)
            {
                return new DateTime(year, 1, 1);
            }

            return null;
        }
    }
}
