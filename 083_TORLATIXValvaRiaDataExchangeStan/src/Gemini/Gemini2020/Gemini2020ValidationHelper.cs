/*
 * Checks a single value against its Gemini 2020 export options. A required value must be present,
 * strings must fit within LengthIntegral characters, and numbers must lie strictly inside plus or
 * minus 10^(LengthIntegral-1). The object overload is the entry point and dispatches on
 * options.Type to the typed overloads. Date, time, guid and any unmatched type are accepted
 * unchecked.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Gemini.Gemini2020
{
    internal class Gemini2020ValidationHelper
    { 
        /// <summary>
        /// A null value is judged only by Optional. A value that is present must also meet the
        /// digit limit below.
        /// </summary>
        public bool Validate(int? value, Gemini2020ExportOptions options)
        {
            if(!options.Optional && value == null)
            {
                return false;
            }
            if(value == null)
            {
                return true;
            }
            // A numeric limit of 10^(LengthIntegral-1) leaves one character for a sign. For
            // example, with length 4 the accepted values are up to 999. The same limit applies
            // to negative values, so -999 is the lowest accepted value.
            if(value >= Math.Pow(10,(options.LengthIntegral - 1)) || value <= -Math.Pow(10,(options.LengthIntegral - 1)))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// An empty string counts as missing, so a required field set to "" fails. Length counts
        /// every character and keeps no slot for a sign. With LengthIntegral 6, a value of 6
        /// characters passes and one of 7 fails.
        /// </summary>
        public bool Validate(string value, Gemini2020ExportOptions options)
        {
            if (!options.Optional && string.IsNullOrEmpty(value))
            {
                return false;
            }
            if (string.IsNullOrEmpty(value))
            {
                return true;
            }
            if (value.Length > options.LengthIntegral)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Uses the same bound as the integer overload and checks only the magnitude, not the
        /// decimals. With LengthIntegral 4, 999.99 passes, 1000 fails, and 12.345 passes even
        /// though it has three decimals.
        /// </summary>
        public bool Validate(double? value, Gemini2020ExportOptions options)
        {
            if (!options.Optional && value == null)
            {
                return false;
            }
            if (value == null)
            {
                return true;
            }
            if (value >= Math.Pow(10, (options.LengthIntegral - 1)) || value <= -Math.Pow(10, (options.LengthIntegral - 1)))
            {
                return false;
            }
            return true;
        }


        public bool Validate(object o, Gemini2020ExportOptions options)
        {
            // A null options object skips the required check, and the value is then accepted
            // without further checks.
            if (options == null)
            {
                return true;
            }
            if (!options.Optional && o == null)
            {
                return false;
            }
            switch (options.Type)
            {
                case Gemini2020Type.String:
                    return Validate(o as string, options);
                case Gemini2020Type.Integer:
                    // If o holds a boxed value of another numeric type, such as a long or a
                    // double, the as cast gives null. The typed overload then treats the value as
                    // missing, so it passes when optional and fails when required.
                    return Validate(o as int?, options);
                case Gemini2020Type.Float:
                    return Validate(o as double?, options);
                case Gemini2020Type.Date:
                    return true;
                case Gemini2020Type.Time:
                    return true;
                case Gemini2020Type.Guid:
                    return true;
                default:
                    return true;
            }
        }
    }
}
