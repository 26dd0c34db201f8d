/*
 * Create accepts only whole-number text and returns null otherwise.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class Base_ValuePPM
    {
        public static Base_ValuePPM Create(object valuePPM)
        {
            if (int.TryParse(Convert.ToString(valuePPM), out int value))
            {
                return new Base_ValuePPM()
                {
                    VALUE_PPM = value,
                };
            }
            return null;
        }

        public int VALUE_PPM { get; set; }
    }
}
