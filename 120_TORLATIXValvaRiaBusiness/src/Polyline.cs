using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using EF = TORLATIX.ValvaRia.Data.EF;

using System.Data.Entity;
using System.Data.Entity.Core;
namespace TORLATIX.ValvaRia.Business {
	#region Business class: Polyline
	/// <summary>
	/// A class representing the Polyline which may contain one ore more Point entities
	/// </summary>
	[Serializable]
	[DataContract]
	[DefaultProperty("Name")]
	public sealed class Polyline : BaseObjects {

		#region Constants (not available in base class)
		/// <summary>
		/// Object Name
		/// </summary>
		public const string OBJECT_NAME = "Polyline";
		/// <summary>
		/// Database Table name
		/// </summary>
		public const string TABLE_NAME = "POLYLINE";
		/// <summary>
		/// PRIMARY KEY FIELDNAME
		/// </summary>
		public const string POL_PK = "POL_PK";
		/// <summary>
		/// FIELDNAME
		/// </summary>
		public const string POL_LEG_FK = "POL_Leg_FK";
		/// <summary>
		/// TYPE
		/// </summary>
		public const string POL_TYPE = "POL_Type";
		/// <summary>The type under the name of the generic object columns.</summary>
		public const string OBJECT_SUBTYPE = "OBJECT_SubType";
		/// <summary>
		/// NAME
		/// </summary>
		public const string POL_NAME = "POL_Name";
		/// <summary>
		/// DATE
		/// </summary>
		public const string POL_DATE = "POL_Date";
		/// <summary>
		/// AREAAMOUNT
		/// </summary>
		public const string POL_AREAAMOUNT = "POL_AreaAmount";
		/// <summary>
		/// SORT ORDER
		/// </summary>
		public const string POL_SORTORDER = "POL_SortOrder";
		/// <summary>
		/// SYSTEM DATA
		/// </summary>
		public const string POL_SYSDATA = "POL_SysData";
		/// <summary>
		/// Delete Mark
		/// </summary>
		public const string POL_DELETED = "POL_Deleted";
		/// <summary>
		/// POL_TIMESTAMP
		/// </summary>
		public const string POL_TIMESTAMP = "POL_TimeStamp";

		#region Sort options
		public static class SortOrderBy {
			/// <summary>
			/// Default as string
			/// </summary>
			public const string Default = "T0." + POL_SORTORDER;
			/// <summary>
			/// NAME Type SortOrder
			/// </summary>
			public const string NameType = "T0." + POL_NAME + ", T0." + POL_TYPE;
			/// <summary>
			/// TYPE NAME
			/// </summary>
			public const string TypeName = "T0." + POL_TYPE + ", T0." + POL_NAME;
		}
		#endregion

		#endregion

		private TORLATIX.ValvaRia.Data.EF.POLYLINE[] m_object;

		#region Static FindByKeyAndOrType

		/// <summary>
		/// Find Polyline by key and type
		/// </summary>
		/// <returns>A POLYLINE entity or null</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static EF.POLYLINE FindByKeyAndOrType(WCUSEREntities ent, string key, string type) {

			if (string.IsNullOrEmpty(key) || string.IsNullOrEmpty(type)) { return null; }

