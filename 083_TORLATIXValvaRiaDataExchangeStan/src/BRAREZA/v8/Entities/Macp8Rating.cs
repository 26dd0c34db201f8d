/*
 * Holds one MACP rating row linked to an inspection through InspectionId. Every score and index is
 * a nullable decimal, so a missing value stays null instead of turning into zero. The three quick
 * ratings are strings. Unlike Pacp8Rating and Lacp8Rating, the class has no base type and declares
 * all of its properties itself.
 */
using System;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Entities
{
    public class Macp8Rating
    {
        /// <summary>
        /// Both ids are non-nullable Guids, so an unset id still holds a value rather than null.
        /// </summary>
        [PacpName("RatingID")]
        public  Guid RatingId { get; set; }
        [PacpName("InspectionID")]
        public  Guid InspectionId { get; set; }

        /// <summary>
        /// The five ST grade scores are numbered 1 to 5 and mirror the five OM grade scores below;
        /// each can be absent on its own.
        /// </summary>
        [PacpName("STGradeScore1")]
        public  decimal? StGradeScore1 { get; set; }
        [PacpName("STGradeScore2")]
        public  decimal? StGradeScore2 { get; set; }
        [PacpName("STGradeScore3")]
        public  decimal? StGradeScore3 { get; set; }
        [PacpName("STGradeScore4")]
        public  decimal? StGradeScore4 { get; set; }
        [PacpName("STGradeScore5")]
        public  decimal? StGradeScore5 { get; set; }

        [PacpName("OMGradeScore1")]
        public  decimal? OmGradeScore1 { get; set; }
        [PacpName("OMGradeScore2")]
        public  decimal? OmGradeScore2 { get; set; }
        [PacpName("OMGradeScore3")]
        public  decimal? OmGradeScore3 { get; set; }
        [PacpName("OMGradeScore4")]
        public  decimal? OmGradeScore4 { get; set; }
        [PacpName("OMGradeScore5")]
        public  decimal? OmGradeScore5 { get; set; }

        /// <summary>
        /// The ST, OM and Overall MH ratings come in three parallel groups, along with the matching
        /// RatingsIndex values further down.
        /// </summary>
        [PacpName("STMHRating")]
        public decimal? STMHRating { get; set; }

        [PacpName("OMMHRating")]
        public decimal? OMMHRating { get; set; }

        [PacpName("OverallMHRating")]
        public decimal? OverallMHRating { get; set; }

        /// <summary>
        /// Quick ratings are kept as strings, not numbers, so their contents are stored as given
        /// and never parsed here.
        /// </summary>
        [PacpName("STQuickRating")]
        public string StQuickRating { get; set; }

        [PacpName("OMQuickRating")]
        public string OmQuickRating { get; set; }

        [PacpName("MACPQuickRating")]
        public string MACPQuickRating { get; set; }

        [PacpName("STMHRatingsIndex")]
        public decimal? STMHRatingsIndex { get; set; }
        [PacpName("OMMHRatingsIndex")]
        public decimal? OMMHRatingsIndex { get; set; }
        [PacpName("OverallMHRatingsIndex")]
        public decimal? OverallMHRatingsIndex { get; set; }

        /// <summary>
        /// LoFMacp and Risk are nullable decimals like the scores above, so an absent value stays
        /// null.
        /// </summary>
        [PacpName("LoFMACP")]
        public decimal? LoFMacp { get; set; }

        [PacpName("Risk")]
        public decimal? Risk { get; set; }
    }
}
