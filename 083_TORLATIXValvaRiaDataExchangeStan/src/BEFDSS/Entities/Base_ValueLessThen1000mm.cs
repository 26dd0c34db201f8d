/*
 * Create accepts only whole-number text, e.g. 12 or "12" gives 12, while "12.5" or null gives
 * null.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class Base_ValueLessThen1000mm
    {
        public static Base_ValueLessThen1000mm Create(object valueLessThen1000mm)
        {
            if (int.TryParse(Convert.ToString(valueLessThen1000mm), out int value))
            {
                return new Base_ValueLessThen1000mm()
                {
                    VALUE_LESS_THEN_1000_MM = value,
                };
            }
            return null;
        }

        public int VALUE_LESS_THEN_1000_MM { get; set; }
    }
}
