/*
 * Builds SQL text fragments that prefix field names with the table aliases T0. and T1., plus
 * comparisons against the GUID placeholder.
 */
using System;

namespace TORLATIX.Core
{
    public static class ESQL
    {
        public const string T0 = "T0.";
        public const string T1 = "T1.";
        public const string GUID = "GUID";
        public static string EqualSTRING(string field) { return T0 + field + " = "; }
        public static string EqualGUID(string field) { return T0 + field + " = " + GUID; }
        public static string NotEqualGUID(string field) { return T0 + field + " != " + GUID; }
        /// <summary>
        /// Prefixes each comma-separated field with the alias after trimming it, so "a, b" gives
        /// "T0.a,T0.b"; null or empty input gives null.
        /// </summary>
        public static string ExpandT(string fieldsString, string alias = T0)
        {
            string outString = null;
            if (string.IsNullOrEmpty(fieldsString) == false)
            {
                foreach (var str in fieldsString.Split(','))
                {
                    outString = outString + alias + str.Trim()+",";
                }
                // Drops the comma appended after the last field.
                outString = outString.Substring(0, outString.Length - 1);
            }
            return outString;
        }
    }
}
