using System;
using System.Data;
using System.Xml.Serialization;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Reflection;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Linq;
using System.Resources;
using TORLATIX.Data;
using TORLATIX.Core_VX;
using static TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES;
using CoreLib = TORLATIX.ValvaRia.Business.ValvaRiaBusiness.CoreLib;


using System.Data.Entity;
using System.Data.Entity.Core;
namespace TORLATIX.ValvaRia.Business
{
  #region Parent class


    /// <summary>
  /// Represents a SecObsStat objekt
  /// </summary>
  /// <history>
  /// </history>
  [DataContract()]
  [DefaultProperty("Name")]
  [Serializable()]
  public sealed class SecObsStat : BaseObjects
  {

  #region Constants

    ///<summary>The name of the object</summary>
    public const string OBJECT_NAME								= "SecObsStat";
    
    /// <summary>
    /// The name of table in the infrastructure database
    /// </summary>
    public const string TABLE_NAME								= "SECOBSSTAT";
    
    /// <summary>
    /// The name of primary key field in the table
    /// </summary>
    public const string OS_PK											= "OS_PK";
    
    /// <summary>
    /// The name of OS_Observation_FK field in the table
    /// </summary>
    public const string OS_OBSERVATION_FK																										= "OS_Observation_FK";
    
    /// <summary>
    /// The name of OS_Statistics_REF field in the table
    /// </summary>
    public const string OS_STATISTICS_REF																										= "OS_Statistics_REF";
    
    /// <summary>
    /// The name of OS_Type field in the table
    /// </summary>
    public const string OS_TYPE																																		= "OS_Type";
    
    /// <summary>
    /// The name of OS_ValuationMethod field in the table
    /// </summary>
    public const string OS_VALUATIONMETHOD																									= "OS_ValuationMethod";
    
    /// <summary>
    /// The name of OS_ValuationText field in the table
    /// </summary>
    public const string OS_VALUATIONTEXT																											= "OS_ValuationText";
    
    /// <summary>
    /// The name of OS_ValuationData field in the table
    /// </summary>
    public const string OS_VALUATIONDATA																										= "OS_ValuationData";
    
    /// <summary>
    /// The name of OS_ValuatorVisa field in the table
    /// </summary>
    public const string OS_VALUATORVISA																											= "OS_ValuatorVisa";
    
    /// <summary>
    /// The name of OS_Profile_REF field in the table
    /// </summary>
    public const string OS_PROFILE_REF																															= "OS_Profile_REF";
    
    /// <summary>
    /// The name of OS_InterimGradeManu field in the table
    /// </summary>
    public const string OS_INTERIMGRADEMANU																								= "OS_InterimGradeManu";
    
    /// <summary>
    /// The name of OS_InterimGradeAuto field in the table
    /// </summary>
    public const string OS_INTERIMGRADEAUTO																								= "OS_InterimGradeAuto";
    
    /// <summary>
    /// The name of OS_InterimScoreManu field in the table
    /// </summary>
    public const string OS_INTERIMSCOREMANU																								= "OS_InterimScoreManu";
    
    /// <summary>
    /// The name of OS_InterimScoreAuto field in the table
    /// </summary>
    public const string OS_INTERIMSCOREAUTO																								= "OS_InterimScoreAuto";
    
    /// <summary>
    /// The name of OS_DrainagePoints field in the table
    /// </summary>
    public const string OS_DRAINAGEPOINTS																										= "OS_DrainagePoints";
    
    /// <summary>
    /// The name of OS_WasteWaterPoints field in the table
    /// </summary>
    public const string OS_WASTEWATERPOINTS																									= "OS_WasteWaterPoints";
    
    /// <summary>
    /// The name of OS_ProtAreaPoints field in the table
    /// </summary>
    public const string OS_PROTAREAPOINTS																											= "OS_ProtAreaPoints";
    
    /// <summary>
    /// The name of OS_GroundWaterPoints field in the table
    /// </summary>
    public const string OS_GROUNDWATERPOINTS																									= "OS_GroundWaterPoints";
    
    /// <summary>
    /// The name of OS_SoilTypePoints field in the table
    /// </summary>
    public const string OS_SOILTYPEPOINTS																											= "OS_SoilTypePoints";
    
    /// <summary>
    /// The name of OS_ClockPositionPoints field in the table
    /// </summary>
    public const string OS_CLOCKPOSITIONPOINTS																									= "OS_ClockPositionPoints";
    
    /// <summary>
    /// The name of OS_AtJointPoints field in the table
    /// </summary>
    public const string OS_ATJOINTPOINTS																											= "OS_AtJointPoints";
    
    /// <summary>
    /// The name of OS_DefectDensity field in the table
    /// </summary>
    public const string OS_DEFECTDENSITY																										= "OS_DefectDensity";
    
    /// <summary>
    /// The name of OS_DefectLength field in the table
    /// </summary>
    public const string OS_DEFECTLENGTH																													= "OS_DefectLength";
    
    /// <summary>
    /// The name of OS_ChannelFactorPoints field in the table
    /// </summary>
    public const string OS_CHANNELFACTORPOINTS																									= "OS_ChannelFactorPoints";
    
    /// <summary>
    /// The name of OS_HydraulicsFactorPoints field in the table
    /// </summary>
    public const string OS_HYDRAULICSFACTORPOINTS																					= "OS_HydraulicsFactorPoints";
    
    /// <summary>
    /// The name of OS_SewageFactorPoints field in the table
    /// </summary>
    public const string OS_SEWAGEFACTORPOINTS																									= "OS_SewageFactorPoints";
    
    /// <summary>
    /// The name of OS_YearBuiltFactorPoints field in the table
    /// </summary>
    public const string OS_YEARBUILTFACTORPOINTS																							= "OS_YearBuiltFactorPoints";
    
