/*
 * Splits both texts into runs, each a longest stretch of digits or of other characters that Run
 * finds, and compares them pair by pair. The first pair that differs decides the order.
 */
using System;
using System.Collections.Generic;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    /// <summary>
    /// Natural ("alphanumeric") order of the values' texts: runs of digits compare by their number,
    /// so "A2" comes before "A10"; other characters compare ordinally; null comes first.
    /// </summary>
    public class AlphanumComparatorFast<T> : IComparer<T>
    {
        public int Compare(T x, T y)
        {
            string s1 = x?.ToString();
            string s2 = y?.ToString();
            if (s1 == null || s2 == null)
                return s1 == null ? (s2 == null ? 0 : -1) : 1;

            int i1 = 0, i2 = 0;
            while (i1 < s1.Length && i2 < s2.Length)
            {
                bool digit1 = char.IsDigit(s1[i1]);
                bool digit2 = char.IsDigit(s2[i2]);
                int end1 = Run(s1, i1, digit1);
                int end2 = Run(s2, i2, digit2);
                string part1 = s1.Substring(i1, end1 - i1);
                string part2 = s2.Substring(i2, end2 - i2);
                int result;
                if (digit1 && digit2)
                {
                    // Leading zeros are dropped first. The longer number is then the larger, and
                    // numbers of equal length compare digit by digit. For "A2" against "A10", "2"
                    // against "10" gives length 1 against 2, so "A2" comes first. "007" and "7"
                    // both become "7" and count as equal.
                    string n1 = part1.TrimStart('0');
                    string n2 = part2.TrimStart('0');
                    result = n1.Length != n2.Length ? n1.Length.CompareTo(n2.Length) : string.CompareOrdinal(n1, n2);
                }
                else
                    result = string.CompareOrdinal(part1, part2);
                if (result != 0)
                    return result;
                i1 = end1;
                i2 = end2;
            }
            // Every run so far matched, so the text with characters left sorts last. "A7" against
            // "A7b" leaves 0 against 1, so "A7" comes first.
            return (s1.Length - i1).CompareTo(s2.Length - i2);
        }

        private static int Run(string s, int start, bool digits)
        {
            int end = start;
            while (end < s.Length && char.IsDigit(s[end]) == digits)
                end++;
            return end;
        }
    }
}
