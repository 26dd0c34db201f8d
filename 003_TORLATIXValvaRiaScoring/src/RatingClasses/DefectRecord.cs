/*
 * Holds one defect observation of a scoring run. It exposes the defect through typed properties
 * and through a string-keyed indexer, and both map onto the same private fields. A record is built
 * either from typed values or from loosely typed objects; the object values are parsed with
 * TryParse, so bad input falls back to zero, false or an empty string. After scoring,
 * SetScoringResult writes a score and grade into the default, structural or operating set and ORs
 * the matching flag into ScoreClass. Per-class points and lengths are kept in separate H, S and O
 * fields, and a value written through an indexer key reads back through the property that shares
 * its field.
 */
using System.ComponentModel;
using System;

using TORLATIX.ValvaRia.Scoring.Interfaces;

namespace TORLATIX.ValvaRia.Scoring.RatingClasses
{
    /// <summary>
    /// Implementation of the DefectRecord
    /// </summary>
    public class DefectRecord : RatingRecord, IDefectRecord
    {
        #region Konstruktoren

        /// <summary>
        /// Initializes a new instance of the <see cref="DefectRecord"/> class
        /// </summary>
        /// <param name="primary">PrimaryKey</param>
        /// <param name="distance">Distance</param>
        /// <param name="code">Code</param>
        /// <param name="sortOrder">SortOrder</param>
        public DefectRecord(Guid primary, decimal distance, string code, long sortOrder)
        {
            // Minimal constructor: only the key, position, code and sort order come from the
            // caller, and the optional columns are reset below. m_Memo is not assigned here, so it
            // keeps its field default of null, as do Char1, Char2, TypeFlags, ContinuousDefectDist
            // and every per-class point field.
            this.m_PrimaryKey = primary;
            this.m_Distance = distance;
            this.m_Code = code;

            // Clock positions start at 0 and the optional text and quantity columns at null. The
            // object-based constructor turns missing text into an empty string instead, so code
            // reading ContinuousDefect or Part must handle null for records built here.
            this.m_Clock1 = 0;
            this.m_Clock2 = 0;
            this.m_ContDef = null;
            this.m_ContDefNo = null;
            this.m_Quant1 = null;
            this.m_Quant2 = null;
            this.m_Quant3 = null;
            this.m_Other1 = null;
            this.m_Other2 = null;
            this.m_Other3 = null;
            this.m_AtJoint = false;
            this.m_Part = null;

            // The sort order is the value the indexer returns for the key COL_ID_COUNTER.
            this.m_SortOrder = sortOrder;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DefectRecord"/> class
        /// </summary>
        /// <param name="primary">PrimaryKey</param>
        /// <param name="distance">Distance</param>
        /// <param name="code">Code</param>
        /// <param name="clock1">Clock1</param>
        /// <param name="clock2">Clock2</param>
        /// <param name="contDef">ContinuousDefect</param>
        /// <param name="contDefNo">ContinuousDefectNo</param>
        /// <param name="quant1">Quant1</param>
        /// <param name="quant2">Quant2</param>
        /// <param name="quant3">Quant3</param>
        /// <param name="other1">Other1</param>
        /// <param name="other2">Other2</param>
        /// <param name="other3">Other3</param>
        /// <param name="atJoint">AtJoint</param>
        /// <param name="part">Part</param>
        /// <param name="memo">Memo</param>
        /// <param name="sortOrder">SortOrder</param>
        public DefectRecord(Guid primary, decimal distance, string code, int clock1, int clock2, string contDef, string contDefNo, object quant1, object quant2, object quant3, object other1, object other2, object other3, bool atJoint, string part, string memo, long sortOrder)
        {
            // Typed full constructor: every argument is stored as passed, with no conversion or
            // check. A null code, part or memo stays null, and clock values are kept whatever
            // their size.
            this.m_PrimaryKey = primary;
            this.m_Distance = distance;
            this.m_Code = code;

            this.m_Clock1 = clock1;
            this.m_Clock2 = clock2;
            this.m_ContDef = contDef;
            this.m_ContDefNo = contDefNo;
            // In every constructor the quantity and other columns are kept as raw objects. Their
            // runtime type is whatever the caller supplies, and the indexer hands them back
            // unchanged.
            this.m_Quant1 = quant1;
            this.m_Quant2 = quant2;
            this.m_Quant3 = quant3;
            this.m_Other1 = other1;
            this.m_Other2 = other2;
            this.m_Other3 = other3;
            this.m_AtJoint = atJoint;
            this.m_Part = part;
            // Of the two typed constructors, only this one sets the memo.
            this.m_Memo = memo;

            this.m_SortOrder = sortOrder;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DefectRecord"/> class
        /// </summary>
        /// <param name="primary">PrimaryKey</param>
        /// <param name="distance">Distance</param>
        /// <param name="code">Code</param>
        /// <param name="clock1">Clock1</param>
        /// <param name="clock2">Clock2</param>
        /// <param name="contDef">ContinuousDefect</param>
        /// <param name="contDefNo">ContinuousDefectNo</param>
        /// <param name="quant1">Quant1</param>
        /// <param name="quant2">Quant2</param>
        /// <param name="quant3">Quant3</param>
        /// <param name="other1">Other1</param>
        /// <param name="other2">Other2</param>
        /// <param name="other3">Other3</param>
        /// <param name="atJoint">AtJoint</param>
        /// <param name="part">Part</param>
        /// <param name="memo">Memo</param>
        /// <param name="sortOrder">SortOrder</param>
        public DefectRecord(Guid primary, object distance, object code, object clock1, object clock2, object contDef, object contDefNo, object quant1, object quant2, object quant3, object other1, object other2, object other3, object atJoint, object part, object memo, object sortOrder)
        {
            // Defaults are written before parsing so that every field has a defined value. When
            // parsing fails, the TryParse calls below write 0 or false themselves, so failed
            // numeric or boolean input ends with the same value as these defaults.
            this.m_Distance = 0;
            this.m_Code = string.Empty;

            this.m_Clock1 = 0;
            this.m_Clock2 = 0;
            this.m_ContDef = string.Empty;
            this.m_ContDefNo = string.Empty;
            this.m_AtJoint = false;
            this.m_Part = string.Empty;

            this.m_SortOrder = 0;


            // The primary key is the only argument that arrives already typed. Everything else
            // comes in as object, as from a data row, and is converted through its string form
            // below.
            this.m_PrimaryKey = primary;

            // Convert.ToString and Decimal.TryParse both use the current culture, so a boxed
            // decimal survives the round trip. A null or DBNull value becomes an empty string, the
            // parse fails and the distance is 0. Example: "12.5" parses to 12.5 under a culture
            // whose decimal separator is a dot, while "abc" yields 0 without throwing.
            Decimal.TryParse(Convert.ToString(distance), out this.m_Distance);
            // Convert.ToString returns an empty string for null, so Code is never null for records
            // built by this constructor.
            this.m_Code = Convert.ToString(code);

            // Clock positions must parse as whole numbers. The text "3" gives 3, while "3.5" or an
            // empty value fails and leaves 0.
            Int32.TryParse(Convert.ToString(clock1),out this.m_Clock1);
            Int32.TryParse(Convert.ToString(clock2),out this.m_Clock2);
            this.m_ContDef = Convert.ToString(contDef);
            this.m_ContDefNo = Convert.ToString(contDefNo);
            // Quantities and other values are not converted here; they keep their original boxed
            // type.
            this.m_Quant1 = quant1;
            this.m_Quant2 = quant2;
            this.m_Quant3 = quant3;
            this.m_Other1 = other1;
            this.m_Other2 = other2;
            this.m_Other3 = other3;
            // Boolean.TryParse accepts only the words true and false, in any letter case and with
            // surrounding white space. A boxed bool round-trips as "True" or "False", but "1",
            // "0", "Y" or null all end as false.
            Boolean.TryParse(Convert.ToString(atJoint),out this.m_AtJoint);
            // Part and memo become empty strings when the source value is null.
            this.m_Part = Convert.ToString(part);
            this.m_Memo = Convert.ToString(memo);
        
            // The sort order is parsed as a 64-bit integer. A fractional or empty value leaves 0,
            // so several records built from such input would all share sort order 0.
            long.TryParse(Convert.ToString(sortOrder), out this.m_SortOrder);
        }
        #endregion
        #region Methods

        /// <summary>
        /// set rating records with the result values 
        /// <para>Used resources: None</para>
        /// <para>Changes Properties: ScoreS,GradeS,ScoreCountS,GradeCountS,HasStructDefect,ScoreO,GradeO,ScoreCountO,GradeCountO,HasOperDefect,ScoreH,GradeH,ScoreCountH,GradeCountH,HasScoring</para>
        /// <para>Changes Resources: None</para>
        /// </summary>
        /// <param name="scoreClassType">Defect score class type</param>
        /// <param name="score">score</param>
        /// <param name="grade">grade</param>
        public override void SetScoringResult(ScoreClassType scoreClassType, decimal score, decimal grade)
        {
            // Each call handles exactly one class, and the match is by equality. Any other value,
            // including an OR of two of these classes, matches no branch and leaves the record
            // unchanged. ScoreClass is ORed rather than assigned, so calls for different classes
            // accumulate: a Structural call followed by an Operating call leaves both flags set.
            if (scoreClassType == ScoreClassType.Default)
            {
                this.ScoreClass |= ScoreClassType.Default;
                // The same score goes into the score and the score-count property, and the same
                // grade into grade and grade-count, so after one call both pairs agree. For the
                // default class only HasScoring is raised; neither defect flag is set.
                this.ScoreH = score;
                this.GradeH = grade;
                this.ScoreCountH = score;
                this.GradeCountH = grade;
                this.HasScoring = true;
            }
            else if (scoreClassType == ScoreClassType.Structural)
            {
                // A repeated call for the same class overwrites the earlier score and grade; the
                // OR leaves the flag as it was.
                this.ScoreClass |= ScoreClassType.Structural;
                this.ScoreS = score;
                this.GradeS = grade;
                this.ScoreCountS = score;
                this.GradeCountS = grade;

                // Only this branch raises HasStructDefect. HasScoring is set in every branch that
                // matches.
                this.HasStructDefect = true;
                this.HasScoring = true;
            }
            else if (scoreClassType == ScoreClassType.Operating)
            {
                // Operating mirrors the structural branch but raises HasOperDefect, so a record
                // scored in both classes carries both defect flags.
                this.ScoreClass |= ScoreClassType.Operating;
                this.ScoreO = score;
                this.GradeO = grade;
                this.ScoreCountO = score;
                this.GradeCountO = grade;

                this.HasOperDefect = true;
                this.HasScoring = true;
            }
        }
        #endregion

        #region Indexer
        /// <summary>
        /// Masks the column
        /// </summary>
        /// <param name="id">Column constant</param>
        /// <returns>Column value</returns>
        public override object this[string id]
        {
            // The key is upper-cased with the invariant culture before matching, so lookup ignores
            // letter case. A null or empty key becomes the empty string, matches no case and
            // returns null. Values come back boxed, so callers must cast to the field's own type:
            // decimal, int, bool, Guid, long, string or ScoreClassType.
            get
            {
                switch (string.IsNullOrEmpty(id) ? "" : id.ToUpperInvariant())
                {
                    case "COL_ID_PRIMARY":
                        // The primary key is returned as a boxed Guid. The setter below accepts
                        // any value whose text is a valid Guid.
                        return m_PrimaryKey;

                    case "COL_ID_DISTANCE":
                        return m_Distance;

                    case "COL_ID_CODE":
                        return m_Code;

                    case "COL_ID_CLK1":
                        return m_Clock1;

                    case "COL_ID_CLK2":
                        return m_Clock2;

                    case "COL_ID_CD":
                        return m_ContDef;

                    case "COL_ID_CD_NO":
                        return m_ContDefNo;

                    case "COL_ID_QUANT1":
                        // Quantity and other values are returned as stored, with no conversion, so
                        // their type depends on how the record was filled.
                        return m_Quant1;

                    case "COL_ID_QUANT2":
                        return m_Quant2;

                    case "COL_ID_QUANT3":
                        return m_Quant3;

                    case "COL_ID_OTHER1":
                        return m_Other1;

                    case "COL_ID_OTHER2":
                        return m_Other2;

                    case "COL_ID_OTHER3":
                        return m_Other3;

                    case "COL_ID_AJ":
                        return m_AtJoint;

                    case "COL_ID_NP":
                        return m_Part;

                    case "COL_ID_CHAR1":
                        return m_Char1;

                    case "COL_ID_CHAR2":
                        return m_Char2;

                    case "COL_ID_MEMO":
                        return m_Memo;

                    case "COL_ID_COUNTER":
                        // The key COL_ID_COUNTER reads the sort order and returns it as a boxed
                        // long.
                        return m_SortOrder;

                    // The plain key and its _H form are aliases for the same default-class field.
                    // The same pairing repeats for grade, counts, interim values, points and
                    // defect length, while each _S and _O key has its own field.
                    case "COL_ID_SCORE":
                    case "COL_ID_SCORE_H":
                        return m_Score;

                    case "COL_ID_GRADE":
                    case "COL_ID_GRADE_H":
                        return m_Grade;

                    case "COL_ID_SYS_SCORECOUNT":
                    case "COL_ID_SYS_SCORECOUNT_H":
                        return m_ScoreCount;

                    case "COL_ID_SYS_GRADECOUNT":
                    case "COL_ID_SYS_GRADECOUNT_H":
                        return m_GradeCount;

                    case "COL_ID_SCORE_S":
                        return m_ScoreS;

                    case "COL_ID_GRADE_S":
                        return m_GradeS;

                    case "COL_ID_SYS_SCORECOUNT_S":
                        return m_ScoreCountS;

                    case "COL_ID_SYS_GRADECOUNT_S":
                        return m_GradeCountS;

                    case "COL_ID_SCORE_O":
                        return m_ScoreO;

                    case "COL_ID_GRADE_O":
                        return m_GradeO;

                    case "COL_ID_SYS_SCORECOUNT_O":
                        return m_ScoreCountO;

                    case "COL_ID_SYS_GRADECOUNT_O":
                        return m_GradeCountO;

                    case "COL_ID_SYS_SCORE_CLASS":
                        // The score class comes back as the boxed enum value, which is the exact
                        // form the setter's cast expects when the value is written back.
                        return m_ScoreClass;

                    case "COL_ID_INTERIM_SCORE":
                    case "COL_ID_INTERIM_SCORE_H":
                        return m_InterimScore;

                    case "COL_ID_INTERIM_SCORECOUNT":
                    case "COL_ID_INTERIM_SCORECOUNT_H":
                        return m_InterimScoreCount;

                    case "COL_ID_INTERIM_GRADE":
                    case "COL_ID_INTERIM_GRADE_H":
                        return m_InterimGrade;

                    case "COL_ID_INTERIM_GRADECOUNT":
                    case "COL_ID_INTERIM_GRADECOUNT_H":
                        return m_InterimGradeCount;

                    case "COL_ID_INTERIM_SCORE_S":
                        return m_InterimScoreS;

                    case "COL_ID_INTERIM_SCORECOUNT_S":
                        return m_InterimScoreCountS;

                    case "COL_ID_INTERIM_GRADE_S":
                        return m_InterimGradeS;

                    case "COL_ID_INTERIM_GRADECOUNT_S":
                        return m_InterimGradeCountS;

                    case "COL_ID_INTERIM_SCORE_O":
                        return m_InterimScoreO;

                    case "COL_ID_INTERIM_SCORECOUNT_O":
                        return m_InterimScoreCountO;

                    case "COL_ID_INTERIM_GRADE_O":
                        return m_InterimGradeO;

                    case "COL_ID_INTERIM_GRADECOUNT_O":
                        return m_InterimGradeCountO;

                    // The default-class drain keys contain SYSTEM, but the structural and
                    // operating drain keys are COL_ID_DRAIN_POINTS_S and COL_ID_DRAIN_POINTS_O.
                    // Getter and setter use these exact spellings.
                    case "COL_ID_DRAIN_SYSTEM_POINTS":
                    case "COL_ID_DRAIN_SYSTEM_POINTS_H":
                        return m_DrainSystemPointsH;

                    case "COL_ID_DRAIN_POINTS_S":
                        return m_DrainSystemPointsS;

                    case "COL_ID_DRAIN_POINTS_O":
                        return m_DrainSystemPointsO;

                    // The unsuffixed form of this key is COL_ID_WATER_TYPE_POINTS_ with a trailing
                    // underscore, in both getter and setter. The text without that underscore
                    // matches no case.
                    case "COL_ID_WATER_TYPE_POINTS_":
                    case "COL_ID_WATER_TYPE_POINTS_H":
                        return m_WaterTypePointsH;

                    case "COL_ID_WATER_TYPE_POINTS_S":
                        return m_WaterTypePointsS;

                    case "COL_ID_WATER_TYPE_POINTS_O":
                        return m_WaterTypePointsO;

                    case "COL_ID_PROT_AREA_POINTS":
                    case "COL_ID_PROT_AREA_POINTS_H":
                        return m_ProtectionAreaPointsH;

                    case "COL_ID_PROT_AREA_POINTS_S":
                        return m_ProtectionAreaPointsS;

                    case "COL_ID_PROT_AREA_POINTS_O":
                        return m_ProtectionAreaPointsO;

                    case "COL_ID_GROUND_WATER_POINTS":
                    case "COL_ID_GROUND_WATER_POINTS_H":
                        return m_GroundWaterPointsH;

                    case "COL_ID_GROUND_WATER_POINTS_S":
                        return m_GroundWaterPointsS;

                    case "COL_ID_GROUND_WATER_POINTS_O":
                        return m_GroundWaterPointsO;

                    case "COL_ID_SOIL_TYPE_POINTS":
                    case "COL_ID_SOIL_TYPE_POINTS_H":
                        return m_SoilTypePointsH;

                    case "COL_ID_SOIL_TYPE_POINTS_S":
                        return m_SoilTypePointsS;

                    case "COL_ID_SOIL_TYPE_POINTS_O":
                        return m_SoilTypePointsO;

                    case "COL_ID_CLOCK_POS_POINTS":
                    case "COL_ID_CLOCK_POS_POINTS_H":
                        return m_ClockPosPointsH;

                    case "COL_ID_CLOCK_POS_POINTS_S":
                        return m_ClockPosPointsS;

                    case "COL_ID_CLOCK_POS_POINTS_O":
                        return m_ClockPosPointsO;

                    case "COL_ID_AT_JOINT_POINTS":
                    case "COL_ID_AT_JOINT_POINTS_H":
                        return m_AtJointPointsH;

                    case "COL_ID_AT_JOINT_POINTS_S":
                        return m_AtJointPointsS;

                    case "COL_ID_AT_JOINT_POINTS_O":
                        return m_AtJointPointsO;

                    case "COL_ID_DEFECT_LENGTH":
                    case "COL_ID_DEFECT_LENGTH_H":
                        // Both length keys for the default class read m_DefectLengthH, the field
                        // behind both DefectLength and DefectLengthH.
                        return m_DefectLengthH;
                    case "COL_ID_DEFECT_LENGTH_S":
                        return m_DefectLengthS;
                    case "COL_ID_DEFECT_LENGTH_O":
                        return m_DefectLengthO;
                    case "COL_ID_DIAMETER":
                        // The diameter has a single key with no class suffix.
                        return m_diameter;

                    default:
                        break;
                }

                // Unknown keys fall through to here and read as null without any error; the setter
                // reports them instead. A caller therefore cannot tell an unknown key from a field
                // that holds null.
                return null;
            }
            set
            {
                // The same invariant upper-casing applies, so keys are matched without regard to
                // letter case when writing too.
                switch (string.IsNullOrEmpty(id) ? "" : id.ToUpperInvariant())
                {
                    case "COL_ID_PRIMARY":
                        // The value is turned into text and parsed as a Guid. A null value throws
                        // NullReferenceException, and text not in a Guid format throws
                        // FormatException; either way the field is not changed.
                        m_PrimaryKey = new Guid(value.ToString());
                        break;

                    case "COL_ID_DISTANCE":
                        // Every decimal column in this setter is converted by
                        // Core.CoreLib.ToDecimal with the same arguments 4 and decimal.Zero, so
                        // all numeric writes through the indexer share one conversion path.
                        m_Distance = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_CODE":
                        // Text columns store an empty string in place of null, so after a write
                        // through the indexer these fields are never null. The typed property
                        // setters do store null.
                        m_Code = value?.ToString() ?? "";
                        break;

                    case "COL_ID_CLK1":
                        // Both clock positions are converted by Scoring.ConvertToInt with the
                        // fallback argument 0.
                        m_Clock1 = Scoring.ConvertToInt(value, 0);
                        break;
                    case "COL_ID_CLK2":
                        m_Clock2 = Scoring.ConvertToInt(value, 0);
                        break;
                    case "COL_ID_CD":
                        m_ContDef = value?.ToString() ?? "";
                        break;

                    case "COL_ID_CD_NO":
                        m_ContDefNo = value?.ToString() ?? "";
                        break;

                    case "COL_ID_QUANT1":
                        // Quantity and other columns are stored exactly as given, so the indexer
                        // can place an object of any type in them.
                        m_Quant1 = value;
                        break;

                    case "COL_ID_QUANT2":
                        m_Quant2 = value;
                        break;

                    case "COL_ID_QUANT3":
                        m_Quant3 = value;
                        break;

                    case "COL_ID_OTHER1":
                        m_Other1 = value;
                        break;

                    case "COL_ID_OTHER2":
                        m_Other2 = value;
                        break;

                    case "COL_ID_OTHER3":
                        m_Other3 = value;
                        break;

                    case "COL_ID_AJ":
                        // AtJoint is converted with Core.CoreLib.ToBool rather than
                        // Boolean.TryParse, the method the object constructor uses, so the two
                        // paths may accept different inputs.
                        m_AtJoint = Core.CoreLib.ToBool(value);
                        break;

                    case "COL_ID_NP":
                        m_Part = value?.ToString() ?? "";
                        break;

                    case "COL_ID_CHAR1":
                        // Char1 and Char2 can be written only through these keys or their
                        // properties; no constructor fills them.
                        m_Char1 = value?.ToString() ?? "";
                        break;

                    case "COL_ID_CHAR2":
                        m_Char2 = value?.ToString() ?? "";
                        break;

                    case "COL_ID_MEMO":
                        m_Memo = value?.ToString() ?? "";
                        break;

                    case "COL_ID_SCORE":
                    case "COL_ID_SCORE_H":
                        // The score and grade fields written here are the ones the getter returns
                        // for the plain and _H keys.
                        m_Score = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_GRADE":
                    case "COL_ID_GRADE_H":
                        m_Grade = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_SYS_SCORECOUNT":
                    case "COL_ID_SYS_SCORECOUNT_H":
                        m_ScoreCount = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_SYS_GRADECOUNT":
                    case "COL_ID_SYS_GRADECOUNT_H":
                        m_GradeCount = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_SCORE_S":
                        m_ScoreS = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_GRADE_S":
                        m_GradeS = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_SYS_SCORECOUNT_S":
                        m_ScoreCountS = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_SYS_GRADECOUNT_S":
                        m_GradeCountS = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_SCORE_O":
                        m_ScoreO = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_GRADE_O":
                        m_GradeO = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_SYS_SCORECOUNT_O":
                        m_ScoreCountO = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_SYS_GRADECOUNT_O":
                        m_GradeCountO = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_SYS_SCORE_CLASS":
                        // This is a direct unboxing cast. The value must be a boxed ScoreClassType
                        // or a boxed value of exactly its underlying integer type; a string, an
                        // integer of another width, or null throws instead of converting. The key
                        // also assigns the class without the internal property setter, so code
                        // outside the assembly can change it this way.
                        m_ScoreClass = (ScoreClassType)value;
                        break;

                    case "COL_ID_INTERIM_SCORE":
                    case "COL_ID_INTERIM_SCORE_H":
                        // Interim values follow the same H, S and O layout as the final scores and
                        // use the same decimal conversion.
                        m_InterimScore = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_INTERIM_SCORECOUNT":
                    case "COL_ID_INTERIM_SCORECOUNT_H":
                        m_InterimScoreCount = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_INTERIM_GRADE":
                    case "COL_ID_INTERIM_GRADE_H":
                        m_InterimGrade = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_INTERIM_GRADECOUNT":
                    case "COL_ID_INTERIM_GRADECOUNT_H":
                        m_InterimGradeCount = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_INTERIM_SCORE_S":
                        m_InterimScoreS = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_INTERIM_SCORECOUNT_S":
                        m_InterimScoreCountS = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_INTERIM_GRADE_S":
                        m_InterimGradeS = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_INTERIM_GRADECOUNT_S":
                        m_InterimGradeCountS = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_INTERIM_SCORE_O":
                        m_InterimScoreO = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_INTERIM_SCORECOUNT_O":
                        m_InterimScoreCountO = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_INTERIM_GRADE_O":
                        m_InterimGradeO = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_INTERIM_GRADECOUNT_O":
                        m_InterimGradeCountO = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_DRAIN_SYSTEM_POINTS":
                    case "COL_ID_DRAIN_SYSTEM_POINTS_H":
                        // Point values written here go into the same fields that the internal
                        // property setters below write, so either route changes what the other
                        // reads.
                        m_DrainSystemPointsH = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_DRAIN_POINTS_S":
                        m_DrainSystemPointsS = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_DRAIN_POINTS_O":
                        m_DrainSystemPointsO = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_WATER_TYPE_POINTS_":
                    case "COL_ID_WATER_TYPE_POINTS_H":
                        m_WaterTypePointsH = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_WATER_TYPE_POINTS_S":
                        m_WaterTypePointsS = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_WATER_TYPE_POINTS_O":
                        m_WaterTypePointsO = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_PROT_AREA_POINTS":
                    case "COL_ID_PROT_AREA_POINTS_H":
                        m_ProtectionAreaPointsH = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_PROT_AREA_POINTS_S":
                        m_ProtectionAreaPointsS = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_PROT_AREA_POINTS_O":
                        m_ProtectionAreaPointsO = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_GROUND_WATER_POINTS":
                    case "COL_ID_GROUND_WATER_POINTS_H":
                        m_GroundWaterPointsH = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_GROUND_WATER_POINTS_S":
                        m_GroundWaterPointsS = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_GROUND_WATER_POINTS_O":
                        m_GroundWaterPointsO = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_SOIL_TYPE_POINTS":
                    case "COL_ID_SOIL_TYPE_POINTS_H":
                        m_SoilTypePointsH = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_SOIL_TYPE_POINTS_S":
                        m_SoilTypePointsS = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_SOIL_TYPE_POINTS_O":
                        m_SoilTypePointsO = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_CLOCK_POS_POINTS":
                    case "COL_ID_CLOCK_POS_POINTS_H":
                        m_ClockPosPointsH = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_CLOCK_POS_POINTS_S":
                        m_ClockPosPointsS = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_CLOCK_POS_POINTS_O":
                        m_ClockPosPointsO = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_AT_JOINT_POINTS":
                    case "COL_ID_AT_JOINT_POINTS_H":
                        m_AtJointPointsH = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_AT_JOINT_POINTS_S":
                        m_AtJointPointsS = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_AT_JOINT_POINTS_O":
                        m_AtJointPointsO = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    case "COL_ID_DEFECT_LENGTH":
                    case "COL_ID_DEFECT_LENGTH_H":
                        // All three length writes go through the shared decimal conversion, unlike
                        // the internal DefectLength setters, which store the value as given.
                        m_DefectLengthH = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;
                    case "COL_ID_DEFECT_LENGTH_S":
                        m_DefectLengthS = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;
                    case "COL_ID_DEFECT_LENGTH_O":
                        m_DefectLengthO = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;
                    case "COL_ID_DIAMETER":
                        m_diameter = Core.CoreLib.ToDecimal(value, 4, decimal.Zero);
                        break;

                    // The key "-" is accepted and ignored, so a column mapped to "-" can be
                    // written without raising an error.
                    case "-":
                        break;

                    default:
                        // Any other key, including a null or empty one, is passed to
                        // ValvaRiaScoring.GenerateError with the class and member name; the switch
                        // writes no field for it.
                        ValvaRiaScoring.GenerateError("DefectRecord", "this[]", 1, null, "Column ID '" + id + "' not found!");
                        break;
                }
            }
        }
        #endregion Indexer

        #region Properties
        /// <summary>
        /// The current section has a Start of a Continuous defect/joint.
        /// <para>Used resources: None</para>
        /// <para>Changes Properties: None</para>
        /// <para>Changes Resources: None</para>
        /// </summary>
        public Boolean IsCDStart { get; set; }

        /// <summary>
        /// The current section the Continuous defect/joint will be changed.
        /// <para>Used resources: None</para>
        /// <para>Changes Properties: None</para>
        /// <para>Changes Resources: None</para>
        /// </summary>
        public Boolean IsCDChange { get; set; }

        /// <summary>
        /// The current section has a End of a Continuous defect/joint.
        /// <para>Used resources: None</para>
        /// <para>Changes Properties: None</para>
        /// <para>Changes Resources: None</para>
        /// </summary>
        public Boolean IsCDEnd { get; set; }

        /// <summary>
        /// The current section has a Continuous defect/joint.
        /// <para>Used resources: None</para>
        /// <para>Changes Properties: None</para>
        /// <para>Changes Resources: None</para>
        /// </summary>
        public Boolean IsCD
        {
            // True when any of the three flags is set. Nothing is stored for IsCD itself, so it
            // changes only when IsCDStart, IsCDChange or IsCDEnd is set.
            get { return (IsCDStart || IsCDChange || IsCDEnd); }
        }

        /// <summary>
        /// The new material for CD
        /// <para>Used resources: None</para>
        /// <para>Changes Properties: None</para>
        /// <para>Changes Resources: None</para>
        /// </summary>
        public string MaterialChange { get; set; }

        /// <summary>
        /// The new Construction Type for CD
        /// <para>Used resources: None</para>
        /// <para>Changes Properties: None</para>
        /// <para>Changes Resources: None</para>
        /// </summary>
        public Int32 ConstructionTypeChange { get; set; }

        /// <summary>
        /// The current material
        /// <para>Used resources: None</para>
        /// <para>Changes Properties: None</para>
        /// <para>Changes Resources: None</para>
        /// </summary>
        public string CurrentMaterial { get; set; }

        /// <summary>
        /// The current Construction Type
        /// <para>Used resources: None</para>
        /// <para>Changes Properties: None</para>
        /// <para>Changes Resources: None</para>
        /// </summary>
        public Int32 CurrentConstructionType { get; set; }

        /// <summary>
        /// Defect ditance in drain
        /// </summary>
        public decimal Distance
        {
            get
            {
                return m_Distance;
            }
            set
            {
                // The typed setters store values unchanged, so a distance set here does not go
                // through the CoreLib.ToDecimal conversion the indexer applies.
                m_Distance = value;
            }
        }

        /// <summary>
        /// Defect Code
        /// </summary>
        public string Code
        {
            get
            {
                return m_Code;
            }
            set
            {
                // Unlike the indexer, this setter accepts null.
                m_Code = value;
            }
        }

        /// <summary>
        /// Defect Clock position 1
        /// </summary>
        public Int32 Clock1
        {
            get
            {
                return m_Clock1;
            }
            set
            {
                // No range check is made here or in Clock2, so any int is kept.
                m_Clock1 = value;
            }
        }

        /// <summary>
        /// Defect Clock position 2
        /// </summary>
        public Int32 Clock2
        {
            get
            {
                return m_Clock2;
            }
            set
            {
                m_Clock2 = value;
            }
        }

        /// <summary>
        /// Defect's ContinuousDefect Text
        /// </summary>
        public string ContinuousDefect
        {
            get
            {
                return m_ContDef;
            }
            set
            {
                // The continuous-defect code and its number below are the two parts that
                // ContinuousDefectText joins.
                m_ContDef = value;
            }
        }

        /// <summary>
        /// Defect's ContinuousDefect Text
        /// </summary>
        public string ContinuousDefectNo
        {
            get
            {
                return m_ContDefNo;
            }
            set
            {
                m_ContDefNo = value;
            }
        }

        /// <summary>
        /// Defect's ContinuousDefect Text
        /// </summary>
        [ReadOnly(true)]
        public string ContinuousDefectText
        {
            get
            {
                // Joins code and number with no separator. String concatenation treats null as
                // empty, so "A" and "2" give "A2", and two null parts give an empty string, not
                // null. ReadOnly(true) from System.ComponentModel marks the property read-only for
                // property grids; it has no setter in any case.
                return m_ContDef + m_ContDefNo;
            }
        }

        /// <summary>
        /// No constructor sets this distance and the indexer has no key for it, so it stays 0 until
        /// this setter is used.
        /// </summary>
        public decimal ContinuousDefectDist
        {
            get
            {
                return m_ContDefDist;
            }
            set
            {
                m_ContDefDist = value;
            }
        }

        /// <summary>
        /// Defect Quant1
        /// </summary>
        public object Quant1
        {
            get
            {
                return m_Quant1;
            }
            set
            {
                // The quantity setters store any object without conversion or check.
                m_Quant1 = value;
            }
        }

        /// <summary>
        /// Defect Quant2
        /// </summary>
        public object Quant2
        {
            get
            {
                return m_Quant2;
            }
            set
            {
                m_Quant2 = value;
            }
        }

        /// <summary>
        /// Defect Quant3
        /// </summary>
        public object Quant3
        {
            get
            {
                return m_Quant3;
            }
            set
            {
                m_Quant3 = value;
            }
        }

        /// <summary>
        /// Defect Other1
        /// </summary>
        public object Other1
        {
            get
            {
                return m_Other1;
            }
            set
            {
                m_Other1 = value;
            }
        }

        /// <summary>
        /// Defect Other2
        /// </summary>
        public object Other2
        {
            get
            {
                return m_Other2;
            }
            set
            {
                m_Other2 = value;
            }
        }

        /// <summary>
        /// Defect Other3
        /// </summary>
        public object Other3
        {
            get
            {
                return m_Other3;
            }
            set
            {
                m_Other3 = value;
            }
        }

        /// <summary>
        /// Defect is at joint
        /// </summary>
        public Boolean AtJoint
        {
            get
            {
                return m_AtJoint;
            }

            set
            {
                // Setting this property stores the flag as given, without the CoreLib.ToBool
                // conversion that the COL_ID_AJ key applies.
                m_AtJoint = value;
            }
        }

        /// <summary>
        /// Zone where defect is placed
        /// </summary>
        public string Part
        {
            get
            {
                return m_Part;
            }
            set
            {
                // The part is stored as given here; null stays null, whereas the COL_ID_NP key
                // would store an empty string.
                m_Part = value;
            }
        }

        /// <summary>
        /// First character defined in the VM1 catalog defect type
        /// </summary>
        public string Char1
        {
            get
            {
                // Starts as null for every constructor and changes only here or through the
                // COL_ID_CHAR1 key.
                return m_Char1;
            }
            set
            {
                m_Char1 = value;
            }
        }

        /// <summary>
        /// Second character defined in the VM1 catalog defect type
        /// </summary>
        public string Char2
        {
            get
            {
                return m_Char2;
            }
            set
            {
                m_Char2 = value;
            }
        }

        /// <summary>
        /// Type flags defined in the VM1 catalog defect type
        /// </summary>
        public long TypeFlags
        {
            get
            {
                // TypeFlags has no indexer key and no constructor argument, so it starts at 0 and
                // changes only through this setter.
                return m_TypeFlags;
            }
            set
            {
                m_TypeFlags = value;
            }
        }

        /// <summary>
        /// Memo record for the defect
        /// </summary>
        public string Memo
        {
            get
            {
                return m_Memo;
            }
            set
            {
                m_Memo = value;
            }
        }

        /// <summary>
        /// To which score class the defect contributet
        /// </summary>
        public override ScoreClassType ScoreClass
        {
            get
            {
                // ScoreClass is the combined set of classes this defect was scored in, built up by
                // the ORs in SetScoringResult.
                return m_ScoreClass;
            }

            // The setter is internal, so outside the assembly the class changes only through
            // SetScoringResult or the COL_ID_SYS_SCORE_CLASS key.
            internal set
            {
                m_ScoreClass = value;
            }
        }

        internal decimal SysMaxScore
        {
            get
            {
                // SysMaxScore and SysMaxScoreH both use m_ScoreCount, the field behind the keys
                // COL_ID_SYS_SCORECOUNT and COL_ID_SYS_SCORECOUNT_H, so a write through any of
                // these four names is seen through the others.
                return m_ScoreCount;
            }
            set
            {
                m_ScoreCount = value;
            }
        }

        public decimal SysMaxScoreH
        {
            get
            {
                return m_ScoreCount;
            }
            set
            {
                m_ScoreCount = value;
            }
        }

        public decimal SysMaxScoreS
        {
            get
            {
                // SysMaxScoreS uses the same field as the key COL_ID_SYS_SCORECOUNT_S, and
                // SysMaxScoreO below uses the field of COL_ID_SYS_SCORECOUNT_O.
                return m_ScoreCountS;
            }
            set
            {
                m_ScoreCountS = value;
            }
        }

        public decimal SysMaxScoreO
        {
            get
            {
                return m_ScoreCountO;
            }
            set
            {
                m_ScoreCountO = value;
            }
        }

        /// <summary>
        /// JSWA information
        /// </summary>
        public string PsrJSWA
        {
            get
            {
                // No constructor or indexer key sets this value, so it stays null until assigned
                // here.
                return m_PsrJSWA;
            }
            set
            {
                m_PsrJSWA = value;
            }
        }

        /// <summary>
        /// Diameter of the Pipeise
        /// </summary>
        public decimal Diameter
        {
            get
            {
                // Diameter shares its field with the COL_ID_DIAMETER key, which converts the
                // value; this setter stores it as given.
                return m_diameter;
            }
            set
            {
                m_diameter = value;
            }
        }

        /// <summary>
        /// This requires a second opinion
        /// </summary>
        public String Priority
        {
            get
            {
                return m_priority;
            }
            set
            {
                // The flag is raised only when the new value differs by ordinal string comparison,
                // so assigning the current value again records no change. For example, null to "A"
                // raises it, but "A" to "A" does not.
                if (m_priority != value)
                {
                    // Nothing in this class clears the flag, so once raised it stays true for the
                    // life of the record.
                    IsPriorityChanged = true;
                }
                m_priority = value;
            }
        }

        /// <summary>
        /// The Priority has changed during the scoring.
        /// </summary>
        public bool IsPriorityChanged { get; private set; }

        /// <summary>
        /// The severity of the donor defect.
        /// </summary>
        public decimal? Severity
        {
            get
            {
                // The only nullable numeric value here, so it can hold no value at all, separate
                // from 0. No constructor or indexer key sets it.
                return m_severity;
            }
            set
            {
                m_severity = value;
            }
        }

        /// <summary>
        /// Points of DrainType if DrainType had an effect in default score class
        /// </summary>
        public decimal DrainSystemPointsH
        {
            get
            {
                return m_DrainSystemPointsH;
            }

            // The point setters are internal. Code outside the assembly writes these values
            // through the indexer keys, which convert them, while internal code writing here
            // stores the value unchanged.
            internal set
            {
                m_DrainSystemPointsH = value;
            }
        }

        /// <summary>
        /// Points of WaterType if WaterType had an effect in default score class
        /// </summary>
        public decimal WaterTypePointsH
        {
            get {

                return m_WaterTypePointsH;
            }

            internal set
            {
                m_WaterTypePointsH = value;
            }
        }

        /// <summary>
        /// Points of ProtectionArea if ProtectionArea had an effect in default score class
        /// </summary>
        public decimal ProtectionAreaPointsH
        {
            get
            {
                return m_ProtectionAreaPointsH;
            }
            internal set
            {
                m_ProtectionAreaPointsH = value;
            }
        }

        /// <summary>
        /// Points of SoilType if SoilType had an effect in default score class
        /// </summary>
        public decimal SoilTypePointsH
        {
            get
            {
                return m_SoilTypePointsH;
            }

            internal set
            {
                m_SoilTypePointsH = value;
            }
        }

        /// <summary>
        /// Points of GroundWaterType if GroundWaterType had an effect in default score class
        /// </summary>
        public decimal GroundWaterPointsH
        {
            get
            {
                return m_GroundWaterPointsH;
            }
            internal set
            {
                m_GroundWaterPointsH = value;
            }
        }

        /// <summary>
        /// Points of ClockPosition if ClockPosition had an effect in default score class
        /// </summary>
        public decimal ClockPosPointsH
        {
            get
            {
                return m_ClockPosPointsH;
            }
            internal set
            {
                m_ClockPosPointsH = value;
            }
        }

        /// <summary>
        /// Points of AtJoint if AtJoint had an effect in default score class
        /// </summary>
        public decimal AtJointPointsH
        {
            get
            {
                return m_AtJointPointsH;
            }
            internal set
            {
                m_AtJointPointsH = value;
            }
        }

        /// <summary>
        /// Points of DrainType if DrainType had an effect in structural score class
        /// </summary>
        public decimal DrainSystemPointsS
        {
            get
            {
                return m_DrainSystemPointsS;
            }

            // The structural point properties below read the same fields as the _S indexer keys
            // and follow the same internal-setter rule.
            internal set
            {
                m_DrainSystemPointsS = value;
            }
        }

        /// <summary>
        /// Points of WaterType if WaterType had an effect in structural score class
        /// </summary>
        public decimal WaterTypePointsS
        {
            get
            {
                return m_WaterTypePointsS;
            }

            internal set
            {
                m_WaterTypePointsS = value;
            }
        }

        /// <summary>
        /// Points of ProtectionArea if ProtectionArea had an effect in structural score class
        /// </summary>
        public decimal ProtectionAreaPointsS
        {
            get
            {
                return m_ProtectionAreaPointsS;
            }
            internal set
            {
                m_ProtectionAreaPointsS = value;
            }
        }

        /// <summary>
        /// Points of SoilType if SoilType had an effect in structural score class
        /// </summary>
        public decimal SoilTypePointsS
        {
            get
            {
                return m_SoilTypePointsS;
            }

            internal set
            {
                m_SoilTypePointsS = value;
            }
        }

        /// <summary>
        /// Points of GroundWaterType if GroundWaterType had an effect in structural score class
        /// </summary>
        public decimal GroundWaterPointsS
        {
            get
            {
                return m_GroundWaterPointsS;
            }

            internal set
            {
                m_GroundWaterPointsS = value;
            }
        }

        /// <summary>
        /// Points of ClockPosition if ClockPosition had an effect in structural score class
        /// </summary>
        public decimal ClockPosPointsS
        {
            get
            {
                return m_ClockPosPointsS;
            }
            internal set
            {
                m_ClockPosPointsS = value;
            }
        }

        /// <summary>
        /// Points of AtJoint if AtJoint had an effect in structural score class
        /// </summary>
        public decimal AtJointPointsS
        {
            get
            {
                return m_AtJointPointsS;
            }
            internal set
            {
                m_AtJointPointsS = value;
            }
        }

        /// <summary>
        /// Points of DrainType if DrainType had an effect in operational score class
        /// </summary>
        public decimal DrainSystemPointsO
        {
            get
            {
                return m_DrainSystemPointsO;
            }

            // The operating point properties below read the same fields as the _O indexer keys.
            internal set
            {
                m_DrainSystemPointsO = value;
            }
        }

        /// <summary>
        /// Points of WaterType if WaterType had an effect in operational score class
        /// </summary>
        public decimal WaterTypePointsO
        {
            get
            {
                return m_WaterTypePointsO;
            }

            internal set
            {
                m_WaterTypePointsO = value;
            }
        }

        /// <summary>
        /// Points of ProtectionArea if ProtectionArea had an effect in operational score class
        /// </summary>
        public decimal ProtectionAreaPointsO
        {
            get
            {
                return m_ProtectionAreaPointsO;
            }
            internal set
            {
                m_ProtectionAreaPointsO = value;
            }
        }

        /// <summary>
        /// Points of SoilType if SoilType had an effect in operational score class
        /// </summary>
        public decimal SoilTypePointsO
        {
            get
            {
                return m_SoilTypePointsO;
            }

            internal set
            {
                m_SoilTypePointsO = value;
            }
        }

        /// <summary>
        /// Points of GroundWaterType if GroundWaterType had an effect in operational score class
        /// </summary>
        public decimal GroundWaterPointsO
        {
            get
            {
                return m_GroundWaterPointsO;
            }

            internal set
            {
                m_GroundWaterPointsO = value;
            }
        }

        /// <summary>
        /// Points of ClockPosition if ClockPosition had an effect in operational score class
        /// </summary>
        public decimal ClockPosPointsO
        {
            get
            {
                return m_ClockPosPointsO;
            }
            internal set
            {
                m_ClockPosPointsO = value;
            }
        }

        /// <summary>
        /// Points of AtJoint if AtJoint had an effect in operational score class
        /// </summary>
        public decimal AtJointPointsO
        {
            get
            {
                return m_AtJointPointsO;
            }
            internal set
            {
                m_AtJointPointsO = value;
            }
        }

        /// <summary>
        /// Extend of the defect (length) in default score class
        /// </summary>
        public decimal DefectLengthH
        {
            get
            {
                return m_DefectLengthH;
            }
            internal set
            {
                m_DefectLengthH = value;
            }
        }

        /// <summary>
        /// Extend of the defect (length) in default score class
        /// </summary>
        public decimal DefectLength
        {
            // DefectLength is a second name for the default-class length. It reads and writes
            // m_DefectLengthH, the same field as DefectLengthH and the COL_ID_DEFECT_LENGTH and _H
            // keys.
            get
            {
                return m_DefectLengthH;
            }
            internal set
            {
                m_DefectLengthH = value;
            }
        }

        /// <summary>
        /// Extend of the defect (length) in Structural score class
        /// </summary>
        public decimal DefectLengthS
        {
            // Only this property and the COL_ID_DEFECT_LENGTH_S key reach the structural length,
            // and DefectLengthO below has the same pattern for the operating class.
            get
            {
                return m_DefectLengthS;
            }
            internal set
            {
                m_DefectLengthS = value;
            }
        }

        /// <summary>
        /// Extend of the defect (length) in Operating score class
        /// </summary>
        public decimal DefectLengthO
        {
            get
            {
                return m_DefectLengthO;
            }
            internal set
            {
                m_DefectLengthO = value;
            }
        }

        #endregion Properties

        #region Atributes
        /// <summary>
        /// Fields for the defect's own columns. The constructors fill most of them, while
        /// m_ContDefDist, m_Char1, m_Char2, m_TypeFlags and m_PsrJSWA are set only after
        /// construction.
        /// </summary>
        private decimal m_Distance;
        private string m_Code;
        private int m_Clock1;
        private int m_Clock2;
        private string m_ContDef;
        private string m_ContDefNo;
        private decimal m_ContDefDist;
        /// <summary>
        /// These six hold whatever object the caller supplies; every other numeric column has a
        /// concrete type.
        /// </summary>
        private object m_Quant1;
        private object m_Quant2;
        private object m_Quant3;
        private object m_Other1;
        private object m_Other2;
        private object m_Other3;
        private Boolean m_AtJoint;
        private string m_Part;
        private string m_Memo;
        private string m_PsrJSWA;
        private string m_Char1;
        private string m_Char2;
        private long m_TypeFlags;

        /// <summary>
        /// Diameter, priority and severity take no constructor argument and start at 0 or null.
        /// </summary>
        private decimal m_diameter;
        private string m_priority;
        private decimal? m_severity;
        /// <summary>
        /// Starts at the enum's zero value until SetScoringResult ORs a class in or the indexer
        /// assigns one.
        /// </summary>
        private ScoreClassType m_ScoreClass;

        /// <summary>
        /// Default-class points, one field per factor. Each is reachable through an _H indexer key
        /// and a property with an internal setter.
        /// </summary>
        private decimal m_DrainSystemPointsH;
        private decimal m_WaterTypePointsH;
        private decimal m_ProtectionAreaPointsH;
        private decimal m_SoilTypePointsH;
        private decimal m_GroundWaterPointsH;
        private decimal m_ClockPosPointsH;
        private decimal m_AtJointPointsH;

        /// <summary>
        /// Structural-class points, reached through the _S keys and properties.
        /// </summary>
        private decimal m_DrainSystemPointsS;
        private decimal m_WaterTypePointsS;
        private decimal m_ProtectionAreaPointsS;
        private decimal m_SoilTypePointsS;
        private decimal m_GroundWaterPointsS;
        private decimal m_ClockPosPointsS;
        private decimal m_AtJointPointsS;

        /// <summary>
        /// Operating-class points, reached through the _O keys and properties.
        /// </summary>
        private decimal m_DrainSystemPointsO;
        private decimal m_WaterTypePointsO;
        private decimal m_ProtectionAreaPointsO;
        private decimal m_SoilTypePointsO;
        private decimal m_GroundWaterPointsO;
        private decimal m_ClockPosPointsO;
        private decimal m_AtJointPointsO;

        /// <summary>
        /// Lengths per class. The default-class field has two property names, DefectLength and
        /// DefectLengthH.
        /// </summary>
        private decimal m_DefectLengthH;
        private decimal m_DefectLengthS;
        private decimal m_DefectLengthO;

        #endregion Atributes
    }
}
