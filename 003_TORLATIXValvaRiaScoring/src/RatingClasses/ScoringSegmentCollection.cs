/*
 * Builds a list of equal-length scoring windows and fills them with defects. Windows start either
 * at fixed steps from distance 0, or at each defect distance plus pipe joints along continuous
 * defects at a joint. Each window ends at its start plus SegmentLength, so windows may overlap.
 * Add places a defect in every window that covers its position, and GetRange returns the windows
 * for a distance range.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.Scoring.RatingClasses
{
    internal class ScoringSegmentCollection : List<ScoringSegment>
    {
        public static ScoringSegmentCollection CreateWithRigidSteps(IEnumerable<DefectRecord> defects, decimal segmentStepSize, decimal segmentLength)
        {
            // With no defects the collection is empty but still keeps the segment length.
            if (defects == null || !defects.Any())
                return new ScoringSegmentCollection(segmentLength);
            // Example: last defect at 10, segment length 5 and step 2 give starts 0, 2, ... 14, so
            // the last window [14,19) covers the farthest defect.
            var length = defects.Max(t => t.Distance) + segmentLength;
            var list = new List<decimal>();
            for (decimal p = 0; p < length; p += segmentStepSize)
            {
                list.Add(p);
            }
            return CreateSegmentCollection(list, segmentLength);
        }

        public static ScoringSegmentCollection Create(IEnumerable<DefectRecord> defects, decimal segmentLength, decimal pipeLength)
        {
            // Continuous defect end records start their window pipeLength plus 0.01 before their
            // distance, and Union drops duplicate start distances before sorting.
            return CreateSegmentCollection(defects.Select(t => t.IsCDEnd ? t.Distance - pipeLength - 0.01m : t.Distance).Union(GetJointContinuousDefectsSegmentDistances(defects, pipeLength)).OrderBy(t => t).ToList(), segmentLength);
        }

        static IEnumerable<decimal> GetJointContinuousDefectsSegmentDistances(IEnumerable<DefectRecord> defects, decimal pipeLength)
        {
            foreach (var cgDefect in defects.Where(t => t.IsCD && t.AtJoint).GroupBy(t => t.ContinuousDefectNo))
            {
                decimal startDistance = cgDefect.Min(t => t.Distance);
                decimal endDistance = cgDefect.Max(t => t.Distance);
                // Without a positive pipe length, only the group's first distance is emitted.
                if (pipeLength <= 0.0M)
                {
                    yield return startDistance;
                    continue;
                }
                // Example: distances 2 to 9 with pipe length 3 yield joints 2, 5 and 8; the end
                // distance itself is never emitted.
                for (decimal jointDistance = startDistance; jointDistance < endDistance; jointDistance += pipeLength)
                {
                    yield return jointDistance;
                }
            }
        }

        static ScoringSegmentCollection CreateSegmentCollection(IEnumerable<decimal> startDistances, decimal segmentLength)
        {
            var ret = new ScoringSegmentCollection(segmentLength);
            foreach (var startDistance in startDistances)
            {
                ret.Add(new ScoringSegment() {StartDistance = startDistance, EndDistance = startDistance + segmentLength });
            }
            return ret;
        }

        public ScoringSegmentCollection(decimal length)
        {
            this.SegmentLength = length;
        }

        public decimal SegmentLength
        {
            get;
            set;
        }

        public void Add(decimal position, Guid defectKey, string opCode, decimal scoreS, decimal scoreO)
        {
            foreach (var seg in this.GetSegmentsAt(position))
            {
                seg.AddDefect(position, defectKey, opCode, scoreS, scoreO);
            }
        }

        List<ScoringSegment> GetSegmentsAt(decimal position)
        {
            // Windows are half-open, so a position equal to a window's EndDistance is not in that
            // window.
            return this.Where(t => position >= t.StartDistance && position < t.EndDistance).ToList();
        }

        public List<ScoringSegment> GetRange(decimal startDistance, decimal endDistance, bool atJoint, decimal pipeLength)
        {
            pipeLength = System.Math.Round(pipeLength, 4);
            if (!atJoint || (atJoint && pipeLength <= 0.0M))
            {
                // Only segments lying wholly inside the range are returned, and EndDistance must
                // be strictly below endDistance.
                return this.Where(t => t.StartDistance >= startDistance && t.EndDistance < endDistance).ToList();
            }
            else
            {
                // collect the segments at each joint in the defect range
                List<ScoringSegment> enumerator = new List<ScoringSegment>();
                // Segments covering each joint position, stepped by the rounded pipeLength, are
                // gathered, and Distinct removes segments hit by more than one joint.
                for (decimal jointDistance = startDistance; jointDistance < endDistance; jointDistance += pipeLength)
                {
                    var jointSegments = GetSegmentsAt(jointDistance);
                    enumerator.AddRange(jointSegments);
                }
                return enumerator.Distinct().ToList();
            }
        }
    }
}
