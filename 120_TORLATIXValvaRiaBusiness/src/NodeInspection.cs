/*
 * Wraps inspection records (NODINSP entities) and handles their whole lifecycle. It creates new
 * records with fresh GUID keys and finds existing ones by key, type and start date, checking the
 * Entity Framework change tracker before the database. It deletes records, optionally cascading to
 * observations, measurements and statistics. It also builds paged SQL lists, renumbers
 * observations and derives the inspected length, and links the record to jobs, operators,
 * equipment, catalogs and templates by GUID reference. Child lists and related objects are reached
 * through the OnSelectCallBack, OnNewCallBack and OnFindCallBack delegates. Each such method
 * returns null when its delegate is not set. Filters are SQL fragments that use the table alias T0
 * and a GUID '...' literal for foreign keys.
 */
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using EntityState = System.Data.Entity.EntityState;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Business wrapper over NODINSP entities, built on BaseObjects&lt;NodeInspection, NODINSP&gt;.
    /// Its members reach the current record through Data and its GUID through PrimaryKey. Setters
    /// and getters act only when IsValid(this) holds, so a wrapper with no valid record silently
    /// ignores changes and returns null.
    /// </summary>
    [Serializable]
    [DataContract]
    [DefaultProperty("Name")]
    public sealed class NodeInspection : BaseObjects<NodeInspection, NODINSP>
    {
        #region String Constants

        /// <summary>
        /// Ready-made ORDER BY fragments. They qualify columns with the alias T0, so they fit only
        /// queries that alias NODINSP as T0, such as those issued through the select callbacks.
        /// </summary>
        public static class SortOrderBy
        {
            public const string Default = "T0.INS_SortOrder";
            public const string NameType = "T0.INS_Key, T0.INS_Type";
            public const string TypeName = "T0.INS_Type, T0.INS_Key";
        }

        #region Key Names

        /// <summary>
        /// Column names of the NODINSP table, for building criteria and ORDER BY text. INS_PK is
        /// the GUID primary key that the new-record constructor fills with Guid.NewGuid().
        /// </summary>
        public const string INS_PK = "INS_PK";
        public const string INS_NODE_FK = "INS_Node_FK";
        public const string INS_JOB_FK = "INS_Job_FK";
        public const string INS_KEY = "INS_Key";
        public const string INS_TYPE = "INS_Type";
        public const string INS_STANDARD = "INS_Standard";
        public const string INS_STANDARDVERSION = "INS_StandardVersion";
        public const string INS_ORIGSTANDARD = "INS_OrigStandard";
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
        public const string INS_METHOD = "INS_Method";
        public const string INS_PURPOSE = "INS_Purpose";
        public const string INS_DRAINAGE = "INS_Drainage";
        public const string INS_INSPECTIONDIR = "INS_InspectionDir";
        public const string INS_OPERATOR_REF = "INS_Operator_REF";
        public const string INS_PRESENT_REF = "INS_Present_REF";
        public const string INS_EQUIPMENT_REF = "INS_Equipment_REF";
        public const string INS_CAMERA_REF = "INS_Camera_REF";
        public const string INS_INSPECTEDLENGTH = "INS_InspectedLength";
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
        public const string INS_CONDITION = "INS_Condition";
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
        public const string INS_RATE = "INS_Rate";
        public const string INS_RATEMANUAL = "INS_RateManual";
        public const string INS_RATETEXT = "INS_RateText";
        public const string INS_RATEDATE = "INS_RateDate";
        public const string INS_RATEVISA = "INS_RateVisa";
        public const string INS_HIGHESTGRADE = "INS_HighestGrade";
        public const string INS_RUNOFF = "INS_RunOff";
        public const string INS_EVIDENCESURCHARGE = "INS_EvidenceSurcharge";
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
        public const string INS_MEASUREMENT_REF = "INS_Measurement_REF";
        public const string INS_REVIEWEDBY = "INS_ReviewedBy";
        public const string INS_REVIEWERCERTIFICATENUMBER = "INS_ReviewerCertificateNumber";
        public const string INS_CONSEQUENCEOFFAILURE = "INS_ConsequenceOfFailure";
        public const string INS_GAEBSTATUS = "INS_GAEBStatus";
        public const string INS_MERGESTATUS = "INS_MERGEStatus";
        public const string INS_WORKSTATUS = "INS_WORKStatus";
        public const string INS_EVIDENCEVERMIN = "INS_EvidenceVermin";
        public const string INS_DEPTHSURCHARGE = "INS_DepthSurcharge";
        public const string INS_DEPTHFLOW = "INS_DepthFlow";
        public const string INS_DEPTHSILT = "INS_DepthSilt";
        public const string INS_LASTCLEANED = "INS_LastCleaned";
        public const string INS_LASTREPAIRED = "INS_LastRepaired";
        public const string INS_DATASOURCE = "INS_DataSource";
        public const string INS_SURFACECONDITION = "INS_SurfaceCondition";
        public const string INS_REQUIRESATTENTION = "INS_RequiresAttention";
        public const string INS_OTHERSOURCE = "INS_OtherSource";
        public const string INS_REVIEWDATE = "INS_ReviewDate";
        public const string INS_STARTYEAR = "INS_StartYear";
        public const string INS_CONSTRUCTIONNO = "INS_ConstructionNo";
        public const string INS_GROUPNO = "INS_GroupNo";
        public const string INS_MUNICIPALITY = "INS_Municipality";
        public const string INS_ORDERNUMBER = "INS_OrderNumber";
        public const string INS_ORDERTYPE = "INS_OrderType";
        public const string INS_PROJECTNO = "INS_ProjectNo";
        public const string INS_SURVEYTYPE = "INS_SurveyType";
        public const string INS_DIFFICULTY = "INS_Difficulty";
        public const string INS_LINING = "INS_Lining";
        public const string INS_LININGTYPE = "INS_LiningType";
        public const string INS_LININGMATERIAL = "INS_LiningMaterial";
        public const string INS_LONGSIDEREF = "INS_LongsideRef";
        public const string INS_NORTHREF = "INS_NorthRef";
        public const string INS_FOREIGN_REF = "INS_Foreign_REF";
        public const string INS_IMPEXPCTRL = "INS_ImpExpCtrl";
        public const string INS_SORTORDER = "INS_SortOrder";
        public const string INS_SYSDATA = "INS_SysData";
        public const string INS_DELETED = "INS_Deleted";
        public const string INS_TIMESTAMP = "INS_TimeStamp";

        #endregion Key Names

        #region Complex Names

        public const string V_INS_ABANDONED = "V_INS_Abandoned";
        public const string V_INS_COMPLETED = "V_INS_Completed";
        public const string V_INS_CUSTOMER = "V_INS_Customer";
        public const string V_INS_MES_QUALITY = "V_INS_MES_Quality";
        public const string V_INS_MES_MEMO = "V_INS_MES_Memo";
        public const string V_INS_MES_METHOD = "V_INS_MES_Method";
        public const string V_INS_MES_CORRECTIONVALUE = "V_INS_MES_CorrectionValue";
        public const string V_INS_SCANPATH = "V_INS_ScanPath";
        public const string V_INS_OLD = "V_INS_Old";
        public const string V_INS_SITE = "V_INS_Site";
        public const string V_INS_CONTRACTOR = "V_INS_Contractor";

        #endregion Complex Names

        #endregion String Constants

        /// <summary>
        /// Creates a brand-new inspection rather than wrapping a loaded one. It builds a
        /// one-element entity array with a new GUID key and the given key, type and optional start
        /// date, then creates the entity key and marks the object state. With no arguments the
        /// record gets key "New Inspection", type "UKN" and a null start date.
        /// </summary>
        public NodeInspection(string key = "New Inspection", string type = "UKN", DateTime? date = null) : base(true)
        {
            m_object = new NODINSP[1];
            m_object[0] = new NODINSP();
            // The key is generated here, so two new inspections never share a primary key even
            // when their key and type strings are equal.
            m_object[0].INS_PK = Guid.NewGuid();
            m_object[0].INS_Key = key;
            m_object[0].INS_Type = type;
            m_object[0].INS_StartDate = date;
            // Runs only after INS_PK and the other fields have been assigned on the single entity.
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// Finds one inspection matching key, type and start date, each ignored when empty or null.
        /// Tracked entities in the context are searched first, so unsaved additions and edits are
        /// seen. Only when none of them matches is the database queried with the same filters
        /// through FirstOrDefault. Key and type compare case-insensitively. For example, key
        /// "mh-01" with type null and date null matches a tracked record whose key is "MH-01",
        /// whatever its type and date.
        /// </summary>
        public static NODINSP FindByKeyAndTypeAndDate(WCUSEREntities ent, string key, string type, DateTime? date)
        {
            //(1) The entity must exist in the local cache including the current modifications.
            //If the entity has been modified it must have the right key and type.
            foreach (var stateEntry in ent.ObjectStateManager.GetObjectStateEntries(
                    EntityState.Deleted | EntityState.Modified | EntityState.Unchanged | EntityState.Added)
                .Where(r => r.Entity.GetType().Equals(typeof(NODINSP))))
            {
                NODINSP nod = (NODINSP)stateEntry.Entity;
                // An empty key acts as a wildcard, so with key, type and date all unset the first
                // tracked NODINSP entity is returned.
                if (string.IsNullOrEmpty(key) || key.Equals(nod.INS_Key, StringComparison.OrdinalIgnoreCase)) //(1a) Test if key is requested (if key is set)
                {
                    if (string.IsNullOrEmpty(type) || type.Equals(nod.INS_Type, StringComparison.OrdinalIgnoreCase)) //(1b) Test if type is requested (if type is set)
                    {
                        if (!date.HasValue ||
                            (nod.INS_StartDate == date)) //(1c) Test if date is requested (if date is set)
                        {
                            // The first tracked match decides the result. If that entity is marked
                            // deleted, null is returned at once without consulting the database,
                            // so a pending delete hides the row even before it is saved.
                            if (stateEntry.State.HasFlag(EntityState.Deleted))
                                return null;
                            else
                                return nod;
                        }
                    }
                }
            }
            //(2) The entity's key must exist in Node table.
            //If entity has been modified, then key is unchanged, and modifications are in Node only.
            return ent.NODINSP.FirstOrDefault(r => ((string.IsNullOrEmpty(key) || (r.INS_Key.Equals(key, StringComparison.OrdinalIgnoreCase)))
                && (string.IsNullOrEmpty(type) || (r.INS_Type.Equals(type, StringComparison.OrdinalIgnoreCase)))
                && ((date == null) || (r.INS_StartDate == date))));
        }

        /// <summary>
        /// Works like FindByKeyAndTypeAndDate but also requires INS_Node_FK to equal the given node
        /// GUID, both in the tracked entries and in the database fallback. The same key can then
        /// exist under different nodes and each is found separately.
        /// </summary>
        public static NODINSP FindByNodeAndKeyAndTypeAndDate(WCUSEREntities ent, Guid node, string key, string type, DateTime? date)
        {
            //(1) The entity must exist in the local cache including the current modifications.
            //If the entity has been modified it must have the right key and type.
            foreach (var stateEntry in ent.ObjectStateManager.GetObjectStateEntries(
                    EntityState.Deleted | EntityState.Modified | EntityState.Unchanged | EntityState.Added)
                .Where(r => r.Entity.GetType().Equals(typeof(NODINSP))))
            {
                NODINSP nod = (NODINSP)stateEntry.Entity;
                // The node check comes first; tracked inspections of other nodes are skipped even
                // when key, type and date all match.
                if (nod.INS_Node_FK == node)
                {
                    if (string.IsNullOrEmpty(key) || key.Equals(nod.INS_Key, StringComparison.OrdinalIgnoreCase)) //(1a) Test if key is requested (if key is set)
                    {
                        if (string.IsNullOrEmpty(type) || type.Equals(nod.INS_Type, StringComparison.OrdinalIgnoreCase)) //(1b) Test if type is requested (if type is set)
                        {
                            if (!date.HasValue ||
                                (nod.INS_StartDate == date)) //(1c) Test if date is requested (if date is set)
                            {
                                // As in the node-less lookup, a deleted first match yields null
                                // and the database is not queried.
                                if (stateEntry.State.HasFlag(EntityState.Deleted))
                                    return null;
                                else
                                    return nod;
                            }
                        }
                    }
                }
            }
            //(2) The entity's key must exist in Node table.
            bool condition1 = string.IsNullOrEmpty(key);
            // The emptiness tests for key and type are evaluated once, before the query, so the
            // query expression receives plain boolean values instead of string checks.
            bool condition2 = string.IsNullOrEmpty(type);
            //If entity has been modified, then key is unchanged, and modifications are in Node only.
            return ent.NODINSP.FirstOrDefault(r => ((r.INS_Node_FK == node) && (condition1 || (r.INS_Key.Equals(key, StringComparison.OrdinalIgnoreCase)))
                && (condition2 || (r.INS_Type.Equals(type, StringComparison.OrdinalIgnoreCase)))
                && ((date == null) || (r.INS_StartDate == date))));
        }

        /// <summary>
        /// Hides the base Delete. Any options value above 1 takes the BaseObjects.Delete path, and
        /// values of 1 or less go to BaseObjects.DeleteUndo. Bit 2 additionally triggers the
        /// cascade to child rows. For example, options 3 takes the Delete path and cascades,
        /// handing each child options 11 (3 | 8). Options 4 takes the Delete path without touching
        /// children, and options 1 goes straight to DeleteUndo.
        /// </summary>
        public static new ObjectState Delete(System.Data.Entity.Core.Objects.ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            if (options > 1)
            {
                // Children are found by a criteria string on their inspection foreign key. Each
                // child is passed to obj.OnDeleteCallBack before the inspection itself is deleted,
                // so they are handled first.
                if ((options & 2) != 0)
                {
                    // The cascade queries need the concrete WCUSEREntities context, so the
                    // ObjectContext passed in must be of that type whenever bit 2 is set.
                    WCUSEREntities nent = (WCUSEREntities)ent;
                    //(a) Observations
                    foreach (NODOBS observation in NodeObservation.NODOBSS(nent, "T0.OBS_Inspection_FK = GUID'" + obj.PrimaryKey.ToString() + "'", null, -1, -1))
                        obj.OnDeleteCallBack(new NodeObservation(observation), options | 8, reference);
                    //(b) Measurements only if inspection is deleted
                    foreach (NODMES measurement in NodeMes.NODMESS(nent, "T0.MES_Inspection_FK = GUID'" + obj.PrimaryKey.ToString() + "'", null, -1, -1))
                        obj.OnDeleteCallBack(new NodeMes(measurement), options | 8, reference);
                    //(c) Statistics
                    foreach (NODSTAT statistic in NodeStatistics.NODSTATS(nent, "T0.STA_Inspection_FK = GUID'" + obj.PrimaryKey.ToString() + "'", null, -1, -1))
                        obj.OnDeleteCallBack(new NodeStatistics(statistic), options | 8, reference);
                }
                // Reached for every options value above 1, whether or not the cascade ran.
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            }
            return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
        }

        /// <summary>
        /// Returns only the primary keys of NODINSP rows, as NavigatorObjects. Rows with a non-null
        /// INS_Deleted are always excluded. Criteria and orderBy are inserted as raw SQL text, so
        /// they must name NODINSP columns directly, without an alias.
        /// </summary>
        public static NavigatorObjects[] NavigatorShortList(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            // The outer parenthesis opened here is closed after the optional criteria, giving for
            // example WHERE ((INS_Deleted Is Null) AND (INS_Type = 'X')).
            string search = "SELECT INS_PK AS [Value] FROM [NODINSP] WHERE ((INS_Deleted Is Null)";
            if (!string.IsNullOrEmpty(criteria))
            {
                search += " AND (" + criteria + ")";
            }
            search += ")";
            if (!string.IsNullOrEmpty(orderBy))
            {
                search += " ORDER BY " + orderBy;
            }
            // Paging is applied to the query results with Skip and Take rather than in the SQL.
            // With skip 20 and take 10 the result is rows 21 to 30. With skip 5 and take 0,
            // everything after the fifth row is returned. With a negative skip and any take, all
            // rows are returned.
            if ((skip >= 0) && (take > 0))
                return ent.ExecuteStoreQuery<NavigatorObjects>(search).Skip(skip).Take(take).ToArray();
            else if (skip > 0)
                return ent.ExecuteStoreQuery<NavigatorObjects>(search).Skip(skip).ToArray();
            else
                return ent.ExecuteStoreQuery<NavigatorObjects>(search).ToArray();
        }

        /// <summary>
        /// Maps the rows from NODINSPS into tree nodes, using INS_Type as the node type and
        /// INS_Node_FK as the parent. Inspections therefore appear under the node they belong to.
        /// Criteria, ordering and paging pass straight through to GetObjects.
        /// </summary>
        public static TreeViewObjects[] TreeViewShortList(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            //(1) Normal database search
            return NODINSPS(ent, criteria, orderBy, skip, take).Select(r => new TreeViewObjects { Value = r.Value, Display = r.Display, _Type = r.INS_Type, Parent = r.INS_Node_FK }).ToArray();
        }

        /// <summary>
        /// Recomputes INS_InspectedLength from the observation depths and renumbers every
        /// observation's OBS_SortOrder. Live observations are numbered before deleted ones. The
        /// method also refreshes each live observation's OBS_DepthToGo against the node's
        /// OBJ_DepthToInvert. It does nothing when Data is null.
        /// </summary>
        public void ReOrderObservations()
        {
            // Because the smallest depth is multiplied by this value, the later addition subtracts
            // it. The inspected length becomes the deepest minus the shallowest recorded depth.
            int direction = -1; //hardwired: positive direction is towards end of pipe, independent of clock or counter-clock system, otherwise set to 1

            if (Data != null)
            {
                // The observation collection is loaded on demand so that the queries below see
                // every child row, not just those already in memory.
                if (!Data.NODOBS.IsLoaded)
                    Data.NODOBS.Load();
                // Takes the smallest depth among live observations that have one, negated. Depths
                // 2.5, 10.0 and 40.0 give an offset of -2.5 and a limit of 40.0, so the inspected
                // length is 37.5. With no depths, both values are null.
                decimal? offset = (from item in Data.NODOBS
                                   where (!item.OBS_Deleted.HasValue && item.OBS_Depth.HasValue)
                                   orderby item.OBS_Depth
                                   select item.OBS_Depth).FirstOrDefault() * direction;
                decimal? limit = (from item in Data.NODOBS
                                  where (!item.OBS_Deleted.HasValue && item.OBS_Depth.HasValue)
                                  orderby item.OBS_Depth descending
                                  select item.OBS_Depth).FirstOrDefault();
                // -1 acts as a "no result" marker, so the stored length stays untouched when no
                // live observation has a depth.
                decimal result = -1;

                if (offset.HasValue && limit.HasValue)
                {
                    result = limit.Value + offset.Value;
                }
                else if (limit.HasValue)
                {
                    result = limit.Value;
                }

                // The difference of a maximum and a minimum is never negative. Whenever both
                // depths exist, a length is written, including 0 for a single depth.
                if (result >= 0)
                {
                    Data.INS_InspectedLength = result;
                }
                // The counter is shared by both loops, so numbering is continuous. With 4 live and
                // 2 deleted observations, the live ones get 1 to 4 and the deleted ones 5 and 6.
                int count = 0;
                // Observations are ordered by depth, then by time counter, the previous sort order
                // and the timestamp, to break ties. Null depths sort before any value.
                foreach (var item in (from item in Data.NODOBS
                                      where (!item.OBS_Deleted.HasValue)
                                      orderby item.OBS_Depth, item.OBS_TimeCtr, item.OBS_SortOrder, item.OBS_TimeStamp
                                      select item))
                {
                    count++;
                    // The parent node reference is loaded inside the loop, on the first live
                    // observation. With no live observations the node is never loaded.
                    if (!Data.NODEReference.IsLoaded)
                        Data.NODEReference.Load();
                    item.OBS_SortOrder = count;
                    // Depth to go is computed only when both the node's depth to invert and the
                    // observation's depth are known. For example, a depth to invert of 3.2 and an
                    // observation depth of 1.0 give 2.2. Otherwise the old value is kept.
                    if (Data.NODE.OBJ_DepthToInvert.HasValue && item.OBS_Depth.HasValue)
                    {
                        item.OBS_DepthToGo = Data.NODE.OBJ_DepthToInvert - item.OBS_Depth;
                    }
                }
                // Deleted observations are numbered after all live ones, in the same order, so
                // they never interleave with live positions.
                foreach (var item in (from item in Data.NODOBS
                                      where (item.OBS_Deleted.HasValue)
                                      orderby item.OBS_Depth, item.OBS_TimeCtr, item.OBS_SortOrder, item.OBS_TimeStamp
                                      select item))
                {
                    count++;
                    item.OBS_SortOrder = count;
                }
            }
        }

        public System.Drawing.Bitmap CreateNodeInspectionDrawingTopview(int pixelWidth, int pixelHeight)
        {
            return null;
        }

        public System.Drawing.Bitmap CreateNodeInspectionDrawingFrontview(int pixelWidth, int pixelHeight)
        {
            return null;
        }

        //Navigation Properties

        //Collections
        public NODOBS[] NODOBS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            // Returns this inspection's observations through the select callback, restricted to
            // rows whose OBS_Inspection_FK is this PrimaryKey. Without a callback the result is
            // null.
            if (OnSelectCallBack != null)
            {
                if (!string.IsNullOrEmpty(criteria))
                {
                    // Wrapping the caller's filter in parentheses keeps an OR inside it from
                    // escaping the inspection restriction. "A OR B" becomes "(A OR B) AND
                    // (T0.OBS_Inspection_FK = GUID '...')".
                    criteria = "(" + criteria + ") AND ";
                }
                criteria = criteria + "(T0.OBS_Inspection_FK = GUID '" + PrimaryKey.ToString() + "')";
                // The callback receives criteria, orderBy, skip and take in that order, and its
                // result is cast to the entity array type.
                return (NODOBS[])OnSelectCallBack(typeof(Business.NodeObservation), new object[] { criteria, orderBy, skip, take });
            }
            return null;
        }

        /// <summary>
        /// Creates an observation through the new-object callback, passing this inspection's key so
        /// the creator can link or position it. distance, opCode and seekFirst are passed through
        /// unchanged. The result is returned even when invalid, and null is returned only when no
        /// callback is set.
        /// </summary>
        public NodeObservation NewObservation(decimal? distance = null, string opCode = null, bool seekFirst = false)
        {
            if (OnNewCallBack != null)
            {
                NodeObservation item = (NodeObservation)OnNewCallBack(typeof(Business.NodeObservation), new object[] { "", distance, opCode, PrimaryKey, seekFirst });
                // The foreign key is set again on the returned entity, so a valid result always
                // points at this inspection whatever the callback did with the key.
                if (IsValid(item))
                {
                    item.Data.OBS_Inspection_FK = PrimaryKey;
                }
                return item;
            }
            return null;
        }

        /// <summary>
        /// Lists this inspection's statistics rows using the same criteria wrapping as NODOBS,
        /// filtered on STA_Inspection_FK.
        /// </summary>
        public NODSTAT[] NODSTATS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            if (OnSelectCallBack != null)
            {
                if (!string.IsNullOrEmpty(criteria))
                {
                    criteria = "(" + criteria + ") AND ";
                }
                criteria = criteria + "(T0.STA_Inspection_FK = GUID '" + PrimaryKey.ToString() + "')";
                return (NODSTAT[])OnSelectCallBack(typeof(Business.NodeStatistics), new object[] { criteria, orderBy, skip, take });
            }
            return null;
        }

        /// <summary>
        /// Creates a statistics object through the new-object callback with the given type. Like
        /// NewObservation, it forces STA_Inspection_FK to this inspection when the result is valid.
        /// </summary>
        public NodeStatistics NewStatistics(string type = "UKN", bool seekFirst = false)
        {
            if (OnNewCallBack != null)
            {
                NodeStatistics item = (NodeStatistics)OnNewCallBack(typeof(Business.NodeStatistics), new object[] { "", type, PrimaryKey, seekFirst });
                if (IsValid(item))
                {
                    item.Data.STA_Inspection_FK = PrimaryKey;
                }
                return item;
            }
            return null;
        }
        //Scalar

        public void SetJob(Job obj, bool copyData = false)
        {
            // Links this inspection to a job, or clears the link when the job is not valid. With
            // copyData, the job's defaults are copied over this record. Catalog and template are
            // copied only when the job has them, leaving existing values in place otherwise. End
            // date and time, operator, equipment, camera, standard, purpose, start date and time,
            // and type are overwritten, even with null.
            if (IsValid(this))
            {
                if (IsValid(obj))
                {
                    // References: Lookup Only
                    Data.INS_Job_FK = obj.PrimaryKey;
                    //* 1. If Requested *
                    if (copyData) //Copy Data if requested
                    {
                        //Maintain Data
                        if (obj.Data.JOB_DefSectionCat_REF != null)
                        {
                            // The cast is safe only because of the null check, so a job without a
                            // default catalog keeps the inspection's current catalog.
                            Data.INS_Catalog_REF = (Guid)obj.Data.JOB_DefSectionCat_REF;
                        }
                        if (obj.Data.JOB_DefSectionTpl_REF != null)
                        {
                            Data.INS_Template_REF = (Guid)obj.Data.JOB_DefSectionTpl_REF;
                        }
                        // Unlike catalog and template, these copies are unconditional, so a job
                        // with no end date clears the inspection's end date.
                        Data.INS_EndDate = obj.Data.JOB_EndDate;
                        Data.INS_EndTime = obj.Data.JOB_EndTime;
                        Data.INS_Operator_REF = obj.Data.JOB_Operator_REF;
                        Data.INS_Equipment_REF = obj.Data.JOB_Equipment_REF;
                        Data.INS_Camera_REF = obj.Data.JOB_Camera_REF;
                        Data.INS_Standard = obj.Data.JOB_DefStandard;
                        Data.INS_Purpose = obj.Data.JOB_Purpose;
                        Data.INS_StartDate = obj.Data.JOB_ExecutionDate;
                        Data.INS_StartTime = obj.Data.JOB_ExecutionTime;
                        Data.INS_Type = obj.Data.JOB_Type;
                    }
                }
                else
                {
                    // Only the job link is cleared. Data copied earlier from a job stays on the
                    // record.
                    Data.INS_Job_FK = null;
                }
            }
        }

        /// <summary>
        /// Resolves INS_Job_FK through the find callback and returns the job only when its Deleted
        /// value is null. A soft-deleted job therefore reads as no job.
        /// </summary>
        public Job GetJob()
        {
            if ((OnFindCallBack != null) && IsValid(this))
            {
                if (Data.INS_Job_FK != null)
                {
                    BaseObjects job = OnFindCallBack(typeof(Business.Job), (Guid)Data.INS_Job_FK);
                    if (job.Deleted == null) //      job.Deleted.HasValue=False -> Deleted=Null
                    {
                        return (Job)job;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Stores the operator's key in INS_Operator_REF, or null when the operator is not valid.
        /// Nothing happens if this inspection itself is not valid.
        /// </summary>
        public void SetOperator(_Operator obj)
        {
            if (IsValid(this))
            {
                if (IsValid(obj))
                    Data.INS_Operator_REF = obj.PrimaryKey;
                else
                    Data.INS_Operator_REF = null;
            }
        }

        /// <summary>
        /// Looks up INS_Operator_REF through the find callback. Returns null for a missing
        /// reference, a missing callback or a soft-deleted operator.
        /// </summary>
        public _Operator GetOperator()
        {
            if ((OnFindCallBack != null) && IsValid(this))
            {
                if (Data.INS_Operator_REF != null)
                {
                    BaseObjects obj = OnFindCallBack(typeof(Business._Operator), (Guid)Data.INS_Operator_REF);
                    if (obj.Deleted == null) //      job.Deleted.HasValue=False -> Deleted=Null
                    {
                        return (_Operator)obj;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Uses the same operator type as SetOperator but stores the key in INS_Present_REF, so two
        /// different people can be recorded on one inspection.
        /// </summary>
        public void SetPresent(_Operator obj)
        {
            if (IsValid(this))
            {
                if (IsValid(obj))
                    Data.INS_Present_REF = obj.PrimaryKey;
                else
                    Data.INS_Present_REF = null;
            }
        }

        /// <summary>
        /// Resolves INS_Present_REF as an operator, with the same soft-delete rule as GetOperator.
        /// </summary>
        public _Operator GetPresent()
        {
            if ((OnFindCallBack != null) && IsValid(this))
            {
                if (Data.INS_Present_REF != null)
                {
                    BaseObjects obj = OnFindCallBack(typeof(Business._Operator), (Guid)Data.INS_Present_REF);
                    if (obj.Deleted == null) //      job.Deleted.HasValue=False -> Deleted=Null
                    {
                        return (_Operator)obj;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Sets or clears INS_Equipment_REF from the given equipment.
        /// </summary>
        public void SetEquipment(Equipment obj)
        {
            if (IsValid(this))
            {
                if (IsValid(obj))
                    Data.INS_Equipment_REF = obj.PrimaryKey;
                else
                    Data.INS_Equipment_REF = null;
            }
        }

        /// <summary>
        /// Resolves INS_Equipment_REF to an Equipment, hiding soft-deleted entries.
        /// </summary>
        public Equipment GetEquipment()
        {
            if ((OnFindCallBack != null) && IsValid(this))
            {
                if (Data.INS_Equipment_REF != null)
                {
                    BaseObjects obj = OnFindCallBack(typeof(Business.Equipment), (Guid)Data.INS_Equipment_REF);
                    if (obj.Deleted == null) //      job.Deleted.HasValue=False -> Deleted=Null
                    {
                        return (Equipment)obj;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// A camera is also an Equipment object but is kept in its own column, INS_Camera_REF,
        /// independent of the equipment reference.
        /// </summary>
        public void SetCamera(Equipment obj)
        {
            if (IsValid(this))
            {
                if (IsValid(obj))
                    Data.INS_Camera_REF = obj.PrimaryKey;
                else
                    Data.INS_Camera_REF = null;
            }
        }

        /// <summary>
        /// Resolves INS_Camera_REF as Equipment, hiding soft-deleted entries.
        /// </summary>
        public Equipment GetCamera()
        {
            if ((OnFindCallBack != null) && IsValid(this))
            {
                if (Data.INS_Camera_REF != null)
                {
                    BaseObjects obj = OnFindCallBack(typeof(Business.Equipment), (Guid)Data.INS_Camera_REF);
                    if (obj.Deleted == null) //      job.Deleted.HasValue=False -> Deleted=Null
                    {
                        return (Equipment)obj;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Both SetCatalog overloads write the same INS_Catalog_REF column. Whichever was called
        /// last wins, whether given a Catalog or a CatalogDir.
        /// </summary>
        public void SetCatalog(Business.Catalog obj)
        {
            if (IsValid(this))
            {
                if (IsValid(obj))
                    Data.INS_Catalog_REF = obj.PrimaryKey;
                else
                    Data.INS_Catalog_REF = null;
            }
        }

        /// <summary>
        /// An invalid CatalogDir clears the catalog reference just as an invalid Catalog does.
        /// </summary>
        public void SetCatalog(Business.CatalogDir obj)
        {
            if (IsValid(this))
            {
                if (IsValid(obj))
                    Data.INS_Catalog_REF = obj.PrimaryKey;
                else
                    Data.INS_Catalog_REF = null;
            }
        }

        /// <summary>
        /// Returns the inspection's own catalog when INS_Catalog_REF is set. Otherwise it falls
        /// back to the linked job's default section catalog.
        /// </summary>
        public Business.Catalog GetCatalog()
        {
            if ((OnFindCallBack != null) && IsValid(this))
            {
                if (Data.INS_Catalog_REF != null)
                {
                    // When an explicit catalog is set but soft-deleted, the result is null. The
                    // job fallback is not tried in that case.
                    BaseObjects obj = OnFindCallBack(typeof(Business.Catalog), (Guid)Data.INS_Catalog_REF);
                    if (obj.Deleted == null) //      job.Deleted.HasValue=False -> Deleted=Null
                    {
                        return (Business.Catalog)obj;
                    }
                }
                else if (Data.INS_Job_FK != null)
                {
                    // The job fallback checks only IsValid and does not apply the Deleted test
                    // used by GetJob.
                    Job job = (Job)OnFindCallBack(typeof(Business.Job), (Guid)Data.INS_Job_FK);
                    if (IsValid(job))
                    {
                        return job.GetDefaultSectionCatalog();
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Both SetTemplate overloads share INS_Template_REF, so a user template and a system
        /// template cannot be linked at the same time.
        /// </summary>
        public void SetTemplate(Business.UserTemplate obj)
        {
            if (IsValid(this))
            {
                if (IsValid(obj))
                    Data.INS_Template_REF = obj.PrimaryKey;
                else
                    Data.INS_Template_REF = null;
            }
        }

        /// <summary>
        /// Sets or clears INS_Template_REF from a system template.
        /// </summary>
        public void SetTemplate(Business.SysTemplate obj)
        {
            if (IsValid(this))
            {
                if (IsValid(obj))
                    Data.INS_Template_REF = obj.PrimaryKey;
                else
                    Data.INS_Template_REF = null;
            }
        }

        /// <summary>
        /// Forwards to the base implementation unchanged, keeping the document list available on
        /// this type.
        /// </summary>
        public override DOCU[] DOCUMENTS(string criteria = null, string orderBy = null, int skip = 0, int take = 0) => base.DOCUMENTS(criteria, orderBy, skip, take);

        /// <summary>
        /// Forwards to the base implementation unchanged.
        /// </summary>
        public override DocuX AddDocument(Docu obj, bool exclusive) => base.AddDocument(obj, exclusive);

        /// <summary>
        /// Finds the first clip-type multimedia item among this inspection's observations, checking
        /// them in OBS_Depth order. The result is that clip wrapped through the new-object
        /// callback, or null if none exists or no select callback is set.
        /// </summary>
        public NodeObsMM GetInspectionClip()
        {
            if (OnSelectCallBack != null)
            {
                string criteria;
                // Observations are fetched unpaged (skip 0, take 0) and ordered by depth, so the
                // shallowest observation that has a clip wins.
                foreach (NODOBS observation in (NODOBS[])OnSelectCallBack(typeof(Business.NodeObservation), new object[] { "(T0.OBS_Inspection_FK = GUID '" + PrimaryKey.ToString() + "')", "T0.OBS_Depth", 0, 0 }))
                {
                    // Only multimedia rows of type 'CLI' that belong to the current observation
                    // count.
                    criteria = "(T0.OMM_Observation_FK = GUID '" + observation.OBS_PK.ToString() + "') AND (T0.OMM_Type = 'CLI')";
                    NODOBSMM[] mms = (NODOBSMM[])OnSelectCallBack(typeof(Business.NodeObsMM), new object[] { criteria, "", 0, 0 });
                    if (mms.Length > 0)
                    {
                        // Only the first matching row of that observation is wrapped. Any further
                        // clips on it, or on deeper observations, are ignored.
                        NodeObsMM nobsmm = (NodeObsMM)OnNewCallBack(typeof(Business.NodeObsMM), new object[] { mms[0] });
                        return (nobsmm);
                    }
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// Lists this inspection's measurement rows, using the same criteria wrapping as NODOBS and
        /// filtering on MES_Inspection_FK.
        /// </summary>
        public NODMES[] NODMESS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            if (OnSelectCallBack != null)
            {
                if (!string.IsNullOrEmpty(criteria))
                {
                    criteria = "(" + criteria + ") AND ";
                }
                criteria = criteria + "(T0.MES_Inspection_FK = GUID '" + PrimaryKey.ToString() + "')";
                return (NODMES[])OnSelectCallBack(typeof(Business.NodeMes), new object[] { criteria, orderBy, skip, take });
            }
            return null;
        }

        /// <summary>
        /// Creates a measurement through the new-object callback with name, type and date, and
        /// forces MES_Inspection_FK to this inspection when the result is valid.
        /// </summary>
        public NodeMes NewNodeMes(string name = "New Measurement", string type = "UKN", DateTime? date = null, bool seekFirst = false)
        {
            if (OnNewCallBack != null)
            {
                NodeMes item = (NodeMes)OnNewCallBack(typeof(Business.NodeMes), new object[] { "", name, type, date, PrimaryKey, seekFirst });
                if (IsValid(item))
                {
                    item.Data.MES_Inspection_FK = PrimaryKey;
                }
                return item;
            }
            return null;
        }

        /// <summary>
        /// Delegates to the shared N_PARTICIPANTS with the same arguments.
        /// </summary>
        public PARTICIPANT[] PARTICIPANTS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            return N_PARTICIPANTS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Delegates to N_AddParticipantAs. The participant role defaults to "UKN".
        /// </summary>
        public NodePX AddParticipantAs(Participant participant, string asType = "UKN")
        {
            return N_AddParticipantAs(participant, asType);
        }

        //Constructor
        public NodeInspection() : base()
        {
        }

        /// <summary>
        /// Wraps an existing entity instead of creating a new record with a fresh key.
        /// </summary>
        public NodeInspection(NODINSP obj) : base(obj)
        {
        }

        /// <summary>
        /// Wraps several entities at once through the base constructor.
        /// </summary>
        public NodeInspection(NODINSP[] obj) : base(obj)
        {
        }

        /// <summary>
        /// Wraps an error through the base constructor, letting a failure come back in place of a
        /// loaded object.
        /// </summary>
        public NodeInspection(Exception err) : base(err)
        {
        }

        //The static methods
        public static NODINSP[] NODINSPS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take) => GetObjects(ent, criteria, orderBy, skip, take);
    }
}
