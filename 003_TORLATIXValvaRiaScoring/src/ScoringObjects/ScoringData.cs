/*
 * Bundles one asset with its inspection, parts, entries and defects for scoring, and marks
 * continuous defects when they are read. Each read of Defects first runs SetContDefects. It flags
 * the start, change and end members of each chain only when some defect has a CD_Code1 and no
 * defect is flagged yet, so existing flags are kept and later reads change nothing.
 */
using TORLATIX.ValvaRia.Scoring.RatingClasses;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.Scoring.ScoringObjects
{
    public class ScoringData
    {
        private List<ScoringDefectData> m_defects;

        public ScoringAssetData Asset { get; set; }

        public ScoringInspectionData Inspection { get; set; }

        public List<ScoringDefectData> Defects
        {
            get
            {
                SetContDefects();
                return m_defects;
            }

            set
            {
                m_defects = value;
            }
        }

        private void SetContDefects()
        {
            if (m_defects != null && m_defects.Any(t => !string.IsNullOrEmpty(t.CD_Code1)))
            {
                if (!m_defects.Any(t => t.IsCDStart || t.IsCDChange || t.IsCDEnd))
                {
                    // Chain order is Distance, or Depth when Distance is null, then SortOrder. The
                    // chain key is CD_Code1 without its first character, so "A01" and "B01" share
                    // chain "01", and a one-character code gets the empty key.
                    foreach (var croupedDefects in m_defects
                                                  .Where(t => !string.IsNullOrEmpty(t.CD_Code1))
                                                  .OrderBy(t => t.Distance != null ? t.Distance : t.Depth)
                                                  .ThenBy(t => t.SortOrder)
                                                   .GroupBy(t => t.CD_Code1.Length > 1 ? t.CD_Code1.Substring(1) : string.Empty))
                    {
                        var defectList = croupedDefects.ToList();
                        // Every member starts as a change, then the last becomes the end and the
                        // first the start, so a one-member chain is both start and end.
                        defectList.ForEach(t => { t.IsCDChange = true; });
                        var lastDefect = defectList.Last();
                        lastDefect.IsCDEnd = true;
                        lastDefect.IsCDChange = false;
                        var firstDefect = defectList.First();
                        firstDefect.IsCDStart = true;
                        firstDefect.IsCDChange = false;
                    }
                }
            }
        }

        public List<ScoringPartData> Parts { get; set; }

        public List<ScoringEntryData> Entries { get; set; }
    }
}
