/*
 * Immutable pair of a surveyed stretch's start position and length, both set once through the
 * constructor.
 */
namespace TORLATIX.ValvaRia.Reporting.Base.ReportHelpers
{
    public class InspectedSectionPart
    {
        public InspectedSectionPart(decimal start, decimal length)
        {
            SurveyStart = start;
            SurveyLength = length;
        }

        public decimal SurveyStart { get; }
        public decimal SurveyLength { get; }
    }
}
