/*
 * Holds one detail sample as public fields, linked to its scan by scan_id and the summary and
 * detail ids.
 */
namespace TORLATIX.ValvaRia.TallaDor
{
    public class TallaDorDetailEntry
    {
        public int scan_summary_id;
        public int scan_detail_id;
        public string scan_id;
        /// <summary>
        /// DetailsSorter compares only this field, so entries with the same distance count as equal
        /// when sorted.
        /// </summary>
        public double distance;
        public int total_current;
        public int pressure;
        public int raw_defect_current;
        public int fwd_corrected_defect_current;
        public int bkwd_corrected_defect_current;
        public int fwd_filter_trace_value;
        public int bkwd_filter_trace_value;
        public int final_corrected_defect_current;
        public int timestamp;
        public System.DateTime last_updated;
        public string company_id;
    }
}
