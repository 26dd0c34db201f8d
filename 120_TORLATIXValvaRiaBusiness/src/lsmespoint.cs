/*
 * Wraps measuring-point records (LSMP entities) in a BaseObjects-derived object that keeps them in
 * an array. Single-record members work on slot 0, and DataSet exposes the whole array. Fields can
 * be read and written by property, by number or by name. Static helpers build Entity SQL from the
 * query constants to page, count and key-look-up rows. The two Find methods search the context's
 * tracked entries before they query the database. Constructors either create a new record with a
 * fresh Guid key and build its EntityKey, or wrap records that are already loaded.
 */
using System;
using System.Data;
using System.Data.Entity.Core.Objects;
using TORLATIX.ValvaRia.Data.EF;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

using System.Data.Entity;
using System.Data.Entity.Core;
namespace TORLATIX.ValvaRia.Business
{
	#region LsMesPoint

	[DataContract]
	[Serializable()]
	[System.ComponentModel.DefaultProperty("Name")]
	public sealed class LsMesPoint : BaseObjects
	{
		#region Fields

		public const string OBJECT_NAME = "LsMesPoint";
		public const string TABLE_NAME = "LSMP";
		/// <summary>The Entity SQL pieces the static reads are put together from (the measuring points, alias T0).</summary>
		private const string OBJECTQUERY = "SELECT VALUE T0 FROM WCUSEREntities.LSMP AS T0";
		/// <summary>
		/// Same text as OBJECTQUERY, so the negative-take branch of LSMPS builds the same query as
		/// the normal branch, apart from a trailing space.
		/// </summary>
		private const string OBJECTQUERYTOP = OBJECTQUERY;
		private const string OBJECTQUERYWHERE = " WHERE ";
		private const string OBJECTQUERYORDER = " ORDER BY ";
		/// <summary>
		/// Yields one integer row, which Count reads as element [0].
		/// </summary>
		private const string OBJECTQUERYCOUNT = "SELECT VALUE COUNT(0) FROM WCUSEREntities.LSMP AS T0";
		/// <summary>
		/// These names match LSMP property names; MP_PK is also the key member name that FindByPK
		/// and CreateEntityKey use.
		/// </summary>
		public const string MP_PK = "MP_PK";
		public const string MP_MEASUREMENT_FK = "MP_Measurement_FK";
		public const string MP_KEY = "MP_Key";
		public const string MP_STATE = "MP_State";
		public const string MP_X_VALUE = "MP_X_Value";
		public const string MP_X_VALUESMOOTHED = "MP_X_ValueSmoothed";
		public const string MP_Y_VALUE = "MP_Y_Value";
		public const string MP_Y_VALUESMOOTHED = "MP_Y_ValueSmoothed";
		public const string MP_Z_VALUE = "MP_Z_Value";
		public const string MP_Z_VALUESMOOTHED = "MP_Z_ValueSmoothed";
		public const string MP_ADDEDVALUE = "MP_AddedValue";
		public const string MP_GELCOUNTER = "MP_GelCounter";
		public const string MP_SORTORDER = "MP_SortOrder";
		public const string MP_SYSDATA = "MP_SysData";
		public const string MP_DELETED = "MP_Deleted";
		public const string MP_TIMESTAMP = "MP_TimeStamp";

		/// <summary>
		/// Holds the wrapped records; a null array or a null slot 0 makes most accessors fall back
		/// to defaults through their catch blocks.
		/// </summary>
		private LSMP[] m_object;
		#endregion Fields

		#region Constructors

		/// <summary>
		/// Creates a new, unsaved point identified by its sort-order number and optional state.
		/// </summary>
		public LsMesPoint(int number, int? state = null) : base(true)
		{
			m_object = null;
			m_object = new LSMP[1];
			m_object[0] = new LSMP();
			m_object[0].MP_PK = Guid.NewGuid();
			m_object[0].MP_SortOrder = number;
			m_object[0].MP_State = state;
			// CreateEntityKey reads PrimaryKey, which reads MP_PK, so the Guid must be assigned
			// first or the key would carry Guid.Empty.
			CreateEntityKey();

			// The second argument follows the number of wrapped records, as in the array
			// constructor, where it is obj.Length.
			this.ObjectState = new ObjectState(true, 1);
			m_control = 1;
		}

