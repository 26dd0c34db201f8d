using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    /// <summary>
    /// Millimetre measurement, always at least 1 when created here.
    /// </summary>
    public class Base_ValueMM
    {
        public static Base_ValueMM Create(object valueMM)
        {
            // Number text passes; a fraction is rounded to whole millimetres.
            if (double.TryParse(Convert.ToString(valueMM), out double drValue))
            {
                int value = Convert.ToInt32(drValue);
                // A fraction below 2 is multiplied by 1000, e.g. "0.5" becomes 500; "1" stays 1.
                if (drValue < 2 && drValue != value)
                {
                    value = Convert.ToInt32(drValue * 1000);
                }

                return new Base_ValueMM()
                {
                    VALUE_MM = (value < 1) ? 1 : value,
                };
            }
            return null;
        }

        public int VALUE_MM { get; set; }
    }
}