			// look for existing added Entity first
			var entities = ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(EF.POLYLINE)));
			foreach (var i in entities) {
				var child = (EF.POLYLINE)i.Entity;
				if (
					  (string.IsNullOrEmpty(key) || key.Equals(child.POL_Name, StringComparison.OrdinalIgnoreCase))
					  && (string.IsNullOrEmpty(type) || type.Equals(child.POL_Type, StringComparison.OrdinalIgnoreCase))
				  ) {
					if (i.State == EntityState.Deleted) { return null; }
					return child;
				}
			}
			
			// state not found look in database
			return ent.POLYLINE.FirstOrDefault(r =>
			  ((string.IsNullOrEmpty(key) || key.Equals(r.POL_Name, StringComparison.OrdinalIgnoreCase))
			  && (string.IsNullOrEmpty(type) || type.Equals(r.POL_Type, StringComparison.OrdinalIgnoreCase)))
			);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static EF.POLYLINE FindByLegAndKeyAndOrType(WCUSEREntities ent, Guid? leg, string key, string type) {
			if (!leg.HasValue && (string.IsNullOrEmpty(key) || string.IsNullOrEmpty(type))) { return null; }

			// look for existing added Entity first
			var entities = ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(EF.POLYLINE)));
			foreach (var i in entities) {
				var child = (EF.POLYLINE)i.Entity;
				if (
				 (leg.HasValue ? child.POL_Leg_FK == leg : true)
				 && (string.IsNullOrEmpty(key) || key.Equals(child.POL_Name, StringComparison.OrdinalIgnoreCase))
				 && (string.IsNullOrEmpty(type) || type.Equals(child.POL_Type, StringComparison.OrdinalIgnoreCase))
			  ) {
					if (i.State == EntityState.Deleted) { return null; }
					return child;
				}
			}

			// state not found look in database
			return ent.POLYLINE.FirstOrDefault(r =>
			  (
			  (leg.HasValue ? r.POL_Leg_FK == leg : true)
			  && ((string.IsNullOrEmpty(key) || key.Equals(r.POL_Name, StringComparison.OrdinalIgnoreCase))
			  && (string.IsNullOrEmpty(type) || type.Equals(r.POL_Type, StringComparison.OrdinalIgnoreCase)))
			  ));
		}
		#endregion

		#region Overrides & virtual methods

		/// <summary>
		/// Sets the Polyline.Deleted column to the current DateTime and returns a instance of a restored Undo class
		/// </summary>
		/// <param name="obj">A instance BaseObject</param>
		/// <returns>ObjectState</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public new static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options) {
			return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options);
		}

		#endregion

		#region Methods (not available in base class)
		/// <summary>
		/// Get all child POINT
		/// </summary>
		/// <param name="criteria">WHERE x=y AND z in (1,2,3) ...</param>
		/// <param name="orderBy">ORDER BY ...</param>
		/// <param name="skip">Skips the first n rows</param>
		/// <param name="take">Takes max n rows. -7 = the last 7 child's</param>
		/// <returns>EF.POINT[]</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Data.EF.POINT[] POINTS(string criteria = null, string orderBy = null, int skip = 0, int take = 0) {
			if (OnSelectCallBack != null) {
				// create criteria
				if (!string.IsNullOrEmpty(criteria)) { criteria = "(" + criteria + ") AND "; }
				criteria = criteria + " " + _Point.TABLE_NAME + "." + _Point.POINT_POLYLINE_FK + " = '" + this.PrimaryKey + "'";
				// callback
				return (EF.POINT[])OnSelectCallBack(typeof(_Point), criteria, orderBy, skip, take);
			} else {
				return null;
			}
		}
		/// <summary>
		/// Create a new Point with link
		/// </summary>
		/// <param name="seekFirst">check entity set for existing couples first</param>
		/// <returns>_Point or null</returns>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public _Point NewPoint(decimal x = 0, decimal y = 0, decimal z = 0, string type = "UKN", bool seekFirst = false) {
			if (OnNewCallBack != null) {
				_Point p = (_Point)OnNewCallBack(typeof(_Point), "", x, y, z, type, seekFirst);
				if (BaseObjects.IsValid(p)) {
					p.Data.POINT_Polyline_FK = this.PrimaryKey;
				}
				return p;
			} else {
				return null;
			}
		}

		/// <summary>
		/// Get all child DOCU
		/// </summary>
		/// <param name="criteria">WHERE x=y AND z in (1,2,3) ...</param>
		/// <param name="orderBy">ORDER BY ...</param>
		/// <param name="skip">Skips the first n rows</param>
		/// <param name="take">Takes max n rows. -7 = the last 7 child's</param>
		/// <returns>EF.DOCU[]</returns>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public override TORLATIX.ValvaRia.Data.EF.DOCU[] DOCUMENTS(string criteria = null, string orderBy = null, int skip = 0, int take = 0) {
			return base.DOCUMENTS(criteria, orderBy, skip, take);
		}

		/// <summary>
		/// Adds a document to this object and returns a instance of the document's link
		/// </summary>
		/// <param name="obj">A document object (Docu)</param>
		/// <param name="exclusive">Exclusive = the document may not be reference by other objects!</param>
		/// <returns>DocuX or null</returns>
		/// <remarks>All other params see: Docu, enumUnique, enumReturn</remarks>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public override DocuX AddDocument(Docu obj, bool exclusive) {
			return base.AddDocument(obj, exclusive);
		}

		/// <summary>
		/// Get the parent of Data.POL_Leg_FK
		/// </summary>
		/// <returns>A instance of Leg or NULL</returns>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public Leg GetLeg() {
			if (OnFindCallBack != null && IsValid(this)) {
				if (this.Data.POL_Leg_FK.HasValue) {
					var h = OnFindCallBack(typeof(Leg), this.Data.POL_Leg_FK.Value);
					if (!h.Deleted.HasValue) return (Leg)h;
				}
			}
			return null;
		}
		/// <summary>
		/// Set the parent of Data.POL_Leg_FK
		/// </summary>
		/// <param name="obj">A instance of Leg</param>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public void SetLeg(Leg obj) {
			if (IsValid(this)) {
				if (IsValid(obj)) {
					Data.POL_Leg_FK = obj.PrimaryKey;
				} else {
					Data.POL_Leg_FK = null;
				}
			}
		}
		#endregion

		#region Properties (not available in base class)
		/// <summary>
		/// Will return the name of the object
		/// </summary>
		[DataMember]
		override public string Name {
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get { return typeof(TORLATIX.ValvaRia.Data.EF.POLYLINE).Name; }
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set { }
		}
		/// <summary>
		/// Will return the namekey of the object
		/// </summary>
		[DataMember]
		override public Guid? NameGuid {
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get {
				if (typeof(ValvaRiaData.TABLES.WCUSERGuid).GetField(this.Name) != null) {
					return new Guid(typeof(ValvaRiaData.TABLES.WCUSERGuid).GetField(this.Name).GetValue(typeof(ValvaRiaData.TABLES.WCUSERGuid)).ToString());
				} else {
					return null;
				}
			}
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set { }
		}
		/// <summary>
		/// C# interface - ISerializable
		/// </summary>
		[DataMember]
		[Browsable(false)]
		public override System.Data.Entity.Core.EntityKey EntityKey {
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get {
				try { return m_object[0].EntityKey; }
				catch { }
				return base.EntityKey;
			}
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set {
				try { m_object[0].EntityKey = value; }
				catch { }
			}
		}
		/// <summary>
		/// C# interface - ISerializable
		/// </summary>
		[ReadOnly(true)]
		[Browsable(false)]
		[DataMember]
		public override EntityState EntityState {
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get {
				try { return m_object[0].EntityState; }
				catch { }
				return base.EntityState;
			}
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set { }
		}
		/// <summary>
		/// C# interface - ISerializable
		/// </summary>
		[Browsable(false)]
		public override object[] Object {
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get { return (object[])m_object; }
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set { }
		}
		/// <summary>
		/// C# interface - ISerializable
		/// </summary>
		[DataMember]
		public TORLATIX.ValvaRia.Data.EF.POLYLINE Data {
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get {
				try { if (m_object != null) return m_object[0]; }
				catch { }
				return null;
			}
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set {
				try {
					if (m_object != null) m_object[0] = value;
				}
				catch { }
			}
		}
		/// <summary>
		/// C# interface - ISerializable
		/// </summary>
		[DataMember]
		public TORLATIX.ValvaRia.Data.EF.POLYLINE[] DataSet {
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get { return m_object; }
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set { m_object = value; }
		}
		/// <summary>
		/// Will return the primary key
		/// </summary>
		[DataMember]
		override public Guid PrimaryKey {
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get {
				try { return m_object[0].POL_PK; }
				catch { }
				return Guid.Empty;
			}
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set {
				try {
					m_object[0].POL_PK = value;
					CreateEntityKey();
				}
				catch { }
			}
		}
		/// <summary>
		/// Will return the object's sort order value
		/// </summary>
		[DataMember]
		override public int SortOrder {
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get { try { return (int)m_object[0].POL_SortOrder; } catch (Exception) { return 0; } }
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set { m_object[0].POL_SortOrder = value; }
		}
		/// <summary>
		/// Will return the object's system data value, may contain differrent content regarding object data
		/// </summary>
		[DataMember]
		override public decimal? SysData {
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get { try { decimal? val = (decimal)m_object[0].POL_SysData; return new decimal?(val.Value); } catch (Exception) { decimal? val = null; return val; } }
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set { m_object[0].POL_SysData = value; }
		}
		/// <summary>
		/// Returns true if the object was marked as deleted otherwise null
		/// </summary>
		[DataMember]
		override public DateTime? Deleted {
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get { try { return m_object[0].POL_Deleted; } catch { } return null; }
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set { try { m_object[0].POL_Deleted = value; } catch { } }
		}
		/// <summary>
		/// Returns true if the object is queried from the database, inserted into the ObjectStateManager and is not markes as deleted
		/// </summary>
		[DataMember]
		override public bool Found {
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get { return Data != null && !Insertable; }
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set { base.Found = value; }
		}
		/// <summary>
		/// Will return the time of modification or the time the object was last fetched from the Database. Useful for concurrent multi user access.
		/// </summary>
		[DataMember]
		override public DateTime? TimeStamp {
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get { try { return m_object[0].POL_TimeStamp; } catch { } return null; }
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set { try { m_object[0].POL_TimeStamp = value; } catch { } }
		}
		/// <summary>
		/// Sets or Gets the column specified by fieldNo
		/// </summary>
		/// <remarks>
		/// Field numbers are one based
		/// </remarks>
		override public object this[int fieldNo] {
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get {
				switch (fieldNo) {
				case 1:
					return m_object[0].POL_PK;
				case 2:
					return m_object[0].POL_Leg_FK;
				case 3:
					return m_object[0].POL_Type;
				case 4:
					return m_object[0].POL_Name;
				case 5:
					return m_object[0].POL_Date;
				case 6:
					return m_object[0].POL_AreaAmount;
				case 7:
					return m_object[0].POL_SortOrder;
				case 8:
					return m_object[0].POL_SysData;
				case 9:
					return m_object[0].POL_Deleted;
				case 10:
					return m_object[0].POL_TimeStamp;
				default:
					throw new Exception("Error: Cannot get field polyline.Data." + fieldNo.ToString() + ", because column does not exist!");
				}
			}
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set {
				try {
					switch (fieldNo) {
					case 1:
						m_object[0].POL_PK = (Guid)value;
						break;
					case 2:
						m_object[0].POL_Leg_FK = (Guid?)value;
						break;
					case 3:
						m_object[0].POL_Type = ValvaRiaBusiness.CoreLib.ToString(value, 10);
						break;
					case 4:
						m_object[0].POL_Name = ValvaRiaBusiness.CoreLib.ToString(value, 50);
						break;
					case 5:
						m_object[0].POL_Date = (DateTime?)value;
						break;
					case 6:
						m_object[0].POL_AreaAmount = (decimal?)value;
						break;
					case 7:
						m_object[0].POL_SortOrder = (int?)value;
						break;
					case 8:
						m_object[0].POL_SysData = (decimal?)value;
						break;
					case 9:
						m_object[0].POL_Deleted = (DateTime?)value;
						break;
					case 10:
						m_object[0].POL_TimeStamp = (DateTime?)value;
						break;
					default:
						throw new Exception("Error: Cannot set field polyline.Data." + fieldNo.ToString() + ", because column does not exist!");
					}
				}
				catch (Exception e) {
					throw e;
				}
			}
		}
		/// <summary>
		/// Sets or Gets the column specified by fieldNo
		/// </summary>
		/// <remarks>
		/// Fieldname is not case sensitive
		/// </remarks>
		override public object this[string fieldName] {
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get {
				switch (fieldName.ToUpper()) {
				case POL_PK:
					return m_object[0].POL_PK;
				case POL_LEG_FK:
					return m_object[0].POL_Leg_FK;
				case POL_TYPE:
					return m_object[0].POL_Type;
				case POL_NAME:
					return m_object[0].POL_Name;
				case POL_DATE:
					return m_object[0].POL_Date;
				case POL_AREAAMOUNT:
					return m_object[0].POL_AreaAmount;
				case POL_SORTORDER:
					return m_object[0].POL_SortOrder;
				case POL_SYSDATA:
					return m_object[0].POL_SysData;
				case POL_DELETED:
					return m_object[0].POL_Deleted;
				case POL_TIMESTAMP:
					return m_object[0].POL_TimeStamp;
				}
				throw new Exception("Error: Cannot get field polyline.Data." + fieldName + ", because column does not exist!");
			}
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			set {
				try {
					switch (fieldName.ToUpper()) {
					case POL_PK:
						m_object[0].POL_PK = (Guid)value;
						break;
					case POL_LEG_FK:
						m_object[0].POL_Leg_FK = (Guid?)value;
						break;
					case POL_TYPE:
					case OBJECT_SUBTYPE:
						m_object[0].POL_Type = ValvaRiaBusiness.CoreLib.ToString(value, 10);
						break;
					case POL_NAME:
						m_object[0].POL_Name = ValvaRiaBusiness.CoreLib.ToString(value, 50);
						break;
					case POL_DATE:
						m_object[0].POL_Date = (DateTime?)value;
						break;
					case POL_AREAAMOUNT:
						m_object[0].POL_AreaAmount = (decimal?)value;
						break;
					case POL_SORTORDER:
						m_object[0].POL_SortOrder = (int?)value;
						break;
					case POL_SYSDATA:
						m_object[0].POL_SysData = (decimal?)value;
						break;
					case POL_DELETED:
						m_object[0].POL_Deleted = (DateTime?)value;
						break;
					case POL_TIMESTAMP:
					case TORLATIX.ValvaRia.Business.BaseObjects.OBJECT_TIMESTAMP:
						m_object[0].POL_TimeStamp = (DateTime?)value;
						break;
					default:
						throw new Exception("Error: Cannot set column " + fieldName + ", because it is doesn't exist!");
					}
				}
				catch (Exception e) {
					throw e;
				}
			}
		}
		#endregion

		#region Constructors (see also class BaseObjects.cs for more constructors)
		/// <summary>
		/// Creator
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public Polyline(string key = "New Polyline", string type = "UKN") : base(true) {
			m_object = null;

			m_object = new TORLATIX.ValvaRia.Data.EF.POLYLINE[1];
			m_object[0] = new TORLATIX.ValvaRia.Data.EF.POLYLINE();
			m_object[0].POL_PK = Guid.NewGuid();
			m_object[0].POL_Name = key;
			m_object[0].POL_Type = type;
			CreateEntityKey();
			ObjectState = new ObjectState(true, 1);
		}

		/// <summary>
		/// Creator
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public Polyline(string key = "New Polyline", string type = "UKN", Guid? leg = null) : base(true) {
			m_object = null;

			m_object = new TORLATIX.ValvaRia.Data.EF.POLYLINE[1];
			m_object[0] = new TORLATIX.ValvaRia.Data.EF.POLYLINE();
			m_object[0].POL_PK = Guid.NewGuid();
			m_object[0].POL_Leg_FK = leg;
			m_object[0].POL_Name = key;
			m_object[0].POL_Type = type;
			CreateEntityKey();
			ObjectState = new ObjectState(true, 1);
		}

		/// <summary>
		/// Creator
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public Polyline() : base(true) {
			m_object = null;

			m_object = new TORLATIX.ValvaRia.Data.EF.POLYLINE[1];
			m_object[0] = new TORLATIX.ValvaRia.Data.EF.POLYLINE();
			ObjectState = new ObjectState(true, 1);
		}
		/// <summary>
		/// Implicit Creator with EF.POLYLINE as parameter
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public Polyline(TORLATIX.ValvaRia.Data.EF.POLYLINE obj) : base(false) {
			m_object = null;

			m_object = new TORLATIX.ValvaRia.Data.EF.POLYLINE[1];
			m_object[0] = obj;
			if (obj == null) {
				ObjectState = new ObjectState(true, 0);
				return;
			}
			if (EntityKey == null) CreateEntityKey();
			ObjectState = new ObjectState(true, 1);
		}
		/// <summary>
		/// Implicit Creator with EF.POLYLINE as parameter
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public Polyline(TORLATIX.ValvaRia.Data.EF.POLYLINE[] obj) : base(false) {
			m_object = null;

			m_object = obj;
			if (obj == null) {
				ObjectState = new ObjectState(true, 0);
				return;
			}
			ObjectState = new ObjectState(true, obj.Length);
		}
		/// <summary>
		/// Creates an dummy Polyline class with exception information
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public Polyline(Exception err) : base(false) {
			m_object = null;
			m_object = new TORLATIX.ValvaRia.Data.EF.POLYLINE[1];
			m_object[0] = null;
			ObjectState = new ObjectState(err);
		}
		#endregion

		#region Static Methods (not available in base class)

		/// <summary>
		/// static - Gets all childs by the given criteria
		/// </summary>
		/// <param name="ent">A ObjectContext instance</param>
		/// <param name="criteria">WHERE x=y AND z in (1,2,3) ...</param>
		/// <param name="orderBy">ORDER BY ...</param>
		/// <param name="skip">Skips the first n rows. Forces ordering</param>
		/// <param name="take">Takes max n rows. -7 = the last 7 childs</param>
		/// <returns>List of POLYLINE entities</returns>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public static TORLATIX.ValvaRia.Data.EF.POLYLINE[] POLYLINES(WCUSEREntities ent, string criteria, string orderBy, int skip, int take) {

			if (string.IsNullOrEmpty(orderBy) && (skip > 0 || take > 0)) { orderBy = "T0." + POL_PK; }

			string commandText = "";
			if (take < 0) {
				// for last
				if (skip == take) { skip = take = 0; } else { take *= -1; }
				commandText = commandText + "SELECT TOP(){0} FROM [POLYLINE] AS [T0]";
				if (!string.IsNullOrEmpty(criteria)) commandText = commandText + " WHERE " + criteria + " ";
			} else {
				// for first n
				commandText = commandText + "SELECT{0} FROM [POLYLINE] AS [T0]";
				if (!string.IsNullOrEmpty(criteria)) commandText = commandText + " WHERE " + criteria + " ";
				commandText = commandText + " ";
			}
			if (!string.IsNullOrEmpty(orderBy)) commandText = commandText + " ORDER BY " + orderBy;
			ObjectQuery<TORLATIX.ValvaRia.Data.EF.POLYLINE> query = new ObjectQuery<TORLATIX.ValvaRia.Data.EF.POLYLINE>(commandText, ent, BaseObjects.MergeOption);
			if (skip >= 0 && take > 0) return query.Skip(skip).Take(take).ToArray();
			if (skip > 0) return query.Skip(skip).ToArray();
			return query.ToArray();
		}

		/// <summary>
		/// static - Gets the record specified by the primary key properties or the record in the context or nothing if the entity does not exist
		/// </summary>
		/// <param name="ent">A ObjectContext instance</param>
		/// <param name="pk">Primary Key</param>
		/// <returns>A EF.POLYLINE entity; or nothing if the entity does not exist</returns>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public static TORLATIX.ValvaRia.Data.EF.POLYLINE FindByPK(WCUSEREntities ent, Guid pk) {
			object o = null;
			if (ent.TryGetObjectByKey(new EntityKey("WCUSEREntities.POLYLINE", POL_PK, pk), out o)) return (TORLATIX.ValvaRia.Data.EF.POLYLINE)o;
			return null;
		}

		/// <summary>
		/// static - Get the highest used sort order value
		/// </summary>
		/// <param name="ent">A ObjectContext instance</param>
		/// <returns>Returns the highest used sort order value</returns>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public static int MaxSortOrder(WCUSEREntities ent) {
			if ((new ObjectQuery<TORLATIX.ValvaRia.Data.EF.POLYLINE>("Select POL_PK from [POLYLINE]", ent, System.Data.Entity.Core.Objects.MergeOption.NoTracking).Top("1")).Count() == 0) {
				return ent.POLYLINE.Count();
			} else {
				ObjectSet<TORLATIX.ValvaRia.Data.EF.POLYLINE> table = ent.POLYLINE;
				ParameterExpression p = Expression.Parameter(typeof(TORLATIX.ValvaRia.Data.EF.POLYLINE), "c");
				return (int)table.Select(Expression.Lambda<Func<TORLATIX.ValvaRia.Data.EF.POLYLINE, int?>>(Expression.Property(p, typeof(TORLATIX.ValvaRia.Data.EF.POLYLINE).GetMethod("get_" + POL_SORTORDER, (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic), null, new Type[0], new ParameterModifier[0])), new ParameterExpression[] { p })).Max().GetValueOrDefault();
			}
		}

		/// <summary>
		/// Gets the total count of records returned by the specified criteria (WHERE x IN(...))
		/// </summary>
		/// <param name="ent">A ObjectContext instance</param>
		/// <param name="criteria">WHERE x=y AND z in (1,2,3) ...</param>
		/// <returns>Count</returns>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public static int Count(WCUSEREntities ent, string criteria) {
			string commandText = "SELECT COUNT(POL_PK) FROM [POLYLINE]";
			if (!string.IsNullOrEmpty(criteria)) commandText = commandText + " WHERE " + criteria + " ";
			commandText = commandText + " ";
			var query = new ObjectQuery<int>(commandText, ent, MergeOption.NoTracking);
			return query.ToArray()[0];
		}

		/// <summary>
		/// static - Build a Polyline class for the given parameter o
		/// </summary>
		/// <param name="obj">The (Database) parameter as EF.POLYLINE</param>
		/// <returns>A Polyline class representing the object specified by the parameter o</returns>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public new static Polyline Cast(TORLATIX.ValvaRia.Data.EF.POLYLINE obj) {
			return new Polyline(obj);
		}

		#endregion

		#region System Overrides
		/// <summary>
		/// System Override
		/// </summary>
		/// <returns>System.String</returns>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public override string ToString() { return Name; }

		/// <summary>
		/// System Override
		/// </summary>
		/// <returns>Polyline Type</returns>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public new System.Type GetType() { return typeof(Polyline); }

		/// <summary>
		/// System Override
		/// </summary>
		/// <returns>PropertyInfo</returns>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public override PropertyInfo[] GetFieldProperties() {
			var props = typeof(TORLATIX.ValvaRia.Data.EF.POLYLINE).GetProperties();
			return props.Where(r => r.Name.StartsWith("POL_")).ToArray();
		}
		#endregion

		#region Private helpers
		/// <summary>
		/// Creates the entitykey
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private void CreateEntityKey() {
			System.Data.Entity.Core.EntityKey k = new System.Data.Entity.Core.EntityKey();
			k.EntityContainerName = typeof(WCUSEREntities).Name.ToString();
			k.EntitySetName = typeof(TORLATIX.ValvaRia.Data.EF.POLYLINE).Name;
			k.EntityKeyValues = new System.Data.Entity.Core.EntityKeyMember[] { new System.Data.Entity.Core.EntityKeyMember(POL_PK, this.PrimaryKey) };
			this.EntityKey = k;
		}
		#endregion

		#region Helpers that override base class for recursive/hirachical methods
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		internal override int MaxSortOrder(System.Data.Entity.Core.Objects.ObjectContext ent) { return MaxSortOrder((WCUSEREntities)ent); }
		#endregion

	}
	#endregion // Business class
}
