/*
 * Holds one report row: a section's key and number, a grade and a description.
 */
namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
    public class ScoringSummaryDefect
    {
        public int? SectionNumber { get; set; }
        public string SectionKey { get; set; }
        public decimal Grade { get; set; }
        public string Description { get; set; }
    }
}
