/*
 * Maps one row of grading and scoring results for a single SECINSP row, linked by the required
 * STA_Inspection_FK and its navigation property. Optional Guid references point to an asset,
 * section, catalog, profile, template and valuator without navigation properties. The class
 * computes nothing: every score, grade, index and count is a stored nullable value filled in by
 * whoever populates the entity.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public partial class SECSTAT
    {
        public Guid STA_PK { get; set; }
        public Guid? STA_TechAsst_REF { get; set; }
        public Guid? STA_Section_REF { get; set; }
        /// <summary>
        /// Apart from the key, this is the only non-nullable Guid in the class, so it is the one
        /// required link.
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
        /// Five grade scores are kept as numbered columns rather than a collection, so adding a
        /// sixth grade means adding a new property and column.
        /// </summary>
        public decimal? STA_GradeScore1 { get; set; }
        public decimal? STA_GradeScore2 { get; set; }
        public decimal? STA_GradeScore3 { get; set; }
        public decimal? STA_GradeScore4 { get; set; }
        public decimal? STA_GradeScore5 { get; set; }
        /// <summary>
        /// Manual and automatic results are stored side by side as Manu and Auto pairs for the
        /// interim and final score and grade; nothing here chooses between them, so callers must
        /// pick the one they need.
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
        /// Quick scores are strings, not decimals like the other results.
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
        public decimal? STA_OverallScore { get; set; }
        public decimal? STA_OverallGrade { get; set; }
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
        /// Virtual navigation to the graded inspection, paired by name with STA_Inspection_FK.
        /// </summary>
        public virtual SECINSP STA_Inspection_FKNavigation { get; set; }
    }
}
