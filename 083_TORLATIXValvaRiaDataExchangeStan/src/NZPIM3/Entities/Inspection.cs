/*
 * Holds one pipe survey as a flat record in which every field, including lengths, depths, grades,
 * dates and times, is kept as a string. Values therefore pass to and from CSV text with no parsing
 * or number formatting. The NZPIM4 exporter reads these properties in a fixed order to build each
 * row of Surveys.csv. Some property names differ from the CSV headers they are written under, so
 * any renaming must be checked against that header line.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.NZPIM3.Entities
{
    public class Inspection
    {
        public string SurveyID { get; set; }
        public string PipeAssetNo { get; set; }
        public string Standard { get; set; }
        public string US_Node { get; set; }
        public string DS_Node { get; set; }
        public string Material { get; set; }
        public string Diameter { get; set; }
        /// <summary>
        /// The NZPIM4 export writes this value in the column headed "line_length", followed
        /// directly by the two lining columns.
        /// </summary>
        public string InspectedLength { get; set; }
        public string DateStarted { get; set; }
        public string CompStatus { get; set; }
        public string SerGrade { get; set; }
        public string StrGrade { get; set; }
        /// <summary>
        /// Written under the lower-case header "comments".
        /// </summary>
        public string Comments { get; set; }
        public string StrPeakGrade { get; set; }
        public string SerPeakGrade { get; set; }
        public string StrPeak { get; set; }
        public string StrMean { get; set; }
        public string StrTotal { get; set; }
        public string StrNoDef { get; set; }
        public string SerPeak { get; set; }
        public string SerMean { get; set; }
        public string SerTotal { get; set; }
        public string SerNoDef { get; set; }
        public string PipeStatus { get; set; }
        public string DownDepth { get; set; }
        public string UpDepth { get; set; }
        /// <summary>
        /// Written under the header "Dia_Height".
        /// </summary>
        public string DiaHeight { get; set; }
        public string VideoRecorderNo { get; set; }
        public string Weather { get; set; }
        public string JointSpacing { get; set; }
        public string ContractNo { get; set; }
        public string ProjectName { get; set; }
        public string DownNodeType { get; set; }
        public string UpNodeType { get; set; }
        public string PreCleaned { get; set; }
        public string Setup { get; set; }
        public string UpLocation { get; set; }
        public string Contractor { get; set; }
        public string SurveyedBy { get; set; }
        public string Use { get; set; }
        public string Shape { get; set; }
        public string JobNumber { get; set; }
        public string TimeStarted { get; set; }
        public string DownLocation { get; set; }
        /// <summary>
        /// This and DsSurveyedDistance are written under headers containing spaces: "US Surveyed
        /// Distance" and "DS Surveyed Distance".
        /// </summary>
        public string UsSurveyedDistance { get; set; }
        public string DsSurveyedDistance { get; set; }
    }
}
