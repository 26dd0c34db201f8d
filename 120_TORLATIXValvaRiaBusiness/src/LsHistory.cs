/*
 * Wraps one or more LSHIST entity records in a BaseObjects business object, keeping them in an
 * array whose element 0 is the record that nearly all properties and indexers read and write. Most
 * property accessors go to element 0 inside try/catch, so an object with no record returns empty
 * values instead of throwing. The static members work against a WCUSEREntities context. The Find
 * methods look through the context's tracked entries before querying the store. LSHISTS and Count
 * build Entity SQL text with caller-supplied criteria. The constructors set the record array first
 * and then the ObjectState, whose count follows the number of wrapped records.
 */
using System;
using System.Linq;
using System.Data.Entity.Core.Objects;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using static TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization.Formatters;

using System.Data.Entity;
using System.Data.Entity.Core;
namespace TORLATIX.ValvaRia.Business
{
	#region Object: LsHistory
		
	/// <summary>
	/// The LsHistory class encapsulates all data logic necessary to add, delete, or manage
	/// LSHIST objects in the WCUSEREntities Entity Data Model.
	/// </summary>
	[DefaultProperty("Name")]
	[Serializable]
	[DataContractAttribute]
	public sealed class LsHistory : BaseObjects
	{
		#region constants

		public const string OBJECT_NAME = "LsHistory";
		public const string TABLE_NAME = "LSHIST";

		/// <summary>
		/// Each constant equals the exact property name on LSHIST, which lets the string indexer
		/// switch on them after CanonicalFieldName has normalised the casing.
		/// </summary>
		public const string H_PK = "H_PK";
		public const string H_LATERALSECTION_FK = "H_LateralSection_FK";
		public const string H_TYPE = "H_Type";
		public const string H_SHORTTEXT = "H_ShortText";
		public const string H_STATUS = "H_Status";
		public const string H_ENTERINGDATE = "H_EnteringDate";
		public const string H_PERSONENTERING = "H_PersonEntering";
		public const string H_CONCERNING = "H_Concerning";
		public const string H_RESPONSIBLE = "H_Responsible";
		public const string H_CONTACT_REF = "H_Contact_REF";
		public const string H_MEMO = "H_Memo";
		public const string H_VALIDTHROUGH = "H_ValidThrough";
		public const string H_SORTORDER = "H_SortOrder";
		public const string H_SYSDATA = "H_SysData";
		public const string H_DELETED = "H_Deleted";
		public const string H_TIMESTAMP = "H_TimeStamp";


		#endregion

		#region enumerations

		#endregion

		#region class members

		/// <summary>
		/// Backing array for the wrapped records. Element 0 is the current record, and DataSet
		/// exposes or replaces the whole array. It is null when the array constructor gets null.
		/// </summary>
		private LSHIST [] m_object = null;

		#endregion

		#region construction/destruction

		/// <summary>
		/// Creates a single new record with a freshly generated GUID primary key and the given
		/// short text, type and status; "UKN" is the default for type and status.
		/// </summary>
		public LsHistory(
			string shortText = "New History",
			string type = "UKN",
			string status = "UKN",
			DateTime? enteringDate = null
			)
			: base(true)
		{
			m_object = null;
			m_object = new LSHIST[1];
			m_object[0] = new LSHIST();
			m_object[0].H_PK = Guid.NewGuid();
			m_object[0].H_ShortText = shortText;
			m_object[0].H_Type = type;
			m_object[0].H_Status = status;
			
			// A null entering date becomes DateTime.Today, which is midnight with no time part.
			// The Find methods compare dates exactly, so a later lookup must pass that same
			// midnight value.
			if (!enteringDate.HasValue)
				m_object[0].H_EnteringDate = DateTime.Today;
			else
				m_object[0].H_EnteringDate = enteringDate;

			// Must run after H_PK is assigned, because the key is built from PrimaryKey, which
			// reads m_object[0].H_PK.
			CreateEntityKey();
			// The second argument is the record count: 1 here, 0 for a null record, obj.Length for
			// an array.
			ObjectState = new ObjectState(true, 1);
		}

