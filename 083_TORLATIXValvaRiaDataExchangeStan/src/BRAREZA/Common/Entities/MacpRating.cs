/*
 * Holds one set of rating results as nullable values tagged with PacpName strings. It has the same
 * grade score layout as LacpRating, but uses MH ratings and indexes, MACPQuickRating and LoFMACP
 * in place of the pipe members. Nothing is computed here; each value is stored exactly as
 * assigned.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities
{
    using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

    public class MacpRating
    {
        /// <summary>
        /// RatingId and InspectionId are plain int, so an unset key reads as 0.
        /// </summary>
        [PacpName("RatingID")]
        public int RatingId { get; set; }

        [PacpName("InspectionID")]
        public int InspectionId { get; set; }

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

        /// <summary>
        /// These properties use upper-case names such as STMHRating and OMMHRating that match their
        /// tags, unlike the mixed-case names on LacpRating, so callers must use the exact spelling.
        /// </summary>
        [PacpName("STMHRating")]
        public decimal? STMHRating { get; set; }

        [PacpName("OMMHRating")]
        public decimal? OMMHRating { get; set; }

        [PacpName("OverallMHRating")]
        public decimal? OverallMHRating { get; set; }

        [PacpName("STQuickRating")]
        public string StQuickRating { get; set; }

        [PacpName("OMQuickRating")]
        public string OmQuickRating { get; set; }

        /// <summary>
        /// This is a string, so the quick rating is kept as whatever text is assigned.
        /// </summary>
        [PacpName("MACPQuickRating")]
        public string MACPQuickRating { get; set; }

        [PacpName("STMHRatingsIndex")]
        public decimal? STMHRatingsIndex { get; set; }

        [PacpName("OMMHRatingsIndex")]
        public decimal? OMMHRatingsIndex { get; set; }

        [PacpName("OverallMHRatingsIndex")]
        public decimal? OverallMHRatingsIndex { get; set; }

        [PacpName("LoFMACP")]
        public decimal? LoFMacp { get; set; }

        [PacpName("Risk")]
        public decimal? Risk { get; set; }
    }
}