    /// <summary>
    /// The name of OS_OverlapFactorPoints field in the table
    /// </summary>
    public const string OS_OVERLAPFACTORPOINTS																								= "OS_OverlapFactorPoints";
    
    /// <summary>
    /// The name of OS_FinalGradeManu field in the table
    /// </summary>
    public const string OS_FINALGRADEMANU																											= "OS_FinalGradeManu";
    
    /// <summary>
    /// The name of OS_FinalGradeAuto field in the table
    /// </summary>
    public const string OS_FINALGRADEAUTO																											= "OS_FinalGradeAuto";
    
    /// <summary>
    /// The name of OS_FinalScoreManu field in the table
    /// </summary>
    public const string OS_FINALSCOREMANU																											= "OS_FinalScoreManu";
    
    /// <summary>
    /// The name of OS_FinalScoreAuto field in the table
    /// </summary>
    public const string OS_FINALSCOREAUTO																											= "OS_FinalScoreAuto";
    
    /// <summary>
    /// The name of OS_Control field in the table
    /// </summary>
    public const string OS_CONTROL																															= "OS_Control";
    
    /// <summary>
    /// The name of OS_Memo field in the table
    /// </summary>
    public const string OS_MEMO																																	= "OS_Memo";
    
    /// <summary>
    /// The name of OS_SortOrder field in the table
    /// </summary>
    public const string OS_SORTORDER																														= "OS_SortOrder";
    
    /// <summary>
    /// The name of OS_SysData field in the table
    /// </summary>
    public const string OS_SYSDATA																															= "OS_SysData";
    
    /// <summary>
    /// The name of OS_Deleted field in the table
    /// </summary>
    public const string OS_DELETED																															= "OS_Deleted";
    
    /// <summary>
    /// The name of OS_TimeStamp field in the table
    /// </summary>
    public const string OS_TIMESTAMP																														= "OS_TimeStamp";

    /// <summary>
    /// The name of V_OS_DefectLengthScoreManu field in the table
    /// </summary>
    public const string V_OS_DEFECTLENGTHSCOREMANU                                          = "V_OS_DefectLengthScoreManu";
    
    /// <summary>
    /// The name of V_OS_DefectLengthScoreAuto field in the table
    /// </summary>
    public const string V_OS_DEFECTLENGTHSCOREAUTO                                          = "V_OS_DefectLengthScoreAuto";

  #endregion

  #region Instance variables

    private ValvaRia.Data.EF.SECOBSSTAT[] m_object;

  #endregion

  #region Constructors

    /// <summary>
		/// Initializes an instance of the SecObsStat class.
    /// </summary>
    /// <history>
    /// </history>
    public SecObsStat(
      string type = "UKN"
      ) : base(true)
		{
			m_object = null;
      m_object = new ValvaRia.Data.EF.SECOBSSTAT[1];
      m_object[0] = new ValvaRia.Data.EF.SECOBSSTAT();
      m_object[0].OS_PK = System.Guid.NewGuid();
      m_object[0].OS_Type = type;
      CreateEntityKey();
      ObjectState = new ObjectState(true, 1);
		}

  #endregion

  #region Public methods
  