		/// <summary>
		/// Looks first at LSHIST entries the context already tracks, so unsaved additions are
		/// found. A tracked match in Deleted state returns null without a store query, because the
		/// row would still exist in the store until changes are saved. Otherwise it returns the
		/// first stored row with the same type (case-insensitive) and the same entering date
		/// (exact, null matching null), with no ordering. An empty or null type returns null at
		/// once.
		/// </summary>
		public static LSHIST FindByTypeAndDate(WCUSEREntities ent, string type, DateTime? enteringDate)
		{
			/* Search for the new objects */
			if (string.IsNullOrEmpty(type))
				return null;
			var newRecords = from r in ent.ObjectStateManager.GetObjectStateEntries(
													EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted)
												  where r.Entity.GetType().Equals(typeof(LSHIST))
												  select r;
			foreach (ObjectStateEntry r in newRecords)
			{
				LSHIST o = (LSHIST)r.Entity;
				// type is known to be non-null here. A record whose H_Type is null does not match,
				// and the first matching tracked entry decides the result.
				if (type.Equals(o.H_Type, StringComparison.OrdinalIgnoreCase) && o.H_EnteringDate == enteringDate)
				{
					if (r.State == EntityState.Deleted)
						return null;
					else
						return o;
				}
				
			}
			
			/* Search in the DB */
			return
				(from p in ent.LSHIST
				 where p.H_Type.Equals(type, StringComparison.OrdinalIgnoreCase) 
				 && p.H_EnteringDate == enteringDate
				 select p).FirstOrDefault();
		}

		/// <summary>
		/// Same two-stage lookup as FindByTypeAndDate, also requiring H_LateralSection_FK to equal
		/// the given section GUID, both in the tracked entries and in the store query.
		/// </summary>
		public static LSHIST FindByLateralAndTypeAndDate(WCUSEREntities ent, Guid section, string type, DateTime? enteringDate)
		{

			/* Search for the new objects */
			if (string.IsNullOrEmpty(type))
				return null;
			var newRecords = from r in ent.ObjectStateManager.GetObjectStateEntries(
													EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted)
							 where r.Entity.GetType().Equals(typeof(LSHIST))
							 select r;
			foreach (ObjectStateEntry r in newRecords)
			{
				LSHIST o = (LSHIST)r.Entity;
				if (o.H_LateralSection_FK == section && type.Equals(o.H_Type, StringComparison.OrdinalIgnoreCase) && o.H_EnteringDate == enteringDate)
				{
					if (r.State == EntityState.Deleted)
						return null;
					else
						return o;
				}

			}

			/* Search in the DB */
			return
				(from p in ent.LSHIST
				 where p.H_LateralSection_FK == section
				 && p.H_Type.Equals(type, StringComparison.OrdinalIgnoreCase)
				 && p.H_EnteringDate == enteringDate
				 select p).FirstOrDefault();
		}

		/// <summary>
		/// Delete in DB
		/// </summary>
		public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
		{
			/* Check other object references */
			if ((options & (int)DeleteOptions.CheckReferences) > 0)
			{
			}

			// Passes every argument unchanged to DeleteUndo and returns its ObjectState.
			return DeleteUndo(ent, obj, undoPoint, user, workstation, options);
		}

		#endregion

		#region properties
		[DataMember]
		public override string Name
		{
			get
			{
				// The setter discards the value, so the name reads "LSHIST" whatever is assigned.
				return typeof(LSHIST).Name;
			}

			set {}
		}

		[DataMember]
		public override Guid? NameGuid
		{
			get 
			{
				// Looks up, by reflection, a field on WCUSERGuid named after Name and parses its
				// value's text as a Guid. Returns null when no such field exists. The Guid
				// constructor throws FormatException if the text is not a GUID.
				var f = typeof(WCUSERGuid).GetField(Name);
				if (f != null)
					return new Guid(f.GetValue(typeof(WCUSERGuid)).ToString());
				else
					return null;
			}
			set {}
		}

		[DataMember]
		[Browsable(false)]
		public override System.Data.Entity.Core.EntityKey EntityKey
		{
			get
			{
				try
				{
					// Falls back to the base key when the array or element 0 is missing, because
					// the exception is caught.
					return m_object[0].EntityKey;
				}
				catch
				{
					return base.EntityKey;
				}
			}
			set
			{
				try
				{
					// Assignments are dropped without error when there is no record to carry the
					// key.
					m_object[0].EntityKey = value;
				}
				catch
				{ }
			}
		}

