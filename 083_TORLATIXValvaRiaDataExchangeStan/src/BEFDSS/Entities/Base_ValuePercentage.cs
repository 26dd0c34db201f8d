/*
 * Create accepts only whole-number text, e.g. "40" gives 40, while "40%" or null gives null.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class Base_ValuePercentage
    {
        public static Base_ValuePercentage Create(object valuePercentage)
        {
            if (int.TryParse(Convert.ToString(valuePercentage), out int value))
            {
                return new Base_ValuePercentage()
                {
                    VALUE_PERCENTAGE = value,
                };
            }
            return null;
        }

        public int VALUE_PERCENTAGE { get; set; }
    }
}
