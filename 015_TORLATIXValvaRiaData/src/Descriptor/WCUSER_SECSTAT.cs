/*
 * Names 58 int constants, numbered 0 to 57 without gaps, with V_STA_Risk = 57 after STA_TimeStamp.
 * Its names and numbers match WCUSER_NODSTAT except for STA_Section_REF at 3 and the order of the
 * two members at 45 and 46.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCUSER_SECSTAT
    {
        
        Unknown = 0,
        
        STA_PK = 1,
        
        STA_TechAsst_REF = 2,
        
        STA_Section_REF = 3,
        
        STA_Inspection_FK = 4,
        
        STA_Type = 5,
        
        STA_Catalog_REF = 6,
        
        STA_Profile_REF = 7,
        
        STA_Template_REF = 8,
        
        STA_Valuator_REF = 9,
        
        STA_ValuationMethod = 10,
        
        STA_ValuationText = 11,
        
        STA_ValuationDate = 12,
        
        STA_LeadingDefect = 13,
        
        STA_LeadingFactor = 14,
        
        STA_SurveyLength = 15,
        
        STA_SurveyLengthScore = 16,
        
        STA_GradeScore1 = 17,
        
        STA_GradeScore2 = 18,
        
        STA_GradeScore3 = 19,
        
        STA_GradeScore4 = 20,
        
        STA_GradeScore5 = 21,
        
        /// <summary>
        /// Interim and final score and grade each have a Manu and an Auto member, with Manu first.
        /// The interim members sit at 22 to 25 and the final members at 29 to 32, so each final
        /// member is its interim member plus 7.
        /// </summary>
        STA_InterimScoreManu = 22,
        
        STA_InterimScoreAuto = 23,
        
        STA_InterimGradeManu = 24,
        
        STA_InterimGradeAuto = 25,
        
        STA_ScoreFactor = 26,
        
        STA_ScoreFactorValue = 27,
        
        STA_AdditionScore = 28,
        
        STA_FinalScoreManu = 29,
        
        STA_FinalScoreAuto = 30,
        
        STA_FinalGradeManu = 31,
        
        STA_FinalGradeAuto = 32,
        
        STA_FinalQuickScore = 33,
        
        STA_DefectGrade = 34,
        
        STA_HighestScore = 35,
        
        STA_HighestGrade = 36,
        
        STA_AverageGrade = 37,
        
        STA_ManualGrade = 38,
        
        STA_TotalScore = 39,
        
        STA_PeakScore = 40,
        
        STA_MeanScore = 41,
        
        STA_DefectCount = 42,
        
        STA_DefectLength = 43,
        
        STA_QuickScore = 44,
        
        /// <summary>
        /// STA_OverallScore is 45 and STA_OverallGrade is 46 here, the reverse of WCUSER_NODSTAT,
        /// so the two enums must be matched by name for these members.
        /// </summary>
        STA_OverallScore = 45,
        
        STA_OverallGrade = 46,
        
        STA_RatingIndex = 47,
        
        STA_OverallIndex = 48,
        
        STA_LoF = 49,
        
        STA_CoF = 50,
        
        STA_Control = 51,
        
        STA_Memo = 52,
        
        STA_SortOrder = 53,
        
        STA_SysData = 54,
        
        STA_Deleted = 55,
        
        STA_TimeStamp = 56,
        
        V_STA_Risk = 57,
    }
}
