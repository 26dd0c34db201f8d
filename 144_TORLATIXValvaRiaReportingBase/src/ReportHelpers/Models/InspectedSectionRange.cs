/*
 * Immutable decimal interval for an inspected section that implements IRange, so the overlap
 * comparer can match sections. A start above the end throws at construction, so Length is never
 * negative.
 */
using System;
using TORLATIX.ValvaRia.Reporting.Base.ReportHelpers.Clustering;

namespace TORLATIX.ValvaRia.Reporting.Base.ReportHelpers.Models
{
    public class InspectedSectionRange : IRange
    {
        public InspectedSectionRange(decimal start, decimal end)
        {
            if (start > end)
                throw new ArgumentException("Start cannot be higher than end");

            Start = start;
            End = end;
        }

        public decimal Start { get; }
        public decimal End { get; }

        /// <summary>
        /// Inspected section length.
        /// </summary>
        public decimal Length => End - Start;

        public override string ToString()
        {
            return $"{Start}->{End} ({Length})";
        }
    }

}
