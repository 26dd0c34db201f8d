/*
 * Assembles continuous defects from defect records grouped by a shared key: each group yields one
 * start record, its change records and one end record. Distances and length are derived from the
 * start and end records on each read.
 */
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.Scoring.RatingClasses
{
    internal class ContinuousDefect
    {
        public string Number { get; set; }
        /// <summary>
        /// With no start record this falls back to 0; EndDistance does the same.
        /// </summary>
        public decimal StartDistance => StartDefect?.Distance ?? 0;
        public decimal EndDistance => EndDefect?.Distance ?? 0;
        /// <summary>
        /// Example: start at 12.5 and end at 20 gives 7.5; with no end record EndDistance is 0, so
        /// the result is -12.5.
        /// </summary>
        public decimal Length => EndDistance - StartDistance;
        public DefectRecord StartDefect { get; set; }
        public DefectRecord EndDefect { get; set; }

        /// <summary>
        /// Lazily yields start, then changes in stored order, then end; a missing start or end is
        /// yielded as null.
        /// </summary>
        public IEnumerable<DefectRecord> GetAllDefects()
        {
            yield return StartDefect;
            foreach (var item in Changes)
                yield return item;

            yield return EndDefect;
        }

        public List<DefectRecord> Changes { get; set; } = new List<DefectRecord>();

    }

    internal class ContinuousDefectCollection : List<ContinuousDefect>
    {
        public static ContinuousDefectCollection Create(IEnumerable<IGrouping<string, DefectRecord>> defectGroups)
        {
            var res = new ContinuousDefectCollection();
            foreach (var g in defectGroups)
            {
                var c = new ContinuousDefect
                {
                    Number = g.Key,
                    StartDefect = g.FirstOrDefault(t => t.IsCDStart),
                    Changes = g.Where(t => t.IsCDChange).ToList(),
                    EndDefect = g.FirstOrDefault(t => t.IsCDEnd)
                };
                res.Add(c);
            }
            return res;
        }
    }
}
