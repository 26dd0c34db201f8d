/*
 * Converts values to export text using the invariant culture. Doubles get at most the decimal
 * count from the options, dates become time or date text according to the option type, and any
 * other object falls back to ToString.
 */
using System;
using System.Globalization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Gemini.Gemini2020
{
    class Gemini2020FormatHelper
    {
        public static string Format(double value, Gemini2020ExportOptions options)
        {
            // With no options, up to two decimals are shown, and '#' drops trailing zeros, so 2.50
            // prints as 2.5.
            var format = "0." + new string('#', options?.LengthDecimal ?? 2);
            return value.ToString(format, CultureInfo.InvariantCulture);
        }

        public static string Format(DateTime dateTime, Gemini2020ExportOptions options)
        {
            if (options?.Type == Gemini2020Type.Time)
                return dateTime.ToString("HH:mm:ss", CultureInfo.InvariantCulture);

            if (options?.Type == Gemini2020Type.Date)
                return dateTime.ToString("yyyy.MM.dd", CultureInfo.InvariantCulture);

            return null;
        }

        public static string Format(object o, Gemini2020ExportOptions options)
        {
            if (o is double d)
            {
                return Format(d, options);
            }
            if (o is DateTime t)
            {
                return Format(t, options);
            }
            // Null options skip this branch, because the lifted OR yields null. A type whose bits
            // all lie within Guid's takes this branch and is upper-cased.
            if ((options?.Type | Gemini2020Type.Guid) == Gemini2020Type.Guid)
            {
                return o?.ToString().ToUpper();
            }
            if (o == null)
                return null;

            return o.ToString();
        }
    }
}
