/*
 * Create accepts only whole-number text, e.g. "7" gives 7, while null or "7.5" gives null.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class Base_ValueNumber
    {
        public static Base_ValueNumber Create(object valueNumber)
        {
            if (int.TryParse(Convert.ToString(valueNumber), out int value))
            {
                return new Base_ValueNumber()
                {
                    VALUE_NUMBER = value,
                };
            }
            return null;
        }

        public int VALUE_NUMBER { get; set; }
    }
}
