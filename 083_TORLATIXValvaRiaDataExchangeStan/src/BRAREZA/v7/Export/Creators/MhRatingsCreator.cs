/*
 * Builds at most one MACP rating row per inspection from the project's node statistics by
 * combining a structural record (type STR) and an operational record (type OPE). Build is called
 * per inspection with its database key and its row number in the export, and it appends to the
 * Ratings collection of the shared standard model. RatingId comes from a counter held by this
 * instance, so ids are unique and sequential only while one creator is reused for all inspections.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Entities;
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v7.Export.Creators
{
    public class MhRatingsCreator
    {
        /// <summary>
        /// Database model for current inspection project
        /// </summary>
        private readonly ValvariaModelExport m_model;
        private readonly MACP7Model m_standardModel;
        /// <summary>
        /// Next RatingId. It starts at 1 and advances only when a row is actually added, so an
        /// inspection skipped for missing statistics leaves no gap.
        /// </summary>
        private int index;

        public MhRatingsCreator(ValvariaModelExport model, MACP7Model standardModel)
        {
            m_model = model;
            m_standardModel = standardModel;
            index = 1;
        }

        /// <summary>
        /// insPk matches statistics by their inspection foreign key. inspectionIndex becomes the
        /// row's InspectionId, linking the rating to that inspection's row.
        /// </summary>
        public void Build(Guid insPk, int inspectionIndex)
        {
            // Only the first matching record of each type is used, and later duplicates for the
            // same inspection are ignored.
            var ratingNodeStatisticsStr = m_model.NodeStatistics
				.FirstOrDefault(stat => stat.STA_Inspection_FK.Equals(insPk) && stat.STA_Type == "STR");

            var ratingNodeStatisticsOper = m_model.NodeStatistics
				.FirstOrDefault(stat => stat.STA_Inspection_FK.Equals(insPk) && stat.STA_Type == "OPE");

            // Both records are required; if either is missing, no row is written and the counter
            // stays unchanged.
            if (ratingNodeStatisticsStr == null || ratingNodeStatisticsOper == null)
				return;


			// Overall fields take the structural record, and some fields fall back to the
			// operational one. MACPQuickRating takes the structural final quick score, else the
			// operational one, else "0000". LoFMacp can still end up null, but Risk becomes the
			// default value of its type when both are null.
			var ratingMH = new Common.Entities.MacpRating()
            {
                RatingId = index++,
                InspectionId = inspectionIndex,

                //Structural Field Values
                StGradeScore1 = ratingNodeStatisticsStr.STA_GradeScore1,
                StGradeScore2 = ratingNodeStatisticsStr.STA_GradeScore2,
                StGradeScore3 = ratingNodeStatisticsStr.STA_GradeScore3,
                StGradeScore4 = ratingNodeStatisticsStr.STA_GradeScore4,
                StGradeScore5 = ratingNodeStatisticsStr.STA_GradeScore5,

                //Operational Field Values
                OmGradeScore1 = ratingNodeStatisticsOper.STA_GradeScore1,
                OmGradeScore2 = ratingNodeStatisticsOper.STA_GradeScore2,
                OmGradeScore3 = ratingNodeStatisticsOper.STA_GradeScore3,
                OmGradeScore4 = ratingNodeStatisticsOper.STA_GradeScore4,
                OmGradeScore5 = ratingNodeStatisticsOper.STA_GradeScore5,

                //Calculated Field Values
                STMHRating = ratingNodeStatisticsStr.STA_TotalScore,
                OMMHRating = ratingNodeStatisticsOper.STA_TotalScore,
                OverallMHRating = ratingNodeStatisticsStr.STA_PeakScore,
                StQuickRating = ratingNodeStatisticsStr.STA_QuickScore,
                OmQuickRating = ratingNodeStatisticsOper.STA_QuickScore,
                MACPQuickRating = ratingNodeStatisticsStr.STA_FinalQuickScore ?? ratingNodeStatisticsOper.STA_FinalQuickScore ?? "0000",
                STMHRatingsIndex = ratingNodeStatisticsStr.STA_MeanScore,
                OMMHRatingsIndex = ratingNodeStatisticsOper.STA_MeanScore,

                OverallMHRatingsIndex = ratingNodeStatisticsStr.STA_HighestGrade,

                LoFMacp = ratingNodeStatisticsStr.STA_LoF ?? ratingNodeStatisticsOper.STA_LoF,
                Risk = ratingNodeStatisticsStr.V_STA_Risk ?? ratingNodeStatisticsOper.V_STA_Risk.GetValueOrDefault()
            };

            m_standardModel.Ratings.Add(ratingMH);
        }
    }
}
