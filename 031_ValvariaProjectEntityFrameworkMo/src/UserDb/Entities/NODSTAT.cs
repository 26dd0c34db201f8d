/*
 * Holds one NODSTAT row of scores and grades attached to a NODINSP inspection through
 * STA_Inspection_FKNavigation. Most metrics are nullable decimal columns, several as Manu and Auto
 * pairs side by side. The class computes none of them: whatever writes the row sets every value,
 * and nothing here keeps pairs, totals or averages consistent with each other.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public partial class NODSTAT
    {
        public Guid STA_PK { get; set; }
        public Guid? STA_TechAsst_REF { get; set; }
        public Guid? STA_Node_REF { get; set; }
        /// <summary>
        /// The only non-nullable link in the class: every NODSTAT carries one inspection key, while
        /// STA_Node_REF, STA_Catalog_REF and the other references stay optional.
        /// </summary>
        public Guid STA_Inspection_FK { get; set; }
        public string STA_Type { get; set; }
        public Guid? STA_Catalog_REF { get; set; }
        public Guid? STA_Profile_REF { get; set; }
        public Guid? STA_Template_REF { get; set; }
        public Guid? STA_Valuator_REF { get; set; }
        public string STA_ValuationMethod { get; set; }
        public string STA_ValuationText { get; set; }
        public DateTime? STA_ValuationDate { get; set; }
        public string STA_LeadingDefect { get; set; }
        public decimal? STA_LeadingFactor { get; set; }
        public decimal? STA_SurveyLength { get; set; }
        public decimal? STA_SurveyLengthScore { get; set; }
        /// <summary>
        /// Five numbered columns rather than a collection; code that walks them must name each of
        /// STA_GradeScore1 through STA_GradeScore5.
        /// </summary>
        public decimal? STA_GradeScore1 { get; set; }
        public decimal? STA_GradeScore2 { get; set; }
        public decimal? STA_GradeScore3 { get; set; }
        public decimal? STA_GradeScore4 { get; set; }
        public decimal? STA_GradeScore5 { get; set; }
        /// <summary>
        /// Manu and Auto values are stored separately for the interim and final score and grade;
        /// neither column overrides the other in this class, so callers decide which one to read.
        /// </summary>
        public decimal? STA_InterimScoreManu { get; set; }
        public decimal? STA_InterimScoreAuto { get; set; }
        public decimal? STA_InterimGradeManu { get; set; }
        public decimal? STA_InterimGradeAuto { get; set; }
        public decimal? STA_ScoreFactor { get; set; }
        public decimal? STA_ScoreFactorValue { get; set; }
        public decimal? STA_AdditionScore { get; set; }
        public decimal? STA_FinalScoreManu { get; set; }
        public decimal? STA_FinalScoreAuto { get; set; }
        public decimal? STA_FinalGradeManu { get; set; }
        public decimal? STA_FinalGradeAuto { get; set; }
        /// <summary>
        /// STA_FinalQuickScore and STA_QuickScore are strings, unlike the decimal scores, so they
        /// cannot be ordered numerically without parsing.
        /// </summary>
        public string STA_FinalQuickScore { get; set; }
        public decimal? STA_DefectGrade { get; set; }
        public decimal? STA_HighestScore { get; set; }
        public decimal? STA_HighestGrade { get; set; }
        public decimal? STA_AverageGrade { get; set; }
        public decimal? STA_ManualGrade { get; set; }
        public decimal? STA_TotalScore { get; set; }
        public decimal? STA_PeakScore { get; set; }
        public decimal? STA_MeanScore { get; set; }
        public int? STA_DefectCount { get; set; }
        public decimal? STA_DefectLength { get; set; }
        public string STA_QuickScore { get; set; }
        public decimal? STA_OverallGrade { get; set; }
        public decimal? STA_OverallScore { get; set; }
        public decimal? STA_RatingIndex { get; set; }
        public decimal? STA_OverallIndex { get; set; }
        public decimal? STA_LoF { get; set; }
        public decimal? STA_CoF { get; set; }
        public long? STA_Control { get; set; }
        public string STA_Memo { get; set; }
        public int? STA_SortOrder { get; set; }
        public decimal? STA_SysData { get; set; }
        public DateTime? STA_Deleted { get; set; }
        public DateTime? STA_TimeStamp { get; set; }

        /// <summary>
        /// Parent inspection of type NODINSP matching STA_Inspection_FK; null in memory until
        /// loaded.
        /// </summary>
        public virtual NODINSP STA_Inspection_FKNavigation { get; set; }
    }
}
