/*
 * Holds one scan's counts, lengths, areas and percentages as public fields, along with two string
 * lists of field names and values. Nothing here computes the totals; callers assign them directly.
 * ResetSummaryInfo creates each list if it is null and then empties it. The getters return the
 * lists themselves, so callers fill them after a reset. Until a reset or an assignment, both
 * getters return null.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.TallaDor
{
    public class TallaDorSummary
    {
        public string scan_id;
        public int from_id;
        public int to_id;
        public int pipe_diameter;
        public double total_distance_ft;
        public double total_distance_mm;
        public string pipe_material;
        public int raw_scan_no_data_points;
        public int no_filtered_data_points;
        public int no_small_defects;
        public int no_medium_defects;
        public int no_large_defects;
        public double total_minor_lps_flow_defect_area;
        public double total_moderate_lps_flow_defect_area;
        public double total_severe_lps_flow_defect_area;
        public double total_lps_flow_defect_area;
        public double small_defects_total_length;
        public double medium_defects_total_length;
        public double large_defects_total_length;
        public double all_defects_total_length;
        public double total_small_gpm_flow_defect_area;
        public double total_medium_gpm_flow_defect_area;
        public double total_large_gpm_flow_defect_area;
        public double all_gpm_defects_total_area;
        public double total_small_gpm_flow_defect_area_percent;
        public double total_medium_gpm_flow_defect_area_percent;
        public double total_large_gpm_flow_defect_area_percent;
        public double small_defects_total_length_percent;
        public double medium_defects_total_length_percent;
        public double large_defects_total_length_percent;
        public double all_defects_total_length_percent;
        /// <summary>
        /// These references are returned by the getters, so items a caller adds go straight into
        /// this summary.
        /// </summary>
        public List<string> m_summaryInfoFields;
        public List<string> m_summaryInfoValues;

        /// <summary>
        /// Clears the existing lists instead of replacing them, so any references handed out
        /// earlier by the getters also show empty contents.
        /// </summary>
        public void ResetSummaryInfo()
        {
            if (m_summaryInfoFields == null) {
                m_summaryInfoFields = new List<string>();
            }
            m_summaryInfoFields.Clear();

            if (m_summaryInfoValues == null) {
                m_summaryInfoValues = new List<string>();
            }
            m_summaryInfoValues.Clear();
        }
        /// <summary>
        /// Returns null if ResetSummaryInfo has never run and the field was never assigned.
        /// </summary>
        public List<string> GetSummaryFields() { return m_summaryInfoFields; }
        public List<string> GetSummaryValues() { return m_summaryInfoValues; }
    }
}