		[DataMember]
		[Browsable(false)]
		[ReadOnly(true)]
		public override EntityState EntityState
		{
			get
			{
				try
				{
					// Reports the entity's own tracking state, or the base state when no record is
					// present; the setter ignores values.
					return m_object[0].EntityState;
				}
				catch
				{
					return base.EntityState;
				}
			}
			set {}
		}

		[Browsable(false)]
		public override object [] Object
		{
			get { return m_object; }
			set {} 
		}

		[DataMember]
		public LSHIST Data
		{
			get
			{
				try
				{
					// Returns null for a null array, an empty array (the index exception is
					// caught) or a null element 0.
					if (m_object != null) return        m_object[0];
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
					// Replaces only element 0 and leaves ObjectState unchanged; nothing happens
					// when the array is null or empty.
					if (m_object != null) m_object[0] = value;
				}
				catch
				{
				}
			}
		}

		[DataMember]
		public LSHIST [] DataSet
		{
			get { return m_object; }
			// Swaps the whole array without updating ObjectState or the entity key.
			set { m_object = value; }
		}

		[DataMember]
		public override Guid PrimaryKey
		{
			get
			{
				try
				{
					// Guid.Empty signals that no record is present.
					return m_object[0].H_PK;
				}
				catch
				{
					return Guid.Empty;
				}
			}

			set
			{
				try
				{
					m_object[0].H_PK = value;
					// Rebuilds the entity key so it stays in step with the new primary key value.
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
					// Casting a null H_SortOrder to int throws, and the catch turns that into 0,
					// as it does for a missing record.
					return (int)m_object[0].H_SortOrder;
				}
				catch (Exception)
				{
					return 0;
				}
			}
			set
			{
				// Unlike the getter, this is not guarded and throws when there is no record.
				m_object[0].H_SortOrder = value;
			}
		}

		[DataMember]
		public override decimal? SysData
		{
			get
			{
				try
				{
					var v = m_object[0].H_SysData;
					// .Value throws on a null H_SysData, and the catch returns null; the net
					// result is the stored value or null.
					return v.Value;
				}
				catch (Exception)
				{
					decimal? v = null;
					return v;
				}
			}
			set
			{
				// Not guarded and throws when there is no record.
				m_object[0].H_SysData = value;
			}
		}

