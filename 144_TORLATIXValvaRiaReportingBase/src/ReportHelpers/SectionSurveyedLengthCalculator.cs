/*
 * Works out how much of a section's length its inspections have covered. Each inspection yields up
 * to two distance ranges from its observations, always measured from the section start whatever
 * the inspection direction. The ranges are clipped to the section length and grouped with the
 * overlap comparer. Each group then contributes the distance from its lowest start to its highest
 * end, so ranges in one group are not added twice.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Reporting.Base.ReportHelpers.Clustering;
using TORLATIX.ValvaRia.Reporting.Base.ReportHelpers.Models;
using TORLATIX.ValvaRia.Reporting.Models;

namespace TORLATIX.ValvaRia.Reporting.Base.ReportHelpers
{
    public class SectionSurveyedLengthCalculator
    {
        private static RangeOverlapEqualityComparer RangeOverlapComparer = new RangeOverlapEqualityComparer();
        public decimal GetSurveyedLength(
            ReportSectionModel section,
            bool includeAbandonedInspections = true)
        {
            var allInspectedRanges = new List<InspectedSectionRange>();

            foreach (var inspection in section.Inspections)
            {
                // Abandoned inspections count unless the caller passes false.
                if (!inspection.IsAbandoned || includeAbandonedInspections)
                {
                    allInspectedRanges.AddRange(GetInspectedRangesFromInspection(inspection, section.Length));
                }
            }

            return GetSurveyedLengthFromInspectedRanges(allInspectedRanges, section.Length);
        }

        private IEnumerable<InspectedSectionRange> TrimInspectedRanges(
            IEnumerable<InspectedSectionRange> ranges,
            decimal length)
        {
            return ranges.Select(r =>
                {
                    // Clips ranges to the section: with length 50, 10–40 is kept, 40–60 becomes
                    // 40–50, and 55–60 is dropped.
                    if (r.Start <= length && r.End <= length)
                    {
                        return r;
                    }

                    if (r.Start <= length && r.End > length)
                    {
                        return new InspectedSectionRange(r.Start, length);
                    }

                    return null;
                })
                .Where(r => r != null);
        }

        private decimal GetSurveyedLengthFromInspectedRanges(
            IEnumerable<InspectedSectionRange> allInspectedRanges,
            decimal sectionLength
        )
        {
            allInspectedRanges = TrimInspectedRanges(allInspectedRanges, sectionLength).ToList();
            // Each group adds its highest end minus its lowest start: 0–20 and 10–30 in one group
            // give 30, not 40.
            return allInspectedRanges
                .ClusterOverlappingRanges(RangeOverlapComparer)
                .Sum(cr => cr.Max(r => r.End) - cr.Min(r => r.Start));
        }

        private IEnumerable<InspectedSectionRange> GetInspectedRangesFromInspection(
            ReportInspectionModel inspection,
            decimal sectionLength)
        {
            // An unmerged inspection is first tried as one range over all its observations. When
            // that gives null (fewer than two observations), control falls through to the forward
            // and reverse split below.
            if (!inspection.IsMerged)
            {
                var inspectedRange = ToInspectedRange(inspection.Observations, inspection.Direction,
                    sectionLength, null);

                if (inspectedRange != null)
                {
                    return new[] {inspectedRange};   
                }
            }
            // Merged inspections, and unmerged ones that gave null above, are split into forward
            // and reverse observations, and each half is made into its own range. Terminal
            // observations of both kinds are passed in so that either half can be stretched to
            // reach one.
            var forwardObservations = inspection.Observations.Where(o => !o.IsReverse);
            var reverseObservations = inspection.Observations.Where(o => o.IsReverse);
            var terminalObservations = inspection.Observations.Where(o => o.IsTerminal);

            var forwardRange =
                ToInspectedRange(forwardObservations, inspection.Direction, sectionLength, terminalObservations);
            var reverseRange =
                ToInspectedRange(reverseObservations, inspection.Direction, sectionLength, terminalObservations);

            return (new[] {forwardRange, reverseRange}).Where(r => r != null);
        }

        private InspectedSectionRange ToInspectedRange(
            IEnumerable<ReportObservationModel> observations,
            InspectionDirection direction,
            decimal sectionLength, IEnumerable<ReportObservationModel> terminalObservations)
        {
            var sortedObservations =
                observations.OrderBy(o => o.Distance).ToList();
            // At least two observations are needed to bound a range; one or none gives null.
            if(sortedObservations.Count < 2)
            {
                return null;
            }
            var firstObservation = sortedObservations.FirstOrDefault();
            var lastObservation = sortedObservations.LastOrDefault();

            // Applies only when neither end is terminal: the first terminal observation whose
            // IsReverse differs from the first observation's widens the range to its distance.
            // With observations at 10 and 30 and such a terminal at 45, the range becomes 10–45.
            if (terminalObservations != null && !firstObservation.IsTerminal && !lastObservation.IsTerminal)
            {
                var nearestTerminalObservation = terminalObservations.FirstOrDefault(x => x.IsReverse != firstObservation.IsReverse);
                if (nearestTerminalObservation != null)
                {
                    if (firstObservation.Distance > nearestTerminalObservation.Distance)
                    {
                        firstObservation = nearestTerminalObservation;
                    }

                    if (lastObservation.Distance < nearestTerminalObservation.Distance)
                    {
                        lastObservation = nearestTerminalObservation;
                    }
                }
            }

            if (firstObservation == null || lastObservation == null)
            {
                return null;
            }

            if (direction == InspectionDirection.DownStream)
            {
                return new InspectedSectionRange(firstObservation.Distance, lastObservation.Distance);
            }

            // Any direction other than DownStream is mirrored against the section length: length
            // 50 with observations at 10 and 30 gives 20–40.
            return new InspectedSectionRange(sectionLength - lastObservation.Distance,
                sectionLength - firstObservation.Distance);
        }
    }
}
