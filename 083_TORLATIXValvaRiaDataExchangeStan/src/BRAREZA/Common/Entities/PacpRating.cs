using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities
{
    /// <summary>
    /// PACP rating
    /// </summary>
    public class PacpRating
    {
        /// <summary>
        /// Gets or sets RatingID.
        /// </summary>
        [PacpName("RatingID")]
        public int RatingId { get; set; }
        /// <summary>
        /// Gets or sets InspectionID.
        /// </summary>
        [PacpName("InspectionID")]
        public int InspectionId { get; set; }
        /// <summary>
        /// Gets or sets STGradeScore1.
        /// </summary>
        [PacpName("STGradeScore1")]
        public Decimal? StGradeScore1 { get; set; }
        /// <summary>
        /// Gets or sets STGradeScore2.
        /// </summary>
        [PacpName("STGradeScore2")]
        public Decimal? StGradeScore2 { get; set; }
        /// <summary>
        /// Gets or sets STGradeScore3.
        /// </summary>
        [PacpName("STGradeScore3")]
        public Decimal? StGradeScore3 { get; set; }
        /// <summary>
        /// Gets or sets STGradeScore4.
        /// </summary>
        [PacpName("STGradeScore4")]
        public Decimal? StGradeScore4 { get; set; }
        /// <summary>
        /// Gets or sets STGradeScore5.
        /// </summary>
        [PacpName("STGradeScore5")]
        public Decimal? StGradeScore5 { get; set; }
        /// <summary>
        /// Gets or sets OMGradeScore1.
        /// </summary>
        [PacpName("OMGradeScore1")]
        public Decimal? OmGradeScore1 { get; set; }
        /// <summary>
        /// Gets or sets OMGradeScore2.
        /// </summary>
        [PacpName("OMGradeScore2")]
        public Decimal? OmGradeScore2 { get; set; }
        /// <summary>
        /// Gets or sets OMGradeScore3.
        /// </summary>
        [PacpName("OMGradeScore3")]
        public Decimal? OmGradeScore3 { get; set; }
        /// <summary>
        /// Gets or sets OMGradeScore4.
        /// </summary>
        [PacpName("OMGradeScore4")]
        public Decimal? OmGradeScore4 { get; set; }
        /// <summary>
        /// Gets or sets OMGradeScore5.
        /// </summary>
        [PacpName("OMGradeScore5")]
        public Decimal? OmGradeScore5 { get; set; }
        /// <summary>
        /// Gets or sets STPipeRating.
        /// </summary>
        [PacpName("STPipeRating")]
        public Decimal? StPipeRating { get; set; }
        /// <summary>
        /// Gets or sets OMPipeRating.
        /// </summary>
        [PacpName("OMPipeRating")]
        public Decimal? OmPipeRating { get; set; }
        /// <summary>
        /// Gets or sets OverallPipeRating.
        /// </summary>
        [PacpName("OverallPipeRating")]
        public Decimal? OverallPipeRating { get; set; }
        /// <summary>
        /// Gets or sets STQuickRating.
        /// </summary>
        [PacpName("STQuickRating")]
        public string StQuickRating { get; set; }
        /// <summary>
        /// Gets or sets OMQuickRating.
        /// </summary>
        [PacpName("OMQuickRating")]
        public string OmQuickRating { get; set; }
        /// <summary>
        /// Gets or sets PACPQuickRating.
        /// </summary>
        [PacpName("PACPQuickRating")]
        public string PacpQuickRating { get; set; }
        /// <summary>
        /// Gets or sets STPipeRatingsIndex.
        /// </summary>
        [PacpName("STPipeRatingsIndex")]
        public Decimal? StPipeRatingsIndex { get; set; }
        /// <summary>
        /// Gets or sets OMPipeRatingsIndex.
        /// </summary>
        [PacpName("OMPipeRatingsIndex")]
        public Decimal? OmPipeRatingsIndex { get; set; }
        /// <summary>
        /// Gets or sets OverallPipeRatingsIndex.
        /// </summary>
        [PacpName("OverallPipeRatingsIndex")]
        public Decimal? OverallPipeRatingsIndex { get; set; }
        /// <summary>
        /// Gets or sets LoFPACP.
        /// </summary>
        [PacpName("LoFPACP")]
        public Decimal? LoFPacp { get; set; }
        /// <summary>
        /// Gets or sets Risk.
        /// </summary>
        [PacpName("Risk")]
        public Decimal? Risk { get; set; }
    }
}
