using System;
using System.Text.RegularExpressions;

namespace TORLATIX.ValvaRia.WebIntegration
{
    public static class StringExtensions
    {
        /// <summary>
        /// Because Java standardly uses "\r\n" for new lines, bug .NET have usually "\n"
        /// So to be sure that all the tests passed we should make sure that strings eg. comments have
        /// the same new lines.
        /// </summary>
        public static string FixNewLineCharacters(this string value)
        {
            if (value == null) return null;
            // The negative lookbehind turns only bare "\n" into "\r\n", so existing "\r\n" pairs
            // stay as they are. A lone "\r" is left unchanged.
            return Regex.Replace(value, "(?<!\r)\n", "\r\n");
        }
    }
}
