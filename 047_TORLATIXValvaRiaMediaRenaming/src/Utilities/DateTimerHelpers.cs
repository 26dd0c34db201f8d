/*
 * Combines a date value and a time value into one DateTime. The public overload handles missing
 * values, and the private one takes each part from whichever input carries a nonzero one.
 */
using System;

namespace TORLATIX.ValvaRia.MediaRenaming.Utilities
{
    public static class DateTimerHelpers
    {
        public static DateTime? MergeInspectionTimes(DateTime? date, DateTime? time)
        {
            if (date != null && time != null)
            {
                return MergeInspectionTimes(date.Value, time.Value);
            }

            // With only one value present it is returned unchanged, milliseconds and Kind
            // included.
            if (date != null)
            {
                return date;
            }

            if (time != null)
            {
                return time;
            }

            return null;
        }

        private static DateTime MergeInspectionTimes(DateTime insDate, DateTime insTime)
        {
            // Time of day comes from insTime if nonzero, else from insDate, else midnight; the
            // date likewise prefers insDate, then insTime, then DateTime.MinValue's date. A date
            // at midnight plus a time whose date is DateTime.MinValue's gives that date with the
            // time's clock.
            DateTime finalTime = new DateTime();
            if (insTime.IsTimePartNonZero())
            {
                finalTime = insTime;
            }
            else if (insDate.IsTimePartNonZero())
            {
                finalTime = insDate;
            }

            DateTime finalDate = new DateTime();
            if (insDate.IsDatePartNonZero())
            {
                finalDate = insDate;
            }
            else if (insTime.IsDatePartNonZero())
            {
                finalDate = insTime;
            }

            // Milliseconds are dropped and the result's Kind is Unspecified.
            return new DateTime(finalDate.Year, finalDate.Month, finalDate.Day, finalTime.Hour, finalTime.Minute, finalTime.Second);
        }

        private static bool IsTimePartNonZero(this DateTime dateTime)
        {
            return dateTime.Hour != DateTime.MinValue.Hour || dateTime.Minute != DateTime.MinValue.Minute || dateTime.Second != DateTime.MinValue.Second;
        }

        private static bool IsDatePartNonZero(this DateTime dateTime)
        {
            return dateTime.Date != DateTime.MinValue.Date;
        }
    }
}
