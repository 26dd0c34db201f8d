/*
 * Wraps one inspection record of the LSINSP entity as a business object and adds the static
 * queries that load, count and look up such records. Each instance keeps its entity in the array
 * m_object, and almost every property and indexer reads or writes only element 0. The static
 * helpers query a WCUSEREntities context directly, with query text or LINQ. The instance methods
 * reach related records through the base-class delegates OnSelectCallBack, OnNewCallBack and
 * OnFindCallBack, and return null when the delegate they need is not set. Field access by number
 * and by name goes through two indexers whose field lists follow the column-name constants in the
 * same order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Data.Entity.Core.EntityClient;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Reflection;
using TORLATIX.ValvaRia.Data.EF;
using static TORLATIX.ValvaRia.Data.ValvaRiaData;
using static TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES;

using System.Data.Entity;
using System.Data.Entity.Core;
namespace TORLATIX.ValvaRia.Business
{
 [global::System.Serializable()]
 [System.ComponentModel.DefaultPropertyAttribute("Name")]
 [DataContract]
 public sealed partial class LsInspection : BaseObjects 
   {
	/// <summary>
	/// Name of this business type. FieldLabel also scans it, so a name lookup with this text
	/// matches it, finds no indexer case and throws.
	/// </summary>
	public const string OBJECT_NAME = "LsInspection";
	/// <summary>
	/// Table name used in the FROM clause of NavigatorShortList and, with TABLE_POSTFIX appended,
	/// as the TABLE_NAME value of each navigator row.
	/// </summary>
	public const string TABLE_NAME           = "LSINSP";
	/// <summary>
	/// One constant per LSINSP column. The string indexer switches on these exact texts after
	/// FieldLabel has mapped a name given in any letter case onto one of them. Renaming a constant
	/// without changing its case label breaks that lookup; CreateEntityKey and FindByPK use INS_PK
	/// as the key member name.
	/// </summary>
	public const string INS_PK               = "INS_PK";
	public const string INS_LATERALSECTION_FK = "INS_LateralSection_FK";
	public const string INS_JOB_FK           = "INS_Job_FK";
	public const string INS_KEY              = "INS_Key";
	public const string INS_TYPE             = "INS_Type";
	public const string INS_STANDARD         = "INS_Standard";
	public const string INS_STANDARDVERSION  = "INS_StandardVersion";
	public const string INS_ORIGSTANDARD     = "INS_OrigStandard";
	public const string INS_CATALOG_REF      = "INS_Catalog_REF";
	public const string INS_TEMPLATE_REF     = "INS_Template_REF";
	public const string INS_VARIANT_REF      = "INS_Variant_REF";
	public const string INS_STARTDATE        = "INS_StartDate";
	public const string INS_STARTTIME        = "INS_StartTime";
	public const string INS_ENDDATE          = "INS_EndDate";
	public const string INS_ENDTIME          = "INS_EndTime";
	public const string INS_STATE            = "INS_State";
	public const string INS_PROCESSINGSTATE  = "INS_ProcessingState";
	public const string INS_PROCESSINGMEMO   = "INS_ProcessingMemo";
	public const string INS_OPERATING        = "INS_Operating";
	public const string INS_ABORTREASON      = "INS_AbortReason";
	public const string INS_CERTIFICATE      = "INS_Certificate";
	public const string INS_INSPECTIONDIR    = "INS_InspectionDir";
	public const string INS_STARTOBJECT_REF  = "INS_StartObject_REF";
	public const string INS_ENDOBJECT_REF    = "INS_EndObject_REF";
	public const string INS_INSPECTEDLENGTH  = "INS_InspectedLength";
	public const string INS_METHOD           = "INS_Method";
	public const string INS_PURPOSE          = "INS_Purpose";
	public const string INS_DRAINAGE         = "INS_Drainage";
	public const string INS_OPERATOR_REF     = "INS_Operator_REF";
	public const string INS_PRESENT_REF      = "INS_Present_REF";
	public const string INS_EQUIPMENT_REF    = "INS_Equipment_REF";
	public const string INS_CAMERA_REF       = "INS_Camera_REF";
	public const string INS_CAMERAPRESET     = "INS_CameraPreset";
	public const string INS_WEATHER          = "INS_Weather";
	public const string INS_TEMPERATURE      = "INS_Temperature";
	public const string INS_ATMOSPHERE       = "INS_Atmosphere";
	public const string INS_EVALTYPE         = "INS_EvalType";
	public const string INS_EVALDATE         = "INS_EvalDate";
	public const string INS_CLEANED          = "INS_Cleaned";
	public const string INS_CLEANEDMETHOD    = "INS_CleanedMethod";
	public const string INS_CLEANEDDATE      = "INS_CleanedDate";
	public const string INS_FLUSHED          = "INS_Flushed";
	public const string INS_SUCKED           = "INS_Sucked";
	public const string INS_REHAB            = "INS_Rehab";
	public const string INS_REHABMETHOD      = "INS_RehabMethod";
	public const string INS_REHABDATE        = "INS_RehabDate";
	public const string INS_PRIORITY         = "INS_Priority";
	public const string INS_VERIFIED         = "INS_Verified";
	public const string INS_CONTROL          = "INS_Control";
	public const string INS_MATERIALORIGIN   = "INS_MaterialOrigin";
	public const string INS_SHAPEORIGIN      = "INS_ShapeOrigin";
	public const string INS_CONTRACTNUMBER   = "INS_ContractNumber";
	public const string INS_SHEETNUMBER      = "INS_SheetNumber";
	public const string INS_MAPNUMBER        = "INS_MapNumber";
	public const string INS_RAPPORTNUMBER    = "INS_RapportNumber";
	public const string INS_RAPPORTTYPE      = "INS_RapportType";
	public const string INS_DEMAND           = "INS_Demand";
	public const string INS_DEMANDDATE       = "INS_DemandDate";
	public const string INS_OBSERVER         = "INS_Observer";
	public const string INS_PRESSURE         = "INS_Pressure";
	public const string INS_RATE             = "INS_Rate";
	public const string INS_RATEMANUAL       = "INS_RateManual";
	public const string INS_RATETEXT         = "INS_RateText";
	public const string INS_RATEDATE         = "INS_RateDate";
	public const string INS_RATEVISA         = "INS_RateVisa";
	public const string INS_HIGHESTGRADE     = "INS_HighestGrade";
	public const string INS_STATDRAINAGE     = "INS_StatDrainage";
	public const string INS_STATWATERLEVEL   = "INS_StatWaterLevel";
	public const string INS_STATDEFECTLENGTH = "INS_StatDefectLength";
	public const string INS_STATDEFECTDENSITY = "INS_StatDefectDensity";
	public const string INS_STATSTATEPOINTS  = "INS_StatStatePoints";
	public const string INS_STATHYDRAULICCOEFF = "INS_StatHydraulicCoeff";
	public const string INS_STATDRAINCOEFF   = "INS_StatDrainCoeff";
	public const string INS_STATWATERCOEFF   = "INS_StatWaterCoeff";
	public const string INS_STATCONSTRTYPE   = "INS_StatConstrType";
	public const string INS_STATYEARBUILTCOEFF = "INS_StatYearBuiltCoeff";
	public const string INS_STATOVERLAPCOEFF = "INS_StatOverlapCoeff";
	public const string INS_PHOTOMEDIA       = "INS_PhotoMedia";
	public const string INS_PHOTOREF         = "INS_PhotoRef";
	public const string INS_VIDEOMEDIA       = "INS_VideoMedia";
	public const string INS_VIDEOREF         = "INS_VideoRef";
	public const string INS_VIDEOTYPE        = "INS_VideoType";
	public const string INS_ISIMPERIAL       = "INS_IsImperial";
	public const string INS_RADIALREF        = "INS_RadialRef";
	public const string INS_AXIALREF         = "INS_AxialRef";
	public const string INS_REVERSESETUP     = "INS_ReverseSetup";
	public const string INS_MEMO             = "INS_Memo";
	public const string INS_SOFTWARENAME     = "INS_SoftwareName";
	public const string INS_SOFTWAREVERSION  = "INS_SoftwareVersion";
	public const string INS_ENDOBJECT        = "INS_EndObject";
	public const string INS_ENDOBJECTTYPE    = "INS_EndObjectType";
	public const string INS_FOREIGN_REF      = "INS_Foreign_REF";
	public const string INS_IMPEXPCTRL       = "INS_ImpExpCtrl";
	public const string INS_SORTORDER        = "INS_SortOrder";
	public const string INS_SYSDATA          = "INS_SysData";
	public const string INS_DELETED          = "INS_Deleted";
	public const string INS_TIMESTAMP        = "INS_TimeStamp";
	/// <summary>
	/// The two V_INS_ flags are the last fields: numbers 98 and 99 in the numeric indexer.
	/// GetFieldProperties leaves them out because their names do not start with "INS_", and both
	/// indexers unbox them as plain bool rather than bool?.
	/// </summary>
	public const string V_INS_ABANDONED      = "V_INS_Abandoned";
	public const string V_INS_COMPLETED      = "V_INS_Completed";
	/// <summary>
	/// Holds the wrapped entity or entities. Most constructors create a one-element array, while
	/// the array constructor and the DataSet setter can put in any length. Data, PrimaryKey and the
	/// other accessors look only at index 0, so further elements are reached through DataSet or
	/// Object alone.
	/// </summary>
	private   LSINSP[]      m_object            = null;
	/// <summary>
	/// Ready-made ORDER BY fragments for queries that alias the inspection table as T0. LSINSPS
	/// falls back to Default when it pages without an explicit order.
	/// </summary>
	public static class SortOrderBy
	  {
	    public const string Default  = "T0.INS_SortOrder";
		public const string NameType = "T0.INS_Key, T0.INS_Type";
		public const string TypeName = "T0.INS_Type, T0.INS_Key"; 
	  }
	/// <summary>
	/// Creates a new, unsaved inspection. It gets a fresh primary key, the given key, type and
	/// start date, an inspected length of 0 and upstream as the inspection direction. A call with
	/// no arguments resolves to the parameterless constructor further down, not to this one,
	/// because C# prefers the overload that needs no default values filled in.
	/// </summary>
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public LsInspection(
	        string key = "New Inspection",
			string type = "UKN",
			DateTime? date = null
			) : base(true)
	   {
	    m_object     = null;
	    m_object     = new LSINSP[1];
	    m_object[0]  = new LSINSP();
	    // The primary key has to be set before CreateEntityKey runs, because that method reads
	    // PrimaryKey to build the key value. With the order reversed, the entity key would carry
	    // Guid.Empty.
	    m_object[0].INS_PK = Guid.NewGuid();
		m_object[0].INS_Key = key;
		m_object[0].INS_Type = type;
		m_object[0].INS_InspectedLength   = 0;
		// Stored as the int value of the enum member; the other direction values live in
		// INS.INSDIR.
		m_object[0].INS_InspectionDir = (int)INS.INSDIR.UPSTREAM;
		m_object[0].INS_StartDate = date;
		this.CreateEntityKey();
		// The second argument follows the number of held records: the other constructors pass 0
		// for a null entity and the array length for an array.
		ObjectState = new ObjectState(true,1);
	   }

	/// <summary>
	/// Finds the first inspection that matches key, type and start date. An empty key or type and a
	/// null date each act as a wildcard, and key and type match without regard to letter case.
	/// Objects already tracked by the context are checked first, so unsaved additions and edits are
	/// found before the database is queried. With all three filters empty, the first tracked LSINSP
	/// is returned, or else the first database row.
	/// </summary>
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public static LSINSP FindByKeyAndTypeAndDate(WCUSEREntities ent, string key, string type, DateTime? date)
	  {
	   // SEARCH IN THE ENTITY OBJECT MANAGER FIRST
	   IEnumerable<ObjectStateEntry> ose = from r in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted)
	                                       where r.Entity.GetType().Equals(typeof(LSINSP))
	                                       select r;
	   // Only the first tracked match is looked at. If that entry is marked Deleted the method
	   // returns null at once and skips the database query, so a record deleted in the context but
	   // still stored is not returned. Tracked entries of other entity types were already filtered
	   // out by the type check in the query above.
	   foreach (ObjectStateEntry o in ose)
	     {
	      LSINSP obj = (LSINSP)o.Entity;
		  if(((string.IsNullOrEmpty(key)) || key.Equals(obj.INS_Key,StringComparison.OrdinalIgnoreCase)) &&
		     ((string.IsNullOrEmpty(type)) || type.Equals(obj.INS_Type,StringComparison.OrdinalIgnoreCase)) &&
		    (date == null || date == obj.INS_StartDate)
		    )
		    {
		     if(o.State == EntityState.Deleted) return null;
		     else return obj;
		    }
	     }
	   // NOW SEARCH IN DATABASE
	   return ent.LSINSP.FirstOrDefault(r => (string.IsNullOrEmpty(key)  || key.Equals(r.INS_Key,StringComparison.OrdinalIgnoreCase))
	                                      && (string.IsNullOrEmpty(type) || type.Equals(r.INS_Type,StringComparison.OrdinalIgnoreCase))
	                                      && (date == null || date == r.INS_StartDate)
	                                      );
      }
	/// <summary>
	/// Same two-stage search as FindByKeyAndTypeAndDate, but limited to one lateral section. The
	/// section key is compared exactly, and key, type and date keep their wildcard rules. Example:
	/// lateralSection G, key "" and type "UKN" return the first inspection of G whose type is "UKN"
	/// in any letter case, whatever its key or date.
	/// </summary>
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public static LSINSP FindByLateralAndKeyAndTypeAndDate(WCUSEREntities ent, Guid lateralSection, string key, string type, DateTime? date)
	  {
	   // SEARCH IN THE ENTITY OBJECT MANAGER FIRST
	   IEnumerable<ObjectStateEntry> ose = from r in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted)
	                                       where r.Entity.GetType().Equals(typeof(LSINSP))
	                                       select r;
	   foreach (ObjectStateEntry o in ose)
	     {
	      LSINSP obj = (LSINSP)o.Entity;
		  // The lateral-section test comes first in the condition, so tracked inspections of other
		  // sections never count as a match, not even as a deleted one that would end the search
		  // with null.
		  if(obj.INS_LateralSection_FK == lateralSection &&
		    ((string.IsNullOrEmpty(key)) || key.Equals(obj.INS_Key,StringComparison.OrdinalIgnoreCase)) &&
		     ((string.IsNullOrEmpty(type)) || type.Equals(obj.INS_Type,StringComparison.OrdinalIgnoreCase)) &&
		    (date == null || date == obj.INS_StartDate)
		    )
		    {
		     if(o.State == EntityState.Deleted) return null;
		     else return obj;
		    }
	     }
	   // NOW SEARCH IN DATABASE
	   return ent.LSINSP.FirstOrDefault(r => (r.INS_LateralSection_FK == lateralSection) 
	                                      && (string.IsNullOrEmpty(key)  || key.Equals(r.INS_Key,StringComparison.OrdinalIgnoreCase))
	                                      && (string.IsNullOrEmpty(type) || type.Equals(r.INS_Type,StringComparison.OrdinalIgnoreCase))
	                                      && (date == null || date == r.INS_StartDate)
	                                     );
      }
	/// <summary>
	/// Removes an inspection by passing every argument, options included, unchanged to the base
	/// DeleteUndo, whose ObjectState is returned. The undo point, user and workstation are used
	/// only by that base method.
	/// </summary>
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint,  string user, string workstation, int options)
	   {
        if((options & 1) > 0)
	      {
	      }
	    return DeleteUndo(ent,obj,undoPoint,user,workstation,options);
	   }
	/// <summary>
	/// Builds the rows for a navigator list of inspections. Each row holds the primary key, a table
	/// name, a table-type code and five display columns, plus a child count and parent columns. The
	/// caller's criteria are ANDed into the WHERE clause, sort order always comes first in ORDER
	/// BY, and skip and take page the result as in LSINSPS. The criteria and orderBy text is put
	/// into the query as it is, so it has to be valid in this query's dialect and may use the alias
	/// T0.
	/// </summary>
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public static NavigatorObjects[] NavigatorShortList(
	      WCUSEREntities ent,
	      string criteria, 
	      string orderBy,
	      int skip,
	      int take
	      )
	  {
	   var sql = "";
	   // COL1 to COL3 are type, standard and start date. COL4 is always an empty string, and COL5
	   // is the memo cut to 25 characters, or NULL when the memo is NULL or has zero length.
	   // CHILDREN comes from LINK_OUT, which gathers inspection foreign keys from the observation,
	   // statistics, INSPECTION and INSPREVITEMS tables and counts them per inspection. The outer
	   // join leaves it NULL for inspections without such rows. The OUTER APPLY blocks compute,
	   // per row, the largest object-usage reference of the lateral section and the first survey
	   // term ranked by SIndex.
	   sql += @"SELECT T0.INS_PK AS PK," + TABLE_NAME + TABLE_POSTFIX + " AS TABLE_NAME," + ((int)INS.ORG.INSPECTION).ToString() + @" AS TABLE_TYPE,
	                   T0.INS_Type AS COL1,
                       T0.INS_Standard AS COL2, 
					   T0.INS_StartDate AS COL3, 
					   '' AS COL4," + @"
					   CASE 
					   WHEN (T0.INS_Memo is NULL)		 THEN convert(varchar(25),NULL)
					   WHEN (datalength(T0.INS_Memo)=0)  THEN convert(varchar(25),NULL)
					   ELSE convert(varchar(25),T0.INS_Memo)
					   END AS COL5," + @"
	                   LINK_OUT.LinkCount as CHILDREN," + @"
					   LINK_IN.TABLE_NAME as PARENT_TABLE,
					   LINK_IN.PK as PARENT_FK
		        FROM  " + TABLE_NAME + @" T0
			    LEFT OUTER JOIN (
				   select COUNT(*) LinkCount, tbl.PARENT_FK from (
				   select LsInspectionObsInspection.OBS_Inspection_FK as PARENT_FK FROM LSOBS LsInspectionObsInspection
				   UNION
				   select LsInspectionStatInspection.STA_Inspection_FK FROM LSSTAT LsInspectionStatInspection
				   UNION
				   select LsInspectionJobAttributsInspection.INSP_Reference_FK FROM INSPECTION LsInspectionJobAttributsInspection
				   UNION
				   select LsInspectionInspRevitemsInspection.IR_CONDSCENE_FK FROM INSPREVITEMS LsInspectionInspRevitemsInspection
				 ) tbl where tbl.PARENT_FK is NOT NULL group by tbl.PARENT_FK
				) LINK_OUT on T0.INS_PK = LINK_OUT.PARENT_FK" + @"
                LEFT JOIN LATERALSECTION ON LATERALSECTION.LAT_PK=T0.INS_LateralSection_FK
                LEFT JOIN (
                            SELECT JOB_PK,JOB_LoggingAt_REF FROM NODE JOIN JOB ON NODE.NODE_PK=JOB.JOB_LoggingAt_REF
                            UNION
                            SELECT JOB_PK,JOB_Sector_REF FROM SECTOR JOIN JOB ON SECTOR.SEC_PK=JOB.JOB_Sector_REF
                )tblJOB ON tblJOB.JOB_PK = T0.INS_Job_FK
                OUTER APPLY (select ISNULL(max(SD.LAT_ObjectUsage_REF),CAST(0x00 AS UNIQUEIDENTIFIER)) as OUSG_FK
                             from LATERALSECTION SD    LEFT JOIN
                                  CATALOG RC        ON (RC.CAT_PK = SD.LAT_SectionCat_REF)     LEFT JOIN
                                  TEMPLATE RT     ON (RT.TPL_PK = SD.LAT_SectionTpl_REF)     LEFT JOIN
                                  CATALOG DC1       ON (DC1.CAT_PK = SD.LAT_DefectCat1_REF)    LEFT JOIN  
                                  TEMPLATE DT1    ON (DT1.TPL_PK = SD.LAT_DefectTpl1_REF)    LEFT JOIN  
                                  CATALOG DC2       ON (DC2.CAT_PK = SD.LAT_DefectCat2_REF)    LEFT JOIN  
                                  TEMPLATE DT2    ON (DT2.TPL_PK = SD.LAT_DefectTpl2_REF)    LEFT JOIN
                                  OBJECTUSAGE OU        ON OU.OUSG_PK = SD.LAT_ObjectUsage_REF WHERE SD.LAT_PK=T0.INS_LateralSection_FK group by SD.LAT_PK) OUSGTBL
				OUTER APPLY (Select ss2.SCT_Term As term1 from (
														select ss1.PARENT_FK,ss1.SCT_Term,row_number() OVER (PARTITION BY ss1.PARENT_FK ORDER BY ss1.SIndex) as Indexer 
														from (
														SELECT LAT_PK as PARENT_FK, case when SURVEYDATAFILE.SCT_Term = '' then SURVEYDATAFILE.SCT_Sect1 else SURVEYDATAFILE.SCT_Term end AS SCT_Term, 0 as SIndex
														FROM SURVEYDATAFILE LEFT JOIN LATERALSECTION ON SURVEYDATAFILE.SCT_Sect1 = LATERALSECTION.LAT_SectNo WHERE LAT_PK=T0.INS_LateralSection_FK  AND SCT_Terms = 1 UNION
														SELECT SEC_PK as PARENT_FK, case when SURVEYDATAFILE.SCT_Term = '' then SURVEYDATAFILE.SCT_Sect1 else SURVEYDATAFILE.SCT_Term end AS SCT_Term, 1 as SIndex
														FROM  SECTOR JOIN JOB ON JOB.JOB_Sector_REF=SECTOR.SEC_PK JOIN  JOBTERMSET ON JOBTERMSET.JOTS_Job_FK=JOB.JOB_PK JOIN SURVEYDATAFILE ON SURVEYDATAFILE.SCT_TermsET_REF=JOBTERMSET.JOTS_ProjectTermSet_REF and SURVEYDATAFILE.SCT_Sect1=SECTOR.SEC_SectNo WHERE LAT_PK=T0.INS_LateralSection_FK AND SCT_Terms = 1 UNION
														SELECT NODE_PK as PARENT_FK, case when SURVEYDATAFILE.SCT_Term = '' then SURVEYDATAFILE.SCT_Sect1 else SURVEYDATAFILE.SCT_Term end AS SCT_Term, 1 as SIndex
														FROM NODE JOIN JOB ON JOB.JOB_LoggingAt_REF=NODE.NODE_PK JOIN  JOBTERMSET ON JOBTERMSET.JOTS_Job_FK=JOB.JOB_PK JOIN SURVEYDATAFILE ON SURVEYDATAFILE.SCT_TermsET_REF=JOBTERMSET.JOTS_ProjectTermSet_REF and SURVEYDATAFILE.SCT_Sect1=NODE.NOD_SectNo WHERE LAT_PK=T0.INS_LateralSection_FK  AND SCT_Terms = 1 UNION
														SELECT LAT_PK as PARENT_FK, case when SURVEYDATAFILE.SCT_Term = '' then SURVEYDATAFILE.SCT_Sect1 else SURVEYDATAFILE.SCT_Term end AS SCT_Term,2 as SIndex
														FROM SURVEYDATAFILE LEFT JOIN LATERALSECTION ON SURVEYDATAFILE.SCT_Sect2 = LATERALSECTION.LAT_SectNo WHERE LAT_PK=T0.INS_LateralSection_FK  AND SCT_Terms = 1 UNION
														SELECT SEC_PK as PARENT_FK, case when SURVEYDATAFILE.SCT_Term = '' then SURVEYDATAFILE.SCT_Sect1 else SURVEYDATAFILE.SCT_Term end AS SCT_Term, 3 as SIndex
														FROM  SECTOR JOIN JOB ON JOB.JOB_Sector_REF=SECTOR.SEC_PK JOIN  JOBTERMSET ON JOBTERMSET.JOTS_Job_FK=JOB.JOB_PK JOIN SURVEYDATAFILE ON SURVEYDATAFILE.SCT_TermsET_REF=JOBTERMSET.JOTS_ProjectTermSet_REF and SURVEYDATAFILE.SCT_Sect2=SECTOR.SEC_SectNo WHERE LAT_PK=T0.INS_LateralSection_FK AND SCT_Terms = 1 UNION
														SELECT NODE_PK as PARENT_FK, case when SURVEYDATAFILE.SCT_Term = '' then SURVEYDATAFILE.SCT_Sect1 else SURVEYDATAFILE.SCT_Term end AS SCT_Term, 3 as SIndex
														FROM NODE JOIN JOB ON JOB.JOB_LoggingAt_REF=NODE.NODE_PK JOIN  JOBTERMSET ON JOBTERMSET.JOTS_Job_FK=JOB.JOB_PK JOIN SURVEYDATAFILE ON SURVEYDATAFILE.SCT_TermsET_REF=JOBTERMSET.JOTS_ProjectTermSet_REF and SURVEYDATAFILE.SCT_Sect2=NODE.NOD_SectNo WHERE LAT_PK=T0.INS_LateralSection_FK  AND SCT_Terms = 1
														) ss1
													) ss2 where Indexer = 1) SIMARES
                WHERE (LATERALSECTION.DELETED IS NULL)";
	   // Criteria are wrapped in parentheses so that an OR inside them cannot escape the AND with
	   // the deleted-section filter. Example: criteria "T0.INS_Type='CCTV' OR T0.INS_Type='UKN'"
	   // becomes "... WHERE (LATERALSECTION.DELETED IS NULL) AND (T0.INS_Type='CCTV' OR
	   // T0.INS_Type='UKN')".
	   if(!string.IsNullOrEmpty(criteria)) sql += " AND (" + criteria + ")";
	   // INS_SORTORDER always sorts first, so a caller's orderBy only breaks ties between equal
	   // sort orders. It is added after a comma and has to be a bare column list without its own
	   // ORDER BY.
	   sql += @" ORDER BY T0.INS_SORTORDER";
	   if(!string.IsNullOrEmpty(orderBy)) sql += "," + orderBy;
	   IQueryable<DbDataRecord> dbDataRec;
	   // Paging rules, traced: skip 20 and take 10 return rows 21 to 30. Skip 5 and take 0 return
	   // every row from the sixth on. Any negative or zero take with a skip of 0 or less returns
	   // all rows. Skip and take are already int, so the Convert calls leave the values unchanged.
	   if(skip >= 0 && take > 0) dbDataRec = new ObjectQuery<DbDataRecord>(sql,ent,MergeOption).Skip(System.Convert.ToInt32(skip)).Take(System.Convert.ToInt32(take));
	   else if(skip > 0) dbDataRec = new ObjectQuery<DbDataRecord>(sql,ent,MergeOption).Skip(System.Convert.ToInt32(skip));
	   else dbDataRec = new ObjectQuery<DbDataRecord>(sql,ent,MergeOption);
	   // The records run through the ToNavigatorObjects extension, which maps the aliased columns
	   // onto NavigatorObjects, and the result is taken as an array.
	   return dbDataRec.ToNavigatorObjects().ToArray();
	  }
	/// <summary>
	/// Loads full LSINSP entities through LSINSPS, with the same criteria, order and paging rules,
	/// and projects each one onto a tree node. Value and Display come from the entity, the node
	/// type is INS_Type and the parent is the lateral-section key, so inspections hang under their
	/// lateral section in the tree.
	/// </summary>
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public static TreeViewObjects[] TreeViewShortList(
	      WCUSEREntities ent,
	      string criteria, 
	      string orderBy,
	      int skip,
	      int take
	      )
	  {
	   LSINSP[] data = LSINSPS(ent,criteria,orderBy,skip,take);
	   return (from r in data select new TreeViewObjects{Value = r.Value, Display = r.Display, _Type = r.INS_Type, Parent = r.INS_LateralSection_FK}).ToArray();
	  }
	// LIST OF CHILDREN
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public LSOBS[] LSOBS(
	      string criteria = null, 
	      string orderBy = null,
	      int skip = 0,
	      int take = 0
	      )
	   {
	    // Returns the observations of this inspection through OnSelectCallBack, or null when no
	    // callback is set. A filter on this inspection's primary key is always added. Example:
	    // criteria "X > 5" becomes "(X > 5) AND <observation table>.<inspection FK column>='<this
	    // PK>'"; with no criteria only the key filter is sent. Order and paging are passed on
	    // unchanged.
	    if(OnSelectCallBack != null)
	      {
		   if(!string.IsNullOrEmpty(criteria)) criteria = "(" + criteria + ") AND ";
		   criteria += LsObservation.TABLE_NAME + "." + LsObservation.OBS_INSPECTION_FK + "=" + "'" + this.PrimaryKey + "'";
		   return (LSOBS[])OnSelectCallBack(typeof(LsObservation),criteria,orderBy,skip,take);
		  }
		return null;	   
	   }
	/// <summary>
	/// Asks OnNewCallBack for a new observation at the given distance with the given operation
	/// code. seekFirst is passed on to the callback, and so is this inspection's key. After a valid
	/// object comes back, its inspection foreign key is set again here, so the link holds whatever
	/// the callback did. An invalid result is returned as it is, and null is returned when no
	/// callback is set.
	/// </summary>
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public LsObservation NewObservation(
	      decimal? distance = null,     // CAN BE NULL
		  string opCode = null, 
		  bool seekFirst = false
		  )
	   {
		if(OnNewCallBack != null)
		  {
		   LsObservation obj = (LsObservation)OnNewCallBack(typeof(LsObservation),"",distance,opCode,this.PrimaryKey,seekFirst);
		   if(BaseObjects.IsValid(obj))
		     {
		      obj.Data.OBS_Inspection_FK = this.PrimaryKey;
		     }
		   return obj;
		  }
		return null;
	   }
	/// <summary>
	/// Same pattern as LSOBS for the statistics children: the caller's criteria are wrapped in
	/// parentheses and ANDed with a filter on this inspection's primary key, and null is returned
	/// when no select callback is set.
	/// </summary>
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public LSSTAT[] LSSTATS(
	      string criteria = null, 
	      string orderBy = null,
	      int skip = 0,
	      int take = 0
	      )
	   {
	    if(OnSelectCallBack != null)
	      {
		   if(!string.IsNullOrEmpty(criteria)) criteria = "(" + criteria + ") AND ";
		   criteria += LsStatistics.TABLE_NAME + "." + LsStatistics.STA_INSPECTION_FK + "=" + "'" + this.PrimaryKey + "'";
		   return (LSSTAT[])OnSelectCallBack(typeof(LsStatistics),criteria,orderBy,skip,take);
		  }
		return null;	   
	   }
	/// <summary>
	/// Creates a statistics record of the given type through OnNewCallBack and then links it to
	/// this inspection by writing STA_Inspection_FK. Invalid results come back unchanged, and null
	/// is returned when no callback is set.
	/// </summary>
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public LsStatistics NewStatistics(
	      string type = "UKN", 
	      bool seekFirst = false
		  )
	   {
		if(OnNewCallBack != null)
		  {
		   LsStatistics obj = (LsStatistics)OnNewCallBack(typeof(LsStatistics),"",type,this.PrimaryKey,seekFirst);
		   if(BaseObjects.IsValid(obj))
		     {
		      obj.Data.STA_Inspection_FK = this.PrimaryKey;
		     }
		   return obj;
		  }
		return null;
	   }
	// PARENT OBJECTS
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public void SetJob(Job obj,bool copyData = false)
	     {
		  // Links the inspection to a job and does nothing at all when this object is itself
		  // invalid. An invalid or null job clears the job link. With copyData true, the job's
		  // defaults overwrite the inspection's dates, times, operator, equipment, camera,
		  // standard, purpose and type, even where the job's value is null. The catalog and
		  // template references are only overwritten when the job has one, so existing references
		  // stay if the job defines none.
		  if(BaseObjects.IsValid(this))
		    {
		     if(BaseObjects.IsValid(obj))
			   {
			    this.Data.INS_Job_FK = obj.PrimaryKey;
				if(copyData)
				   {
				    if(obj.Data.JOB_DefSectionCat_REF != null)
					   {
					    this.Data.INS_Catalog_REF = (Guid)obj.Data.JOB_DefSectionCat_REF;
					   }
			        if(obj.Data.JOB_DefSectionTpl_REF != null)
					   {
					    this.Data.INS_Template_REF = (Guid)obj.Data.JOB_DefSectionTpl_REF;
					   }
					this.Data.INS_EndDate         = obj.Data.JOB_EndDate;
		            this.Data.INS_EndTime         = obj.Data.JOB_EndTime;
		            this.Data.INS_Operator_REF    = obj.Data.JOB_Operator_REF;
		            this.Data.INS_Equipment_REF   = obj.Data.JOB_Equipment_REF;
		            this.Data.INS_Camera_REF      = obj.Data.JOB_Camera_REF;
		            this.Data.INS_Standard        = obj.Data.JOB_DefStandard;
		            this.Data.INS_Purpose         = obj.Data.JOB_Purpose;
		            // The job's execution date and time become the inspection's start date and
		            // time, while the job's end date and time become its end values.
		            this.Data.INS_StartDate       = obj.Data.JOB_ExecutionDate;
		            this.Data.INS_StartTime       = obj.Data.JOB_ExecutionTime;
		            this.Data.INS_Type            = obj.Data.JOB_Type;
				   }
			   }
			else
				{
		         this.Data.INS_Job_FK = null;
				}
			}
		 }
	/// <summary>
	/// Looks up the linked job through OnFindCallBack. It returns null when no callback is set,
	/// when this object is invalid, when no job key is stored, or when the job found carries a
	/// Deleted date, so soft-deleted jobs are treated as absent.
	/// </summary>
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public Job GetJob()
	     {
		  if(OnFindCallBack != null && BaseObjects.IsValid(this) && this.Data.INS_Job_FK != null)
		    {
		     BaseObjects obj = OnFindCallBack(typeof(Job),((Guid)this.Data.INS_Job_FK));
			 if(obj.Deleted == null) return (Job)obj;
			}
		  return null;
		 }
	/// <summary>
	/// Sets or clears the operator reference: a valid operator stores its primary key, any other
	/// argument stores null. Nothing happens while this object is invalid.
	/// </summary>
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public void SetOperator(_Operator obj)
	     {
		  if(BaseObjects.IsValid(this))
		    {
		     if(BaseObjects.IsValid(obj))
			   {
			    this.Data.INS_Operator_REF = obj.PrimaryKey;
			   }
			else
				{
		         this.Data.INS_Operator_REF = null;
				}
			}
		 }
	/// <summary>
	/// Resolves the operator reference through OnFindCallBack. It returns null for an unset
	/// reference, a missing callback, an invalid inspection or an operator whose Deleted date is
	/// set.
	/// </summary>
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public _Operator GetOperator()
	     {
		  if(OnFindCallBack != null && BaseObjects.IsValid(this))
		    {
			 if(this.Data.INS_Operator_REF != null)
			    {
		         BaseObjects obj = OnFindCallBack(typeof(_Operator),((Guid)this.Data.INS_Operator_REF));
			     if(obj.Deleted == null) return (_Operator)obj;
				}
			}
		  return null;
		 }
	/// <summary>
	/// Same as SetOperator but for the second person reference, INS_Present_REF. It also takes an
	/// _Operator, so both roles point into the same kind of record.
	/// </summary>
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public void SetPresent(_Operator obj)
	     {
		  if(BaseObjects.IsValid(this))
		    {
		     if(BaseObjects.IsValid(obj))
			   {
			    this.Data.INS_Present_REF = obj.PrimaryKey;
			   }
			else
				{
		         this.Data.INS_Present_REF = null;
				}
			}
		 }
	/// <summary>
	/// Resolves INS_Present_REF as an _Operator, with the same null cases as GetOperator.
	/// </summary>
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public _Operator GetPresent()
	     {
		  if(OnFindCallBack != null && BaseObjects.IsValid(this))
		    {
			 if(this.Data.INS_Present_REF != null)
			    {
		         BaseObjects obj = OnFindCallBack(typeof(_Operator),((Guid)this.Data.INS_Present_REF));
			     if(obj.Deleted == null) return (_Operator)obj;
				}
			}
		  return null;
		 }
	/// <summary>
	/// Stores the equipment's primary key, or null when the equipment is not valid. The camera
	/// reference is kept apart in SetCamera even though it also takes an Equipment.
	/// </summary>
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public void SetEquipment(Equipment obj)
	     {
		  if(BaseObjects.IsValid(this))
		    {
		     if(BaseObjects.IsValid(obj))
			   {
			    this.Data.INS_Equipment_REF = obj.PrimaryKey;
			   }
			else
				{
		         this.Data.INS_Equipment_REF = null;
				}
			}
		 }
	/// <summary>
	/// Resolves INS_Equipment_REF through OnFindCallBack. It returns null when the reference is
	/// empty, the callback is missing or the equipment is soft-deleted.
	/// </summary>
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public Equipment GetEquipment()
	     {
		  if(OnFindCallBack != null && BaseObjects.IsValid(this))
		    {
			 if(this.Data.INS_Equipment_REF != null)
			    {
		         BaseObjects obj = OnFindCallBack(typeof(Equipment),((Guid)this.Data.INS_Equipment_REF));
			     if(obj.Deleted == null) return (Equipment)obj;
				}
			}
		  return null;
		 }
	/// <summary>
	/// Stores a piece of equipment as the camera; an invalid argument clears INS_Camera_REF.
	/// </summary>
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public void SetCamera(Equipment obj)
	     {
		  if(BaseObjects.IsValid(this))
		    {
		     if(BaseObjects.IsValid(obj))
			   {
			    this.Data.INS_Camera_REF = obj.PrimaryKey;
			   }
			else
				{
		         this.Data.INS_Camera_REF = null;
				}
			}
		 }
	/// <summary>
	/// Resolves the camera reference as an Equipment, with the same null cases as GetEquipment.
	/// </summary>
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public Equipment GetCamera()
	     {
		  if(OnFindCallBack != null && BaseObjects.IsValid(this))
		    {
			 if(this.Data.INS_Camera_REF != null)
			    {
		         BaseObjects obj = OnFindCallBack(typeof(Equipment),((Guid)this.Data.INS_Camera_REF));
			     if(obj.Deleted == null) return (Equipment)obj;
				}
			}
		  return null;
		 }
	/// <summary>
	/// Stores a catalog key in INS_Catalog_REF; an invalid catalog clears it.
	/// </summary>
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public void SetCatalog(Catalog obj)
	     {
		  if(BaseObjects.IsValid(this))
		    {
		     if(BaseObjects.IsValid(obj))
			   {
			    this.Data.INS_Catalog_REF = obj.PrimaryKey;
			   }
			else
				{
		         this.Data.INS_Catalog_REF = null;
				}
			}
		 }
	/// <summary>
	/// Overload for a catalog directory entry. It writes the same INS_Catalog_REF field, so the
	/// stored key may belong to either a Catalog or a CatalogDir, while GetCatalog always asks the
	/// lookup for a Catalog.
	/// </summary>
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public void SetCatalog(CatalogDir obj)
	     {
		  if(BaseObjects.IsValid(this))
		    {
		     if(BaseObjects.IsValid(obj))
			   {
			    this.Data.INS_Catalog_REF = obj.PrimaryKey;
			   }
			else
				{
		         this.Data.INS_Catalog_REF = null;
				}
			}
		 }
	/// <summary>
	/// Returns the inspection's own catalog, or the default section catalog of its job when no
	/// catalog key is stored. The fallback applies only when the key is null. A stored key whose
	/// catalog turns out soft-deleted yields null and the job is not asked. A job lookup that does
	/// not give a valid job also yields null.
	/// </summary>
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public Catalog GetCatalog()
	     {
		  if(OnFindCallBack != null && BaseObjects.IsValid(this))
		    {
			 if(this.Data.INS_Catalog_REF != null)
			    {
		         BaseObjects obj = OnFindCallBack(typeof(Catalog),((Guid)this.Data.INS_Catalog_REF));
			     if(obj.Deleted == null) return (Catalog)obj;
				}
			 else if(this.Data.INS_Job_FK != null)
			    {
		         Job job = (Job)OnFindCallBack(typeof(Job),((Guid)this.Data.INS_Job_FK));
			     if(BaseObjects.IsValid(job)) return job.GetDefaultSectionCatalog();
				}
			}
		  return null;
		 }
	/// <summary>
	/// Stores a user template's key in INS_Template_REF, or clears it when the template is not
	/// valid.
	/// </summary>
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public void SetTemplate(UserTemplate obj)
	     {
		  if(BaseObjects.IsValid(this))
		    {
		     if(BaseObjects.IsValid(obj))
			   {
			    this.Data.INS_Template_REF = obj.PrimaryKey;
			   }
			else
				{
		         this.Data.INS_Template_REF = null;
				}
			}
		 }
	/// <summary>
	/// Overload for a system template; it shares INS_Template_REF with the user-template overload,
	/// so the last call wins.
	/// </summary>
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public void SetTemplate(SysTemplate obj)
	     {
		  if(BaseObjects.IsValid(this))
		    {
		     if(BaseObjects.IsValid(obj))
			   {
			    this.Data.INS_Template_REF = obj.PrimaryKey;
			   }
			else
				{
		         this.Data.INS_Template_REF = null;
				}
			}
		 }
	// LIST OF CHILDREN
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public PARTICIPANT[] PARTICIPANTS(
	      string criteria = null, 
	      string orderBy = null,
	      int skip = 0,
	      int take = 0
	      )
	   {
		// Delegates to the base participant listing, which handles the filtering by this record.
		return base.L_PARTICIPANTS(criteria,orderBy,skip,take);
	   }
	// SPECIAL METHODS - PARTICIPANTs
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public LsPX AddParticipantAs(Participant participant,string asType = "UKN")
	   {
		// Adds a participant under the given role type through the base implementation; "UKN" is
		// the default role.
		return base.L_AddParticipantAs(participant,asType);
	   }
	// LIST OF CHILDREN - DOCUMENTS
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public override DOCU[] DOCUMENTS(
	      string criteria = null, 
	      string orderBy = null,
	      int skip = 0,
	      int take = 0
	      )
	   {
		// Overrides only to pass through to the base document list with the same arguments.
		return base.DOCUMENTS(criteria,orderBy,skip,take);
	   }
	// SPECIAL METHODS - DOCUMENTS
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public override DocuX AddDocument(Docu obj, bool exclusive)
	   {
		// Passes the document and the exclusive flag unchanged to the base implementation.
		return base.AddDocument(obj,exclusive);
	   }
	// USER DEFINED FIELDS
	// CAPTION, DATATYPE, UDC_FK
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public LsUdf NewUdf(string caption = "New User Defined Field", string dataType = "UKN", LsUdc udc = null,bool seekFirst = false)
	   {
		 // Creates a user-defined field definition through OnNewCallBack. The optional class is
		 // passed by primary key, or null when it is missing or invalid, together with this type's
		 // NameGuid. After creation, the field's class and table-directory references are written
		 // again from the same values. NameGuid must resolve to a value, because the cast to Guid
		 // throws InvalidOperationException when it is null.
		 if(OnNewCallBack != null)
		   {
			Guid? udc_fk = null;
			if(BaseObjects.IsValid(udc)) udc_fk = udc.PrimaryKey;
			LsUdf obj = (LsUdf)OnNewCallBack(typeof(LsUdf),"",caption,dataType,udc_fk,NameGuid,seekFirst);
			if(BaseObjects.IsValid(obj))
			  {
			   obj.Data.UDF_Class_FK = udc_fk;
			   obj.Data.UDF_TableDir_REF = (Guid)NameGuid;
			  }
			return obj;
		   }
		 return null;
		}
	// LIST OF CHILDREN - UDVS
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public LSUDV[] UDVS(
	      string criteria = null, 
	      string orderBy = null,
	      int skip = 0,
	      int take = 0
	      )
	   {
        // Lists the user-defined values whose record reference equals this inspection's primary
        // key, with caller criteria wrapped and ANDed as in LSOBS. It returns null when no select
        // callback is set.
        if(OnSelectCallBack != null)
	      {
		   if(!string.IsNullOrEmpty(criteria)) criteria = "(" + criteria + ") AND ";
		   criteria += LsUdv.TABLE_NAME + "." + LsUdv.UDV_RECORD_REF + "=" + "'" + this.PrimaryKey + "'";
		   return (LSUDV[])OnSelectCallBack(typeof(LsUdv),criteria,orderBy,skip,take);
		  }
		return null;	   
	   }
	// SPECIAL METHOD - UDVS
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public LsUdv NewUdv(string value,LsUdf field, bool seekFirst = false)
	   {
	    // Creates a user-defined value for the given field on this record. field must not be null,
	    // because its PrimaryKey is read before the callback runs. After creation, UDV_Record_REF
	    // is set to this inspection's key whatever the callback filled in.
	    if(OnNewCallBack != null)
		  {
		   LsUdv obj = (LsUdv)OnNewCallBack(typeof(LsUdv),"",value,field.PrimaryKey,PrimaryKey,seekFirst);
		   if(BaseObjects.IsValid(obj))
		     {
		      obj.Data.UDV_Record_REF = PrimaryKey;
		     }
		   return obj;
		  }
		return null;
	   }
	// CLIP
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public LsObsMM GetInspectionClip()
	   {
	    // Finds the first multimedia entry attached to any observation of this inspection.
	    // Observations are fetched without an explicit order, so "first" follows whatever order
	    // the select callback uses. Each observation costs one more select call until one with
	    // media is found, and then its first media record is wrapped through OnNewCallBack. It
	    // returns null when no observation has media or no select callback is set.
	    if(OnSelectCallBack != null)
	      {
		   LSOBS[] obs = (LSOBS[])OnSelectCallBack(typeof(LsObservation),LsObservation.TABLE_NAME + "." + LsObservation.OBS_INSPECTION_FK + "=" + "'" + this.PrimaryKey + "'","",0,0);
		   string criteria = "";
		   foreach(var o in obs)
		     {
		      criteria = LsObsMM.TABLE_NAME +"."+ LsObsMM.OMM_OBSERVATION_FK + "=" + "'" + o.OBS_PK + "'";
		      LSOBSMM[] mms = (LSOBSMM[])OnSelectCallBack(typeof(LsObsMM),criteria,"",0,0); 
		      if(mms.Length > 0)
			    {
			     return (LsObsMM)OnNewCallBack(typeof(LsObsMM),mms[0]);
			    }
		     }
		  }
		return null;
	   }
	// LIST OF CHILDREN - MESSENGER
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public LSMES[] LSMESS(
	      string criteria = null, 
	      string orderBy = null,
	      int skip = 0,
	      int take = 0
	      )
	   {
	    // Lists the measurement records that point to this inspection through MES_Inspection_FK,
	    // with the same criteria wrapping and null result as LSOBS.
	    if(OnSelectCallBack != null)
	      {
		   if(!string.IsNullOrEmpty(criteria)) criteria = "(" + criteria + ") AND ";
		   criteria += LsMes.TABLE_NAME + "." + LsMes.MES_INSPECTION_FK + "=" + "'" + this.PrimaryKey + "'";
		   return (LSMES[])OnSelectCallBack(typeof(LsMes),criteria,orderBy,skip,take);
		  }
		return null;	   
	   }
	/// <summary>
	/// Creates a measurement with the given name, type and date through OnNewCallBack and links it
	/// to this inspection by writing MES_Inspection_FK afterwards. It returns null when no callback
	/// is set.
	/// </summary>
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public LsMes NewLsMes(
	      string name = "New Measurement",
		  string type = "UKN", 
		  DateTime? date = null,
		  bool seekFirst = false
		  )
	   {
		if(OnNewCallBack != null)
		  {
		   LsMes obj = (LsMes)OnNewCallBack(typeof(LsMes),"",name,type,date,this.PrimaryKey,seekFirst);
		   if(BaseObjects.IsValid(obj))
		     {
		      obj.Data.MES_Inspection_FK = this.PrimaryKey;
		     }
		   return obj;
		  }
		return null;
	   }
	// STANDARD PROPERTIES
	[DataMemberAttribute]
	public override string Name
	  {
	   // Always yields the entity type name "LSINSP", not anything stored in the record. The
	   // setter ignores the value. NameGuid, ToString and FieldLabel-based lookups build on this
	   // text.
	   [MethodImplAttribute(MethodImplOptions.NoInlining)]
       get
	    {
	     return typeof(LSINSP).Name;
	    }
	   [MethodImplAttribute(MethodImplOptions.NoInlining)]
       set
	    {
	    }
	  }
	/// <summary>
	/// Reflects over WCUSERGuid for a field named exactly as Name, i.e. "LSINSP", and parses that
	/// field's value as a Guid. It returns null when no such field exists. The reflection runs
	/// again on every read, and a value that is not a valid Guid string makes the Guid constructor
	/// throw FormatException.
	/// </summary>
	[DataMemberAttribute]
	public override Guid? NameGuid
	  {
	   [MethodImplAttribute(MethodImplOptions.NoInlining)]
       get
	    {
		 System.Reflection.FieldInfo fi = typeof(WCUSERGuid).GetField(Name); 
		 if(fi != null) return new Guid(fi.GetValue(typeof(WCUSERGuid)).ToString());
	     return null;
	    }
	   [MethodImplAttribute(MethodImplOptions.NoInlining)]
       set
	    {
	    }
	  }
	/// <summary>
	/// Reads the entity key from the wrapped entity. When the array or element 0 is missing, the
	/// exception is swallowed and the base class's key is returned. The setter writes into the
	/// entity in the same way and drops the value silently when there is no entity, which also
	/// affects CreateEntityKey.
	/// </summary>
	[DataMemberAttribute]
	[Browsable(false)]
	public override EntityKey EntityKey
	  {
	   [MethodImplAttribute(MethodImplOptions.NoInlining)]
       get
	    {
		 try
		   {
		    return m_object[0].EntityKey;
		   }
		 catch  {}
	     return base.EntityKey;
	    }
	   [MethodImplAttribute(MethodImplOptions.NoInlining)]
       set
	    {
		 try
		   {
		    m_object[0].EntityKey = value;
		   }
		 catch  {}
	    }
	  }
	/// <summary>
	/// Reports the tracking state of the wrapped entity, falling back to the base value when none
	/// is held. The setter is empty, so the state changes only through the object context.
	/// </summary>
	[DataMemberAttribute]
	[ReadOnly(true)]
	[Browsable(false)]
	public override EntityState EntityState
	  {
	   [MethodImplAttribute(MethodImplOptions.NoInlining)]
       get
	    {
		 try
		   {
		    return m_object[0].EntityState;
		   }
		 catch  {}
	     return base.EntityState;
	    }
	   [MethodImplAttribute(MethodImplOptions.NoInlining)]
       set
	    {
	    }
	  }
	/// <summary>
	/// Exposes the entity array as object[] through array covariance. It is the same array
	/// instance, not a copy, so writes through it affect this object. The setter is ignored.
	/// </summary>
	[Browsable(false)]
	public override object[] Object
	  {
	   [MethodImplAttribute(MethodImplOptions.NoInlining)]
       get
	    {
	     return m_object;
	    }
	   [MethodImplAttribute(MethodImplOptions.NoInlining)]
       set
	    {
	    }
	  }
	/// <summary>
	/// The wrapped entity itself. It reads as null when the array is missing or empty, because the
	/// index exception is caught. Setting replaces element 0 only when an array exists, and
	/// assigning to an empty array is swallowed silently.
	/// </summary>
	[DataMemberAttribute]
	public LSINSP Data
	   {
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		get 
		    {
		     try
		       {
		        if(m_object != null) return m_object[0];
			   }
		     catch {} 
		     return null; 
		    }
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		set
		    {
		     try
		       {
		        if(m_object != null) m_object[0] = value;
		       }
		     catch {}
		    }
		}
	/// <summary>
	/// Direct access to the whole backing array. Assigning a new array changes what Data,
	/// PrimaryKey and the indexers read from then on.
	/// </summary>
	[DataMemberAttribute]
	public LSINSP[] DataSet
	   {
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
        get { return m_object; }
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
        set { m_object = value; }
		}
	/// <summary>
	/// Returns INS_PK, or Guid.Empty when no entity is held. Setting a key also rebuilds the entity
	/// key, so EntityKey and INS_PK stay in step.
	/// </summary>
	[DataMemberAttribute]
	public override Guid PrimaryKey
	    {
		 [MethodImplAttribute(MethodImplOptions.NoInlining)]
		 get 
		    {
		     try
		        {
			     return (Guid)(m_object[0].INS_PK);
			    }
		     catch {}
		     return Guid.Empty;
		    }
	     [MethodImplAttribute(MethodImplOptions.NoInlining)]
	     set
	        {
		     try
		        {
		         m_object[0].INS_PK = value;
				 CreateEntityKey();
		        }
		     catch {}
		    }
		}
	/// <summary>
	/// Returns 0 when INS_SortOrder is null, because the cast of a null int? throws
	/// InvalidOperationException and the catch returns 0, and also when no entity is held. The
	/// setter has no guard and throws when the array is empty or null.
	/// </summary>
	[DataMemberAttribute]
	public override int SortOrder		
	    {
		 [MethodImplAttribute(MethodImplOptions.NoInlining)]
		 get
		    {
		     try
		        {
			     return (int)(m_object[0].INS_SortOrder);
			    }
		     catch(Exception) { return 0; }
		    }
	     [MethodImplAttribute(MethodImplOptions.NoInlining)]
	     set
	        {
	         m_object[0].INS_SortOrder = value;
		    }
		}
	/// <summary>
	/// A null INS_SysData makes the decimal cast throw, and the catch turns that back into null.
	/// Callers therefore see the stored value, or null both for an empty field and for a missing
	/// entity. The setter has no guard.
	/// </summary>
	[DataMemberAttribute]
	public override decimal? SysData
	    {
		 [MethodImplAttribute(MethodImplOptions.NoInlining)]
		 get
		    {
		     try
		        {
				 decimal? sd = m_object[0].INS_SysData;
			     return (decimal)sd;
			    }
		     catch(Exception) { decimal? sd = null; return sd; }
		    }
	     [MethodImplAttribute(MethodImplOptions.NoInlining)]
	     set
	        {
	         m_object[0].INS_SysData = value;
		    }
	    }
	/// <summary>
	/// Soft-delete date of the record; null means not deleted and is also returned when no entity
	/// is held. The Get* lookups above use a non-null value here to treat a record as absent.
	/// </summary>
	[DataMemberAttribute]
	public override DateTime? Deleted
		{
		 [MethodImplAttribute(MethodImplOptions.NoInlining)]
		 get
		    {
		     try
		       {
		        return m_object[0].INS_Deleted;
			   }
		     catch {} 
		     DateTime? d = null;
		     return d; 
		    }
	     [MethodImplAttribute(MethodImplOptions.NoInlining)]
	     set
	        {
		     try
		       {
		        m_object[0].INS_Deleted = value;
		       }
		     catch {}
		    }
		}
	/// <summary>
	/// True only when an entity is held and the base Insertable flag is false, so a newly built,
	/// not yet stored record does not count as found. The setter forwards to the base property, and
	/// the getter never reads that value back.
	/// </summary>
	[DataMemberAttribute]
	public override bool Found
	    {
		 [MethodImplAttribute(MethodImplOptions.NoInlining)]
		 get
		    {
	         return this.Data != null && Insertable == false; 
		    }
	     [MethodImplAttribute(MethodImplOptions.NoInlining)]
	     set
	        {
		     base.Found = value;
		    }
		}
	/// <summary>
	/// Row timestamp of the record, or null when no entity is held; failed writes are ignored.
	/// </summary>
	[DataMemberAttribute]
	public override DateTime? TimeStamp
		{
		 [MethodImplAttribute(MethodImplOptions.NoInlining)]
		 get
		    {
		     try
		       {
		        return m_object[0].INS_TimeStamp;
			   }
		     catch {} 
		     DateTime? d = null;
		     return d; 
		    }
	     [MethodImplAttribute(MethodImplOptions.NoInlining)]
	     set
	        {
		     try
		       {
		        m_object[0].INS_TimeStamp = value;
		       }
		     catch {}
		    }
		}
	/// <summary>
	/// Field access by 1-based position, in the same order as the column constants: 1 is INS_PK, 4
	/// is INS_Key, 99 is V_INS_Completed. Any other number, 0 included, throws. The getter has no
	/// guard, so an empty or null backing array surfaces as an index or null-reference exception.
	/// </summary>
	public override object this[int fieldNo]
	    {
		 [MethodImplAttribute(MethodImplOptions.NoInlining)]
		 get
		    {
		     switch(fieldNo)
		       {
			   case 1  : return m_object[0].INS_PK;
			   case 2  : return m_object[0].INS_LateralSection_FK;
			   case 3  : return m_object[0].INS_Job_FK;
			   case 4  : return m_object[0].INS_Key;
			   case 5  : return m_object[0].INS_Type;
			   case 6  : return m_object[0].INS_Standard;
			   case 7  : return m_object[0].INS_StandardVersion;
			   case 8  : return m_object[0].INS_OrigStandard;
			   case 9  : return m_object[0].INS_Catalog_REF;
			   case 10 : return m_object[0].INS_Template_REF;
			   case 11 : return m_object[0].INS_Variant_REF;
			   case 12 : return m_object[0].INS_StartDate;
			   case 13 : return m_object[0].INS_StartTime;
			   case 14 : return m_object[0].INS_EndDate;
			   case 15 : return m_object[0].INS_EndTime;
			   case 16 : return m_object[0].INS_State;
			   case 17 : return m_object[0].INS_ProcessingState;
			   case 18 : return m_object[0].INS_ProcessingMemo;
			   case 19 : return m_object[0].INS_Operating;
			   case 20 : return m_object[0].INS_AbortReason;
			   case 21 : return m_object[0].INS_Certificate;
			   case 22 : return m_object[0].INS_InspectionDir;
			   case 23 : return m_object[0].INS_StartObject_REF;
			   case 24 : return m_object[0].INS_EndObject_REF;
			   case 25 : return m_object[0].INS_InspectedLength;
			   case 26 : return m_object[0].INS_Method;
			   case 27 : return m_object[0].INS_Purpose;
			   case 28 : return m_object[0].INS_Drainage;
			   case 29 : return m_object[0].INS_Operator_REF;
			   case 30 : return m_object[0].INS_Present_REF;
			   case 31 : return m_object[0].INS_Equipment_REF;
			   case 32 : return m_object[0].INS_Camera_REF;
			   case 33 : return m_object[0].INS_CameraPreset;
			   case 34 : return m_object[0].INS_Weather;
			   case 35 : return m_object[0].INS_Temperature;
			   case 36 : return m_object[0].INS_Atmosphere;
			   case 37 : return m_object[0].INS_EvalType;
			   case 38 : return m_object[0].INS_EvalDate;
			   case 39 : return m_object[0].INS_Cleaned;
			   case 40 : return m_object[0].INS_CleanedMethod;
			   case 41 : return m_object[0].INS_CleanedDate;
			   case 42 : return m_object[0].INS_Flushed;
			   case 43 : return m_object[0].INS_Sucked;
			   case 44 : return m_object[0].INS_Rehab;
			   case 45 : return m_object[0].INS_RehabMethod;
			   case 46 : return m_object[0].INS_RehabDate;
			   case 47 : return m_object[0].INS_Priority;
			   case 48 : return m_object[0].INS_Verified;
			   case 49 : return m_object[0].INS_Control;
			   case 50 : return m_object[0].INS_MaterialOrigin;
			   case 51 : return m_object[0].INS_ShapeOrigin;
			   case 52 : return m_object[0].INS_ContractNumber;
			   case 53 : return m_object[0].INS_SheetNumber;
			   case 54 : return m_object[0].INS_MapNumber;
			   case 55 : return m_object[0].INS_RapportNumber;
			   case 56 : return m_object[0].INS_RapportType;
			   case 57 : return m_object[0].INS_Demand;
			   case 58 : return m_object[0].INS_DemandDate;
			   case 59 : return m_object[0].INS_Observer;
			   case 60 : return m_object[0].INS_Pressure;
			   case 61 : return m_object[0].INS_Rate;
			   case 62 : return m_object[0].INS_RateManual;
			   case 63 : return m_object[0].INS_RateText;
			   case 64 : return m_object[0].INS_RateDate;
			   case 65 : return m_object[0].INS_RateVisa;
			   case 66 : return m_object[0].INS_HighestGrade;
			   case 67 : return m_object[0].INS_StatDrainage;
			   case 68 : return m_object[0].INS_StatWaterLevel;
			   case 69 : return m_object[0].INS_StatDefectLength;
			   case 70 : return m_object[0].INS_StatDefectDensity;
			   case 71 : return m_object[0].INS_StatStatePoints;
			   case 72 : return m_object[0].INS_StatHydraulicCoeff;
			   case 73 : return m_object[0].INS_StatDrainCoeff;
			   case 74 : return m_object[0].INS_StatWaterCoeff;
			   case 75 : return m_object[0].INS_StatConstrType;
			   case 76 : return m_object[0].INS_StatYearBuiltCoeff;
			   case 77 : return m_object[0].INS_StatOverlapCoeff;
			   case 78 : return m_object[0].INS_PhotoMedia;
			   case 79 : return m_object[0].INS_PhotoRef;
			   case 80 : return m_object[0].INS_VideoMedia;
			   case 81 : return m_object[0].INS_VideoRef;
			   case 82 : return m_object[0].INS_VideoType;
			   case 83 : return m_object[0].INS_IsImperial;
			   case 84 : return m_object[0].INS_RadialRef;
			   case 85 : return m_object[0].INS_AxialRef;
			   case 86 : return m_object[0].INS_ReverseSetup;
			   case 87 : return m_object[0].INS_Memo;
			   case 88 : return m_object[0].INS_SoftwareName;
			   case 89 : return m_object[0].INS_SoftwareVersion;
			   case 90 : return m_object[0].INS_EndObject;
			   case 91 : return m_object[0].INS_EndObjectType;
			   case 92 : return m_object[0].INS_Foreign_REF;
			   case 93 : return m_object[0].INS_ImpExpCtrl;
			   case 94 : return m_object[0].INS_SortOrder;
			   case 95 : return m_object[0].INS_SysData;
			   case 96 : return m_object[0].INS_Deleted;
			   case 97 : return m_object[0].INS_TimeStamp;
			   case 98 : return m_object[0].V_INS_Abandoned;
			   case 99 : return m_object[0].V_INS_Completed;
			   default : throw(new Exception("SQLData:getField: FieldNo="+fieldNo.ToString()+" doesn't exist"));
			   }
		    }
	     [MethodImplAttribute(MethodImplOptions.NoInlining)]
		 set
		    {
	         try
	             {
			      switch(fieldNo)
			         {
				     // Values are unboxed with exact types. INS_PK and INS_LateralSection_FK take
				     // (Guid), so null throws. A boxed value of a different numeric type also
				     // throws InvalidCastException: for example a boxed int for field 49, which
				     // expects long?, or a boxed double for field 25, which expects decimal?.
				     case 1  : m_object[0].INS_PK = (Guid)value;
				                           break; 
				     case 2  : m_object[0].INS_LateralSection_FK = (Guid)value;
				                           break; 
				     case 3  : m_object[0].INS_Job_FK = (Guid?)value;
				                           break; 
				     // Each string field goes through CoreLib.ToString with its own size argument:
				     // 100 for the key, 10 for type and priority, 2000 for both memos, 255 for the
				     // foreign reference and 50 for all others. Both indexers use the same
				     // figures.
				     case 4  : m_object[0].INS_Key = ValvaRiaBusiness.CoreLib.ToString(value,100);
				                           break; 
				     case 5  : m_object[0].INS_Type = ValvaRiaBusiness.CoreLib.ToString(value,10);
				                           break; 
				     case 6  : m_object[0].INS_Standard = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                           break; 
				     case 7  : m_object[0].INS_StandardVersion = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                           break; 
				     case 8  : m_object[0].INS_OrigStandard = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                           break; 
				     case 9  : m_object[0].INS_Catalog_REF = (Guid?)value;
				                           break; 
				     case 10 : m_object[0].INS_Template_REF = (Guid?)value;
				                           break; 
				     case 11 : m_object[0].INS_Variant_REF = (Guid?)value;
				                           break; 
				     case 12 : m_object[0].INS_StartDate = (DateTime?)value;
				                           break; 
				     case 13 : m_object[0].INS_StartTime = (DateTime?)value;
				                           break; 
				     case 14 : m_object[0].INS_EndDate = (DateTime?)value;
				                           break; 
				     case 15 : m_object[0].INS_EndTime = (DateTime?)value;
				                           break; 
				     case 16 : m_object[0].INS_State = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                           break; 
				     case 17 : m_object[0].INS_ProcessingState = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                           break; 
				     case 18 : m_object[0].INS_ProcessingMemo = ValvaRiaBusiness.CoreLib.ToString(value,2000);
				                           break; 
				     case 19 : m_object[0].INS_Operating = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                           break; 
				     case 20 : m_object[0].INS_AbortReason = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                           break; 
				     case 21 : m_object[0].INS_Certificate = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                           break; 
				     case 22 : m_object[0].INS_InspectionDir = (int?)value;
				                           break; 
				     case 23 : m_object[0].INS_StartObject_REF = (Guid?)value;
				                           break; 
				     case 24 : m_object[0].INS_EndObject_REF = (Guid?)value;
				                           break; 
				     case 25 : m_object[0].INS_InspectedLength = (decimal?)value;
				                           break; 
				     case 26 : m_object[0].INS_Method = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                           break; 
				     case 27 : m_object[0].INS_Purpose = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                           break; 
				     case 28 : m_object[0].INS_Drainage = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                           break; 
				     case 29 : m_object[0].INS_Operator_REF = (Guid?)value;
				                           break; 
				     case 30 : m_object[0].INS_Present_REF = (Guid?)value;
				                           break; 
				     case 31 : m_object[0].INS_Equipment_REF = (Guid?)value;
				                           break; 
				     case 32 : m_object[0].INS_Camera_REF = (Guid?)value;
				                           break; 
				     case 33 : m_object[0].INS_CameraPreset = (decimal?)value;
				                           break; 
				     case 34 : m_object[0].INS_Weather = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                           break; 
				     case 35 : m_object[0].INS_Temperature = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                           break; 
				     case 36 : m_object[0].INS_Atmosphere = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                           break; 
				     case 37 : m_object[0].INS_EvalType = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                           break; 
				     case 38 : m_object[0].INS_EvalDate = (DateTime?)value;
				                           break; 
				     case 39 : m_object[0].INS_Cleaned = (int?)value;
				                           break; 
				     case 40 : m_object[0].INS_CleanedMethod = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                           break; 
				     case 41 : m_object[0].INS_CleanedDate = (DateTime?)value;
				                           break; 
				     case 42 : m_object[0].INS_Flushed = (int?)value;
				                           break; 
				     case 43 : m_object[0].INS_Sucked = (int?)value;
				                           break; 
				     case 44 : m_object[0].INS_Rehab = (int?)value;
				                           break; 
				     case 45 : m_object[0].INS_RehabMethod = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                           break; 
				     case 46 : m_object[0].INS_RehabDate = (DateTime?)value;
				                           break; 
				     case 47 : m_object[0].INS_Priority = ValvaRiaBusiness.CoreLib.ToString(value,10);
				                           break; 
				     case 48 : m_object[0].INS_Verified = (int?)value;
				                           break; 
				     case 49 : m_object[0].INS_Control = (long?)value;
				                           break; 
				     case 50 : m_object[0].INS_MaterialOrigin = (int?)value;
				                           break; 
				     case 51 : m_object[0].INS_ShapeOrigin = (int?)value;
				                           break; 
				     case 52 : m_object[0].INS_ContractNumber = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                           break; 
				     case 53 : m_object[0].INS_SheetNumber = (int?)value;
				                           break; 
				     case 54 : m_object[0].INS_MapNumber = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                           break; 
				     case 55 : m_object[0].INS_RapportNumber = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                           break; 
				     case 56 : m_object[0].INS_RapportType = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                           break; 
				     case 57 : m_object[0].INS_Demand = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                           break; 
				     case 58 : m_object[0].INS_DemandDate = (DateTime?)value;
				                           break; 
				     case 59 : m_object[0].INS_Observer = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                           break; 
				     case 60 : m_object[0].INS_Pressure = (decimal?)value;
				                           break; 
				     case 61 : m_object[0].INS_Rate = (decimal?)value;
				                           break; 
				     case 62 : m_object[0].INS_RateManual = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                           break; 
				     case 63 : m_object[0].INS_RateText = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                           break; 
				     case 64 : m_object[0].INS_RateDate = (DateTime?)value;
				                           break; 
				     case 65 : m_object[0].INS_RateVisa = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                           break; 
				     case 66 : m_object[0].INS_HighestGrade = (decimal?)value;
				                           break; 
				     case 67 : m_object[0].INS_StatDrainage = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                           break; 
				     case 68 : m_object[0].INS_StatWaterLevel = (decimal?)value;
				                           break; 
				     case 69 : m_object[0].INS_StatDefectLength = (bool?)value;
				                           break; 
				     case 70 : m_object[0].INS_StatDefectDensity = (bool?)value;
				                           break; 
				     case 71 : m_object[0].INS_StatStatePoints = (int?)value;
				                           break; 
				     case 72 : m_object[0].INS_StatHydraulicCoeff = (decimal?)value;
				                           break; 
				     case 73 : m_object[0].INS_StatDrainCoeff = (decimal?)value;
				                           break; 
				     case 74 : m_object[0].INS_StatWaterCoeff = (decimal?)value;
				                           break; 
				     case 75 : m_object[0].INS_StatConstrType = (int?)value;
				                           break; 
				     case 76 : m_object[0].INS_StatYearBuiltCoeff = (decimal?)value;
				                           break; 
				     case 77 : m_object[0].INS_StatOverlapCoeff = (decimal?)value;
				                           break; 
				     case 78 : m_object[0].INS_PhotoMedia = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                           break; 
				     case 79 : m_object[0].INS_PhotoRef = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                           break; 
				     case 80 : m_object[0].INS_VideoMedia = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                           break; 
				     case 81 : m_object[0].INS_VideoRef = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                           break; 
				     case 82 : m_object[0].INS_VideoType = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                           break; 
				     case 83 : m_object[0].INS_IsImperial = (bool?)value;
				                           break; 
				     case 84 : m_object[0].INS_RadialRef = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                           break; 
				     case 85 : m_object[0].INS_AxialRef = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                           break; 
				     case 86 : m_object[0].INS_ReverseSetup = (int?)value;
				                           break; 
				     case 87 : m_object[0].INS_Memo = ValvaRiaBusiness.CoreLib.ToString(value,2000);
				                           break; 
				     case 88 : m_object[0].INS_SoftwareName = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                           break; 
				     case 89 : m_object[0].INS_SoftwareVersion = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                           break; 
				     case 90 : m_object[0].INS_EndObject = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                           break; 
				     case 91 : m_object[0].INS_EndObjectType = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                           break; 
				     case 92 : m_object[0].INS_Foreign_REF = ValvaRiaBusiness.CoreLib.ToString(value,255);
				                           break; 
				     case 93 : m_object[0].INS_ImpExpCtrl = (int?)value;
				                           break; 
				     case 94 : m_object[0].INS_SortOrder = (int?)value;
				                           break; 
				     case 95 : m_object[0].INS_SysData = (decimal?)value;
				                           break; 
				     case 96 : m_object[0].INS_Deleted = (DateTime?)value;
				                           break; 
				     case 97 : m_object[0].INS_TimeStamp = (DateTime?)value;
				                           break; 
				     case 98 : m_object[0].V_INS_Abandoned = (bool)value;
				                           break; 
				     case 99 : m_object[0].V_INS_Completed = (bool)value;
				                           break; 
				     // The catch rethrows the same exception object, so unknown numbers and failed
				     // casts still reach the caller.
				     default : throw(new Exception("SQLData:setField: FieldNo="+fieldNo.ToString()+" doesn't exist"));
					}
			    }
			catch(Exception err) { throw(err); }
		   }
		}
	/// <summary>
	/// Field access by column name in any letter case. FieldLabel first maps the name onto the
	/// exact constant text, so "ins_key" and "INS_KEY" both reach the INS_Key case. A name that
	/// matches no constant is left as it is, misses every case and throws. Types and casts match
	/// the numeric indexer.
	/// </summary>
	public override object this[string fieldName]
	    {
		 [MethodImplAttribute(MethodImplOptions.NoInlining)]
		 get
		    {
		     // OBJECT_NAME and TABLE_NAME are also string constants, so FieldLabel maps those
		     // names as well, but no case handles them and the default throws.
		     switch(FieldLabel(fieldName))
		       {
			   case INS_PK               : return m_object[0].INS_PK;
			   case INS_LATERALSECTION_FK : return m_object[0].INS_LateralSection_FK;
			   case INS_JOB_FK           : return m_object[0].INS_Job_FK;
			   case INS_KEY              : return m_object[0].INS_Key;
			   case INS_TYPE             : return m_object[0].INS_Type;
			   case INS_STANDARD         : return m_object[0].INS_Standard;
			   case INS_STANDARDVERSION  : return m_object[0].INS_StandardVersion;
			   case INS_ORIGSTANDARD     : return m_object[0].INS_OrigStandard;
			   case INS_CATALOG_REF      : return m_object[0].INS_Catalog_REF;
			   case INS_TEMPLATE_REF     : return m_object[0].INS_Template_REF;
			   case INS_VARIANT_REF      : return m_object[0].INS_Variant_REF;
			   case INS_STARTDATE        : return m_object[0].INS_StartDate;
			   case INS_STARTTIME        : return m_object[0].INS_StartTime;
			   case INS_ENDDATE          : return m_object[0].INS_EndDate;
			   case INS_ENDTIME          : return m_object[0].INS_EndTime;
			   case INS_STATE            : return m_object[0].INS_State;
			   case INS_PROCESSINGSTATE  : return m_object[0].INS_ProcessingState;
			   case INS_PROCESSINGMEMO   : return m_object[0].INS_ProcessingMemo;
			   case INS_OPERATING        : return m_object[0].INS_Operating;
			   case INS_ABORTREASON      : return m_object[0].INS_AbortReason;
			   case INS_CERTIFICATE      : return m_object[0].INS_Certificate;
			   case INS_INSPECTIONDIR    : return m_object[0].INS_InspectionDir;
			   case INS_STARTOBJECT_REF  : return m_object[0].INS_StartObject_REF;
			   case INS_ENDOBJECT_REF    : return m_object[0].INS_EndObject_REF;
			   case INS_INSPECTEDLENGTH  : return m_object[0].INS_InspectedLength;
			   case INS_METHOD           : return m_object[0].INS_Method;
			   case INS_PURPOSE          : return m_object[0].INS_Purpose;
			   case INS_DRAINAGE         : return m_object[0].INS_Drainage;
			   case INS_OPERATOR_REF     : return m_object[0].INS_Operator_REF;
			   case INS_PRESENT_REF      : return m_object[0].INS_Present_REF;
			   case INS_EQUIPMENT_REF    : return m_object[0].INS_Equipment_REF;
			   case INS_CAMERA_REF       : return m_object[0].INS_Camera_REF;
			   case INS_CAMERAPRESET     : return m_object[0].INS_CameraPreset;
			   case INS_WEATHER          : return m_object[0].INS_Weather;
			   case INS_TEMPERATURE      : return m_object[0].INS_Temperature;
			   case INS_ATMOSPHERE       : return m_object[0].INS_Atmosphere;
			   case INS_EVALTYPE         : return m_object[0].INS_EvalType;
			   case INS_EVALDATE         : return m_object[0].INS_EvalDate;
			   case INS_CLEANED          : return m_object[0].INS_Cleaned;
			   case INS_CLEANEDMETHOD    : return m_object[0].INS_CleanedMethod;
			   case INS_CLEANEDDATE      : return m_object[0].INS_CleanedDate;
			   case INS_FLUSHED          : return m_object[0].INS_Flushed;
			   case INS_SUCKED           : return m_object[0].INS_Sucked;
			   case INS_REHAB            : return m_object[0].INS_Rehab;
			   case INS_REHABMETHOD      : return m_object[0].INS_RehabMethod;
			   case INS_REHABDATE        : return m_object[0].INS_RehabDate;
			   case INS_PRIORITY         : return m_object[0].INS_Priority;
			   case INS_VERIFIED         : return m_object[0].INS_Verified;
			   case INS_CONTROL          : return m_object[0].INS_Control;
			   case INS_MATERIALORIGIN   : return m_object[0].INS_MaterialOrigin;
			   case INS_SHAPEORIGIN      : return m_object[0].INS_ShapeOrigin;
			   case INS_CONTRACTNUMBER   : return m_object[0].INS_ContractNumber;
			   case INS_SHEETNUMBER      : return m_object[0].INS_SheetNumber;
			   case INS_MAPNUMBER        : return m_object[0].INS_MapNumber;
			   case INS_RAPPORTNUMBER    : return m_object[0].INS_RapportNumber;
			   case INS_RAPPORTTYPE      : return m_object[0].INS_RapportType;
			   case INS_DEMAND           : return m_object[0].INS_Demand;
			   case INS_DEMANDDATE       : return m_object[0].INS_DemandDate;
			   case INS_OBSERVER         : return m_object[0].INS_Observer;
			   case INS_PRESSURE         : return m_object[0].INS_Pressure;
			   case INS_RATE             : return m_object[0].INS_Rate;
			   case INS_RATEMANUAL       : return m_object[0].INS_RateManual;
			   case INS_RATETEXT         : return m_object[0].INS_RateText;
			   case INS_RATEDATE         : return m_object[0].INS_RateDate;
			   case INS_RATEVISA         : return m_object[0].INS_RateVisa;
			   case INS_HIGHESTGRADE     : return m_object[0].INS_HighestGrade;
			   case INS_STATDRAINAGE     : return m_object[0].INS_StatDrainage;
			   case INS_STATWATERLEVEL   : return m_object[0].INS_StatWaterLevel;
			   case INS_STATDEFECTLENGTH : return m_object[0].INS_StatDefectLength;
			   case INS_STATDEFECTDENSITY : return m_object[0].INS_StatDefectDensity;
			   case INS_STATSTATEPOINTS  : return m_object[0].INS_StatStatePoints;
			   case INS_STATHYDRAULICCOEFF : return m_object[0].INS_StatHydraulicCoeff;
			   case INS_STATDRAINCOEFF   : return m_object[0].INS_StatDrainCoeff;
			   case INS_STATWATERCOEFF   : return m_object[0].INS_StatWaterCoeff;
			   case INS_STATCONSTRTYPE   : return m_object[0].INS_StatConstrType;
			   case INS_STATYEARBUILTCOEFF : return m_object[0].INS_StatYearBuiltCoeff;
			   case INS_STATOVERLAPCOEFF : return m_object[0].INS_StatOverlapCoeff;
			   case INS_PHOTOMEDIA       : return m_object[0].INS_PhotoMedia;
			   case INS_PHOTOREF         : return m_object[0].INS_PhotoRef;
			   case INS_VIDEOMEDIA       : return m_object[0].INS_VideoMedia;
			   case INS_VIDEOREF         : return m_object[0].INS_VideoRef;
			   case INS_VIDEOTYPE        : return m_object[0].INS_VideoType;
			   case INS_ISIMPERIAL       : return m_object[0].INS_IsImperial;
			   case INS_RADIALREF        : return m_object[0].INS_RadialRef;
			   case INS_AXIALREF         : return m_object[0].INS_AxialRef;
			   case INS_REVERSESETUP     : return m_object[0].INS_ReverseSetup;
			   case INS_MEMO             : return m_object[0].INS_Memo;
			   case INS_SOFTWARENAME     : return m_object[0].INS_SoftwareName;
			   case INS_SOFTWAREVERSION  : return m_object[0].INS_SoftwareVersion;
			   case INS_ENDOBJECT        : return m_object[0].INS_EndObject;
			   case INS_ENDOBJECTTYPE    : return m_object[0].INS_EndObjectType;
			   case INS_FOREIGN_REF      : return m_object[0].INS_Foreign_REF;
			   case INS_IMPEXPCTRL       : return m_object[0].INS_ImpExpCtrl;
			   case INS_SORTORDER        : return m_object[0].INS_SortOrder;
			   case INS_SYSDATA          : return m_object[0].INS_SysData;
			   case INS_DELETED          : return m_object[0].INS_Deleted;
			   case INS_TIMESTAMP        : return m_object[0].INS_TimeStamp;
			   case V_INS_ABANDONED      : return m_object[0].V_INS_Abandoned;
			   case V_INS_COMPLETED      : return m_object[0].V_INS_Completed;
			   default : throw(new Exception("SQLData:getValue: FieldName="+fieldName+" doesn't exist"));
			   }
		    }
	     [MethodImplAttribute(MethodImplOptions.NoInlining)]
		 set
		    {
	         try
	             {
				  // Goes through the same FieldLabel mapping as the getter, so a set and a get
				  // with the same name, in any letter case, address the same field.
				  switch(FieldLabel(fieldName))
			         {
			         case INS_PK                    : m_object[0].INS_PK = (Guid)value;
				                                      break; 
				     case INS_LATERALSECTION_FK     : m_object[0].INS_LateralSection_FK = (Guid)value;
				                                      break; 
				     case INS_JOB_FK                : m_object[0].INS_Job_FK = (Guid?)value;
				                                      break; 
				     case INS_KEY                   : m_object[0].INS_Key = ValvaRiaBusiness.CoreLib.ToString(value,100);
				                                      break; 
				     case INS_TYPE                  : m_object[0].INS_Type = ValvaRiaBusiness.CoreLib.ToString(value,10);
				                                      break; 
				     case INS_STANDARD              : m_object[0].INS_Standard = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                                      break; 
				     case INS_STANDARDVERSION       : m_object[0].INS_StandardVersion = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                                      break; 
				     case INS_ORIGSTANDARD          : m_object[0].INS_OrigStandard = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                                      break; 
				     case INS_CATALOG_REF           : m_object[0].INS_Catalog_REF = (Guid?)value;
				                                      break; 
				     case INS_TEMPLATE_REF          : m_object[0].INS_Template_REF = (Guid?)value;
				                                      break; 
				     case INS_VARIANT_REF           : m_object[0].INS_Variant_REF = (Guid?)value;
				                                      break; 
				     case INS_STARTDATE             : m_object[0].INS_StartDate = (DateTime?)value;
				                                      break; 
				     case INS_STARTTIME             : m_object[0].INS_StartTime = (DateTime?)value;
				                                      break; 
				     case INS_ENDDATE               : m_object[0].INS_EndDate = (DateTime?)value;
				                                      break; 
				     case INS_ENDTIME               : m_object[0].INS_EndTime = (DateTime?)value;
				                                      break; 
				     case INS_STATE                 : m_object[0].INS_State = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                                      break; 
				     case INS_PROCESSINGSTATE       : m_object[0].INS_ProcessingState = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                                      break; 
				     case INS_PROCESSINGMEMO        : m_object[0].INS_ProcessingMemo = ValvaRiaBusiness.CoreLib.ToString(value,2000);
				                                      break; 
				     case INS_OPERATING             : m_object[0].INS_Operating = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                                      break; 
				     case INS_ABORTREASON           : m_object[0].INS_AbortReason = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                                      break; 
				     case INS_CERTIFICATE           : m_object[0].INS_Certificate = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                                      break; 
				     case INS_INSPECTIONDIR         : m_object[0].INS_InspectionDir = (int?)value;
				                                      break; 
				     case INS_STARTOBJECT_REF       : m_object[0].INS_StartObject_REF = (Guid?)value;
				                                      break; 
				     case INS_ENDOBJECT_REF         : m_object[0].INS_EndObject_REF = (Guid?)value;
				                                      break; 
				     case INS_INSPECTEDLENGTH       : m_object[0].INS_InspectedLength = (decimal?)value;
				                                      break; 
				     case INS_METHOD                : m_object[0].INS_Method = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                                      break; 
				     case INS_PURPOSE               : m_object[0].INS_Purpose = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                                      break; 
				     case INS_DRAINAGE              : m_object[0].INS_Drainage = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                                      break; 
				     case INS_OPERATOR_REF          : m_object[0].INS_Operator_REF = (Guid?)value;
				                                      break; 
				     case INS_PRESENT_REF           : m_object[0].INS_Present_REF = (Guid?)value;
				                                      break; 
				     case INS_EQUIPMENT_REF         : m_object[0].INS_Equipment_REF = (Guid?)value;
				                                      break; 
				     case INS_CAMERA_REF            : m_object[0].INS_Camera_REF = (Guid?)value;
				                                      break; 
				     case INS_CAMERAPRESET          : m_object[0].INS_CameraPreset = (decimal?)value;
				                                      break; 
				     case INS_WEATHER               : m_object[0].INS_Weather = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                                      break; 
				     case INS_TEMPERATURE           : m_object[0].INS_Temperature = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                                      break; 
				     case INS_ATMOSPHERE            : m_object[0].INS_Atmosphere = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                                      break; 
				     case INS_EVALTYPE              : m_object[0].INS_EvalType = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                                      break; 
				     case INS_EVALDATE              : m_object[0].INS_EvalDate = (DateTime?)value;
				                                      break; 
				     case INS_CLEANED               : m_object[0].INS_Cleaned = (int?)value;
				                                      break; 
				     case INS_CLEANEDMETHOD         : m_object[0].INS_CleanedMethod = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                                      break; 
				     case INS_CLEANEDDATE           : m_object[0].INS_CleanedDate = (DateTime?)value;
				                                      break; 
				     case INS_FLUSHED               : m_object[0].INS_Flushed = (int?)value;
				                                      break; 
				     case INS_SUCKED                : m_object[0].INS_Sucked = (int?)value;
				                                      break; 
				     case INS_REHAB                 : m_object[0].INS_Rehab = (int?)value;
				                                      break; 
				     case INS_REHABMETHOD           : m_object[0].INS_RehabMethod = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                                      break; 
				     case INS_REHABDATE             : m_object[0].INS_RehabDate = (DateTime?)value;
				                                      break; 
				     case INS_PRIORITY              : m_object[0].INS_Priority = ValvaRiaBusiness.CoreLib.ToString(value,10);
				                                      break; 
				     case INS_VERIFIED              : m_object[0].INS_Verified = (int?)value;
				                                      break; 
				     case INS_CONTROL               : m_object[0].INS_Control = (long?)value;
				                                      break; 
				     case INS_MATERIALORIGIN        : m_object[0].INS_MaterialOrigin = (int?)value;
				                                      break; 
				     case INS_SHAPEORIGIN           : m_object[0].INS_ShapeOrigin = (int?)value;
				                                      break; 
				     case INS_CONTRACTNUMBER        : m_object[0].INS_ContractNumber = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                                      break; 
				     case INS_SHEETNUMBER           : m_object[0].INS_SheetNumber = (int?)value;
				                                      break; 
				     case INS_MAPNUMBER             : m_object[0].INS_MapNumber = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                                      break; 
				     case INS_RAPPORTNUMBER         : m_object[0].INS_RapportNumber = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                                      break; 
				     case INS_RAPPORTTYPE           : m_object[0].INS_RapportType = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                                      break; 
				     case INS_DEMAND                : m_object[0].INS_Demand = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                                      break; 
				     case INS_DEMANDDATE            : m_object[0].INS_DemandDate = (DateTime?)value;
				                                      break; 
				     case INS_OBSERVER              : m_object[0].INS_Observer = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                                      break; 
				     case INS_PRESSURE              : m_object[0].INS_Pressure = (decimal?)value;
				                                      break; 
				     case INS_RATE                  : m_object[0].INS_Rate = (decimal?)value;
				                                      break; 
				     case INS_RATEMANUAL            : m_object[0].INS_RateManual = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                                      break; 
				     case INS_RATETEXT              : m_object[0].INS_RateText = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                                      break; 
				     case INS_RATEDATE              : m_object[0].INS_RateDate = (DateTime?)value;
				                                      break; 
				     case INS_RATEVISA              : m_object[0].INS_RateVisa = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                                      break; 
				     case INS_HIGHESTGRADE          : m_object[0].INS_HighestGrade = (decimal?)value;
				                                      break; 
				     case INS_STATDRAINAGE          : m_object[0].INS_StatDrainage = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                                      break; 
				     case INS_STATWATERLEVEL        : m_object[0].INS_StatWaterLevel = (decimal?)value;
				                                      break; 
				     case INS_STATDEFECTLENGTH      : m_object[0].INS_StatDefectLength = (bool?)value;
				                                      break; 
				     case INS_STATDEFECTDENSITY     : m_object[0].INS_StatDefectDensity = (bool?)value;
				                                      break; 
				     case INS_STATSTATEPOINTS       : m_object[0].INS_StatStatePoints = (int?)value;
				                                      break; 
				     case INS_STATHYDRAULICCOEFF    : m_object[0].INS_StatHydraulicCoeff = (decimal?)value;
				                                      break; 
				     case INS_STATDRAINCOEFF        : m_object[0].INS_StatDrainCoeff = (decimal?)value;
				                                      break; 
				     case INS_STATWATERCOEFF        : m_object[0].INS_StatWaterCoeff = (decimal?)value;
				                                      break; 
				     case INS_STATCONSTRTYPE        : m_object[0].INS_StatConstrType = (int?)value;
				                                      break; 
				     case INS_STATYEARBUILTCOEFF    : m_object[0].INS_StatYearBuiltCoeff = (decimal?)value;
				                                      break; 
				     case INS_STATOVERLAPCOEFF      : m_object[0].INS_StatOverlapCoeff = (decimal?)value;
				                                      break; 
				     case INS_PHOTOMEDIA            : m_object[0].INS_PhotoMedia = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                                      break; 
				     case INS_PHOTOREF              : m_object[0].INS_PhotoRef = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                                      break; 
				     case INS_VIDEOMEDIA            : m_object[0].INS_VideoMedia = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                                      break; 
				     case INS_VIDEOREF              : m_object[0].INS_VideoRef = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                                      break; 
				     case INS_VIDEOTYPE             : m_object[0].INS_VideoType = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                                      break; 
				     case INS_ISIMPERIAL            : m_object[0].INS_IsImperial = (bool?)value;
				                                      break; 
				     case INS_RADIALREF             : m_object[0].INS_RadialRef = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                                      break; 
				     case INS_AXIALREF              : m_object[0].INS_AxialRef = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                                      break; 
				     case INS_REVERSESETUP          : m_object[0].INS_ReverseSetup = (int?)value;
				                                      break; 
				     case INS_MEMO                  : m_object[0].INS_Memo = ValvaRiaBusiness.CoreLib.ToString(value,2000);
				                                      break; 
				     case INS_SOFTWARENAME          : m_object[0].INS_SoftwareName = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                                      break; 
				     case INS_SOFTWAREVERSION       : m_object[0].INS_SoftwareVersion = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                                      break; 
				     case INS_ENDOBJECT             : m_object[0].INS_EndObject = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                                      break; 
				     case INS_ENDOBJECTTYPE         : m_object[0].INS_EndObjectType = ValvaRiaBusiness.CoreLib.ToString(value,50);
				                                      break; 
				     case INS_FOREIGN_REF           : m_object[0].INS_Foreign_REF = ValvaRiaBusiness.CoreLib.ToString(value,255);
				                                      break; 
				     case INS_IMPEXPCTRL            : m_object[0].INS_ImpExpCtrl = (int?)value;
				                                      break; 
				     case INS_SORTORDER             : m_object[0].INS_SortOrder = (int?)value;
				                                      break; 
				     case INS_SYSDATA               : m_object[0].INS_SysData = (decimal?)value;
				                                      break; 
				     case INS_DELETED               : m_object[0].INS_Deleted = (DateTime?)value;
				                                      break; 
				     case INS_TIMESTAMP             : m_object[0].INS_TimeStamp = (DateTime?)value;
				                                      break; 
				     case V_INS_ABANDONED           : m_object[0].V_INS_Abandoned = (bool)value;
				                                      break; 
				     case V_INS_COMPLETED           : m_object[0].V_INS_Completed = (bool)value;
				                                      break; 
				     default : throw(new Exception("SQLData:setValue: FieldName="+fieldName+" doesn't exist"));
					}
			    }
			catch(Exception err) { throw(err); }
		   }
		}
	// CONSTRUCTORS
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
    public LsInspection() : base(true)
	     {
	       // Wraps a blank entity with no primary key, so INS_PK stays Guid.Empty, and with no
	       // entity key. Unlike the keyed constructor it sets no defaults, so callers have to fill
	       // in the key and the fields before the record can be stored.
	       m_object    = null;
		   m_object    = new LSINSP[1];
		   m_object[0] = new LSINSP();
           ObjectState = new ObjectState(true,1);
         }
	/// <summary>
	/// Wraps an existing entity. A null entity yields a record count of 0. Otherwise an entity key
	/// is built only when the entity has none, so keys of entities loaded from the context are
	/// kept.
	/// </summary>
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
    public LsInspection(LSINSP obj) : base(false)
	     {
	       m_object    = null;
		   m_object    = new LSINSP[1];
		   m_object[0] = obj;
           if(obj == null) ObjectState = new ObjectState(true,0);
           else
		       {
			    if(this.EntityKey == null) CreateEntityKey();
                ObjectState = new ObjectState(true,1);
		       }
        }
	/// <summary>
	/// Wraps a whole result set, with the array length as the record count. No entity keys are
	/// created here, and a zero-length array gives a count of 0 but leaves Data returning null.
	/// </summary>
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
    public LsInspection(LSINSP[] obj) : base(false)
	     {
	       m_object    = null;
           m_object    = obj;
		   if(obj == null) ObjectState = new ObjectState(true,0);
           else            ObjectState = new ObjectState(true,obj.Length);
         }
     /// <summary>
     /// Represents a failed operation: the array holds one null element and the ObjectState carries
     /// the exception. Data, Deleted and the other guarded accessors then read as null, while the
     /// unguarded ones throw.
     /// </summary>
     [MethodImplAttribute(MethodImplOptions.NoInlining)]
     public LsInspection(Exception err) : base(false)
	     {
	       m_object    = null;
		   m_object    = new LSINSP[1];
		   m_object[0] = null;
           ObjectState = new ObjectState(err);
         }
	// STATIC METHODS
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public static LSINSP[] LSINSPS(
	      WCUSEREntities ent, 
	      string criteria, 
	      string orderBy,
	      int skip,
	      int take
	      )
	  {
	   // The default sort order is applied only when paging with a positive skip or take, before
	   // any negative take is turned around. Example: skip 0 and take -10 with no orderBy stays
	   // unordered.
	   if(string.IsNullOrEmpty(orderBy) && (skip > 0 || take > 0)) orderBy = LsInspection.SortOrderBy.Default;
	   var sql = "";
	   // A negative take switches to the plain table query and pages by its absolute value.
	   // Example: skip 0 and take -10 return the first 10 rows. When skip equals take both are
	   // reset to 0 and all rows come back, e.g. -3 and -3. A negative skip with a different
	   // negative take, such as -2 and -10, also returns all rows, because skip fails the skip >=
	   // 0 test below.
	   if(take < 0)
	     {
		  if(skip == take) skip = take = 0;
		  else take *= -1;
	      sql += TABLE_SQL_SIMPLE;
		  if(!string.IsNullOrEmpty(criteria)) sql += " WHERE (" + criteria + ")";
	     }
	   else
	     {
		  // Positive or zero takes use the counting query text, and the appended ")X" closes a
		  // derived table that this text opens. The criteria go inside it and the ORDER BY goes
		  // outside.
		  sql += TABLE_SQL_COUNTING;
		  if(!string.IsNullOrEmpty(criteria))  sql += " WHERE (" + criteria + ")";
          sql += ")X";
	     }
	   if(!string.IsNullOrEmpty(orderBy)) sql += " ORDER BY " + orderBy;
	   // MergeOption comes from the shared base setting, so whether the returned entities are
	   // tracked depends on that value and not on this method.
	   var ose = new ObjectQuery<LSINSP>(sql,ent,MergeOption);
	   if(skip >= 0 && take > 0) return ose.Skip(Convert.ToInt32(skip)).Take(Convert.ToInt32(take)).ToArray();
	   else if(skip >  0)        return ose.Skip(Convert.ToInt32(skip)).ToArray();
	   else                      return ose.ToArray();
	  }
	/// <summary>
	/// TryGetObjectByKey looks in the context's tracked objects before querying the store. It
	/// returns null when no row has this key, and a key of the wrong form makes the EntityKey or
	/// lookup call throw instead.
	/// </summary>
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public static LSINSP FindByPK(WCUSEREntities ent,Guid pk)
	  {
       object obj = null;
       if(ent.TryGetObjectByKey(new EntityKey(TABLE_ENAME,INS_PK,pk), out obj)) return (LSINSP)obj;
       return null;
      }
	/// <summary>
	/// Returns 0 for an empty table. Otherwise it returns the largest INS_SortOrder, with null sort
	/// orders ignored by Max; when every row's value is null, Max yields null and GetValueOrDefault
	/// turns it into 0. Example: sort orders {null, 3, 7} give 7. The count and the maximum are
	/// separate queries.
	/// </summary>
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static int MaxSortOrder(WCUSEREntities ent)
	   {
	    if(TABLE_OBJ(ent).Count() == 0) return TABLE_OBJ(ent).Count();
		return TABLE_OBJ(ent).Max(r => r.INS_SortOrder).GetValueOrDefault();
       }
	/// <summary>
	/// Builds the counting query, adds the criteria inside the derived table closed by ")X", and
	/// reads the single int result without tracking. It relies on the query returning at least one
	/// row; an empty result makes the [0] index throw.
	/// </summary>
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public static int Count(WCUSEREntities ent,string criteria)
	  {
       var sql = TABLE_SQL_COUNT;
	   if(!string.IsNullOrEmpty(criteria)) sql += " WHERE (" + criteria + ")";
	   sql += ")X";
       var ose = new ObjectQuery<int>(sql,ent,MergeOption.NoTracking);
	   return ose.ToArray()[0];
      }
	/// <summary>
	/// Wraps an entity with the LSINSP constructor, so a null argument gives a wrapper with a
	/// record count of 0 rather than null.
	/// </summary>
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public static LsInspection Cast(LSINSP obj)
	  {
       return new LsInspection(obj);
      }
	/// <summary>
	/// Returns the entity type name "LSINSP", not the inspection's key or type, so list displays
	/// that use ToString show the same text for every inspection.
	/// </summary>
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
    public override string ToString()
	  {
	   return Name;
	  }
	/// <summary>
	/// The new modifier only applies to calls made through an LsInspection-typed reference. Because
	/// the class is sealed, object.GetType returns the same type anyway.
	/// </summary>
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public new Type GetType()
	   {
	    return typeof(LsInspection);
	   }	
	/// <summary>
	/// Lists the LSINSP properties whose names start with "INS_", which drops V_INS_Abandoned,
	/// V_INS_Completed and the non-column properties inherited from the entity base.
	/// </summary>
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	public override PropertyInfo[] GetFieldProperties()
	   {
	    var r1 = typeof(LSINSP).GetProperties();
		return r1.Where(r => r.Name.StartsWith("INS_")).ToArray();
	   }
	// PRIVATE METHODS
	[MethodImplAttribute(MethodImplOptions.NoInlining)]
	private void CreateEntityKey()
	   {
	    // Builds a key for entity set LSINSP in container WCUSEREntities, with INS_PK as the
	    // single key member holding the current PrimaryKey. It is assigned through the EntityKey
	    // property, so it lands on element 0 and is dropped silently when no entity is held.
	    EntityKey key = new EntityKey();
		key.EntityContainerName = typeof(WCUSEREntities).Name.ToString();
		key.EntitySetName = typeof(LSINSP).Name;
		key.EntityKeyValues = new EntityKeyMember[]{ new EntityKeyMember(INS_PK,PrimaryKey) };
		this.EntityKey = key;
	   }
	/// <summary>
	/// Maps a field name given in any letter case onto the exact text of a public string constant
	/// of this class. Example: "ins_startdate" returns "INS_StartDate". Unmatched names come back
	/// unchanged, and constants of the nested SortOrderBy class are not scanned. Each call reflects
	/// over every field again.
	/// </summary>
	private static string FieldLabel(string fieldName)
	   {
	    foreach(FieldInfo fi in typeof(LsInspection).GetFields(BindingFlags.Public | BindingFlags.Static))
	      {
	       if(fi.IsLiteral && fi.FieldType == typeof(string) && string.Equals((string)fi.GetRawConstantValue(),fieldName,StringComparison.OrdinalIgnoreCase)) return (string)fi.GetRawConstantValue();
	      }
	    return fieldName;
	   }
    /// <summary>
    /// Lets base-class code ask for the highest sort order with a plain ObjectContext. The context
    /// must be a WCUSEREntities, or the cast throws InvalidCastException.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
	internal override int MaxSortOrder(ObjectContext ent)
	   {
	    return MaxSortOrder((WCUSEREntities)ent);
	   }
   }
}
