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
            // Only integer text passes, so "0.5" returns null rather than being scaled.
            if (int.TryParse(Convert.ToString(valueMM), out int value))
            {
                // An integer below 2 is multiplied by 1000, e.g. "1" becomes 1000.
                if (value < 2 && double.TryParse(Convert.ToString(valueMM), out double drValue))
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