    /// <summary>
    /// Tries to find an existing SecObsStat object based on the type
    /// </summary>
    /// <param name="ent">The current object context</param>
    /// <param name="type">The type of statistic</param>
    /// <returns>An SecObsStat containing the requested details or NULL if not found</returns>
    /// <history>
    /// </history>
    public static ValvaRia.Data.EF.SECOBSSTAT FindByType(ValvaRia.Data.EF.WCUSEREntities ent, string type)
    {
      if (string.IsNullOrEmpty(type)) return null;
      // Check to see if object has been added in the object context but not yet saved in the DB
      var addedDeleted = ((ObjectContext)ent).ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(ValvaRia.Data.EF.SECOBSSTAT)));
      foreach (ObjectStateEntry entry in addedDeleted)
      {
        ValvaRia.Data.EF.SECOBSSTAT obj = (ValvaRia.Data.EF.SECOBSSTAT)entry.Entity;
        if (type.Equals(obj.OS_Type, StringComparison.OrdinalIgnoreCase)) 
        {
          if (entry.State == EntityState.Deleted) return null;
          return obj;
        }
      }
      // If not find yet the retrieve the object from the database
      return ent.SECOBSSTAT.FirstOrDefault(r => r.OS_Type.Equals(type, StringComparison.OrdinalIgnoreCase));
    }
  
    /// <summary>
    /// Tries to find an existing SecObsStat object based on the observation and the type
    /// </summary>
    /// <param name="ent">The current object context</param>
    /// <param name="observation">The observation holding the statistics</param>
    /// <param name="type">The type of statistic</param>
    /// <returns>An SecObsStat containing the requested details or NULL if not found</returns>
    /// <history>
    /// </history>
    public static ValvaRia.Data.EF.SECOBSSTAT FindByObservationAndType(ValvaRia.Data.EF.WCUSEREntities ent, Guid observation, string type)
    {
      if (string.IsNullOrEmpty(type)) return null;
      // Check to see if object has been added in the object context but not yet saved in the DB
      var addedDeleted = ((ObjectContext)ent).ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(ValvaRia.Data.EF.SECOBSSTAT)));
      foreach (ObjectStateEntry entry in addedDeleted)
      {
        ValvaRia.Data.EF.SECOBSSTAT obj = (ValvaRia.Data.EF.SECOBSSTAT)entry.Entity;
        if (obj.OS_Observation_FK == observation && type.Equals(obj.OS_Type, StringComparison.OrdinalIgnoreCase))
        {
          if (entry.State == EntityState.Deleted) return null;
          return obj;
        }
      }
      // If not find yet the retrieve the object from the database
      return ent.SECOBSSTAT.FirstOrDefault(r => r.OS_Observation_FK == observation && r.OS_Type.Equals(type, StringComparison.OrdinalIgnoreCase));
    }
    
    /// <summary>
    /// Deletes a statistics object
    /// </summary>
    /// <param name="ent">The current object context</param>
    /// <param name="obj">The object which is to be deleted</param>
    /// <param name="undoPoint">The marker for deleted objects</param>
    /// <param name="user">The current user</param>
    /// <param name="workstation">The workstation key</param>
    /// <param name="options">Can indicate how the delete is to be run</param>
    /// <returns>The state of the deleted object</returns>
    /// <history>
    /// </history>
    public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
    {
      if ((options & 1) > 0)
      {
      }
      return DeleteUndo(ent, obj, undoPoint, user, workstation, options, null);
    }

  #endregion

  #region Properties

    /// <summary>
    /// Gets or sets the name of the current object 
    /// </summary>
		/// <history>
    /// </history>
    [DataMember()]
		public override string Name
		{
			get 
			{
				object value = typeof(ValvaRia.Data.EF.SECOBSSTAT).Name;
				return value.ToString();
			}
			set 
			{
			}
		}
		
    /// <summary>
    /// Gets or sets the NameGuid of the current object 
    /// </summary>
		/// <history>
    /// </history>
    [DataMember()]
		public override Guid? NameGuid
		{
			get 
			{
        FieldInfo fldinfo = typeof(WCUSERGuid).GetField(Name);
        if (fldinfo != null) return new Guid(fldinfo.GetValue(typeof(WCUSERGuid)).ToString());
        return null;
			}
			set 
			{
			}
		}
		
    /// <summary>
    /// Gets or sets the database key for the current object 
    /// </summary>
		/// <history>
    /// </history>
    [Browsable(false), DataMember()]
		public override EntityKey EntityKey
		{
			get 
			{
        try
        {
          return ((EntityObject)m_object[0]).EntityKey;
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
          ((EntityObject)m_object[0]).EntityKey = value;
        }
        catch
        {
        }
			}
		}
		
    /// <summary>
    /// Gets or sets the databasestate for the current object 
    /// </summary>
    /// <history>
    /// </history>
    [Browsable(false), ReadOnly(true), DataMember()]
    public override EntityState EntityState
    {
      get
      {
        try
        {
          return ((EntityObject)m_object[0]).EntityState;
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
    
    /// <summary>
    /// Gets the databaseobject
    /// </summary>
    [Browsable(false)]
    public override object[] Object
    {
      get { return m_object; }
      set { }
    }
    
    /// <summary>
    /// Get or set the databaseobject
    /// </summary>
    [DataMember()]
    public ValvaRia.Data.EF.SECOBSSTAT Data
    {
      get
      {
        try
        {
          if (m_object != null) return m_object[0];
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
          if (m_object != null) m_object[0] = value;
        }
        catch
        {
        }
      }
    }
    
    /// <summary>
		/// Gets or sets the SecObsStat database row
		/// </summary>
		/// <history>
    /// </history>
    [DataMember()]
    public ValvaRia.Data.EF.SECOBSSTAT[] DataSet
		{
			get { return m_object; }
			set { m_object = value; }
		}
		
		/// <summary>
    /// Gets or sets the primary key 
    /// </summary>
    /// <history>
    /// </history>
    [DataMember()]
		public override Guid PrimaryKey
		{
			get
      {
        try
        {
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
          m_object[0].OS_PK = value;
          CreateEntityKey();
        }
        catch
        {
        }
			}
		}
		
    /// <summary>
		/// Gets or sets the sort order field which determines the order of the object in lists
		/// </summary>
		/// <history>
    /// </history>
    [DataMember()]
    public override int SortOrder
		{
			get
      {
        try
        {
          return m_object[0].OS_SortOrder.Value;
        }
        catch (Exception)
        {
        }
        return 0;
      }
			set 
			{
        m_object[0].OS_SortOrder = value;
			}
		}
		
		/// <summary>
		/// Gets or sets a special field which can be used for application specific data, e.g drawing the bullit of a node
		/// </summary>
    /// <history>
    /// </history>
    [DataMember()]
    public override decimal? SysData
		{
			get
      {
        try
        {
          var returnValue = m_object[0].OS_SysData;
          return returnValue;
        }
        catch (Exception)
        {
        }
        return null;
      }
			set 
			{
        m_object[0].OS_SysData = value;
			}
		}
		
		/// <summary>
    /// Gets or sets the marker for deleted objects
    /// </summary>
    /// <history>
    /// </history>
    [DataMember()]
    public override DateTime? Deleted
    {
      get
      {
        try
        {
          return m_object[0].OS_Deleted;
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
          m_object[0].OS_Deleted = value;
        }
        catch
        {
        }
      }
    }
		
    /// <summary>
    /// Checks for the existens for the current object 
    /// </summary>
		/// <history>
    /// </history>
    [DataMember()]
    public override bool Found
		{
			get 
			{
          return (Data != null) && !Insertable;
			}
			set 
			{
          base.Found = value;
			}
		}

    /// <summary>
    /// Gets or sets the timestamp of the current object 
    /// </summary>
    /// <history>
    /// </history>
    [DataMember()]
    public override DateTime? TimeStamp
    {
      get
      {
        try
        {
          return m_object[0].OS_TimeStamp;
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
          m_object[0].OS_TimeStamp = value;
        }
        catch
        {
        }
      }
    }

    /// <summary>
    /// Gets or sets a column in the current object 
    /// </summary>
    /// <history>
    /// </history>
    public override object this[int fieldNo]
    {
      get 
      {
        switch (fieldNo)
        {
          case 1:                               // OS_PK
            return m_object[0].OS_PK;
          case 2:                               // OS_Observation_FK
            return m_object[0].OS_Observation_FK;
          case 3:                               // OS_Statistics_REF
            return m_object[0].OS_Statistics_REF;
          case 4:                               // OS_Type
            return m_object[0].OS_Type;
          case 5:                               // OS_ValuationMethod
            return m_object[0].OS_ValuationMethod;
          case 6:                               // OS_ValuationText
            return m_object[0].OS_ValuationText;
          case 7:                               // OS_ValuationData
            return m_object[0].OS_ValuationData;
          case 8:                               // OS_ValuatorVisa
            return m_object[0].OS_ValuatorVisa;
          case 9:                               // OS_Profile_REF
            return m_object[0].OS_Profile_REF;
          case 10:                              // OS_InterimGradeManu
            return m_object[0].OS_InterimGradeManu;
          case 11:                              // OS_InterimGradeAuto
            return m_object[0].OS_InterimGradeAuto;
          case 12:                              // OS_InterimScoreManu
            return m_object[0].OS_InterimScoreManu;
          case 13:                              // OS_InterimScoreAuto
            return m_object[0].OS_InterimScoreAuto;
          case 14:                              // OS_DrainagePoints
            return m_object[0].OS_DrainagePoints;
          case 15:                              // OS_WasteWaterPoints
            return m_object[0].OS_WasteWaterPoints;
          case 16:                              // OS_ProtAreaPoints
            return m_object[0].OS_ProtAreaPoints;
          case 17:                              // OS_GroundWaterPoints
            return m_object[0].OS_GroundWaterPoints;
          case 18:                              // OS_SoilTypePoints
            return m_object[0].OS_SoilTypePoints;
          case 19:                              // OS_ClockPositionPoints
            return m_object[0].OS_ClockPositionPoints;
          case 20:                              // OS_AtJointPoints
            return m_object[0].OS_AtJointPoints;
          case 21:                              // OS_DefectDensity
            return m_object[0].OS_DefectDensity;
          case 22:                              // OS_DefectLength
            return m_object[0].OS_DefectLength;
          case 23:                              // OS_ChannelFactorPoints
            return m_object[0].OS_ChannelFactorPoints;
          case 24:                              // OS_HydraulicsFactorPoints
            return m_object[0].OS_HydraulicsFactorPoints;
          case 25:                              // OS_SewageFactorPoints
            return m_object[0].OS_SewageFactorPoints;
          case 26:                              // OS_YearBuiltFactorPoints
            return m_object[0].OS_YearBuiltFactorPoints;
          case 27:                              // OS_OverlapFactorPoints
            return m_object[0].OS_OverlapFactorPoints;
          case 28:                              // OS_FinalGradeManu
            return m_object[0].OS_FinalGradeManu;
          case 29:                              // OS_FinalGradeAuto
            return m_object[0].OS_FinalGradeAuto;
          case 30:                              // OS_FinalScoreManu
            return m_object[0].OS_FinalScoreManu;
          case 31:                              // OS_FinalScoreAuto
            return m_object[0].OS_FinalScoreAuto;
          case 32:                              // OS_Control
            return m_object[0].OS_Control;
          case 33:                              // OS_Memo
            return m_object[0].OS_Memo;
          case 34:                              // OS_SortOrder
            return m_object[0].OS_SortOrder;
          case 35:                              // OS_SysData
            return m_object[0].OS_SysData;
          case 36:                              // OS_Deleted
            return m_object[0].OS_Deleted;
          case 37:                              // OS_TimeStamp
            return m_object[0].OS_TimeStamp;
          case 38:                              // V_OS_DefectLengthScoreManu
            return m_object[0].V_OS_DefectLengthScoreManu;
          case 39:                              // V_OS_DefectLengthScoreAuto
            return m_object[0].V_OS_DefectLengthScoreAuto;

          default:
            throw new Exception("Unknown fieldnumber: " + fieldNo.ToString() + " (SECOBSSTAT)");
        }
      }
      set 
			{
        try
        {
          switch (fieldNo)
          {
            case 1:                               // OS_PK
              m_object[0].OS_PK = (Guid)value;
              break;
            case 2:                               // OS_Observation_FK
              m_object[0].OS_Observation_FK = (Guid)value;
              break;
            case 3:                               // OS_Statistics_REF
              m_object[0].OS_Statistics_REF = (Guid?)value;
              break;
            case 4:                               // OS_Type
              m_object[0].OS_Type = CoreLib.ToString(value, 10);
              break;
            case 5:                               // OS_ValuationMethod
              m_object[0].OS_ValuationMethod = CoreLib.ToString(value, 50);
              break;
            case 6:                               // OS_ValuationText
              m_object[0].OS_ValuationText = CoreLib.ToString(value, 100);
              break;
            case 7:                               // OS_ValuationData
              m_object[0].OS_ValuationData = (DateTime?)value;
              break;
            case 8:                               // OS_ValuatorVisa
              m_object[0].OS_ValuatorVisa = CoreLib.ToString(value, 50);
              break;
            case 9:                               // OS_Profile_REF
              m_object[0].OS_Profile_REF = (Guid?)value;
              break;
            case 10:                              // OS_InterimGradeManu
              m_object[0].OS_InterimGradeManu = (decimal?)value;
              break;
            case 11:                              // OS_InterimGradeAuto
              m_object[0].OS_InterimGradeAuto = (decimal?)value;
              break;
            case 12:                              // OS_InterimScoreManu
              m_object[0].OS_InterimScoreManu = (decimal?)value;
              break;
            case 13:                              // OS_InterimScoreAuto
              m_object[0].OS_InterimScoreAuto = (decimal?)value;
              break;
            case 14:                              // OS_DrainagePoints
              m_object[0].OS_DrainagePoints = (decimal?)value;
              break;
            case 15:                              // OS_WasteWaterPoints
              m_object[0].OS_WasteWaterPoints = (decimal?)value;
              break;
            case 16:                              // OS_ProtAreaPoints
              m_object[0].OS_ProtAreaPoints = (decimal?)value;
              break;
            case 17:                              // OS_GroundWaterPoints
              m_object[0].OS_GroundWaterPoints = (decimal?)value;
              break;
            case 18:                              // OS_SoilTypePoints
              m_object[0].OS_SoilTypePoints = (decimal?)value;
              break;
            case 19:                              // OS_ClockPositionPoints
              m_object[0].OS_ClockPositionPoints = (decimal?)value;
              break;
            case 20:                              // OS_AtJointPoints
              m_object[0].OS_AtJointPoints = (decimal?)value;
              break;
            case 21:                              // OS_DefectDensity
              m_object[0].OS_DefectDensity = (decimal?)value;
              break;
            case 22:                              // OS_DefectLength
              m_object[0].OS_DefectLength = (decimal?)value;
              break;
            case 23:                              // OS_ChannelFactorPoints
              m_object[0].OS_ChannelFactorPoints = (decimal?)value;
              break;
            case 24:                              // OS_HydraulicsFactorPoints
              m_object[0].OS_HydraulicsFactorPoints = (decimal?)value;
              break;
            case 25:                              // OS_SewageFactorPoints
              m_object[0].OS_SewageFactorPoints = (decimal?)value;
              break;
            case 26:                              // OS_YearBuiltFactorPoints
              m_object[0].OS_YearBuiltFactorPoints = (decimal?)value;
              break;
            case 27:                              // OS_OverlapFactorPoints
              m_object[0].OS_OverlapFactorPoints = (decimal?)value;
              break;
            case 28:                              // OS_FinalGradeManu
              m_object[0].OS_FinalGradeManu = (decimal?)value;
              break;
            case 29:                              // OS_FinalGradeAuto
              m_object[0].OS_FinalGradeAuto = (decimal?)value;
              break;
            case 30:                              // OS_FinalScoreManu
              m_object[0].OS_FinalScoreManu = (decimal?)value;
              break;
            case 31:                              // OS_FinalScoreAuto
              m_object[0].OS_FinalScoreAuto = (decimal?)value;
              break;
            case 32:                              // OS_Control
              m_object[0].OS_Control = (long?)value;
              break;
            case 33:                              // OS_Memo
              m_object[0].OS_Memo = CoreLib.ToString(value, 2000);
              break;
            case 34:                              // OS_SortOrder
              m_object[0].OS_SortOrder = (int?)value;
              break;
            case 35:                              // OS_SysData
              m_object[0].OS_SysData = (decimal?)value;
              break;
            case 36:                              // OS_Deleted
              m_object[0].OS_Deleted = (DateTime?)value;
              break;
            case 37:                              // OS_TimeStamp
              m_object[0].OS_TimeStamp = (DateTime?)value;
              break;
            case 38:                              // V_OS_DefectLengthScoreManu
              m_object[0].V_OS_DefectLengthScoreManu = (decimal?)value;
              break;
            case 39:                              // V_OS_DefectLengthScoreAuto
              m_object[0].V_OS_DefectLengthScoreAuto = (decimal?)value;
              break;

            default:
              throw new Exception("Unknown fieldnumber: " + fieldNo.ToString() + " (SECOBSSTAT)");
          }
        }
        catch (Exception ex)
        {
          throw ex;
        }
      }
    }

    /// <summary>
    /// Gets or sets a column in the current object 
    /// </summary>
    /// <history>
    /// </history>
    public override object this[string fieldName]
    {
      get
      {
        switch (ResolveFieldName(fieldName))
        {
          case OS_PK:                           // OS_PK
            return m_object[0].OS_PK;
          case OS_OBSERVATION_FK:               // OS_Observation_FK
            return m_object[0].OS_Observation_FK;
          case OS_STATISTICS_REF:               // OS_Statistics_REF
            return m_object[0].OS_Statistics_REF;
          case OS_TYPE:                         // OS_Type
            return m_object[0].OS_Type;
          case OS_VALUATIONMETHOD:              // OS_ValuationMethod
            return m_object[0].OS_ValuationMethod;
          case OS_VALUATIONTEXT:                // OS_ValuationText
            return m_object[0].OS_ValuationText;
          case OS_VALUATIONDATA:                // OS_ValuationData
            return m_object[0].OS_ValuationData;
          case OS_VALUATORVISA:                 // OS_ValuatorVisa
            return m_object[0].OS_ValuatorVisa;
          case OS_PROFILE_REF:                  // OS_Profile_REF
            return m_object[0].OS_Profile_REF;
          case OS_INTERIMGRADEMANU:             // OS_InterimGradeManu
            return m_object[0].OS_InterimGradeManu;
          case OS_INTERIMGRADEAUTO:             // OS_InterimGradeAuto
            return m_object[0].OS_InterimGradeAuto;
          case OS_INTERIMSCOREMANU:             // OS_InterimScoreManu
            return m_object[0].OS_InterimScoreManu;
          case OS_INTERIMSCOREAUTO:             // OS_InterimScoreAuto
            return m_object[0].OS_InterimScoreAuto;
          case OS_DRAINAGEPOINTS:               // OS_DrainagePoints
            return m_object[0].OS_DrainagePoints;
          case OS_WASTEWATERPOINTS:             // OS_WasteWaterPoints
            return m_object[0].OS_WasteWaterPoints;
          case OS_PROTAREAPOINTS:               // OS_ProtAreaPoints
            return m_object[0].OS_ProtAreaPoints;
          case OS_GROUNDWATERPOINTS:            // OS_GroundWaterPoints
            return m_object[0].OS_GroundWaterPoints;
          case OS_SOILTYPEPOINTS:               // OS_SoilTypePoints
            return m_object[0].OS_SoilTypePoints;
          case OS_CLOCKPOSITIONPOINTS:          // OS_ClockPositionPoints
            return m_object[0].OS_ClockPositionPoints;
          case OS_ATJOINTPOINTS:                // OS_AtJointPoints
            return m_object[0].OS_AtJointPoints;
          case OS_DEFECTDENSITY:                // OS_DefectDensity
            return m_object[0].OS_DefectDensity;
          case OS_DEFECTLENGTH:                 // OS_DefectLength
            return m_object[0].OS_DefectLength;
          case OS_CHANNELFACTORPOINTS:          // OS_ChannelFactorPoints
            return m_object[0].OS_ChannelFactorPoints;
          case OS_HYDRAULICSFACTORPOINTS:       // OS_HydraulicsFactorPoints
            return m_object[0].OS_HydraulicsFactorPoints;
          case OS_SEWAGEFACTORPOINTS:           // OS_SewageFactorPoints
            return m_object[0].OS_SewageFactorPoints;
          case OS_YEARBUILTFACTORPOINTS:        // OS_YearBuiltFactorPoints
            return m_object[0].OS_YearBuiltFactorPoints;
          case OS_OVERLAPFACTORPOINTS:          // OS_OverlapFactorPoints
            return m_object[0].OS_OverlapFactorPoints;
          case OS_FINALGRADEMANU:               // OS_FinalGradeManu
            return m_object[0].OS_FinalGradeManu;
          case OS_FINALGRADEAUTO:               // OS_FinalGradeAuto
            return m_object[0].OS_FinalGradeAuto;
          case OS_FINALSCOREMANU:               // OS_FinalScoreManu
            return m_object[0].OS_FinalScoreManu;
          case OS_FINALSCOREAUTO:               // OS_FinalScoreAuto
            return m_object[0].OS_FinalScoreAuto;
          case OS_CONTROL:                      // OS_Control
            return m_object[0].OS_Control;
          case OS_MEMO:                         // OS_Memo
            return m_object[0].OS_Memo;
          case OS_SORTORDER:                    // OS_SortOrder
            return m_object[0].OS_SortOrder;
          case OS_SYSDATA:                      // OS_SysData
            return m_object[0].OS_SysData;
          case OS_DELETED:                      // OS_Deleted
            return m_object[0].OS_Deleted;
          case OS_TIMESTAMP:                    // OS_TimeStamp
            return m_object[0].OS_TimeStamp;
          case V_OS_DEFECTLENGTHSCOREMANU:      // V_OS_DefectLengthScoreManu
            return m_object[0].V_OS_DefectLengthScoreManu;
          case V_OS_DEFECTLENGTHSCOREAUTO:      // V_OS_DefectLengthScoreAuto
            return m_object[0].V_OS_DefectLengthScoreAuto;

        default:
          throw new Exception("Unknown fieldname: '" + fieldName + "' (SECOBSSTAT)");
        }
      }
      set 
			{
        try
        {
          switch (ResolveFieldName(fieldName))
          {
            case OS_PK:                         // OS_PK
              m_object[0].OS_PK = (Guid)value;
              break;
            case OS_OBSERVATION_FK:             // OS_Observation_FK
              m_object[0].OS_Observation_FK = (Guid)value;
              break;
            case OS_STATISTICS_REF:             // OS_Statistics_REF
              m_object[0].OS_Statistics_REF = (Guid?)value;
              break;
            case OS_TYPE:                       // OS_Type
              m_object[0].OS_Type = CoreLib.ToString(value, 10);
              break;
            case OS_VALUATIONMETHOD:            // OS_ValuationMethod
              m_object[0].OS_ValuationMethod = CoreLib.ToString(value, 50);
              break;
            case OS_VALUATIONTEXT:              // OS_ValuationText
              m_object[0].OS_ValuationText = CoreLib.ToString(value, 100);
              break;
            case OS_VALUATIONDATA:              // OS_ValuationData
              m_object[0].OS_ValuationData = (DateTime?)value;
              break;
            case OS_VALUATORVISA:               // OS_ValuatorVisa
              m_object[0].OS_ValuatorVisa = CoreLib.ToString(value, 50);
              break;
            case OS_PROFILE_REF:                // OS_Profile_REF
              m_object[0].OS_Profile_REF = (Guid?)value;
              break;
            case OS_INTERIMGRADEMANU:           // OS_InterimGradeManu
              m_object[0].OS_InterimGradeManu = (decimal?)value;
              break;
            case OS_INTERIMGRADEAUTO:           // OS_InterimGradeAuto
              m_object[0].OS_InterimGradeAuto = (decimal?)value;
              break;
            case OS_INTERIMSCOREMANU:           // OS_InterimScoreManu
              m_object[0].OS_InterimScoreManu = (decimal?)value;
              break;
            case OS_INTERIMSCOREAUTO:           // OS_InterimScoreAuto
              m_object[0].OS_InterimScoreAuto = (decimal?)value;
              break;
            case OS_DRAINAGEPOINTS:             // OS_DrainagePoints
              m_object[0].OS_DrainagePoints = (decimal?)value;
              break;
            case OS_WASTEWATERPOINTS:           // OS_WasteWaterPoints
              m_object[0].OS_WasteWaterPoints = (decimal?)value;
              break;
            case OS_PROTAREAPOINTS:             // OS_ProtAreaPoints
              m_object[0].OS_ProtAreaPoints = (decimal?)value;
              break;
            case OS_GROUNDWATERPOINTS:          // OS_GroundWaterPoints
              m_object[0].OS_GroundWaterPoints = (decimal?)value;
              break;
            case OS_SOILTYPEPOINTS:             // OS_SoilTypePoints
              m_object[0].OS_SoilTypePoints = (decimal?)value;
              break;
            case OS_CLOCKPOSITIONPOINTS:        // OS_ClockPositionPoints
              m_object[0].OS_ClockPositionPoints = (decimal?)value;
              break;
            case OS_ATJOINTPOINTS:              // OS_AtJointPoints
              m_object[0].OS_AtJointPoints = (decimal?)value;
              break;
            case OS_DEFECTDENSITY:              // OS_DefectDensity
              m_object[0].OS_DefectDensity = (decimal?)value;
              break;
            case OS_DEFECTLENGTH:               // OS_DefectLength
              m_object[0].OS_DefectLength = (decimal?)value;
              break;
            case OS_CHANNELFACTORPOINTS:        // OS_ChannelFactorPoints
              m_object[0].OS_ChannelFactorPoints = (decimal?)value;
              break;
            case OS_HYDRAULICSFACTORPOINTS:     // OS_HydraulicsFactorPoints
              m_object[0].OS_HydraulicsFactorPoints = (decimal?)value;
              break;
            case OS_SEWAGEFACTORPOINTS:         // OS_SewageFactorPoints
              m_object[0].OS_SewageFactorPoints = (decimal?)value;
              break;
            case OS_YEARBUILTFACTORPOINTS:      // OS_YearBuiltFactorPoints
              m_object[0].OS_YearBuiltFactorPoints = (decimal?)value;
              break;
            case OS_OVERLAPFACTORPOINTS:        // OS_OverlapFactorPoints
              m_object[0].OS_OverlapFactorPoints = (decimal?)value;
              break;
            case OS_FINALGRADEMANU:             // OS_FinalGradeManu
              m_object[0].OS_FinalGradeManu = (decimal?)value;
              break;
            case OS_FINALGRADEAUTO:             // OS_FinalGradeAuto
              m_object[0].OS_FinalGradeAuto = (decimal?)value;
              break;
            case OS_FINALSCOREMANU:             // OS_FinalScoreManu
              m_object[0].OS_FinalScoreManu = (decimal?)value;
              break;
            case OS_FINALSCOREAUTO:             // OS_FinalScoreAuto
              m_object[0].OS_FinalScoreAuto = (decimal?)value;
              break;
            case OS_CONTROL:                    // OS_Control
              m_object[0].OS_Control = (long?)value;
              break;
            case OS_MEMO:                       // OS_Memo
              m_object[0].OS_Memo = CoreLib.ToString(value, 2000);
              break;
            case OS_SORTORDER:                  // OS_SortOrder
              m_object[0].OS_SortOrder = (int?)value;
              break;
            case OS_SYSDATA:                    // OS_SysData
              m_object[0].OS_SysData = (decimal?)value;
              break;
            case OS_DELETED:                    // OS_Deleted
              m_object[0].OS_Deleted = (DateTime?)value;
              break;
            case OS_TIMESTAMP:                  // OS_TimeStamp
              m_object[0].OS_TimeStamp = (DateTime?)value;
              break;
            case V_OS_DEFECTLENGTHSCOREMANU:    // V_OS_DefectLengthScoreManu
              m_object[0].V_OS_DefectLengthScoreManu = (decimal?)value;
              break;
            case V_OS_DEFECTLENGTHSCOREAUTO:    // V_OS_DefectLengthScoreAuto
              m_object[0].V_OS_DefectLengthScoreAuto = (decimal?)value;
              break;

         default:
              throw new Exception("Unknown fieldname: '" + fieldName + "' (SECOBSSTAT)");
          }
        }
        catch (Exception ex)
        {
          throw ex;
        }
      }
    }

  #endregion


  #region SecObsStat Constructors

    /// <summary>
    /// Initializes an instance of the SecObsStat class.
    /// </summary>
    /// <history>
    /// </history>
    public SecObsStat():base(true)
    {
      m_object = null;
      m_object = new ValvaRia.Data.EF.SECOBSSTAT[1];
      m_object[0] = new ValvaRia.Data.EF.SECOBSSTAT();
      ObjectState = new ObjectState(true, 1);
    }

    /// <summary>
    /// Initializes an instance of the SecObsStat class
    /// </summary>
    /// <param name="obj">Sets the object database context</param>
    /// <history>
    /// </history>
    public SecObsStat(ValvaRia.Data.EF.SECOBSSTAT obj):base(false)
    {
      m_object = null;
      m_object = new ValvaRia.Data.EF.SECOBSSTAT[1];
      m_object[0] = obj;
      if (obj == null) ObjectState = new ObjectState(true, 0);
      else
      {
        if (EntityKey == null) CreateEntityKey();
        ObjectState = new ObjectState(true, 1);
      }
    }
    
    public SecObsStat(ValvaRia.Data.EF.SECOBSSTAT[] obj):base(false)
    {
      m_object = null;
      m_object = obj;
      if (obj == null) ObjectState = new ObjectState(true, 0);
      else ObjectState = new ObjectState(true, obj.Length);
    }
     
    public SecObsStat(Exception err):base(false)
    {
      m_object = null;
      m_object = new ValvaRia.Data.EF.SECOBSSTAT[1];
      m_object[0] = null;
      ObjectState = new ObjectState(err);
    }
  #endregion

  #region Public methods

  /// <summary>
    /// Gets all SecObsStat objects matching the criteria
    /// </summary>
    /// <param name="ent">The current object context</param>
    /// <param name="criteria">The search criteria</param>
    /// <param name="orderBy">What should the result be ordered by</param>
    /// <param name="skip">Skips n rows in the result</param>
    /// <param name="take">Get n rows maximum in the result</param>
    /// <returns>An array of objectdatabase which need not to be type of 'SecObsStat' objects</returns>
    /// <history>
    /// </history>
    public static ValvaRia.Data.EF.SECOBSSTAT[] SECOBSSTATS(ValvaRia.Data.EF.WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
    {
      if (string.IsNullOrEmpty(orderBy) && (skip > 0 || take != 0)) orderBy = "T0.OS_PK";
      string sql = "SELECT VALUE T0 FROM SECOBSSTAT AS T0 ";
      if (take < 0)
      {
        if (skip == take) skip = take = 0;
        else take *= -1;
      }
      if (!string.IsNullOrEmpty(criteria)) sql += "WHERE (" + criteria + ") ";
      if (!string.IsNullOrEmpty(orderBy)) sql += "ORDER BY " + orderBy;
      ObjectQuery<ValvaRia.Data.EF.SECOBSSTAT> query = new ObjectQuery<ValvaRia.Data.EF.SECOBSSTAT>(sql, ent, MergeOption);
      if (skip >= 0 && take > 0) return query.Skip(skip).Take(take).ToArray();
      else if (skip > 0) return query.Skip(skip).ToArray();
      else return query.ToArray();
    }

	  /// <summary>
    /// Tries to find an existing SecObsStat object based on the primarykey
    /// </summary>
    /// <param name="ent">The current object context</param>
    /// <param name="pk">The object primary key</param>
    /// <returns>An SecObsStat containing the requested details or NULL if not found</returns>
    /// <history>
    /// </history>
    public static ValvaRia.Data.EF.SECOBSSTAT FindByPK(ValvaRia.Data.EF.WCUSEREntities ent, Guid pk)
    {
      object row = null;
      if (ent.TryGetObjectByKey(new EntityKey("WCUSEREntities.SECOBSSTAT", "OS_PK", pk), out row)) return (ValvaRia.Data.EF.SECOBSSTAT)row;
      return null;
    }

    /// <summary>
    /// Returns the maximum sortorder
    /// </summary>
    /// <param name="ent">The current object context</param>
    /// <returns>The maximum sortorder</returns>
    /// <history>
    /// </history>
    public static int MaxSortOrder(ValvaRia.Data.EF.WCUSEREntities ent)
    {
      // Dette er ikke en god måde måde at finde det største sortorder på, da det første påvirker de 100 første 
      // rækker - måske billigere end at finde maximum 
      var res = new ObjectQuery<ValvaRia.Data.EF.SECOBSSTAT>("SELECT VALUE TOP(100) T0 FROM SECOBSSTAT AS T0 ORDER BY T0.OS_SortOrder DESC", ent, MergeOption.NoTracking);
      if (res.Count() == 0)
      {
        return ent.SECOBSSTAT.Count();
      }
      else 
      {
        return ent.SECOBSSTAT.Select(r => r.OS_SortOrder).Max().GetValueOrDefault();
      }
    }
    
    /// <summary>
    /// Counts the number of rows that match the search criteria
    /// </summary>
    /// <param name="ent">The current object context</param>
    /// <param name="criteria">The search criteria</param>
    /// <returns>The number of rows that match the search criteria</returns>
    /// <history>
    /// </history>
    public static int Count(ValvaRia.Data.EF.WCUSEREntities ent, string criteria)
    {
      string sql = "SELECT COUNT(SECOBSSTAT.OS_PK) FROM SECOBSSTAT WITH (NoLock) ";
      if (!string.IsNullOrEmpty(criteria)) sql += "WHERE (" + criteria + ") ";
      sql += "";
      ObjectQuery<int> query = new ObjectQuery<int>(sql, ent, MergeOption.NoTracking);
      return query.ToArray()[0];
    }
    	
  #endregion

  #region Cast methods

    public static SecObsStat Cast(ValvaRia.Data.EF.SECOBSSTAT obj)
    {
      return new SecObsStat(obj);
    }
    
  #endregion

  #region Overrides

    public override string ToString()
    {
      return Name;
    }
    
    public Type GetType()
    {
      return typeof(SecObsStat);
    }

    public override System.Reflection.PropertyInfo[] GetFieldProperties()
    {
      System.Reflection.PropertyInfo[] fi = typeof(ValvaRia.Data.EF.SECOBSSTAT).GetProperties();
      return fi.Where(r => r.Name.StartsWith("OS_")).ToArray();
    }

    private void CreateEntityKey()
    {
      EntityKey entityKey = new EntityKey();
      entityKey.EntityContainerName = typeof(ValvaRia.Data.EF.WCUSEREntities).Name.ToString();
      entityKey.EntitySetName = typeof(ValvaRia.Data.EF.SECOBSSTAT).Name;
      entityKey.EntityKeyValues = new EntityKeyMember[] { new EntityKeyMember("OS_PK", PrimaryKey) };
      EntityKey = entityKey;
    }

    /// <summary>
    /// Maps a field name, regardless of its casing, to the matching field name constant
    /// </summary>
    /// <param name="fieldName">The requested field name</param>
    /// <returns>The field name constant or the given name if none matches</returns>
    private static string ResolveFieldName(string fieldName)
    {
      foreach (FieldInfo field in typeof(SecObsStat).GetFields(BindingFlags.Public | BindingFlags.Static))
      {
        if (!field.IsLiteral || field.FieldType != typeof(string)) continue;
        string constant = (string)field.GetValue(null);
        if (string.Equals(constant, fieldName, StringComparison.OrdinalIgnoreCase)) return constant;
      }
      return fieldName;
    }
    
    internal override int MaxSortOrder(ObjectContext ent)
    {
      return MaxSortOrder((ValvaRia.Data.EF.WCUSEREntities)ent);
    }

  #endregion
  }

  #endregion

}
