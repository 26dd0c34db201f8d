/*
 * Wraps one NODE record from the WCUSEREntities model in a BaseObjects<Node, NODE> business
 * object, together with the queries and reference helpers built around it. Static finders look up
 * a node by key, optionally narrowed by project and group. They search the entries tracked by the
 * context's ObjectStateManager before the database, so unsaved nodes are found and nodes marked
 * for deletion read as absent. Static list methods build Entity SQL text from caller criteria and
 * apply optional paging. Instance setters write foreign keys on Data directly. Related and child
 * records are reached only through the OnFindCallBack, OnSelectCallBack and OnNewCallBack
 * delegates, and each method returns null while the delegate it needs is not attached.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.SqlTypes;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using TORLATIX.ValvaRia.Data.EF;
using OBJECT_KEY = System.String;
using OBJECT_PRIMARY_KEY = System.Guid;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Sealed business wrapper for NODE records; DataContract and Serializable allow instances to
    /// be serialized, and DefaultProperty points component tooling such as property grids at Name.
    /// </summary>
    [System.Serializable]
    [DataContract]
    [DefaultProperty(nameof(Name))]
    public sealed class Node : BaseObjects<Node, NODE>
    {
        #region Constants

        // Records Columns...
        public const string OBJ_PK = "OBJ_PK";
        /// <summary>
        /// Set by SetProject and used by the project-scoped finders; a node whose project reference
        /// is null never matches those finders.
        /// </summary>
        public const string OBJ_PROJECT_FK = "OBJ_Project_FK";
        /// <summary>
        /// Written by SetTechAsset, which sets it to null when given an invalid asset.
        /// </summary>
        public const string OBJ_TECHASST_FK = "OBJ_TechAsst_FK";
        public const string OBJ_PROPERTY_REF = "OBJ_Property_REF";
        /// <summary>
        /// Holds a parent node's primary key, written by SetParentNode and resolved by
        /// GetParentNode.
        /// </summary>
        public const string OBJ_NODE_REF = "OBJ_Node_REF";
        /// <summary>
        /// Every Find method matches this column ordinally and ignoring case, and TreeViewShortList
        /// shows it as Display.
        /// </summary>
        public const string OBJ_KEY = "OBJ_Key";
        /// <summary>
        /// Filled from the constructor's type argument ("UKN" when omitted) and used by
        /// NextAvailableSortOrder to scope its maximum.
        /// </summary>
        public const string OBJ_TYPE = "OBJ_Type";
        public const string OBJ_ZONE = "OBJ_Zone";
        public const string OBJ_SUBZONE = "OBJ_SubZone";
        public const string OBJ_NETWORK = "OBJ_Network";
        /// <summary>
        /// FindByProjectAndLegAndKey matches its leg argument against this column, ignoring case.
        /// </summary>
        public const string OBJ_GROUP = "OBJ_Group";
        public const string OBJ_NUMBER = "OBJ_Number";
        public const string OBJ_STATE = "OBJ_State";
        public const string OBJ_DEPTHTOINVERT = "OBJ_DepthToInvert";
        public const string OBJ_RIMTOINVERT = "OBJ_RimToInvert";
        public const string OBJ_GRADETOINVERT = "OBJ_GradeToInvert";
        public const string OBJ_RIMTOGRADE = "OBJ_RimToGrade";
        public const string OBJ_RIMTOGRADEEXPOSED = "OBJ_RimToGradeExposed";
        public const string OBJ_MATERIAL = "OBJ_Material";
        public const string OBJ_SHAPE = "OBJ_Shape";
        public const string OBJ_SIZE1 = "OBJ_Size1";
        public const string OBJ_SIZE2 = "OBJ_Size2";
        public const string OBJ_SIZE3 = "OBJ_Size3";
        public const string OBJ_SIZE4 = "OBJ_Size4";
        public const string OBJ_UNIT = "OBJ_Unit";
        public const string OBJ_PROFILE = "OBJ_Profile";
        public const string OBJ_PROFILESTATE = "OBJ_ProfileState";
        public const string OBJ_OLDKEY = "OBJ_OldKey";
        public const string OBJ_ASSETNUMBER = "OBJ_AssetNumber";
        public const string OBJ_IMPORTANCE = "OBJ_Importance";
        public const string OBJ_CERTIFICATE = "OBJ_Certificate";
        public const string OBJ_CONDITION = "OBJ_Condition";
        public const string OBJ_NODETYPE = "OBJ_NodeType";
        public const string OBJ_CONNECTIONTYPE = "OBJ_ConnectionType";
        public const string OBJ_SITUATION = "OBJ_Situation";
        public const string OBJ_LOCALITY = "OBJ_Locality";
        public const string OBJ_SYSTEM = "OBJ_System";
        public const string OBJ_USAGE = "OBJ_Usage";
        public const string OBJ_FLOWCONTROL = "OBJ_FlowControl";
        public const string OBJ_WASTEWATERTYPE = "OBJ_WasteWaterType";
        public const string OBJ_DRAINAGE = "OBJ_Drainage";
        public const string OBJ_PROTECTION = "OBJ_Protection";
        public const string OBJ_PROTECTIONMATERIAL = "OBJ_ProtectionMaterial";
        public const string OBJ_SEALING = "OBJ_Sealing";
        public const string OBJ_GROUNDWATER = "OBJ_GroundWater";
        public const string OBJ_WATERLEVELPROTECTION = "OBJ_WaterLevelProtection";
        public const string OBJ_SURFACE = "OBJ_Surface";
        public const string OBJ_SURFACETYPE = "OBJ_SurfaceType";
        public const string OBJ_SURFACEINFLOW = "OBJ_SurfaceInflow";
        public const string OBJ_CATCHMENT = "OBJ_Catchment";
        public const string OBJ_FLOODAREA = "OBJ_FloodArea";
        public const string OBJ_PROTECTIONAREA = "OBJ_ProtectionArea";
        public const string OBJ_COUNTRYKEY = "OBJ_CountryKey";
        public const string OBJ_COUNTRY = "OBJ_Country";
        public const string OBJ_DISTRICTKEY = "OBJ_DistrictKey";
        public const string OBJ_DISTRICT = "OBJ_District";
        public const string OBJ_COMMUNITYKEY = "OBJ_CommunityKey";
        public const string OBJ_COMMUNITY = "OBJ_Community";
        public const string OBJ_CITYKEY = "OBJ_CityKey";
        public const string OBJ_CITY = "OBJ_City";
        public const string OBJ_STREETKEY = "OBJ_StreetKey";
        public const string OBJ_STREET = "OBJ_Street";
        public const string OBJ_DIVISIONKEY = "OBJ_DivisionKey";
        public const string OBJ_DIVISION = "OBJ_Division";
        /// <summary>
        /// Written by SetLocation and resolved by GetLocation; an invalid location clears it.
        /// </summary>
        public const string OBJ_LOCATION_REF = "OBJ_Location_REF";
        /// <summary>
        /// Written by SetPoint and resolved by GetPoint; an invalid point clears it.
        /// </summary>
        public const string OBJ_POINT_REF = "OBJ_Point_REF";
        public const string OBJ_MAP = "OBJ_Map";
        public const string OBJ_VERTICALDATUM = "OBJ_VerticalDatum";
        public const string OBJ_LABELX = "OBJ_LabelX";
        public const string OBJ_LABELY = "OBJ_LabelY";
        public const string OBJ_SOILTYPE = "OBJ_SoilType";
        public const string OBJ_OWNERSHIP = "OBJ_Ownership";
        public const string OBJ_LANDOWNER = "OBJ_LandOwner";
        public const string OBJ_TRANSFER = "OBJ_Transfer";
        public const string OBJ_CONTROL = "OBJ_Control";
        public const string OBJ_MEASURING = "OBJ_Measuring";
        public const string OBJ_FROMBOTTOM = "OBJ_FromBottom";
        public const string OBJ_REDUCINGSLAB = "OBJ_ReducingSlab";
        public const string OBJ_BENCHING = "OBJ_Benching";
        public const string OBJ_RATING = "OBJ_Rating";
        public const string OBJ_CONSTRUCTIONDATE = "OBJ_ConstructionDate";
        public const string OBJ_CONSTRUCTIONYEARTEXT = "OBJ_ConstructionYearText";
        public const string OBJ_RENEWDATE = "OBJ_RenewDate";
        public const string OBJ_STARTUPDATE = "OBJ_StartupDate";
        public const string OBJ_CONSTRGROSSCOST = "OBJ_ConstrGrossCost";
        public const string OBJ_STATESUBSIDIES = "OBJ_StateSubsidies";
        public const string OBJ_REHABDEMAND = "OBJ_RehabDemand";
        public const string OBJ_TRANSFORMMATRIX = "OBJ_TransformMatrix";
        public const string OBJ_SHAPE_WKT = "OBJ_Shape_WKT";
        public const string OBJ_COMPLEX_SHAPE = "OBJ_Complex_Shape";
        public const string OBJ_GEO_PROCESSDESCRIPTION = "OBJ_Geo_ProcessDescription";
        public const string OBJ_GEO_OBJART = "OBJ_Geo_ObjArt";
        public const string OBJ_GEO_OBJECTTYPE = "OBJ_Geo_ObjectType";
        public const string OBJ_GEO_POSITIONACCURACY = "OBJ_Geo_PositionAccuracy";
        public const string OBJ_GEO_HEIGHTACCURACY = "OBJ_Geo_HeightAccuracy";
        public const string OBJ_GEO_COMMENT = "OBJ_Geo_Comment";
        public const string OBJ_SPARE1 = "OBJ_Spare1";
        public const string OBJ_SPARE2 = "OBJ_Spare2";
        public const string OBJ_SPARE3 = "OBJ_Spare3";
        public const string OBJ_SPARE4 = "OBJ_Spare4";
        public const string OBJ_SPARE5 = "OBJ_Spare5";
        public const string OBJ_SPARE6 = "OBJ_Spare6";
        public const string OBJ_SPARE7 = "OBJ_Spare7";
        public const string OBJ_SPARE8 = "OBJ_Spare8";
        public const string OBJ_SPARE9 = "OBJ_Spare9";
        public const string OBJ_SPARE10 = "OBJ_Spare10";
        public const string OBJ_SPARE11 = "OBJ_Spare11";
        public const string OBJ_SPARE12 = "OBJ_Spare12";
        public const string OBJ_SPARE13 = "OBJ_Spare13";
        public const string OBJ_SPARE14 = "OBJ_Spare14";
        public const string OBJ_SPARE15 = "OBJ_Spare15";
        public const string OBJ_SPARE16 = "OBJ_Spare16";
        public const string OBJ_SPARE17 = "OBJ_Spare17";
        public const string OBJ_SPARE18 = "OBJ_Spare18";
        public const string OBJ_SPARE19 = "OBJ_Spare19";
        public const string OBJ_SPARE20 = "OBJ_Spare20";
        public const string OBJ_INCLINATION = "OBJ_Inclination";
        public const string OBJ_FUNCTIONMASK = "OBJ_FunctionMask";
        public const string OBJ_RETAININCIDENCE = "OBJ_RetainIncidence";
        public const string OBJ_ENTRYCOUNT = "OBJ_EntryCount";
        public const string OBJ_ACCESSIBLE = "OBJ_Accessible";
        public const string OBJ_ACCESS = "OBJ_Access";
        public const string OBJ_ACCESSCOUNT = "OBJ_AccessCount";
        public const string OBJ_MEMO = "OBJ_Memo";
        public const string OBJ_DATASTATE = "OBJ_DataState";
        public const string OBJ_DIFFICULTY = "OBJ_Difficulty";
        public const string OBJ_GROUPNO = "OBJ_GroupNo";
        public const string OBJ_WORKGROUP = "OBJ_WorkGroup";
        public const string OBJ_GAEBSTATUS = "OBJ_GAEBStatus";
        public const string OBJ_MERGESTATUS = "OBJ_MERGEStatus";
        public const string OBJ_WORKSTATUS = "OBJ_WORKStatus";
        public const string OBJ_ROUTENUMBER = "OBJ_RouteNumber";
        public const string OBJ_HEADWALL = "OBJ_Headwall";
        public const string OBJ_STEPSEXIST = "OBJ_StepsExist";
        public const string OBJ_STEPSCOUNT = "OBJ_StepsCount";
        public const string OBJ_LADDERSEXIST = "OBJ_LaddersExist";
        public const string OBJ_LADDERSCOUNT = "OBJ_LaddersCount";
        public const string OBJ_LANDINGEXIST = "OBJ_LandingExist";
        public const string OBJ_LANDINGCOUNT = "OBJ_LandingCount";
        public const string OBJ_FLOWDEVICE = "OBJ_FlowDevice";
        public const string OBJ_FLOWDEVICETYPE = "OBJ_FlowDeviceType";
        public const string OBJ_SIGN = "OBJ_Sign";
        public const string OBJ_GUARDRAIL = "OBJ_Guardrail";
        public const string OBJ_SAFETYCHAIN = "OBJ_SafetyChain";
        public const string OBJ_SAFETYBAR = "OBJ_SafetyBar";
        public const string OBJ_SUMP = "OBJ_Sump";
        public const string OBJ_TRAPPED = "OBJ_Trapped";
        public const string OBJ_VORTEX = "OBJ_Vortex";
        public const string OBJ_VENT = "OBJ_Vent";
        public const string OBJ_CHANNEL = "OBJ_Channel";
        public const string OBJ_CONSTRUCTIONSTYLE = "OBJ_ConstructionStyle";
        public const string OBJ_LINING = "OBJ_Lining";
        public const string OBJ_LININGMATERIAL = "OBJ_LiningMaterial";
        public const string OBJ_LININGTYPE = "OBJ_LiningType";
        public const string OBJ_COVERDUTY = "OBJ_CoverDuty";
        public const string OBJ_COVERSHAPE = "OBJ_CoverShape";
        public const string OBJ_COVERMATERIAL = "OBJ_CoverMaterial";
        public const string OBJ_COVERHINGE = "OBJ_CoverHinge";
        public const string OBJ_COVERLOCK = "OBJ_CoverLock";
        public const string OBJ_COVERSCOUNT = "OBJ_CoversCount";
        public const string OBJ_SIDEENTRY = "OBJ_SideEntry";
        public const string OBJ_REGULARCOURSES = "OBJ_RegularCourses";
        public const string OBJ_SOFFITSTYLE = "OBJ_SoffitStyle";
        public const string OBJ_CLIENTKEY = "OBJ_ClientKey";
        public const string OBJ_NODEINVERT = "OBJ_NodeInvert";
        public const string OBJ_NODEID = "OBJ_NodeID";
        public const string OBJ_POINTID = "OBJ_PointID";
        public const string OBJ_POINTNAME = "OBJ_PointName";
        public const string OBJ_COF = "OBJ_CoF";
        public const string OBJ_DIMBST = "OBJ_DimBST";
        public const string OBJ_MATERIALBST = "OBJ_MaterialBST";
        public const string OBJ_FLAPVALUE = "OBJ_FlapValue";
        public const string OBJ_ORIFICE = "OBJ_Orifice";
        public const string OBJ_SLUICEGATE = "OBJ_SluiceGate";
        public const string OBJ_WEIR = "OBJ_Weir";
        public const string OBJ_SCREENS = "OBJ_Screens";
        public const string OBJ_PENSTOCK = "OBJ_Penstock";
        public const string OBJ_FLUME = "OBJ_Flume";
        public const string OBJ_BAFFLE = "OBJ_Baffle";
        public const string OBJ_HANGWALL = "OBJ_HangWall";
        public const string OBJ_GRATING = "OBJ_Grating";
        public const string OBJ_THROTTLE = "OBJ_Throttle";
        public const string OBJ_HANDSTOP = "OBJ_HandStop";
        public const string OBJ_PRIORITYREGISTER = "OBJ_PriorityRegister";
        public const string OBJ_OFFSET = "OBJ_Offset";
        public const string OBJ_ACCESSPOINT = "OBJ_AccessPoint";
        public const string OBJ_FOREIGN_REF = "OBJ_Foreign_REF";
        /// <summary>
        /// Read by NextAvailableSortOrder and named in SortOrderBy.Default to order lists.
        /// </summary>
        public const string OBJ_SORTORDER = "OBJ_SortOrder";
        public const string OBJ_SYSDATA = "OBJ_SysData";
        public const string OBJ_SYSCONTROL = "OBJ_SysControl";
        /// <summary>
        /// A null value marks a live record: NavigatorShortList keeps only rows where it is Null,
        /// and NextAvailableSortOrder skips rows where it has a value.
        /// </summary>
        public const string OBJ_DELETED = "OBJ_Deleted";
        public const string OBJ_TIMESTAMP = "OBJ_TimeStamp";
        // Other Columns...
        public const string V_OBJ_SURFACETYPEASPHALT = "V_OBJ_SurfaceTypeAsphalt";
        public const string V_OBJ_SURFACETYPECPAVEMENT = "V_OBJ_SurfaceTypeCPavement";
        public const string V_OBJ_SURFACETYPECCOLLAR = "V_OBJ_SurfaceTypeCCollar";
        public const string V_OBJ_SURFACETYPEGRASSDIRT = "V_OBJ_SurfaceTypeGrassDirt";
        public const string V_OBJ_SURFACETYPEGRAVEL = "V_OBJ_SurfaceTypeGravel";
        public const string V_OBJ_SURFACETYPEOTHER = "V_OBJ_SurfaceTypeOther";
        public const string V_OBJ_HASSCANS = "V_OBJ_HasScans";
        public const string V_OBJ_HASVIDEO = "V_OBJ_HasVideo";
        public const string V_OBJ_HASMEASUREMENT = "V_OBJ_HasMeasurement";
        public const string V_OBJ_HASCOMBINEDORABANDONED = "V_OBJ_HasCombinedOrAbandoned";
        public const string V_OBJ_HASMULTIINSPECTIONS = "V_OBJ_HasMultiInspections";
        public const string V_OBJ_GROUPFULLNAME = "V_OBJ_GroupFullName";
        public const string V_OBJ_SHAPE_WKT_X = "V_OBJ_Shape_WKT_X";
        public const string V_OBJ_SHAPE_WKT_Y = "V_OBJ_Shape_WKT_Y";
        public const string V_OBJ_SHAPE_WKT_Z = "V_OBJ_Shape_WKT_Z";
        public const string V_OBJ_LASTINSPECTIONDATE = "V_OBJ_LastInspectionDate";
        public const string V_OBJ_RISK = "V_OBJ_Risk";

        #endregion

        #region Constructor

        /// <summary>
        ///     Constructor
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="type">Type</param>
        public Node(OBJECT_KEY key = "New Node", string type = "UKN")
            : base(true)
        {
            // The base keeps its records in an array; a brand-new Node holds exactly one freshly
            // created NODE at index 0.
            m_object = new NODE[1];
            m_object[0] = new NODE();
            // The primary key is generated here with Guid.NewGuid, so the record has an identity
            // before anything is saved.
            m_object[0].OBJ_PK = OBJECT_PRIMARY_KEY.NewGuid();
            m_object[0].OBJ_Key = key;
            m_object[0].OBJ_Type = type;
            // Runs only after OBJ_PK, OBJ_Key and OBJ_Type are filled, so whatever it builds from
            // the record sees these values.
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }

        #endregion

        #region Overridden or modified standard functions

        /// <summary>
        ///     Finds a node by its key
        /// </summary>
        /// <param name="ent">WCUSER entity</param>
        /// <param name="key">key</param>
        /// <returns></returns>
        public static NODE FindByKey(WCUSEREntities ent, string key)
        {
            // A null or empty key returns null at once, before the state manager or the database
            // is touched.
            if (string.IsNullOrEmpty(key)) return null;
            // first try entity state manager collection
            foreach (var keyScan in ent.ObjectStateManager
                .GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted)
                .Where(r => r.Entity.GetType().Equals(typeof(NODE))))
            {
                // The Where filter compares the exact runtime type with NODE, so every entry
                // reaching this cast holds a NODE; entries in all four states, Deleted included,
                // are scanned, and the loop returns on the first key match.
                var entry = (NODE) keyScan.Entity;
                // The comparison is ordinal and ignores case, so "mh-01" finds a node keyed
                // "MH-01"; because Equals is called on key, which is non-null here, a tracked node
                // whose OBJ_Key is null simply does not match.
                if (!key.Equals(entry.OBJ_Key, System.StringComparison.OrdinalIgnoreCase)) continue;
                // A node deleted in this context but not yet saved gives null; any other match is
                // returned as tracked, including unsaved Added nodes the database query below
                // would miss.
                return keyScan.State == EntityState.Deleted ? null : entry;
            }

            // Reached only when no tracked NODE has the key. If several stored nodes share the
            // key, FirstOrDefault returns one of them in no defined order; with none it returns
            // null.
            return ent.NODE.FirstOrDefault(r => r.OBJ_Key.Equals(key, System.StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        ///     Finds a node by its key and project
        /// </summary>
        /// <param name="ent">WCUSER entity</param>
        /// <param name="project">project</param>
        /// <param name="key">key</param>
        /// <returns></returns>
        public static NODE FindByProjectAndKey(WCUSEREntities ent, OBJECT_PRIMARY_KEY project, string key)
        {
            // Follows the same flow as FindByKey, with the project added to both the tracked scan
            // and the database filter.
            if (string.IsNullOrEmpty(key)) return null;
            // first try entity state manager collection
            foreach (var keyScan in ent.ObjectStateManager
                .GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted)
                .Where(r => r.Entity.GetType().Equals(typeof(NODE))))
            {
                var entry = (NODE) keyScan.Entity;
                // A node must belong to the given project and carry the key. OBJ_Project_FK is
                // nullable, so a node with no project compares unequal and is skipped. Example:
                // key "A1" is tracked under projects P and Q; calling with Q skips the P entry and
                // returns the Q one.
                if (entry.OBJ_Project_FK != project || !key.Equals(entry.OBJ_Key, System.StringComparison.OrdinalIgnoreCase))
                    continue;
                // The first entry matching both project and key decides the outcome: if it is
                // Deleted the result is null, even if another tracked entry would also match.
                return keyScan.State == EntityState.Deleted ? null : entry;
            }

            // Database fallback with the same project and key conditions, reached only when the
            // tracked scan found nothing.
            return ent.NODE.FirstOrDefault(r =>
                r.OBJ_Project_FK == project && r.OBJ_Key.Equals(key, System.StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        ///     Finds a node as child by its group, key and project
        /// </summary>
        /// <param name="ent">WCUSER entity</param>
        /// <param name="project">project</param>
        /// <param name="leg">leg</param>
        /// <param name="key">key</param>
        /// <returns></returns>
        public static NODE FindByProjectAndLegAndKey(WCUSEREntities ent, OBJECT_PRIMARY_KEY project, string leg,
            string key)
        {
            // An empty key returns null; an empty or null leg instead widens the search to project
            // and key alone.
            if (string.IsNullOrEmpty(key)) return null;
            // first try entity state manager collection
            var entries = ent.ObjectStateManager
                .GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted)
                .Where(r => r.Entity.GetType().Equals(typeof(NODE)));

            // search in leg group
            if (!string.IsNullOrEmpty(leg))
                foreach (var keyScan in entries)
                {
                    // Leg branch: besides matching project and key, the node's OBJ_Group must
                    // equal leg, ignoring case. entries is a deferred query and is enumerated in
                    // only one of the two branches.
                    var entry = (NODE) keyScan.Entity;
                    if (entry.OBJ_Project_FK != project || !leg.Equals(entry.OBJ_Group, System.StringComparison.OrdinalIgnoreCase)
                                                        || !key.Equals(entry.OBJ_Key, System.StringComparison.OrdinalIgnoreCase))
                        continue;
                    // As in the other finders, a matching entry that is pending deletion yields
                    // null rather than falling through to the database.
                    return keyScan.State == EntityState.Deleted ? null : entry;
                }
            else
                foreach (var keyScan in entries)
                {
                    // Without a leg the group is ignored, so this branch behaves like
                    // FindByProjectAndKey on the tracked entries.
                    var entry = (NODE) keyScan.Entity;
                    if (entry.OBJ_Project_FK != project ||
                        !key.Equals(entry.OBJ_Key, System.StringComparison.OrdinalIgnoreCase)) continue;
                    return keyScan.State == EntityState.Deleted ? null : entry;
                }

            // The database fallback chooses its filter by the same leg test, so tracked and stored
            // rows are matched by the same rules. Example: leg "L2" and key "N5" search only the
            // project's rows whose OBJ_Group is "L2"; leg "" searches the whole project.
            return !string.IsNullOrEmpty(leg)
                ? ent.NODE.FirstOrDefault(r =>
                    r.OBJ_Project_FK == project && r.OBJ_Group.Equals(leg, System.StringComparison.OrdinalIgnoreCase) &&
                    r.OBJ_Key.Equals(key, System.StringComparison.OrdinalIgnoreCase))
                : ent.NODE.FirstOrDefault(r =>
                    r.OBJ_Project_FK == project && r.OBJ_Key.Equals(key, System.StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        ///     Insert record
        /// </summary>
        /// <param name="ent">Entity context</param>
        /// <param name="obj">record</param>
        /// <returns>Objet state</returns>
        public static ObjectState Insert(WCUSEREntities ent, BaseObjects obj)
        {
            // Passes straight through to BaseObjects.Insert, giving callers a Node-level entry
            // point with the same result.
            return BaseObjects.Insert(ent, obj);
        }

        /// <summary>
        ///     Update a record
        /// </summary>
        /// <param name="ent">Entity context</param>
        /// <param name="obj">record</param>
        /// <returns>Objet state</returns>
        public static ObjectState Update(WCUSEREntities ent, BaseObjects obj)
        {
            // Passes straight through to BaseObjects.Update and returns its state unchanged.
            return BaseObjects.Update(ent, obj);
        }

        /// <summary>
        ///     Delete a record
        /// </summary>
        /// <param name="ent">Entity context.</param>
        /// <param name="obj">Base Objects</param>
        /// <param name="undoPoint">undo point</param>
        /// <param name="user">User who executed the action</param>
        /// <param name="workstation">Workstation where the action was executed</param>
        /// <param name="options">Options</param>
        /// <param name="reference">reference</param>
        /// <returns>Objet state</returns>
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, System.DateTime undoPoint, string user,
            string workstation, int options, System.Guid? reference = null)
        {
            // options is read as bit flags. Any value above 1 takes the full delete path; 0, 1 and
            // negative values go to BaseObjects.DeleteUndo. Example: options 3 is above 1 and has
            // bit 2 set, so the inspections are deleted and then the node; options 4 deletes only
            // the node; options 1 calls DeleteUndo.
            if (options > 1)
            {
                // delete children
                if ((options & 2) != 0)
                {
                    // With bit 2 set, this node's inspections are removed first. The context is
                    // cast to WCUSEREntities for the inspection query, so a context of any other
                    // type throws InvalidCastException here.
                    var entityContext = (WCUSEREntities) ent;
                    // deleted
                    var deleteds = NodeInspection.NODINSPS(entityContext,
                        "T0.INS_Node_FK = GUID'" + obj.PrimaryKey + "'", null, -1, -1);
                    // Each inspection found through its INS_Node_FK is wrapped in a NodeInspection
                    // and handed to obj.OnDeleteCallBack, with bit 8 added to the options and the
                    // same reference. This happens before the node itself is deleted.
                    foreach (var entity in deleteds) obj.OnDeleteCallBack(new NodeInspection(entity), options | 8, reference);
                }

                // delete object
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            }

            // Options of 1 or less never reach the inspection step; the node goes to DeleteUndo
            // with the caller's arguments unchanged.
            return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
        }

        /// <summary>
        /// Navigator short list
        /// </summary>
        /// <param name="ent">ValvaRia entity</param>
        /// <param name="criteria">criteria</param>
        /// <param name="orderBy">Order by</param>
        /// <param name="skip">skip</param>
        /// <param name="take">take</param>
        /// <returns></returns>
        public static NavigatorObjects[] NavigatorShortList(WCUSEREntities ent, string criteria, string orderBy,
            int skip,
            int take)
        {
            // Builds an Entity SQL query that returns only the OBJ_PK column of NODE rows whose
            // OBJ_Deleted is null.
            string sSQL = "";
            sSQL += $"SELECT T0.{OBJ_PK} FROM WCUSEREntities.NODE AS T0 WHERE ((T0.{OBJ_DELETED} Is Null)";
            // Caller criteria are wrapped in parentheses and joined with AND, so an OR inside them
            // cannot bypass the deleted filter. Example: criteria "T0.OBJ_Type = 'MH' OR
            // T0.OBJ_Type = 'GS'" and orderBy "T0.OBJ_Key" give "... WHERE ((T0.OBJ_Deleted Is
            // Null) AND (T0.OBJ_Type = 'MH' OR T0.OBJ_Type = 'GS')) ORDER BY T0.OBJ_Key".
            if (!string.IsNullOrEmpty(criteria)) sSQL += " AND (" + criteria + ")";
            // Closes the outer parenthesis opened with the deleted filter; it is appended whether
            // or not criteria were given.
            sSQL += ")";
            // orderBy is appended as given and must use the T0 alias, as the SortOrderBy constants
            // do.
            if (!string.IsNullOrEmpty(orderBy)) sSQL += " ORDER BY " + orderBy;
            // Only positive skip and take are applied; zero or negative values leave that bound
            // off. Example: skip 20 and take 10 give rows 21 to 30; skip 0 and take 10 give the
            // first ten; both 0 give every matching row.
            var objects = (skip > 0) && (take > 0)
                ? new ObjectQuery<DbDataRecord>(sSQL, ent, MergeOption).Skip(skip).Take(take)
                : skip > 0
                    ? new ObjectQuery<DbDataRecord>(sSQL, ent, MergeOption).Skip(skip)
                    : take > 0
                        ? new ObjectQuery<DbDataRecord>(sSQL, ent, MergeOption).Take(take)
                        : new ObjectQuery<DbDataRecord>(sSQL, ent, MergeOption);
            // ToNavigatorObjects converts the records and ToArray enumerates them, so the query
            // has run by the time the array is returned.
            return objects.ToNavigatorObjects().ToArray();
        }

        /// <summary>
        /// Lists nodes reached through the NODPX reference table. It returns OPX_Record_REF values
        /// rather than NODE keys, and criteria and orderBy address NODPX columns under the T0
        /// alias.
        /// </summary>
        public static NavigatorObjects[] NavigatorShortListByParticipant(WCUSEREntities ent, string criteria,
            string orderBy, int skip, int take)
        {
            string sSQL = "";
            // Rows are restricted to one fixed OPX_TableDir_REF value; unlike NavigatorShortList,
            // this query has no deleted filter.
            sSQL +=
                "SELECT T0.OPX_Record_REF FROM WCUSEREntities.NODPX AS T0 WHERE ((T0.OPX_TableDir_REF = GUID 'DCD22357-6358-4024-96B0-2CED3ED790DB')";
            // Criteria wrapping, ordering and paging from here on follow NavigatorShortList
            // exactly.
            if (!string.IsNullOrEmpty(criteria)) sSQL += " AND (" + criteria + ")";
            sSQL += ")";
            if (!string.IsNullOrEmpty(orderBy)) sSQL += " ORDER BY " + orderBy;
            var objects = (skip > 0) && (take > 0)
                ? new ObjectQuery<DbDataRecord>(sSQL, ent, MergeOption).Skip(skip).Take(take)
                : skip > 0
                    ? new ObjectQuery<DbDataRecord>(sSQL, ent, MergeOption).Skip(skip)
                    : take > 0
                        ? new ObjectQuery<DbDataRecord>(sSQL, ent, MergeOption).Take(take)
                        : new ObjectQuery<DbDataRecord>(sSQL, ent, MergeOption);
            return objects.ToNavigatorObjects().ToArray();
        }

        /// <summary>
        /// Lists nodes through their inspections. Each live NODINSP row contributes its
        /// INS_Node_FK, and nothing removes duplicates, so a node with three undeleted inspections
        /// appears three times.
        /// </summary>
        public static NavigatorObjects[] NavigatorShortListByInspection(WCUSEREntities ent, string criteria,
            string orderBy, int skip, int take)
        {
            string sSQL = "";
            // Only the inspection's INS_Deleted is tested; the referenced node's own deleted
            // column is not checked in this query.
            sSQL += "SELECT T0.INS_Node_FK FROM WCUSEREntities.NODINSP AS T0 WHERE ((T0.INS_Deleted Is Null)";
            if (!string.IsNullOrEmpty(criteria)) sSQL += " AND (" + criteria + ")";
            sSQL += ")";
            if (!string.IsNullOrEmpty(orderBy)) sSQL += " ORDER BY " + orderBy;
            var objects = (skip > 0) && (take > 0)
                ? new ObjectQuery<DbDataRecord>(sSQL, ent, MergeOption).Skip(skip).Take(take)
                : skip > 0
                    ? new ObjectQuery<DbDataRecord>(sSQL, ent, MergeOption).Skip(skip)
                    : take > 0
                        ? new ObjectQuery<DbDataRecord>(sSQL, ent, MergeOption).Take(take)
                        : new ObjectQuery<DbDataRecord>(sSQL, ent, MergeOption);
            return objects.ToNavigatorObjects().ToArray();
        }

        /// <summary>
        /// TreeView short list
        /// </summary>
        /// <param name="ent">ValvaRia entity</param>
        /// <param name="criteria">criteria</param>
        /// <param name="orderBy">Order by</param>
        /// <param name="skip">skip</param>
        /// <param name="take">take</param>
        /// <returns></returns>
        public static TreeViewObjects[] TreeViewShortList(WCUSEREntities ent, string criteria, string orderBy,
            int skip,
            int take)
        {
            // Loads full NODE records through NODES and keeps three fields per row: the primary
            // key as Value, OBJ_Key as Display and OBJ_Type as _Type.
            return NODES(ent, criteria, orderBy, skip, take).Select(r =>
                new TreeViewObjects {Value = r.OBJ_PK, Display = r.OBJ_Key, _Type = r.OBJ_Type }).ToArray();
        }

        #endregion

        #region Custom functions

        /// <summary>
        ///     Determines the next available sort order
        /// </summary>
        /// <param name="ent">WCUSER entity</param>
        /// <param name="type">object type</param>
        /// <returns>sort order</returns>
        public int NextAvailableSortOrder(WCUSEREntities ent, string type)
        {
            // Takes the highest OBJ_SortOrder among live nodes of the given type; only the context
            // and the type are used, not this instance's record.
            var res = ent.NODE.Where(f => f.OBJ_Type == type && !f.OBJ_Deleted.HasValue).Select(r => r.OBJ_SortOrder)
                .Max();
            // Max over a nullable column yields null when no row matches or every value is null,
            // and that case gives 1. Example: live orders 3, 7 and null give 8; no live nodes of
            // the type give 1.
            return res.HasValue ? (int) res + 1 : 1;
        }

        /// <summary>
        /// Sets the reference to the project 
        /// </summary>
        /// <param name="obj">project</param>
        public void SetProject(Project obj)
        {
            // Both objects must be valid. When obj is not, the existing project reference is left
            // as it is rather than cleared, unlike the other setters, which set their reference to
            // null.
            if (IsValid(this) && IsValid(obj)) Data.OBJ_Project_FK = obj.PrimaryKey;
        }

        /// <summary>
        /// Gets the reference to the project 
        /// </summary>
        /// <returns>Reference to the project</returns>
        public Project GetProject()
        {
            // Resolves the project by its key through OnFindCallBack; without the callback, or on
            // an invalid node, the result is null.
            if (OnFindCallBack != null && IsValid(this))
            {
                // OnFindCallBack is checked for null here, like the other getters.
                var result = OnFindCallBack(typeof(Project), Data.OBJ_Project_FK.Value);
                // A found project whose Deleted has a value counts as missing, so callers get null
                // instead of a deleted record.
                if (!result.Deleted.HasValue) return (Project) result;
            }

            return null;
        }

        /// <summary>
        /// Sets the reference to the technical asset
        /// </summary>
        /// <param name="obj">technical asset</param>
        public void SetTechAsset(TechAsset obj)
        {
            // An invalid node changes nothing. On a valid node, an invalid or null asset clears
            // OBJ_TechAsst_FK, which is how the reference is removed.
            if (IsValid(this))
            {
                if (IsValid(obj))
                    Data.OBJ_TechAsst_FK = obj.PrimaryKey;
                else
                    Data.OBJ_TechAsst_FK = null;
            }
        }

        /// <summary>
        /// Get the exact reference to the technical asset 
        /// </summary>
        /// <returns>Reference to the technical asset. The value may be null</returns>
        public TechAsset GetTechAsset()
        {
            // The lookup runs only with an attached OnFindCallBack, a valid node and a stored
            // asset reference; failing any of these gives null.
            if (OnFindCallBack != null && IsValid(this))
                if (Data.OBJ_TechAsst_FK.HasValue)
                {
                    var result = OnFindCallBack(typeof(TechAsset), Data.OBJ_TechAsst_FK.Value);
                    // Deleted assets are reported as null, like deleted projects in GetProject.
                    if (!result.Deleted.HasValue) return (TechAsset) result;
                }

            return null;
        }

        /// <summary>
        /// Sets the reference to the parent node
        /// </summary>
        /// <param name="obj">parent node</param>
        public void SetParentNode(Node obj)
        {
            // Same rule as SetTechAsset, applied to OBJ_Node_REF: an invalid or null parent
            // removes the link.
            if (IsValid(this))
            {
                if (IsValid(obj))
                    Data.OBJ_Node_REF = obj.PrimaryKey;
                else
                    Data.OBJ_Node_REF = null;
            }
        }

        /// <summary>
        /// Get the exact reference to the parent node 
        /// </summary>
        /// <returns>Reference to the parent node. The value may be null</returns>
        public Node GetParentNode()
        {
            if (OnFindCallBack != null && IsValid(this))
                if (Data.OBJ_Node_REF.HasValue)
                {
                    // Looks the parent up as a Node by OBJ_Node_REF; a missing reference, a
                    // missing callback or a deleted parent all return null.
                    var result = OnFindCallBack(typeof(Node), Data.OBJ_Node_REF.Value);
                    if (!result.Deleted.HasValue) return (Node) result;
                }

            return null;
        }

        /// <summary>
        /// Returns the sections that start or end at this node, or null when no select callback is
        /// attached or the node is invalid.
        /// </summary>
        public SECTION[] GetSectionsConnected()
        {
            // Stays null when no select callback is attached or the node is invalid, so callers
            // must tell null apart from an empty array.
            SECTION[] result = null;
            var sCriteria = "";

            // The guard tests OnSelectCallBack, through which the query runs;
            // skip and take of 0 request all matching sections.
            if (OnSelectCallBack != null && IsValid(this))
            {
                // One criteria string covers both ends. Because the two tests share a single WHERE
                // joined by OR, each section row is returned once, even one whose from and to
                // nodes are both this node.
                sCriteria = $"T0.OBJ_FromNode_REF = GUID'{Data.OBJ_PK}'";
                sCriteria += $" OR T0.OBJ_ToNode_REF = GUID'{Data.OBJ_PK}'";
                // The callback's result is cast to SECTION[]; the null orderBy leaves ordering to
                // the callback.
                result = (SECTION[]) OnSelectCallBack(typeof(Section), sCriteria, null, 0, 0);
            }

            return result;
        }

        /// <summary>
        /// Sets the reference to the location
        /// </summary>
        /// <param name="obj">location</param>
        public void SetLocation(_Location obj)
        {
            // Same clearing rule as the other setters: an invalid or null location sets
            // OBJ_Location_REF to null.
            if (IsValid(this))
            {
                if (IsValid(obj))
                    Data.OBJ_Location_REF = obj.PrimaryKey;
                else
                    Data.OBJ_Location_REF = null;
            }
        }

        /// <summary>
        /// Get the exact reference to the location 
        /// </summary>
        /// <returns>Reference to the location. The value may be null</returns>
        public _Location GetLocation()
        {
            if (OnFindCallBack != null && IsValid(this))
                if (Data.OBJ_Location_REF.HasValue)
                {
                    // Resolves OBJ_Location_REF as a _Location through OnFindCallBack; a deleted
                    // location comes back as null.
                    var result = OnFindCallBack(typeof(_Location), Data.OBJ_Location_REF.Value);
                    if (!result.Deleted.HasValue) return (_Location) result;
                }

            return null;
        }

        /// <summary>
        /// Sets the reference to the point 
        /// </summary>
        /// <param name="obj">point</param>
        public void SetPoint(_Point obj)
        {
            // An invalid or null point sets OBJ_Point_REF to null; a valid one stores its primary
            // key.
            if (IsValid(this))
            {
                if (IsValid(obj))
                    Data.OBJ_Point_REF = obj.PrimaryKey;
                else
                    Data.OBJ_Point_REF = null;
            }
        }

        /// <summary>
        /// Get the exact reference to the point 
        /// </summary>
        /// <returns>Reference to the point. The value may be null</returns>
        public _Point GetPoint()
        {
            if (OnFindCallBack != null && IsValid(this))
                if (Data.OBJ_Point_REF.HasValue)
                {
                    // Resolves OBJ_Point_REF as a _Point; a missing reference, a missing callback
                    // or a deleted point all give null.
                    var result = OnFindCallBack(typeof(_Point), Data.OBJ_Point_REF.Value);
                    if (!result.Deleted.HasValue) return (_Point) result;
                }

            return null;
        }

        /// <summary>
        /// Provides the related participants
        /// </summary>
        /// <param name="criteria">filter criteria</param>
        /// <param name="orderBy">order by criteria</param>
        /// <param name="skip">skip records</param>
        /// <param name="take">take records</param>
        /// <returns>List of data records (left join)</returns>
        public PARTICIPANT[] PARTICIPANTS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            // Forwards all four arguments unchanged to N_PARTICIPANTS.
            return N_PARTICIPANTS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Adds a reference to a participant
        /// </summary>
        /// <param name="participant">record</param>
        /// <param name="asType">Reference table type</param>
        /// <returns>Reference</returns>
        public NodePX AddParticipantAs(Participant participant, string asType = "UKN")
        {
            // Forwards to N_AddParticipantAs; asType defaults to "UKN", the same placeholder type
            // the constructor uses.
            return N_AddParticipantAs(participant, asType);
        }

        /// <summary>
        /// Provides the related documents
        /// </summary>
        /// <param name="criteria">filter criteria</param>
        /// <param name="orderBy">order by criteria</param>
        /// <param name="skip">skip records</param>
        /// <param name="take">take records</param>
        /// <returns>List of data records (left join)</returns>
        public override DOCU[] DOCUMENTS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            // Overrides only to forward to the base implementation with the same arguments.
            return base.DOCUMENTS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Adds a reference to a document
        /// </summary>
        /// <param name="obj">record</param>
        /// <param name="exclusive">exclusive button state</param>
        /// <returns>Reference</returns>
        public override DocuX AddDocument(Docu obj, bool exclusive = false)
        {
            // Forwards to the base AddDocument with the same arguments.
            return base.AddDocument(obj, exclusive);
        }

        /// <summary>
        /// Finds all parts in this node
        /// </summary>
        /// <param name="criteria"></param>
        /// <param name="orderBy"></param>
        /// <param name="skip"></param>
        /// <param name="take"></param>
        /// <returns></returns>
        public NODPART[] NODPARTS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            // Needs only OnSelectCallBack, not a valid node, before querying by PrimaryKey.
            if (OnSelectCallBack != null)
            {
                // Caller criteria are parenthesised and joined with AND, so they cannot widen the
                // node filter. Example: "T0.NOP_Type = 'X'" becomes "(T0.NOP_Type = 'X') AND
                // (T0.NOP_Node_FK = GUID '<key>')".
                if (!string.IsNullOrEmpty(criteria)) criteria = "(" + criteria + ") AND ";
                // With null or empty criteria, the += yields just the node filter, because C#
                // string concatenation treats null as empty.
                criteria += "(T0.NOP_Node_FK = GUID '" + PrimaryKey + "')";
                return (NODPART[]) OnSelectCallBack(typeof(NodePart), criteria, orderBy, skip, take);
            }

            // Null means no select callback is attached, which differs from an empty result.
            return null;
        }

        /// <summary>
        /// Creates a new part
        /// </summary>
        /// <param name="key"></param>
        /// <param name="type"></param>
        /// <param name="seekFirst"></param>
        /// <returns>node part</returns>
        public NodePart NewPart(string key = "New Node Part", string type = "UKN", bool seekFirst = false)
        {
            // Creation is delegated to OnNewCallBack with this node's PrimaryKey; without the
            // callback the method returns null.
            if (OnNewCallBack != null)
            {
                var result = (NodePart) OnNewCallBack(typeof(NodePart), "", key, type, PrimaryKey, seekFirst);
                // When the returned part is valid, its foreign key is set to this node again,
                // whatever the callback filled in.
                if (IsValid(result)) result.Data.NOP_Node_FK = PrimaryKey;
                // An invalid result is still returned, so callers receive that object itself
                // rather than null.
                return result;
            }

            return null;
        }

        /// <summary>
        /// Finds all buildings in this node
        /// </summary>
        /// <param name="criteria"></param>
        /// <param name="orderBy"></param>
        /// <param name="skip"></param>
        /// <param name="take"></param>
        /// <returns></returns>
        public NODBLDG[] NODBLDGS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            // Same composition as NODPARTS, filtering on NOB_Node_FK; a null criteria gives the
            // node filter alone.
            if (OnSelectCallBack != null)
            {
                if (!string.IsNullOrEmpty(criteria)) criteria = "(" + criteria + ") AND ";
                criteria += "(T0.NOB_Node_FK = GUID '" + PrimaryKey + "')";
                return (NODBLDG[]) OnSelectCallBack(typeof(NodeBuilding), criteria, orderBy, skip, take);
            }

            return null;
        }

        /// <summary>
        /// Creates a new building
        /// </summary>
        /// <param name="key"></param>
        /// <param name="type"></param>
        /// <param name="seekFirst"></param>
        /// <returns>node building</returns>
        public NodeBuilding NewBuilding(string key = "New Building", string type = "UKN", bool seekFirst = false)
        {
            if (OnNewCallBack != null)
            {
                var result = (NodeBuilding) OnNewCallBack(typeof(NodeBuilding), "", key, type, PrimaryKey, seekFirst);
                // A valid new building gets NOB_Node_FK pointed at this node; an invalid one is
                // returned untouched.
                if (IsValid(result)) result.Data.NOB_Node_FK = PrimaryKey;
                return result;
            }

            return null;
        }

        /// <summary>
        ///     Finds all entries in this node
        /// </summary>
        /// <param name="criteria"></param>
        /// <param name="orderBy"></param>
        /// <param name="skip"></param>
        /// <param name="take"></param>
        /// <returns></returns>
        public NODENTRY[] NODENTRYS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            // Same composition as NODPARTS, filtering on NOE_Node_FK.
            if (OnSelectCallBack != null)
            {
                if (!string.IsNullOrEmpty(criteria)) criteria = "(" + criteria + ") AND ";
                criteria += "(T0.NOE_Node_FK = GUID '" + PrimaryKey + "')";
                return (NODENTRY[]) OnSelectCallBack(typeof(NodeEntry), criteria, orderBy, skip, take);
            }

            return null;
        }

        /// <summary>
        /// Creates a new entry
        /// </summary>
        /// <param name="key"></param>
        /// <param name="type"></param>
        /// <param name="seekFirst"></param>
        /// <returns>node entry</returns>
        public NodeEntry NewEntry(string key = "New Entry", string type = "UKN", bool seekFirst = false)
        {
            if (OnNewCallBack != null)
            {
                var result = (NodeEntry) OnNewCallBack(typeof(NodeEntry), "", key, type, PrimaryKey, seekFirst);
                // A valid new entry gets NOE_Node_FK pointed at this node; an invalid one is
                // returned as it is.
                if (IsValid(result)) result.Data.NOE_Node_FK = PrimaryKey;
                return result;
            }

            return null;
        }

        /// <summary>
        ///     Finds all inspections in this node
        /// </summary>
        /// <param name="criteria"></param>
        /// <param name="orderBy"></param>
        /// <param name="skip"></param>
        /// <param name="take"></param>
        /// <returns></returns>
        public NODINSP[] NODINSPS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            if (OnSelectCallBack != null)
            {
                if (!string.IsNullOrEmpty(criteria)) criteria = "(" + criteria + ") AND ";
                // Filters on INS_Node_FK, the same column Delete uses to find inspections to
                // remove with the node.
                criteria += "(T0.INS_Node_FK = GUID '" + PrimaryKey + "')";
                return (NODINSP[]) OnSelectCallBack(typeof(NodeInspection), criteria, orderBy, skip, take);
            }

            return null;
        }

        /// <summary>
        /// Creates a new inspection
        /// </summary>
        /// <param name="key"></param>
        /// <param name="type"></param>
        /// <param name="date"></param>
        /// <param name="seekFirst"></param>
        /// <returns>node inspection</returns>
        public NodeInspection NewInspection(string key = "New Inspection", string type = "UKN", System.DateTime? date = null,
            bool seekFirst = false)
        {
            if (OnNewCallBack != null)
            {
                // An omitted date becomes the current local time before the callback runs, so the
                // callback always receives a date; it is passed between type and PrimaryKey.
                if (!date.HasValue) date = System.DateTime.Now;
                var result = (NodeInspection) OnNewCallBack(typeof(NodeInspection), "", key, type, date, PrimaryKey, seekFirst);
                // A valid new inspection gets INS_Node_FK set to this node's key; an invalid one
                // is returned unchanged.
                if (IsValid(result)) result.Data.INS_Node_FK = PrimaryKey;
                return result;
            }

            return null;
        }

        /// <summary>
        /// Finds all reports in this node
        /// </summary>
        /// <param name="criteria"></param>
        /// <param name="orderBy"></param>
        /// <param name="skip"></param>
        /// <param name="take"></param>
        /// <returns></returns>
        public NODREP[] NODREPS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            if (OnSelectCallBack != null)
            {
                if (!string.IsNullOrEmpty(criteria)) criteria = "(" + criteria + ") AND ";
                // Reports are filtered on REP_Node_REF, not on a _FK column as the other child
                // lists are.
                criteria += "(T0.REP_Node_REF = GUID '" + PrimaryKey + "')";
                return (NODREP[]) OnSelectCallBack(typeof(NodeReport), criteria, orderBy, skip, take);
            }

            return null;
        }

        /// <summary>
        /// Creates a new report
        /// </summary>
        /// <param name="method"></param>
        /// <param name="type"></param>
        /// <param name="date"></param>
        /// <param name="seekFirst"></param>
        /// <returns>node report</returns>
        public NodeReport NewReport(string method = "New Method", string type = "UKN", System.DateTime? date = null,
            bool seekFirst = false)
        {
            if (OnNewCallBack != null)
            {
                // As in NewInspection, a missing date is replaced with the current local time
                // before the callback is called.
                if (!date.HasValue) date = System.DateTime.Now;
                var result = (NodeReport) OnNewCallBack(typeof(NodeReport), "", method, type, date, PrimaryKey, seekFirst);
                // A valid new report gets REP_Node_REF set to this node; an invalid one is
                // returned unchanged.
                if (IsValid(result)) result.Data.REP_Node_REF = PrimaryKey;
                return result;
            }

            return null;
        }

        /// <summary>
        /// Finds all histories in this node
        /// </summary>
        /// <param name="criteria"></param>
        /// <param name="orderBy"></param>
        /// <param name="skip"></param>
        /// <param name="take"></param>
        /// <returns></returns>
        public NODHIST[] HISTORYS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            if (OnSelectCallBack != null)
            {
                if (!string.IsNullOrEmpty(criteria)) criteria = "(" + criteria + ") AND ";
                // Histories are filtered on H_Node_FK, combined with any caller criteria as in
                // NODPARTS.
                criteria += "(T0.H_Node_FK = GUID '" + PrimaryKey + "')";
                return (NODHIST[]) OnSelectCallBack(typeof(NodeHistory), criteria, orderBy, skip, take);
            }

            return null;
        }

        /// <summary>
        /// Creates a new history
        /// </summary>
        /// <param name="shortText"></param>
        /// <param name="type"></param>
        /// <param name="status"></param>
        /// <param name="enteringDate"></param>
        /// <param name="seekFirst"></param>
        /// <returns>node history</returns>
        public NodeHistory NewHistory(string shortText = "New History", string type = "UKN", string status = "UKN",
            System.DateTime? enteringDate = null, bool seekFirst = false)
        {
            if (OnNewCallBack != null)
            {
                // Unlike NewInspection and NewReport, enteringDate is passed on as given, so an
                // omitted date reaches the callback as null.
                var result = (NodeHistory) OnNewCallBack(typeof(NodeHistory), "", shortText, type, status, enteringDate,
                    PrimaryKey, seekFirst);
                // A valid new history gets H_Node_FK pointed at this node; an invalid one is
                // returned unchanged.
                if (IsValid(result)) result.Data.H_Node_FK = PrimaryKey;
                return result;
            }

            return null;
        }

        /// <summary>
        /// Provides the related georeferenced objects
        /// </summary>
        /// <param name="criteria">filter criteria</param>
        /// <param name="orderBy">order by criteria</param>
        /// <param name="skip">skip records</param>
        /// <param name="take">take records</param>
        /// <returns>List of data records (left join)</returns>
        public override GEOOBJ[] GEOOBJS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            // Forwards to the base GEOOBJS with the same arguments.
            return base.GEOOBJS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Adds a reference to a georeferenced object
        /// </summary>
        /// <param name="obj">record</param>
        /// <param name="exclusive">exclusive button state</param>
        /// <returns>Reference</returns>
        public override GeoObjX AddGeoObject(GeoObject obj, bool exclusive)
        {
            // Forwards to the base AddGeoObject; exclusive has no default here, unlike
            // AddDocument.
            return base.AddGeoObject(obj, exclusive);
        }

        #endregion

        #region Privates

        /// <summary>
        ///     Constructor
        /// </summary>
        public Node()
        {
        }

        /// <summary>
        ///     Constructor
        /// </summary>
        /// <param name="obj">NODE object</param>
        public Node(NODE obj) : base(obj)
        {
        }

        /// <summary>
        ///     Constructor
        /// </summary>
        /// <param name="obj">NODE object</param>
        public Node(NODE[] obj) : base(obj)
        {
        }

        /// <summary>
        ///     Constructor
        /// </summary>
        /// <param name="err">Exception object</param>
        public Node(System.Exception err) : base(err)
        {
        }

        /// <summary>
        /// Direct access to records
        /// </summary>
        /// <param name="ent">ValvaRia entity</param>
        /// <param name="criteria">criteria</param>
        /// <param name="orderBy">Order by</param>
        /// <param name="skip">skip</param>
        /// <param name="take">take</param>
        /// <returns></returns>
        public static NODE[] NODES(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            // Static entry to the base GetObjects that returns full NODE records;
            // TreeViewShortList builds on it.
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

        #endregion

        #region Nested classes to support structure and fixed information

        /// <summary>
        /// Sort order Criterias 
        /// </summary>
        public static class SortOrderBy
        {
            /// <summary>
            /// Ready-made orderBy strings using the T0 alias the list queries expect. Default
            /// orders by OBJ_SortOrder, the column whose next value NextAvailableSortOrder
            /// computes.
            /// </summary>
            public const string Default = "T0.OBJ_SortOrder";
            /// <summary>
            /// Example: NameType passed to NavigatorShortList appends " ORDER BY T0.OBJ_Key,
            /// T0.OBJ_Type", sorting by key and then by type.
            /// </summary>
            public const string NameType = "T0.OBJ_Key, T0.OBJ_Type";
            /// <summary>
            /// Reverses NameType, grouping rows by type first and then ordering each group by key.
            /// </summary>
            public const string TypeName = "T0.OBJ_Type, T0.OBJ_Key";
        }

        #endregion
    }
}
