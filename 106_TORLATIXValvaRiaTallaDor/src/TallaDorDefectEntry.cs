/*
 * Holds one defect record as public fields: its start, end, length, area and a one-character
 * grade, linked to a scan by scan_id.
 */
namespace TORLATIX.ValvaRia.TallaDor
{
    public class TallaDorDefectEntry
    {
        public string scan_id;
        public double analysis_defect_start;
        public double analysis_defect_end;
        public double analysis_defect_length;
        public double analysis_defect_area;
        public char analysis_defect_grade;
        public string friendly_name;
        /// <summary>
        /// Name reads and writes friendly_name directly, so both always show the same value.
        /// </summary>
        public string Name { get { return friendly_name; } 
                              set { friendly_name = value; } }
    }
}
