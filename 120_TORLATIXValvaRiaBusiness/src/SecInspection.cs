/*
 * Defines a business wrapper around one SECINSP inspection record and the queries that find, list,
 * delete and relate such records. Static finders look in the Entity Framework context's tracked
 * entries before querying the store. Instance methods reach related jobs, nodes, operators,
 * equipment, catalogs, templates and child records through the find, select and new callbacks
 * inherited from BaseObjects; these return null when the matching callback is unset. Setters write
 * a foreign key only when both this object and the argument are valid, and clear it otherwise.
 * ReOrderObservations recomputes inspected length, sort order and distance-to-go from the loaded
 * observations.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Common;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
  #region Definition

  /// <summary>
  /// Sealed business object over the SECINSP entity. Data reads and writes the wrapped record, and
  /// PrimaryKey supplies the GUID used in every child query string built below.
  /// </summary>
  [Serializable, DataContract(IsReference = true), System.ComponentModel.DefaultProperty("Name")]
  public sealed class SecInspection : BaseObjects <SecInspection, SECINSP>
  {
    

    #region Property names

      /// <summary>
      /// Column and view-field names as string constants, so callers can build criteria and
      /// property lookups without literal strings; the V_INS_ entries carry a different prefix from
      /// the INS_ table columns.
      /// </summary>
      public const string INS_PK = "INS_PK";
      public const string INS_SECTION_FK = "INS_Section_FK";
      public const string INS_JOB_FK = "INS_Job_FK";
      public const string INS_KEY = "INS_Key";
      public const string INS_TYPE = "INS_Type";
      public const string INS_STANDARD = "INS_Standard";
      public const string INS_STANDARDVERSION = "INS_StandardVersion";
      public const string INS_ORIGSTANDARD = "INS_OrigStandard";
      public const string INS_NUMBER = "INS_Number";
      public const string INS_CATALOG_REF = "INS_Catalog_REF";
      public const string INS_TEMPLATE_REF = "INS_Template_REF";
      public const string INS_VARIANT_REF = "INS_Variant_REF";
      public const string INS_STARTDATE = "INS_StartDate";
      public const string INS_STARTTIME = "INS_StartTime";
      public const string INS_ENDDATE = "INS_EndDate";
      public const string INS_ENDTIME = "INS_EndTime";
      public const string INS_STATE = "INS_State";
      public const string INS_PROCESSINGSTATE = "INS_ProcessingState";
      public const string INS_PROCESSINGMEMO = "INS_ProcessingMemo";
      public const string INS_OPERATING = "INS_Operating";
      public const string INS_ABORTREASON = "INS_AbortReason";
      public const string INS_CERTIFICATE = "INS_Certificate";
      public const string INS_STARTMANHOLE = "INS_StartManhole";
      public const string INS_INSPECTIONDIR = "INS_InspectionDir";
      public const string INS_STARTNODE_REF = "INS_StartNode_REF";
      public const string INS_ENDNODE_REF = "INS_EndNode_REF";
      public const string INS_ESTIMATEDLENGTH = "INS_EstimatedLength";
      public const string INS_INSPECTEDLENGTH = "INS_InspectedLength";
      public const string INS_METHOD = "INS_Method";
      public const string INS_PURPOSE = "INS_Purpose";
      public const string INS_DRAINAGE = "INS_Drainage";
      public const string INS_OPERATOR_REF = "INS_Operator_REF";
      public const string INS_PRESENT_REF = "INS_Present_REF";
      public const string INS_EQUIPMENT_REF = "INS_Equipment_REF";
      public const string INS_CAMERA_REF = "INS_Camera_REF";
      public const string INS_CAMERAPRESET = "INS_CameraPreset";
      public const string INS_WEATHER = "INS_Weather";
      public const string INS_TEMPERATURE = "INS_Temperature";
      public const string INS_ATMOSPHERE = "INS_Atmosphere";
      public const string INS_EVALTYPE = "INS_EvalType";
      public const string INS_EVALDATE = "INS_EvalDate";
      public const string INS_CLEANED = "INS_Cleaned";
      public const string INS_CLEANEDMETHOD = "INS_CleanedMethod";
      public const string INS_CLEANEDDATE = "INS_CleanedDate";
      public const string INS_FLUSHED = "INS_Flushed";
      public const string INS_SUCKED = "INS_Sucked";
      public const string INS_REHAB = "INS_Rehab";
      public const string INS_REHABMETHOD = "INS_RehabMethod";
      public const string INS_REHABDATE = "INS_RehabDate";
      public const string INS_PRIORITY = "INS_Priority";
      public const string INS_VERIFIED = "INS_Verified";
      public const string INS_CONTROL = "INS_Control";
      public const string INS_FROMNODEDEPTHCUST = "INS_FromNodeDepthCust";
      public const string INS_TONODEDEPTHCUST = "INS_ToNodeDepthCust";
      public const string INS_HEIGHTMEALOCATIONOPERATOR = "INS_HeightMeaLocationOperator";
      public const string INS_HEIGHTMEALOCATIONCLIENT = "INS_HeightMeaLocationClient";
      public const string INS_INFOQUALITY = "INS_InfoQuality";
      public const string INS_HEIGHTDIFF = "INS_HeightDiff";
      public const string INS_HEIGHTQUALITY = "INS_HeightQuality";
      public const string INS_ERRORVALUE = "INS_ErrorValue";
      public const string INS_CORRECTIONVALUE = "INS_CorrectionValue";
      public const string INS_MATERIALORIGIN = "INS_MaterialOrigin";
      public const string INS_SHAPEORIGIN = "INS_ShapeOrigin";
      public const string INS_CONTRACTNUMBER = "INS_ContractNumber";
      public const string INS_SHEETNUMBER = "INS_SheetNumber";
      public const string INS_MAPNUMBER = "INS_MapNumber";
      public const string INS_RAPPORTNUMBER = "INS_RapportNumber";
      public const string INS_RAPPORTTYPE = "INS_RapportType";
      public const string INS_DEMAND = "INS_Demand";
      public const string INS_DEMANDDATE = "INS_DemandDate";
      public const string INS_OBSERVER = "INS_Observer";
      public const string INS_PRESSURE = "INS_Pressure";
      public const string INS_RATEVALUE = "INS_RateValue";
      public const string INS_RATEMANUAL = "INS_RateManual";
      public const string INS_RATETEXT = "INS_RateText";
      public const string INS_RATEDATE = "INS_RateDate";
      public const string INS_RATEVISA = "INS_RateVisa";
      public const string INS_HIGHESTGRADE = "INS_HighestGrade";
      public const string INS_TIDALINFLUENCE = "INS_TidalInfluence";
      public const string INS_STATDRAINAGE = "INS_StatDrainage";
      public const string INS_STATWATERLEVEL = "INS_StatWaterLevel";
      public const string INS_STATWATERTYPE = "INS_StatWaterType";
      public const string INS_STATPROTAREA = "INS_StatProtArea";
      public const string INS_STATSOILTYPE = "INS_StatSoilType";
      public const string INS_STATGROUNDWATER = "INS_StatGroundWater";
      public const string INS_STATDEFECTLENGTH = "INS_StatDefectLength";
      public const string INS_STATDEFECTDENSITY = "INS_StatDefectDensity";
      public const string INS_STATSTATEPOINTS = "INS_StatStatePoints";
      public const string INS_STATHYDRAULICCOEFF = "INS_StatHydraulicCoeff";
      public const string INS_STATDRAINCOEFF = "INS_StatDrainCoeff";
      public const string INS_STATWATERCOEFF = "INS_StatWaterCoeff";
      public const string INS_STATCONSTRTYPE = "INS_StatConstrType";
      public const string INS_STATYEARBUILTCOEFF = "INS_StatYearBuiltCoeff";
      public const string INS_STATOVERLAPCOEFF = "INS_StatOverlapCoeff";
      public const string INS_STATTRAFFICGRADE = "INS_StatTrafficGrade";
      public const string INS_STATTRAFFICFLOW = "INS_StatTrafficFlow";
      public const string INS_PHOTOMEDIA = "INS_PhotoMedia";
      public const string INS_PHOTOREF = "INS_PhotoRef";
      public const string INS_VIDEOMEDIA = "INS_VideoMedia";
      public const string INS_VIDEOREF = "INS_VideoRef";
      public const string INS_VIDEOTYPE = "INS_VideoType";
      public const string INS_VIDEOFORMAT = "INS_VideoFormat";
      public const string INS_INFORMATIONSOURCE = "INS_InformationSource";
      public const string INS_ISIMPERIAL = "INS_IsImperial";
      public const string INS_RADIALREF = "INS_RadialRef";
      public const string INS_AXIALREF = "INS_AxialRef";
      public const string INS_REVERSESETUP = "INS_ReverseSetup";
      public const string INS_MEMO = "INS_Memo";
      public const string INS_SOFTWARENAME = "INS_SoftwareName";
      public const string INS_SOFTWAREVERSION = "INS_SoftwareVersion";
      public const string INS_ENDOBJECT = "INS_EndObject";
      public const string INS_ENDOBJECTTYPE = "INS_EndObjectType";
      public const string INS_GEO_PROCESSDESCRIPTION = "INS_Geo_ProcessDescription";
      public const string INS_GEO_OBJART = "INS_Geo_ObjArt";
      public const string INS_GEO_OBJECTTYPE = "INS_Geo_ObjectType";
      public const string INS_GEO_POSITIONACCURACY = "INS_Geo_PositionAccuracy";
      public const string INS_GEO_HEIGHTACCURACY = "INS_Geo_HeightAccuracy";
      public const string INS_GEO_COMMENT = "INS_Geo_Comment";
      public const string INS_TRANSFORMMATRIX = "INS_TransformMatrix";
      public const string INS_SHAPE_WKT = "INS_Shape_WKT";
      public const string INS_SPARE1 = "INS_Spare1";
      public const string INS_SPARE2 = "INS_Spare2";
      public const string INS_SPARE3 = "INS_Spare3";
      public const string INS_SPARE4 = "INS_Spare4";
      public const string INS_SPARE5 = "INS_Spare5";
      public const string INS_SPARE6 = "INS_Spare6";
      public const string INS_SPARE7 = "INS_Spare7";
      public const string INS_SPARE8 = "INS_Spare8";
      public const string INS_SPARE9 = "INS_Spare9";
      public const string INS_SPARE10 = "INS_Spare10";
      public const string INS_SPARE11 = "INS_Spare11";
      public const string INS_SPARE12 = "INS_Spare12";
      public const string INS_SPARE13 = "INS_Spare13";
      public const string INS_SPARE14 = "INS_Spare14";
      public const string INS_SPARE15 = "INS_Spare15";
      public const string INS_SPARE16 = "INS_Spare16";
      public const string INS_MATERIAL = "INS_Material";
      public const string INS_SHAPE = "INS_Shape";
      public const string INS_SIZE1 = "INS_Size1";
      public const string INS_SIZE2 = "INS_Size2";
      public const string INS_HEIGHT = "INS_Height";
      public const string INS_DIMBST = "INS_DimBST";
      public const string INS_MATERIALBST = "INS_MaterialBST";
      public const string INS_MEASUREMENT_REF = "INS_Measurement_REF";
      public const string INS_REVIEWEDBY = "INS_ReviewedBy";
      public const string INS_REVIEWERCERTIFICATENUMBER = "INS_ReviewerCertificateNumber";
      public const string INS_CONSEQUENCEOFFAILURE = "INS_ConsequenceOfFailure";
      public const string INS_SAT = "INS_Sat";
      public const string INS_SATINUSE = "INS_SatInUse";
      public const string INS_SATNO = "INS_SatNo";
      public const string INS_REPAIR = "INS_Repair";
      public const string INS_DOCUMENTATION = "INS_Documentation";
      public const string INS_REVIEWDATE = "INS_ReviewDate";
      public const string INS_STARTYEAR = "INS_StartYear";
      public const string INS_PROJECTNO = "INS_ProjectNo";
      public const string INS_CONSTRUCTIONNO = "INS_ConstructionNo";
      public const string INS_GROUPNO = "INS_GroupNo";
      public const string INS_MUNICIPALITY = "INS_Municipality";
      public const string INS_SECTIONTYPE = "INS_SectionType";
      public const string INS_ORDERNUMBER = "INS_OrderNumber";
      public const string INS_ORDERTYPE = "INS_OrderType";
      public const string INS_PRESENT = "INS_Present";
      public const string INS_SURVEYTYPE = "INS_SurveyType";
      public const string INS_DIFFICULTY = "INS_Difficulty";
      public const string INS_USAGE = "INS_Usage";
      public const string INS_GAEBSTATUS = "INS_GAEBStatus";
      public const string INS_MERGESTATUS = "INS_MERGEStatus";
      public const string INS_WORKSTATUS = "INS_WORKStatus";
      public const string INS_LASTCLEANED = "INS_LastCleaned";
      public const string INS_LASTREPAIRED = "INS_LastRepaired";
      public const string INS_DATASOURCE = "INS_DataSource";
      public const string INS_SURFACECONDITION = "INS_SurfaceCondition";
      public const string INS_REQUIRESATTENTION = "INS_RequiresAttention";
      public const string INS_JOINTSTESTED = "INS_JointsTested";
      public const string INS_JOINTSPASSED = "INS_JointsPassed";
      public const string INS_JOINTSFAILED = "INS_JointsFailed";
      public const string INS_TOTALGALLONSUSED = "INS_TotalGallonsUsed";
      public const string INS_STRUCTURALMANUALGRADE = "INS_StructuralManualGrade";
      public const string INS_SERVICEMANUALGRADE = "INS_ServiceManualGrade";
      public const string INS_OTHERSOURCE = "INS_OtherSource";
      public const string INS_LINING = "INS_Lining";
      public const string INS_LININGTYPE = "INS_LiningType";
      public const string INS_LININGMATERIAL = "INS_LiningMaterial";
      public const string INS_LININGSELFSUPPORTING = "INS_LiningSelfSupporting";
      public const string INS_FOREIGN_REF = "INS_Foreign_REF";
      public const string INS_IMPEXPCTRL = "INS_ImpExpCtrl";
      public const string INS_SORTORDER = "INS_SortOrder";
      public const string INS_SYSDATA = "INS_SysData";
      public const string INS_DELETED = "INS_Deleted";
      public const string INS_TIMESTAMP = "INS_TimeStamp";
      public const string V_INS_ABANDONED = "V_INS_Abandoned";
      public const string V_INS_COMPLETED = "V_INS_Completed";
      public const string V_INS_COMBINED = "V_INS_Combined";
      public const string V_INS_UNKNOWNLENGTH = "V_INS_UnknownLength";
      public const string V_INS_CUSTOMER = "V_INS_Customer";
      public const string V_INS_MES_QUALITY = "V_INS_MES_Quality";
      public const string V_INS_MES_MEMO = "V_INS_MES_Memo";
      public const string V_INS_MES_METHOD = "V_INS_MES_Method";
      public const string V_INS_MES_CORRECTIONVALUE = "V_INS_MES_CorrectionValue";
      public const string V_INS_CCTV = "V_INS_CCTV";
      public const string V_INS_LASER = "V_INS_Laser";
      public const string V_INS_SONAR = "V_INS_Sonar";
      public const string V_INS_SIDEWALL = "V_INS_Sidewall";
      public const string V_INS_ZOOM = "V_INS_Zoom";
      public const string V_INS_OTHER = "V_INS_Other";
      public const string V_INS_SCANPATH = "V_INS_ScanPath";
      public const string V_INS_OLD = "V_INS_Old";
      public const string V_INS_SITE = "V_INS_Site";
      public const string V_INS_CONTRACTOR = "V_INS_Contractor";

    #endregion

    #region Sortorder enumerations

    /// <summary>
    /// Ready-made ORDER BY fragments for the list methods; each one refers to the query alias T0,
    /// so it only fits statements that use that alias.
    /// </summary>
    public static class SortOrderBy
    {
      /// <summary>
      /// Orders by the stored INS_SortOrder column alone.
      /// </summary>
      public const string Default = "T0.INS_SortOrder";

      /// <summary>
      /// Sorts by key first, then by type when keys are equal.
      /// </summary>
      public const string NameType = "T0.INS_Key, T0.INS_Type";

      /// <summary>
      /// Same two columns as NameType in the reverse order, grouping rows by type first.
      /// </summary>
      public const string TypeName = "T0.INS_Type, T0.INS_Key";
    }

    #endregion

    #region Public constructors

    /// <summary>
    /// Create new Business Object SecInspection
    /// </summary>
    public SecInspection(string key = "New Inspection", string type = "UKN", DateTime? date = null)
      : base(true)
    {
      // The record array holds exactly one new SECINSP, which gets a fresh GUID, the given key and
      // type, an inspected length of zero and the optional start date.
      m_object = new SECINSP[] { new SECINSP() };

      m_object[0].INS_PK = Guid.NewGuid();
      m_object[0].INS_Key = key;
      m_object[0].INS_Type = type;
      m_object[0].INS_InspectedLength = 0m;
      // A null date leaves INS_StartDate unset rather than defaulting it to the current time.
      m_object[0].INS_StartDate = date;

      // init entity key
      CreateEntityKey();

      // set object state
      this.ObjectState = new ObjectState(true, 1);
    }

    #endregion

    #region Public static methods

    /// <summary>
    /// Returns the first inspection whose key, type and start date match, treating a null or empty
    /// key or type and a null date as wildcards. Key and type compare case-insensitively. The
    /// context's tracked entries are searched first, so an Added or Modified record that is not yet
    /// saved can be found. If nothing matches there, the first matching row from the store is
    /// returned, or null.
    /// </summary>
    public static SECINSP FindByKeyAndTypeAndDate(WCUSEREntities ent, string key, string type, DateTime? date)
    {
      // Captures the arguments in one anonymous object that both the in-memory loop and the store
      // query below read.
      var z = new
              {
                key,
                type,
                date,
              };

      // look for SECINSP in the context first
      foreach (var r in
        ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Unchanged | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(SECINSP))))
      {
        // The Where clause keeps only entries whose entity type is exactly SECINSP, so this cast
        // cannot fail.
        var obj = (SECINSP)r.Entity;

        // check equality of requested key properties
        if (
          (string.IsNullOrEmpty(z.key) ? true : z.key.Equals(obj.INS_Key, StringComparison.OrdinalIgnoreCase)) &&
          (string.IsNullOrEmpty(z.type) ? true : z.type.Equals(obj.INS_Type, StringComparison.OrdinalIgnoreCase)) &&
          (!z.date.HasValue ? true : (obj.INS_StartDate == z.date)))
        {
          // A matching record that is marked Deleted ends the context scan with break instead of
          // being returned, and control falls through to the store query.
          if (r.State == EntityState.Deleted)
            break;

          // The first tracked match wins; later tracked records that also match are never checked.
          return obj;
        }
      }

      // Store fallback: with key "K1", type null and date null, only the key comparison narrows
      // the result, and FirstOrDefault yields null when no row matches.
      return
          ent.SECINSP.
            FirstOrDefault(
              r =>
                  (string.IsNullOrEmpty(z.key) ? true : r.INS_Key.Equals(z.key, StringComparison.OrdinalIgnoreCase)) &&
                  (string.IsNullOrEmpty(z.type) ? true : r.INS_Type.Equals(z.type, StringComparison.OrdinalIgnoreCase)) &&
                  (!z.date.HasValue ? true : (r.INS_StartDate == z.date)));
    }

    /// <summary>
    /// Works like FindByKeyAndTypeAndDate but also requires INS_Section_FK to equal the given
    /// section GUID, both in the tracked entries and in the store query. Key, type and date remain
    /// optional filters in the same way.
    /// </summary>
    public static SECINSP FindBySectionAndKeyAndTypeAndDate(WCUSEREntities ent, Guid section, string key, string type, DateTime? date)
    {
      // condition1 and condition2 hold the emptiness tests of key and type, worked out once; the
      // store query reads these flags where the context loop calls IsNullOrEmpty directly.
      var z = new
              {
                section,
                key,
                condition1 = string.IsNullOrEmpty(key),
                type,
                condition2 = string.IsNullOrEmpty(type),
                date,
              };

      // look for SECINSP in the context first
      foreach (var r in
        ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Unchanged | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(SECINSP))))
      {
        // Only entries of type SECINSP pass the filter above, so the cast is safe to assume here.
        var obj = (SECINSP)r.Entity;

        // check equality of requested key properties
        if (obj.INS_Section_FK == z.section)
          if (
            (string.IsNullOrEmpty(z.key) ? true : z.key.Equals(obj.INS_Key, StringComparison.OrdinalIgnoreCase)) &&
            (string.IsNullOrEmpty(z.type) ? true : z.type.Equals(obj.INS_Type, StringComparison.OrdinalIgnoreCase)) &&
            (!z.date.HasValue ? true : (obj.INS_StartDate == z.date)))
          {
            // As in the other finder, a Deleted match stops the scan and defers to the store.
            if (r.State == EntityState.Deleted)
              break;

            // Returns the tracked entity itself, so changes made to it are seen by the context.
            return obj;
          }
      }

      // Section equality is required in the store query as well, so a wildcard key, type and date
      // returns the first inspection of that section.
      return
          ent.SECINSP.
            FirstOrDefault(
              r =>
                  (r.INS_Section_FK == z.section) &&
                  (z.condition1 ? true : r.INS_Key.Equals(z.key, StringComparison.OrdinalIgnoreCase)) &&
                  (z.condition2 ? true : r.INS_Type.Equals(z.type, StringComparison.OrdinalIgnoreCase)) &&
                  (!z.date.HasValue ? true : (r.INS_StartDate == z.date)));
    }

    /// <summary>
    /// Hides BaseObjects.Delete. An options value above 1 deletes: when bit 0x02 is set, every
    /// observation, measurement and statistics row linked to this inspection is passed to
    /// OnDeleteCallBack with bit 8 added, before the inspection itself is deleted. An options value
    /// of 0 or 1, including any negative value, goes to DeleteUndo instead.
    /// </summary>
    public new static ObjectState Delete(System.Data.Entity.Core.Objects.ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
    {
      // For example options = 3 has bit 0x02 set, so the children are handled with options 11 and
      // the inspection with 3; options = 4 skips the children and deletes only the inspection.
      if (options > 1)
      {
        // for child objects
        if ((options & 0x02) == 2)
        {
          // set delete flags for observations first
          foreach (var x in SecObservation.SECOBSS((WCUSEREntities)ent, "T0.OBS_Inspection_FK = GUID'" + obj.PrimaryKey.ToString() + "'", null, -1, -1))
            obj.OnDeleteCallBack(new SecObservation(x), options | 8, reference);

          // set delete flags for measurements first
          foreach (var x in SecMes.SECMESS((WCUSEREntities)ent, "T0.MES_Inspection_FK = GUID'" + obj.PrimaryKey.ToString() + "'", null, -1, -1))
            obj.OnDeleteCallBack(new SecMes(x), options | 8, reference);

          // set delete flags for statistics first
          foreach (var x in SecStatistics.SECSTATS((WCUSEREntities)ent, "T0.STA_Inspection_FK = GUID'" + obj.PrimaryKey.ToString() + "'", null, -1, -1))
            obj.OnDeleteCallBack(new SecStatistics(x), options | 8, reference);
        }

        // set delete flags for inspection last
        return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
      }

      // This branch passes the same arguments to DeleteUndo without touching child records.
      return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
    }

    #endregion

    #region Public static NavigatorShortList method

    /// <summary>
    /// Builds an Entity SQL statement that selects INS_PK from SECINSP, always excludes rows with
    /// INS_Deleted set, ANDs in the optional criteria and appends the optional ORDER BY. The rows
    /// are turned into NavigatorObjects.
    /// </summary>
    public static NavigatorObjects[] NavigatorShortList(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
    {
      // The statement is built by plain concatenation, so criteria and orderBy must already be
      // valid Entity SQL using the alias T0.
      string stmt = "";

      // perform query
      stmt += "SELECT T0.INS_PK FROM WCUSEREntities.SECINSP AS T0 WHERE ((T0.INS_Deleted Is Null)";

      // Criteria go inside their own parentheses, so an OR inside them cannot escape the
      // deleted-row filter.
      if (!string.IsNullOrEmpty(criteria))
        stmt += " AND (" + criteria + ")";

      // Closes the WHERE clause parenthesis that was opened before the deleted-row filter.
      stmt += ")";

      // Without an orderBy the rows come back in whatever order the store returns them.
      if (!string.IsNullOrEmpty(orderBy))
        stmt += " ORDER BY " + orderBy;

      // Paging: skip = 20 with take = 10 gives Skip(20).Take(10); skip = 5 with take = 0 gives
      // Skip(5) with no limit; a negative skip with any take applies neither, because the first
      // branch ignores take and only skips when skip is above 0.
      IQueryable<DbDataRecord> query =
        (skip < 0 || take <= 0)
          ? (skip > 0 ? new ObjectQuery<DbDataRecord>(stmt, ent, MergeOption).Skip(skip) : new ObjectQuery<DbDataRecord>(stmt, ent, MergeOption))
          : (skip > 0 ? new ObjectQuery<DbDataRecord>(stmt, ent, MergeOption).Skip(skip).Take(take) : new ObjectQuery<DbDataRecord>(stmt, ent, MergeOption).Take(take));

      // return navigator objects
      return query.ToNavigatorObjects().ToArray();
    }

    #endregion

    #region Public static TreeViewShortList method

    /// <summary>
    /// Reuses SECINSPS for filtering and paging, then maps each record to a tree node whose parent
    /// is the owning section's GUID and whose type is INS_Type.
    /// </summary>
    public static TreeViewObjects[] TreeViewShortList(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
    {
      return SECINSPS(ent, criteria, orderBy, skip, take).Select(r => new TreeViewObjects { Value = r.Value, Display = r.Display, _Type = r.INS_Type, Parent = r.INS_Section_FK }).ToArray();
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Resolves the owning section through OnFindCallBack using INS_Section_FK. Null comes back
    /// when the callback is unset, this object is invalid, or the section carries a Deleted value.
    /// </summary>
    public Section GetSection()
    {
      if ((OnFindCallBack != null) && (IsValid(this)))
      {
        // INS_Section_FK is read without a HasValue check, unlike the nullable references below.
        var obj = OnFindCallBack(typeof(Section), this.Data.INS_Section_FK);

        // A section that is soft-deleted is treated as absent.
        if (!obj.Deleted.HasValue)
          return (Section)obj;
      }

      return null;
    }

    /// <summary>
    /// Finds the contractor participant. It starts from this inspection's job, or the job flagged
    /// JOB_IsDefault when there is none, and takes its first participant of type CON. If the job
    /// has none, the first ProjectPX entry of type CON supplies a participant reference, which is
    /// then looked up by primary key. Null comes back when no job is found or when neither source
    /// yields a participant.
    /// </summary>
    public PARTICIPANT GetContractor()
    {
      PARTICIPANT company = null;

      // GetJob already returns null for a missing or soft-deleted job, which triggers the
      // default-job fallback.
      var job = GetJob();
      if ((job == null) || (job.Data == null))
      {
        // Empty criteria and zero skip and take go to the select callback, and only the first
        // returned default job is used.
        var jobitems = (JOB[])OnSelectCallBack(typeof(Job), "T0.JOB_IsDefault = True", "", 0, 0);

        if (jobitems.Length > 0)
          job = new Job(jobitems[0]);
      }

      // After the fallback there may still be no job, and then there is no contractor either.
      if ((job == null) || (job.Data == null))
        return null;

      // lookup participants first
      var participants = job.PARTICIPANTS("T0.P_Type = 'CON'", null, 0, 0);
      // A participant list is used only when it is non-null and non-empty; otherwise the project
      // list is consulted.
      if ((participants != null) && (participants.Length > 0))
        company = participants[0];
      else // select from latest project list
      {
        // No order is given, so "first" depends on the order the select callback returns.
        var projectpx = (PROJECTPX[])OnSelectCallBack(typeof(ProjectPX), "T0.PPX_Type = 'CON'", "", 0, 0);
        if ((projectpx.Length > 0) && projectpx[0].PPX_Participant_REF.HasValue)
        {
          // The first project entry is used only when it has a participant reference.
          var ppk = projectpx[0].PPX_Participant_REF.Value;

          // Looks up the referenced participant by primary key; an empty result leaves company
          // null.
          var pa = (PARTICIPANT[])OnSelectCallBack(typeof(Participant), "T0.P_PK = GUID'" + ppk.ToString() + "'", "", 0, 0);
          if (pa.Length > 0)
            company = pa[0];
        }
      }

      // company stays null unless one of the two lookups succeeded.
      return company;
    }

    /// <summary>
    /// Recomputes inspected length and observation ordering on the loaded SECOBS collection.
    /// Inspected length becomes the largest non-deleted distance minus the smallest. Non-deleted
    /// observations are numbered 1..n by distance, time counter, old sort order and timestamp. Each
    /// one with a distance gets a distance-to-go from the section length. Deleted observations then
    /// continue the numbering after n.
    /// </summary>
    public void ReOrderObservations()
    {
      // dir negates the smallest distance, so adding it to the largest gives their difference.
      int dir = -1;

      if (this.Data != null)
      {
        // Loads the observation collection from the store once; later passes read it in memory.
        if (!this.Data.SECOBS.IsLoaded)
          this.Data.SECOBS.Load();

        // head is the smallest non-null distance among non-deleted observations, or null when
        // there are none.
        var head = (this.Data.SECOBS
                    .Where(item => ((item.OBS_Deleted == null) && (item.OBS_Distance != null))).OrderBy(item => item.OBS_Distance))
                    .Select(item => item.OBS_Distance).FirstOrDefault();
        // tail is the largest such distance; head and tail come from the same set, so they are
        // both null or both set.
        var tail = (this.Data.SECOBS
                    .Where(item => ((item.OBS_Deleted == null) && (item.OBS_Distance != null))).OrderByDescending(item => item.OBS_Distance))
                    .Select(item => item.OBS_Distance).FirstOrDefault();

        // With distances 2.0 to 50.0, head becomes -2.0.
        if (head != null)
          head = head * dir;

        // -1 marks "no length found", which leaves INS_InspectedLength unchanged.
        Decimal len = -1.0m;

        // Continuing the example, len = 50.0 + (-2.0) = 48.0. A single observation at 7.0 gives
        // len 0.
        if ((head != null) && (tail != null))
          len = tail.Value + head.Value;
        else if (tail != null)
          len = tail.Value;

        // Zero is a valid length here, so one observation still overwrites the stored length with
        // 0.
        if (len >= 0.0m)
          this.Data.INS_InspectedLength = len;

        // Null distances sort before any value in this in-memory ordering; the later keys break
        // ties between equal distances.
        var sorted =
          this.Data.SECOBS
            .Where(item => item.OBS_Deleted == null)
            .OrderBy(item => item.OBS_Distance)
            .ThenBy(item => item.OBS_TimeCtr)
            .ThenBy(item => item.OBS_SortOrder)
            .ThenBy(item => item.OBS_TimeStamp);

        // Sort orders start at 1 and are shared across both loops below.
        int i = 0;

        // With no distances, head becomes 0 so the distance-to-go subtraction below uses the raw
        // section length.
        if (head == null)
          head = 0.0m;

        foreach (var r in sorted)
        {
          i++;

          // The section reference is loaded at most once, on the first observation that needs it.
          if (!this.Data.SECTIONReference.IsLoaded)
            this.Data.SECTIONReference.Load();

          // Overwrites the old sort order, which was itself one of the ordering keys above.
          r.OBS_SortOrder = i;

          // Example: section length 60, head -2.0, distance 10.0 gives (60 - (-2.0)) - 10.0 =
          // 52.0. Observations without a distance, or a section without a length, keep their
          // previous value.
          if (this.Data.SECTION.OBJ_Length != null)
            if (r.OBS_Distance != null)
              r.OBS_DistanceToGo = (this.Data.SECTION.OBJ_Length - head) - r.OBS_Distance;
        }

        // last set sortorder for deleted observations
        sorted =
          this.Data.SECOBS
            .Where(item => item.OBS_Deleted != null)
            .OrderBy(item => item.OBS_Distance)
            .ThenBy(item => item.OBS_TimeCtr)
            .ThenBy(item => item.OBS_SortOrder)
            .ThenBy(item => item.OBS_TimeStamp);

        // Deleted observations get numbers after all live ones, e.g. 5 live and 2 deleted give 6
        // and 7, and their distance-to-go is not touched.
        foreach (var r in sorted)
        {
          i++;

          // Only the sort order is written for deleted rows.
          r.OBS_SortOrder = i;
        }
      }
    }

    #region Observation methods

    /// <summary>
    /// Selects observations belonging to this inspection through OnSelectCallBack. Any caller
    /// criteria is wrapped and ANDed with the inspection filter, for example "X" becomes "(X) AND
    /// (T0.OBS_Inspection_FK = GUID '...')". Null comes back when no select callback is set.
    /// </summary>
    public SECOBS[] SECOBS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
    {
      if (OnSelectCallBack != null)
      {
        if (!string.IsNullOrEmpty(criteria))
          criteria = "(" + criteria + ") AND ";

        criteria += "(T0.OBS_Inspection_FK = GUID '" + PrimaryKey.ToString() + "')";

        // orderBy, skip and take pass through unchanged, so their meaning for 0 is decided by the
        // callback.
        return (SECOBS[])OnSelectCallBack(typeof(SecObservation), criteria, orderBy, skip, take);
      }

      return null;
    }

    /// <summary>
    /// Asks OnNewCallBack to create an observation, passing distance, op code, this inspection's
    /// key and seekFirst. When the result is valid, its foreign key is set to this inspection. An
    /// invalid result is still returned, without that foreign key being set.
    /// </summary>
    public SecObservation NewObservation(Decimal? distance = null, string opCode = null, bool seekFirst = false)
    {
      if (OnNewCallBack != null)
      {
        var newSecObs = (SecObservation)OnNewCallBack(typeof(SecObservation), "", distance, opCode, PrimaryKey, seekFirst);

        if (IsValid(newSecObs))
          newSecObs.Data.OBS_Inspection_FK = PrimaryKey;

        return newSecObs;
      }

      return null;
    }

    #endregion

    #region Statistics methods

    /// <summary>
    /// Same wrapping pattern as SECOBS, filtering statistics rows by STA_Inspection_FK; null when
    /// the select callback is unset.
    /// </summary>
    public SECSTAT[] SECSTATS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
    {
      if (OnSelectCallBack != null)
      {
        if (!string.IsNullOrEmpty(criteria))
          criteria = "(" + criteria + ") AND ";

        criteria += "(T0.STA_Inspection_FK = GUID '" + PrimaryKey.ToString() + "')";

        return (SECSTAT[])OnSelectCallBack(typeof(SecStatistics), criteria, orderBy, skip, take);
      }

      return null;
    }

    /// <summary>
    /// Creates a statistics record of the given type through OnNewCallBack and links it to this
    /// inspection when valid; the unlinked object is returned otherwise.
    /// </summary>
    public SecStatistics NewStatistics(string type = "UKN", bool seekFirst = false)
    {
      if (OnNewCallBack != null)
      {
        var newSecStat = (SecStatistics)OnNewCallBack(typeof(SecStatistics), "", type, PrimaryKey, seekFirst);

        if (IsValid(newSecStat))
          newSecStat.Data.STA_Inspection_FK = PrimaryKey;

        return newSecStat;
      }

      return null;
    }

    #endregion

    #region Job methods

    /// <summary>
    /// Links this inspection to a job, or clears the link when the job is not valid. With copyData,
    /// the job's defaults are also copied onto the inspection. Nothing changes when this inspection
    /// itself is invalid.
    /// </summary>
    public void SetJob(Job obj, bool copyData = false)
    {
      if (IsValid(this) == false)
        return;

      if (IsValid(obj))
      {
        // Only a valid job gets its key stored; copyData has no effect on the clearing branch.
        this.Data.INS_Job_FK = obj.PrimaryKey;

        // if requested, copy default properties onto inspeciton
        if (copyData)
        {
          // Catalog and template are overwritten only when the job has a default, so an existing
          // value survives a job without one.
          if (obj.Data.JOB_DefSectionCat_REF != null)
            this.Data.INS_Catalog_REF = obj.Data.JOB_DefSectionCat_REF.Value;

          if (obj.Data.JOB_DefSectionTpl_REF != null)
            this.Data.INS_Template_REF = obj.Data.JOB_DefSectionTpl_REF.Value;

          // From here on the values are copied unconditionally, so a null on the job also clears
          // the matching inspection field.
          this.Data.INS_EndDate = obj.Data.JOB_EndDate;
          this.Data.INS_EndTime = obj.Data.JOB_EndTime;

          this.Data.INS_Operator_REF = obj.Data.JOB_Operator_REF;
          this.Data.INS_Equipment_REF = obj.Data.JOB_Equipment_REF;
          this.Data.INS_Camera_REF = obj.Data.JOB_Camera_REF;

          this.Data.INS_Standard = obj.Data.JOB_DefStandard;
          this.Data.INS_Purpose = obj.Data.JOB_Purpose;
          // Start date and time come from the job's execution date and time and replace any date
          // given to the constructor.
          this.Data.INS_StartDate = obj.Data.JOB_ExecutionDate;
          this.Data.INS_StartTime = obj.Data.JOB_ExecutionTime;
          // The inspection type is replaced by the job type as well.
          this.Data.INS_Type = obj.Data.JOB_Type;
        }
      }
      else
        this.Data.INS_Job_FK = null;
    }

    /// <summary>
    /// Returns the linked job through OnFindCallBack. Null comes back when there is no callback,
    /// this object is invalid, no job key is set, or the job is soft-deleted.
    /// </summary>
    public Job GetJob()
    {
      if ((OnFindCallBack != null) && (IsValid(this)))
      {
        if (this.Data.INS_Job_FK.HasValue)
        {
          var obj = OnFindCallBack(typeof(Job), this.Data.INS_Job_FK.Value);

          if (!obj.Deleted.HasValue)
            return (Job)obj;
        }
      }

      return null;
    }

    #endregion

    #region Node methods

    /// <summary>
    /// Stores a valid node's key as the start node, or clears the reference for an invalid node;
    /// nothing changes when this inspection is invalid.
    /// </summary>
    public void SetStartNode(Node obj)
    {
      if (IsValid(this) == false)
        return;

      if (IsValid(obj))
        this.Data.INS_StartNode_REF = obj.PrimaryKey;
      else
        this.Data.INS_StartNode_REF = null;
    }

    /// <summary>
    /// Same lookup pattern as GetJob, using INS_StartNode_REF.
    /// </summary>
    public Node GetStartNode()  
    {
      if ((OnFindCallBack != null) && (IsValid(this)))
      {
        if (this.Data.INS_StartNode_REF.HasValue)
        {
          var obj = OnFindCallBack(typeof(Node), this.Data.INS_StartNode_REF.Value);

          if (!obj.Deleted.HasValue)
            return (Node)obj;
        }
      }

      return null;
    }

    /// <summary>
    /// End-node counterpart of SetStartNode, writing INS_EndNode_REF.
    /// </summary>
    public void SetEndNode(Node obj)
    {
      if (IsValid(this) == false)
        return;

      if (IsValid(obj))
        this.Data.INS_EndNode_REF = obj.PrimaryKey;
      else
        this.Data.INS_EndNode_REF = null;
    }

    /// <summary>
    /// Resolves INS_EndNode_REF; soft-deleted nodes read as null.
    /// </summary>
    public Node GetEndNode()  
    {
      if ((OnFindCallBack != null) && (IsValid(this)))
      {
        if (this.Data.INS_EndNode_REF.HasValue)
        {
          var obj = OnFindCallBack(typeof(Node), this.Data.INS_EndNode_REF.Value);

          if (!obj.Deleted.HasValue)
            return (Node)obj;
        }
      }

      return null;
    }
    
    #endregion

    #region Operator methods

    /// <summary>
    /// Sets or clears INS_Operator_REF following the same validity rules as the other setters.
    /// </summary>
    public void SetOperator(_Operator obj)
    {
      if (IsValid(this) == false)
        return;

      if (IsValid(obj))
        this.Data.INS_Operator_REF = obj.PrimaryKey;
      else
        this.Data.INS_Operator_REF = null;
    }

    /// <summary>
    /// Resolves the operator reference; a soft-deleted operator yields null.
    /// </summary>
    public _Operator GetOperator()
    {
      if ((OnFindCallBack != null) && (IsValid(this)))
      {
        if (this.Data.INS_Operator_REF.HasValue)
        {
          var obj = OnFindCallBack(typeof(_Operator), this.Data.INS_Operator_REF.Value);

          if (!obj.Deleted.HasValue)
            return (_Operator)obj;
        }
      }

      return null;
    }

    /// <summary>
    /// Uses the _Operator type for the INS_Present_REF reference as well, with the same
    /// set-or-clear rule.
    /// </summary>
    public void SetPresent(_Operator obj)
    {
      if (IsValid(this) == false)
        return;

      if (IsValid(obj))
        this.Data.INS_Present_REF = obj.PrimaryKey;
      else
        this.Data.INS_Present_REF = null;
    }

    /// <summary>
    /// Resolves INS_Present_REF as an _Operator, returning null when unset or soft-deleted.
    /// </summary>
    public _Operator GetPresent()
    {
      if ((OnFindCallBack != null) && (IsValid(this)))
      {
        if (this.Data.INS_Present_REF.HasValue)
        {
          var obj = OnFindCallBack(typeof(_Operator), this.Data.INS_Present_REF.Value);

          if (!obj.Deleted.HasValue)
            return (_Operator)obj;
        }
      }

      return null;
    }

    #endregion

    #region Equipment methods

    /// <summary>
    /// Sets or clears INS_Equipment_REF.
    /// </summary>
    public void SetEquipment(Equipment obj)
    {
      if (IsValid(this) == false)
        return;

      if (IsValid(obj))
        this.Data.INS_Equipment_REF = obj.PrimaryKey;
      else
        this.Data.INS_Equipment_REF = null;
    }

    /// <summary>
    /// Resolves INS_Equipment_REF through the find callback as an Equipment object.
    /// </summary>
    public Equipment GetEquipment()
    {
      if ((OnFindCallBack != null) && (IsValid(this)))
      {
        if (this.Data.INS_Equipment_REF.HasValue)
        {
          var obj = OnFindCallBack(typeof(Equipment), this.Data.INS_Equipment_REF.Value);

          if (!obj.Deleted.HasValue)
            return (Equipment)obj;
        }
      }

      return null;
    }

    /// <summary>
    /// The camera is stored as an Equipment reference in INS_Camera_REF.
    /// </summary>
    public void SetCamera(Equipment obj)
    {
      if (IsValid(this) == false)
        return;

      if (IsValid(obj))
        this.Data.INS_Camera_REF = obj.PrimaryKey;
      else
        this.Data.INS_Camera_REF = null;
    }

    /// <summary>
    /// Resolves INS_Camera_REF with the Equipment type, so the same callback serves both equipment
    /// and camera.
    /// </summary>
    public Equipment GetCamera()
    {
      if ((OnFindCallBack != null) && (IsValid(this)))
      {
        if (this.Data.INS_Camera_REF.HasValue)
        {
          var obj = OnFindCallBack(typeof(Equipment), this.Data.INS_Camera_REF.Value);

          if (!obj.Deleted.HasValue)
            return (Equipment)obj;
        }
      }

      return null;
    }

    #endregion

    #region Catalog methods

    /// <summary>
    /// Both overloads write the same INS_Catalog_REF column, so a Catalog or a CatalogDir key can
    /// end up there.
    /// </summary>
    public void SetCatalog(Catalog obj)
    {
      if (IsValid(this) == false)
        return;

      if (IsValid(obj))
        this.Data.INS_Catalog_REF = obj.PrimaryKey;
      else
        this.Data.INS_Catalog_REF = null;
    }

    /// <summary>
    /// CatalogDir overload; GetCatalog still resolves the stored key as a Catalog.
    /// </summary>
    public void SetCatalog(CatalogDir obj)
    {
      if (IsValid(this) == false)
        return;

      if (IsValid(obj))
        this.Data.INS_Catalog_REF = obj.PrimaryKey;
      else
        this.Data.INS_Catalog_REF = null;
    }

    /// <summary>
    /// Returns the inspection's own catalog when INS_Catalog_REF is set. Otherwise it falls back to
    /// the linked job's default section catalog. If the reference is set but points to a
    /// soft-deleted catalog, the result is null and the job default is not tried.
    /// </summary>
    public Catalog GetCatalog()
    {
      if ((OnFindCallBack != null) && (IsValid(this)))
      {
        if (this.Data.INS_Catalog_REF.HasValue)
        {
          var obj = OnFindCallBack(typeof(Catalog), this.Data.INS_Catalog_REF.Value);

          if (!obj.Deleted.HasValue)
            return (Catalog)obj;
        }
        else if (this.Data.INS_Job_FK.HasValue)
        {
          // This lookup skips the soft-delete check; IsValid is the only guard before the job
          // default is asked for.
          var jobItem = (Job)OnFindCallBack(typeof(Job), this.Data.INS_Job_FK.Value);

          if (IsValid(jobItem))
            return jobItem.GetDefaultSectionCatalog();
        }
      }

      return null;
    }

    #endregion

    #region Template methods

    /// <summary>
    /// Both template overloads share INS_Template_REF, whichever template kind is passed.
    /// </summary>
    public void SetTemplate(UserTemplate obj)
    {
      if (IsValid(this) == false)
        return;

      if (IsValid(obj))
        this.Data.INS_Template_REF = obj.PrimaryKey;
      else
        this.Data.INS_Template_REF = null;
    }

    /// <summary>
    /// SysTemplate overload; GetTemplate resolves the stored key as a UserTemplate.
    /// </summary>
    public void SetTemplate(SysTemplate obj)
    {
      if (IsValid(this) == false)
        return;

      if (IsValid(obj))
        this.Data.INS_Template_REF = obj.PrimaryKey;
      else
        this.Data.INS_Template_REF = null;
    }

    /// <summary>
    /// Same precedence as GetCatalog: own template first, then the job's default section template
    /// only when no reference is set at all.
    /// </summary>
    public UserTemplate GetTemplate()
    {
      if ((OnFindCallBack != null) && (IsValid(this)))
      {
        if (this.Data.INS_Template_REF.HasValue)
        {
          var obj = OnFindCallBack(typeof(UserTemplate), this.Data.INS_Template_REF.Value);

          if (!obj.Deleted.HasValue)
            return (UserTemplate)obj;
        }
        else if (this.Data.INS_Job_FK.HasValue)
        {
          var jobItem = (Job)OnFindCallBack(typeof(Job), this.Data.INS_Job_FK.Value);

          if (IsValid(jobItem))
            return jobItem.GetDefaultSectionTemplate();
        }
      }

      return null;
    }

    #endregion

    #region Participant methods

    /// <summary>
    /// Delegates to the shared participant query in the base class.
    /// </summary>
    public PARTICIPANT[] PARTICIPANTS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
    {
      return S_PARTICIPANTS(criteria, orderBy, skip, take);
    }

    /// <summary>
    /// Delegates to the base class to link a participant under the given role type, "UKN" when none
    /// is given.
    /// </summary>
    public SecPX AddParticipantAs(Participant participant, string asType = "UKN")
    {
      return S_AddParticipantAs(participant, asType);
    }

    #endregion

    #region Document methods

    /// <summary>
    /// Adds nothing to the base document query; calls pass straight through.
    /// </summary>
    public override DOCU[] DOCUMENTS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
    {
      return base.DOCUMENTS(criteria, orderBy, skip, take);
    }

    /// <summary>
    /// Passes straight to the base implementation, keeping the exclusive flag.
    /// </summary>
    public override DocuX AddDocument(Docu obj, bool exclusive)
    {
      return base.AddDocument(obj, exclusive);
    }

    #endregion

    #region Client feedback methods

    /// <summary>
    /// Returns the first clip attached to this inspection's observations. Observations are walked
    /// in distance order, and the first one with a multimedia row of type CLI wins. That row is
    /// wrapped into a SecObsMM through OnNewCallBack. Null comes back when nothing matches or no
    /// select callback is set.
    /// </summary>
    public SecObsMM GetInspectionClip()
    {
      if (OnSelectCallBack != null)
      {
        // Ordering by T0.OBS_Distance makes "first" mean the clip nearest the start of the
        // inspection.
        var obs = (SECOBS[])OnSelectCallBack(typeof(SecObservation), "(T0.OBS_Inspection_FK = GUID '" + PrimaryKey.ToString() + "')", "T0.OBS_Distance", 0, 0);

        string condition;

        foreach (var r in obs)
        {
          // The condition is rebuilt for each observation, so the number of queries grows with the
          // number of observations until a clip is found.
          condition = "(T0.OMM_Observation_FK = GUID '" + r.OBS_PK.ToString() + "') AND (T0.OMM_Type = 'CLI')";

          var ann = (SECOBSMM[])OnSelectCallBack(typeof(SecObsMM), condition, "", 0, 0);

          // OnNewCallBack is called without a null check here, unlike the New methods below.
          if (ann.Length > 0)
            return (SecObsMM)OnNewCallBack(typeof(SecObsMM), ann[0]);
        }
      }

      return null;
    }

    #endregion

    #region Measurement methods

    /// <summary>
    /// Same criteria wrapping as SECOBS, filtering measurements by MES_Inspection_FK.
    /// </summary>
    public SECMES[] SECMESS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
    {
      if (OnSelectCallBack != null)
      {
        if (!string.IsNullOrEmpty(criteria))
          criteria = "(" + criteria + ") AND ";

        criteria += "(T0.MES_Inspection_FK = GUID '" + PrimaryKey.ToString() + "')";

        return (SECMES[])OnSelectCallBack(typeof(SecMes), criteria, orderBy, skip, take);
      }

      return null;
    }

    /// <summary>
    /// Creates a measurement with name, type and optional date through OnNewCallBack and links it
    /// to this inspection when valid; null when no new callback is set.
    /// </summary>
    public SecMes NewSecMes(string name = "New Measurement", string type = "UKN", DateTime? date = null, bool seekFirst = false)
    {
      if (OnNewCallBack != null)
      {
        var newSecMes = (SecMes)OnNewCallBack(typeof(SecMes), "", name, type, date, PrimaryKey, seekFirst);

        if (IsValid(newSecMes))
          newSecMes.Data.MES_Inspection_FK = PrimaryKey;

        return newSecMes;
      }

      return null;
    }

    #endregion

    #endregion
    
    #region Public constructors

    /// <summary>
    /// A call with no arguments binds to this constructor rather than the one with defaulted
    /// parameters, so it does none of that constructor's record, key or state setup.
    /// </summary>
    public SecInspection() {}

    /// <summary>
    /// Wraps an existing single entity record.
    /// </summary>
    public SecInspection(SECINSP obj)
      : base(obj) {}

    /// <summary>
    /// Wraps several records at once, as BaseObjects accepts an array.
    /// </summary>
    public SecInspection(SECINSP[] obj)
      : base(obj) {}

    /// <summary>
    /// Builds a wrapper that carries an error instead of a record.
    /// </summary>
    public SecInspection(Exception err)
      : base(err) {}

    #endregion

    #region Public static methods

    /// <summary>
    /// Passes criteria, order and paging to the base GetObjects; TreeViewShortList builds on this
    /// method.
    /// </summary>
    public static SECINSP[] SECINSPS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
    {
      return GetObjects(ent, criteria, orderBy, skip, take);
    }

    #endregion
  }

  #endregion
}
