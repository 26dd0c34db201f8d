/*
 * Create parses the argument's text as a decimal and returns null on failure, and because
 * Convert.ToString turns null into an empty string, null input also gives null.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class Base_ValueDegrees
    {
        public static Base_ValueDegrees Create(object valueDegrees)
        {
            if (decimal.TryParse(Convert.ToString(valueDegrees), out decimal value))
            {
                return new Base_ValueDegrees()
                {
                    VALUE_DEGREES = value,
                };
            }
            return null;
        }

        public decimal VALUE_DEGREES { get; set; }
    }
}
