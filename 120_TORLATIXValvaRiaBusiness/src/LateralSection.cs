/*
 * Wraps one or more LS entity records as a business object, with typed access through the Data
 * property, a field-number indexer, a field-name indexer, and setter/getter pairs for linked
 * records. Static helpers build Entity SQL from caller-supplied WHERE and ORDER BY text and run it
 * through ObjectQuery with optional Skip/Take paging. Key lookups check the context's tracked
 * entries before the store. Instance getters and child collections go through the OnFindCallBack,
 * OnSelectCallBack and OnNewCallBack delegates from BaseObjects, and return null when those are
 * unset. Single-record members read and write element 0 of m_object, so a constructor must have
 * filled that array first.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using TORLATIX.ValvaRia.Data.EF;
using static TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES;
using WCLIB = TORLATIX.ValvaRia.Business.ValvaRiaBusiness.CoreLib;
using System.Data.Entity;
using System.Data.Entity.Core;
namespace TORLATIX.ValvaRia.Business
{
	/// <summary>
	/// Only members tagged DataMember take part in data-contract serialization, so the Object
	/// property is left out of it. DefaultProperty points property-grid designers at Name.
	/// </summary>
	[Serializable]
	[DataContract]
    [DefaultProperty("Name")]
    public sealed class LateralSection : BaseObjects
	{
		#region Object Definition
		/// <summary>
		/// TABLE_NAME matches the LS table that the Entity SQL strings below select from.
		/// </summary>
		public const string OBJECT_NAME = "LateralSection";
		public const string TABLE_NAME = "LS";
		/// <summary>
		/// The column-name constants below are the case labels of the string indexer. OBJ_PK is
		/// also the key member name used by CreateEntityKey.
		/// </summary>
		public const string OBJ_PK = "OBJ_PK";
		/// <summary>
		/// The constants run in the same order as the numeric indexer's ordinals, from OBJ_PK at 1
		/// to OBJ_TIMESTAMP at 79, so a column's position here gives its ordinal.
		/// </summary>
		public const string OBJ_PROJECT_FK = "OBJ_Project_FK";
		public const string OBJ_TECHASST_FK = "OBJ_TechAsst_FK";
		public const string OBJ_LEG_FK = "OBJ_Leg_FK";
		public const string OBJ_PROPERTY_REF = "OBJ_Property_REF";
		public const string OBJ_OBJECTSUBCLASS_FK = "OBJ_ObjectSubClass_FK";
		public const string OBJ_LATERALSECTION_REF = "OBJ_LateralSection_REF";
		public const string OBJ_KEY = "OBJ_Key";
		public const string OBJ_TYPE = "OBJ_Type";
		public const string OBJ_NUMBER = "OBJ_Number";
		public const string OBJ_ASSETNUMBER = "OBJ_AssetNumber";
		public const string OBJ_STATE = "OBJ_State";
		public const string OBJ_USAGE = "OBJ_Usage";
		public const string OBJ_LENGTH = "OBJ_Length";
		public const string OBJ_OFFSET = "OBJ_Offset";
		public const string OBJ_LENGTHREF = "OBJ_LengthRef";
		public const string OBJ_DISTANCE = "OBJ_Distance";
		public const string OBJ_CLOCKPOS = "OBJ_ClockPos";
		public const string OBJ_AXIALANGLE = "OBJ_AxialAngle";
		public const string OBJ_TANGENTANGLE = "OBJ_TangentAngle";
		public const string OBJ_PROPERTYLINE = "OBJ_PropertyLine";
		public const string OBJ_CLEANOUT = "OBJ_CleanOut";
		public const string OBJ_CLEANOUTRIMINVERT = "OBJ_CleanOutRimInvert";
		public const string OBJ_TAPLOCATION = "OBJ_TapLocation";
		public const string OBJ_DECLINATION = "OBJ_Declination";
		public const string OBJ_FLOWDIR = "OBJ_FlowDir";
		public const string OBJ_SHAPE = "OBJ_Shape";
		public const string OBJ_SIZE1 = "OBJ_Size1";
		public const string OBJ_SIZE2 = "OBJ_Size2";
		public const string OBJ_UNIT = "OBJ_Unit";
		public const string OBJ_PROFILESTATE = "OBJ_ProfileState";
		public const string OBJ_PROFILE = "OBJ_Profile";
		public const string OBJ_DRAINAGE = "OBJ_Drainage";
		public const string OBJ_FIXING = "OBJ_Fixing";
		public const string OBJ_CONTROL = "OBJ_Control";
		public const string OBJ_LINING = "OBJ_Lining";
		public const string OBJ_SECTIONTYPE = "OBJ_SectionType";
		public const string OBJ_LININGTYPE = "OBJ_LiningType";
		public const string OBJ_LININGMATERIAL = "OBJ_LiningMaterial";
		public const string OBJ_SITUATION = "OBJ_Situation";
		public const string OBJ_FROMNODE_REF = "OBJ_FromNode_REF";
		public const string OBJ_FROMNODEDEPTH = "OBJ_FromNodeDepth";
		public const string OBJ_TONODE_REF = "OBJ_ToNode_REF";
		public const string OBJ_TONODEDEPTH = "OBJ_ToNodeDepth";
		public const string OBJ_RATING = "OBJ_Rating";
		public const string OBJ_PRESSTESTPROCESS = "OBJ_PressTestProcess";
		public const string OBJ_RATEDPRESSURE = "OBJ_RatedPressure";
		public const string OBJ_SYSTEM = "OBJ_System";
		public const string OBJ_WASTEWATERTYPE = "OBJ_WasteWaterType";
		public const string OBJ_SECTION_REF = "OBJ_Section_REF";
		public const string OBJ_FROMLOCATION_REF = "OBJ_FromLocation_REF";
		public const string OBJ_TOLOCATION_REF = "OBJ_ToLocation_REF";
		public const string OBJ_LOCALITY = "OBJ_Locality";
		public const string OBJ_FROMPOINT_REF = "OBJ_FromPoint_REF";
		public const string OBJ_TOPOINT_REF = "OBJ_ToPoint_REF";
		public const string OBJ_PIPETYPE = "OBJ_PipeType";
		public const string OBJ_PIPELENGTH = "OBJ_PipeLength";
		public const string OBJ_CHANNELTYPE = "OBJ_ChannelType";
		public const string OBJ_CHANNELGULLY = "OBJ_ChannelGully";
		public const string OBJ_CONNECTION_REF = "OBJ_Connection_REF";
		public const string OBJ_CONNNAME = "OBJ_ConnName";
		public const string OBJ_CONNTYPE = "OBJ_ConnType";
		public const string OBJ_MATERIAL = "OBJ_Material";
		public const string OBJ_PROTECTION = "OBJ_Protection";
		public const string OBJ_CONSTRUCTIONDATE = "OBJ_ConstructionDate";
		public const string OBJ_INSPINTERVAL = "OBJ_InspInterval";
		public const string OBJ_FLUSHINTERVAL = "OBJ_FlushInterval";
		public const string OBJ_HYDRAULICCOEFFICIENT = "OBJ_HydraulicCoefficient";
		public const string OBJ_FUNCTIONMASK = "OBJ_FunctionMask";
		public const string OBJ_SHAPE_WKT = "OBJ_Shape_WKT";
		public const string OBJ_MEMO = "OBJ_Memo";
		public const string OBJ_DATASTATE = "OBJ_DataState";
		public const string OBJ_FOREIGN_REF = "OBJ_Foreign_REF";
		public const string OBJ_SECORDER = "OBJ_SecOrder";
		public const string OBJ_SORTORDER = "OBJ_SortOrder";
		public const string OBJ_SYSDATA = "OBJ_SysData";
		public const string OBJ_SYSCONTROL = "OBJ_SysControl";
		public const string OBJ_DELETED = "OBJ_Deleted";
		public const string OBJ_TIMESTAMP = "OBJ_TimeStamp";
		/// <summary>
		/// Backing array of entity records. Single-record members use element 0 only. The LS[]
		/// constructor and the DataSet setter can leave it null or empty; element-0 accessors then
		/// fall into their catch blocks and return defaults, or throw where they have no catch.
		/// </summary>
		private LS[] m_object;
		#endregion Object Definition

		#region Constructors & Initiation
		//....................................................
		public LateralSection(string key = "New Lateral", string type = "UKN") : base(true)
		{
			// Builds a one-element array holding a fresh entity before any key work, because
			// CreateEntityKey and PrimaryKey both read element 0.
			m_object = null;
			m_object = new LS[1];
			m_object[0] = new LS();

			// The new GUID must be in place before CreateEntityKey runs, since that method reads
			// PrimaryKey for the key value. Reversing the order would key the entity on
			// Guid.Empty.
			m_object[0].OBJ_PK = Guid.NewGuid();
			m_object[0].OBJ_Key = key;
			m_object[0].OBJ_Type = type;

			CreateEntityKey();
			// The second argument is the record count; the array constructor passes obj.Length in
			// the same place.
			ObjectState = new ObjectState(true, 1);
		}

		//....................................................
		public static LS FindByKey(WCUSEREntities ent, string key)
		{
			// A null or empty key returns null at once, without touching the context or the store.
			if(string.IsNullOrEmpty(key)) return null;
			// First scans entities the context already tracks in any of the four states. An LS
			// added or edited in memory but not yet saved is found here before the store is
			// queried. Only entries whose entity type is exactly LS are considered.
			foreach(ObjectStateEntry r in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(LS))))
			{
				LS object1 = (LS)r.Entity;
				// The comparison ignores case, so the key "lat-1" matches a stored "LAT-1".
				if(key.Equals(object1.OBJ_Key, StringComparison.OrdinalIgnoreCase))
				{
					// A tracked match that is marked Deleted returns null and does not fall
					// through to the store query. The row still exists in the store until the
					// context is saved, and the store query would otherwise bring it back.
					if(r.State == EntityState.Deleted) return null;
					return object1;
				}
			}
			// With no tracked match, returns the first store row whose key matches, or null when
			// none does.
			return ent.LS.Where(r => r.OBJ_Key.Equals(key, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
		}

		//....................................................
		public static LS FindByProjectAndKey(WCUSEREntities ent, Guid project, string key)
		{
			// A null or empty key returns null before any lookup, as in FindByKey.
			if(string.IsNullOrEmpty(key)) return null;
			// Scans tracked LS entries first, so unsaved additions and edits win over store rows.
			foreach(ObjectStateEntry r in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(LS))))
			{
				LS objekts = (LS)r.Entity;
				// The project FK and the key must both match. An entry with the same key in
				// another project is passed over and the scan goes on.
				if(objekts.OBJ_Project_FK == project && key.Equals(objekts.OBJ_Key, StringComparison.OrdinalIgnoreCase))
				{
					// A tracked match pending deletion hides the store row as well, so the result
					// is null.
					if(r.State == EntityState.Deleted) return null;
					return objekts;
				}
			}
			// The store fallback applies the same project and case-insensitive key filter and
			// returns null when no row matches.
			return ent.LS.Where(r => r.OBJ_Project_FK == project && r.OBJ_Key.Equals(key, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
		}
        //....................................................
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
        {
            // The context must be a WCUSEREntities instance; any other ObjectContext throws
            // InvalidCastException here.
            var ent1 = (WCUSEREntities)ent;
            // Bit 0 of options cascades the soft delete to inspections. With options = 3, 3 & 1 =
            // 1 and the inspections are stamped; with options = 2, 2 & 1 = 0 and they are left
            // alone.
            if ((options & 1) > 0)
            {
                // Selects only inspections of this lateral that have no INS_Deleted time yet.
                var records = ent1.LSINSP.Where(r => r.INS_LateralSection_FK == obj.PrimaryKey && r.INS_Deleted == null);
                // Each selected inspection gets the same undoPoint as the lateral, so both share
                // one undo point. Rows already deleted keep their earlier time. These are changes
                // in the context only; this method calls no SaveChanges.
                foreach (var r in records) r.INS_Deleted = undoPoint;
            }
            // The lateral itself is handed to BaseObjects.DeleteUndo with the same undo point,
            // user, workstation and options, and its ObjectState becomes the result.
            return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options);
        }
        //____________________________________________________
        public static NavigatorObjects[] NavigatorShortList(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            // Selects only the four columns the navigator needs, with LS aliased as T0. Criteria
            // and orderBy text must therefore name columns as T0.column, the form the SortOrderBy
            // constants use.
            var S1 =
@"
SELECT OBJ_PK, OBJ_Key, OBJ_Type, OBJ_Length FROM LS T0";
            // The caller's criteria text becomes the WHERE clause as written. A null or empty
            // value selects every row.
            if (!string.IsNullOrEmpty(criteria)) S1 += " WHERE " + criteria + " ";
            S1 += " ";
            // Without orderBy the query carries no ORDER BY clause.
            if (!string.IsNullOrEmpty(orderBy)) S1 += " ORDER BY " + orderBy;
            IQueryable<DbDataRecord> RS;
            // Paging picks one of four query shapes. With skip = 20 and take = 10 the result is
            // rows 21 to 30. With skip = 20 and take = 0 it is every row from 21 on. With skip = 0
            // and take = 10 it is the first 10 rows. With both at zero or negative, every row is
            // returned.
            if (skip > 0 && take > 0) RS = new ObjectQuery<DbDataRecord>(S1, ent, MergeOption).Skip(skip).Take(take);
            else if (skip > 0) RS = new ObjectQuery<DbDataRecord>(S1, ent, MergeOption).Skip(skip);
            else if (take > 0) RS = new ObjectQuery<DbDataRecord>(S1, ent, MergeOption).Take(take);
            else RS = new ObjectQuery<DbDataRecord>(S1, ent, MergeOption);
            // ToArray runs the query; ToNavigatorObjects converts each record into a navigator
            // entry.
            return RS.ToNavigatorObjects().ToArray();
        }
        //____________________________________________________
        public static NavigatorObjects[] NavigatorShortListByParticipant(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            // Same shape as NavigatorShortList, but LS rows are reached from PARTICIPANT through
            // the [LS-PX] link table. Criteria can therefore filter on ParTable columns. Because
            // the joins are inner joins, a lateral linked to two matching participants comes back
            // twice.
            var S1 =
@"
SELECT OBJ_PK, OBJ_Key, OBJ_Type, OBJ_Length FROM PARTICIPANT AS ParTable 
INNER JOIN [LS-PX] ON ParTable.OBJ_PK = [LS-PX].PXL_Participant_FK 
INNER JOIN LS T0 ON T0.OBJ_PK = [LS-PX].PXL_ADRA_FK";
            // WHERE, ORDER BY and paging follow the same rules as in NavigatorShortList.
            if (!string.IsNullOrEmpty(criteria)) S1 += " WHERE " + criteria + " ";
            S1 += " ";
            if (!string.IsNullOrEmpty(orderBy)) S1 += " ORDER BY " + orderBy;
            IQueryable<DbDataRecord> RS;
            // The same four paging shapes as NavigatorShortList: skip and take both positive, skip
            // only, take only, or neither.
            if (skip > 0 && take > 0) RS = new ObjectQuery<DbDataRecord>(S1, ent, MergeOption).Skip(skip).Take(take);
            else if (skip > 0) RS = new ObjectQuery<DbDataRecord>(S1, ent, MergeOption).Skip(skip);
            else if (take > 0) RS = new ObjectQuery<DbDataRecord>(S1, ent, MergeOption).Take(take);
            else RS = new ObjectQuery<DbDataRecord>(S1, ent, MergeOption);
            // Each joined row becomes one navigator entry, so repeated laterals stay repeated.
            return RS.ToNavigatorObjects().ToArray();
        }

        //____________________________________________________
        public static NavigatorObjects[] NavigatorShortListByInspection(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            // Joins inspections to their lateral on INS_LateralSection_FK. The result has one row
            // per inspection, so a lateral with three matching inspections is listed three times,
            // and a lateral with none is not listed at all.
            var S1 =
@"
SELECT OBJ_PK, OBJ_Key, OBJ_Type, OBJ_Length FROM [LSINSP] INNER JOIN LS T0 ON T0.OBJ_PK = [LSINSP].[INS_LateralSection_FK]";
            // Criteria may filter on [LSINSP] columns as well as T0 columns.
            if (!string.IsNullOrEmpty(criteria)) S1 += " WHERE " + criteria + " ";
            S1 += " ";
            if (!string.IsNullOrEmpty(orderBy)) S1 += " ORDER BY " + orderBy;
            IQueryable<DbDataRecord> RS;
            // The same four paging shapes as the other navigator queries.
            if (skip > 0 && take > 0) RS = new ObjectQuery<DbDataRecord>(S1, ent, MergeOption).Skip(skip).Take(take);
            else if (skip > 0) RS = new ObjectQuery<DbDataRecord>(S1, ent, MergeOption).Skip(skip);
            else if (take > 0) RS = new ObjectQuery<DbDataRecord>(S1, ent, MergeOption).Take(take);
            else RS = new ObjectQuery<DbDataRecord>(S1, ent, MergeOption);
            // ToArray runs the query, and each joined row becomes one navigator entry.
            return RS.ToNavigatorObjects().ToArray();
        }
       
        //____________________________________________________
        public static TreeViewObjects[] TreeViewShortList(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            // get LS
            var S1 = LSS(ent, criteria, orderBy, skip, take);
            // Goes through LSS, so its paging rules apply, including the type-then-key default
            // order when paging. Each full record becomes a tree node showing its key and carrying
            // its type.
            return S1.Select(r => new TreeViewObjects { Value = r.OBJ_PK, Display = r.OBJ_Key, _Type = r.OBJ_Type }).ToArray();
        }

		//....................................................
		public void SetProject(Project obj)
		{
			// Both wrappers must pass IsValid. Unlike the other setters, an invalid project leaves
			// the current project FK as it is; nothing here clears it.
			if(BaseObjects.IsValid(this))
			{
				if(BaseObjects.IsValid(obj)) Data.OBJ_Project_FK = obj.PrimaryKey;
			}
		}

		//....................................................
		public Project GetProject()
		{
			// Needs a registered find callback and a valid wrapper. The project FK is passed to
			// the callback as its value.
			if(OnFindCallBack != null && BaseObjects.IsValid(this))
			{
				var record = OnFindCallBack(typeof(Project), this.Data.OBJ_Project_FK.Value);
				// A project whose Deleted time is set counts as absent, so null is returned
				// instead.
				if(record.Deleted == null) return (Project)record;
			}
			return null;
		}

		//....................................................
		public void SetTechAsset(TechAsset obj)
		{
			// A null or invalid asset clears OBJ_TechAsst_FK, so passing null unlinks the asset.
			if(IsValid(this))
			{
				if(IsValid(obj)) Data.OBJ_TechAsst_FK = obj.PrimaryKey;
				else Data.OBJ_TechAsst_FK = null;
			}
		}

		//....................................................
		public TechAsset GetTechAsset()
		{
			// Both a find callback and a valid wrapper are required; otherwise the result is null.
			if(OnFindCallBack != null && IsValid(this))
			{
				// With no FK stored, the callback is never called and the result is null.
				if(Data.OBJ_TechAsst_FK != null)
				{
					var record = OnFindCallBack(typeof(TechAsset), Data.OBJ_TechAsst_FK.Value);
					// A soft-deleted record, one whose Deleted time is set, is treated as missing.
					if(record.Deleted == null) return (TechAsset)record;
				}
			}

			return null;
		}

		//....................................................
		public void SetLeg(Leg obj)
		{
			// A null or invalid leg clears OBJ_Leg_FK, so passing null unlinks the leg.
			if(IsValid(this))
			{
				if(IsValid(obj)) Data.OBJ_Leg_FK = obj.PrimaryKey;
				else Data.OBJ_Leg_FK = null;
			}
		}

		//....................................................
		public Leg GetLeg()
		{
			// Resolves the leg through the find callback, keyed by type and primary key.
			if(OnFindCallBack != null && IsValid(this))
			{
				if(Data.OBJ_Leg_FK != null)
				{
					var record = OnFindCallBack(typeof(Leg), Data.OBJ_Leg_FK.Value);
					// A soft-deleted leg yields null, the same as a missing FK.
					if(record.Deleted == null) return (Leg)record;
				}
			}
			return null;
		}

		//....................................................
		public void SetParentLateral(LateralSection obj)
		{
			// Stores another lateral's key in OBJ_LateralSection_REF; a null or invalid argument
			// clears it.
			if(IsValid(this))
			{
				if(IsValid(obj)) Data.OBJ_LateralSection_REF = obj.PrimaryKey;
				else Data.OBJ_LateralSection_REF = null;
			}
		}

		//....................................................
		public LateralSection GetParentLateral()
		{
			// The parent lateral is fetched through the same find callback as every other link.
			if(OnFindCallBack != null && IsValid(this))
			{
				if(Data.OBJ_LateralSection_REF != null)
				{
					// The callback is asked for the LateralSection type, so the parent comes back
					// as another wrapper of this class.
					var record = OnFindCallBack(typeof(LateralSection), Data.OBJ_LateralSection_REF.Value);
					if(record.Deleted == null) return (LateralSection)record;
				}
			}

			return null;
		}

		//....................................................
		public void SetParentSection(Section obj)
		{
			// Stores the section's key in OBJ_Section_REF; a null or invalid section clears the
			// link.
			if(IsValid(this))
			{
				if(IsValid(obj)) Data.OBJ_Section_REF = obj.PrimaryKey;
				else Data.OBJ_Section_REF = null;
			}
		}

		//....................................................
		public Section GetParentSection()
		{
			if(OnFindCallBack != null && IsValid(this))
			{
				if(Data.OBJ_Section_REF != null)
				{
					// Resolves the section through the find callback, keyed by type and primary
					// key.
					var record = OnFindCallBack(typeof(Section), Data.OBJ_Section_REF.Value);
					// A soft-deleted section yields null.
					if(record.Deleted == null) return (Section)record;
				}
			}
			return null;
		}

		//....................................................
		public void SetConnection(LsConnection obj)
		{
			// Stores the connection's key in OBJ_Connection_REF; a null or invalid argument clears
			// it.
			if(IsValid(this))
			{
				if(IsValid(obj)) Data.OBJ_Connection_REF = obj.PrimaryKey;
				else Data.OBJ_Connection_REF = null;
			}
		}

		//....................................................
		public LsConnection GetConnection()
		{
			if(OnFindCallBack != null && IsValid(this))
			{
				if(Data.OBJ_Connection_REF != null)
				{
					// The lookup type is LsConnection and the key is OBJ_Connection_REF.
					var record = OnFindCallBack(typeof(LsConnection), Data.OBJ_Connection_REF.Value);
					// A soft-deleted connection yields null.
					if(record.Deleted == null) return (LsConnection)record;
				}
			}

			return null;
		}

		//....................................................
		public void SetFromLocation(_Location obj)
		{
			// The from and to locations share the _Location type but are kept in separate columns.
			// This setter writes only OBJ_FromLocation_REF.
			if(IsValid(this))
			{
				if(IsValid(obj)) Data.OBJ_FromLocation_REF = obj.PrimaryKey;
				else Data.OBJ_FromLocation_REF = null;
			}
		}

		//....................................................
		public _Location GetFromLocation()
		{
			if(OnFindCallBack != null && IsValid(this))
			{
				if(Data.OBJ_FromLocation_REF != null)
				{
					// Passes the from-location key to the callback; GetToLocation differs only in
					// reading OBJ_ToLocation_REF.
					var record = OnFindCallBack(typeof(_Location), Data.OBJ_FromLocation_REF.Value);
					if(record.Deleted == null) return (_Location)record;
				}
			}

			return null;
		}

		//....................................................
		public void SetToLocation(_Location obj)
		{
			if(IsValid(this))
			{
				// Writes only OBJ_ToLocation_REF; a null or invalid location clears it.
				if(IsValid(obj)) Data.OBJ_ToLocation_REF = obj.PrimaryKey;
				else Data.OBJ_ToLocation_REF = null;
			}
		}

		//....................................................
		public _Location GetToLocation()
		{
			if(OnFindCallBack != null && IsValid(this))
			{
				if(Data.OBJ_ToLocation_REF != null)
				{
					// Passes the to-location key to the callback.
					var record = OnFindCallBack(typeof(_Location), Data.OBJ_ToLocation_REF.Value);
					if(record.Deleted == null) return (_Location)record;
				}
			}

			return null;
		}

		//....................................................
		public void SetFromPoint(_Point obj)
		{
			if(IsValid(this))
			{
				// Writes the start point's key; a null or invalid point clears OBJ_FromPoint_REF.
				if(IsValid(obj)) Data.OBJ_FromPoint_REF = obj.PrimaryKey;
				else Data.OBJ_FromPoint_REF = null;
			}
		}

		//....................................................
		public _Point GetFromPoint()
		{
			if(OnFindCallBack != null && IsValid(this))
			{
				if(Data.OBJ_FromPoint_REF != null)
				{
					// Resolves the start point through the callback under the _Point type.
					var record = OnFindCallBack(typeof(_Point), Data.OBJ_FromPoint_REF.Value);
					if(record.Deleted == null) return (_Point)record;
				}
			}

			return null;
		}

		//....................................................
		public void SetToPoint(_Point obj)
		{
			if(IsValid(this))
			{
				// Writes the end point's key; a null or invalid point clears OBJ_ToPoint_REF.
				if(IsValid(obj)) Data.OBJ_ToPoint_REF = obj.PrimaryKey;
				else Data.OBJ_ToPoint_REF = null;
			}
		}

		//....................................................
		public _Point GetToPoint()
		{
			if(OnFindCallBack != null && IsValid(this))
			{
				if(Data.OBJ_ToPoint_REF != null)
				{
					// Resolves the end point through the callback under the _Point type.
					var record = OnFindCallBack(typeof(_Point), Data.OBJ_ToPoint_REF.Value);
					if(record.Deleted == null) return (_Point)record;
				}
			}
			return null;
		}

		//....................................................
		public void SetFromNode(Node obj)
		{
			if(IsValid(this))
			{
				// Writes the upstream node's key; a null or invalid node clears OBJ_FromNode_REF.
				// The depth column OBJ_FromNodeDepth is not touched here.
				if(IsValid(obj)) Data.OBJ_FromNode_REF = obj.PrimaryKey;
				else Data.OBJ_FromNode_REF = null;
			}
		}

		//....................................................
		public Node GetFromNode()
		{
			if(OnFindCallBack != null && IsValid(this))
			{
				if(Data.OBJ_FromNode_REF != null)
				{
					// Resolves the from node through the callback under the Node type.
					var record = OnFindCallBack(typeof(Node), Data.OBJ_FromNode_REF.Value);
					if(record.Deleted == null) return (Node)record;
				}
			}

			return null;
		}

		//....................................................
		public void SetToNode(Node obj)
		{
			if(IsValid(this))
			{
				// Writes the to node's key; the depth column OBJ_ToNodeDepth is left unchanged.
				if(IsValid(obj)) Data.OBJ_ToNode_REF = obj.PrimaryKey;
				else Data.OBJ_ToNode_REF = null;
			}
		}

		//....................................................
		public Node GetToNode()
		{
			if(OnFindCallBack != null && IsValid(this))
			{
				if(Data.OBJ_ToNode_REF != null)
				{
					// Resolves the to node through the callback under the Node type.
					var record = OnFindCallBack(typeof(Node), Data.OBJ_ToNode_REF.Value);
					// A soft-deleted node yields null.
					if(record.Deleted == null) return (Node)record;
				}
			}
			return null;
		}
		#endregion Constructors & Initiation

		#region Collections
		//....................................................
		public PARTICIPANT[] PARTICIPANTS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
		{
			// Passes all four arguments unchanged to L_PARTICIPANTS from the base class.
			return L_PARTICIPANTS(criteria, orderBy, skip, take);
		}

		//....................................................
		public LsPX AddParticipantAs(Participant participant, string asType = "UKN")
		{
			// Passes the participant and role type unchanged to L_AddParticipantAs from the base
			// class; the role type defaults to "UKN".
			return L_AddParticipantAs(participant, asType);
		}

		//....................................................
		public override DOCU[] DOCUMENTS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
		{
			// The override keeps the base behaviour and adds nothing.
			return base.DOCUMENTS(criteria, orderBy, skip, take);
		}

		//....................................................
		public override DocuX AddDocument(Docu obj, bool exclusive = false)
		{
			// The override keeps the base behaviour for linking a document.
			return base.AddDocument(obj, exclusive);
		}

		//....................................................
		public LSINSP[] LSINSPS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
		{
			// Without a select callback the result is null, not an empty array, so callers must
			// check for null.
			if(OnSelectCallBack != null)
			{
				// The caller's condition is wrapped in parentheses before the lateral filter is
				// added with AND, so an OR inside it cannot widen the result. "A OR B" becomes "(A
				// OR B) AND [LSINSP].[INS_LateralSection_FK] = '<pk>'". Empty criteria leave only
				// the FK condition.
				if(!string.IsNullOrEmpty(criteria)) criteria = "(" + criteria + ") AND ";
				criteria = criteria + "[LSINSP].[INS_LateralSection_FK] = '" + PrimaryKey + "'";
				// The callback is keyed by the LsInspection wrapper type, but its result is cast
				// to the LSINSP entity array.
				return (LSINSP[])OnSelectCallBack(typeof(LsInspection), criteria, orderBy, skip, take);
			}

			return null;
		}

        //....................................................
        public LsInspection NewInspection(string key = "New Inspection", string type = "UKN", DateTime? date = null, bool seekFirst = false)
        {
            // Without a new-record callback nothing is created and the result is null.
            if (OnNewCallBack != null)
            {
                // A null date becomes the current local time before the callback runs.
                if (date == null) date = DateTime.Now;
                // Passes an empty string, the key, the type, the date, this lateral's key and
                // seekFirst in that order; this class only passes them along.
                var record = (LsInspection)OnNewCallBack(typeof(LsInspection), "", key, type, date, PrimaryKey, seekFirst);
                if (IsValid(record))
                {
                    // The FK is set after the callback returns, so any valid record that comes
                    // back ends up tied to this lateral.
                    record.Data.INS_LateralSection_FK = this.PrimaryKey;
                }
                return record;
            }
            return null;
        }


		//....................................................
		public LSREP[] LSREPS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
		{
			// Without a select callback the result is null rather than an empty array.
			if(OnSelectCallBack != null)
			{
				// As in LSINSPS, the caller's criteria are parenthesized before the report filter
				// is added with AND.
				if(!string.IsNullOrEmpty(criteria)) criteria = "(" + criteria + ") AND ";
				// Reports are matched on REP_LateralSection_REF, not on a _FK column as
				// inspections are.
				criteria = criteria + "[LSREP].[REP_LateralSection_REF] = '" + PrimaryKey + "'";
				return (LSREP[])OnSelectCallBack(typeof(LsReport), criteria, orderBy, skip, take);
			}

			return null;
		}

        //....................................................
        public LsReport NewReport(string method = "New Report Method", string type = "UKN", DateTime? date = null, bool seekFirst = false)
        {
            // The method text takes the place the key fills in NewInspection. A null date again
            // becomes the current time.
            if (OnNewCallBack != null)
            {
                if (date == null) date = DateTime.Now;
                var record = (LsReport)OnNewCallBack(typeof(LsReport), "", method, type, date, PrimaryKey, seekFirst);
                if (IsValid(record))
                {
                    // Sets the report's link to this lateral after creation.
                    record.Data.REP_LateralSection_REF = PrimaryKey;
                }
                return record;
            }
            return null;
        }

        //....................................................
        public LsUdf NewUdf(string caption = "New User Defined Field", string dataType = "UKN", LsUdc udc = null, bool seekFirst = false)
        {
            // Without a new-record callback the result is null.
            if (OnNewCallBack != null)
            {
                // udc1 stays null unless a valid field class is given, so a field created without
                // one has no class FK.
                Guid? udc1;
                udc1 = null;
                if (IsValid(udc)) udc1 = udc.PrimaryKey;
                // NameGuid identifies the table for the user-defined field and is passed where the
                // other factories pass the lateral's key.
                var record = (LsUdf)OnNewCallBack(typeof(LsUdf), "", caption, dataType, udc1, NameGuid, seekFirst);
                if (IsValid(record))
                {
                    record.Data.UDF_Class_FK = udc1;
                    // NameGuid.Value needs WCUSERGuid to have a field named after Name. Without
                    // one, NameGuid is null and this line throws InvalidOperationException.
                    record.Data.UDF_TableDir_REF = NameGuid.Value;
                }
                return record;
            }
            return null;
        }


		//....................................................
		public LSUDV[] UDVS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
		{
			if(OnSelectCallBack != null)
			{
				// As in the other collections, the caller's criteria are parenthesized before
				// being ANDed with this lateral's record reference.
				if(!string.IsNullOrEmpty(criteria)) criteria = "(" + criteria + ") AND ";
				// User-defined values are matched on UDV_Record_REF against this lateral's key.
				criteria = criteria + "[LSUDV].[UDV_Record_REF] = '" + PrimaryKey + "'";
				return (LSUDV[])OnSelectCallBack(typeof(LsUdv), criteria, orderBy, skip, take);
			}

			return null;
		}

        //....................................................
        public LsUdv NewUdv(string value, LsUdf field, bool seekFirst = false)
        {
            // Without a new-record callback the result is null.
            if (OnNewCallBack != null)
            {
                // field must not be null: its PrimaryKey is read when the callback arguments are
                // built, so a null field throws NullReferenceException.
                var record = (LsUdv)OnNewCallBack(typeof(LsUdv), "", value, field.PrimaryKey, PrimaryKey, seekFirst);
                if (IsValid(record))
                {
                    // Sets the value's record reference to this lateral after creation.
                    record.Data.UDV_Record_REF = PrimaryKey;
                }
                return record;
            }
            return null;

        }

        //....................................................
        public LSHIST[] HISTORYS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            if (OnSelectCallBack != null)
            {
                // The caller's criteria are parenthesized before the history filter is added with
                // AND.
                if (!string.IsNullOrEmpty(criteria)) criteria = "(" + criteria + ") AND ";
                // History rows are matched on H_LateralSection_FK.
                criteria = criteria + "[LSHIST].[H_LateralSection_FK] = '" + PrimaryKey + "'";
                return (LSHIST[])OnSelectCallBack(typeof(LsHistory), criteria, orderBy, skip, take);
            }

            return null;
        }

        //....................................................
        public LsHistory NewHistory(string shortText = "New History", string type = "UKN", string status = "UKN", DateTime? enteringDate = null, bool seekFirst = false)
        {
            // Without a new-record callback the result is null.
            if (OnNewCallBack != null)
            {
                // Unlike NewInspection and NewReport, a null enteringDate is passed on as null
                // rather than replaced by the current time.
                var record = (LsHistory)OnNewCallBack(typeof(LsHistory), "", shortText, type, status, enteringDate, PrimaryKey, seekFirst);
                if (IsValid(record))
                {
                    // Sets the history row's link to this lateral after creation.
                    record.Data.H_LateralSection_FK = PrimaryKey;
                }

                return record;
            }
            return null;
        }

		//....................................................
		public override GEOOBJ[] GEOOBJS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
		{
			// The override keeps the base behaviour for listing geo objects.
			return base.GEOOBJS(criteria, orderBy, skip, take);
		}

		//....................................................
		public override GeoObjX AddGeoObject(GeoObject obj, bool exclusive)
		{
			// The override keeps the base behaviour for linking a geo object.
			return base.AddGeoObject(obj, exclusive);
		}

        #endregion Collections

        #region Properties
        /// <summary>
        /// Always returns "LS", the entity type name; the setter discards any value. ToString and
        /// NameGuid both build on it.
        /// </summary>
        [DataMember]
		public override string Name { get { return typeof(LS).Name; } set { } }
		/// <summary>
		/// Uses reflection to find a static field on WCUSERGuid named after Name and parses its
		/// value's text as a Guid. When no such field exists the result is null.
		/// </summary>
		[DataMember]
		public override Guid? NameGuid { get { var property = typeof(WCUSERGuid).GetField(Name); if(property != null) return new Guid(property.GetValue(typeof(WCUSERGuid)).ToString()); else return null; } set { } }
		/// <summary>
		/// Passes through to element 0's EntityKey. When there is no element 0, the getter falls
		/// back to the base value and the setter does nothing.
		/// </summary>
		[Browsable(false)]
		[DataMember]
		public override EntityKey EntityKey { get { try { return m_object[0].EntityKey; } catch { } return base.EntityKey; } set { try { m_object[0].EntityKey = value; } catch { } } }
		/// <summary>
		/// Read-only in practice: the getter reports element 0's state or the base value, and the
		/// setter ignores its input.
		/// </summary>
		[Browsable(false)]
		[DataMember]
		[ReadOnly(true)]
		public override EntityState EntityState { get { try { return m_object[0].EntityState; } catch { } return base.EntityState; } set { } }
		/// <summary>
		/// Exposes the raw backing array as objects; assigning to it has no effect.
		/// </summary>
		[Browsable(false)]
		public override object[] Object { get { return m_object; } set { } }
		/// <summary>
		/// Returns element 0, or null when the array is null or empty. The setter does nothing when
		/// there is no array and swallows an out-of-range write.
		/// </summary>
		[DataMember]
		public LS Data { get { try { if(m_object != null) return m_object[0]; } catch { } return null; } set { try { if(m_object != null) m_object[0] = value; } catch { } } }
		/// <summary>
		/// Replaces the whole backing array without updating ObjectState or EntityKey.
		/// </summary>
		[DataMember]
		public LS[] DataSet { get { return m_object; } set { m_object = value; } }
		[DataMember]
		public override Guid PrimaryKey
		{
			get
			{
				// Gives Guid.Empty when there is no element 0.
				try { return m_object[0].OBJ_PK; } catch { }
				return Guid.Empty;
			}
			set
			{
				try
				{
					// Changing the key rebuilds EntityKey right away, so the two stay in step. If
					// there is no record, the error is swallowed and nothing changes.
					m_object[0].OBJ_PK = value;
					CreateEntityKey();
				}
				catch { }
			}
		}
		/// <summary>
		/// A null OBJ_SortOrder, or no record at all, reads as 0. The setter has no guard, so with
		/// no record it throws.
		/// </summary>
		[DataMember]
		public override int SortOrder { get { try { return m_object[0].OBJ_SortOrder.Value; } catch(Exception) { return 0; } } set { m_object[0].OBJ_SortOrder = value; } }
		/// <summary>
		/// Reading .Value on a null decimal? throws, and the catch returns null, so a null column
		/// reads as null. Only the getter is guarded; the setter needs a record.
		/// </summary>
		[DataMember]
		public override decimal? SysData { get { try { var obj = m_object[0].OBJ_SysData; return obj.Value; } catch(Exception) { decimal? obj = null; return obj; } } set { m_object[0].OBJ_SysData = value; } }
		/// <summary>
		/// The soft-delete time. The getters above treat any record with a non-null Deleted as
		/// missing. The catch blocks make both accessors quiet when there is no record.
		/// </summary>
		[DataMember]
		public override DateTime? Deleted { get { try { return m_object[0].OBJ_Deleted; } catch { } DateTime? obj = null; return obj; } set { try { m_object[0].OBJ_Deleted = value; } catch { } } }
		/// <summary>
		/// True only when a record is present and the base Insertable flag is false. The setter
		/// writes through to the base and does not change this getter's result.
		/// </summary>
		[DataMember]
		public override bool Found { get { return Data != null && !Insertable; } set { base.Found = value; } }
		/// <summary>
		/// Both accessors swallow a missing record: the getter returns null and the setter does
		/// nothing.
		/// </summary>
		[DataMember]
		public override DateTime? TimeStamp { get { try { return m_object[0].OBJ_TimeStamp; } catch { } DateTime? obj = null; return obj; } set { try { m_object[0].OBJ_TimeStamp = value; } catch { } } }
		#endregion Properties

		#region Indexers
		//....................................................
		public override object this[int fieldNo]
		{
			// Ordinals run from 1 to 79 in column order, so 1 reads OBJ_PK and 79 reads
			// OBJ_TimeStamp.
			get
			{
				switch(fieldNo)
				{
					case 1: return m_object[0].OBJ_PK;
					case 2: return m_object[0].OBJ_Project_FK;
					case 3: return m_object[0].OBJ_TechAsst_FK;
					case 4: return m_object[0].OBJ_Leg_FK;
					case 5: return m_object[0].OBJ_Property_REF;
					case 6: return m_object[0].OBJ_ObjectSubClass_FK;
					case 7: return m_object[0].OBJ_LateralSection_REF;
					case 8: return m_object[0].OBJ_Key;
					case 9: return m_object[0].OBJ_Type;
					case 10: return m_object[0].OBJ_Number;
					case 11: return m_object[0].OBJ_AssetNumber;
					case 12: return m_object[0].OBJ_State;
					case 13: return m_object[0].OBJ_Usage;
					case 14: return m_object[0].OBJ_Length;
					case 15: return m_object[0].OBJ_Offset;
					case 16: return m_object[0].OBJ_LengthRef;
					case 17: return m_object[0].OBJ_Distance;
					case 18: return m_object[0].OBJ_ClockPos;
					case 19: return m_object[0].OBJ_AxialAngle;
					case 20: return m_object[0].OBJ_TangentAngle;
					case 21: return m_object[0].OBJ_PropertyLine;
					case 22: return m_object[0].OBJ_CleanOut;
					case 23: return m_object[0].OBJ_CleanOutRimInvert;
					case 24: return m_object[0].OBJ_TapLocation;
					case 25: return m_object[0].OBJ_Declination;
					case 26: return m_object[0].OBJ_FlowDir;
					case 27: return m_object[0].OBJ_Shape;
					case 28: return m_object[0].OBJ_Size1;
					case 29: return m_object[0].OBJ_Size2;
					case 30: return m_object[0].OBJ_Unit;
					case 31: return m_object[0].OBJ_ProfileState;
					case 32: return m_object[0].OBJ_Profile;
					case 33: return m_object[0].OBJ_Drainage;
					case 34: return m_object[0].OBJ_Fixing;
					case 35: return m_object[0].OBJ_Control;
					case 36: return m_object[0].OBJ_Lining;
					case 37: return m_object[0].OBJ_SectionType;
					case 38: return m_object[0].OBJ_LiningType;
					case 39: return m_object[0].OBJ_LiningMaterial;
					case 40: return m_object[0].OBJ_Situation;
					case 41: return m_object[0].OBJ_FromNode_REF;
					case 42: return m_object[0].OBJ_FromNodeDepth;
					case 43: return m_object[0].OBJ_ToNode_REF;
					case 44: return m_object[0].OBJ_ToNodeDepth;
					case 45: return m_object[0].OBJ_Rating;
					case 46: return m_object[0].OBJ_PressTestProcess;
					case 47: return m_object[0].OBJ_RatedPressure;
					case 48: return m_object[0].OBJ_System;
					case 49: return m_object[0].OBJ_WasteWaterType;
					case 50: return m_object[0].OBJ_Section_REF;
					case 51: return m_object[0].OBJ_FromLocation_REF;
					case 52: return m_object[0].OBJ_ToLocation_REF;
					case 53: return m_object[0].OBJ_Locality;
					case 54: return m_object[0].OBJ_FromPoint_REF;
					case 55: return m_object[0].OBJ_ToPoint_REF;
					case 56: return m_object[0].OBJ_PipeType;
					case 57: return m_object[0].OBJ_PipeLength;
					case 58: return m_object[0].OBJ_ChannelType;
					case 59: return m_object[0].OBJ_ChannelGully;
					case 60: return m_object[0].OBJ_Connection_REF;
					case 61: return m_object[0].OBJ_ConnName;
					case 62: return m_object[0].OBJ_ConnType;
					case 63: return m_object[0].OBJ_Material;
					case 64: return m_object[0].OBJ_Protection;
					case 65: return m_object[0].OBJ_ConstructionDate;
					case 66: return m_object[0].OBJ_InspInterval;
					case 67: return m_object[0].OBJ_FlushInterval;
					case 68: return m_object[0].OBJ_HydraulicCoefficient;
					case 69: return m_object[0].OBJ_FunctionMask;
					case 70: return m_object[0].OBJ_Shape_WKT;
					case 71: return m_object[0].OBJ_Memo;
					case 72: return m_object[0].OBJ_DataState;
					case 73: return m_object[0].OBJ_Foreign_REF;
					case 74: return m_object[0].OBJ_SecOrder;
					case 75: return m_object[0].OBJ_SortOrder;
					case 76: return m_object[0].OBJ_SysData;
					case 77: return m_object[0].OBJ_SysControl;
					case 78: return m_object[0].OBJ_Deleted;
					case 79: return m_object[0].OBJ_TimeStamp;
					default:
						// Any ordinal outside 1 to 79, such as 0 or 80, throws.
						throw new Exception("Error invalid field number speified [ Ordinal Position:" + fieldNo.ToString() + " ] in 'LS'");
				}
			}
			// Each cast unboxes the value, so its runtime type must match exactly. Assigning 12.5m
			// to ordinal 14 works, but assigning the int 12 throws InvalidCastException. Nullable
			// targets accept null to clear a column.
			set
			{
				try
				{
					switch(fieldNo)
					{
						// OBJ_PK and OBJ_Project_FK are unboxed to a non-nullable Guid, so a null
						// value throws here instead of clearing the column.
						case 1: m_object[0].OBJ_PK = (Guid)value; break;
						case 2: m_object[0].OBJ_Project_FK = (Guid)value; break;
						case 3: m_object[0].OBJ_TechAsst_FK = (Guid?)value; break;
						case 4: m_object[0].OBJ_Leg_FK = (Guid?)value; break;
						case 5: m_object[0].OBJ_Property_REF = (Guid?)value; break;
						case 6: m_object[0].OBJ_ObjectSubClass_FK = (Guid?)value; break;
						case 7: m_object[0].OBJ_LateralSection_REF = (Guid?)value; break;
						// Text columns pass through WCLIB.ToString with a length for each column:
						// 100 for the key, 10 for the type and data state, 2000 for the memo, 255
						// for the foreign reference, and 50 for the rest.
						case 8: m_object[0].OBJ_Key = WCLIB.ToString(value, 100); break;
						case 9: m_object[0].OBJ_Type = WCLIB.ToString(value, 10); break;
						case 10: m_object[0].OBJ_Number = WCLIB.ToString(value, 50); break;
						case 11: m_object[0].OBJ_AssetNumber = WCLIB.ToString(value, 50); break;
						case 12: m_object[0].OBJ_State = WCLIB.ToString(value, 50); break;
						case 13: m_object[0].OBJ_Usage = WCLIB.ToString(value, 50); break;
						case 14: m_object[0].OBJ_Length = (decimal?)value; break;
						case 15: m_object[0].OBJ_Offset = (decimal?)value; break;
						case 16: m_object[0].OBJ_LengthRef = WCLIB.ToString(value, 50); break;
						case 17: m_object[0].OBJ_Distance = (decimal?)value; break;
						case 18: m_object[0].OBJ_ClockPos = (decimal?)value; break;
						case 19: m_object[0].OBJ_AxialAngle = (decimal?)value; break;
						case 20: m_object[0].OBJ_TangentAngle = (decimal?)value; break;
						case 21: m_object[0].OBJ_PropertyLine = (decimal?)value; break;
						case 22: m_object[0].OBJ_CleanOut = WCLIB.ToString(value, 50); break;
						case 23: m_object[0].OBJ_CleanOutRimInvert = (decimal?)value; break;
						case 24: m_object[0].OBJ_TapLocation = (decimal?)value; break;
						case 25: m_object[0].OBJ_Declination = (decimal?)value; break;
						case 26: m_object[0].OBJ_FlowDir = (int?)value; break;
						case 27: m_object[0].OBJ_Shape = WCLIB.ToString(value, 50); break;
						case 28: m_object[0].OBJ_Size1 = (decimal?)value; break;
						case 29: m_object[0].OBJ_Size2 = (decimal?)value; break;
						case 30: m_object[0].OBJ_Unit = WCLIB.ToString(value, 50); break;
						case 31: m_object[0].OBJ_ProfileState = WCLIB.ToString(value, 50); break;
						case 32: m_object[0].OBJ_Profile = WCLIB.ToString(value, 50); break;
						case 33: m_object[0].OBJ_Drainage = WCLIB.ToString(value, 50); break;
						case 34: m_object[0].OBJ_Fixing = WCLIB.ToString(value, 50); break;
						case 35: m_object[0].OBJ_Control = (long?)value; break;
						case 36: m_object[0].OBJ_Lining = WCLIB.ToString(value, 50); break;
						case 37: m_object[0].OBJ_SectionType = WCLIB.ToString(value, 50); break;
						case 38: m_object[0].OBJ_LiningType = WCLIB.ToString(value, 50); break;
						case 39: m_object[0].OBJ_LiningMaterial = WCLIB.ToString(value, 50); break;
						case 40: m_object[0].OBJ_Situation = WCLIB.ToString(value, 50); break;
						case 41: m_object[0].OBJ_FromNode_REF = (Guid?)value; break;
						case 42: m_object[0].OBJ_FromNodeDepth = (decimal?)value; break;
						case 43: m_object[0].OBJ_ToNode_REF = (Guid?)value; break;
						case 44: m_object[0].OBJ_ToNodeDepth = (decimal?)value; break;
						case 45: m_object[0].OBJ_Rating = (decimal?)value; break;
						case 46: m_object[0].OBJ_PressTestProcess = WCLIB.ToString(value, 50); break;
						case 47: m_object[0].OBJ_RatedPressure = (decimal?)value; break;
						case 48: m_object[0].OBJ_System = WCLIB.ToString(value, 50); break;
						case 49: m_object[0].OBJ_WasteWaterType = WCLIB.ToString(value, 50); break;
						case 50: m_object[0].OBJ_Section_REF = (Guid?)value; break;
						case 51: m_object[0].OBJ_FromLocation_REF = (Guid?)value; break;
						case 52: m_object[0].OBJ_ToLocation_REF = (Guid?)value; break;
						case 53: m_object[0].OBJ_Locality = WCLIB.ToString(value, 50); break;
						case 54: m_object[0].OBJ_FromPoint_REF = (Guid?)value; break;
						case 55: m_object[0].OBJ_ToPoint_REF = (Guid?)value; break;
						case 56: m_object[0].OBJ_PipeType = WCLIB.ToString(value, 50); break;
						case 57: m_object[0].OBJ_PipeLength = (decimal?)value; break;
						case 58: m_object[0].OBJ_ChannelType = WCLIB.ToString(value, 50); break;
						case 59: m_object[0].OBJ_ChannelGully = WCLIB.ToString(value, 50); break;
						case 60: m_object[0].OBJ_Connection_REF = (Guid?)value; break;
						case 61: m_object[0].OBJ_ConnName = WCLIB.ToString(value, 50); break;
						case 62: m_object[0].OBJ_ConnType = WCLIB.ToString(value, 50); break;
						case 63: m_object[0].OBJ_Material = WCLIB.ToString(value, 50); break;
						case 64: m_object[0].OBJ_Protection = WCLIB.ToString(value, 50); break;
						case 65: m_object[0].OBJ_ConstructionDate = (DateTime?)value; break;
						case 66: m_object[0].OBJ_InspInterval = (int?)value; break;
						case 67: m_object[0].OBJ_FlushInterval = (int?)value; break;
						case 68: m_object[0].OBJ_HydraulicCoefficient = (decimal?)value; break;
						case 69: m_object[0].OBJ_FunctionMask = (int?)value; break;
						// OBJ_Shape_WKT is the only text column cast straight to string, with no
						// length argument, so non-string values throw.
						case 70: m_object[0].OBJ_Shape_WKT = (string)value; break;
						case 71: m_object[0].OBJ_Memo = WCLIB.ToString(value, 2000); break;
						case 72: m_object[0].OBJ_DataState = WCLIB.ToString(value, 10); break;
						case 73: m_object[0].OBJ_Foreign_REF = WCLIB.ToString(value, 255); break;
						case 74: m_object[0].OBJ_SecOrder = (int?)value; break;
						case 75: m_object[0].OBJ_SortOrder = (int?)value; break;
						case 76: m_object[0].OBJ_SysData = (decimal?)value; break;
						case 77: m_object[0].OBJ_SysControl = (long?)value; break;
						case 78: m_object[0].OBJ_Deleted = (DateTime?)value; break;
						case 79: m_object[0].OBJ_TimeStamp = (DateTime?)value; break;
						default:
							// An unknown ordinal throws, and the catch below rethrows the same
							// exception.
							throw new Exception("Error invalid field number speified [ Ordinal Position:" + fieldNo.ToString() + " ] in 'LS'");
					}
				}
				catch(Exception x) { throw x; }
			}
		}
		//....................................................
		public override object this[string fieldName]
		{
			// Looks up a column by name; the column order is the same as in the numeric indexer.
			get
			{
				// The incoming name is upper-cased before the switch, so the match is made against
				// the upper-cased text. A null fieldName throws at this call.
				switch(fieldName.ToUpper())
				{
					case OBJ_PK: return m_object[0].OBJ_PK;
					case OBJ_PROJECT_FK: return m_object[0].OBJ_Project_FK;
					case OBJ_TECHASST_FK: return m_object[0].OBJ_TechAsst_FK;
					case OBJ_LEG_FK: return m_object[0].OBJ_Leg_FK;
					case OBJ_PROPERTY_REF: return m_object[0].OBJ_Property_REF;
					case OBJ_OBJECTSUBCLASS_FK: return m_object[0].OBJ_ObjectSubClass_FK;
					case OBJ_LATERALSECTION_REF: return m_object[0].OBJ_LateralSection_REF;
					case OBJ_KEY: return m_object[0].OBJ_Key;
					case OBJ_TYPE: return m_object[0].OBJ_Type;
					case OBJ_NUMBER: return m_object[0].OBJ_Number;
					case OBJ_ASSETNUMBER: return m_object[0].OBJ_AssetNumber;
					case OBJ_STATE: return m_object[0].OBJ_State;
					case OBJ_USAGE: return m_object[0].OBJ_Usage;
					case OBJ_LENGTH: return m_object[0].OBJ_Length;
					case OBJ_OFFSET: return m_object[0].OBJ_Offset;
					case OBJ_LENGTHREF: return m_object[0].OBJ_LengthRef;
					case OBJ_DISTANCE: return m_object[0].OBJ_Distance;
					case OBJ_CLOCKPOS: return m_object[0].OBJ_ClockPos;
					case OBJ_AXIALANGLE: return m_object[0].OBJ_AxialAngle;
					case OBJ_TANGENTANGLE: return m_object[0].OBJ_TangentAngle;
					case OBJ_PROPERTYLINE: return m_object[0].OBJ_PropertyLine;
					case OBJ_CLEANOUT: return m_object[0].OBJ_CleanOut;
					case OBJ_CLEANOUTRIMINVERT: return m_object[0].OBJ_CleanOutRimInvert;
					case OBJ_TAPLOCATION: return m_object[0].OBJ_TapLocation;
					case OBJ_DECLINATION: return m_object[0].OBJ_Declination;
					case OBJ_FLOWDIR: return m_object[0].OBJ_FlowDir;
					case OBJ_SHAPE: return m_object[0].OBJ_Shape;
					case OBJ_SIZE1: return m_object[0].OBJ_Size1;
					case OBJ_SIZE2: return m_object[0].OBJ_Size2;
					case OBJ_UNIT: return m_object[0].OBJ_Unit;
					case OBJ_PROFILESTATE: return m_object[0].OBJ_ProfileState;
					case OBJ_PROFILE: return m_object[0].OBJ_Profile;
					case OBJ_DRAINAGE: return m_object[0].OBJ_Drainage;
					case OBJ_FIXING: return m_object[0].OBJ_Fixing;
					case OBJ_CONTROL: return m_object[0].OBJ_Control;
					case OBJ_LINING: return m_object[0].OBJ_Lining;
					case OBJ_SECTIONTYPE: return m_object[0].OBJ_SectionType;
					case OBJ_LININGTYPE: return m_object[0].OBJ_LiningType;
					case OBJ_LININGMATERIAL: return m_object[0].OBJ_LiningMaterial;
					case OBJ_SITUATION: return m_object[0].OBJ_Situation;
					case OBJ_FROMNODE_REF: return m_object[0].OBJ_FromNode_REF;
					case OBJ_FROMNODEDEPTH: return m_object[0].OBJ_FromNodeDepth;
					case OBJ_TONODE_REF: return m_object[0].OBJ_ToNode_REF;
					case OBJ_TONODEDEPTH: return m_object[0].OBJ_ToNodeDepth;
					case OBJ_RATING: return m_object[0].OBJ_Rating;
					case OBJ_PRESSTESTPROCESS: return m_object[0].OBJ_PressTestProcess;
					case OBJ_RATEDPRESSURE: return m_object[0].OBJ_RatedPressure;
					case OBJ_SYSTEM: return m_object[0].OBJ_System;
					case OBJ_WASTEWATERTYPE: return m_object[0].OBJ_WasteWaterType;
					case OBJ_SECTION_REF: return m_object[0].OBJ_Section_REF;
					case OBJ_FROMLOCATION_REF: return m_object[0].OBJ_FromLocation_REF;
					case OBJ_TOLOCATION_REF: return m_object[0].OBJ_ToLocation_REF;
					case OBJ_LOCALITY: return m_object[0].OBJ_Locality;
					case OBJ_FROMPOINT_REF: return m_object[0].OBJ_FromPoint_REF;
					case OBJ_TOPOINT_REF: return m_object[0].OBJ_ToPoint_REF;
					case OBJ_PIPETYPE: return m_object[0].OBJ_PipeType;
					case OBJ_PIPELENGTH: return m_object[0].OBJ_PipeLength;
					case OBJ_CHANNELTYPE: return m_object[0].OBJ_ChannelType;
					case OBJ_CHANNELGULLY: return m_object[0].OBJ_ChannelGully;
					case OBJ_CONNECTION_REF: return m_object[0].OBJ_Connection_REF;
					case OBJ_CONNNAME: return m_object[0].OBJ_ConnName;
					case OBJ_CONNTYPE: return m_object[0].OBJ_ConnType;
					case OBJ_MATERIAL: return m_object[0].OBJ_Material;
					case OBJ_PROTECTION: return m_object[0].OBJ_Protection;
					case OBJ_CONSTRUCTIONDATE: return m_object[0].OBJ_ConstructionDate;
					case OBJ_INSPINTERVAL: return m_object[0].OBJ_InspInterval;
					case OBJ_FLUSHINTERVAL: return m_object[0].OBJ_FlushInterval;
					case OBJ_HYDRAULICCOEFFICIENT: return m_object[0].OBJ_HydraulicCoefficient;
					case OBJ_FUNCTIONMASK: return m_object[0].OBJ_FunctionMask;
					case OBJ_SHAPE_WKT: return m_object[0].OBJ_Shape_WKT;
					case OBJ_MEMO: return m_object[0].OBJ_Memo;
					case OBJ_DATASTATE: return m_object[0].OBJ_DataState;
					case OBJ_FOREIGN_REF: return m_object[0].OBJ_Foreign_REF;
					case OBJ_SECORDER: return m_object[0].OBJ_SecOrder;
					case OBJ_SORTORDER: return m_object[0].OBJ_SortOrder;
					case OBJ_SYSDATA: return m_object[0].OBJ_SysData;
					case OBJ_SYSCONTROL: return m_object[0].OBJ_SysControl;
					case OBJ_DELETED: return m_object[0].OBJ_Deleted;
					case OBJ_TIMESTAMP: return m_object[0].OBJ_TimeStamp;
					default:
						// A name that matches no case label throws an exception that quotes the
						// name as it was given.
						throw new Exception("Error invalid field name speified [ " + fieldName + " ] in 'LS'");
				}
			}
			set
			{
				try
				{
					// The same upper-casing and exact-type unboxing rules as in the getter and the
					// numeric setter apply. Null cannot be assigned to the two non-nullable Guid
					// columns.
					switch(fieldName.ToUpper())
					{
						case OBJ_PK: m_object[0].OBJ_PK = (Guid)value; break;
						case OBJ_PROJECT_FK: m_object[0].OBJ_Project_FK = (Guid)value; break;
						case OBJ_TECHASST_FK: m_object[0].OBJ_TechAsst_FK = (Guid?)value; break;
						case OBJ_LEG_FK: m_object[0].OBJ_Leg_FK = (Guid?)value; break;
						case OBJ_PROPERTY_REF: m_object[0].OBJ_Property_REF = (Guid?)value; break;
						case OBJ_OBJECTSUBCLASS_FK: m_object[0].OBJ_ObjectSubClass_FK = (Guid?)value; break;
						case OBJ_LATERALSECTION_REF: m_object[0].OBJ_LateralSection_REF = (Guid?)value; break;
						case OBJ_KEY: m_object[0].OBJ_Key = WCLIB.ToString(value, 100); break;
						case OBJ_TYPE: m_object[0].OBJ_Type = WCLIB.ToString(value, 10); break;
						case OBJ_NUMBER: m_object[0].OBJ_Number = WCLIB.ToString(value, 50); break;
						case OBJ_ASSETNUMBER: m_object[0].OBJ_AssetNumber = WCLIB.ToString(value, 50); break;
						case OBJ_STATE: m_object[0].OBJ_State = WCLIB.ToString(value, 50); break;
						case OBJ_USAGE: m_object[0].OBJ_Usage = WCLIB.ToString(value, 50); break;
						case OBJ_LENGTH: m_object[0].OBJ_Length = (decimal?)value; break;
						case OBJ_OFFSET: m_object[0].OBJ_Offset = (decimal?)value; break;
						case OBJ_LENGTHREF: m_object[0].OBJ_LengthRef = WCLIB.ToString(value, 50); break;
						case OBJ_DISTANCE: m_object[0].OBJ_Distance = (decimal?)value; break;
						case OBJ_CLOCKPOS: m_object[0].OBJ_ClockPos = (decimal?)value; break;
						case OBJ_AXIALANGLE: m_object[0].OBJ_AxialAngle = (decimal?)value; break;
						case OBJ_TANGENTANGLE: m_object[0].OBJ_TangentAngle = (decimal?)value; break;
						case OBJ_PROPERTYLINE: m_object[0].OBJ_PropertyLine = (decimal?)value; break;
						case OBJ_CLEANOUT: m_object[0].OBJ_CleanOut = WCLIB.ToString(value, 50); break;
						case OBJ_CLEANOUTRIMINVERT: m_object[0].OBJ_CleanOutRimInvert = (decimal?)value; break;
						case OBJ_TAPLOCATION: m_object[0].OBJ_TapLocation = (decimal?)value; break;
						case OBJ_DECLINATION: m_object[0].OBJ_Declination = (decimal?)value; break;
						case OBJ_FLOWDIR: m_object[0].OBJ_FlowDir = (int?)value; break;
						case OBJ_SHAPE: m_object[0].OBJ_Shape = WCLIB.ToString(value, 50); break;
						case OBJ_SIZE1: m_object[0].OBJ_Size1 = (decimal?)value; break;
						case OBJ_SIZE2: m_object[0].OBJ_Size2 = (decimal?)value; break;
						case OBJ_UNIT: m_object[0].OBJ_Unit = WCLIB.ToString(value, 50); break;
						case OBJ_PROFILESTATE: m_object[0].OBJ_ProfileState = WCLIB.ToString(value, 50); break;
						case OBJ_PROFILE: m_object[0].OBJ_Profile = WCLIB.ToString(value, 50); break;
						case OBJ_DRAINAGE: m_object[0].OBJ_Drainage = WCLIB.ToString(value, 50); break;
						case OBJ_FIXING: m_object[0].OBJ_Fixing = WCLIB.ToString(value, 50); break;
						case OBJ_CONTROL: m_object[0].OBJ_Control = (long?)value; break;
						case OBJ_LINING: m_object[0].OBJ_Lining = WCLIB.ToString(value, 50); break;
						case OBJ_SECTIONTYPE: m_object[0].OBJ_SectionType = WCLIB.ToString(value, 50); break;
						case OBJ_LININGTYPE: m_object[0].OBJ_LiningType = WCLIB.ToString(value, 50); break;
						case OBJ_LININGMATERIAL: m_object[0].OBJ_LiningMaterial = WCLIB.ToString(value, 50); break;
						case OBJ_SITUATION: m_object[0].OBJ_Situation = WCLIB.ToString(value, 50); break;
						case OBJ_FROMNODE_REF: m_object[0].OBJ_FromNode_REF = (Guid?)value; break;
						case OBJ_FROMNODEDEPTH: m_object[0].OBJ_FromNodeDepth = (decimal?)value; break;
						case OBJ_TONODE_REF: m_object[0].OBJ_ToNode_REF = (Guid?)value; break;
						case OBJ_TONODEDEPTH: m_object[0].OBJ_ToNodeDepth = (decimal?)value; break;
						case OBJ_RATING: m_object[0].OBJ_Rating = (decimal?)value; break;
						case OBJ_PRESSTESTPROCESS: m_object[0].OBJ_PressTestProcess = WCLIB.ToString(value, 50); break;
						case OBJ_RATEDPRESSURE: m_object[0].OBJ_RatedPressure = (decimal?)value; break;
						case OBJ_SYSTEM: m_object[0].OBJ_System = WCLIB.ToString(value, 50); break;
						case OBJ_WASTEWATERTYPE: m_object[0].OBJ_WasteWaterType = WCLIB.ToString(value, 50); break;
						case OBJ_SECTION_REF: m_object[0].OBJ_Section_REF = (Guid?)value; break;
						case OBJ_FROMLOCATION_REF: m_object[0].OBJ_FromLocation_REF = (Guid?)value; break;
						case OBJ_TOLOCATION_REF: m_object[0].OBJ_ToLocation_REF = (Guid?)value; break;
						case OBJ_LOCALITY: m_object[0].OBJ_Locality = WCLIB.ToString(value, 50); break;
						case OBJ_FROMPOINT_REF: m_object[0].OBJ_FromPoint_REF = (Guid?)value; break;
						case OBJ_TOPOINT_REF: m_object[0].OBJ_ToPoint_REF = (Guid?)value; break;
						case OBJ_PIPETYPE: m_object[0].OBJ_PipeType = WCLIB.ToString(value, 50); break;
						case OBJ_PIPELENGTH: m_object[0].OBJ_PipeLength = (decimal?)value; break;
						case OBJ_CHANNELTYPE: m_object[0].OBJ_ChannelType = WCLIB.ToString(value, 50); break;
						case OBJ_CHANNELGULLY: m_object[0].OBJ_ChannelGully = WCLIB.ToString(value, 50); break;
						case OBJ_CONNECTION_REF: m_object[0].OBJ_Connection_REF = (Guid?)value; break;
						case OBJ_CONNNAME: m_object[0].OBJ_ConnName = WCLIB.ToString(value, 50); break;
						case OBJ_CONNTYPE: m_object[0].OBJ_ConnType = WCLIB.ToString(value, 50); break;
						case OBJ_MATERIAL: m_object[0].OBJ_Material = WCLIB.ToString(value, 50); break;
						case OBJ_PROTECTION: m_object[0].OBJ_Protection = WCLIB.ToString(value, 50); break;
						case OBJ_CONSTRUCTIONDATE: m_object[0].OBJ_ConstructionDate = (DateTime?)value; break;
						case OBJ_INSPINTERVAL: m_object[0].OBJ_InspInterval = (int?)value; break;
						case OBJ_FLUSHINTERVAL: m_object[0].OBJ_FlushInterval = (int?)value; break;
						case OBJ_HYDRAULICCOEFFICIENT: m_object[0].OBJ_HydraulicCoefficient = (decimal?)value; break;
						case OBJ_FUNCTIONMASK: m_object[0].OBJ_FunctionMask = (int?)value; break;
						// As in the numeric setter, the WKT shape column is a plain string cast
						// with no length argument.
						case OBJ_SHAPE_WKT: m_object[0].OBJ_Shape_WKT = (string)value; break;
						case OBJ_MEMO: m_object[0].OBJ_Memo = WCLIB.ToString(value, 2000); break;
						case OBJ_DATASTATE: m_object[0].OBJ_DataState = WCLIB.ToString(value, 10); break;
						case OBJ_FOREIGN_REF: m_object[0].OBJ_Foreign_REF = WCLIB.ToString(value, 255); break;
						case OBJ_SECORDER: m_object[0].OBJ_SecOrder = (int?)value; break;
						case OBJ_SORTORDER: m_object[0].OBJ_SortOrder = (int?)value; break;
						case OBJ_SYSDATA: m_object[0].OBJ_SysData = (decimal?)value; break;
						case OBJ_SYSCONTROL: m_object[0].OBJ_SysControl = (long?)value; break;
						case OBJ_DELETED: m_object[0].OBJ_Deleted = (DateTime?)value; break;
						case OBJ_TIMESTAMP: m_object[0].OBJ_TimeStamp = (DateTime?)value; break;
						default:
							// Any exception from the cases, including cast failures, reaches the
							// catch below and is thrown again.
							throw new Exception("Error invalid field name speified [ " + fieldName + " ] in 'LS'");
					}
				}
				catch(Exception x) { throw x; }
			}
		}
		#endregion Indexers

		#region Public Embedded Classes
		/// <summary>
		/// ORDER BY fragments written against the T0 alias that the navigator queries use; NameType
		/// and TypeName differ only in which column sorts first.
		/// </summary>
		public static class SortOrderBy
		{
			public const string Default = "T0.OBJ_SortOrder";
			public const string NameType = "T0.OBJ_Key, T0.OBJ_Type";
			public const string TypeName = "T0.OBJ_Type, T0.OBJ_Key";
		}
		//.....................................................
		#endregion Public Embedded Classes

		#region Public Methods
		//....................................................
		public LateralSection() : base(true)
		{
			// Creates an empty entity without generating a key or building an EntityKey, unlike
			// the key/type constructor. PrimaryKey stays Guid.Empty until it is set.
			m_object = null;
			m_object = new LS[1];
			m_object[0] = new LS();

			ObjectState = new ObjectState(true, 1);
		}

		//....................................................
		public LateralSection(LS obj) : base(false)
		{
			// Wraps an existing entity in a one-element array. A null entity gives a wrapper with
			// count 0 whose Data is null.
			m_object = null;
			m_object = new LS[1];
			m_object[0] = obj;
			if(obj == null) ObjectState = new ObjectState(true, 0);
			else
			{
				// EntityKey is built only when the entity has none, so an attached entity keeps
				// the key its context gave it.
				if(EntityKey == null) CreateEntityKey();
				ObjectState = new ObjectState(true, 1);
			}
		}

		//....................................................
		public LateralSection(LS[] obj) : base(false)
		{
			// Keeps the caller's array itself and builds no EntityKey; the count recorded is the
			// array length, or 0 for null.
			m_object = null;
			m_object = obj;
			if(obj == null) ObjectState = new ObjectState(true, 0);
			else ObjectState = new ObjectState(true, obj.Length);
		}

		//....................................................
		public LateralSection(Exception err) : base(false)
		{
			// The null slot makes Data return null and PrimaryKey return Guid.Empty, while
			// ObjectState carries the exception.
			m_object = null;
			m_object = new LS[1];
			m_object[0] = null;
			ObjectState = new ObjectState(err);
		}

		//....................................................
		public static LS[] LSS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
		{
			// When paging is asked for without an order, type then key is used, so that pages come
			// out in a fixed order. This check runs before the negative-take handling below.
			if(string.IsNullOrEmpty(orderBy) && (skip > 0 || take > 0)) orderBy = @"T0.OBJ_Type, T0.OBJ_Key";
			var S1 = "";
			// A negative take switches mode. If skip equals take, both are reset to zero and every
			// row is returned. Otherwise take's sign is flipped: skip = 0 and take = -5 give take
			// = 5 and the first 5 rows, but with no default order, because the check above saw
			// take = -5.
			if(take < 0)
			{
				if(skip == take) skip = take = 0;
				else take *= -1;
				S1 +=
				@"SELECT [LS].[OBJ_PK], [LS].[OBJ_Project_FK], [LS].[OBJ_TechAsst_FK], [LS].[OBJ_Leg_FK], [LS].[OBJ_Property_REF], [LS].[OBJ_ObjectSubClass_FK], [LS].[OBJ_LateralSection_REF], [LS].[OBJ_Key], [LS].[OBJ_Type], [LS].[OBJ_Number], [LS].[OBJ_AssetNumber], [LS].[OBJ_State], [LS].[OBJ_Usage], [LS].[OBJ_Length], [LS].[OBJ_Offset], [LS].[OBJ_LengthRef], [LS].[OBJ_Distance], [LS].[OBJ_ClockPos], [LS].[OBJ_AxialAngle], [LS].[OBJ_TangentAngle], [LS].[OBJ_PropertyLine], [LS].[OBJ_CleanOut], [LS].[OBJ_CleanOutRimInvert], [LS].[OBJ_TapLocation], [LS].[OBJ_Declination], [LS].[OBJ_FlowDir], [LS].[OBJ_Shape], [LS].[OBJ_Size1], [LS].[OBJ_Size2], [LS].[OBJ_Unit], [LS].[OBJ_ProfileState], [LS].[OBJ_Profile], [LS].[OBJ_Drainage], [LS].[OBJ_Fixing], [LS].[OBJ_Control], [LS].[OBJ_Lining], [LS].[OBJ_SectionType], [LS].[OBJ_LiningType], [LS].[OBJ_LiningMaterial], [LS].[OBJ_Situation], [LS].[OBJ_FromNode_REF], [LS].[OBJ_FromNodeDepth], [LS].[OBJ_ToNode_REF], [LS].[OBJ_ToNodeDepth], [LS].[OBJ_Rating], [LS].[OBJ_PressTestProcess], [LS].[OBJ_RatedPressure], [LS].[OBJ_System], [LS].[OBJ_WasteWaterType], [LS].[OBJ_Section_REF], [LS].[OBJ_FromLocation_REF], [LS].[OBJ_ToLocation_REF], [LS].[OBJ_Locality], [LS].[OBJ_FromPoint_REF], [LS].[OBJ_ToPoint_REF], [LS].[OBJ_PipeType], [LS].[OBJ_PipeLength], [LS].[OBJ_ChannelType], [LS].[OBJ_ChannelGully], [LS].[OBJ_Connection_REF], [LS].[OBJ_ConnName], [LS].[OBJ_ConnType], [LS].[OBJ_Material], [LS].[OBJ_Protection], [LS].[OBJ_ConstructionDate], [LS].[OBJ_InspInterval], [LS].[OBJ_FlushInterval], [LS].[OBJ_HydraulicCoefficient], [LS].[OBJ_FunctionMask], [LS].[OBJ_Shape_WKT], [LS].[OBJ_Memo], [LS].[OBJ_DataState], [LS].[OBJ_Foreign_REF], [LS].[OBJ_SecOrder], [LS].[OBJ_SortOrder], [LS].[OBJ_SysData], [LS].[OBJ_SysControl], [LS].[OBJ_Deleted], [LS].[OBJ_TimeStamp] FROM [LS]";
				// Criteria are appended as written to the full-column SELECT.
				if(!string.IsNullOrEmpty(criteria)) S1 = S1 + " WHERE " + criteria + " ";
			}
			else
			{
				S1 +=
				@"SELECT [LS].[OBJ_PK], [LS].[OBJ_Project_FK], [LS].[OBJ_TechAsst_FK], [LS].[OBJ_Leg_FK], [LS].[OBJ_Property_REF], [LS].[OBJ_ObjectSubClass_FK], [LS].[OBJ_LateralSection_REF], [LS].[OBJ_Key], [LS].[OBJ_Type], [LS].[OBJ_Number], [LS].[OBJ_AssetNumber], [LS].[OBJ_State], [LS].[OBJ_Usage], [LS].[OBJ_Length], [LS].[OBJ_Offset], [LS].[OBJ_LengthRef], [LS].[OBJ_Distance], [LS].[OBJ_ClockPos], [LS].[OBJ_AxialAngle], [LS].[OBJ_TangentAngle], [LS].[OBJ_PropertyLine], [LS].[OBJ_CleanOut], [LS].[OBJ_CleanOutRimInvert], [LS].[OBJ_TapLocation], [LS].[OBJ_Declination], [LS].[OBJ_FlowDir], [LS].[OBJ_Shape], [LS].[OBJ_Size1], [LS].[OBJ_Size2], [LS].[OBJ_Unit], [LS].[OBJ_ProfileState], [LS].[OBJ_Profile], [LS].[OBJ_Drainage], [LS].[OBJ_Fixing], [LS].[OBJ_Control], [LS].[OBJ_Lining], [LS].[OBJ_SectionType], [LS].[OBJ_LiningType], [LS].[OBJ_LiningMaterial], [LS].[OBJ_Situation], [LS].[OBJ_FromNode_REF], [LS].[OBJ_FromNodeDepth], [LS].[OBJ_ToNode_REF], [LS].[OBJ_ToNodeDepth], [LS].[OBJ_Rating], [LS].[OBJ_PressTestProcess], [LS].[OBJ_RatedPressure], [LS].[OBJ_System], [LS].[OBJ_WasteWaterType], [LS].[OBJ_Section_REF], [LS].[OBJ_FromLocation_REF], [LS].[OBJ_ToLocation_REF], [LS].[OBJ_Locality], [LS].[OBJ_FromPoint_REF], [LS].[OBJ_ToPoint_REF], [LS].[OBJ_PipeType], [LS].[OBJ_PipeLength], [LS].[OBJ_ChannelType], [LS].[OBJ_ChannelGully], [LS].[OBJ_Connection_REF], [LS].[OBJ_ConnName], [LS].[OBJ_ConnType], [LS].[OBJ_Material], [LS].[OBJ_Protection], [LS].[OBJ_ConstructionDate], [LS].[OBJ_InspInterval], [LS].[OBJ_FlushInterval], [LS].[OBJ_HydraulicCoefficient], [LS].[OBJ_FunctionMask], [LS].[OBJ_Shape_WKT], [LS].[OBJ_Memo], [LS].[OBJ_DataState], [LS].[OBJ_Foreign_REF], [LS].[OBJ_SecOrder], [LS].[OBJ_SortOrder], [LS].[OBJ_SysData], [LS].[OBJ_SysControl], [LS].[OBJ_Deleted], [LS].[OBJ_TimeStamp] FROM [LS]";
				// This branch builds the same SELECT and WHERE as the negative-take branch; the
				// only difference is the trailing space.
				if(!string.IsNullOrEmpty(criteria)) S1 = S1 + " WHERE " + criteria + " ";
				S1 += " ";
			}
			// orderBy is appended as written; it is either the caller's text or the default set
			// above.
			if(!string.IsNullOrEmpty(orderBy)) S1 = S1 + " ORDER BY " + orderBy;
			var RS = new ObjectQuery<LS>(S1, ent, MergeOption);
			// Pages when skip is 0 or more and take is positive, skips when only skip is positive,
			// and otherwise returns everything. A negative skip with take at zero returns all
			// rows.
			if(skip >= 0 && take > 0) return RS.Skip(skip).Take(take).ToArray();
			else if(skip > 0) return RS.Skip(skip).ToArray();
			else return RS.ToArray();
		}

		//....................................................
		public static LS FindByPK(WCUSEREntities ent, Guid pk)
		{

			object obj = null;
			// TryGetObjectByKey checks the context's tracked entities before the store and reports
			// false when no LS has that key, so a miss gives null rather than an exception.
			if(ent.TryGetObjectByKey(new EntityKey("WCUSEREntities.LS", "OBJ_PK", pk), out obj)) return (LS)obj; else return null;
		}

		//....................................................
		public static int MaxSortOrder(WCUSEREntities ent)
		{
			// On an empty table, Count returns 0, so the result is 0.
			if(ent.LS.Top("1").Count() == 0)
			{
				return ent.LS.Count();
			}

			// Otherwise returns the largest OBJ_SortOrder. With sort orders 3, null and 7 the
			// result is 7; if every value is null, GetValueOrDefault gives 0.
			return ent.LS.Select(r => r.OBJ_SortOrder).Max().GetValueOrDefault();
		}

		//....................................................
		public static int Count(WCUSEREntities ent, string criteria)
		{
			// Counts LS rows that match the criteria; empty criteria count the whole table.
			var S1 =
@"SELECT ISNULL( COUNT(*), 0 ) FROM [LS]";
			if(!string.IsNullOrEmpty(criteria)) S1 = S1 + " WHERE " + criteria + " ";
			S1 += " ";
			// NoTracking is used because the result is a plain number, not an entity.
			var RS = new ObjectQuery<int>(S1, ent, MergeOption.NoTracking);
			// Reads the single value from the first result row.
			return RS.ToArray()[0];
		}

		//....................................................
		public static LateralSection Cast(LS obj)
		{
			// Wraps the entity through the single-entity constructor, so a null gives a count-0
			// wrapper rather than null.
			return new LateralSection(obj);
		}

		//....................................................
		public override string ToString()
		{
			// Returns Name, which is always "LS".
			return Name;
		}

		//....................................................
		public Type GetType()
		{
			// Returns typeof(LateralSection), the same Type the inherited object.GetType gives for
			// this sealed class.
			return typeof(LateralSection);
		}

		//....................................................
		public override PropertyInfo[] GetFieldProperties()
		{
			// Reflects over LS's public properties and keeps only those prefixed OBJ_, so entity
			// plumbing such as EntityKey and EntityState is left out.
			var RS = typeof(LS).GetProperties();
			return RS.Where(r => r.Name.StartsWith("OBJ_")).ToArray();
		}
		#endregion Public Methods

		#region Private Methods
		//....................................................
		private void CreateEntityKey()
		{
			// The key names container WCUSEREntities, entity set LS and one member, OBJ_PK,
			// holding the current PrimaryKey.
			var EntityKey = new EntityKey();
			EntityKey.EntityContainerName = typeof(WCUSEREntities).Name.ToString();
			EntityKey.EntitySetName = typeof(LS).Name;
			EntityKey.EntityKeyValues = new EntityKeyMember[] { new EntityKeyMember(OBJ_PK, PrimaryKey) };
			// Assigns through the overridden EntityKey setter, which writes to the entity in
			// element 0; with no record the assignment is swallowed.
			this.EntityKey = EntityKey;
		}

		//....................................................
		internal override int MaxSortOrder(ObjectContext ent)
		{
			// Casts the base context to WCUSEREntities, which throws for any other context type,
			// and hands it to the static MaxSortOrder.
			var ent1 = (WCUSEREntities)ent;
			return MaxSortOrder(ent1);
		}

        #endregion Private Methods
    }
}
