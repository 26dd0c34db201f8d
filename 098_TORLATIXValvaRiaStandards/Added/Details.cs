/*
 * Holds only string constants; no code runs here. The first block names values on a rated defect
 * record: scores, grades, their counts, interim copies and the points for each condition. The
 * second block names catalog list classes and the item keys looked up inside them. The last two
 * strings are clock-hour weight tables that are read character by character.
 */
namespace TORLATIX.ValvaRia.Standards
{
    /// <summary>
    /// The names the rating evaluator works with: the value names of a rated defect record
    /// (DefectRecord's late-bound fields, in H, S, O order for the three score classes), the list
    /// classes and items of a catalog profile that carry score-to-grade tables and basic
    /// conditions (the same ids the scoring library uses), and the clock weights that tell a
    /// defect at the crown from one at the invert.
    /// </summary>
    internal static class Details
    {
        /// <summary>
        /// These two names carry no class letter, unlike every value name after them.
        /// </summary>
        public const string SCORE = "SCORE";
        public const string GRADE = "GRADE";

        /// <summary>
        /// The final letter of each value name picks the score class, so a new value for a class
        /// needs the same letter.
        /// </summary>
        public const string SRE_SCORE = "SCOREH";
        public const string ATV_SCORE = "SCORES";
        public const string DWA_SCORE = "SCOREO";
        public const string SRE_GRADE = "GRADEH";
        public const string ATV_GRADE = "GRADES";
        public const string DWA_GRADE = "GRADEO";
        /// <summary>
        /// The count names follow the same pattern, with COUNT between the word and the class
        /// letter.
        /// </summary>
        public const string SRE_SCORE_CNT = "SCORECOUNTH";
        public const string ATV_SCORE_CNT = "SCORECOUNTS";
        public const string DWA_SCORE_CNT = "SCORECOUNTO";
        public const string SRE_GRADE_CNT = "GRADECOUNTH";
        public const string ATV_GRADE_CNT = "GRADECOUNTS";
        public const string DWA_GRADE_CNT = "GRADECOUNTO";
        /// <summary>
        /// The interim names are the names above with an INTERIM prefix, so a value and its interim
        /// copy differ only by that prefix.
        /// </summary>
        public const string INT_SRE_SCORE = "INTERIMSCOREH";
        public const string INT_ATV_SCORE = "INTERIMSCORES";
        public const string INT_DWA_SCORE = "INTERIMSCOREO";
        public const string INT_SRE_GRADE = "INTERIMGRADEH";
        public const string INT_ATV_GRADE = "INTERIMGRADES";
        public const string INT_DWA_GRADE = "INTERIMGRADEO";
        public const string INT_SRE_SCORE_CNT = "INTERIMSCORECOUNTH";
        public const string INT_ATV_SCORE_CNT = "INTERIMSCORECOUNTS";
        public const string INT_DWA_SCORE_CNT = "INTERIMSCORECOUNTO";
        public const string INT_SRE_GRADE_CNT = "INTERIMGRADECOUNTH";
        public const string INT_ATV_GRADE_CNT = "INTERIMGRADECOUNTS";
        public const string INT_DWA_GRADE_CNT = "INTERIMGRADECOUNTO";
        /// <summary>
        /// Only the add-on points have a single name. Every other points name and the defect length
        /// come in three forms, one per class letter.
        /// </summary>
        public const string ADD_ON_POINTS = "ADDONPOINTS";
        public const string DRAIN_SYSTEM_POINTS = "DRAINSYSTEMPOINTSH";
        public const string DRAIN_SYSTEM_POINTS_H = "DRAINSYSTEMPOINTSS";
        public const string DRAIN_SYSTEM_POINTS_O = "DRAINSYSTEMPOINTSO";
        public const string WATER_TYPE_POINTS = "WATERTYPEPOINTSH";
        public const string WATER_TYPE_POINTS_H = "WATERTYPEPOINTSS";
        public const string WATER_TYPE_POINTS_O = "WATERTYPEPOINTSO";
        public const string PROT_AREA_POINTS = "PROTECTIONAREAPOINTSH";
        public const string PROT_AREA_POINTS_H = "PROTECTIONAREAPOINTSS";
        public const string PROT_AREA_POINTS_O = "PROTECTIONAREAPOINTSO";
        public const string GROUND_WATER_POINTS = "GROUNDWATERPOINTSH";
        public const string GROUND_WATER_POINTS_H = "GROUNDWATERPOINTSS";
        public const string GROUND_WATER_POINTS_O = "GROUNDWATERPOINTSO";
        public const string SOIL_TYPE_POINTS = "SOILTYPEPOINTSH";
        public const string SOIL_TYPE_POINTS_H = "SOILTYPEPOINTSS";
        public const string SOIL_TYPE_POINTS_O = "SOILTYPEPOINTSO";
        public const string CLOCK_POS_POINTS = "CLOCKPOSPOINTSH";
        public const string CLOCK_POS_POINTS_H = "CLOCKPOSPOINTSS";
        public const string CLOCK_POS_POINTS_O = "CLOCKPOSPOINTSO";
        public const string AT_JOINT_POINTS = "ATJOINTPOINTSH";
        public const string AT_JOINT_POINTS_H = "ATJOINTPOINTSS";
        public const string AT_JOINT_POINTS_O = "ATJOINTPOINTSO";
        public const string DEFECT_LENGTH = "DLENGTHH";
        public const string DEFECT_LENGTH_H = "DLENGTHS";
        public const string DEFECT_LENGTH_O = "DLENGTHO";

        /// <summary>
        /// Each LC_ID_ string is the id of a list class in the catalog profile, not a record value
        /// name.
        /// </summary>
        public const string INT_20000GRADE = "LC_ID_RATING_IS";
        public const string DEF_20000GRADE = "LC_ID_RATING_DS";
        public const string INT_800GRADE = "LC_ID_STRUCT_GRADE";
        public const string INT_1000GRADE = "LC_ID_SERVICE_GRADE";
        public const string CLASS_DRAIN_SYSTEM_EX = "LC_ID_DRAIN_TYPE";
        public const string CLASS_WATER_TYPE_EX = "LC_ID_WW_TYPE";
        public const string CLASS_PROT_AREA_EX = "LC_ID_PROT_AREA";
        public const string CLASS_SOIL_TYPE_2000 = "LC_ID_SOIL_TYPE";
        public const string CLASS_GROUND_WATER_EX = "LC_ID_GROUND_WATER";
        public const string CLASS_RADIAL_EXTENT = "LC_ID_RATING_CLK";
        /// <summary>
        /// These three are item keys inside the radial-extent list class, not list class ids.
        /// </summary>
        public const string RADIAL_EXTENT_03_09 = "0309";
        public const string RADIAL_EXTENT_09_03 = "0903";
        public const string RADIAL_EXTENT_12_12 = "1212";
        public const string CLASS_AT_JOINT_EX = "LC_ID_RATING_AJ";
        /// <summary>
        /// This is the item key looked up in the at-joint list class.
        /// </summary>
        public const string AT_JOINT_ITEM = "AJ";

        /// <summary>Weight of each clock hour 0..12 towards the crown and towards the invert.</summary>
        public const string ADJ_CLOCK_TOP = "0210000000123";
        /// <summary>
        /// Each string has 13 characters, one digit per hour from 0 to 12, read by position. For
        /// example, hour 12 weighs 3 in the top table and 0 in this one. Hour 6 weighs 3 here and 0
        /// in the top table.
        /// </summary>
        public const string ADJ_CLOCK_BOT = "0000123210000";
    }
}
