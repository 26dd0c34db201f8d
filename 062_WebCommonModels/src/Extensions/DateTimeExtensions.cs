/*
 * Extension helpers that format DateTime values as strings for an API, for users and for e-mails,
 * turn a .NET date pattern into a Moment.js pattern, and pack a timestamp into a decimal number.
 */
using System;
using System.Globalization;

namespace Web.CommonModels.Extensions
{
    public static class DateTimeExtensions
    {
        public static string ToApiDateFormat(this DateTime dt)
        {
            // The invariant culture keeps the digits and separators fixed whatever the thread
            // culture is, and the quoted T is written out literally.
            return dt.ToString("yyyy-MM-dd'T'HH:mm:ssZ", CultureInfo.InvariantCulture);
        }

        public static string ConvertDateFormatForMomentJs(this string currentFormat)
        {
            currentFormat = currentFormat.Replace("d", "D");
            // Order matters: DDDD must go back to dddd before DDD is handled, or a four-letter
            // weekday would become dddD. For example, dddd dd/MM/yyyy ends as dddd DD/MM/YYYY.
            currentFormat = currentFormat.Replace("DDDD", "dddd");
            currentFormat = currentFormat.Replace("DDD", "ddd");
            currentFormat = currentFormat.Replace("y", "Y");

            return currentFormat;
        }

        public static decimal ConvertToSysData(this DateTime timeStamp)
        {
            // Formats the date as yyyyMMddHHmmss plus seven fraction digits, then divides by 10^7
            // so the digits after the point hold the sub-second part.
            return decimal.Parse(timeStamp.ToString("yyyyMMddHHmmssfffffff")) / 10000000;
        }

        public static string ToUserDateTimeString(this DateTime date, string dateFormat, string timeFormat = "hh:mm:ss tt")
        {
            // Quoting each slash prints it literally instead of the culture's date separator, so
            // dd/MM/yyyy becomes dd'/'MM'/'yyyy hh:mm:ss tt.
            dateFormat = dateFormat.Replace("/", "'/'");
            dateFormat = dateFormat + " " + timeFormat;
            return date.ToString(dateFormat);
        }

        public static string ToEmailDateString(this DateTime date)
        {
            return date.ToString("d MMMM yyyy");
        }
    }
}
