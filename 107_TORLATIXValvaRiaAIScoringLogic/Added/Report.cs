using System.Collections.Generic;

namespace TORLATIX.ValvaRia.AIScoring.Model
{
    /// <summary>
    /// The AI scoring run's report, saved as JSON: each section's score by key, the codes counted in the reference and
    /// the AI inspections, the codes one side has where the other has nothing in range, and each reference code's
    /// summed best score.
    /// </summary>
    public class Report
    {
        public Dictionary<string, double> Scores { get; } = new Dictionary<string, double>();
        public Dictionary<string, int> TotalCodesRef { get; } = new Dictionary<string, int>();
        public Dictionary<string, int> TotalCodesAI { get; } = new Dictionary<string, int>();
        public Dictionary<string, ReportCode> MissingCodes { get; } = new Dictionary<string, ReportCode>();
        public Dictionary<string, ReportCode> MissingReferenceCodes { get; } = new Dictionary<string, ReportCode>();
        public Dictionary<string, ReportCode> ObservationScores { get; } = new Dictionary<string, ReportCode>();

        /// <summary>One observation code with how often it was counted and its summed score.</summary>
        public class ReportCode
        {
            public string Code { get; set; }
            public int Count { get; set; }
            public double Score { get; set; }
        }
    }
}
