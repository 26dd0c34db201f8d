using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace TORLATIX.Core
{
    public static class StringExtensions
    {
        private const int MAX_FILE_PATH                 = 260;
        /// <summary>
        /// Public and mutable: changing these alters ParseISODate and the ToString helpers below.
        /// </summary>
        public static string DateFormatISO              = "yyyy-MM-dd";
        /// <summary>
        /// The time part has no separators and uses 24-hour HH, so the result holds no characters
        /// invalid in file names.
        /// </summary>
        public static string DateFormatISO_time         = "yyyy-MM-dd-HHmmss";

        /// <summary>
        /// Checks if a string matches any of the passed parameters
        /// </summary>
        /// <param name="str"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public static bool IsOneOf(this string str, params string[] args)
        {
            // Ordinal, case-sensitive comparison; a null str matches a null item, and an empty
            // args list gives false.
            foreach (var item in args)
            {
                if (string.Equals(str, item))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Checks if a string matches any of the passed parameters without case sensitivity
        /// </summary>
        /// <param name="str"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public static bool IsOneOfCaseLess(this string str, params string[] args)
        {
            foreach (var item in args)
            {
                // Uses the invariant culture, while EqualsCaseLess compares ordinally; the two can
                // differ for some characters.
                if (string.Equals(str, item, StringComparison.InvariantCultureIgnoreCase))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Checks if a string matches the passed string without case sensitivity
        /// </summary>
        /// <param name="str"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public static bool EqualsCaseLess(this string thisString, string compareString)
        {
            return string.Equals(thisString, compareString, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Checks if a string matches the passed string without case sensitivity; a null value on either side counts as a match
        /// </summary>
        /// <param name="thisString"></param>
        /// <param name="compareString"></param>
        /// <returns></returns>
        public static bool EqualsSqlCeNull(this string thisString, string compareString)
        {
            if (thisString == null || compareString == null)
                return true;

            return string.Equals(thisString, compareString, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Checks if a string containts the passed string without case sensitivity
        /// </summary>
        /// <param name="str"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public static bool ContainsCaseLess(this string thisString, string compareString)
        {
            // Throws if either string is null; an empty compareString always matches.
            return (thisString.IndexOf(compareString, StringComparison.InvariantCultureIgnoreCase) >= 0);
        }

        /// <summary> Returns bool as desired formatted string </summary>
        /// <param name="thisBool"></param>
        /// <param name="formatString"></param>
        /// <returns></returns>
        public static string ToString(this bool thisBool, string formatString)
        {
            // Only the exact format "Y/N" gives Yes or No; anything else gives True or False.
            if (formatString == "Y/N")
            {
                if (!thisBool)
                    return "No";
                else
                    return "Yes";
            }
            else
            {
                return thisBool.ToString();
            }
        }

        /// <summary> Replaces char is string at position with new char</summary>
        /// <param name="thisBool"></param>
        /// <param name="formatString"></param>
        /// <returns></returns>
        public static string ReplaceAt(this string thisString, int index, string newChar)
        {
            // newChar must be exactly one character or char.Parse throws; index must lie inside
            // the string.
            StringBuilder sb = new StringBuilder(thisString);
            sb[index] = char.Parse(newChar);
            return sb.ToString();
        }

        /// <summary>
        /// Checks if a string matches the passed mask
        /// </summary>
        /// <param name="thisString"></param>
        /// <param name="mask"></param>
        /// <returns></returns>
        public static bool IsMatch(this string thisString, string mask, bool ignoreCase = true)
        {
            // mask is a regular expression, not a file wildcard, and is not anchored, so it can
            // match anywhere in the string.
            if (ignoreCase)
                return Regex.IsMatch(thisString, mask, RegexOptions.IgnoreCase);
            else
                return Regex.IsMatch(thisString, mask);
        }

        /// <summary>
        /// Performs a safe substring, without zero length error
        /// </summary>
        /// <param name="value"></param>
        /// <param name="startIndex"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string SafeSubstringAndTrim(this string value, int startIndex, int length)
        {
            if (string.IsNullOrWhiteSpace(value))
                return string.Empty;

            // Indexes apply to the trimmed text; e.g. "  abcdef " with start 2 and length 10
            // yields "cdef". A negative startIndex throws.
            string aux = value.Trim();

            if (aux.Length <= startIndex)
                return string.Empty;

            if (aux.Length >= startIndex + length)
                return aux.Substring(startIndex, length);

            return aux.Substring(startIndex, aux.Length - startIndex);
        }

        /// <summary>
        /// Removes illegal file name characters from a string so it can be saved as a file name
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string ReplaceIllegalFileNameCharacters(this string fileName)
        {
            // The invalid characters include both slashes and the colon, so a full path collapses
            // into one name.
            foreach (var item in Path.GetInvalidFileNameChars())
                fileName = fileName.Replace(item, '_');

            return fileName;
        }

        /// <summary>
        /// Gets the Data Format for a string. Can be either Text or RTF.
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string GetDataFormat(this string text)
        {
            if (string.IsNullOrEmpty(text))
                return System.Windows.Forms.DataFormats.Text;

            // Case-sensitive prefix test only; leading whitespace makes RTF text count as Text.
            if (text.StartsWith(@"{\rtf"))
                return System.Windows.Forms.DataFormats.Rtf;

            return System.Windows.Forms.DataFormats.Text;
        }

        public static bool EndsWithAny(this string s, IEnumerable<string> endings, StringComparison comparisonType = StringComparison.CurrentCulture)
        {
            return s != null &&// if null=> false
                   endings.Any(ending => s.EndsWith(ending, comparisonType));
        }

        public static string ToStringWithBoolLower(this object obj)
        {
            // A bool gives true or false; strings are lowered only when exactly True or False; a
            // null obj throws.
            if (obj is bool)
                return ((bool)obj).ToString().ToLower();
            string value = obj as string;
            if (value != null)
            {
                if (value.Equals("True") || value.Equals("False"))
                {
                    return value.ToLower();
                }
            }
            return obj.ToString();
        }

        public static string IfNotNullAndFileExists(this string str)
        {
            if (string.IsNullOrEmpty(str)) return null;
            // An existing directory path also gives null, since only files are checked.
            return File.Exists(str) ? str : null;
        }

        public static bool StartsWithPrefixOrVirtual(this string str, string prefix)
        {
            // Culture-sensitive StartsWith; also accepts the prefix preceded by V_.
            return str.StartsWith(prefix) || str.StartsWith("V_" + prefix);
        }

        /// <summary>
        /// Convert paths to UTF-8 compatible windows paths
        /// </summary>
        /// <returns></returns>
        public static string GetWin32LongPath(this string path)
        {
            if (path.StartsWith(@"\\?\"))
            {
                return path; // its already long path
            }

            // A leading double backslash is taken as UNC: \\srv\share\a.txt becomes
            // \\?\UNC\srv\share\a.txt. Paths with a colon just get \\?\ in front; relative paths
            // stay unchanged.
            if (path.StartsWith(@"\\"))
            {
                path = @"\\?\UNC\" + path.Substring(2);
            }
            else
            {
                if (path.Contains(":"))
                {
                    path = @"\\?\" + path;
                }
            }
            return path;
        }

        public static DateTime ParseISODate(this string datetxt)
        {
            DateTime dt;
            // Only the exact yyyy-MM-dd form parses; null or anything else returns DateTime.Today,
            // which cannot be told apart from a real date of today.
            if (DateTime.TryParseExact(datetxt, DateFormatISO,
                                System.Globalization.CultureInfo.InvariantCulture,
                                System.Globalization.DateTimeStyles.None, out dt))
            {
                return dt;
            }
            else
            {
                return DateTime.Today;
            }
        }
        
        /// <summary>
        /// Formats with the current culture, while ParseISODate parses with the invariant culture.
        /// </summary>
        public static string ToStringISODate(this DateTime dateIn)
        {
            return dateIn.ToString(DateFormatISO);
        }

        public static string ToStringISODateTime(this DateTime dateIn)
        {
            return dateIn.ToString(DateFormatISO_time);
        }

        /// <summary>
        /// Truncate the string to a maximum length
        /// </summary>
        /// <param name="value"></param>
        /// <param name="maxLength"></param>
        /// <returns></returns>
        public static string Truncate(this string value, int maxLength)
        {
            // Null or a negative maxLength returns the input unchanged; e.g. "abcdef" with 3 gives
            // "abc".
            if (value == null || maxLength < 0)
                return value;

            if (value.Length <= maxLength)
                return value;

            return value.Substring(0, maxLength);
        }
    }    
}