		/// <summary>
		/// Unlike the numbered constructor, this one leaves MP_SortOrder null and does not set
		/// m_control. A call with no arguments binds to the parameterless constructor, not to this
		/// one.
		/// </summary>
		public LsMesPoint(decimal? x = null, decimal? y = null, decimal? z = null, int? state = null) : base(true)
        {
			m_object = null;
			m_object = new LSMP[1];
			m_object[0] = new LSMP();
			m_object[0].MP_PK = Guid.NewGuid();
            m_object[0].MP_X_Value = x;
            m_object[0].MP_Y_Value = y;
            m_object[0].MP_Z_Value = z;
            m_object[0].MP_State = state;
            CreateEntityKey();

			ObjectState = new ObjectState(true, 1);
		}
		#endregion Constructors

		#region Methods

		/// <summary>
		/// Looks in the context's tracked entries first, so added or modified points that are not
		/// yet saved are found. A null state matches any state; for example, measurement M, number
		/// 3 and state null return the first tracked point with FK M and sort order 3, whatever its
		/// state.
		/// </summary>
		public static LSMP FindByMeasurementAndNumberAndOrState(WCUSEREntities ent, Guid measurement, int number, int? state)
		{
			foreach (var o in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(LSMP))))
			{
				LSMP obj = (LSMP)o.Entity;
				if (obj.MP_Measurement_FK == measurement && obj.MP_SortOrder == number &&
					(state == null || state == obj.MP_State)
					)
				{
					// A match marked Deleted yields null instead of falling through to the
					// database, where the row would still exist until the changes are saved.
					if (o.State == EntityState.Deleted) return null;
					return obj;
				}
			}
			// Reached only when no tracked entry matched.
			return ent.LSMP.FirstOrDefault(r => r.MP_Measurement_FK == measurement && r.MP_SortOrder == number && (state == null || state == r.MP_State));	//check db
		}


		/// <summary>
		/// In the tracked scan, nullable decimal equality treats null == null as true and compares
		/// numerically, so x = 1.0m matches a stored 1.00m, and a null x matches a point with a
		/// null X value.
		/// </summary>
		public static LSMP FindByMeasurementAndPoint(WCUSEREntities ent, Guid measurement, decimal? x, decimal? y, decimal? z)
		{
			foreach (var o in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(LSMP))))
			{
				LSMP obj = (LSMP)o.Entity;
				if (obj.MP_Measurement_FK == measurement && obj.MP_X_Value == x && obj.MP_Y_Value == y && obj.MP_Z_Value == z)
				{
					if (o.State == EntityState.Deleted) return null;
					return obj;
				}
			}
			return ent.LSMP.FirstOrDefault(r => r.MP_Measurement_FK == measurement && r.MP_X_Value == x && r.MP_Y_Value == y && r.MP_Z_Value == z);	//check db
		}


		/// <summary>
		/// Bit 2 of options chooses a plain delete, and any other value goes to the undo-aware
		/// delete; for example, options 3 calls Delete and options 1 calls DeleteUndo. In both
		/// cases options is passed on unchanged.
		/// </summary>
		public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
		{
			if ((options & 1) > 0)
			{
			}
			if ((options & 2) > 0) return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options);
			return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options);
		}
		#endregion Methods

		#region Properties

		/// <summary>
		/// Reports the entity type name, which ToString and NameGuid also use; assignments are
		/// ignored.
		/// </summary>
		[DataMember]
		public override string Name
		{
			get
			{
				return typeof(LSMP).Name;
			}
			set { }
		}

		[DataMember]
		public override Guid? NameGuid
		{
			get
			{
				// Looks for a field on WCUSERGuid named after Name; because the lookup uses no
				// binding flags, only a public field is found.
				var fi = typeof(TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES.WCUSERGuid).GetField(this.Name);
				// For a static field the argument to GetValue is ignored; new Guid throws if the
				// field's text is not a valid Guid.
				if (fi != null) return new Guid(fi.GetValue(typeof(TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES.WCUSERGuid)).ToString());
				return null;
			}
			set { }
		}

		[DataMember]
		[System.ComponentModel.Browsable(false)]
		public override EntityKey EntityKey
		{
			// Any failure, such as a null array or a null slot 0, falls back to the base key.
			get
			{
				try
				{
					return m_object[0].EntityKey;
				}
				catch { }
				return base.EntityKey;
			}
			// When there is no record, the exception is swallowed and the key is not stored
			// anywhere.
			set
			{
				try
				{
					m_object[0].EntityKey = value;
				}
				catch { }

			}
		}

		/// <summary>
		/// The state is always read from the record itself, so the setter is a no-op.
		/// </summary>
		[DataMember]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.ReadOnly(true)]
		public override EntityState EntityState
		{
			get
			{
				try
				{
					return m_object[0].EntityState;
				}
				catch { }
				return base.EntityState;
			}
			set { }
		}

		[System.ComponentModel.Browsable(false)]
		public override object[] Object
		{
			// Returns the array itself, so changes a caller makes through it affect this object.
			get { return m_object; }
			set { }
		}

		[DataMember]
		public LSMP Data
		{
			// Returns null when the array is null or slot 0 is empty; an empty array throws on
			// indexing, which is caught, and null is returned.
			get
			{
				try
				{
					if (m_object != null) return m_object[0];
				}
				catch { }
				return null;
			}
			set
			{
				try
				{
					if (m_object != null) m_object[0] = value;
				}
				catch { }
			}
		}

		[DataMember]
		public LSMP[] DataSet
		{
			get { return m_object; }
			// Replaces the whole array without updating ObjectState's record count.
			set { m_object = value; }
		}

		[DataMember]
		public override Guid PrimaryKey
		{
			get
			{
				try
				{
					return m_object[0].MP_PK;
				}
				catch { }
				return Guid.Empty;
			}
			// Changing the key also rebuilds the EntityKey so that the two stay in step.
			set
			{
				try
				{
					m_object[0].MP_PK = value;
					CreateEntityKey();
				}
				catch { }
			}
		}

		[DataMember]
		public override int SortOrder
		{
			get
			{
				try
				{
					// A null MP_SortOrder makes .Value throw InvalidOperationException, which is
					// caught, so 0 is returned.
					return m_object[0].MP_SortOrder.Value;
				}
				catch (Exception)
				{
					return 0;
				}
			}
			// Not guarded: with no record this throws.
			set
			{
				m_object[0].MP_SortOrder = value;
			}
		}	

		[DataMember]
		public override decimal? SysData
		{
			// Always returns null, and writes are ignored; MP_SysData is reachable only through
			// the indexers.
			get
			{
				try
				{
				}
				catch (Exception)
				{
				}
				return null;
			}
			set
			{
			}
		}

		[DataMember]
		public override DateTime? Deleted
		{
			get
			{
				try
				{
					return m_object[0].MP_Deleted;
				}
				catch { }
				return null;
			}
			set
			{
				try
				{
					m_object[0].MP_Deleted = value;
				}
				catch { }
			}
		}

		[DataMember]
		public override bool Found
		{
			// True only when a record is present and the base reports it as not insertable; the
			// value written by the setter is not used here.
			get { return Data != null && !Insertable; }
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
					return m_object[0].MP_TimeStamp;
				}
				catch { }
				return null;
			}
			set
			{
				try
				{
					m_object[0].MP_TimeStamp = value;
				}
				catch { }
			}
		}
		#endregion Properties

		#region Indexer

		/// <summary>
		/// Numbers 1 to 16 follow the order of the field-name constants. The getter has no catch,
		/// so a missing record throws.
		/// </summary>
		public override object this[int fieldNo]
		{
			get
			{
				switch (fieldNo)
					{
						case 1: return m_object[0].MP_PK;
						case 2: return m_object[0].MP_Measurement_FK;
						case 3: return m_object[0].MP_Key;
						case 4: return m_object[0].MP_State;
						case 5: return m_object[0].MP_X_Value;
						case 6: return m_object[0].MP_X_ValueSmoothed;
						case 7: return m_object[0].MP_Y_Value;
						case 8: return m_object[0].MP_Y_ValueSmoothed;
						case 9: return m_object[0].MP_Z_Value;
						case 10: return m_object[0].MP_Z_ValueSmoothed;
						case 11: return m_object[0].MP_AddedValue;
						case 12: return m_object[0].MP_GelCounter;
						case 13: return m_object[0].MP_SortOrder;
						case 14: return m_object[0].MP_SysData;
						case 15: return m_object[0].MP_Deleted;
						case 16: return m_object[0].MP_TimeStamp;
						default: throw new Exception("Wrong field-No.: " + fieldNo.ToString() + " in this Object");
				    }	
			}
			// Casts unbox, so the boxed type must match exactly: this[5] = 1m works, while this[5]
			// = 1 (a boxed int) throws InvalidCastException.
			set
			{
				try
				{
					switch (fieldNo)
					{
						case 1: m_object[0].MP_PK = (Guid)value; break;
						case 2: m_object[0].MP_Measurement_FK = (Guid)value; break;
						case 3: m_object[0].MP_Key = ValvaRiaBusiness.CoreLib.ToString(value, 100); break;
						case 4: m_object[0].MP_State = (int?)value; break;
						case 5: m_object[0].MP_X_Value = (decimal?)value; break;
						case 6: m_object[0].MP_X_ValueSmoothed = (decimal?)value; break;
						case 7: m_object[0].MP_Y_Value = (decimal?)value; break;
						case 8: m_object[0].MP_Y_ValueSmoothed = (decimal?)value; break;
						case 9: m_object[0].MP_Z_Value = (decimal?)value; break;
						case 10: m_object[0].MP_Z_ValueSmoothed = (decimal?)value; break;
						case 11: m_object[0].MP_AddedValue = (decimal?)value; break;
						case 12: m_object[0].MP_GelCounter = (decimal?)value; break;
						case 13: m_object[0].MP_SortOrder = (int?)value; break;
						case 14: m_object[0].MP_SysData = (decimal?)value; break;
						case 15: m_object[0].MP_Deleted = (DateTime?)value; break;
						case 16: m_object[0].MP_TimeStamp = (DateTime?)value; break;
						default: throw new Exception("Wrong field-No.: " + fieldNo.ToString() + " in this Object");
				    }	
				}
				catch (Exception exc) { throw exc; }
			}
		}

		public override object this[string fieldName]
		{
			get
			{
				// Matching ignores case through ToUpper, so "mp_key" finds MP_Key; a null name
				// throws NullReferenceException.
				switch(fieldName.ToUpper())
				{
				    case "MP_PK": return m_object[0].MP_PK; 
				    case "MP_MEASUREMENT_FK": return m_object[0].MP_Measurement_FK; 
				    case "MP_KEY": return m_object[0].MP_Key; 
				    case "MP_STATE": return m_object[0].MP_State; 
				    case "MP_X_VALUE": return m_object[0].MP_X_Value; 
				    case "MP_X_VALUESMOOTHED": return m_object[0].MP_X_ValueSmoothed; 
				    case "MP_Y_VALUE": return m_object[0].MP_Y_Value; 
				    case "MP_Y_VALUESMOOTHED": return m_object[0].MP_Y_ValueSmoothed; 
				    case "MP_Z_VALUE": return m_object[0].MP_Z_Value; 
				    case "MP_Z_VALUESMOOTHED": return m_object[0].MP_Z_ValueSmoothed; 
				    case "MP_ADDEDVALUE": return m_object[0].MP_AddedValue; 
				    case "MP_GELCOUNTER": return m_object[0].MP_GelCounter; 
				    case "MP_SORTORDER": return m_object[0].MP_SortOrder; 
				    case "MP_SYSDATA": return m_object[0].MP_SysData; 
				    case "MP_DELETED": return m_object[0].MP_Deleted; 
				    case "MP_TIMESTAMP": return m_object[0].MP_TimeStamp; 
				}
				throw new Exception("field-Name: " + fieldName.ToString() + " not found in this Object");
			}
			set
			{
				try
				{
					switch(fieldName.ToUpper())
					{
						case "MP_PK": m_object[0].MP_PK = (Guid)value; break;
						case "MP_MEASUREMENT_FK": m_object[0].MP_Measurement_FK = (Guid)value; break;
						// The setter also accepts the aliases MP_KEY1, MP_STATE2 and
						// MP_TIMESTAMP2, which the getter rejects.
						case "MP_KEY":
						case "MP_KEY1": m_object[0].MP_Key = ValvaRiaBusiness.CoreLib.ToString(value, 100); break;
						case "MP_STATE":
						case "MP_STATE2": m_object[0].MP_State = (int?)value; break;
						case "MP_X_VALUE": m_object[0].MP_X_Value = (decimal?)value; break;
						case "MP_X_VALUESMOOTHED": m_object[0].MP_X_ValueSmoothed = (decimal?)value; break;
						case "MP_Y_VALUE": m_object[0].MP_Y_Value = (decimal?)value; break;
						case "MP_Y_VALUESMOOTHED": m_object[0].MP_Y_ValueSmoothed = (decimal?)value; break;
						case "MP_Z_VALUE": m_object[0].MP_Z_Value = (decimal?)value; break;
						case "MP_Z_VALUESMOOTHED": m_object[0].MP_Z_ValueSmoothed = (decimal?)value; break;
						case "MP_ADDEDVALUE": m_object[0].MP_AddedValue = (decimal?)value; break;
						case "MP_GELCOUNTER": m_object[0].MP_GelCounter = (decimal?)value; break;
						case "MP_SORTORDER": m_object[0].MP_SortOrder = (int?)value; break;
						case "MP_SYSDATA": m_object[0].MP_SysData = (decimal?)value; break;
						case "MP_DELETED": m_object[0].MP_Deleted = (DateTime?)value; break;
						case "MP_TIMESTAMP":
						case "MP_TIMESTAMP2": m_object[0].MP_TimeStamp = (DateTime?)value; break;
						default: throw new Exception("field-Name: " + fieldName.ToString() + " not found in this Object");
					} 
				}
				catch (Exception exc) { throw exc; }
			}
		}
		#endregion Indexer

		#region Constructors

		/// <summary>
		/// Leaves MP_PK at Guid.Empty and builds no EntityKey; setting PrimaryKey later creates
		/// both.
		/// </summary>
		public LsMesPoint()
			: base(true)
		{
			m_object = null;
			m_object = new LSMP[1];
			m_object[0] = new LSMP();

			this.ObjectState = new ObjectState(true, 1);
		}

		/// <summary>
		/// A null record still gives a one-slot array holding null, with a record count of 0.
		/// </summary>
		public LsMesPoint(LSMP obj)
			: base(false)
		{
			m_object = null;
			m_object = new LSMP[1];
			m_object[0] = obj;
			if (obj == null) ObjectState = new ObjectState(true, 0);
			else
			{
				// A record without a key gets one built from its own MP_PK.
				if (this.EntityKey == null) CreateEntityKey();
				ObjectState = new ObjectState(true, 1);
			}
		}

		/// <summary>
		/// The array is stored as given; with a null array the count is 0 and the single-record
		/// accessors return defaults.
		/// </summary>
		public LsMesPoint(LSMP[] obj)
			: base(false)
		{
			m_object = null;
			m_object = obj;
			if (obj == null) ObjectState = new ObjectState(true, 0);
			else ObjectState = new ObjectState(true, obj.Length);
		}

		/// <summary>
		/// Keeps the error in ObjectState and leaves slot 0 null, so Data returns null and Found is
		/// false.
		/// </summary>
		public LsMesPoint(Exception err)
			: base(false)
		{
			m_object = null;
			m_object = new LSMP[1];
			m_object[0] = null;
			ObjectState = new ObjectState(err);
		}
		#endregion Constructors

		#region static methods

		/// <summary>
		/// The criteria and orderBy strings are inserted into the Entity SQL as written, so they
		/// must refer to the alias T0.
		/// </summary>
		public static LSMP[] LSMPS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
		{
			// When paging is requested without an order, the query is sorted by the primary key
			// field.
			if (string.IsNullOrEmpty(orderBy) && (skip > 0 || take > 0)) orderBy = BaseObjects.PrimaryKeyField(typeof(LsMesPoint));	//Order-field is needed for skip- an take-operator!...
			string s = "";
			if (take < 0)
			{
				// A negative take is made positive, except when skip equals take: skip 0 with take
				// -5 returns the first 5 rows, while skip -5 with take -5 resets both to 0 and
				// returns all rows.
				if (skip == take)
				{
					skip = take = 0;
				}
				else take = take * -1;
				s = s + OBJECTQUERYTOP;
				if (!string.IsNullOrEmpty(criteria)) s = s + OBJECTQUERYWHERE + criteria + " ";
			}
			else
			{
				s += OBJECTQUERY;
				if (!string.IsNullOrEmpty(criteria)) s = s + OBJECTQUERYWHERE + criteria + " ";
				s += " ";
			}
			if (!string.IsNullOrEmpty(orderBy)) s = s + OBJECTQUERYORDER + orderBy;
			ObjectQuery<LSMP> tables = new ObjectQuery<LSMP>(s, ent, MergeOption);
			// A negative skip with a positive take matches neither paging branch, so skip -1 with
			// take 10 returns every row.
			if (skip >= 0 && take > 0) return tables.Skip(skip).Take(take).ToArray();
			else if (skip > 0) return tables.Skip(skip).ToArray();
			return tables.ToArray();
		}

		public static LSMP FindByPK(WCUSEREntities ent, Guid pk)
		{
			object obj = null;
			// TryGetObjectByKey returns an object already tracked by the context or loads it from
			// the store; when no row exists, FindByPK returns null.
			if (ent.TryGetObjectByKey(new EntityKey(typeof(WCUSEREntities).Name + "." + TABLE_NAME, MP_PK, pk), out obj))
			{
				return (LSMP)obj;
			}
			return null;
		}

		public static int MaxSortOrder(WCUSEREntities ent)
		{
			// An empty table makes Count() return 0 on the next line.
			if (new ObjectQuery<LSMP>(OBJECTQUERY, ent, MergeOption.NoTracking).Top("1").Count() == 0)
			{
				return ent.LSMP.Count();	//es gab noch keine Eintrge mit SortOrders
			}
			// If the sort orders are 1, 4 and 7, the result is 7; if every sort order is null,
			// GetValueOrDefault gives 0.
			return ent.LSMP.Max(r => r.MP_SortOrder).GetValueOrDefault();
		}

		public static int Count(WCUSEREntities ent, string criteria)
		{
			string s = OBJECTQUERYCOUNT;
			if (!string.IsNullOrEmpty(criteria)) s = s + OBJECTQUERYWHERE + criteria + " ";
			s = s + " ";
			// NoTracking is used because only a scalar count is read.
			ObjectQuery<int> tables = new ObjectQuery<int>(s, ent, MergeOption.NoTracking);
			return tables.ToArray()[0];
		}

		/// <summary>
		/// Equivalent to the single-record constructor, including the null handling.
		/// </summary>
		public static LsMesPoint Cast(LSMP obj)
		{
			return new LsMesPoint(obj);
		}
		#endregion static methods

		#region Functions

		public override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// The class is sealed, so this returns the same type that object.GetType would; the hiding
		/// member is used only when the static type is LsMesPoint.
		/// </summary>
		public new System.Type GetType()
		{
			return typeof(LsMesPoint);
		}

		public override PropertyInfo[] GetFieldProperties()
		{
			// Keeps only the mapped MP_ columns and drops members such as EntityKey and
			// EntityState. Reflection does not guarantee the order of the properties.
			return typeof(LSMP).GetProperties().Where(r => r.Name.StartsWith("MP_")).ToArray();
		}

		private void CreateEntityKey()
		{
			EntityKey entityKey = new EntityKey();
			entityKey.EntityContainerName = typeof(WCUSEREntities).Name.ToString();
			entityKey.EntitySetName = typeof(LSMP).Name;
			// Uses PrimaryKey, which is Guid.Empty when there is no record or the key is unset.
			entityKey.EntityKeyValues = new EntityKeyMember[] { new EntityKeyMember("MP_PK", PrimaryKey) };
			// Goes through the EntityKey setter, which stores the key on slot 0 and silently drops
			// it when there is no record.
			EntityKey = entityKey;
		}

		internal override int MaxSortOrder(ObjectContext ent)
		{
			// The cast throws InvalidCastException if the context is not a WCUSEREntities.
			return MaxSortOrder((WCUSEREntities)ent);
		}
		#endregion Functions
	}
	#endregion LsMesPoint
}
