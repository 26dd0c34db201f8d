/*
 * Holds one set of rating results for an inspection as nullable values tagged with PacpName
 * strings. PACP keeps these in its LacpRatings list. No score is computed here: every number and
 * rating string is stored exactly as assigned, and nothing relates the pipe ratings or indexes to
 * the grade scores.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities
{
    using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

    public class LacpRating
    {
        [PacpName("RatingID")]
        public int RatingId { get; set; }

        [PacpName("InspectionID")]
        public int InspectionId { get; set; }

        /// <summary>
        /// There are two runs of five grade scores, tagged STGradeScore1 to 5 and OMGradeScore1 to
        /// 5. Each is decimal?, so a missing score stays null rather than 0.
        /// </summary>
        [PacpName("STGradeScore1")]
        public decimal? StGradeScore1 { get; set; }

        [PacpName("STGradeScore2")]
        public decimal? StGradeScore2 { get; set; }

        [PacpName("STGradeScore3")]
        public decimal? StGradeScore3 { get; set; }

        [PacpName("STGradeScore4")]
        public decimal? StGradeScore4 { get; set; }

        [PacpName("STGradeScore5")]
        public decimal? StGradeScore5 { get; set; }

        [PacpName("OMGradeScore1")]
        public decimal? OmGradeScore1 { get; set; }

        [PacpName("OMGradeScore2")]
        public decimal? OmGradeScore2 { get; set; }

        [PacpName("OMGradeScore3")]
        public decimal? OmGradeScore3 { get; set; }

        [PacpName("OMGradeScore4")]
        public decimal? OmGradeScore4 { get; set; }

        [PacpName("OMGradeScore5")]
        public decimal? OmGradeScore5 { get; set; }

        [PacpName("STPipeRating")]
        public decimal? StPipeRating { get; set; }

        [PacpName("OMPipeRating")]
        public decimal? OmPipeRating { get; set; }

        [PacpName("OverallPipeRating")]
        public decimal? OverallPipeRating { get; set; }

        /// <summary>
        /// The quick ratings are strings, not numbers, so any text format is kept as given.
        /// </summary>
        [PacpName("STQuickRating")]
        public string StQuickRating { get; set; }

        [PacpName("OMQuickRating")]
        public string OmQuickRating { get; set; }

        [PacpName("LACPQuickRating")]
        public string LacpQuickRating { get; set; }

        [PacpName("STPipeRatingsIndex")]
        public decimal? StPipeRatingsIndex { get; set; }

        [PacpName("OMPipeRatingsIndex")]
        public decimal? OmPipeRatingsIndex { get; set; }

        [PacpName("OverallPipeRatingsIndex")]
        public decimal? OverallPipeRatingsIndex { get; set; }

        /// <summary>
        /// LoFLACP and Risk are nullable decimals and are not derived here.
        /// </summary>
        [PacpName("LoFLACP")]
        public decimal? LoFLacp { get; set; }

        [PacpName("Risk")]
        public decimal? Risk { get; set; }
    }
}
