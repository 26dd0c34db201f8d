/*
 * Create keeps fractions as a decimal, e.g. "12.5" stays 12.5, and returns null when the text does
 * not parse.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class Base_ValueMMDecimal
    {
        public static Base_ValueMMDecimal Create(object valueMMDecimal)
        {
            if (decimal.TryParse(Convert.ToString(valueMMDecimal), out decimal value))
            {
                return new Base_ValueMMDecimal()
                {
                    VALUE_MM_DECIMAL = value,
                };
            }
            return null;
        }

        public decimal VALUE_MM_DECIMAL { get; set; }
    }
}
