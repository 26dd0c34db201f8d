/*
 * Splits dotted "schema.table" and "table.column" names, turns names into short hyphenated folder
 * names, and maps dotted property paths to and from a "__" form usable as a JavaScript identifier.
 * It also provides prefix tests that ignore case, diacritic stripping, and replacement helpers.
 * Every method is a static extension that takes the input string and returns a new value without
 * shared state, except the thrown exception for folder names that are too short.
 */
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Web.CommonModels.Extensions
{
    public static class StringExtensions
    {
        private const string JS_PROPERTY_SEPARATOR = "__";

        /// <summary>
        /// Splits at the first dot only, so "dbo.Orders" gives "Orders" and "a.b.c" gives "b.c"; a
        /// name without a dot comes back unchanged.
        /// </summary>
        public static string GetTableName(this string fullTableName)
        {
            var index = fullTableName.IndexOf('.');
            if (index == -1)
                return fullTableName;
            return fullTableName.Substring(index + 1, fullTableName.Length - index - 1);
        }

        public static string GetTableRefName(this string fullTableName)
        {
            var index = fullTableName.IndexOf('.');
            if (index == -1)
                return fullTableName;
            return fullTableName.Substring(0, index);
        }

        /// <summary>
        /// Unlike the table helpers, a name without a dot yields null rather than the input.
        /// </summary>
        public static string? GetColumnName(this string fullColumnName)
        {
            var index = fullColumnName.IndexOf('.');
            if (index == -1)
                return null;
            return fullColumnName.Substring(index + 1, fullColumnName.Length - index - 1);
        }

        /// <summary>
        /// Example: "My_Project!" becomes "my-project". Trimming runs again after the 63-character
        /// cut because the cut can leave a trailing hyphen.
        /// </summary>
        public static string ConvertToProjectFolderName(this string name)
        {
            name = name.Replace("_", "-").ToLower();
            Regex rgx = new Regex("[^a-z0-9-]");
            name = rgx.Replace(name, "").Trim('-');
            if (name.Length > 63)
            {
                name = name.Substring(0, 63).Trim('-');
            }

            // The length check comes last, so input that loses most of its characters to the
            // filter, such as "__!", throws here.
            if (name.Length < 3)
            {
                throw new Exception("Bucket names must be at least 3 and no more than 63 characters long.");
            }

            return name;
        }

        public static bool StartsWithInsensitive(this string text, string search)
        {
            // Searches the whole text and accepts only a match at index 0; an empty search always
            // matches.
            return text.IndexOf(search, StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// Example: text "tbl_Orders", prefix "tbl_", search "ord" tests "Orders" and returns true.
        /// The prefix lookup is case-sensitive, and a missing prefix falls back to testing the
        /// whole text.
        /// </summary>
        public static bool StartsWithFromPrefixInsensitive(this string text, string search, string prefix = "")
        {
            if (String.IsNullOrEmpty(prefix))
                return StartsWithInsensitive(text, search);

            var searchPrefixIndex = text.IndexOf(prefix, StringComparison.InvariantCulture);
            if (searchPrefixIndex >= 0)
                return StartsWithInsensitive(text.Remove(0, searchPrefixIndex + prefix.Length), search);

            return StartsWithInsensitive(text, search);
        }

        public static string ConvertToJsPropertyName(this string property)
        {
            return property.Replace(".", JS_PROPERTY_SEPARATOR);
        }

        public static string[] SplitFromJsPropertyName(this string jsProperty)
        {
            // The count of 2 splits only at the first "__", so "a__b__c" gives ["a", "b__c"].
            return jsProperty.Split(new string[] { JS_PROPERTY_SEPARATOR }, 2, StringSplitOptions.None);
        }

        /// <summary>
        /// Converts string to its ascii equivalent. I.e. by removing all the diacritics
        /// </summary>
        /// <param name="s">accent string</param>
        /// <returns>ascii string</returns>
        public static string RemoveDiacritics(this string s)
        {
            // FormD decomposes "é" into "e" plus a combining accent, which the loop then drops as
            // a nonspacing mark.
            string normalizedString = s.Normalize(NormalizationForm.FormD);
            StringBuilder stringBuilder = new StringBuilder();

            for (int i = 0; i < normalizedString.Length; i++)
            {
                char c = normalizedString[i];
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                    stringBuilder.Append(c);
            }

            return stringBuilder.ToString();
        }

        public static string ReplaceLastOccurrence(this string s, string find, string replace)
        {
            var place = s.LastIndexOf(find);

            if (place == -1)
                return s;

            // Example: "a-b-c" with find "-" and replace "+" gives "a-b+c".
            return s.Remove(place, find.Length).Insert(place, replace);
        }

        public static string Replace(this string str, string old, string newValue, StringComparison comparison)
        {
            int startIndex = 0;

            while ((startIndex = str.IndexOf(old, startIndex, comparison)) != -1)
            {
                str = str.Remove(startIndex, old.Length).Insert(startIndex, newValue);

                // Skipping past the inserted text stops newValue from being matched again, so
                // replacing "a" with "ab" in "aA" ignoring case gives "abab".
                startIndex += newValue.Length;
            }

            return str;
        }
    }
}
