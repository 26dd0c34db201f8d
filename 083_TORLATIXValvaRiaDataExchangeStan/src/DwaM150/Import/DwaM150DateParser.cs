/*
 * Converts date and time text from the input files into nullable DateTime values, returning null
 * for blank input and letting ParseExact throw on text that fits no supported format.
 */
using System;
using System.Globalization;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Import
{
    class DwaM150DateParser
    {
        public static DateTime? ParseDateString(String dateString)
        {
            if (String.IsNullOrWhiteSpace(dateString))
            {
                return null;
            }

            var cultureInfo = CultureInfo.InvariantCulture;

            String format = "yyyy-MM-dd";

            // A dot selects the day-first dotted format; any other text must be year-first with
            // hyphens.
            if (dateString.Contains('.'))
            {
                format = "dd.MM.yyyy";
            }


            return DateTime.ParseExact(dateString, format, cultureInfo);
        }

        public static DateTime? ParseTimeString(String timeString, DateTime? date)
        {
            if (String.IsNullOrWhiteSpace(timeString))
            {
                return null;
            }

            if (timeString.Length != 8)
            {
                return null;
            }


            // Dots become colons, so "14.30.05" parses as 14:30:05; because the format has no date
            // part, ParseExact fills in the current date, which is replaced only when a date is
            // passed.
            var parsedTime = DateTime.ParseExact(timeString.Replace('.',':'), "HH:mm:ss", CultureInfo.InvariantCulture);
            if (date != null)
            {
                return new DateTime(date.Value.Year, date.Value.Month, date.Value.Day, parsedTime.Hour,parsedTime.Minute,parsedTime.Second);
            }

            return parsedTime;
        }
    }
}
