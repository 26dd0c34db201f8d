using System;
using System.Collections.Generic;

namespace TORLATIX.Core
{
    /// <summary>
    /// Custom comparer for use in dictionary
    /// </summary>
    /// <remarks>Case-sensitive comparing of strings</remarks>
    public class CustomStringComparer : IEqualityComparer<string>
    {
        /// <summary>
        /// Check if string x equals string y
        /// </summary>
        public bool Equals(string x, string y)
        {
            // Null or empty strings never equal anything, not even themselves. Dictionary lookups
            // of an empty key therefore always miss, and a null key makes GetHashCode throw.
            if (String.IsNullOrEmpty(x) || String.IsNullOrEmpty(y)) {
                return false;
            }
            return x.Equals(y);
        }

        /// <summary>
        /// Get string's hash code
        /// </summary>
        public int GetHashCode(string obj)
        {
            return obj.GetHashCode();
        }
    }
}
