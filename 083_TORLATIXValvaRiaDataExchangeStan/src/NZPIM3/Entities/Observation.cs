/*
 * Holds one defect or feature found during a survey, with every value kept as a string.
 * Observations sit in their own flat list beside the inspections, not inside them. Each one
 * therefore carries its own SurveyID, the same field that Inspection has.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.NZPIM3.Entities
{
    public class Observation
    {
        public string ObsID { get; set; }
        public string SurveyID { get; set; }
        public string VideoCount { get; set; }
        public string PhotoNumber { get; set; }
        public string PhotoFileName { get; set; }
        public string RelDistFrom { get; set; }
        public string Continuity { get; set; }
        public string Condition { get; set; }
        public string PositionFrom { get; set; }
        public string PositionTo { get; set; }
        public string Remarks { get; set; }
        public string PhotoAttached { get; set; }
        public string MeasureFrom { get; set; }
        public string RelDistTo { get; set; }
        public string Severity { get; set; }
        public string TotalScore { get; set; }
    }
}
