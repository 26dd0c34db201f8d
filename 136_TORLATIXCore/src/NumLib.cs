/*
 * Number helpers: a process-wide counter, lenient string-to-number conversions that return 0
 * instead of failing, and 16-bit word packing on 32-bit values.
 */
using System;

namespace TORLATIX.Core
{
    #region number potpourri
    public class NumLib
    {
        const string CLASS_NAME = "clsNumberPotpourri";

        /// <summary>
        /// Starts at 0, so the first UniqueNumber read returns 1.
        /// </summary>
        private static int m_lastUniqueNumber;

        public static int UniqueNumber
        {
            get
            {
                return ++m_lastUniqueNumber;
            }
        }

        /// <summary>
        /// The string goes through GbzLib.ReplaceDecSep first, as in ToDbl and ToSng; a failed
        /// TryParse leaves 0 as the result.
        /// </summary>
        public static decimal ToDec(String str)
        {
            decimal result = 0;
            decimal.TryParse(GbzLib.ReplaceDecSep(str), out result);
            return result;
        }
        public static double ToDbl(String str)
        {
            double result = 0;
            double.TryParse(GbzLib.ReplaceDecSep(str), out result);
            return result;
        }

        public static float ToSng(String str)
        {
            float result = 0;
            float.TryParse(GbzLib.ReplaceDecSep(str), out result);
            return result;
        }
        /// <summary>
        /// Parses as a float, then Convert.ToInt32 rounds half to even: "2.5" gives 2 and "3.5"
        /// gives 4. Values out of int range yield 0.
        /// </summary>
        public static int ToInt(String str)
        {
            float result = 0;
            float.TryParse(GbzLib.ReplaceDecSep(str), out result);

            try
            {
                return Convert.ToInt32(result);
            }
            catch (OverflowException)
            {
                return 0;
            }
        }
        public static Boolean IsNumeric(String str)
        {
            float result = 0;
            var isnum = float.TryParse(GbzLib.ReplaceDecSep(str), out result);
            return isnum;
        }

        #region long integer calculations

        public static short LoWord(uint l)
        {
            return (short)(l & 0xFFFF);
        }
        public static short HiWord(uint l)
        {
            return (short)(l >> 16);
        }

        /// <summary>
        /// Each half is masked to 16 bits, so a negative short's sign bits cannot spill into the
        /// other half. MakeUInt32(2, 3) gives 0x00030002, whose LoWord is 2 and HiWord is 3.
        /// </summary>
        public static uint MakeUInt32(short low, short high) 
        {
           return (uint)((low & 0xFFFF) | ((high & 0xFFFF) << 16));
        }
        #endregion long integer calculations      
    }
    #endregion number potpourri
}
