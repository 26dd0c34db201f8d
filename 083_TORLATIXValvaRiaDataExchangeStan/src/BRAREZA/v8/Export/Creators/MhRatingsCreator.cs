/*
 * Builds one rating record for an inspection from two node statistics rows, one of type STR and
 * one of type OPE, and adds it to the standard model. Scores are rounded to whole numbers, index
 * values to one decimal place, and LoF and Risk are formatted to one decimal place. Several values
 * fall back from the STR row to the OPE row.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Export.Creators
{
    public class MhRatingsCreator
    {
        /// <summary>
        /// Both precisions are one decimal place; LOF_DECIMAL_PLACES also sets the rounding of the
        /// three ratings index values.
        /// </summary>
        private const int LOF_DECIMAL_PLACES = 1;
        private const int RISK_DECIMAL_PLACES = 1;

        private ValvariaModelExport m_model;
        private MACP8Model m_standardModel;

        public MhRatingsCreator(ValvariaModelExport model, MACP8Model standardModel)
        {
            m_model = model;
            m_standardModel = standardModel;
        }

        public void Build(Guid insPk, Guid inspectionIndex)
        {
            NODSTAT nodstat = m_model.NodeStatistics.FirstOrDefault(stat => stat.STA_Inspection_FK.Equals(insPk) && stat.STA_Type == "STR");
            NODSTAT omstat = m_model.NodeStatistics.FirstOrDefault(stat => stat.STA_Inspection_FK.Equals(insPk) && stat.STA_Type == "OPE");

            // Unless both rows exist, no rating is added at all, so an inspection with only one
            // kind of statistics gets none.
            if (nodstat == null || omstat == null)
            {
                return;
            }

            // Every .Value below needs its field to be non-null; a null throws
            // InvalidOperationException and no rating is added. Math.Round rounds midpoints to
            // even by default, so a grade score of 2.5 becomes 2 and 3.5 becomes 4. The overall
            // rating comes from the STR row's peak score, the overall index from its highest
            // grade. MACPQuickRating falls back from STR to OPE to "0000", and Risk falls back to
            // 0.
            Macp8Rating rating = new Macp8Rating
            {
                RatingId = Guid.NewGuid(),
                InspectionId = inspectionIndex,

                StGradeScore1 = Math.Round(nodstat.STA_GradeScore1.Value, 0),
                StGradeScore2 = Math.Round(nodstat.STA_GradeScore2.Value, 0),
                StGradeScore3 = Math.Round(nodstat.STA_GradeScore3.Value, 0),
                StGradeScore4 = Math.Round(nodstat.STA_GradeScore4.Value, 0),
                StGradeScore5 = Math.Round(nodstat.STA_GradeScore5.Value, 0),

                OmGradeScore1 = Math.Round(omstat.STA_GradeScore1.Value, 0),
                OmGradeScore2 = Math.Round(omstat.STA_GradeScore2.Value, 0),
                OmGradeScore3 = Math.Round(omstat.STA_GradeScore3.Value, 0),
                OmGradeScore4 = Math.Round(omstat.STA_GradeScore4.Value, 0),
                OmGradeScore5 = Math.Round(omstat.STA_GradeScore5.Value, 0),

                STMHRating = Math.Round(nodstat.STA_TotalScore.Value, 0),
                OMMHRating = Math.Round(omstat.STA_TotalScore.Value, 0),
                OverallMHRating = Math.Round(nodstat.STA_PeakScore.Value, 0),

                StQuickRating = nodstat.STA_QuickScore,
                OmQuickRating = omstat.STA_QuickScore,

                MACPQuickRating = nodstat.STA_FinalQuickScore ?? omstat.STA_FinalQuickScore ?? "0000",

                STMHRatingsIndex = Math.Round(nodstat.STA_MeanScore.Value, LOF_DECIMAL_PLACES),
                OMMHRatingsIndex = Math.Round(omstat.STA_MeanScore.Value, LOF_DECIMAL_PLACES),
                OverallMHRatingsIndex = Math.Round(nodstat.STA_HighestGrade.Value, LOF_DECIMAL_PLACES),
                LoFMacp = Brareza8DecimalFormatter.Format(nodstat.STA_LoF ?? omstat.STA_LoF, LOF_DECIMAL_PLACES),
                Risk = Brareza8DecimalFormatter.Format(nodstat.V_STA_Risk ?? omstat.V_STA_Risk ?? 0, RISK_DECIMAL_PLACES)
            };

            // Each call that passes the check adds one rating, so calling Build twice for one
            // inspection adds two.
            m_standardModel.Ratings.Add(rating);
        }
    }
}
