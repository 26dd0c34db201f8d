using System;
using TORLATIX.Core;
using System.ComponentModel;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Data;
using System.Reflection;
using System.Collections.Generic;
using System.Runtime.Serialization;
using TORLATIX.ValvaRia.Data.EF;
using static TORLATIX.ValvaRia.Data.ValvaRiaData;
using TORLATIX.Data;
using ValvaRiaBusiness = TORLATIX.ValvaRia.Business;

using System.Data.Entity;
using System.Data.Entity.Core;
namespace TORLATIX.ValvaRia.Business {
	/// <summary>
	/// OPFUNC business class.
	/// </summary>
	[DefaultProperty("Name")]
	[DataContract]
	[Serializable]
	public sealed class OpFunc : BaseObjects {
		public const string OBJECT_NAME = "OpFunc";
		public const string TABLE_NAME = "OPFUNC";
		public const string F_PK = "F_PK";
		public const string F_TYPEFLAG = "F_TypeFlag";
		public const string F_FUNCTION = "F_Function";
		public const string F_SORTORDER = "F_SortOrder";
		public const string F_SYSDATA = "F_SysData";
		public const string F_DELETED = "F_Deleted";
		public const string V_F_MARKED = "V_F_Marked";
		public const string F_TIMESTAMP = "F_TimeStamp";

		/// <summary>
		/// OPFUNC object data.
		/// </summary>
		private OPFUNC[] m_object;

		/// <summary>
		/// OpFunc constructor.
		/// </summary>
		public OpFunc(int typeFlag = 0, string function = "New Function")
			: base(true) {
			m_object = null;
			m_object = new OPFUNC[1];
			m_object[0] = new OPFUNC();
			m_object[0].F_PK = Guid.NewGuid();
			m_object[0].F_TypeFlag = typeFlag;
			m_object[0].F_Function = function;
			// create entity key manually, if we so not do it, first object save to database will generate
			// error that EntityKey for this object can't be created.
			CreateEntityKey();
			ObjectState = new ObjectState(true, 1);
		}

		/// <summary>
		/// Find OpFunc by type.
		/// </summary>
		/// <param name="ent">Data context.</param>
		/// <param name="typeFlag"></param>
		/// <returns>Found object or null if it don't exist.</returns>
		public static OPFUNC FindByTypeFlag(WCMETAEntities ent, int typeFlag) {
			// look first at objects already loaded in context
			IEnumerable<ObjectStateEntry> entries = ent.ObjectStateManager
				.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted)
				.Where(r => r.Entity.GetType().Equals(typeof(OPFUNC)));
			foreach (ObjectStateEntry entry in entries) {
				OPFUNC item = (OPFUNC)entry.Entity;
				if (item.F_TypeFlag == typeFlag) {
					if (entry.State == EntityState.Deleted) return null;
					return item;
				}
			}
			var obj = from r in ent.OPFUNC
								where r.F_TypeFlag == typeFlag
								select r;
			if (obj == null) return null; else return obj.FirstOrDefault();
		}

