/*
 * Holds a set of inclusive integer intervals and tests decimal values against them. Parse builds
 * one from text such as 1-3,5, where commas or periods separate the items.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.Reporting.Base.ReportHelpers
{
    public class Range
    {
        private readonly List<InternalRange> _internalRanges = new List<InternalRange>();

        public void AddRange(int first, int last)
        {
            _internalRanges.Add(new InternalRange(first, last));
        }

        public void AddNumber(int number)
        {
            _internalRanges.Add(new InternalRange(number, number));
        }

        public bool Contains(decimal number)
        {
            // True when any interval holds the value, bounds included: for 1-3,5 the values 2.5
            // and 5 match but 4 does not. An empty set matches nothing.
            return _internalRanges.Any(i => i.Contains(number));
        }

        public static Range Parse(string rangePattern)
        {
            var range = new Range();
            var rangeParts = rangePattern.Split(new[] { ',', '.' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var rangePart in rangeParts)
            {
                if (rangePart.Contains("-"))
                {
                    // Convert.ToInt32 throws on a blank or non-numeric side, as in 5- or -3. For
                    // 1-3-5 only the first and last numbers count, giving 1 to 5.
                    var minAndMax = rangePart.Split(new[] { '-' }).Select(n => Convert.ToInt32(n)).ToArray();
                    range.AddRange(minAndMax.First(), minAndMax.Last());
                }
                else if (int.TryParse(rangePart, out var result))
                {
                    // Reached only when the item parses as an integer; other items without a dash
                    // are dropped silently.
                    range.AddNumber(result);
                }
            }
            return range;
        }

        private struct InternalRange
        {
            private readonly int _first;
            private readonly int _last;

            public InternalRange(int first, int last)
            {
                // Reversed bounds are swapped, so 5-1 covers 1 to 5.
                if (first > last)
                {
                    var buf = first;
                    first = last;
                    last = buf;
                }
                _first = first;
                _last = last;
            }

            public bool Contains(decimal number)
            {
                return number <= _last && number >= _first;
            }
        }
    }
}
