/*
 * Pulls a suffix out of up to three extension codes. Each public method picks a parent and a code
 * from its arguments, and GetChar cuts the parent's length off the front of the code, with empty
 * input giving null.
 */
using System;

namespace TORLATIX.ValvaRia.Catalog.Conversion.Conversions
{
    class ColumnCharacterisationConversion
    {
        public static String GetChar1(string baseCode, string ce1, string ce2, string ce3)
        {
            string code = ce1 ?? ce2 ?? ce3;
            return GetChar(baseCode, code);
        }

        public static String GetChar2(string ce1, string ce2, string ce3)
        {
            if (String.IsNullOrEmpty(ce2))
            {
                return null;
            }

            string code = String.IsNullOrEmpty(ce1) ? ce3 : ce2;
            return GetChar(String.IsNullOrEmpty(ce1) ? ce2 : ce1, code);
        }

        internal static string GetChar3(string ce1, string ce2, string ce3)
        {
            if (String.IsNullOrEmpty(ce1))
            {
                return null;
            }

            return GetChar(ce2, ce3);
        }

        /// <summary>
        /// Only the parent's length is used, not its text: parent "AB" and code "ABCD" give "CD". A
        /// null parent, or one longer than the code, returns the code unchanged.
        /// </summary>
        private static String GetChar(string parent, string code)
        {
            if (String.IsNullOrEmpty(code))
            {
                return null;
            }

            if (parent == null || parent.Length > code.Length)
            {
                return code;
            }

            return code.Substring(parent.Length);
        }
    }
}
