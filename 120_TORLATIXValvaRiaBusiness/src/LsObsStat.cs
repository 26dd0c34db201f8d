/*
 * Wraps rows of the Entity Framework type LSOBSSTAT in a BaseObjects business object, and gives
 * static helpers that load, count, find and delete those rows through a WCUSEREntities context.
 * Each instance holds an array of entities, and almost every property and both indexers work on
 * element 0 only. The indexers let generic code read and write columns by number or by name. The
 * finders look first at entities the context already tracks and only then query the store, so rows
 * added but not yet saved are found. Properties that read element 0 mostly catch access failures
 * and return a neutral value instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Reflection;
using System.ComponentModel;

using static TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES;
using System.Reflection.Emit;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Sealed business wrapper for LSOBSSTAT entities; serializable and exposed as a data contract,
    /// with Name as the default property for designers.
    /// </summary>
    [Serializable]
    [DataContract]
    [DefaultProperty("Name")]
    public sealed class LsObsStat: BaseObjects
	{
		/// <summary>
		/// Backing rows; may be null, empty, hold a null slot (error constructor) or hold several
		/// rows (array constructor). Members that read element 0 depend on slot 0 being populated.
		/// </summary>
		private Data.EF.LSOBSSTAT[] m_object;

		/// <summary>
		/// Creates one new entity with a fresh Guid key and the given type code ("UKN" when
		/// omitted). The key must be assigned before CreateEntityKey, because that method reads
		/// PrimaryKey to build the EntityKey.
		/// </summary>
		public LsObsStat(string type = "UKN"):base(true)
		{
			m_object = null;
			m_object = new Data.EF.LSOBSSTAT[1];
			m_object[0] = new Data.EF.LSOBSSTAT();
            m_object[0].OS_PK = Guid.NewGuid();
            m_object[0].OS_Type = type;
            CreateEntityKey();
            ObjectState = new ObjectState(true,1);
		}

        #region const
        /// <summary>
        /// The column-name constants below, from OS_PK through V_OS_DEFECTLENGTHSCOREAUTO, follow
        /// the same order as the numeric indexer, so OS_PK is field 1 and
        /// V_OS_DEFECTLENGTHSCOREAUTO is field 39.
        /// </summary>
        public const string OBJECT_NAME = "LsObsStat";
		public const string TABLE_NAME = "LSOBSSTAT";
		public const string OS_PK = "OS_PK";
		public const string OS_OBSERVATION_FK = "OS_Observation_FK";
		public const string OS_STATISTICS_REF = "OS_Statistics_REF";
		public const string OS_TYPE = "OS_Type";
		public const string OS_VALUATIONMETHOD = "OS_ValuationMethod";
		public const string OS_VALUATIONTEXT = "OS_ValuationText";
		public const string OS_VALUATIONDATA = "OS_ValuationData";
		public const string OS_VALUATORVISA = "OS_ValuatorVisa";
		public const string OS_PROFILE_REF = "OS_Profile_REF";
		public const string OS_INTERIMGRADEMANU = "OS_InterimGradeManu";
		public const string OS_INTERIMGRADEAUTO = "OS_InterimGradeAuto";
		public const string OS_INTERIMSCOREMANU = "OS_InterimScoreManu";
		public const string OS_INTERIMSCOREAUTO = "OS_InterimScoreAuto";
		public const string OS_DRAINAGEPOINTS = "OS_DrainagePoints";
		public const string OS_WASTEWATERPOINTS = "OS_WasteWaterPoints";
		public const string OS_PROTAREAPOINTS = "OS_ProtAreaPoints";
		public const string OS_GROUNDWATERPOINTS = "OS_GroundWaterPoints";
		public const string OS_SOILTYPEPOINTS = "OS_SoilTypePoints";
		public const string OS_CLOCKPOSITIONPOINTS = "OS_ClockPositionPoints";
		public const string OS_ATJOINTPOINTS = "OS_AtJointPoints";
		public const string OS_DEFECTDENSITY = "OS_DefectDensity";
		public const string OS_DEFECTLENGTH = "OS_DefectLength";
		public const string OS_CHANNELFACTORPOINTS = "OS_ChannelFactorPoints";
		public const string OS_HYDRAULICSFACTORPOINTS = "OS_HydraulicsFactorPoints";
		public const string OS_SEWAGEFACTORPOINTS = "OS_SewageFactorPoints";
		public const string OS_YEARBUILTFACTORPOINTS = "OS_YearBuiltFactorPoints";
		public const string OS_OVERLAPFACTORPOINTS = "OS_OverlapFactorPoints";
		public const string OS_FINALGRADEMANU = "OS_FinalGradeManu";
		public const string OS_FINALGRADEAUTO = "OS_FinalGradeAuto";
		public const string OS_FINALSCOREMANU = "OS_FinalScoreManu";
		public const string OS_FINALSCOREAUTO = "OS_FinalScoreAuto";
		public const string OS_CONTROL = "OS_Control";
		public const string OS_MEMO = "OS_Memo";
		public const string OS_SORTORDER = "OS_SortOrder";
		public const string OS_SYSDATA = "OS_SysData";
		public const string OS_DELETED = "OS_Deleted";
		public const string OS_TIMESTAMP = "OS_TimeStamp";
		public const string V_OS_DEFECTLENGTHSCOREMANU = "V_OS_DefectLengthScoreManu";
		public const string V_OS_DEFECTLENGTHSCOREAUTO = "V_OS_DefectLengthScoreAuto";
		#endregion

		#region Overrides
		#region Properties
		[DataMember]
		public override string Name
		{
			get
			{
				// Returns the entity type name, "LSOBSSTAT", whatever is stored; assignments are
				// ignored.
				return typeof(Data.EF.LSOBSSTAT).Name;
			}
			set
			{
			}
		}
		[DataMember]
		public override Guid? NameGuid
		{
			get
			{
				// Looks up a field on WCUSERGuid whose name equals Name, that is "LSOBSSTAT".
				// Because the lookup goes through GetField by name, renaming the entity type
				// changes which field is found.
				FieldInfo FieldInfo = typeof(WCUSERGuid).GetField(Name);
				// The field's value is converted to text and parsed as a Guid, so it must be
				// Guid-formatted. When no such field exists the result is null.
				if(FieldInfo != null) return new Guid(FieldInfo.GetValue(typeof(WCUSERGuid)).ToString());
				return null;
			}
			set
			{
			}
		}
		[DataMember, Browsable(false)]
		public override System.Data.Entity.Core.EntityKey EntityKey
		{ 
			get
			{
				// If m_object is null or empty, or slot 0 is null, the access throws and the base
				// class key is returned instead.
				try
				{
					return m_object[0].EntityKey;
				}
				catch
				{
				}
				return base.EntityKey;
			}
			set
			{
				try
				{
					// Failures are swallowed, so setting a key on an instance without a row has no
					// effect.
					m_object[0].EntityKey = value;
				}
				catch
				{
				}
			}
		}
		[DataMember, ReadOnly(true), Browsable(false)]
		public override System.Data.Entity.EntityState EntityState
		{ 
			get
			{
				try
				{
					// Reports the tracking state of the wrapped entity, falling back to the base
					// value when there is no row. The setter below ignores assignments.
					return m_object[0].EntityState;
				}
				catch
				{
				}
				return base.EntityState;
			}
			set
			{
			}
		}
		[Browsable(false)]
		public override object[] Object
		{ 
			get
			{
				// Exposes the typed array as object[] through array covariance; the setter ignores
				// assignments.
				return m_object;
			}
			set
			{
			}
		}
		[DataMember]
		public Data.EF.LSOBSSTAT Data
		{ 
			get
			{
				try
				{
					// Gives the first row. A null array returns null, and an empty array or null
					// slot also ends up returning null via the catch.
					if(m_object != null) return m_object[0];
				}
				catch
				{
				}
				return null;
			}
			set
			{
				try
				{
					// Replaces only slot 0; ObjectState and the entity key are not recalculated.
					if(m_object != null) m_object[0] = value;
				}
				catch
				{
				}
			}
		}
		[DataMember]
		public Data.EF.LSOBSSTAT[] DataSet
		{ 
			get
			{
				return m_object;
			}
			set
			{
					// Replaces the whole backing array without updating ObjectState, so a count
					// recorded by a constructor can differ from the new length.
					m_object = value;
			}
		}
		[DataMember]
		public override Guid PrimaryKey
		{ 
			get
			{
				try
				{
					// Guid.Empty is returned when there is no row to read.
					return m_object[0].OS_PK;
				}
				catch
				{
				}
				return Guid.Empty;
			}
			set
			{
				try
				{
					// Changing the key also rebuilds EntityKey so it stays in step with OS_PK;
					// errors on a missing row are swallowed.
					m_object[0].OS_PK = value;
					CreateEntityKey();
				}
				catch
				{
				}
			}
		}
		[DataMember]
		public override int SortOrder
		{ 
			get
			{
				 try
				{
					// A null OS_SortOrder makes the cast throw, so the getter returns 0 for both a
					// null value and a missing row.
					return (int)m_object[0].OS_SortOrder;
				}
				catch(Exception)
				{
					return 0;
				}
			}
			set
			{
				// Unlike the getter, this setter is not guarded and throws when there is no row.
				m_object[0].OS_SortOrder = value;
			}
		}
		[DataMember]
		public override Decimal? SysData
		{ 
			get
			{
				 try
				{
					Decimal? Result = m_object[0].OS_SysData;
					// A null value makes the cast throw; the catch then returns null, so the
					// result is the stored value or null.
					return (Decimal)Result;
				}
				catch(Exception)
				{
					Decimal? Result = null;
					return Result;
				}
			}
			set
			{
				// Not guarded; throws when there is no row.
				m_object[0].OS_SysData = value;
			}
		}
		[DataMember]
		public override DateTime? Deleted
		{ 
			get
			{
				try
				{
					// Null when there is no row; the setter below swallows failures the same way.
					return m_object[0].OS_Deleted;
				}
				catch
				{
				}
				DateTime? Result = null;
				return Result;
			}
			set
			{
				try
				{
					m_object[0].OS_Deleted = value;
				}
				catch
				{
				}
			}
		}
		[DataMember]
		public override bool Found
		{ 
			get
			{
				// True only when a row is wrapped and the base Insertable flag is false. The value
				// passed to the setter goes to the base class but does not affect this getter.
				return this.Data != null && !Insertable;
			}
			set
			{
				base.Found = value;
			}
		}
		[DataMember]
		public override DateTime? TimeStamp
		{ 
			get
			{
				try
				{
					// Null when there is no row; the setter below swallows failures.
					return m_object[0].OS_TimeStamp;
				}
				catch
				{
				}
				DateTime? Result = null;
				return Result;
			}
			set
			{
				try
				{
					m_object[0].OS_TimeStamp = value;
				}
				catch
				{
				}
			}
		}
		/// <summary>
		/// Reads or writes a column by its 1-based position, 1 to 39, in the order of the name
		/// constants. Example: this[4] returns OS_Type and this[34] returns OS_SortOrder.
		/// </summary>
		public override object this[int fieldNo]
		{
			get
			{
				switch(fieldNo)
				{
					case 1: return m_object[0].OS_PK;
					case 2: return m_object[0].OS_Observation_FK;
					case 3: return m_object[0].OS_Statistics_REF;
					case 4: return m_object[0].OS_Type;
					case 5: return m_object[0].OS_ValuationMethod;
					case 6: return m_object[0].OS_ValuationText;
					case 7: return m_object[0].OS_ValuationData;
					case 8: return m_object[0].OS_ValuatorVisa;
					case 9: return m_object[0].OS_Profile_REF;
					case 10: return m_object[0].OS_InterimGradeManu;
					case 11: return m_object[0].OS_InterimGradeAuto;
					case 12: return m_object[0].OS_InterimScoreManu;
					case 13: return m_object[0].OS_InterimScoreAuto;
					case 14: return m_object[0].OS_DrainagePoints;
					case 15: return m_object[0].OS_WasteWaterPoints;
					case 16: return m_object[0].OS_ProtAreaPoints;
					case 17: return m_object[0].OS_GroundWaterPoints;
					case 18: return m_object[0].OS_SoilTypePoints;
					case 19: return m_object[0].OS_ClockPositionPoints;
					case 20: return m_object[0].OS_AtJointPoints;
					case 21: return m_object[0].OS_DefectDensity;
					case 22: return m_object[0].OS_DefectLength;
					case 23: return m_object[0].OS_ChannelFactorPoints;
					case 24: return m_object[0].OS_HydraulicsFactorPoints;
					case 25: return m_object[0].OS_SewageFactorPoints;
					case 26: return m_object[0].OS_YearBuiltFactorPoints;
					case 27: return m_object[0].OS_OverlapFactorPoints;
					case 28: return m_object[0].OS_FinalGradeManu;
					case 29: return m_object[0].OS_FinalGradeAuto;
					case 30: return m_object[0].OS_FinalScoreManu;
					case 31: return m_object[0].OS_FinalScoreAuto;
					case 32: return m_object[0].OS_Control;
					case 33: return m_object[0].OS_Memo;
					case 34: return m_object[0].OS_SortOrder;
					case 35: return m_object[0].OS_SysData;
					case 36: return m_object[0].OS_Deleted;
					case 37: return m_object[0].OS_TimeStamp;
					case 38: return m_object[0].V_OS_DefectLengthScoreManu;
					case 39: return m_object[0].V_OS_DefectLengthScoreAuto;
            	}
				// Any number outside 1 to 39, including 0, throws here. Fields 1 to 39 throw a
				// NullReferenceException instead when slot 0 is null.
				throw new Exception("LsObsStat.get_Data(): Index "+fieldNo.ToString()+" out of bounds");				
			}
			set
			{
				try
				{
					switch(fieldNo)
					{
						// Values are cast directly, so the boxed type must match exactly. For
						// example, an int boxed for a decimal field makes the (Decimal?) cast
						// throw InvalidCastException, and null for the non-nullable Guid fields 1
						// and 2 throws.
						case 1: m_object[0].OS_PK = (Guid)value; break;
						case 2: m_object[0].OS_Observation_FK = (Guid)value; break;
						case 3: m_object[0].OS_Statistics_REF = (Guid?)value; break;
						// String columns go through CoreLib.ToString with a column-specific limit:
						// 10 for type, 50 for method and visa, 100 for text, 2000 for memo.
						case 4: m_object[0].OS_Type = ValvaRiaBusiness.CoreLib.ToString(value,10); break;
						case 5: m_object[0].OS_ValuationMethod = ValvaRiaBusiness.CoreLib.ToString(value,50); break;
						case 6: m_object[0].OS_ValuationText = ValvaRiaBusiness.CoreLib.ToString(value,100); break;
						case 7: m_object[0].OS_ValuationData = (DateTime?)value; break;
						case 8: m_object[0].OS_ValuatorVisa = ValvaRiaBusiness.CoreLib.ToString(value,50); break;
						case 9: m_object[0].OS_Profile_REF = (Guid?)value; break;
						case 10: m_object[0].OS_InterimGradeManu = (Decimal?)value; break;
						case 11: m_object[0].OS_InterimGradeAuto = (Decimal?)value; break;
						case 12: m_object[0].OS_InterimScoreManu = (Decimal?)value; break;
						case 13: m_object[0].OS_InterimScoreAuto = (Decimal?)value; break;
						case 14: m_object[0].OS_DrainagePoints = (Decimal?)value; break;
						case 15: m_object[0].OS_WasteWaterPoints = (Decimal?)value; break;
						case 16: m_object[0].OS_ProtAreaPoints = (Decimal?)value; break;
						case 17: m_object[0].OS_GroundWaterPoints = (Decimal?)value; break;
						case 18: m_object[0].OS_SoilTypePoints = (Decimal?)value; break;
						case 19: m_object[0].OS_ClockPositionPoints = (Decimal?)value; break;
						case 20: m_object[0].OS_AtJointPoints = (Decimal?)value; break;
						case 21: m_object[0].OS_DefectDensity = (Decimal?)value; break;
						case 22: m_object[0].OS_DefectLength = (Decimal?)value; break;
						case 23: m_object[0].OS_ChannelFactorPoints = (Decimal?)value; break;
						case 24: m_object[0].OS_HydraulicsFactorPoints = (Decimal?)value; break;
						case 25: m_object[0].OS_SewageFactorPoints = (Decimal?)value; break;
						case 26: m_object[0].OS_YearBuiltFactorPoints = (Decimal?)value; break;
						case 27: m_object[0].OS_OverlapFactorPoints = (Decimal?)value; break;
						case 28: m_object[0].OS_FinalGradeManu = (Decimal?)value; break;
						case 29: m_object[0].OS_FinalGradeAuto = (Decimal?)value; break;
						case 30: m_object[0].OS_FinalScoreManu = (Decimal?)value; break;
						case 31: m_object[0].OS_FinalScoreAuto = (Decimal?)value; break;
						case 32: m_object[0].OS_Control = (long?)value; break;
						case 33: m_object[0].OS_Memo = ValvaRiaBusiness.CoreLib.ToString(value,2000); break;
						case 34: m_object[0].OS_SortOrder = (int?)value; break;
						case 35: m_object[0].OS_SysData = (Decimal?)value; break;
						case 36: m_object[0].OS_Deleted = (DateTime?)value; break;
						case 37: m_object[0].OS_TimeStamp = (DateTime?)value; break;
						case 38: m_object[0].V_OS_DefectLengthScoreManu = (Decimal?)value; break;
						case 39: m_object[0].V_OS_DefectLengthScoreAuto = (Decimal?)value; break;
						default: throw new Exception("LsObsStat.set_Data(): Index "+fieldNo.ToString()+" out of bounds");
	            	}
				}
				catch(Exception e)
				{
					// Every failure, including the bounds error from the default case, reaches the
					// caller.
					throw e;
				}
			}
		}
		/// <summary>
		/// Same columns as the numeric indexer, addressed by name. Names are upper-cased before
		/// matching, so "os_pk" and "OS_PK" both work, and a null name throws a
		/// NullReferenceException.
		/// </summary>
		public override object this[string fieldName]
		{
			get
			{
				switch (fieldName.ToUpper())
				{
					case "OS_PK": return m_object[0].OS_PK;
					case "OS_OBSERVATION_FK": return m_object[0].OS_Observation_FK;
					case "OS_STATISTICS_REF": return m_object[0].OS_Statistics_REF;
					case "OS_TYPE": return m_object[0].OS_Type;
					case "OS_VALUATIONMETHOD": return m_object[0].OS_ValuationMethod;
					case "OS_VALUATIONTEXT": return m_object[0].OS_ValuationText;
					case "OS_VALUATIONDATA": return m_object[0].OS_ValuationData;
					case "OS_VALUATORVISA": return m_object[0].OS_ValuatorVisa;
					case "OS_PROFILE_REF": return m_object[0].OS_Profile_REF;
					case "OS_INTERIMGRADEMANU": return m_object[0].OS_InterimGradeManu;
					case "OS_INTERIMGRADEAUTO": return m_object[0].OS_InterimGradeAuto;
					case "OS_INTERIMSCOREMANU": return m_object[0].OS_InterimScoreManu;
					case "OS_INTERIMSCOREAUTO": return m_object[0].OS_InterimScoreAuto;
					case "OS_DRAINAGEPOINTS": return m_object[0].OS_DrainagePoints;
					case "OS_WASTEWATERPOINTS": return m_object[0].OS_WasteWaterPoints;
					case "OS_PROTAREAPOINTS": return m_object[0].OS_ProtAreaPoints;
					case "OS_GROUNDWATERPOINTS": return m_object[0].OS_GroundWaterPoints;
					case "OS_SOILTYPEPOINTS": return m_object[0].OS_SoilTypePoints;
					case "OS_CLOCKPOSITIONPOINTS": return m_object[0].OS_ClockPositionPoints;
					case "OS_ATJOINTPOINTS": return m_object[0].OS_AtJointPoints;
					case "OS_DEFECTDENSITY": return m_object[0].OS_DefectDensity;
					case "OS_DEFECTLENGTH": return m_object[0].OS_DefectLength;
					case "OS_CHANNELFACTORPOINTS": return m_object[0].OS_ChannelFactorPoints;
					case "OS_HYDRAULICSFACTORPOINTS": return m_object[0].OS_HydraulicsFactorPoints;
					case "OS_SEWAGEFACTORPOINTS": return m_object[0].OS_SewageFactorPoints;
					case "OS_YEARBUILTFACTORPOINTS": return m_object[0].OS_YearBuiltFactorPoints;
					case "OS_OVERLAPFACTORPOINTS": return m_object[0].OS_OverlapFactorPoints;
					case "OS_FINALGRADEMANU": return m_object[0].OS_FinalGradeManu;
					case "OS_FINALGRADEAUTO": return m_object[0].OS_FinalGradeAuto;
					case "OS_FINALSCOREMANU": return m_object[0].OS_FinalScoreManu;
					case "OS_FINALSCOREAUTO": return m_object[0].OS_FinalScoreAuto;
					case "OS_CONTROL": return m_object[0].OS_Control;
					case "OS_MEMO": return m_object[0].OS_Memo;
					case "OS_SORTORDER": return m_object[0].OS_SortOrder;
					case "OS_SYSDATA": return m_object[0].OS_SysData;
					case "OS_DELETED": return m_object[0].OS_Deleted;
					case "OS_TIMESTAMP": return m_object[0].OS_TimeStamp;
					case "V_OS_DEFECTLENGTHSCOREMANU": return m_object[0].V_OS_DefectLengthScoreManu;
					case "V_OS_DEFECTLENGTHSCOREAUTO": return m_object[0].V_OS_DefectLengthScoreAuto;
				}
				// An unknown name throws here.
				throw new Exception("LsObsStat.get_Data(): Index "+fieldName+" unknown");				
			}
			set
			{
				try
				{
					switch (fieldName.ToUpper())
					{
						// Casting rules match the numeric setter: the boxed types must match, and
						// string columns are passed through CoreLib.ToString with the same length
						// limits.
						case "OS_PK": m_object[0].OS_PK = (Guid)value; break;
						case "OS_OBSERVATION_FK": m_object[0].OS_Observation_FK = (Guid)value; break;
						case "OS_STATISTICS_REF": m_object[0].OS_Statistics_REF = (Guid?)value; break;
						case "OS_TYPE": m_object[0].OS_Type = ValvaRiaBusiness.CoreLib.ToString(value, 10); break;
						case "OS_VALUATIONMETHOD": m_object[0].OS_ValuationMethod = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
						case "OS_VALUATIONTEXT": m_object[0].OS_ValuationText = ValvaRiaBusiness.CoreLib.ToString(value, 100); break;
						case "OS_VALUATIONDATA": m_object[0].OS_ValuationData = (DateTime?)value; break;
						case "OS_VALUATORVISA": m_object[0].OS_ValuatorVisa = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
						case "OS_PROFILE_REF": m_object[0].OS_Profile_REF = (Guid?)value; break;
						case "OS_INTERIMGRADEMANU": m_object[0].OS_InterimGradeManu = (Decimal?)value; break;
						case "OS_INTERIMGRADEAUTO": m_object[0].OS_InterimGradeAuto = (Decimal?)value; break;
						case "OS_INTERIMSCOREMANU": m_object[0].OS_InterimScoreManu = (Decimal?)value; break;
						case "OS_INTERIMSCOREAUTO": m_object[0].OS_InterimScoreAuto = (Decimal?)value; break;
						case "OS_DRAINAGEPOINTS": m_object[0].OS_DrainagePoints = (Decimal?)value; break;
						case "OS_WASTEWATERPOINTS": m_object[0].OS_WasteWaterPoints = (Decimal?)value; break;
						case "OS_PROTAREAPOINTS": m_object[0].OS_ProtAreaPoints = (Decimal?)value; break;
						case "OS_GROUNDWATERPOINTS": m_object[0].OS_GroundWaterPoints = (Decimal?)value; break;
						case "OS_SOILTYPEPOINTS": m_object[0].OS_SoilTypePoints = (Decimal?)value; break;
						case "OS_CLOCKPOSITIONPOINTS": m_object[0].OS_ClockPositionPoints = (Decimal?)value; break;
						case "OS_ATJOINTPOINTS": m_object[0].OS_AtJointPoints = (Decimal?)value; break;
						case "OS_DEFECTDENSITY": m_object[0].OS_DefectDensity = (Decimal?)value; break;
						case "OS_DEFECTLENGTH": m_object[0].OS_DefectLength = (Decimal?)value; break;
						case "OS_CHANNELFACTORPOINTS": m_object[0].OS_ChannelFactorPoints = (Decimal?)value; break;
						case "OS_HYDRAULICSFACTORPOINTS": m_object[0].OS_HydraulicsFactorPoints = (Decimal?)value; break;
						case "OS_SEWAGEFACTORPOINTS": m_object[0].OS_SewageFactorPoints = (Decimal?)value; break;
						case "OS_YEARBUILTFACTORPOINTS": m_object[0].OS_YearBuiltFactorPoints = (Decimal?)value; break;
						case "OS_OVERLAPFACTORPOINTS": m_object[0].OS_OverlapFactorPoints = (Decimal?)value; break;
						case "OS_FINALGRADEMANU": m_object[0].OS_FinalGradeManu = (Decimal?)value; break;
						case "OS_FINALGRADEAUTO": m_object[0].OS_FinalGradeAuto = (Decimal?)value; break;
						case "OS_FINALSCOREMANU": m_object[0].OS_FinalScoreManu = (Decimal?)value; break;
						case "OS_FINALSCOREAUTO": m_object[0].OS_FinalScoreAuto = (Decimal?)value; break;
						case "OS_CONTROL": m_object[0].OS_Control = (long?)value; break;
						case "OS_MEMO": m_object[0].OS_Memo = ValvaRiaBusiness.CoreLib.ToString(value, 2000); break;
						case "OS_SORTORDER": m_object[0].OS_SortOrder = (int?)value; break;
						case "OS_SYSDATA": m_object[0].OS_SysData = (Decimal?)value; break;
						case "OS_DELETED": m_object[0].OS_Deleted = (DateTime?)value; break;
						case "OS_TIMESTAMP": m_object[0].OS_TimeStamp = (DateTime?)value; break;
						case "V_OS_DEFECTLENGTHSCOREMANU": m_object[0].V_OS_DefectLengthScoreManu = (Decimal?)value; break;
						case "V_OS_DEFECTLENGTHSCOREAUTO": m_object[0].V_OS_DefectLengthScoreAuto = (Decimal?)value; break;
						default: throw new Exception("LsObsStat.set_Data(): Index "+fieldName+" unknown");
					}
				}
				catch(Exception e)
				{
					// Passes every failure, including unknown names, on to the caller.
					throw e;
				}
			}
		}
		#endregion
		#endregion

		// Default constructor
		public LsObsStat():base(true)
		{
			// Unlike the type constructor, this creates an empty entity without assigning OS_PK or
			// building an entity key.
			m_object = null;
			m_object = new Data.EF.LSOBSSTAT[1];
			m_object[0] = new Data.EF.LSOBSSTAT();
			ObjectState = new ObjectState(true,1);
		}
		// Copy Constructor
		public LsObsStat(Data.EF.LSOBSSTAT obj):base(false) 
		{
			// Wraps an existing entity in a new one-slot array. A null entity is recorded with
			// count 0. Otherwise a key is built only when the entity has none, so keys of attached
			// entities stay unchanged.
			m_object = null;
			m_object = new Data.EF.LSOBSSTAT[1];
			m_object[0] = obj;
			if(obj == null) ObjectState = new ObjectState(true,0);
			else 
			{
				if(EntityKey == null) CreateEntityKey();
				ObjectState = new ObjectState(true,1);
			}
		}
		// Copy Constructor
		public LsObsStat(Data.EF.LSOBSSTAT[] obj):base(false) 
		{
			// Uses the caller's array itself, not a copy, and records its length in ObjectState;
			// later changes to that array are seen by this object.
			m_object = null;
			m_object = obj;
			if(obj == null) ObjectState = new ObjectState(true,0);
			else ObjectState = new ObjectState(true,obj.Length);
		}
		// Error Constructor
		public LsObsStat(Exception err):base(false)
		{
			// Holds a single null slot, so Data returns null and PrimaryKey returns Guid.Empty,
			// while ObjectState carries the exception.
			m_object = null;
			m_object = new Data.EF.LSOBSSTAT[1];
			m_object[0] = null;
			ObjectState = new ObjectState(err);
		}
		/// <summary>
		/// Runs an Entity SQL query over LSOBSSTAT. criteria and orderBy are inserted as text, so
		/// callers must pass valid Entity SQL fragments. A negative take selects a top(n) query,
		/// and the resulting array is paged with skip and take.
		/// </summary>
		public static new Data.EF.LSOBSSTAT[] LSOBSSTATS(Data.EF.WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
		{
			// When paging is requested without an order, rows are ordered by OS_PK so that the
			// Skip and Take windows are stable between calls.
			if(string.IsNullOrEmpty(orderBy) && (skip > 0 || take > 0)) orderBy = OS_PK;
			string query = "";
			if(take < 0)
			{
				// Example: take = -5, skip = 0 gives take = 5 and "Select top(5) *". Then skip >=
				// 0 and take > 0, so Skip(0).Take(5) runs as well. When skip equals take, both
				// become 0.
				if(skip == take) skip = take = 0;
				else take *= -1;
				query += "Select top(" + take + ") *";
				if(!string.IsNullOrEmpty(criteria)) query += " from LSOBSSTAT where (" + criteria + ")";
			}
			else
			{
				query += "Select *";
				if(!string.IsNullOrEmpty(criteria)) query += " from LSOBSSTAT where (" + criteria + ")";
				query += "";
			}
			if(!string.IsNullOrEmpty(orderBy)) query += " Order By " + orderBy;
			// The query uses the MergeOption member available to this class, which controls how
			// results merge with entities the context already tracks.
			ObjectQuery<Data.EF.LSOBSSTAT> result = new ObjectQuery<Data.EF.LSOBSSTAT>(query, ent, MergeOption);
			// Example: skip = 20, take = 10 returns rows 21 to 30 of the ordered result. With skip
			// = 20 and take = 0, all rows after the first 20 are returned.
			if(skip >= 0 && take > 0) return result.Skip(skip).Take(take).ToArray();
			else if(skip > 0) return result.Skip(skip).ToArray();
			return result.ToArray();
		}
		public static Data.EF.LSOBSSTAT FindByPK(Data.EF.WCUSEREntities ent, Guid pk)
		{
			object o = null;
			// The key is built from the qualified set name "WCUSEREntities.LSOBSSTAT" plus OS_PK.
			// TryGetObjectByKey checks the context's tracked entities before the store, and null
			// is returned when nothing matches.
			if(ent.TryGetObjectByKey(new System.Data.Entity.Core.EntityKey("WCUSEREntities.LSOBSSTAT","OS_PK",pk), out o)) return (Data.EF.LSOBSSTAT)o;
			return null;
		}
		public static LsObsStat Cast(Data.EF.LSOBSSTAT obj)
		{
			// Wraps through the single-entity constructor, so a null entity gives an object with
			// count 0.
			return new LsObsStat(obj);
		}
		public override string ToString()
		{
			return Name;
		}
		public static Data.EF.LSOBSSTAT FindByType(Data.EF.WCUSEREntities ent, string type)
		{
			// A null or empty type code never matches anything.
			if(string.IsNullOrEmpty(type)) return null;

			// Scans entities the context tracks in every state except Detached, so a row added but
			// not yet saved is found before any store query runs.
			IEnumerable<ObjectStateEntry> entities = ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(Data.EF.LSOBSSTAT)));
			foreach(ObjectStateEntry ose in entities)
			{
				Data.EF.LSOBSSTAT nam = (Data.EF.LSOBSSTAT) ose.Entity;
				// Matching ignores case, so "ukn" finds "UKN". When several tracked rows match,
				// the first one enumerated wins.
				if(type.Equals(nam.OS_Type, StringComparison.OrdinalIgnoreCase))
				{
					// A matching row that is marked Deleted hides the type completely; null is
					// returned without querying the store.
					if(ose.State == System.Data.Entity.EntityState.Deleted) return null;
					return nam;
				}
			}

			// Only when no tracked row matches does this query the store for the first row with
			// that type.
			return ent.LSOBSSTAT
					  .FirstOrDefault(r => r.OS_Type.Equals(type, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Works like FindByType but also requires OS_Observation_FK to equal the given
		/// observation, so the same type code can exist under different observations.
		/// </summary>
		public static Data.EF.LSOBSSTAT FindByObservationAndType(Data.EF.WCUSEREntities ent, Guid observation, string type)
		{
			if (string.IsNullOrEmpty(type)) return null;

			IEnumerable<ObjectStateEntry> entities = ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(Data.EF.LSOBSSTAT)));
			foreach (ObjectStateEntry ose in entities)
			{
                Data.EF.LSOBSSTAT nam = (Data.EF.LSOBSSTAT)ose.Entity;
				if (nam.OS_Observation_FK == observation && type.Equals(nam.OS_Type, StringComparison.OrdinalIgnoreCase))
				{
					// A matching tracked row that is marked Deleted makes the result null, and the
					// store is not queried.
					if (ose.State == System.Data.Entity.EntityState.Deleted) return null;
					return nam;
				}
			}

			// Falls back to the store only when no tracked row matches both the observation and
			// the type.
			return ent.LSOBSSTAT
					  .FirstOrDefault(r => r.OS_Observation_FK == observation && r.OS_Type.Equals(type, StringComparison.OrdinalIgnoreCase));
		}
		#region Private
		private void CreateEntityKey()
		{
			// Builds the key from the context type name, the entity type name and the current
			// PrimaryKey, which gives the same container, set and OS_PK names that FindByPK uses.
			// Call it only after OS_PK is set.
			System.Data.Entity.Core.EntityKey Key = new System.Data.Entity.Core.EntityKey();
			Key.EntityContainerName = typeof(Data.EF.WCUSEREntities).Name.ToString();
			Key.EntitySetName = typeof(Data.EF.LSOBSSTAT).Name;
			Key.EntityKeyValues = new System.Data.Entity.Core.EntityKeyMember[] {new System.Data.Entity.Core.EntityKeyMember("OS_PK", PrimaryKey)};
			// Assigning through the EntityKey property swallows failures when there is no row.
			EntityKey = Key;
		}
		#endregion
		public new static int Count(Data.EF.WCUSEREntities ent, string criteria)
		{
			// criteria is placed verbatim in parentheses in an Entity SQL count query, and the
			// FROM clause is added only together with it.
			string query = "Select count(*)";
			if(!string.IsNullOrEmpty(criteria)) query += " from LSOBSSTAT where (" + criteria + ")";
			query += "";
			// NoTracking is used because the query returns a scalar rather than entities; the
			// single count is read from element 0.
			ObjectQuery<int> result = new ObjectQuery<int>(query, ent, MergeOption.NoTracking);
			return result.ToArray()[0];
		}
		public static new int MaxSortOrder(Data.EF.WCUSEREntities ent)
		{
			// For an empty table the Count() call returns 0. Otherwise the largest OS_SortOrder is
			// returned, for example 7 when the values are 3, null and 7, and 0 when every value is
			// null.
			if (ent.LSOBSSTAT.Top("1").Count() == 0)
				return ent.LSOBSSTAT.Count();
			return ent.LSOBSSTAT.Max(r => r.OS_SortOrder).GetValueOrDefault();
		}
		internal override int MaxSortOrder(ObjectContext ent)
		{
			// The cast throws InvalidCastException for any context that is not a WCUSEREntities.
			return MaxSortOrder((Data.EF.WCUSEREntities)ent);
		}
        public new static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
        {
            // Delegates to DeleteUndo with unchanged arguments.
            return DeleteUndo(ent, obj, undoPoint, user, workstation, options);
        }
        public override PropertyInfo[] GetFieldProperties()
        {
            // Lists the entity's public properties whose names start with "OS_". The computed
            // V_OS_ columns and EF members such as EntityKey are left out, even though the
            // indexers expose fields 38 and 39.
            PropertyInfo[] properties = typeof(Data.EF.LSOBSSTAT).GetProperties();
            return properties.Where(r => r.Name.StartsWith("OS_")).ToArray();
        }
        public System.Type GetType()
        {
            // Hides the non-virtual object.GetType, so it runs only when called through a variable
            // typed LsObsStat; through other reference types the runtime method runs. Both return
            // typeof(LsObsStat).
            return typeof(LsObsStat);
        }
	}
}
