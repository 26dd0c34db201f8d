/*
 * Holds one rated object's dimensions, its basic-condition inputs and its hydraulic, structural
 * and operating statistics, along with the defect records attached to it. Three constructors fill
 * the inputs from typed values or from loosely typed objects. The loosely typed values are
 * converted through their text, and a failed parse leaves zero or false. After construction,
 * callers add defects with Push and write results through the internal setters or through the
 * string-keyed indexer, whose setter accepts only score and statistics keys. Many fields answer to
 * several names: indexer aliases, property pairs and the Sys properties that share storage with
 * hydraulic and structural fields. A write through one name is therefore seen through all the
 * others.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;

#endregion

namespace TORLATIX.ValvaRia.Standards
{
    /// <summary>
    /// The class is exposed to COM under a fixed GUID with no generated class interface, so COM
    /// clients reach it only through IRatingRecord and IObjectRecord. Changing the GUID changes the
    /// identity that COM registrations refer to.
    /// </summary>
    [Guid("D689E178-FEE6-493c-9D7D-180827B6B306")]
	[ClassInterface( ClassInterfaceType.None )]
	[ComVisible( true )]
	public class ObjectRecord : RatingRecord, IRatingRecord, IObjectRecord
	{
		#region [class]: Members

        /// <summary>
        /// Name and state points are exposed only through their own properties, never through the
        /// indexer. Every constructor starts them as null and zero.
        /// </summary>
        private string m_ObjectName;
        private int m_StatePoints;

		/// <summary>
		/// m_ObjectDiameter backs PipeDiameter, NodeDiameter and ObjectDiameter, and m_ObjectLength
		/// backs SectionLength and NodeDepth. Each group of properties therefore reads one stored
		/// number.
		/// </summary>
		private decimal 	m_PipeLength;
		private decimal 	m_ObjectDiameter;
		private decimal	m_ObjectLength;
        /// <summary>
        /// Kept as int even when the enum is supplied, so indexer key BCCT and the ConstructionType
        /// property both return an int.
        /// </summary>
        private int       m_ConstructionType;
		/// <summary>
		/// The list is created with the object, so Defects is non-null unless the internal setter
		/// assigns null.
		/// </summary>
		private List<DefectRecord> m_Defects = new List<DefectRecord>();

		/*
		 * Basic condition
		 */
		private string 	m_DrainSystem;
		/// <summary>
		/// Like m_DrainSystem, which backs two properties and keys BCDS, BCDC and BCDT, this field
		/// backs both BasicConditionWaterType and BasicConditionChannelCoefficient.
		/// </summary>
		private string 	m_WaterType;
		/// <summary>
		/// Backs BasicConditionProtectionArea and BasicConditionLegalProtCoefficient, and is read
		/// through keys BCPA and BCLP.
		/// </summary>
		private string 	m_ProtectionArea;
		private string 	m_SoilType;
		private string 	m_GroundWater;

		/// <summary>
		/// Read through keys BCDD and BCDL. The object-argument constructor sets them only from
		/// text that bool.TryParse accepts.
		/// </summary>
		private bool 		m_DefectDensity;
		private bool 		m_DefectLength;

		/// <summary>
		/// m_WaterCoeff has no named property and can be read only through indexer key BCWC. The
		/// other coefficients have both a key and a property.
		/// </summary>
		private decimal 	m_HydraulicCoeff;
		private decimal 	m_WaterCoeff;
		private decimal 	m_YearBuiltCoeff;
		private decimal 	m_OverlapCoeff;

		/*
		 * Statistics
		 */
		private decimal	m_HydraulicTotal	 	= 0;
		/// <summary>
		/// Statistics start at zero and are filled after construction. The total, grade, count,
		/// peak and mean fields are also the storage behind SysMaxScore, SysMaxGrade, SysDefCount,
		/// SysDefPeak and SysDefMean. Counts are decimal because the indexer setter converts every
		/// value to decimal.
		/// </summary>
		private decimal	m_HydraulicGrade	 	= 0;
		private decimal	m_HydraulicCount	 	= 0;
		private decimal	m_HydraulicPeak	 		= 0;
		private decimal	m_HydraulicMean	 		= 0;
		/// <summary>
		/// The quick values stay null until a property setter assigns them. The indexer can read
		/// HYQV, STQV and MVQV, but its setter has no case for those keys.
		/// </summary>
		private string	m_HydraulicQuick 		= null;
		private decimal	m_HydraulicOvr 			= 0;
		private decimal	m_HydraulicOvrInd 		= 0;

		/// <summary>
		/// m_StructuralTotal and m_StructuralGrade double as storage for SysDefLength and
		/// SysAddOnPoints.
		/// </summary>
		private decimal	m_StructuralTotal	 	= 0;
		private decimal	m_StructuralGrade	 	= 0;
		private decimal	m_StructuralCount	 	= 0;
		private decimal	m_StructuralPeak	 	= 0;
		private decimal	m_StructuralMean	 	= 0;
		private string	m_StructuralQuick 		= null;
		private decimal	m_StructuralOvr 		= 0;
		private decimal	m_StructuralOvrInd 		= 0;

		/// <summary>
		/// Operating statistics follow the hydraulic pattern. MVMX/SERTOT and MVPK/SERPK are alias
		/// pairs that reach the same field.
		/// </summary>
		private decimal	m_OperatingTotal	 	= 0;
		private decimal	m_OperatingGrade	 	= 0;
		private decimal	m_OperatingCount	 	= 0;
		private decimal	m_OperatingPeak	 		= 0;
		private decimal	m_OperatingMean	 		= 0;
		private string	m_OperatingQuick 		= null;
		private decimal	m_OperatingOvr 			= 0;
		private decimal	m_OperatingOvrInd 		= 0;

		#endregion

		#region [class]: Constructor

		/// <summary>
		/// Takes only the typed dimensions and sort order. The basic-condition strings become empty
		/// strings rather than null, and all coefficients and the construction type become zero, so
		/// BC key reads return "" or 0 instead of null.
		/// </summary>
		public ObjectRecord( Guid primary, decimal pipeLength, decimal objectDia, decimal objectLength, long sortOrder )
        {
            m_PrimaryKey			= primary;

            m_ObjectName            = null;
            m_StatePoints           = 0;
			m_PipeLength			= pipeLength;
			m_ObjectDiameter		= objectDia;
			m_ObjectLength			= objectLength;
			m_SortOrder				= sortOrder;

			m_DrainSystem			= "";
			m_WaterType				= "";
			m_ProtectionArea		= "";
			m_SoilType				= "";
			m_GroundWater			= "";

			m_DefectDensity			= false;
			m_DefectLength			= false;

			m_HydraulicCoeff 		= 0;
			m_WaterCoeff 			= 0;
			m_ConstructionType		= 0;
			m_YearBuiltCoeff		= 0;
			m_OverlapCoeff			= 0;
		}

		/// <summary>
		/// Stores every argument as given, so a null string stays null here, unlike in the shorter
		/// constructor. The enum is stored as its integer value.
		/// </summary>
		public ObjectRecord( Guid primary, decimal pipeLength, decimal objectDia, decimal objectLength, long sortOrder, String drainSystem, String waterType, String protArea, String soilType, String groundWater, bool defectDensity, bool defectLength, decimal hydraulicCoeff, decimal waterCoeff, ConstructionType constructionType, decimal yearBuiltCoeff, decimal overlapCoeff )
		{ 
			// [class]: Initialize result record
            m_PrimaryKey			= primary;

            m_ObjectName            = null;
            m_StatePoints           = 0;
			m_PipeLength			= pipeLength;
			m_ObjectDiameter		= objectDia;
			m_ObjectLength			= objectLength;
			m_SortOrder				= sortOrder;
			
			m_DrainSystem			= drainSystem;
			m_WaterType				= waterType;
			m_ProtectionArea		= protArea;
			m_SoilType				= soilType;
			m_GroundWater			= groundWater;

			m_DefectDensity			= defectDensity;
			m_DefectLength			= defectLength;

			m_HydraulicCoeff 		= hydraulicCoeff;
			m_WaterCoeff 			= waterCoeff;
			m_ConstructionType		= (int)constructionType;
			m_YearBuiltCoeff		= yearBuiltCoeff;
			m_OverlapCoeff			= overlapCoeff;
		}

		/// <summary>
		/// Accepts values of any type. Each value is turned into text with Convert.ToString and
		/// then parsed or kept, so a value of the wrong type degrades to a default instead of
		/// failing the constructor.
		/// </summary>
		public ObjectRecord( Guid primary, object pipeLength, object objectDia, object objectLength, object sortOrder, object drainSystem, object waterType, object protArea, object soilType, object groundWater, object defectDensity, object defectLength, object hydraulicCoeff, object waterCoeff, object constructionType, object yearBuiltCoeff, object overlapCoeff )
		{ 
            // [class]: Initialize result record
			m_PrimaryKey			= primary;

            m_ObjectName            = null;
            m_StatePoints           = 0;
			// These defaults are overwritten below, because TryParse always assigns its out field
			// and writes 0 or false when parsing fails. The result is the same default either way.
			m_PipeLength			= 0;
			m_ObjectDiameter		= 0;
			m_ObjectLength			= 0;
			m_SortOrder				= 0;
			
			m_DrainSystem			= string.Empty;
			m_WaterType				= string.Empty;
			m_ProtectionArea		= string.Empty;
			m_SoilType				= string.Empty;
			m_GroundWater			= string.Empty;

			m_DefectDensity			= false;
			m_DefectLength			= false;

			m_HydraulicCoeff 		= 0;
			m_WaterCoeff 			= 0;
			m_ConstructionType		= 0;
			m_YearBuiltCoeff		= 0;
			m_OverlapCoeff			= 0;

            // Convert.ToString and decimal.TryParse both use the current culture, so a boxed 12.5m
            // round-trips to 12.5. Under a culture with "." as decimal separator, the text "12,5"
            // is read with "," as a group separator and gives 125. Null becomes "" and gives 0,
            // and "abc" also gives 0.
            decimal.TryParse(Convert.ToString(pipeLength), out m_PipeLength);
            decimal.TryParse(Convert.ToString(objectDia), out m_ObjectDiameter);
            decimal.TryParse(Convert.ToString(objectLength), out m_ObjectLength);
            // The sort order must be integral text: a boxed 3m gives "3" and parses to 3, while
            // "3.5" fails and leaves 0.
            long.TryParse(Convert.ToString(sortOrder), out m_SortOrder);

            // Convert.ToString turns a null reference into an empty string, so these fields are
            // not null after this constructor. Any other object is stored as its string form.
            m_DrainSystem = Convert.ToString(drainSystem);
            m_WaterType = Convert.ToString(waterType);
            m_ProtectionArea = Convert.ToString(protArea);
            m_SoilType = Convert.ToString(soilType);
            m_GroundWater = Convert.ToString(groundWater);

            // bool.TryParse accepts only "true" or "false" in any letter case, with surrounding
            // whitespace allowed. A boxed true gives "True" and sets the flag, but an integer 1
            // gives "1" and leaves false.
            bool.TryParse(Convert.ToString(defectDensity), out m_DefectDensity);
            bool.TryParse(Convert.ToString(defectLength), out m_DefectLength);

            // Parsed under the same current-culture rules as the dimensions above, with 0 on
            // failure.
            decimal.TryParse(Convert.ToString(hydraulicCoeff), out m_HydraulicCoeff);
            decimal.TryParse(Convert.ToString(waterCoeff), out m_WaterCoeff);

            // A boxed int or boxed ConstructionType is cast directly. Anything else is read from
            // its text: the string "3" or a long 3 both give 3, and unparseable text leaves 0.
            // constructionType must not be null, because GetType is called on it.
            if (constructionType.GetType().Equals(typeof(Int32)) == true) m_ConstructionType = (int)constructionType; 
            else if (constructionType.GetType().Equals(typeof(ConstructionType)) == true) m_ConstructionType = (int)constructionType;
            else int.TryParse(constructionType.ToString(), out m_ConstructionType);
            
            // Same decimal rules as above: a value that fails to parse becomes 0.
            decimal.TryParse(Convert.ToString(yearBuiltCoeff), out m_YearBuiltCoeff);
            decimal.TryParse(Convert.ToString(overlapCoeff), out m_OverlapCoeff);
        }

        /// <summary>
        /// Appends without any check, so duplicates and null entries are kept in order. Returns the
        /// same instance so a caller can create, add and keep using a defect in one expression.
        /// </summary>
        public DefectRecord Push(DefectRecord rec)
        {
            m_Defects.Add(rec);

            return rec;
        }

        #endregion



        #region [class]: IRatingRecord

        /// <summary>
        /// Key lookup ignores letter case, because the key is upper-cased with the invariant
        /// culture first; "plen" and "PLEN" both match. The id must not be null.
        /// </summary>
        public override object this[ string id ]
        {
            get
            {
                // Several keys alias one field: PDIA, NDIA and ODIA all return the diameter, and
                // SMAX and SCORE both return the score. Values come back boxed in their stored
                // type (Guid, decimal, string, bool, int or long), so callers must cast
                // accordingly.
                switch ( id.ToUpperInvariant() )
                {
                    // m_PrimaryKey, m_SortOrder and the unprefixed, S and O score fields are not
                    // declared in this class and come from RatingRecord.
                    case "GUID" :   return m_PrimaryKey;
                    case "PLEN" :   return m_PipeLength;
                    case "PDIA" :   return m_ObjectDiameter;
					case "NDIA" :   return m_ObjectDiameter;
					case "ODIA" :   return m_ObjectDiameter;
                    case "SLEN" :   return m_ObjectLength;
					case "NDEP" :   return m_ObjectLength;

					case "BCDS" :   return m_DrainSystem;
					case "BCDC" :   return m_DrainSystem;
					case "BCDT" :   return m_DrainSystem;
					case "BCWT" :   return m_WaterType;
					case "BCPA" :   return m_ProtectionArea;
					case "BCLP" :   return m_ProtectionArea;
					case "BCST" :   return m_SoilType;
					case "BCGW" :   return m_GroundWater;
					case "BCDD" :   return m_DefectDensity;
					case "BCDL" :   return m_DefectLength;
					case "HYDC" :   return m_HydraulicCoeff;
					case "BCWC" :   return m_WaterCoeff;
					case "BCCT" :   return m_ConstructionType;
					case "BCYC" :   return m_YearBuiltCoeff;
					case "BCOC" :   return m_OverlapCoeff;

					// Returns the sort order boxed as long.
					case "SORT_ORDER":   return m_SortOrder;
					case "SMAX" :
					case "SCORE":	return m_Score;
					case "SMXG" :
					case "GRADE":	return m_Grade;
					case "SCNT" :
					case "SCOUNT": return m_ScoreCount;
					case "MXGR" :
					case "GCOUNT": return m_GradeCount;

					// The S- and O-prefixed keys read separate score, grade and count sets,
					// independent of the unprefixed SCORE group.
					case "SSCORE":	return m_ScoreS;
					case "SGRADE":	return m_GradeS;
					case "SSCOUNT": return m_ScoreCountS;
					case "SGCOUNT": return m_GradeCountS;

					case "OSCORE":	return m_ScoreO;
					case "OGRADE":	return m_GradeO;
					case "SOCOUNT": return m_ScoreCountO;
					case "SOGCOUNT": return m_GradeCountO;

					case "HMAX" :
					case "HYDTOT" : return m_HydraulicTotal;
					case "HMXG" :
					case "HYDGRA" : return m_HydraulicGrade;
					case "HCNT" :
					case "HYDCNT" : return m_HydraulicCount;
					case "HPEAK" :
					case "HPCNT" : return m_HydraulicPeak;
					case "HMEAN" :
					case "HMCNT" : return m_HydraulicMean;
					case "HYQV" : return m_HydraulicQuick;
					case "OVH" : return m_HydraulicOvr;
					case "OVHI" : return m_HydraulicOvrInd;

					case "SDMX" : 
					case "STRTOT" : return m_StructuralTotal;
					case "SDGR" : 
					case "STRGRA" : return m_StructuralGrade;
					case "STRCNT" : return m_StructuralCount;
					case "SDPK" : return m_StructuralPeak;
					case "SDMN" : return m_StructuralMean;
					case "STQV" : return m_StructuralQuick;
					case "OVS" : return m_StructuralOvr;
					case "OVSI" : return m_StructuralOvrInd;

					case "MVMX" :
					case "SERTOT" : return m_OperatingTotal;
					case "SERGRA" : return m_OperatingGrade;
					case "SERCNT" : return m_OperatingCount;
					case "MVPK" :
					case "SERPK" : return m_OperatingPeak;
					case "SERMN" : return m_OperatingMean;
					case "MVQV" : return m_OperatingQuick;
					case "OVO" : return m_OperatingOvr;
					case "OVOI" : return m_OperatingOvrInd;
              }

              // An unknown key reads as null. No error is reported here, unlike in the setter.
              return null;
            }

            // Only score and statistics keys are writable. Every value passes through
            // CoreLib.ToDecimal with arguments 4 and 0 before it is stored.
            set
            {
                switch ( id.ToUpperInvariant() )
                {
					case "SMAX" :
					case "SCORE":	m_Score = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0); break;
					case "SMXG" :
					case "GRADE":	m_Grade = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0); break;
					case "SCNT" :
					case "SCOUNT": m_ScoreCount = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0); break;
					case "MXGR" :
					case "GCOUNT": m_GradeCount = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0); break;

					case "SSCORE":	m_ScoreS = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0); break;
					case "SGRADE":	m_GradeS = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0); break;
					case "SSCOUNT": m_ScoreCountS = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0); break;
					case "SGCOUNT": m_GradeCountS = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0); break;

					case "OSCORE":	m_ScoreO = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0); break;
					case "OGRADE":	m_GradeO = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0); break;
					case "SOCOUNT": m_ScoreCountO = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0); break;
					case "SOGCOUNT": m_GradeCountO = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0); break;

					case "HMAX" :
					case "HYDTOT" : m_HydraulicTotal = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0); break;
					case "HMXG" :
					case "HYDGRA" : m_HydraulicGrade = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0); break;
					case "HCNT" :
					case "HYDCNT" : m_HydraulicCount = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0); break;
					case "HPEAK" :
					case "HPCNT" : m_HydraulicPeak = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0); break;
					case "HMEAN" :
					case "HMCNT" : m_HydraulicMean = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0); break;
					case "OVH" : m_HydraulicOvr = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0); break;
					case "OVHI" : m_HydraulicOvrInd = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0); break;

					case "SDMX" : 
					case "STRTOT" : m_StructuralTotal = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0); break;
					case "SDGR" : 
					case "STRGRA" : m_StructuralGrade = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0); break;
					case "STRCNT" : m_StructuralCount = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0); break;
					case "SDPK" : m_StructuralPeak = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0); break;
					case "SDMN" : m_StructuralMean = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0); break;
					case "OVS" : m_StructuralOvr = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0); break;
					case "OVSI" : m_StructuralOvrInd = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0); break;

					case "MVMX" :
					case "SERTOT" : m_OperatingTotal = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0); break;
					case "SERGRA" : m_OperatingGrade = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0); break;
					case "SERCNT" : m_OperatingCount = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0); break;
					case "MVPK" :
					case "SERPK" : m_OperatingPeak = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0); break;
					case "SERMN" : m_OperatingMean = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0); break;
					case "OVO" : m_OperatingOvr = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0); break;
					case "OVOI" : m_OperatingOvrInd = ValvaRiaStandards.CoreLib.ToDecimal(value, 4, 0); break;

                    // The key is accepted without effect, so the primary key stays as it was at
                    // construction.
                    case "GUID":
                        break;

                    // Any other key goes to GenerateError with the key in its message, and no
                    // field changes. This includes the dimensions, the BC keys, SORT_ORDER and the
                    // quick-value keys that the getter can read.
                    default:
                        ValvaRiaStandards.GenerateError("NotImplementedException", "ValvaRiaStandards", 1, null, "The property \"" + id + "\" is not implemented, please contact your system administrator.");
                        break;
                }
            }
        }

        /// <summary>
        /// Plain storage, null until assigned. It has no indexer key.
        /// </summary>
        public string ObjectName
        {
            get
            {
                return m_ObjectName;
            }

            set
            {
                m_ObjectName = value;
            }
        }

        /// <summary>
        /// Plain storage, zero until assigned. It has no indexer key.
        /// </summary>
        public int StatePoints
        {
            get
            {
                return m_StatePoints;
            }

            set
            {
                m_StatePoints = value;
            }
        }

        #endregion


		#region [class]: IRatingRecord

		/// <summary>
		/// The ReadOnly attribute marks the property as non-editable for ComponentModel-based
		/// editors. The value itself is set only by the constructors, since there is no setter.
		/// </summary>
		[ReadOnly( true )]
		public decimal	PipeLength
		{
			get
			{
				return m_PipeLength;
			}
		}

		/// <summary>
		/// PipeDiameter, NodeDiameter and ObjectDiameter all return m_ObjectDiameter.
		/// </summary>
		[ReadOnly( true )]
		public decimal	PipeDiameter
		{
			get
			{
				return m_ObjectDiameter;
			}
		}

		[ReadOnly( true )]
		public decimal	NodeDiameter
		{
			get
			{
				return m_ObjectDiameter;
			}
		}

		[ReadOnly( true )]
		public decimal	ObjectDiameter
		{
			get
			{
				return m_ObjectDiameter;
			}
		}

		/// <summary>
		/// SectionLength and NodeDepth both return m_ObjectLength, matching keys SLEN and NDEP.
		/// </summary>
		[ReadOnly( true )]
		public decimal	SectionLength
		{
			get
			{
				return m_ObjectLength;
			}
		}

		[ReadOnly( true )]
		public decimal	NodeDepth
		{
			get
			{
				return m_ObjectLength;
			}
		}

		/// <summary>
		/// Returns the stored integer, not the enum. Only code in the same assembly can change it.
		/// </summary>
		public int	ConstructionType
		{
			get
			{
				return m_ConstructionType;
			}

			internal set
			{
				m_ConstructionType = value;
			}
		}

		/// <summary>
		/// The Description and Category attributes supply ComponentModel metadata, for example for
		/// a property grid, and have no effect on the stored value.
		/// </summary>
		[Description( "Specifies the drain system or type (Parameter: 'DS', Column 'COL_ID_DRAIN_SYSTEM' or 'DT', Column 'COL_ID_DRAIN_TYPE')" )]
		[Category( "BasicCondition" )]
		public String	BasicConditionDrainSystem
		{
			get
			{
				return m_DrainSystem;
			}

			internal set
			{
				m_DrainSystem = value;
			}
		}

		/// <summary>
		/// Shares m_DrainSystem with BasicConditionDrainSystem, so setting either one changes what
		/// both return.
		/// </summary>
		[Description( "Specifies the drain coefficient (Parameter: 'DC', Column 'COL_ID_DRAIN_COEFF')" )]
		[Category( "BasicCondition" )]
		public String	BasicConditionDrainCoefficient
		{
			get
			{
				return m_DrainSystem;
			}

			internal set
			{
				m_DrainSystem = value;
			}
		}

		[Description( "Specifies the waste water type (Parameter: 'WT', Column 'COL_ID_WW_TYPE')." )]
		[Category( "BasicCondition" )]
		public String	BasicConditionWaterType
		{
			get
			{
				return m_WaterType;
			}

			internal set
			{
				m_WaterType = value;
			}
		}

		/// <summary>
		/// Shares m_WaterType with BasicConditionWaterType, so setting either one changes what both
		/// return.
		/// </summary>
		[Description( "Specifies the channel coefficient (Parameter: 'CC', Column 'COL_ID_WATER_COEFF')." )]
		[Category( "BasicCondition" )]
		public String	BasicConditionChannelCoefficient
		{
			get
			{
				return m_WaterType;
			}

			internal set
			{
				m_WaterType = value;
			}
		}

		[Description( "Specifies the protection area (Parameter: 'PA', Column 'COL_ID_PROT_AREA')." )]
		[Category( "BasicCondition" )]
		public String	BasicConditionProtectionArea
		{
			get
			{
				return m_ProtectionArea;
			}

			internal set
			{
				m_ProtectionArea = value;
			}
		}

		/// <summary>
		/// Shares m_ProtectionArea with BasicConditionProtectionArea, so setting either one changes
		/// what both return.
		/// </summary>
		[Description( "Specifies the legal protection coefficient (Parameter: 'LP', Column 'COL_ID_LEGPROT_COEFF')." )]
		[Category( "BasicCondition" )]
		public String	BasicConditionLegalProtCoefficient
		{
			get
			{
				return m_ProtectionArea;
			}
			internal set
			{
				m_ProtectionArea = value;
			}
		}

		[Description( "Specifies the soil type (Parameter: 'ST', Column 'COL_ID_SOIL_TYPE')." )]
		[Category( "BasicCondition" )]
		public String	BasicConditionSoilType
		{
			get
			{
				return m_SoilType;
			}

			internal set
			{
				m_SoilType = value;
			}
		}

		[Description( "Specifies the ground water distance (Parameter: 'GW', Column 'COL_ID_GROUND_WATER')." )]
		[Category( "BasicCondition" )]
		public String	BasicConditionGroundWater
		{
			get
			{
				return m_GroundWater;
			}

			internal set
			{
				m_GroundWater = value;
			}
		}

		/// <summary>
		/// Enabled only when true is stored, whether by a constructor or by this internal setter.
		/// It is also readable as key BCDD.
		/// </summary>
		[Description( "Enables the defect density calculation (Parameter: 'DD', 'calculated')." )]
		[Category( "BasicCondition" )]
		public bool	BasicConditionDefectDensity
		{
			get
			{
				return m_DefectDensity;
			}

			internal set
			{
				m_DefectDensity = value;
			}
		}

		/// <summary>
		/// Readable as key BCDL and set only by the constructors or this internal setter.
		/// </summary>
		[Description( "Enables the defect length calculation (Parameter: 'DD', 'calculated')." )]
		[Category( "BasicCondition" )]
		public bool	BasicConditionDefectLength
		{
			get
			{
				return m_DefectLength;
			}

			internal set
			{
				m_DefectLength = value;
			}
		}

		/// <summary>
		/// Also readable as key HYDC. The object-argument constructor leaves it at 0 when its text
		/// does not parse.
		/// </summary>
		[Description( "Specifies the hydraulic coefficient (Parameter: 'HC', Column 'manual input')." )]
		[Category( "BasicCondition" )]
		public decimal	BasicConditionHydraulicCoefficient
		{
			get
			{
				return m_HydraulicCoeff;
			}

			internal set
			{
				m_HydraulicCoeff = value;
			}
		}

		[Description( "Specifies the year built coefficient (Parameter: 'YC', Column 'manual input')." )]
		[Category( "BasicCondition" )]
		public decimal	BasicConditionYearBuiltCoefficient
		{
			get
			{
				return m_YearBuiltCoeff;
			}
			internal set
			{
				m_YearBuiltCoeff = value;
			}
		}

		[Description( "Specifies the overlap coefficient (Parameter: 'OC', Column 'manual input')." )]
		[Category( "BasicCondition" )]
		public decimal	BasicConditionOverlapCoefficient
		{
			get
			{
				return m_OverlapCoeff;
			}

			internal set
			{
				m_OverlapCoeff = value;
			}
		}

		/*
		 * Statistics
		 */
		[Description( "Represents the hydraulic total score." )]
		[Category( "Statistics" )]
		public decimal	HydraulicTotal
		{
			// This shares its field with SysMaxScore, so a write through either name is read back
			// through both and through keys HMAX and HYDTOT.
			get
			{
				return m_HydraulicTotal;
			}

			internal set
			{
				m_HydraulicTotal = value;
			}
		}

		[Description( "Represents the hydraulic highest grade." )]
		[Category( "Statistics" )]
		public decimal	HydraulicGrade
		{
			get
			{
				return m_HydraulicGrade;
			}

			internal set
			{
				m_HydraulicGrade = value;
			}
		}

		/// <summary>
		/// Held as decimal because every statistic written through the indexer is converted to
		/// decimal, even counts.
		/// </summary>
		[Description( "Represents the number of hydraulic defects." )]
		[Category( "Statistics" )]
		public decimal	HydraulicCount
		{
			get
			{
				return m_HydraulicCount;
			}

			internal set
			{
				m_HydraulicCount = value;
			}
		}

		[Description( "Represents the hydraulic peak score." )]
		[Category( "Statistics" )]
		public decimal	HydraulicPeak
		{
			get
			{
				return m_HydraulicPeak;
			}

			internal set
			{
				m_HydraulicPeak = value;
			}
		}

		[Description( "Represents the hydraulic mean score." )]
		[Category( "Statistics" )]
		public decimal	HydraulicMean
		{
			get
			{
				return m_HydraulicMean;
			}

			internal set
			{
				m_HydraulicMean = value;
			}
		}

		[Description( "Represents the hydraulic quick score value (PACP)." )]
		[Category( "Statistics" )]
		public String	HydraulicQuick
		{
			// This internal setter is the only way the hydraulic quick value changes after
			// construction.
			get
			{
				return m_HydraulicQuick;
			}

			internal set
			{
				m_HydraulicQuick = value;
			}
		}

		[Description( "Represents the hydraulic overal rate (PACP)." )]
		[Category( "Statistics" )]
		public decimal	HydraulicOveral
		{
			get
			{
				return m_HydraulicOvr;
			}

			internal set
			{
				m_HydraulicOvr = value;
			}
		}

		[Description( "Represents the hydraulic overal rate index (PACP)." )]
		[Category( "Statistics" )]
		public decimal	HydraulicOveralIndex
		{
			get
			{
				return m_HydraulicOvrInd;
			}

			internal set
			{
				m_HydraulicOvrInd = value;
			}
		}

		[Description( "Represents the structural total score." )]
		[Category( "Statistics" )]
		public decimal	StructuralTotal
		{
			get
			{
				return m_StructuralTotal;
			}

			internal set
			{
				m_StructuralTotal = value;
			}
		}

		[Description( "Represents the structural highest grade." )]
		[Category( "Statistics" )]
		public decimal	StructuralGrade
		{
			get
			{
				return m_StructuralGrade;
			}

			internal set
			{
				m_StructuralGrade = value;
			}
		}

		[Description( "Represents the number of structural defects." )]
		[Category( "Statistics" )]
		public decimal	StructuralCount
		{
			get
			{
				return m_StructuralCount;
			}

			internal set
			{
				m_StructuralCount = value;
			}
		}

		[Description( "Represents the structural peak score." )]
		[Category( "Statistics" )]
		public decimal	StructuralPeak
		{
			get
			{
				return m_StructuralPeak;
			}

			// This setter is public, unlike those of the neighbouring statistics, so code outside
			// the assembly can change the structural peak directly.
			set
			{
				m_StructuralPeak = value;
			}
		}

		[Description( "Represents the structural mean score." )]
		[Category( "Statistics" )]
		public decimal	StructuralMean
		{
			get
			{
				return m_StructuralMean;
			}

			internal set
			{
				m_StructuralMean = value;
			}
		}

		[Description( "Represents the structural quick score value (PACP)." )]
		[Category( "Statistics" )]
		public String	StructuralQuick
		{
			get
			{
				return m_StructuralQuick;
			}

			internal set
			{
				m_StructuralQuick = value;
			}
		}

		[Description( "Represents the structural overal rate (PACP)." )]
		[Category( "Statistics" )]
		public decimal	StructuralOveral
		{
			get
			{
				return m_StructuralOvr;
			}

			internal set
			{
				m_StructuralOvr = value;
			}
		}

		[Description( "Represents the hydraulic overal rate index (PACP)." )]
		[Category( "Statistics" )]
		public decimal	StructuralOveralIndex
		{
			get
			{
				return m_StructuralOvrInd;
			}

			internal set
			{
				m_StructuralOvrInd = value;
			}
		}

		[Description( "Represents the operating/sevice total score." )]
		[Category( "Statistics" )]
		public decimal	OperatingTotal
		{
			get
			{
				return m_OperatingTotal;
			}

			internal set
			{
				m_OperatingTotal = value;
			}
		}

		[Description( "Represents the operating/service highest grade." )]
		[Category( "Statistics" )]
		public decimal	OperatingGrade
		{
			get
			{
				return m_OperatingGrade;
			}

			internal set
			{
				m_OperatingGrade = value;
			}
		}

		[Description( "Represents the number of operating/service defects." )]
		[Category( "Statistics" )]
		public decimal	OperatingCount
		{
			get
			{
				return m_OperatingCount;
			}

			internal set
			{
				m_OperatingCount = value;
			}
		}

		[Description( "Represents the operating/service peak score," )]
		[Category( "Statistics" )]
		public decimal	OperatingPeak
		{
			get
			{
				return m_OperatingPeak;
			}

			// Public like StructuralPeak's setter, so the operating peak can be written from
			// outside the assembly.
			set
			{
				m_OperatingPeak = value;
			}
		}

		[Description( "Represents the operating/service mean score." )]
		[Category( "Statistics" )]
		public decimal	OperatingMean
		{
			get
			{
				return m_OperatingMean;
			}

			internal set
			{
				m_OperatingMean = value;
			}
		}

		[Description( "Represents the operating/service quick score value (PACP)." )]
		[Category( "Statistics" )]
		public String	OperatingQuick
		{
			get
			{
				return m_OperatingQuick;
			}

			internal set
			{
				m_OperatingQuick = value;
			}
		}

		[Description( "Represents the operating overal rate (PACP)." )]
		[Category( "Statistics" )]
		public decimal	OperatingOveral
		{
			get
			{
				return m_OperatingOvr;
			}

			internal set
			{
				m_OperatingOvr = value;
			}
		}

		[Description( "Represents the operating overal rate index (PACP)." )]
		[Category( "Statistics" )]
		public decimal	OperatingOveralIndex
		{
			get
			{
				return m_OperatingOvrInd;
			}

			internal set
			{
				m_OperatingOvrInd = value;
			}
		}

		/// <summary>
		/// The Sys properties have no fields of their own. SysMaxScore, SysMaxGrade, SysDefCount,
		/// SysDefPeak and SysDefMean read and write the hydraulic total, grade, count, peak and
		/// mean. For example, setting SysDefCount to 3 also makes HydraulicCount and key HYDCNT
		/// return 3.
		/// </summary>
		public decimal	SysMaxScore
		{
			get
			{
				return m_HydraulicTotal;
			}

			internal set
			{
				m_HydraulicTotal = value;
			}
		}

		public decimal	SysMaxGrade
		{
			get
			{
				return m_HydraulicGrade;
			}

			internal set
			{
				m_HydraulicGrade = value;
			}
		}

		public decimal	SysDefCount
		{
			get
			{
				return m_HydraulicCount;
			}

			internal set
			{
				m_HydraulicCount = value;
			}
		}

		public decimal	SysDefPeak
		{
			get
			{
				return m_HydraulicPeak;
			}

			internal set
			{
				m_HydraulicPeak = value;
			}
		}

		public decimal	SysDefMean
		{
			get
			{
				return m_HydraulicMean;
			}

			internal set
			{
				m_HydraulicMean = value;
			}
		}

		/// <summary>
		/// Stores into the structural total, so writing SysDefLength also changes StructuralTotal
		/// and keys SDMX and STRTOT.
		/// </summary>
		public decimal	SysDefLength
		{
			get
			{
				return m_StructuralTotal;
			}

			internal set
			{
				m_StructuralTotal = value;
			}
		}

		/// <summary>
		/// Stores into the structural grade, so writing SysAddOnPoints also changes StructuralGrade
		/// and keys SDGR and STRGRA.
		/// </summary>
		public decimal	SysAddOnPoints
		{
			get
			{
				return m_StructuralGrade;
			}

			internal set
			{
				m_StructuralGrade = value;
			}
		}


		/// <summary>
		/// The getter returns the live list, so adding through it has the same effect as Push. The
		/// internal setter replaces the list reference, and later Push calls add to the new list.
		/// </summary>
		public List<DefectRecord> Defects
		{
			get
			{
				return m_Defects;
			}

			internal set
			{
				m_Defects = value;
			}
		}
	}

	#endregion
}