		[DataMember]
		public override DateTime? Deleted
		{
			get
			{
				try
				{
					return m_object[0].H_Deleted;
				}
				catch
				{
					DateTime? x = null;
					return x;
				}
			}

			set
			{
				try
				{
					m_object[0].H_Deleted = value;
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
				// True only when a record exists and the base Insertable flag is false. The setter
				// writes base.Found, but this getter does not read it.
				return this.Data != null && Insertable == false;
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
					return m_object[0].H_TimeStamp;
				}
				catch
				{
					DateTime? x = null;
					return x;
				}
			}

			set
			{
				try
				{
					m_object[0].H_TimeStamp = value;
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Fields access
		/// </summary>
		public override object this[int fieldNo]
		{
			get 
			{
				// Field numbers 1 to 16 follow the order of the name constants. Any other number
				// throws. A missing record raises an index or null-reference exception.
				switch (fieldNo)
				{
					case 1: return m_object[0].H_PK;
					case 2: return m_object[0].H_LateralSection_FK;
					case 3: return m_object[0].H_Type;
					case 4: return m_object[0].H_ShortText;
					case 5: return m_object[0].H_Status;
					case 6: return m_object[0].H_EnteringDate;
					case 7: return m_object[0].H_PersonEntering;
					case 8: return m_object[0].H_Concerning;
					case 9: return m_object[0].H_Responsible;
					case 10: return m_object[0].H_Contact_REF;
					case 11: return m_object[0].H_Memo;
					case 12: return m_object[0].H_ValidThrough;
					case 13: return m_object[0].H_SortOrder;
					case 14: return m_object[0].H_SysData;
					case 15: return m_object[0].H_Deleted;
					case 16: return m_object[0].H_TimeStamp;
					default:
						throw new Exception("field no. n. " + fieldNo + " is not present in the class");
				}
			}

			set 
			{
				try
				{
					switch (fieldNo)
					{
						// The Guid casts throw on null or on a value of another type, and the
						// exception reaches the caller. For example, setting field 2 to a string
						// fails here.
						case 1: m_object[0].H_PK = (Guid)value; break;
						case 2: m_object[0].H_LateralSection_FK = (Guid)value; break;
						// String fields pass through CoreLib.ToString with a per-field length
						// argument: 10 for type and status, 50 for most texts, 2000 for the memo.
						case 3: m_object[0].H_Type = ValvaRiaBusiness.CoreLib.ToString(value, 10); break;
						case 4: m_object[0].H_ShortText = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
						case 5: m_object[0].H_Status = ValvaRiaBusiness.CoreLib.ToString(value, 10); break;
						case 6: m_object[0].H_EnteringDate = (DateTime?)value; break;
						case 7: m_object[0].H_PersonEntering = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
						case 8: m_object[0].H_Concerning = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
						case 9: m_object[0].H_Responsible = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
						case 10: m_object[0].H_Contact_REF = (Guid?)value; break;
						case 11: m_object[0].H_Memo = ValvaRiaBusiness.CoreLib.ToString(value, 2000); break;
						case 12: m_object[0].H_ValidThrough = (DateTime?)value; break;
						case 13: m_object[0].H_SortOrder = (int?)value; break;
						case 14: m_object[0].H_SysData = (decimal?)value; break;
						case 15: m_object[0].H_Deleted = (DateTime?)value; break;
						case 16: m_object[0].H_TimeStamp = (DateTime?)value; break;
						default:
							throw new Exception("field no. n. " + fieldNo + " is not present in the class");
					}
				}
				catch (Exception err) { throw err; }
			}
		}

		public override object this[string fieldName]
		{
			get 
			{
				// CanonicalFieldName turns a case-insensitive match into the exact property name,
				// so "h_type" reaches the H_TYPE case. Unknown names pass through unchanged and
				// fall to the throwing default.
				switch (CanonicalFieldName(fieldName))
				{
					case H_PK: return m_object[0].H_PK;
					case H_LATERALSECTION_FK: return m_object[0].H_LateralSection_FK;
					case H_TYPE: return m_object[0].H_Type;
					case H_SHORTTEXT: return m_object[0].H_ShortText;
					case H_STATUS: return m_object[0].H_Status;
					case H_ENTERINGDATE: return m_object[0].H_EnteringDate;
					case H_PERSONENTERING: return m_object[0].H_PersonEntering;
					case H_CONCERNING: return m_object[0].H_Concerning;
					case H_RESPONSIBLE: return m_object[0].H_Responsible;
					case H_CONTACT_REF: return m_object[0].H_Contact_REF;
					case H_MEMO: return m_object[0].H_Memo;
					case H_VALIDTHROUGH: return m_object[0].H_ValidThrough;
					case H_SORTORDER: return m_object[0].H_SortOrder;
					case H_SYSDATA: return m_object[0].H_SysData;
					case H_DELETED: return m_object[0].H_Deleted;
					case H_TIMESTAMP: return m_object[0].H_TimeStamp;
					default:
						throw new Exception("Field name " + fieldName + " is not present in the class");
				}
			}

			set 
			{
				try
				{
					// Same normalisation and casting rules as the numeric indexer setter.
					switch (CanonicalFieldName(fieldName))
					{
						case H_PK: m_object[0].H_PK = (Guid)value; break;
						case H_LATERALSECTION_FK: m_object[0].H_LateralSection_FK = (Guid)value; break;
						case H_TYPE: m_object[0].H_Type = ValvaRiaBusiness.CoreLib.ToString(value, 10); break;
						case H_SHORTTEXT: m_object[0].H_ShortText = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
						case H_STATUS: m_object[0].H_Status = ValvaRiaBusiness.CoreLib.ToString(value, 10); break;
						case H_ENTERINGDATE: m_object[0].H_EnteringDate = (DateTime?)value; break;
						case H_PERSONENTERING: m_object[0].H_PersonEntering = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
						case H_CONCERNING: m_object[0].H_Concerning = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
						case H_RESPONSIBLE: m_object[0].H_Responsible = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
						case H_CONTACT_REF: m_object[0].H_Contact_REF = (Guid?)value; break;
						case H_MEMO: m_object[0].H_Memo = ValvaRiaBusiness.CoreLib.ToString(value, 2000); break;
						case H_VALIDTHROUGH: m_object[0].H_ValidThrough = (DateTime?)value; break;
						case H_SORTORDER: m_object[0].H_SortOrder = (int?)(value); break;
						case H_SYSDATA: m_object[0].H_SysData = (decimal?)(value); break;
						case H_DELETED: m_object[0].H_Deleted = (DateTime?)value; break;
						case H_TIMESTAMP: m_object[0].H_TimeStamp = (DateTime?)value; break;
						default:
							throw new Exception("Field name " + fieldName + " is not present in the class");
					}
				}
				catch (Exception err) { throw err; }
			}
		}
		#endregion

		#region static queries

		/// <summary>
		/// Get the LSHIST addressed by the input parameters
		/// </summary>
		/// <param name="ent">The current ObjectContext</param>
		/// <param name="criteria">The record selection critera, to be added to the query,
		/// as a where clause (e.g. "ThemKey = Th0001")</param>
		/// <returns>An array of LSHIST objects.</returns>
		public static LSHIST []  LSHISTS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
		{
			// criteria and orderBy are inserted verbatim into the Entity SQL text and must use the
			// alias T, e.g. "T.H_Type = 'X'". When paging is requested without an order, the order
			// defaults to the primary key so Skip has a defined order.
			if (string.IsNullOrEmpty(orderBy) && (skip > 0 || take > 0))
				orderBy = "T.H_PK";

			string sqlString = "";
			// A negative take becomes a TOP clause. For example, take = -20 and skip = 0 give
			// TOP(20), then take = 20 and a later Skip(0).Take(20). When skip equals take, both
			// are set to 0 before the clause is built.
			if (take < 0)
			{
				if (skip == take)
					skip = take = 0;
				else
					take *= -1;
				sqlString = "SELECT VALUE TOP(" + take + ") T FROM WCUSEREntities.LSHIST AS T ";
				if (!string.IsNullOrEmpty(criteria))
					sqlString = sqlString + " WHERE " + criteria + " ";
				if (string.IsNullOrEmpty(orderBy))
					orderBy = "T.H_PK";
			}
			else
			{
				sqlString += "SELECT VALUE T FROM WCUSEREntities.LSHIST AS T ";
				if (!string.IsNullOrEmpty(criteria))
					sqlString = sqlString + " WHERE " + criteria + " ";

				sqlString += " ";
			}

			if (!string.IsNullOrEmpty(orderBy))
				sqlString = sqlString + " Order By " + orderBy;

			// Runs with the MergeOption member in scope, unlike Count, which uses NoTracking.
			ObjectQuery<LSHIST> qry = new ObjectQuery<LSHIST>(sqlString, (ObjectContext)ent, MergeOption);
			// With skip = 40 and take = 20, rows 41 to 60 in the query order are returned. A skip
			// alone drops rows. With neither, the full result set comes back.
			if (skip >= 0 && take > 0)
				return qry.Skip(skip).Take(take).ToArray();
			else if (skip > 0)
				return qry.Skip(skip).ToArray();
			else
				return qry.ToArray();
		}

		/// <summary>
		/// Ricerca per chiave primaria
		/// </summary>
		/// <param name="ent">Entities attivo</param>
		/// <param name="pk">Chiave da ricercare</param>
		public static LSHIST FindByPK(WCUSEREntities ent, Guid pk)
		{
			object x = null;
			// TryGetObjectByKey returns an entity already attached to the context without a query;
			// otherwise it queries the store. Returns null when the key is not found.
			if (ent.TryGetObjectByKey(new EntityKey("WCUSEREntities.LSHIST", "H_PK", pk), out x))
				return (LSHIST)x;
			else
				return null;
		}

		/// <summary>
		/// Get the max value on the tegister in table
		/// </summary>
		public static int MaxSortOrder(WCUSEREntities ent)
		{
			// An empty table yields 0 from the second Count. Otherwise it yields the highest
			// H_SortOrder, and a maximum that is null because every sort order is null also
			// becomes 0.
			if (ent.LSHIST.Count() == 0)
			{
				return ent.LSHIST.Count();
			}
			else
			{
				return ent.LSHIST.Select(r => r.H_SortOrder).Max().GetValueOrDefault();
			}
		}

		/// <summary>
		/// Get the number of records on file that satisfies the criteria
		/// </summary>
		/// <param name="ent">ObjectContext attivo</param>
		/// <param name="criteria">criteria to be satisfied</param>
		public static int Count(WCUSEREntities ent, string criteria)
		{
			// Criteria are appended verbatim with alias T, and the single COUNT value is read from
			// element 0 of the result.
			string sqlString = "SELECT VALUE COUNT(*) FROM WCUSEREntities.LSHIST AS T";
			if (!string.IsNullOrEmpty(criteria))
				sqlString = sqlString + " WHERE " + criteria + " ";

			sqlString += "";

			ObjectQuery<int> qry = new ObjectQuery<int>(sqlString, (ObjectContext)ent, MergeOption.NoTracking);
			return qry.ToArray()[0];
		}

		/// <summary>
		/// Casting object
		/// </summary>
		public static LsHistory Cast(LSHIST obj)
		{
			// Wraps an existing entity through the single-record constructor. That constructor
			// creates a key only when the entity has none.
			return new LsHistory(obj);
		}

		#endregion

		#region Common methods

		/// <summary>
		/// Return the string name of the LSHIST entity
		/// </summary>
		/// <returns>object name (description of the class) </returns>
		public override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// Return the type of the LsHistory class
		/// </summary>
		public Type GetType()
		{
			return typeof(LsHistory);
		}

		/// <summary>
		/// Return the field properties (H_ prefix) of the LSHIST entity
		/// </summary>
		public override System.Reflection.PropertyInfo[] GetFieldProperties()
		{
			// Keeps only properties whose names start with "H_", the column properties, and leaves
			// out members such as EntityKey and EntityState.
			var pr = typeof(LSHIST).GetProperties();
			return (from r in pr
					where r.Name.StartsWith("H_")
					select r).ToArray();
		}
		
		#endregion

		#region private method

		private void CreateEntityKey()
		{
			EntityKey k = new EntityKey();
			// Builds the key from the container class name and the "LSHIST" entity set, matching
			// the "WCUSEREntities.LSHIST" set name that FindByPK uses.
			k.EntityContainerName = typeof(WCUSEREntities).Name.ToString();
			k.EntitySetName = typeof(LSHIST).Name;
			k.EntityKeyValues = new EntityKeyMember[] { new EntityKeyMember("H_PK", PrimaryKey) };
			// Assigned through the EntityKey property, so it lands on element 0 and is silently
			// dropped when there is no record.
			EntityKey = k;
		}

		internal override int MaxSortOrder(ObjectContext ent)
		{
			// Bridges the base class's ObjectContext signature to the typed static method. Passing
			// a context of another type throws InvalidCastException.
			return MaxSortOrder((WCUSEREntities)ent);
		}

		private static string CanonicalFieldName(string fieldName)
		{
			// Case-insensitive lookup of a public instance property on LSHIST. Returns the
			// property's exact name, or the input unchanged when nothing matches.
			var p = typeof(LSHIST).GetProperty(fieldName, System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
			return p != null ? p.Name : fieldName;
		}

		#endregion

		#region constructor/destructor

		/// <summary>
		/// Costruttore
		/// </summary>
		public LsHistory()
			:
		base(true)
		{

			// A plain new LsHistory() resolves here rather than to the optional-parameter
			// constructor. The record gets no generated primary key, no default values and no
			// entity key.
			m_object = null;
			m_object = new LSHIST[1];
			m_object[0] = new LSHIST();

            ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// Costruttore
        /// </summary>
        public LsHistory(LSHIST obj)
        :
        base(false)
        {
			// Wraps the given entity as element 0. A null entity still leaves a one-element array
			// holding null, so Data returns null while the state count is 0.
			m_object = null;
            m_object = new LSHIST[1];
            m_object[0] = obj;

            if (obj == null)
                ObjectState = new ObjectState(true, 0);
            else
            {
                // Only creates a key when the entity has none, so an entity that already carries a
                // key keeps it.
                if (EntityKey == null)
                    CreateEntityKey();

                ObjectState = new ObjectState(true, 1);
            }
        }

        /// <summary>
        /// Costruttore
        /// </summary>
        public LsHistory(LSHIST [] obj)
        :
        base(false)
        {
            m_object = null;
            // Keeps the caller's array reference itself, so later changes to that array show
            // through this object.
            m_object = obj;
            if (obj == null)
                ObjectState = new ObjectState(true, 0);
            else
                ObjectState = new ObjectState(true, obj.Length);
        }


        /// <summary>
        /// Costruttore
        /// </summary>
        public LsHistory(Exception err)
        :
        base(false)
        {
            // Represents a failed operation: a single null record, and an ObjectState built from
            // the exception.
            m_object = null;
            m_object = new LSHIST[1];
            m_object[0] = null;

            ObjectState = new ObjectState(err);

        }


		#endregion

		#region public methods

		#endregion
	}

	#endregion
}
