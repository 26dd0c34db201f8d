/*
 * Converts strings to numbers after passing them through clsGbz.ReplaceDecSep, returning 0 when
 * parsing fails. It also hands out increasing integers from a static counter, and splits or joins
 * 32-bit values as two 16-bit halves.
 */
using System;

namespace TORLATIX.Core
{
    public class clsNum
    {
        const string CLASS_NAME = "clsNumberPotpourri";
        static int m_lastUniqueNumber = 0;

        public static int UniqueNumber
        {
            get
            {
                // Each read bumps the shared counter first, so the first read gives 1, the next 2.
                m_lastUniqueNumber = m_lastUniqueNumber + 1;
                return (m_lastUniqueNumber);
            }
        }

        public static double ToDbl(string str)
        {
            double val = 0;
            // TryParse leaves val at 0 on failure, so unparsable text yields 0 rather than an
            // exception.
            Double.TryParse(clsGbz.ReplaceDecSep(str), out val);
            return val;
        }

        public static float ToSng(string str)
        {
            float val = 0;
            float.TryParse(clsGbz.ReplaceDecSep(str), out val);
            return val;
        }

        public static int ToInt(string str)
        {
            double val = 0;
            // Parsing as double accepts text like "3.7"; the cast truncates it to 3, and values
            // above int.MaxValue give 0.
            double.TryParse(clsGbz.ReplaceDecSep(str), out val);
            if (val > (double)2147483647) return 0;
            return (int)val;
        }

        public static Int64 ToLong(string str)
        {
            double val = 0;
            double.TryParse(clsGbz.ReplaceDecSep(str), out val);
            if (val > (double)9223372036854775808) return 0;
            return (Int64)val;
        }

        public static bool IsNumeric(string str)
        {
            float val = 0;
            return (Single.TryParse(clsGbz.ReplaceDecSep(str), out val));
        }

        public static short LoWord(uint l)
        {
            // Example: 0x0001FFFF has low half 0xFFFF, read as short -1, while HiWord gives 1.
            return (short)(l & 0xFFFF);
        }

        public static short HiWord(uint l)
        {
            return (short)(l >> 16);
        }

        public static uint MakeUInt32(short low, short high)
        {
            // Masking with 0xFFFF stops a negative short's sign bits from filling the high half,
            // so MakeUInt32(-1, 1) rebuilds 0x0001FFFF.
            return (uint)(low & 0xFFFF | (high & 0xFFFF) << 16);
        }

    }
}
