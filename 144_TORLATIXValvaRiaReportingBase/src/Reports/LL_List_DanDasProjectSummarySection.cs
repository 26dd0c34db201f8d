/*
 * Holds the DANDAS section summaries as a list, plus three sets of distinct job keys, map numbers
 * and video references drawn from all their inspections.
 */
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
    public class LL_List_DanDasProjectSummarySection : LL_List_ProjectSummarySectionBase<DanProjectSummarySection>
    {
        public string Street { get; set; }
        public HashSet<string> JobKeys { get; set; } = new HashSet<string>();
        public HashSet<string> MapNumbers { get; set; } = new HashSet<string>();
        public HashSet<string> VideoKeys { get; set; } = new HashSet<string>();

        public void RebuildCollections()
        {
            // The sets are cleared first, so calling this again after the list changes keeps no
            // old values. Null or blank values are skipped, and duplicates, compared
            // case-sensitively, are stored once.
            JobKeys.Clear();
            MapNumbers.Clear();
            VideoKeys.Clear();
            foreach (var inspection in this.SelectMany(i => i.Inspection))
            {
                if (!string.IsNullOrWhiteSpace(inspection.JOB_Key))
                {
                    JobKeys.Add(inspection.JOB_Key);
                }
                if (!string.IsNullOrWhiteSpace(inspection.INS_MapNumber))
                {
                    MapNumbers.Add(inspection.INS_MapNumber);
                }
                if (!string.IsNullOrWhiteSpace(inspection.INS_VideoRef))
                {
                    VideoKeys.Add(inspection.INS_VideoRef);
                }
            }
        }
    }
}
