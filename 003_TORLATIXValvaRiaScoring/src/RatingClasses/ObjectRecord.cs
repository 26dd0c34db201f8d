/*
 * Holds the scoring record for one inspected object: its dimensions, basic-condition inputs,
 * hydraulic, structural and operating statistics, extended values, and the defect records pushed
 * onto it. Values come in through one of three constructors, through typed properties, or through
 * the string-keyed indexer, which callers use to read or write by column id. The constructors are
 * typed without condition inputs, typed with them, or loosely typed objects parsed from their
 * string form. The indexer tries exact-case names such as "Length" first and upper-cased COL_ID_*
 * ids second. Many ids and properties are therefore aliases of one backing field: SysMaxScore,
 * HydraulicTotal, COL_ID_HYD_TOTAL and COL_ID_SYS_MAX_SCORE all name one value. An unknown id
 * reads as null, and on write it is reported through ValvaRiaScoring.GenerateError without storing
 * anything.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Catalog;
using TORLATIX.ValvaRia.Scoring;
using TORLATIX.ValvaRia.Scoring.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace TORLATIX.ValvaRia.Scoring.RatingClasses
{
    /// <summary>
    /// Extends RatingRecord and implements IObjectRecord. m_PrimaryKey, m_SortOrder and the
    /// m_Score, m_Grade, m_ScoreCount and m_GradeCount families, with their _S and _O variants, are
    /// used here but not declared in this class, so they come from the base class.
    /// </summary>
    public class ObjectRecord : RatingRecord, IObjectRecord
    {
        /// <summary>
        /// Name, state points, material and shape start as null or 0 in every constructor. The
        /// indexer has no ids for them, so they change only through their properties.
        /// </summary>
        string m_ObjectName;
        int m_StatePoints;
        string m_Material;
        string m_Shape;
        /// <summary>
        /// Pipe length is fixed at construction: the indexer can read it by COL_ID_PIPE_LENGTH but
        /// has no case that writes it.
        /// </summary>
        decimal m_PipeLength;
        /// <summary>
        /// One field serves as the pipe, node and object diameter. PipeDiameter, NodeDiameter,
        /// ObjectDiameter and the ids COL_ID_OBJECT_DIM1, COL_ID_PIPE_DIM1 and COL_ID_NODE_DIM1 all
        /// return it, so they always agree.
        /// </summary>
        decimal m_ObjectDiameter;
        /// <summary>
        /// Read as section length and as node depth alike. It is the only dimension the indexer
        /// setter can change after construction, through the exact-case names Length and
        /// DepthToInvert.
        /// </summary>
        decimal m_ObjectLength;

        #region ENV_BASIC_CONDITION

        /// <summary>
        /// Kept as a plain int even when a ConstructionType enum is passed in. The second
        /// constructor casts the enum, and the third accepts a boxed int, a boxed enum or text that
        /// parses as an int.
        /// </summary>
        int m_ConstructionType;
        /// <summary>
        /// The drain system string is also what COL_ID_DRAIN_TYPE and COL_ID_CHANNEL_COEFF return.
        /// Both BasicConditionDrainSystem and BasicConditionDrainCoefficient read and write this
        /// same field.
        /// </summary>
        string m_DrainSystem;
        /// <summary>
        /// Shared by BasicConditionWaterType and BasicConditionChannelCoefficient, so setting
        /// either one changes what the other returns.
        /// </summary>
        string m_WaterType;
        /// <summary>
        /// Shared by BasicConditionProtectionArea, BasicConditionLegalProtCoefficient and the ids
        /// COL_ID_PROT_AREA and COL_ID_LEGPROT_COEFF.
        /// </summary>
        string m_ProtectionArea;
        string m_SoilType;
        string m_GroundWater;

        /// <summary>
        /// The indexer reads these flags by COL_ID_DEFECT_DENSITY and COL_ID_DEFECT_LENGTH but has
        /// no setter case for them. They change only through the constructors or the internal
        /// BasicConditionDefect* setters.
        /// </summary>
        bool m_DefectDensity;
        bool m_DefectLength;

        /// <summary>
        /// The indexer stores these coefficients under the exact-case names StatHydraulicCoeff,
        /// StatWaterCoeff, ConstructionDate (year built) and Surface (overlap), as well as reading
        /// them by their COL_ID_* ids.
        /// </summary>
        decimal m_HydraulicCoeff;
        decimal m_WaterCoeff;
        decimal m_YearBuiltCoeff;
        decimal m_OverlapCoeff;
        /// <summary>
        /// Every constructor sets this to 0, and the indexer has no id for it, so only the public
        /// DrainCoeff property changes it.
        /// </summary>
        decimal m_DrainCoeff;

        #endregion ENV_BASIC_CONDITION
        #region ENV_NORMAL_VALUES

        /// <summary>
        /// Each of the three groups keeps total, grade, count, peak, mean, a quick string, an
        /// overall rate and its index, all starting at 0 or null. The hydraulic total, grade,
        /// count, peak and mean also back SysMaxScore, SysMaxGrade, SysDefCount, SysDefPeak and
        /// SysDefMean.
        /// </summary>
        decimal m_HydraulicTotal;
        decimal m_HydraulicGrade;
        decimal m_HydraulicCount;
        decimal m_HydraulicPeak;
        decimal m_HydraulicMean;
        /// <summary>
        /// The quick strings can be read by COL_ID_*_QUICK ids, but the setter has no case for
        /// them. Only the internal properties can change them; a write by id goes to the error
        /// branch.
        /// </summary>
        string m_HydraulicQuick;
        decimal m_HydraulicOvr;
        decimal m_HydraulicOvrInd;

        /// <summary>
        /// The structural total doubles as SysDefLength and the structural grade as SysAddOnPoints,
        /// so writing either name overwrites the other.
        /// </summary>
        decimal m_StructuralTotal;
        decimal m_StructuralGrade;
        decimal m_StructuralCount;
        decimal m_StructuralPeak;
        decimal m_StructuralMean;
        string m_StructuralQuick;
        decimal m_StructuralOvr;
        decimal m_StructuralOvrInd;

        /// <summary>
        /// The operating total is also the COL_ID_RAT_POINTS column, and the operating peak the
        /// COL_ID_RAT_SCORE column, for both reads and writes.
        /// </summary>
        decimal m_OperatingTotal;
        decimal m_OperatingGrade;
        decimal m_OperatingCount;
        decimal m_OperatingPeak;
        decimal m_OperatingMean;
        string m_OperatingQuick;
        decimal m_OperatingOvr;
        decimal m_OperatingOvrInd;

        /// <summary>
        /// No constructor assigns these, so they hold the default 0 until their public setters are
        /// used. The indexer has no ids for them.
        /// </summary>
        decimal m_StructuralLoF;
        decimal m_OperatingLoF;
        decimal m_OverallLoF;

        #endregion ENV_NORMAL_VALUES

        #region EXT_DDMS_VALUES

        /// <summary>
        /// Left null by all three constructors, so it stays unset until a caller assigns it.
        /// </summary>
        public bool? IsImperial { get; set; }
        public MACPComponent component;
        /// <summary>
        /// These extended values get their starting state from initializers, not from the
        /// constructors. The cost of failure value is nullable, so "not given" stays distinct from
        /// 0.
        /// </summary>
        private decimal? m_objectCoF = null;
        private string m_objectUsage = null;
        private string m_objectType = null;
        private string m_dataState = null;
        private long m_controlFlag = 0;
        private string m_situation = null;
        private string m_inflowRunOff = null;
        /// <summary>
        /// Inspection completion and inspected length start at false and 0. They are separate from
        /// the pipe and object length fields and are not reachable through the indexer.
        /// </summary>
        private bool m_inspectionCompleted = false;
        private decimal m_inspectedLength = 0;
        /// <summary>
        /// The DDMS scores and grades have no initializer and no indexer id. They start at 0 and
        /// change only through their public properties.
        /// </summary>
        private decimal m_DDMSStructuralScore;
        private decimal m_DDMSServiceScore;
        private decimal m_DDMSStructuralGrade;
        private decimal m_DDMSServiceGrade;

        #endregion EXT_DDMS_VALUES

        /// <summary>
        /// Every constructor creates this as an empty list, so Push can append straight after
        /// construction. The internal Defects setter can replace the list as a whole.
        /// </summary>
        List<TORLATIX.ValvaRia.Scoring.RatingClasses.DefectRecord> m_Defects;

        /// <summary>
        /// Typed constructor without condition inputs. Condition strings start empty, flags false,
        /// and coefficients and construction type 0, so indexer reads of those ids return "" or 0
        /// rather than null.
        /// </summary>
        public ObjectRecord(
            Guid primary,
            decimal pipeLength,
            decimal objectDia,
            decimal objectLength,
            long sortOrder)
        {
            m_Defects = new List<DefectRecord>();
            m_PrimaryKey = primary;
            m_ObjectName = null;
            m_StatePoints = 0;
            m_Material = null;
            m_Shape = null;

            m_PipeLength = pipeLength;
            m_ObjectDiameter = objectDia;
            m_ObjectLength = objectLength;
            m_SortOrder = sortOrder;

            #region ENV_BASIC_COND
            m_DrainSystem = string.Empty;
            m_WaterType = string.Empty;
            m_ProtectionArea = string.Empty;
            m_SoilType = string.Empty;
            m_GroundWater = string.Empty;

            m_DefectDensity = false;
            m_DefectLength = false;

            m_HydraulicCoeff = 0;
            m_WaterCoeff = 0;
            m_ConstructionType = 0;
            m_YearBuiltCoeff = 0;
            m_OverlapCoeff = 0;
            m_DrainCoeff = 0;

            #endregion ENV_BASIC_COND
            #region ENV_NORM_VALUES

            // All statistics start at 0 and the quick strings at null. A record reports these
            // values until scoring writes results into it through the indexer or the internal
            // setters.
            m_HydraulicTotal = 0;
            m_HydraulicGrade = 0;
            m_HydraulicCount = 0;
            m_HydraulicPeak = 0;
            m_HydraulicMean = 0;
            m_HydraulicQuick = null;
            m_HydraulicOvr = 0;
            m_HydraulicOvrInd = 0;

            m_StructuralTotal = 0;
            m_StructuralGrade = 0;
            m_StructuralCount = 0;
            m_StructuralPeak = 0;
            m_StructuralMean = 0;
            m_StructuralQuick = null;
            m_StructuralOvr = 0;
            m_StructuralOvrInd = 0;


            m_OperatingTotal = 0;
            m_OperatingGrade = 0;
            m_OperatingCount = 0;
            m_OperatingPeak = 0;
            m_OperatingMean = 0;
            m_OperatingQuick = null;
            m_OperatingOvr = 0;
            m_OperatingOvrInd = 0;

            #endregion ENV_NORM_VALUES
        }

        /// <summary>
        /// Typed constructor that takes the basic-condition inputs directly. Strings are stored as
        /// given, so a null argument stays null here, unlike the empty strings the other two
        /// constructors produce.
        /// </summary>
        public ObjectRecord(
            Guid primary,
            decimal pipeLength,
            decimal objectDia,
            decimal objectLength,
            long sortOrder,
            string drainSystem,
            string waterType,
            string protArea,
            string soilType,
            string groundWater,
            bool defectDensity,
            bool defectLength,
            decimal hydraulicCoeff,
            decimal waterCoeff,
            TORLATIX.ValvaRia.Catalog.ConstructionType constructionType,
            decimal yearBuiltCoeff,
            decimal overlapCoeff)
        {
            m_Defects = new List<DefectRecord>();
            m_PrimaryKey = primary;
            m_ObjectName = null;
            m_StatePoints = 0;
            m_Material = null;
            m_Shape = null;

            m_PipeLength = pipeLength;
            m_ObjectDiameter = objectDia;
            m_ObjectLength = objectLength;
            m_SortOrder = sortOrder;

            m_DrainSystem = drainSystem;
            m_WaterType = waterType;
            m_ProtectionArea = protArea;
            m_SoilType = soilType;
            m_GroundWater = groundWater;

            m_DefectDensity = defectDensity;
            m_DefectLength = defectLength;

            m_HydraulicCoeff = hydraulicCoeff;
            m_WaterCoeff = waterCoeff;
            // Only the enum's numeric value is kept; the ConstructionType property and
            // COL_ID_CONSTR_TYPE return that int.
            m_ConstructionType = (int)constructionType;
            m_YearBuiltCoeff = yearBuiltCoeff;
            m_OverlapCoeff = overlapCoeff;
            // No drain coefficient parameter exists, so it starts at 0 as in the other
            // constructors.
            m_DrainCoeff = 0;

            m_HydraulicTotal = 0;
            m_HydraulicGrade = 0;
            m_HydraulicCount = 0;
            m_HydraulicPeak = 0;
            m_HydraulicMean = 0;
            m_HydraulicQuick = null;
            m_HydraulicOvr = 0;
            m_HydraulicOvrInd = 0;

            m_StructuralTotal = 0;
            m_StructuralGrade = 0;
            m_StructuralCount = 0;
            m_StructuralPeak = 0;
            m_StructuralMean = 0;
            m_StructuralQuick = null;
            m_StructuralOvr = 0;
            m_StructuralOvrInd = 0;


            m_OperatingTotal = 0;
            m_OperatingGrade = 0;
            m_OperatingCount = 0;
            m_OperatingPeak = 0;
            m_OperatingMean = 0;
            m_OperatingQuick = null;
            m_OperatingOvr = 0;
            m_OperatingOvrInd = 0;
        }

        /// <summary>
        /// Loosely typed constructor for values of unknown type. Each value is turned into a string
        /// and parsed, and any value that fails to parse leaves its field at 0, false or "" rather
        /// than throwing.
        /// </summary>
        public ObjectRecord(
            Guid primary,
            object pipeLength,
            object objectDia,
            object objectLength,
            object sortOrder,
            object drainSystem,
            object waterType,
            object protArea,
            object soilType,
            object groundWater,
            object defectDensity,
            object defectLength,
            object hydraulicCoeff,
            object waterCoeff,
            object constructionType,
            object yearBuiltCoeff,
            object overlapCoeff)
        {
            // These defaults are overwritten below. Each TryParse also writes 0 or false when it
            // fails, so bad input ends in the same state as these defaults.
            m_Defects = new List<DefectRecord>();
            m_PrimaryKey = primary;
            m_ObjectName = null;
            m_StatePoints = 0;
            m_Material = null;
            m_Shape = null;
            m_PipeLength = 0;
            m_ObjectDiameter = 0;
            m_ObjectLength = 0;
            m_SortOrder = 0;

            m_DrainSystem = string.Empty;
            m_WaterType = string.Empty;
            m_ProtectionArea = string.Empty;
            m_SoilType = string.Empty;
            m_GroundWater = string.Empty;

            m_DefectDensity = false;
            m_DefectLength = false;

            m_HydraulicCoeff = 0;
            m_WaterCoeff = 0;
            m_ConstructionType = 0;
            m_YearBuiltCoeff = 0;
            m_OverlapCoeff = 0;
            m_DrainCoeff = 0;

            // Convert.ToString and decimal.TryParse both use the current culture, so a boxed
            // decimal 12.5 becomes that culture's text for 12.5 and parses back to 12.5. A null
            // argument becomes "" and leaves 0.
            decimal.TryParse(Convert.ToString(pipeLength), out m_PipeLength);
            decimal.TryParse(Convert.ToString(objectDia), out m_ObjectDiameter);
            decimal.TryParse(Convert.ToString(objectLength), out m_ObjectLength);
            // Sort order parses as a long, so text such as "3.0" or "abc" fails and leaves 0.
            long.TryParse(Convert.ToString(sortOrder), out m_SortOrder);

            // Convert.ToString returns "" for a null object, so a missing condition value is
            // stored as an empty string, not null.
            m_DrainSystem = Convert.ToString(drainSystem);
            m_WaterType = Convert.ToString(waterType);
            m_ProtectionArea = Convert.ToString(protArea);
            m_SoilType = Convert.ToString(soilType);
            m_GroundWater = Convert.ToString(groundWater);

            // bool.TryParse accepts only the words true or false, in any case. A boxed true
            // round-trips, while a boxed 1 or the text "yes" leaves the flag false.
            bool.TryParse(Convert.ToString(defectDensity), out m_DefectDensity);
            bool.TryParse(Convert.ToString(defectLength), out m_DefectLength);

            // The coefficients follow the same rule as the dimensions above: parsed from their
            // string form, with 0 on failure.
            decimal.TryParse(Convert.ToString(hydraulicCoeff), out m_HydraulicCoeff);
            decimal.TryParse(Convert.ToString(waterCoeff), out m_WaterCoeff);
            decimal.TryParse(Convert.ToString(yearBuiltCoeff), out m_YearBuiltCoeff);
            decimal.TryParse(Convert.ToString(overlapCoeff), out m_OverlapCoeff);

            // The runtime type decides how the construction type is read. A boxed int or a boxed
            // ConstructionType enum is unboxed to its number; anything else, such as the string
            // "2", is parsed from its ToString text, giving 0 if parsing fails.
            if (constructionType.GetType().Equals(typeof(int)))
                m_ConstructionType = (int)constructionType;
            else if (constructionType.GetType().Equals(typeof(TORLATIX.ValvaRia.Catalog.ConstructionType)))
                m_ConstructionType = (int)constructionType;
            else
                int.TryParse(constructionType.ToString(), out m_ConstructionType);

            m_HydraulicTotal = 0;
            m_HydraulicGrade = 0;
            m_HydraulicCount = 0;
            m_HydraulicPeak = 0;
            m_HydraulicMean = 0;
            m_HydraulicQuick = null;
            m_HydraulicOvr = 0;
            m_HydraulicOvrInd = 0;

            m_StructuralTotal = 0;
            m_StructuralGrade = 0;
            m_StructuralCount = 0;
            m_StructuralPeak = 0;
            m_StructuralMean = 0;
            m_StructuralQuick = null;
            m_StructuralOvr = 0;
            m_StructuralOvrInd = 0;


            m_OperatingTotal = 0;
            m_OperatingGrade = 0;
            m_OperatingCount = 0;
            m_OperatingPeak = 0;
            m_OperatingMean = 0;
            m_OperatingQuick = null;
            m_OperatingOvr = 0;
            m_OperatingOvrInd = 0;
        }

        #region PUBLIC_FUNCTIONS

        /// <summary>
        /// Appends the record as given, with no null or duplicate check, so pushing the same record
        /// twice lists it twice. The same reference is returned so a caller can push it and keep
        /// using it in one expression.
        /// </summary>
        public DefectRecord Push(DefectRecord rec)
        {
            m_Defects.Add(rec);
            return rec;
        }

        /// <summary>
        /// Reads and writes values by column id. The getter returns boxed values whose type depends
        /// on the id (decimal, string, bool, int, long or Guid) and returns null for an unknown id.
        /// </summary>
        public override object this[string id]
        {
            get
            {
                // The first pass matches exact-case names only. "length" therefore falls through
                // to the second pass, where its upper-case form "LENGTH" matches nothing, and the
                // result is null.
                switch (id)
                {
                    case "Length":
                    case "DepthToInvert":
                        return m_ObjectLength;
                    case "Drainage":
                        return m_DrainSystem;
                    case "WasteWaterType":
                        return m_WaterType;
                    case "ProtectionArea":
                        return m_ProtectionArea;
                    case "SoilType":
                        return m_SoilType;
                    case "GroundWater":
                        return m_GroundWater;
                    case "StatHydraulicCoeff":
                        return m_HydraulicCoeff;
                    case "StatWaterCoeff":
                        return m_WaterCoeff;
                    // ConstructionDate returns the year-built coefficient, not a date, and Surface
                    // returns the overlap coefficient.
                    case "ConstructionDate":
                        return m_YearBuiltCoeff;
                    case "Surface":
                        return m_OverlapCoeff;
                }
                // The second pass compares upper-cased ids, so "col_id_score" and "COL_ID_SCORE"
                // read the same value. The id must not be null, because ToUpperInvariant is called
                // on it.
                switch (id.ToUpperInvariant())
                {
                    case "COL_ID_PRIMARY": return m_PrimaryKey;
                    case "COL_ID_PIPE_LENGTH": return m_PipeLength;
                    case "COL_ID_OBJECT_DIM1": return m_ObjectDiameter;
                    // These length ids return the object length, which is a separate field from
                    // the pipe length returned by COL_ID_PIPE_LENGTH.
                    case "COL_ID_SECTION_LENGTH":
                    case "COL_ID_DEPTH_TO_INVERT":
                        return m_ObjectLength;
                    case "COL_ID_PIPE_DIM1": return m_ObjectDiameter;
                    case "COL_ID_NODE_DIM1": return m_ObjectDiameter;
                    // All three ids return the same drain system string, so COL_ID_CHANNEL_COEFF
                    // reads exactly what COL_ID_DRAIN_SYSTEM reads.
                    case "COL_ID_DRAIN_SYSTEM":
                    case "COL_ID_DRAIN_TYPE":
                    case "COL_ID_CHANNEL_COEFF":
                        return m_DrainSystem;
                    case "COL_ID_WW_TYPE": return m_WaterType;
                    case "COL_ID_PROT_AREA":
                    case "COL_ID_LEGPROT_COEFF":
                        return m_ProtectionArea;
                    case "COL_ID_SOIL_TYPE": return m_SoilType;
                    case "COL_ID_GROUND_WATER": return m_GroundWater;

                    // The flags come back boxed as bool and the construction type as int, unlike
                    // the decimal coefficients around them, so callers must unbox each to its own
                    // type.
                    case "COL_ID_DEFECT_DENSITY": return m_DefectDensity;
                    case "COL_ID_DEFECT_LENGTH": return m_DefectLength;

                    case "COL_ID_HYDRAULIC_COEFF": return m_HydraulicCoeff;
                    case "COL_ID_WATER_COEFF": return m_WaterCoeff;
                    case "COL_ID_CONSTR_TYPE": return m_ConstructionType;
                    case "COL_ID_YEARBUILT_COEFF": return m_YearBuiltCoeff;
                    case "COL_ID_OVERLAP_COEFF": return m_OverlapCoeff;

                    // Returns the sort order given at construction, boxed as a long.
                    case "COL_ID_COUNTER": return m_SortOrder;

                    #region DEFECT ROW VALUES
                    // The ids without a suffix and with _H read the same base-class values. The _S
                    // and _O families below each keep their own separate fields.
                    case "COL_ID_SCORE": case "COL_ID_SCORE_H": return m_Score;
                    case "COL_ID_GRADE": case "COL_ID_GRADE_H": return m_Grade;
                    case "COL_ID_SYS_SCORECOUNT": case "COL_ID_SYS_SCORECOUNT_H": return m_ScoreCount;
                    case "COL_ID_SYS_GRADECOUNT": case "COL_ID_SYS_GRADECOUNT_H": return m_GradeCount;
                    #endregion DEFECT ROW VALUES

                    #region OBJECT_NP_ROW_VALUES
                    case "COL_ID_SCORE_S": return m_ScoreS;
                    case "COL_ID_GRADE_S": return m_GradeS;
                    case "COL_ID_SYS_SCORECOUNT_S": return m_ScoreCountS;
                    case "COL_ID_SYS_GRADECOUNT_S": return m_GradeCountS;
                    #endregion OBJECT_NP_ROW_VALUES
                    #region OBJECT_PV_ROW_VALUES
                    case "COL_ID_SCORE_O": return m_ScoreO;
                    case "COL_ID_GRADE_O": return m_GradeO;
                    case "COL_ID_SYS_SCORECOUNT_O": return m_ScoreCountO;
                    case "COL_ID_SYS_GRADECOUNT_O": return m_GradeCountO;
                    #endregion OBJECT_PV_ROW_VALUES

                    #region NORMAL_OBJECT_ROW_VALUES
                    // Each COL_ID_SYS_* id in this block is an alias of a hydraulic or structural
                    // statistic, the same pairs that SysMaxScore and its sibling properties
                    // expose.
                    case "COL_ID_HYD_TOTAL":
                    case "COL_ID_SYS_MAX_SCORE": return m_HydraulicTotal;
                    case "COL_ID_HYD_GRADE":
                    case "COL_ID_SYS_MAX_GRADE": return m_HydraulicGrade;
                    case "COL_ID_HYD_COUNT":
                    case "COL_ID_SYS_DEF_COUNT": return m_HydraulicCount;
                    case "COL_ID_SYS_DEF_PEAK":
                    case "COL_ID_HYD_PEAK": return m_HydraulicPeak;
                    case "COL_ID_SYS_DEF_MEAN":
                    case "COL_ID_HYD_MEAN": return m_HydraulicMean;

                    case "COL_ID_HYD_QUICK": return m_HydraulicQuick;
                    case "COL_ID_HYD_OVR": return m_HydraulicOvr;
                    case "COL_ID_HYD_OVR_IND": return m_HydraulicOvrInd;


                    // COL_ID_SYS_DEF_LENGTH reads the structural total, and
                    // COL_ID_SYS_ADDON_POINTS reads the structural grade.
                    case "COL_ID_SYS_DEF_LENGTH":
                    case "COL_ID_STR_TOTAL": return m_StructuralTotal;
                    case "COL_ID_SYS_ADDON_POINTS":
                    case "COL_ID_STR_GRADE": return m_StructuralGrade;
                    case "COL_ID_STR_COUNT": return m_StructuralCount;
                    case "COL_ID_STR_PEAK": return m_StructuralPeak;
                    case "COL_ID_STR_MEAN": return m_StructuralMean;
                    case "COL_ID_STR_QUICK": return m_StructuralQuick;
                    case "COL_ID_STR_OVR": return m_StructuralOvr;
                    case "COL_ID_STR_OVR_IND": return m_StructuralOvrInd;
                    

                    case "COL_ID_OPE_TOTAL":
                    case "COL_ID_RAT_POINTS": return m_OperatingTotal;
                    case "COL_ID_OPE_GRADE": return m_OperatingGrade;
                    case "COL_ID_OPE_COUNT": return m_OperatingCount;
                    // COL_ID_RAT_SCORE reads the operating peak, and COL_ID_RAT_POINTS above reads
                    // the operating total.
                    case "COL_ID_RAT_SCORE":
                    case "COL_ID_OPE_PEAK": return m_OperatingPeak;
                    case "COL_ID_OPE_MEAN": return m_OperatingMean;
                    case "COL_ID_OPE_QUICK": return m_OperatingQuick;
                    case "COL_ID_OPE_OVR": return m_OperatingOvr;
                    case "COL_ID_OPE_OVR_IND": return m_OperatingOvrInd;
                    #endregion NORMAL_OBJECT_ROW_VALUES

                    // Unknown ids read as null without any error report; only the setter reports
                    // them.
                    default:
                        return null;
                }
            }
            // The setter mirrors the getter's two passes. The flag records whether the exact-case
            // pass took the id, and only if it did not is the upper-cased pass tried, so each
            // write lands in at most one field.
            set
            {
                bool handled = true;

                // These are the same eleven exact-case names as the getter's first pass, so a
                // value written under one of them reads back under the same name.
                switch (id)
                {
                    // Strings are taken with Convert.ToString, so a null value stores "" and a
                    // number stores its text.
                    case "WasteWaterType": m_WaterType = Convert.ToString(value); break;
                    case "ProtectionArea": m_ProtectionArea = Convert.ToString(value); break;
                    case "SoilType": m_SoilType = Convert.ToString(value); break;
                    case "GroundWater": m_GroundWater = Convert.ToString(value); break;
                    case "Drainage": m_DrainSystem = Convert.ToString(value); break;
                    // Every numeric write in this setter goes through the same CoreLib.ToDecimal
                    // call with 4 and decimal.Zero.
                    case "StatHydraulicCoeff": m_HydraulicCoeff = CoreLib.ToDecimal(value, 4, decimal.Zero); break;
                    case "StatWaterCoeff": m_WaterCoeff = CoreLib.ToDecimal(value, 4, decimal.Zero); break;
                    case "Surface": m_OverlapCoeff = CoreLib.ToDecimal(value, 4, decimal.Zero); break;
                    case "ConstructionDate": m_YearBuiltCoeff = CoreLib.ToDecimal(value, 4, decimal.Zero); break;
                    // Writing either name changes the object length, so SectionLength, NodeDepth
                    // and the COL_ID_SECTION_LENGTH and COL_ID_DEPTH_TO_INVERT reads change too.
                    case "Length":
                    case "DepthToInvert": m_ObjectLength = CoreLib.ToDecimal(value, 4, decimal.Zero); break;
                    default: handled = false; break;
                }
                if (!handled)
                {
                    // Some readable ids have no case here: the quick strings, COL_ID_PRIMARY,
                    // COL_ID_PIPE_LENGTH, the diameter ids, the condition ids such as
                    // COL_ID_SOIL_TYPE, the flags, COL_ID_CONSTR_TYPE and COL_ID_COUNTER. Writing
                    // any of these goes to the default branch.
                    switch (id.ToUpperInvariant())
                    {
                        // A "-" id is accepted and ignored; it stores nothing and reports no
                        // error.
                        case "-":
                            break;

                        // The plain and _H ids write the same base-class field, so whichever is
                        // written last wins.
                        case "COL_ID_SCORE":
                        case "COL_ID_SCORE_H": m_Score = CoreLib.ToDecimal(value, 4, decimal.Zero); break;

                        case "COL_ID_GRADE":
                        case "COL_ID_GRADE_H": m_Grade = CoreLib.ToDecimal(value, 4, decimal.Zero); break;

                        case "COL_ID_SYS_SCORECOUNT":
                        case "COL_ID_SYS_SCORECOUNT_H": m_ScoreCount = CoreLib.ToDecimal(value, 4, decimal.Zero); break;

                        case "COL_ID_SYS_GRADECOUNT":
                        case "COL_ID_SYS_GRADECOUNT_H": m_GradeCount = CoreLib.ToDecimal(value, 4, decimal.Zero); break;


                        #region OBJECT_NP_ROW_VALUES
                        // The _S and _O families write their own fields, so they never overwrite
                        // the plain or _H values.
                        case "COL_ID_SCORE_S": m_ScoreS = CoreLib.ToDecimal(value, 4, decimal.Zero); break;
                        case "COL_ID_GRADE_S": m_GradeS = CoreLib.ToDecimal(value, 4, decimal.Zero); break;
                        case "COL_ID_SYS_SCORECOUNT_S": m_ScoreCountS = CoreLib.ToDecimal(value, 4, decimal.Zero); break;
                        case "COL_ID_SYS_GRADECOUNT_S": m_GradeCountS = CoreLib.ToDecimal(value, 4, decimal.Zero); break;
                        #endregion OBJECT_NP_ROW_VALUES
                        #region OBJECT_PV_ROW_VALUES
                        case "COL_ID_SCORE_O": m_ScoreO = CoreLib.ToDecimal(value, 4, decimal.Zero); break;
                        case "COL_ID_GRADE_O": m_GradeO = CoreLib.ToDecimal(value, 4, decimal.Zero); break;
                        case "COL_ID_SYS_SCORECOUNT_O": m_ScoreCountO = CoreLib.ToDecimal(value, 4, decimal.Zero); break;
                        case "COL_ID_SYS_GRADECOUNT_O": m_GradeCountO = CoreLib.ToDecimal(value, 4, decimal.Zero); break;
                        #endregion OBJECT_PV_ROW_VALUES

                        #region NORMAL_OBJECT_ROW_VALUES
                        // The SYS ids write into the hydraulic fields. Setting
                        // COL_ID_SYS_MAX_SCORE makes HydraulicTotal, SysMaxScore and
                        // COL_ID_HYD_TOTAL all return the stored value.
                        case "COL_ID_HYD_TOTAL":
                        case "COL_ID_SYS_MAX_SCORE": m_HydraulicTotal = CoreLib.ToDecimal(value, 4, decimal.Zero); break;

                        case "COL_ID_HYD_GRADE":
                        case "COL_ID_SYS_MAX_GRADE": m_HydraulicGrade = CoreLib.ToDecimal(value, 4, decimal.Zero); break;

                        case "COL_ID_HYD_COUNT":
                        case "COL_ID_SYS_DEF_COUNT": m_HydraulicCount = CoreLib.ToDecimal(value, 4, decimal.Zero); break;

                        case "COL_ID_HYD_PEAK":
                        case "COL_ID_SYS_DEF_PEAK": m_HydraulicPeak = CoreLib.ToDecimal(value, 4, decimal.Zero); break;

                        case "COL_ID_HYD_MEAN":
                        case "COL_ID_SYS_DEF_MEAN": m_HydraulicMean = CoreLib.ToDecimal(value, 4, decimal.Zero); break;

                        case "COL_ID_HYD_OVR": m_HydraulicOvr = CoreLib.ToDecimal(value, 4, decimal.Zero); break;
                        case "COL_ID_HYD_OVR_IND": m_HydraulicOvrInd = CoreLib.ToDecimal(value, 4, decimal.Zero); break;

                        // The structural total and grade also take writes through the SYS length
                        // and add-on ids.
                        case "COL_ID_SYS_DEF_LENGTH":
                        case "COL_ID_STR_TOTAL": m_StructuralTotal = CoreLib.ToDecimal(value, 4, decimal.Zero); break;

                        case "COL_ID_SYS_ADDON_POINTS":
                        case "COL_ID_STR_GRADE": m_StructuralGrade = CoreLib.ToDecimal(value, 4, decimal.Zero); break;

                        case "COL_ID_STR_COUNT": m_StructuralCount = CoreLib.ToDecimal(value, 4, decimal.Zero); break;
                        case "COL_ID_STR_PEAK": m_StructuralPeak = CoreLib.ToDecimal(value, 4, decimal.Zero); break;
                        case "COL_ID_STR_MEAN": m_StructuralMean = CoreLib.ToDecimal(value, 4, decimal.Zero); break;

                        case "COL_ID_STR_OVR": m_StructuralOvr = CoreLib.ToDecimal(value, 4, decimal.Zero); break;
                        case "COL_ID_STR_OVR_IND": m_StructuralOvrInd = CoreLib.ToDecimal(value, 4, decimal.Zero); break;
                        
                        // The RAT ids write the operating total and peak, matching what the getter
                        // returns for them.
                        case "COL_ID_OPE_TOTAL":
                        case "COL_ID_RAT_POINTS":
                            m_OperatingTotal = CoreLib.ToDecimal(value, 4, decimal.Zero); 
                            break;
                        case "COL_ID_OPE_GRADE": 
                            m_OperatingGrade = CoreLib.ToDecimal(value, 4, decimal.Zero); 
                            break;
                        case "COL_ID_OPE_COUNT": 
                            m_OperatingCount = CoreLib.ToDecimal(value, 4, decimal.Zero); 
                            break;
                        
                        case "COL_ID_RAT_SCORE":
                        case "COL_ID_OPE_PEAK": 
                            m_OperatingPeak = CoreLib.ToDecimal(value, 4, decimal.Zero); break;
                        case "COL_ID_OPE_MEAN": m_OperatingMean = CoreLib.ToDecimal(value, 4, decimal.Zero); break;

                        case "COL_ID_OPE_OVR": m_OperatingOvr = CoreLib.ToDecimal(value, 4, decimal.Zero); break;
                        case "COL_ID_OPE_OVR_IND": m_OperatingOvrInd = CoreLib.ToDecimal(value, 4, decimal.Zero); break;
                        #endregion NORMAL_OBJECT_ROW_VALUES

                        // Any id not matched by either pass is reported through
                        // ValvaRiaScoring.GenerateError, and the value is not stored. Execution
                        // continues afterwards; nothing is thrown from here.
                        default:
                            ValvaRiaScoring.GenerateError(
                                      "ObjectRecord",
                                      "this[]",
                                      1,
                                      null,
                                      "Column ID '" + id + "' not found!");
                            break;

                    }
                }
            }
        }

        #endregion PUBLIC_FUNCTIONS



        #region ENV_BASIC

        /// <summary>
        /// Gets or sets the object name (possibly a label number).
        /// </summary>
        public string ObjectName { get { return m_ObjectName; } set { m_ObjectName = value; } }

        /// <summary>
        /// Gets or sets the object file status points.
        /// </summary>
        public int StatePoints { get { return m_StatePoints; } set { m_StatePoints = value; } }

        /// <summary>
        /// Gets or sets the material of the object.
        /// </summary>
        public string Material { get { return m_Material; } set { m_Material = value; } }

        /// <summary>
        /// Gets or sets the shape of the object.
        /// </summary>
        public string Shape { get { return m_Shape; } set { m_Shape = value; } }

        /// <summary>
        /// ReadOnly(true) marks this for property grids and similar designers. There is no setter,
        /// so the pipe length changes only at construction.
        /// </summary>
        [ReadOnly(true)]
        public decimal PipeLength { get { return m_PipeLength; } }

        /// <summary>
        /// PipeDiameter, NodeDiameter and ObjectDiameter all return one field.
        /// </summary>
        [ReadOnly(true)]
        public decimal PipeDiameter { get { return m_ObjectDiameter; } }

        [ReadOnly(true)]
        public decimal NodeDiameter { get { return m_ObjectDiameter; } }

        [ReadOnly(true)]
        public decimal ObjectDiameter { get { return m_ObjectDiameter; } }

        /// <summary>
        /// SectionLength and NodeDepth both return the object length, which the indexer's Length
        /// and DepthToInvert names can change after construction.
        /// </summary>
        [ReadOnly(true)]
        public decimal SectionLength { get { return m_ObjectLength; } }

        [ReadOnly(true)]
        public decimal NodeDepth { get { return m_ObjectLength; } }

        /// <summary>
        /// Gets the construction type.
        /// </summary>
        public int ConstructionType { get { return m_ConstructionType; } internal set { m_ConstructionType = value; } }

        /// <summary>
        /// These extended values have public setters and no indexer ids, so the indexer can neither
        /// read nor write them.
        /// </summary>
        public decimal? ObjectCoF { get { return m_objectCoF; } set { m_objectCoF = value; } }
        public string ObjectUsage { get { return m_objectUsage; } set { m_objectUsage = value; } }
        public string ObjectType { get { return m_objectType; } set { m_objectType = value; } }
        public string DataState { get { return m_dataState; } set { m_dataState = value; } }
        public long ControlFlag { get { return m_controlFlag; } set { m_controlFlag = value; } }
        /// <summary>
        /// WaterCoeff shares its field with StatWaterCoeff and COL_ID_WATER_COEFF. Its public
        /// setter stores the value as given, with no CoreLib conversion.
        /// </summary>
        public decimal WaterCoeff { get { return m_WaterCoeff; } set { m_WaterCoeff = value; } }
        public decimal DrainCoeff { get { return m_DrainCoeff; } set { m_DrainCoeff = value; } }
        public string Situation { get { return m_situation; } set { m_situation = value; } }
        public string InflowRunOff { get { return m_inflowRunOff; } set { m_inflowRunOff = value; } }
        public bool InspectionCompleted { get { return m_inspectionCompleted; } set { m_inspectionCompleted = value; } }
        public decimal InspectedLength { get { return m_inspectedLength; } set { m_inspectedLength = value; } }

        /// <summary>
        /// The DDMS values are plain storage; nothing in this class derives them from the
        /// hydraulic, structural or operating statistics.
        /// </summary>
        public decimal DDMSStructuralScore { get { return m_DDMSStructuralScore; } set { m_DDMSStructuralScore = value; } }
        public decimal DDMSServiceScore { get { return m_DDMSServiceScore; } set { m_DDMSServiceScore = value; } }
        public decimal DDMSStructuralGrade { get { return m_DDMSStructuralGrade; } set { m_DDMSStructuralGrade = value; } }
        public decimal DDMSServiceGrade { get { return m_DDMSServiceGrade; } set { m_DDMSServiceGrade = value; } }

        /// <summary>
        /// Internal object condition primary parameter.
        /// </summary>
        [Category("BasicCondition"), Description("Specifies the drain system or type (Parameter: 'DS', Column 'COL_ID_DRAIN_SYSTEM' or 'DT', Column 'COL_ID_DRAIN_TYPE')")]
        public string BasicConditionDrainSystem { get { return m_DrainSystem; } internal set { m_DrainSystem = value; } }

        /// <summary>
        /// Internal object condition primary parameter.
        /// </summary>
        [Category("BasicCondition"), Description("Specifies the drain coefficient (Parameter: 'DC', Column 'COL_ID_DRAIN_COEFF')")]
        public string BasicConditionDrainCoefficient { get { return m_DrainSystem; } internal set { m_DrainSystem = value; } }

        /// <summary>
        /// Internal object condition primary parameter.
        /// </summary>
        [Category("BasicCondition"), Description("Specifies the waste water type (Parameter: 'WT', Column 'COL_ID_WW_TYPE').")]
        public string BasicConditionWaterType { get { return m_WaterType; } internal set { m_WaterType = value; } }

        [Category("BasicCondition"), Description("Specifies the channel coefficient (Parameter: 'CC', Column 'COL_ID_WATER_COEFF').")]
        public string BasicConditionChannelCoefficient { get { return m_WaterType; } internal set { m_WaterType = value; } }

        /// <summary>
        /// Internal object condition primary parameter.
        /// </summary>
        [Category("BasicCondition"), Description("Specifies the protection area (Parameter: 'PA', Column 'COL_ID_PROT_AREA').")]
        public string BasicConditionProtectionArea { get { return m_ProtectionArea; } internal set { m_ProtectionArea = value; } }

        /// <summary>
        /// ValvaRia V9 name for Protection Area
        /// </summary>
        [Category("BasicCondition"), Description("Specifies the legal protection coefficient (Parameter: 'LP', Column 'COL_ID_LEGPROT_COEFF').")]
        public string BasicConditionLegalProtCoefficient { get { return m_ProtectionArea; } internal set { m_ProtectionArea = value; } }

        /// <summary>
        /// Internal object condition primary parameter.
        /// </summary>
        [Category("BasicCondition"), Description("Specifies the soil type (Parameter: 'ST', Column 'COL_ID_SOIL_TYPE').")]
        public string BasicConditionSoilType { get { return m_SoilType; } internal set { m_SoilType = value; } }

        /// <summary>
        /// Internal object condition primary parameter.
        /// </summary>
        [Category("BasicCondition"), Description("Specifies the ground water distance (Parameter: 'GW', Column 'COL_ID_GROUND_WATER').")]
        public string BasicConditionGroundWater { get { return m_GroundWater; } internal set { m_GroundWater = value; } }

        #region WATER_AND_DRAIN_COEFF

        /// <summary>
        /// ValvaRia V9 name for Defect Density
        /// </summary>
        [Category("BasicCondition"), Description("Enables the defect density calculation (Parameter: 'DD', 'calculated').")]
        public bool BasicConditionDefectDensity { get { return m_DefectDensity; } internal set { m_DefectDensity = value; } }

        /// <summary>
        /// ValvaRia V9 name for Defect Length
        /// </summary>
        [Category("BasicCondition"), Description("Enables the defect length calculation (Parameter: 'DD', 'calculated').")]
        public bool BasicConditionDefectLength { get { return m_DefectLength; } internal set { m_DefectLength = value; } }

        /// <summary>
        /// ValvaRia V9 name for Hydraulic Coefficient
        /// </summary>
        [Category("BasicCondition"), Description("Specifies the hydraulic coefficient (Parameter: 'HC', Column 'manual input').")]
        public decimal BasicConditionHydraulicCoefficient { get { return m_HydraulicCoeff; } internal set { m_HydraulicCoeff = value; } }

        /// <summary>
        /// ValvaRia V9 name for Year Built Coefficient
        /// </summary>
        [Category("BasicCondition"), Description("Specifies the year built coefficient (Parameter: 'YC', Column 'manual input').")]
        public decimal BasicConditionYearBuiltCoefficient { get { return m_YearBuiltCoeff; } internal set { m_YearBuiltCoeff = value; } }

        /// <summary>
        /// ValvaRia V9 name for Overlap Coefficient
        /// </summary>
        [Category("BasicCondition"), Description("Specifies the overlap coefficient (Parameter: 'OC', Column 'manual input').")]
        public decimal BasicConditionOverlapCoefficient { get { return m_OverlapCoeff; } internal set { m_OverlapCoeff = value; } }

        #endregion WATER_AND_DRAIN_COEFF



        #endregion ENV_BASIC

        #region ENV_NORMAL_OBJECT



        #region ENV_NORMAL_OBJECT_HYDRAULIC

        /// <summary>
        /// Internal hydraulic object score calculated from defect database.
        /// </summary>
        [Category("Statistics"), Description("Represents the hydraulic total score.")]
        public decimal HydraulicTotal { get { return m_HydraulicTotal; } internal set { m_HydraulicTotal = value; } }

        /// <summary>
        /// Internal hydraulic object grade calculated from defect database.
        /// </summary>
        [Category("Statistics"), Description("Represents the hydraulic highest grade.")]
        public decimal HydraulicGrade { get { return m_HydraulicGrade; } internal set { m_HydraulicGrade = value; } }

        /// <summary>
        /// Internal hydraulic object count calculated from defect database.
        /// </summary>
        [Category("Statistics"), Description("Represents the number of hydraulic defects.")]
        public decimal HydraulicCount { get { return m_HydraulicCount; } internal set { m_HydraulicCount = value; } }

        /// <summary>
        /// Internal hydraulic object's peak value calculated from defect database.
        /// </summary>
        [Category("Statistics"), Description("Represents the hydraulic peak score.")]
        public decimal HydraulicPeak { get { return m_HydraulicPeak; } internal set { m_HydraulicPeak = value; } }

        /// <summary>
        /// Internal hydraulic object's mean score value calculated from defect database.
        /// </summary>
        [Category("Statistics"), Description("Represents the hydraulic mean score.")]
        public decimal HydraulicMean { get { return m_HydraulicMean; } internal set { m_HydraulicMean = value; } }

        /// <summary>
        /// Internal hydraulic object's quick score value calculated from defect database.
        /// </summary>
        [Category("Statistics"), Description("Represents the hydraulic quick score value (PACP).")]
        public string HydraulicQuick { get { return m_HydraulicQuick; } internal set { m_HydraulicQuick = value; } }

        /// <summary>
        /// Internal hydraulic object's overal score calculated from defect database.
        /// </summary>
        [Category("Statistics"), Description("Represents the hydraulic overal rate (PACP).")]
        public decimal HydraulicOveral { get { return m_HydraulicOvr; } internal set { m_HydraulicOvr = value; } }

        /// <summary>
        /// Internal hydraulic object's count of overal scores calculated from defect database.
        /// </summary>
        [Category("Statistics"), Description("Represents the hydraulic overal rate index (PACP).")]
        public decimal HydraulicOveralIndex { get { return m_HydraulicOvrInd; } internal set { m_HydraulicOvrInd = value; } }

        #endregion ENV_NORMAL_OBJECT_HYDRAULIC

        #region ENV_NORMAL_OBJECT_STRUCTURAL

        /// <summary>
        /// Internal structural object score calculated from defect database.
        /// </summary>
        [Category("Statistics"), Description("Represents the structural total score.")]
        public decimal StructuralTotal { get { return m_StructuralTotal; } internal set { m_StructuralTotal = value; } }

        /// <summary>
        /// Internal structural object grade calculated from defect database.
        /// </summary>
        [Category("Statistics"), Description("Represents the structural highest grade.")]
        public decimal StructuralGrade { get { return m_StructuralGrade; } internal set { m_StructuralGrade = value; } }

        /// <summary>
        /// Internal structural object count calculated from defect database.
        /// </summary>
        [Category("Statistics"), Description("Represents the number of structural defects.")]
        public decimal StructuralCount { get { return m_StructuralCount; } internal set { m_StructuralCount = value; } }

        /// <summary>
        /// Internal structural object's peak value calculated from defect database.
        /// </summary>
        [Category("Statistics"), Description("Represents the structural peak score.")]
        public decimal StructuralPeak { get { return m_StructuralPeak; } set { m_StructuralPeak = value; } }

        /// <summary>
        /// Internal structural object's mean score value calculated from defect database.
        /// </summary>
        [Category("Statistics"), Description("Represents the structural mean score.")]
        public decimal StructuralMean { get { return m_StructuralMean; } internal set { m_StructuralMean = value; } }

        /// <summary>
        /// Internal structural object's quick score value calculated from defect database.
        /// </summary>
        [Category("Statistics"), Description("Represents the structural quick score value (PACP).")]
        public string StructuralQuick { get { return m_StructuralQuick; } internal set { m_StructuralQuick = value; } }

        /// <summary>
        /// Internal structural object's overal score calculated from defect database.
        /// </summary>
        [Category("Statistics"), Description("Represents the structural overal rate (PACP).")]
        public decimal StructuralOveral { get { return m_StructuralOvr; } internal set { m_StructuralOvr = value; } }

        /// <summary>
        /// Internal structural object's count of overal scores calculated from defect database.
        /// </summary>
        [Category("Statistics"), Description("Represents the hydraulic overal rate index (PACP).")]
        public decimal StructuralOveralIndex { get { return m_StructuralOvrInd; } internal set { m_StructuralOvrInd = value; } }

        #endregion ENV_NORMAL_OBJECT_STRUCTURAL

        #region ENV_NORMAL_OBJECT_OPERATIONAL
        /// <summary>
        /// Internal operating/service object score calculated from defect database.
        /// </summary>
        [Category("Statistics"), Description("Represents the operating/sevice total score.")]
        public decimal OperatingTotal { get { return m_OperatingTotal; } internal set { m_OperatingTotal = value; } }

        /// <summary>
        /// Internal operating/service object grade calculated from defect database.
        /// </summary>
        [Category("Statistics"), Description("Represents the operating/service highest grade.")]
        public decimal OperatingGrade { get { return m_OperatingGrade; } internal set { m_OperatingGrade = value; } }

        /// <summary>
        /// Internal operating/service object count calculated from defect database.
        /// </summary>
        [Category("Statistics"), Description("Represents the number of operating/service defects.")]
        public decimal OperatingCount { get { return m_OperatingCount; } internal set { m_OperatingCount = value; } }

        /// <summary>
        /// Internal operating/service object's peak value calculated from defect database.
        /// </summary>
        [Category("Statistics"), Description("Represents the operating/service peak score,")]
        public decimal OperatingPeak { get { return m_OperatingPeak; } set { m_OperatingPeak = value; } }

        /// <summary>
        /// Internal operating/service object's mean score value calculated from defect database.
        /// </summary>
        [Category("Statistics"), Description("Represents the operating/service mean score.")]
        public decimal OperatingMean { get { return m_OperatingMean; } internal set { m_OperatingMean = value; } }

        /// <summary>
        /// Internal operating/service object's quick score value calculated from defect database.
        /// </summary>
        [Category("Statistics"), Description("Represents the operating/service quick score value (PACP).")]
        public string OperatingQuick { get { return m_OperatingQuick; } internal set { m_OperatingQuick = value; } }

        /// <summary>
        /// Internal operating/service object's overal score calculated from defect database.
        /// </summary>
        [Category("Statistics"), Description("Represents the operating overal rate (PACP).")]
        public decimal OperatingOveral { get { return m_OperatingOvr; } internal set { m_OperatingOvr = value; } }

        /// <summary>
        /// Internal operating/service object's count of overal scores calculated from defect database.
        /// </summary>
        [Category("Statistics"), Description("Represents the operating overal rate index (PACP).")]
        public decimal OperatingOveralIndex { get { return m_OperatingOvrInd; } internal set { m_OperatingOvrInd = value; } }
        #endregion
        #endregion ENV_NORMAL_OBJECT

        #region SYS_SCORE_DATA

        /// <summary>
        /// These SYS properties are second names for hydraulic fields and share their storage
        /// rather than copying it, so setting SysDefCount changes HydraulicCount too.
        /// </summary>
        public decimal SysMaxScore { get { return m_HydraulicTotal; } internal set { m_HydraulicTotal = value; } }
        public decimal SysMaxGrade { get { return m_HydraulicGrade; } internal set { m_HydraulicGrade = value; } }
        public decimal SysDefCount { get { return m_HydraulicCount; } internal set { m_HydraulicCount = value; } }
        public decimal SysDefPeak { get { return m_HydraulicPeak; } internal set { m_HydraulicPeak = value; } }
        public decimal SysDefMean { get { return m_HydraulicMean; } internal set { m_HydraulicMean = value; } }

        /// <summary>
        /// SysDefLength and SysAddOnPoints share storage with StructuralTotal and StructuralGrade.
        /// </summary>
        public decimal SysDefLength { get { return m_StructuralTotal; } internal set { m_StructuralTotal = value; } }
        public decimal SysAddOnPoints { get { return m_StructuralGrade; } internal set { m_StructuralGrade = value; } }

        #endregion SYS_SCORE_DATA

        /// <summary>
        /// Returns the live list, so callers that add or remove items change this record's defects
        /// directly. The internal setter replaces the list itself.
        /// </summary>
        public List<TORLATIX.ValvaRia.Scoring.RatingClasses.DefectRecord> Defects { get { return m_Defects; } internal set { m_Defects = value; } }
        /// <summary>
        /// Each LoF value is stored exactly as set. Nothing here computes OverallLoF from
        /// StructuralLoF or OperatingLoF.
        /// </summary>
        public decimal StructuralLoF { get { return m_StructuralLoF; } set { m_StructuralLoF = value; } }
        public decimal OperatingLoF { get { return m_OperatingLoF; } set { m_OperatingLoF = value; } }
        public decimal OverallLoF { get { return m_OverallLoF; } set { m_OverallLoF = value; } }
    }
}