		/// <summary>
		/// Find OpFunc by function name.
		/// </summary>
		/// <param name="ent">Data context.</param>
		/// <param name="function"></param>
		/// <returns>Found object or null if it don't exist.</returns>
		public static OPFUNC FindByFunction(WCMETAEntities ent, string function) {
			if (string.IsNullOrEmpty(function)) return null;
			// look first at objects already loaded in context
			IEnumerable<ObjectStateEntry> entries = ent.ObjectStateManager
				.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted)
				.Where(r => r.Entity.GetType().Equals(typeof(OPFUNC)));
			foreach (ObjectStateEntry entry in entries) {
				OPFUNC item = (OPFUNC)entry.Entity;
				if (function.Equals(item.F_Function, StringComparison.OrdinalIgnoreCase)) {
					if (entry.State == EntityState.Deleted) return null;
					return item;
				}
			}
			var obj = from r in ent.OPFUNC
								where r.F_Function.Equals(function, StringComparison.OrdinalIgnoreCase)
								select r;
			if (obj == null) return null; else return obj.FirstOrDefault();
		}

		/// <summary>
		/// Delete object or revert delete operation.
		/// If options is 1 or less, object is restored.
		/// Otherwise object is deleted.
		/// </summary>
		/// <param name="ent">Context.</param>
		/// <param name="obj">Object to delete.</param>
		/// <param name="undoPoint">Undo timestamp.</param>
		/// <param name="user">User name.</param>
		/// <param name="workstation">Indentification of database user.</param>
		/// <param name="options">Delete mode</param>
		/// <param name="reference">Tag referece for related delete operations.</param>
		/// <returns></returns>
		public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null) {
			if (options <= 1)
				return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation,
						options, reference);
			else {
				return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
			}
		}

		/// <summary>
		/// Get functions bitmask.
		/// </summary>
		/// <param name="opFuncs"></param>
		/// <returns></returns>
		public int GetFunctionMask(OPFUNC[] opFuncs) {
			int mask = 0;
			foreach (OPFUNC of in opFuncs) {
				if (of.V_F_Marked.GetValueOrDefault() && of.V_F_Marked != null)
					mask += (int)Math.Pow(2, (double)of.F_TypeFlag);
			}
			return mask;
		}

		/// <summary>
		/// Name of object.
		/// </summary>
		[DataMember]
		public override string Name {
			get {
				return typeof(OPFUNC).Name;
			}
			set {
				// no operation
			}
		}

		[DataMember]
		public override Guid? NameGuid {
			get {
				FieldInfo fi = typeof(TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES.WCMETAGuid).GetField(Name);
				if (fi != null) return new Guid(fi.GetValue(typeof(TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES.WCMETAGuid)).ToString());
				return null;
			}
			set {
				// no operation
			}
		}

		#region --- Wrap fields of generic BaseObjects parent class ---
		/// <summary>
		/// Entity key of contained OPFUNC object.
		/// </summary>
		[Browsable(false)]
		[DataMember]
		public override EntityKey EntityKey {
			get {
				try {
					return m_object[0].EntityKey;
				} catch {
					return base.EntityKey;
				}
			}
			set { 
				try { m_object[0].EntityKey = value; }
				catch { }
			}
		}

		/// <summary>
		/// State of contained OPFUNC object.
		/// </summary>
		[Browsable(false)]
		[ReadOnly(true)]
		[DataMember]
		public override EntityState EntityState {
			get {
				try {
					return m_object[0].EntityState;
				} catch {
					return base.EntityState;
				}
			}
			set {
				// no need for implementation
			}
		}

		/// <summary>
		/// Array of contained OPFUNC objects (actually one).
		/// </summary>
		[Browsable(false)]
		public override object[] Object {
			get {
				return m_object;
			}
			set {
				// no need for implementation
			}
		}

		/// <summary>
		/// Data object. Represents 1st instance of object inside Object array.
		/// </summary>
		[DataMember]
		public OPFUNC Data {
			get {
				try {
					if (m_object != null) return m_object[0]; else return null;
				} catch {
					return null;
				}
			}
			set {
				try { if (m_object != null) m_object[0] = value; }
				catch { }
			}
		}

		/// <summary>
		/// Array of OPFUNC. Wraps Object array in strongly typed array.
		/// </summary>
		[DataMember]
		public OPFUNC[] DataSet {
			get {
				return m_object;
			}
			set {
				m_object = value;
			}
		}

		/// <summary>
		/// Maintains ID of primary key (according to convention F_PK for database table).
		/// </summary>
		[DataMember]
		public override Guid PrimaryKey {
			get {
				try {
					return m_object[0].F_PK;
				} catch {
					return Guid.Empty;
				}
			}
			set {
				try {
					m_object[0].F_PK = value;
					CreateEntityKey();
				} catch { }
			}
		}

		/// <summary>
		/// Gets or sets F_SortOrder field of object.
		/// </summary>
		[DataMember]
		public override int SortOrder {
			get {
				try {
					return m_object[0].F_SortOrder.Value;
				} catch (Exception) { return 0; }
			}
			set {
				m_object[0].F_SortOrder = value;
			}
		}

		/// <summary>
		/// Gets or sets F_SysData field of object.
		/// </summary>
		[DataMember]
		public override decimal? SysData {
			get {
				try {
					decimal? d = m_object[0].F_SysData;
					return new decimal?(d.Value);
				} catch (Exception) { return null; }
			}
			set {
				m_object[0].F_SysData = value;
			}
		}

		/// <summary>
		/// Gets or sets F_Deleted field of object.
		/// </summary>
		[DataMember]
		public override DateTime? Deleted {
			get {
				try { return m_object[0].F_Deleted; }
				catch { return null; }
			}
			set {
				try { m_object[0].F_Deleted = value; }
				catch { }
			}
		}

		/// <summary>
		/// Flag indicating that object is found after find operation.
		/// </summary>
		[DataMember]
		public override bool Found {
			get {
				return Data != null && !Insertable;
			}
			set {
				base.Found = value;
			}
		}

		/// <summary>
		/// Gets or sets F_TimeStamp field of object.
		/// </summary>
		[DataMember]
		public override DateTime? TimeStamp {
			get {
				try { return m_object[0].F_TimeStamp; }
				catch { return null; }
			}
			set {
				try { m_object[0].F_TimeStamp = value; }
				catch { }
			}
		}

		/// <summary>
		/// Gets or sets field of object based on field number.
		/// </summary>
		public override object this[int fieldNo] {
			get {
				switch (fieldNo) {
					case 1: // F_PK
						return (object)m_object[0].F_PK;
					case 2: // F_TypeFlag
						return (object)m_object[0].F_TypeFlag;
					case 3: // F_Function
						return (object)m_object[0].F_Function;
					case 4: // F_SortOrder
						return (object)m_object[0].F_SortOrder;
					case 5: // F_SysData
						return (object)m_object[0].F_SysData;
					case 6: // F_Deleted
						return (object)m_object[0].F_Deleted;
					case 7: // V_F_Marked
						return (object)m_object[0].V_F_Marked;
					case 8: // F_TimeStamp
						return (object)m_object[0].F_TimeStamp;
					default:
						throw new Exception("Requested property number '" + fieldNo + "' doesn't exist in object description or is create/change read only property, only F_PK and F_ID can be managed through workflow.");
				}
			}
			set {
				try {
					switch (fieldNo) {
						case 1: // F_PK
							m_object[0].F_PK = (Guid)value;
							break;
						case 2: // F_TypeFlag
							m_object[0].F_TypeFlag = (int)value;
							break;
						case 3: // F_Function
							m_object[0].F_Function = CoreLib.ToString(value, 50);
							break;
						case 4: // F_SortOrder
							m_object[0].F_SortOrder = (int?)value;
							break;
						case 5: // F_SysData
							m_object[0].F_SysData = (decimal?)value;
							break;
						case 6: // F_Deleted
							m_object[0].F_Deleted = (DateTime?)value;
							break;
						case 7: // V_F_Marked
							m_object[0].V_F_Marked = (bool?)value;
							break;
						case 8: // F_TimeStamp
							m_object[0].F_TimeStamp = (DateTime?)value;
							break;
						default:
							throw new Exception("Requested property number '" + fieldNo + "' doesn't exist in object description or is create/change read only property, only F_PK and F_ID can be managed through workflow.");
					}
				} catch(Exception err) { throw err; }
			}
		}

		public override object this[string fieldName] {
			get {
				switch (fieldName.ToUpper()) {
					case F_PK: // F_PK
						return (object)m_object[0].F_PK;
					case "F_TYPEFLAG": // F_TypeFlag
						return (object)m_object[0].F_TypeFlag;
					case "F_FUNCTION": // F_Function
						return (object)m_object[0].F_Function;
					case "F_SORTORDER": // F_SortOrder
						return (object)m_object[0].F_SortOrder;
					case "F_SYSDATA": // F_SysData
						return (object)m_object[0].F_SysData;
					case "F_DELETED": // F_Deleted
						return (object)m_object[0].F_Deleted;
					case "V_F_MARKED": // V_F_Marked
						return (object)m_object[0].V_F_Marked;
					case "F_TIMESTAMP": // F_TimeStamp
						return (object)m_object[0].F_TimeStamp;
					default: throw new Exception("Field name '" + fieldName + "' doesn't exist in OpFunc object.");
				}
			}
			set {
				try {
					switch (fieldName.ToUpper()) {
						case F_PK: // F_PK
							m_object[0].F_PK = (Guid)value;
							break;
						case "F_TYPEFLAG": // F_TypeFlag
							m_object[0].F_TypeFlag = (int)value;
							break;
						case "F_FUNCTION": // F_Function
							m_object[0].F_Function = CoreLib.ToString(value, 50);
							break;
						case "F_SORTORDER": // F_SortOrder
							m_object[0].F_SortOrder = (int?)value;
							break;
						case "F_SYSDATA": // F_SysData
							m_object[0].F_SysData = (decimal?)value;
							break;
						case "F_DELETED": // F_Deleted
							m_object[0].F_Deleted = (DateTime?)value;
							break;
						case "V_F_MARKED": // V_F_Marked
							m_object[0].V_F_Marked = (bool?)value;
							break;
						case "F_TIMESTAMP": // F_TimeStamp
							m_object[0].F_TimeStamp = (DateTime?)value;
							break;
						default: throw new Exception("Field name '" + fieldName + "' doesn't exist in OpFunc object.");
					}
				}
				catch (Exception err) { throw err; }
			}
		}

		#endregion

		#region --- Constructors ---

		public OpFunc()
			: base(true) {
			m_object = null;
			m_object = new OPFUNC[1];
			m_object[0] = new OPFUNC();
			ObjectState = new ObjectState(true, 1);
		}
		/// <summary>
		/// Creates object from OPFUNC instance.
		/// </summary>
		/// <param name="obj">OPFUNC instance.</param>
		public OpFunc(OPFUNC obj)
			: base(false) {
			// allocate space for entity object
			// set EntityKey for data entity only if there is no EntityKey already assigned
			// this must be done because EntityKey by definition doesn't change even if we are executing
			// update operation
			m_object = null;
			m_object = new OPFUNC[1];
			m_object[0] = obj;
			if (obj == null) ObjectState = new ObjectState(true, 0);
			else {
				if (EntityKey == null) CreateEntityKey();
				ObjectState = new ObjectState(true, 1);
			}
		}

		/// <summary>
		/// Creates object from OPFUNC instance array.
		/// </summary>
		/// <param name="obj">OPFUNC instance array.</param>
		public OpFunc(OPFUNC[] obj)
			: base(false) {
			m_object = null;
			m_object = obj;
			if (obj == null) ObjectState = new ObjectState(true, 0);
			else ObjectState = new ObjectState(true, obj.Length);
		}

		/// <summary>
		/// Creates object from error created on some other object.
		/// </summary>
		/// <param name="err">Exception instance.</param>
		public OpFunc(Exception err)
			: base(false) {
			m_object = null;
			m_object = new OPFUNC[1];
			m_object[0] = null;
			ObjectState = new ObjectState(err);
		}
		#endregion
		#region --- Static ---

		/// <summary>
		/// Rad OPFUNC collection.
		/// </summary>
		/// <param name="ent">Data context.</param>
		/// <param name="criteria">Select by criteria.</param>
		/// <param name="orderBy">Sort order.</param>
		/// <param name="skip">skip N items</param>
		/// <param name="take">page lenght</param>
		/// <returns>OPFUNC collection.</returns>
		public static OPFUNC[] OPFUNCS(WCMETAEntities ent, string criteria, string orderBy,
														int skip, int take) {
			if (string.IsNullOrEmpty(orderBy) && (skip > 0 || take > 0))
				orderBy = SortOrderBy.FunctionTypeFlag;
			string eql = "";
			if (take < 0) { // page up
				if (skip == take) skip = take = 0; else take *= -1;
				eql += " select t0.* from opFunc as t0 ";
				if (!string.IsNullOrEmpty(criteria)) eql += " where (" + criteria + ") ";
				
			}
			else {
				eql += " select * from opFunc as t0 ";
				if (!string.IsNullOrEmpty(criteria)) eql += " where (" + criteria + ")\n";
				eql += "\n";
			}
			if (!string.IsNullOrEmpty(orderBy)) eql += " order by " + orderBy;
			ObjectQuery<OPFUNC> obj = new ObjectQuery<OPFUNC>(eql, ent, MergeOption);
			if (skip >= 0 && take > 0) return obj.Skip(skip).Take(take).ToArray();
			else if (skip > 0) return obj.Skip(skip).ToArray();
			else return obj.ToArray();
		}

		/// <summary>
		/// Find OPFUNC on the basis of its primary key.
		/// </summary>
		/// <param name="ent">Data context.</param>
		/// <param name="pk">Primary key ID.</param>
		/// <returns>Found OPFUNC.</returns>
		public static OPFUNC FindByPK(WCMETAEntities ent, Guid pk) {
			Object obj = null;
			if (ent.TryGetObjectByKey(new EntityKey("WCMETAEntities.OPFUNC", "F_PK", pk), out obj)) return (OPFUNC)obj;
			else return null;
		}

		/// <summary>
		/// Gets MAX value for sort field.
		/// </summary>
		/// <param name="ent">Data context.</param>
		/// <returns>Maximum value for sort field.</returns>
		public static int MaxSortOrder(WCMETAEntities ent) {
			var last = ent.OPFUNC.Top("1");
			if (last.Count() == 0) {
				return ent.OPFUNC.Count();
			}
			return ent.OPFUNC.Select(r => r.F_SortOrder).Max().GetValueOrDefault();
		}
    
		/// <summary>
		/// Select count from OPFUNC collection.
		/// </summary>
		/// <param name="ent">Data context.</param>
		/// <param name="criteria">Select by criteria.</param>
		/// <returns>Number of records of OPFUNC collection.</returns>
		public static int Count(WCMETAEntities ent, string criteria) {
			string eql = " select count(*) from opFunc as t0 ";
			if (!string.IsNullOrEmpty(criteria)) eql += " where (" + criteria + ")\n";
			eql += "\n";
			ObjectQuery<int> count = new ObjectQuery<int>(eql, ent, MergeOption.NoTracking);
			return count.ToArray()[0];
		}

		/// <summary>
		/// Creates object from OPFUNC instance.
		/// </summary>
		/// <param name="obj">OPFUNC instance.</param>
		public static OpFunc Cast(OPFUNC obj) {
			return new OpFunc(obj);
		}

		#endregion

		#region --- Overrided members of parent class ---

		/// <summary>
		/// Overrides the ToString method to return the name of object.
		/// </summary>
		/// <returns>Name of object.</returns>
		public override string ToString() {
			return Name;
		}

		/// <summary>
		/// Gets object type.
		/// </summary>
		/// <returns></returns>
		public new Type GetType() {
			return typeof(OpFunc);
		}

		/// <summary>
		/// Gets properties (fields).
		/// </summary>
		/// <returns>OPFUNC fields enumeration.</returns>
		public override System.Reflection.PropertyInfo[] GetFieldProperties() {
			var properties = 
				from r in typeof(OPFUNC).GetProperties()
				where r.Name.StartsWith("F_")
				select r;
			return properties.ToArray();
		}
		#endregion

		#region --- Private members ---

		private void CreateEntityKey() {
			EntityKey = new EntityKey
			{
				EntityContainerName = typeof(WCMETAEntities).Name.ToString(),
				EntitySetName = typeof(OPFUNC).Name,
				EntityKeyValues =
					   new[] {new EntityKeyMember("F_PK",PrimaryKey) }
			};
		}

		#endregion

		#region --- Overridables ---
		internal override int MaxSortOrder(ObjectContext ent) {
			return MaxSortOrder((WCMETAEntities)(object)ent);
		}
		#endregion

		#region --- OPFUNC SortOrder enumeration ---

		/// <summary>
		/// Static class that enumerates and documents predefined override default
		/// sort order values.
		/// </summary>
		public static class SortOrderBy {
			/// <summary>
			/// Default OPFUNC select sort order.
			/// </summary>
			public const string Default = "T0.F_SortOrder";

			/// <summary>
			/// Sort order based on type flag and function fields.
			/// </summary>
			public const string TypeFlagFunction = "T0.F_TypeFlag, T0.F_Function";
			public const string FunctionTypeFlag = "T0.F_Function, T0.F_TypeFlag";
		}

		#endregion
	} // end of OPFUNC class
} // end of namespace
