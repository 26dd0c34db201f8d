/*
 * Holds one defect observation and makes each of its values reachable in two ways: through typed
 * properties, and through a string indexer that takes a case-insensitive name. The observation is
 * a distance, a code, two clock values, a continuous-defect marker and number, three quantity and
 * three other slots of any type, a joint flag, a part, a memo and a sort order. Score, grade and
 * interim values come from the RatingRecord base, and each has an H, S and O variant. The points
 * and defect lengths start at zero and change only through the indexer or the internal setters. Of
 * the three constructors, one takes a few values, one takes typed values, and one parses loose
 * objects.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace TORLATIX.ValvaRia.Standards {

    /// <summary>
    /// The fixed Guid gives COM clients a stable class identity. ClassInterfaceType.None means no
    /// class interface is generated, so COM callers reach the object only through the interfaces it
    /// implements, IRatingRecord and IDefectRecord.
    /// </summary>
    [ComVisible(true), Guid("7C05A5A2-29B9-4f8a-BAD3-90D59FAC835F")]
    [ClassInterface(ClassInterfaceType.None)]
    public class DefectRecord : RatingRecord, IRatingRecord, IDefectRecord {
        #region Variables

        /// <summary>
        /// Position of the defect. Every constructor sets it, and the object-based constructor
        /// leaves it at 0 when parsing fails.
        /// </summary>
        private decimal m_Distance;
        /// <summary>
        /// Starts as null. The object-based constructor turns a null argument into an empty string,
        /// because Convert.ToString on a null object returns String.Empty.
        /// </summary>
        private string m_Code = null;
        /// <summary>
        /// The two clock values stay 0 unless a typed value is passed or an object argument parses
        /// as an int.
        /// </summary>
        private int m_Clock1;
        private int m_Clock2;
        /// <summary>
        /// Marker and number of a continuous defect. ContinuousDefectText returns the two joined
        /// together.
        /// </summary>
        private string m_ContDef;
        private string m_ContDefNo;
        /// <summary>
        /// The quantity and other slots are plain objects, and no constructor, indexer case or
        /// property converts them. Their runtime type is whatever the caller stored, including
        /// DBNull.
        /// </summary>
        private object m_Quant1;
        private object m_Quant2;
        private object m_Quant3;
        private object m_Other1;
        private object m_Other2;
        private object m_Other3;
        /// <summary>
        /// False by default. The object-based constructor sets it only when the argument's text
        /// parses as a bool.
        /// </summary>
        private bool m_AtJoint;
        private string m_Part;
        /// <summary>
        /// Has no initializer. The short constructor does not assign it, so it stays null there.
        /// </summary>
        private string m_Memo;
        /// <summary>
        /// Starts as Undefined. It changes only through the internal ScoreClass setter or the
        /// indexer's SCORECLASS case.
        /// </summary>
        private ScoreClassType m_ScoreClass = ScoreClassType.Undefined;
        /// <summary>
        /// Seven point factors per group (drain system, water type, protection area, soil type,
        /// groundwater, clock position and joint), repeated for the H, S and O groups below. No
        /// constructor touches them.
        /// </summary>
        private decimal m_DrainSystemPointsH = 0;
        private decimal m_WaterTypePointsH = 0;
        private decimal m_ProtectionAreaPointsH = 0;
        private decimal m_SoilTypePointsH = 0;
        private decimal m_GroundWaterPointsH = 0;
        private decimal m_ClockPosPointsH = 0;
        private decimal m_AtJointPointsH = 0;
        private decimal m_DrainSystemPointsS = 0;
        private decimal m_WaterTypePointsS = 0;
        private decimal m_ProtectionAreaPointsS = 0;
        private decimal m_SoilTypePointsS = 0;
        private decimal m_GroundWaterPointsS = 0;
        private decimal m_ClockPosPointsS = 0;
        private decimal m_AtJointPointsS = 0;
        private decimal m_DrainSystemPointsO = 0;
        private decimal m_WaterTypePointsO = 0;
        private decimal m_ProtectionAreaPointsO = 0;
        private decimal m_SoilTypePointsO = 0;
        private decimal m_GroundWaterPointsO = 0;
        private decimal m_ClockPosPointsO = 0;
        private decimal m_AtJointPointsO = 0;
        /// <summary>
        /// One defect length per H, S and O group. The H length can also be reached as
        /// DefectLength, DLENGTH and DLENGTHH.
        /// </summary>
        private decimal m_DefectLengthH = 0;
        private decimal m_DefectLengthS = 0;
        private decimal m_DefectLengthO = 0;
        #endregion Variables

        /// <summary>
        /// Short constructor. It sets only the key, distance, code and sort order, and resets the
        /// clocks to 0, AtJoint to false and the reference fields to null. The memo keeps its
        /// default of null.
        /// </summary>
        public DefectRecord(System.Guid primary, decimal distance, string code, long sortOrder) {
            m_PrimaryKey = primary;
            m_Distance = distance;
            m_Code = code;
            m_Clock1 = 0;
            m_Clock2 = 0;
            m_ContDef = null;
            m_ContDefNo = null;
            m_Quant1 = null;
            m_Quant2 = null;
            m_Quant3 = null;
            m_Other1 = null;
            m_Other2 = null;
            m_Other3 = null;
            m_AtJoint = false;
            m_Part = null;
            m_SortOrder = sortOrder;
        }

        /// <summary>
        /// Typed constructor. It copies every argument into its field as given, with no checks or
        /// conversion, so null strings stay null.
        /// </summary>
        public DefectRecord(System.Guid primary, decimal distance, string code,
            int clock1, int clock2,
            string contDef, string contDefNo,
            object quant1, object quant2, object quant3,
            object other1, object other2, object other3,
            bool atJoint,
            string part,
            string memo,
            long sortOrder) {
            m_PrimaryKey = primary;
            m_Distance = distance;
            m_Code = code;
            m_Clock1 = clock1;
            m_Clock2 = clock2;
            m_ContDef = contDef;
            m_ContDefNo = contDefNo;
            m_Quant1 = quant1;
            m_Quant2 = quant2;
            m_Quant3 = quant3;
            m_Other1 = other1;
            m_Other2 = other2;
            m_Other3 = other3;
            m_AtJoint = atJoint;
            m_Part = part;
            m_Memo = memo;
            m_SortOrder = sortOrder;
        }

        /// <summary>
        /// Constructor for untyped sources such as database rows. Each typed field is formatted
        /// with Convert.ToString and then parsed with TryParse. A failed parse does not throw: it
        /// writes the type's default into the field. For example, DBNull gives an empty string, so
        /// distance becomes 0 and atJoint becomes false. Both formatting and parsing use the
        /// current culture.
        /// </summary>
        public DefectRecord(System.Guid primary,
            Object distance, Object code,
            Object clock1, Object clock2,
            Object contDef, Object contDefNo,
            Object quant1, Object quant2, Object quant3,
            Object other1, Object other2, Object other3,
            Object atJoint,
            Object part,
            Object memo,
            Object sortOrder) {
            m_PrimaryKey = primary;
            // TryParse writes straight into the field through out. For example, a boxed 12.5 gives
            // 12.5, and the text "abc" gives 0.
            decimal.TryParse(System.Convert.ToString(distance), out m_Distance);
            // Each string field goes through Convert.ToString, so null and DBNull arrive as empty
            // strings, not null.
            m_Code = System.Convert.ToString(code);
            int.TryParse(System.Convert.ToString(clock1), out m_Clock1);
            int.TryParse(System.Convert.ToString(clock2), out m_Clock2);
            m_ContDef = System.Convert.ToString(contDef);
            m_ContDefNo = System.Convert.ToString(contDefNo);
            // The quantity and other slots are stored exactly as passed, with no formatting or
            // parsing.
            m_Quant1 = quant1;
            m_Quant2 = quant2;
            m_Quant3 = quant3;
            m_Other1 = other1;
            m_Other2 = other2;
            m_Other3 = other3;
            // bool.TryParse accepts only the texts True and False, in any letter case. An argument
            // such as 1 or the text Yes therefore leaves AtJoint false.
            bool.TryParse(System.Convert.ToString(atJoint), out m_AtJoint);
            m_Part = System.Convert.ToString(part);
            m_Memo = System.Convert.ToString(memo);
            // The sort order field is not declared in this class. A value that is not an integer,
            // such as 3.5, leaves it at 0.
            long.TryParse(System.Convert.ToString(sortOrder), out m_SortOrder);
        }

        /// <summary>
        /// Name-based access to every field. Names are matched after ToUpperInvariant, so case does
        /// not matter. A null id throws NullReferenceException when ToUpperInvariant is called.
        /// </summary>
        public override object this[string id] {
            get {
                // Value-type fields are returned boxed, so callers get an object and must unbox or
                // convert it themselves.
                switch (id.ToUpperInvariant()) {
                    case "PRIMARYKEY":
                        return m_PrimaryKey;
                    case "DISTANCE":
                        return m_Distance;
                    case "CODE":
                        return m_Code;
                    case "CLOCK1":
                        return m_Clock1;
                    case "CLOCK2":
                        return m_Clock2;
                    case "CONTDEF":
                        return m_ContDef;
                    case "CONTDEFNO":
                        return m_ContDefNo;
                    case "QUANT1":
                        return m_Quant1;
                    case "QUANT2":
                        return m_Quant2;
                    case "QUANT3":
                        return m_Quant3;
                    case "OTHER1":
                        return m_Other1;
                    case "OTHER2":
                        return m_Other2;
                    case "OTHER3":
                        return m_Other3;
                    case "ATJOINT":
                        return m_AtJoint;
                    case "PART":
                        return m_Part;
                    case "MEMO":
                        return m_Memo;
                    case "SORTORDER":
                        return m_SortOrder;
                    // A name without a suffix and its H-suffixed form read the same field. For
                    // example, SCORE and SCOREH both return m_Score, and only S and O have fields
                    // of their own.
                    case "SCORE":
                    case "SCOREH":
                        return m_Score;
                    case "GRADE":
                    case "GRADEH":
                        return m_Grade;
                    case "SCORECOUNT":
                    case "SCORECOUNTH":
                        return m_ScoreCount;
                    case "GRADECOUNT":
                    case "GRADECOUNTH":
                        return m_GradeCount;
                    case "SCORES":
                        return m_ScoreS;
                    case "GRADES":
                        return m_GradeS;
                    case "SCORECOUNTS":
                        return m_ScoreCountS;
                    case "GRADECOUNTS":
                        return m_GradeCountS;
                    case "SCOREO":
                        return m_ScoreO;
                    case "GRADEO":
                        return m_GradeO;
                    case "SCORECOUNTO":
                        return m_ScoreCountO;
                    case "GRADECOUNTO":
                        return m_GradeCountO;
                    case "SCORECLASS":
                        return m_ScoreClass;
                    case "INTERIMSCORE":
                    case "INTERIMSCOREH":
                        return m_InterimScore;
                    case "INTERIMSCORECOUNT":
                    case "INTERIMSCORECOUNTH":
                        return m_InterimScoreCount;
                    case "INTERIMGRADE":
                    case "INTERIMGRADEH":
                        return m_InterimGrade;
                    case "INTERIMGRADECOUNT":
                    case "INTERIMGRADECOUNTH":
                        return m_InterimGradeCount;
                    case "INTERIMSCORES":
                        return m_InterimScoreS;
                    case "INTERIMSCORECOUNTS":
                        return m_InterimScoreCountS;
                    case "INTERIMGRADES":
                        return m_InterimGradeS;
                    case "INTERIMGRADECOUNTS":
                        return m_InterimGradeCountS;
                    case "INTERIMSCOREO":
                        return m_InterimScoreO;
                    case "INTERIMSCORECOUNTO":
                        return m_InterimScoreCountO;
                    case "INTERIMGRADEO":
                        return m_InterimGradeO;
                    case "INTERIMGRADECOUNTO":
                        return m_InterimGradeCountO;
                    // Every points factor except clock position accepts a short alias and a long
                    // name. For example, WATERPOINTSS and WATERTYPEPOINTSS both read
                    // m_WaterTypePointsS.
                    case "DRAINSYSTPOINTSH":
                    case "DRAINSYSTEMPOINTSH":
                        return m_DrainSystemPointsH;
                    case "DRAINSYSTPOINTSS":
                    case "DRAINSYSTEMPOINTSS":
                        return m_DrainSystemPointsS;
                    case "DRAINSYSTPOINTSO":
                    case "DRAINSYSTEMPOINTSO":
                        return m_DrainSystemPointsO;
                    case "WATERPOINTSH":
                    case "WATERTYPEPOINTSH":
                        return m_WaterTypePointsH;
                    case "WATERPOINTSS":
                    case "WATERTYPEPOINTSS":
                        return m_WaterTypePointsS;
                    case "WATERPOINTSO":
                    case "WATERTYPEPOINTSO":
                        return m_WaterTypePointsO;
                    case "PROTPOINTSH":
                    case "PROTECTIONAREAPOINTSH":
                        return m_ProtectionAreaPointsH;
                    case "PROTPOINTSS":
                    case "PROTECTIONAREAPOINTSS":
                        return m_ProtectionAreaPointsS;
                    case "PROTPOINTSO":
                    case "PROTECTIONAREAPOINTSO":
                        return m_ProtectionAreaPointsO;
                    case "GROUNDWPOINTSH":
                    case "GROUNDWATERPOINTSH":
                        return m_GroundWaterPointsH;
                    case "GROUNDWPOINTSS":
                    case "GROUNDWATERPOINTSS":
                        return m_GroundWaterPointsS;
                    case "GROUNDWPOINTSO":
                    case "GROUNDWATERPOINTSO":
                        return m_GroundWaterPointsO;
                    case "SOILPOINTSH":
                    case "SOILTYPEPOINTSH":
                        return m_SoilTypePointsH;
                    case "SOILPOINTSS":
                    case "SOILTYPEPOINTSS":
                        return m_SoilTypePointsS;
                    case "SOILPOINTSO":
                    case "SOILTYPEPOINTSO":
                        return m_SoilTypePointsO;
                    // Clock-position points are reachable by the long name only.
                    case "CLOCKPOSPOINTSH":
                        return m_ClockPosPointsH;
                    case "CLOCKPOSPOINTSS":
                        return m_ClockPosPointsS;
                    case "CLOCKPOSPOINTSO":
                        return m_ClockPosPointsO;
                    case "JOINTPOINTSH":
                    case "ATJOINTPOINTSH":
                        return m_AtJointPointsH;
                    case "JOINTPOINTSS":
                    case "ATJOINTPOINTSS":
                        return m_AtJointPointsS;
                    case "JOINTPOINTSO":
                    case "ATJOINTPOINTSO":
                        return m_AtJointPointsO;
                    // DLENGTH and DLENGTHH both return the H length, which is also what the
                    // DefectLength property reads.
                    case "DLENGTH":
                    case "DLENGTHH":
                        return m_DefectLengthH;
                    case "DLENGTHS":
                        return m_DefectLengthS;
                    case "DLENGTHO":
                        return m_DefectLengthO;
                }
                // An unknown name is not reported by the getter. It simply returns null, the same
                // result a known but null reference field gives.
                return null;
            }
            // The setter uses the same names and aliases as the getter and converts each incoming
            // object to the field's type. Quantity and other slots are the exception and are
            // stored unchanged. Any name not matched reaches the default branch.
            set {
                switch (id.ToUpperInvariant()) {
                    case "PRIMARYKEY":
                        // The value's text is parsed by the Guid constructor. A badly formed text
                        // throws FormatException, and a null value throws NullReferenceException
                        // on ToString.
                        m_PrimaryKey = new System.Guid(value.ToString());
                        break;
                    case "DISTANCE":
                        // Numeric and boolean fields go through the CoreLib conversion helpers,
                        // not a direct cast, so the parsing rules are set in one shared place.
                        m_Distance = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "CODE":
                        // Concatenating with an empty string turns null into an empty string and
                        // any other value into its ToString text. String fields set this way are
                        // therefore never null.
                        m_Code = "" + value;
                        break;
                    case "CLOCK1":
                        m_Clock1 = ValvaRiaStandards.CoreLib.ToInt(value);
                        break;
                    case "CLOCK2":
                        m_Clock2 = ValvaRiaStandards.CoreLib.ToInt(value);
                        break;
                    case "CONTDEF":
                        m_ContDef = "" + value;
                        break;
                    case "CONTDEFNO":
                        m_ContDefNo = "" + value;
                        break;
                    case "QUANT1":
                        // Stored as the same object reference, with no conversion. A later reader
                        // sees exactly the runtime type that was written.
                        m_Quant1 = value;
                        break;
                    case "QUANT2":
                        m_Quant2 = value;
                        break;
                    case "QUANT3":
                        m_Quant3 = value;
                        break;
                    case "OTHER1":
                        m_Other1 = value;
                        break;
                    case "OTHER2":
                        m_Other2 = value;
                        break;
                    case "OTHER3":
                        m_Other3 = value;
                        break;
                    case "ATJOINT":
                        m_AtJoint = ValvaRiaStandards.CoreLib.ToBool(value);
                        break;
                    case "PART":
                        m_Part = "" + value;
                        break;
                    case "MEMO":
                        m_Memo = "" + value;
                        break;
                    case "SCORE":
                    case "SCOREH":
                        // Writing SCORE or SCOREH changes the same field, so the last write wins
                        // whichever name it used.
                        m_Score = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "GRADE":
                    case "GRADEH":
                        m_Grade = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "SCORECOUNT":
                    case "SCORECOUNTH":
                        // This is the same field that SysMaxScore and SysMaxScoreH expose, so
                        // those properties see the new value at once.
                        m_ScoreCount = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "GRADECOUNT":
                    case "GRADECOUNTH":
                        m_GradeCount = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "SCORES":
                        m_ScoreS = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "GRADES":
                        m_GradeS = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "SCORECOUNTS":
                        m_ScoreCountS = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "GRADECOUNTS":
                        m_GradeCountS = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "SCOREO":
                        m_ScoreO = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "GRADEO":
                        m_GradeO = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "SCORECOUNTO":
                        m_ScoreCountO = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "GRADECOUNTO":
                        m_GradeCountO = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "SCORECLASS":
                        // This is an unboxing cast, not a conversion. A null value throws
                        // NullReferenceException, and a string such as an enum member name throws
                        // InvalidCastException.
                        m_ScoreClass = (ScoreClassType)value;
                        break;
                    case "INTERIMSCORE":
                    case "INTERIMSCOREH":
                        m_InterimScore = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;

                    case "INTERIMSCORECOUNT":
                    case "INTERIMSCORECOUNTH":
                        m_InterimScoreCount = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;

                    case "INTERIMGRADE":
                    case "INTERIMGRADEH":
                        m_InterimGrade = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;

                    case "INTERIMGRADECOUNT":
                    case "INTERIMGRADECOUNTH":
                        m_InterimGradeCount = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "INTERIMSCORES":
                        m_InterimScoreS = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "INTERIMSCORECOUNTS":
                        m_InterimScoreCountS = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "INTERIMGRADES":
                        m_InterimGradeS = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "INTERIMGRADECOUNTS":
                        m_InterimGradeCountS = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "INTERIMSCOREO":
                        m_InterimScoreO = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "INTERIMSCORECOUNTO":
                        m_InterimScoreCountO = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "INTERIMGRADEO":
                        m_InterimGradeO = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "INTERIMGRADECOUNTO":
                        m_InterimGradeCountO = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "DRAINSYSTPOINTSH":
                    case "DRAINSYSTEMPOINTSH":
                        // Each points factor is converted with ToDecimal under both its short
                        // alias and its long name, the same pairs the getter uses.
                        m_DrainSystemPointsH = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "DRAINSYSTPOINTSS":
                    case "DRAINSYSTEMPOINTSS":
                        m_DrainSystemPointsS = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "DRAINSYSTPOINTSO":
                    case "DRAINSYSTEMPOINTSO":
                        m_DrainSystemPointsO = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "WATERPOINTSH":
                    case "WATERTYPEPOINTSH":
                        m_WaterTypePointsH = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "WATERPOINTSS":
                    case "WATERTYPEPOINTSS":
                        m_WaterTypePointsS = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "WATERPOINTSO":
                    case "WATERTYPEPOINTSO":
                        m_WaterTypePointsO = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "PROTPOINTSH":
                    case "PROTECTIONAREAPOINTSH":
                        m_ProtectionAreaPointsH = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "PROTPOINTSS":
                    case "PROTECTIONAREAPOINTSS":
                        m_ProtectionAreaPointsS = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "PROTPOINTSO":
                    case "PROTECTIONAREAPOINTSO":
                        m_ProtectionAreaPointsO = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "GROUNDWPOINTSH":
                    case "GROUNDWATERPOINTSH":
                        m_GroundWaterPointsH = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "GROUNDWPOINTSS":
                    case "GROUNDWATERPOINTSS":
                        m_GroundWaterPointsS = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "GROUNDWPOINTSO":
                    case "GROUNDWATERPOINTSO":
                        m_GroundWaterPointsO = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "SOILPOINTSH":
                    case "SOILTYPEPOINTSH":
                        m_SoilTypePointsH = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "SOILPOINTSS":
                    case "SOILTYPEPOINTSS":
                        m_SoilTypePointsS = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "SOILPOINTSO":
                    case "SOILTYPEPOINTSO":
                        m_SoilTypePointsO = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "CLOCKPOSPOINTSH":
                        m_ClockPosPointsH = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "CLOCKPOSPOINTSS":
                        m_ClockPosPointsS = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "CLOCKPOSPOINTSO":
                        m_ClockPosPointsO = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "JOINTPOINTSH":
                    case "ATJOINTPOINTSH":
                        m_AtJointPointsH = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "JOINTPOINTSS":
                    case "ATJOINTPOINTSS":
                        m_AtJointPointsS = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "JOINTPOINTSO":
                    case "ATJOINTPOINTSO":
                        m_AtJointPointsO = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "DLENGTH":
                    case "DLENGTHH":
                        // DLENGTH and DLENGTHH both write the H length read by DefectLengthH and
                        // DefectLength.
                        m_DefectLengthH = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "DLENGTHS":
                        m_DefectLengthS = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    case "DLENGTHO":
                        m_DefectLengthO = ValvaRiaStandards.CoreLib.ToDecimal(value);
                        break;
                    default:
                        // The assert stops only debug builds, with the unknown name as its
                        // message. After it, the name is passed on to GenerateError with two fixed
                        // identifiers and code 1. If that call returns, no field has been changed.
                        System.Diagnostics.Debug.Assert(false, id, "Das Property ist unbekannt");
                        ValvaRiaStandards.GenerateError("826437c0-5d1b-418d-b0c3-ccc1c53274b6",
                            "e35aff16-f7b4-4707-99c6-dbdd0dc90edb", 1, null, "Das Property '" + id + "' ist unbekannt");
                        break;
                }
            }
        }

        /// <summary>
        /// The typed properties read and write the fields directly, with none of the conversion the
        /// indexer applies. For example, Code can be set to null here but not through the indexer.
        /// </summary>
        public decimal Distance {
            get { return m_Distance; }
            set { m_Distance = value; }
        }
        public string Code {
            get { return m_Code; }
            set { m_Code = value; }
        }
        public int Clock1 {
            get { return m_Clock1; }
            set { m_Clock1 = value; }
        }
        public int Clock2 {
            get { return m_Clock2; }
            set { m_Clock2 = value; }
        }
        public string ContinuousDefect {
            get { return m_ContDef; }
            set { m_ContDef = value; }
        }
        public string ContinuousDefectNo {
            get { return m_ContDefNo; }
            set { m_ContDefNo = value; }
        }
        /// <summary>
        /// The ReadOnly attribute from System.ComponentModel tells designers and property grids not
        /// to offer editing. The text is the marker followed by the number, so A and 01 give A01,
        /// and a null part adds nothing.
        /// </summary>
        [ReadOnly(true)]
        public string ContinuousDefectText {
            get {
                return m_ContDef + m_ContDefNo;
            }
        }
        public object Quant1 {
            get { return m_Quant1; }
            set { m_Quant1 = value; }
        }
        public object Quant2 {
            get { return m_Quant2; }
            set { m_Quant2 = value; }
        }
        public object Quant3 {
            get { return m_Quant3; }
            set { m_Quant3 = value; }
        }
        public object Other1 {
            get { return m_Other1; }
            set { m_Other1 = value; }
        }
        public object Other2 {
            get { return m_Other2; }
            set { m_Other2 = value; }
        }
        public object Other3 {
            get { return m_Other3; }
            set { m_Other3 = value; }
        }
        public bool AtJoint {
            get { return m_AtJoint; }
            set { m_AtJoint = value; }
        }
        public string Part {
            get { return m_Part; }
            set { m_Part = value; }
        }
        public string Memo {
            get { return m_Memo; }
            set { m_Memo = value; }
        }
        /// <summary>
        /// Readable by anyone, but outside this assembly it can change only through the public
        /// indexer's SCORECLASS case.
        /// </summary>
        public ScoreClassType ScoreClass {
            get { return m_ScoreClass; }
            internal set { m_ScoreClass = value; }
        }
        /// <summary>
        /// SysMaxScore and SysMaxScoreH are two names for the same field as the indexer's
        /// SCORECOUNT and SCORECOUNTH. Setting any one of them changes all four.
        /// </summary>
        internal decimal SysMaxScore {
            get { return m_ScoreCount; }
            set { m_ScoreCount = value; }
        }
        public decimal SysMaxScoreH {
            get { return m_ScoreCount; }
            set { m_ScoreCount = value; }
        }
        /// <summary>
        /// Shares its field with the indexer's SCORECOUNTS. Only the H variant has an extra
        /// internal alias.
        /// </summary>
        public decimal SysMaxScoreS {
            get { return m_ScoreCountS; }
            set { m_ScoreCountS = value; }
        }
        /// <summary>
        /// Shares its field with the indexer's SCORECOUNTO.
        /// </summary>
        public decimal SysMaxScoreO {
            get { return m_ScoreCountO; }
            set { m_ScoreCountO = value; }
        }
        /// <summary>
        /// The points properties are public to read but internal to write. Code outside this
        /// assembly can set them only through the indexer, which converts with ToDecimal.
        /// </summary>
        public decimal DrainSystemPointsH {
            get { return m_DrainSystemPointsH; }
            internal set { m_DrainSystemPointsH = value; }
        }
        public decimal WaterTypePointsH {
            get { return m_WaterTypePointsH; }
            internal set { m_WaterTypePointsH = value; }
        }
        public decimal ProtectionAreaPointsH {
            get { return m_ProtectionAreaPointsH; }
            internal set { m_ProtectionAreaPointsH = value; }
        }
        public decimal SoilTypePointsH {
            get { return m_SoilTypePointsH; }
            internal set { m_SoilTypePointsH = value; }
        }
        public decimal GroundWaterPointsH {
            get { return m_GroundWaterPointsH; }
            internal set { m_GroundWaterPointsH = value; }
        }
        public decimal ClockPosPointsH {
            get { return m_ClockPosPointsH; }
            internal set { m_ClockPosPointsH = value; }
        }
        public decimal AtJointPointsH {
            get { return m_AtJointPointsH; }
            internal set { m_AtJointPointsH = value; }
        }
        /// <summary>
        /// The S group mirrors the H group: the same seven factors, each with its own field.
        /// </summary>
        public decimal DrainSystemPointsS {
            get { return m_DrainSystemPointsS; }
            internal set { m_DrainSystemPointsS = value; }
        }
        public decimal WaterTypePointsS {
            get { return m_WaterTypePointsS; }
            internal set { m_WaterTypePointsS = value; }
        }
        public decimal ProtectionAreaPointsS {
            get { return m_ProtectionAreaPointsS; }
            internal set { m_ProtectionAreaPointsS = value; }
        }
        public decimal SoilTypePointsS {
            get { return m_SoilTypePointsS; }
            internal set { m_SoilTypePointsS = value; }
        }
        public decimal GroundWaterPointsS {
            get { return m_GroundWaterPointsS; }
            internal set { m_GroundWaterPointsS = value; }
        }
        public decimal ClockPosPointsS {
            get { return m_ClockPosPointsS; }
            internal set { m_ClockPosPointsS = value; }
        }
        public decimal AtJointPointsS {
            get { return m_AtJointPointsS; }
            internal set { m_AtJointPointsS = value; }
        }
        /// <summary>
        /// The O group mirrors the H and S groups in the same way.
        /// </summary>
        public decimal DrainSystemPointsO {
            get { return m_DrainSystemPointsO; }
            internal set { m_DrainSystemPointsO = value; }
        }
        public decimal WaterTypePointsO {
            get { return m_WaterTypePointsO; }
            internal set { m_WaterTypePointsO = value; }
        }
        public decimal ProtectionAreaPointsO {
            get { return m_ProtectionAreaPointsO; }
            internal set { m_ProtectionAreaPointsO = value; }
        }
        public decimal SoilTypePointsO {
            get { return m_SoilTypePointsO; }
            internal set { m_SoilTypePointsO = value; }
        }
        public decimal GroundWaterPointsO {
            get { return m_GroundWaterPointsO; }
            internal set { m_GroundWaterPointsO = value; }
        }
        public decimal ClockPosPointsO {
            get { return m_ClockPosPointsO; }
            internal set { m_ClockPosPointsO = value; }
        }
        public decimal AtJointPointsO {
            get { return m_AtJointPointsO; }
            internal set { m_AtJointPointsO = value; }
        }
        /// <summary>
        /// DefectLengthH and DefectLength wrap the same field, so both always return the same
        /// value.
        /// </summary>
        public decimal DefectLengthH {
            get { return m_DefectLengthH; }
            internal set { m_DefectLengthH = value; }
        }
        public decimal DefectLength {
            get { return m_DefectLengthH; }
            internal set { m_DefectLengthH = value; }
        }
        /// <summary>
        /// The S and O lengths each have their own field. Each is also reachable through the
        /// indexer as DLENGTHS or DLENGTHO.
        /// </summary>
        public decimal DefectLengthS {
            get { return m_DefectLengthS; }
            internal set { m_DefectLengthS = value; }
        }
        public decimal DefectLengthO {
            get { return m_DefectLengthO; }
            internal set { m_DefectLengthO = value; }
        }
    }
}
