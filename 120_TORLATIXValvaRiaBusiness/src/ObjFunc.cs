/*
 * Wraps rows of the OBJFUNC entity (type flag, function text, sort order, system data, deletion
 * time, marked flag, timestamp) in a BaseObjects business object. The rows are held in an array
 * whose first element is the row that the single-row properties and both indexers read and write.
 * Static helpers query the Entity Framework context. The type-flag and function lookups search
 * entities already tracked by the ObjectStateManager before asking the database. OBJFUNCS
 * assembles an Entity SQL string from the SqlSelect pieces with optional criteria, ordering and
 * paging, and Count and MaxSortOrder run aggregate queries. Constructors record the number of rows
 * held, or the exception, in ObjectState, and the entity key is built from F_PK, so
 * CreateEntityKey has to run after the key value is set.
 */
using System;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Data.SqlClient;
using System.Linq;
using System.ServiceModel;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using TORLATIX.Core_VX;
using System.Diagnostics.Contracts;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using static TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES;

using System.Data.Entity;
using System.Data.Entity.Core;
namespace TORLATIX.ValvaRia.Business
{
	#region BusinessObject

	/// <summary>
	/// Several DataMember properties below have empty setters (Name, NameGuid, EntityState), so any
	/// value written to them, by a caller or a serializer, is dropped.
	/// </summary>
	[Serializable, DataContract]
	[DefaultProperty("Name")]
	public sealed class ObjFunc : BaseObjects
	{
		#region Constants

		public const string OBJECT_NAME = "ObjFunc";
		public const string TABLE_NAME = "OBJFUNC";
		/// <summary>
		/// F_PK names both the key column and the key member that FindByPK and CreateEntityKey put
		/// into an EntityKey.
		/// </summary>
		public const string F_PK = "F_PK";

		/// <summary>The Entity SQL pieces the static reads are put together from (the object functions, alias T0).</summary>
		private static class SqlSelect
		{
			/// <summary>
			/// ReverseOrderWith equals NormalOrderWith, so both branches of OBJFUNCS start from the
			/// same SELECT text.
			/// </summary>
			public const string NormalOrderWith = "SELECT VALUE T0 FROM ";
			public const string ReverseOrderWith = NormalOrderWith;
			/// <summary>
			/// Expands to "WCMETAEntities.OBJFUNC AS T0"; criteria and SortOrderBy clauses passed
			/// to the queries must refer to the rows through the alias T0.
			/// </summary>
			public const string TopTABLE = SqlDataProvider.CONTAINER_NAME + TABLE_NAME + " AS T0";
			public const string WhereBegin = " WHERE ";
			public const string WhereEnd = " ";
			public const string OrderByBegin = " ORDER BY ";
			/// <summary>
			/// Ends with the container prefix so that MaxSortOrder can append the table name; with
			/// the empty LongMaxRecordCount and ExecuteThrough added, the result matches
			/// NormalOrderWith + TopTABLE.
			/// </summary>
			public const string ExecuteWith = NormalOrderWith + SqlDataProvider.CONTAINER_NAME;
			public const string LongMaxRecordCount = "";
			public const string ExecuteThrough = " AS T0";
			/// <summary>
			/// Passed as the count to ObjectQuery.Top, so the probe in MaxSortOrder reads at most
			/// one row.
			/// </summary>
			public const string Long1Record = "1";
			/// <summary>
			/// Counts the rows of the set; Count appends the WHERE part to this.
			/// </summary>
			public const string CustomExecuteWith = "SELECT VALUE COUNT(0) FROM " + TopTABLE;
		}

		/// <summary>The container entity keys are qualified with, and the start of the names of the function's columns.</summary>
		private static class SqlDataProvider
		{
			public const string CONTAINER_NAME = "WCMETAEntities.";
			/// <summary>
			/// Being empty, it leaves the plain "F_" prefix as the only filter in
			/// GetFieldProperties.
			/// </summary>
			public const string FIELD_NAME_BEGIN = "";
		}

		private static class WCMETAColumn
		{
			/// <summary>
			/// Matches F_PK, F_TypeFlag, F_Function and the other F_ properties, but not
			/// V_F_Marked, which starts with "V_".
			/// </summary>
			public const string OBJFUNC_FPK = "F_";
		}
		/// <summary>
		/// These names serve as the string indexer keys, the targets of FieldConstant and the parts
		/// of the SortOrderBy clauses.
		/// </summary>
		public const string F_TYPEFLAG = "F_TypeFlag";
		public const string F_FUNCTION = "F_Function";
		public const string F_SORTORDER = "F_SortOrder";
		public const string F_SYSDATA = "F_SysData";
		public const string F_DELETED = "F_Deleted";
		public const string V_F_MARKED = "V_F_Marked";
		public const string F_TIMESTAMP = "F_TimeStamp";

		#endregion

		#region SortOrder Criteria
		public static class SortOrderBy
		{
			/// <summary>
			/// Ready-made values for the orderBy argument of OBJFUNCS; TypeFlagFunction is also
			/// what OBJFUNCS falls back to when paging is asked for without an order.
			/// </summary>
			public const string Default = "T0." + F_SORTORDER;
			public const string TypeFlagFunction = "T0." + F_TYPEFLAG + ", T0." + F_FUNCTION;
			public const string FunctionTypeFlag = "T0." + F_FUNCTION + ", T0." + F_TYPEFLAG;
		}
		#endregion

		#region Constructors

		/// <summary>
		/// Construct a new "Empty" object
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObjFunc(int typeFlag = 0, string function = "New Function")
			: base(true)
		{
			m_object = null;

			m_object = new OBJFUNC[1];
			m_object[0] = new OBJFUNC();
			// A fresh key is set before CreateEntityKey runs, because that method reads PrimaryKey
			// from this row.
			m_object[0].F_PK = Guid.NewGuid();
			m_object[0].F_TypeFlag = typeFlag;
			m_object[0].F_Function = function;

			CreateEntityKey();
			// Records that one row is held.
			ObjectState = new ObjectState(true, 1);
		}

		#endregion

		#region DataMembers

		/// <summary>
		/// Element 0 is the current row. The array itself is null after the array constructor is
		/// given null, and element 0 is null after the error constructor; most accessors catch the
		/// resulting exception and fall back to a default.
		/// </summary>
		private OBJFUNC[] m_object;

		#endregion

		#region Methods

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static OBJFUNC FindByTypeFlag(WCMETAEntities ent, int typeFlag)
		{
			int F_TypeFlag = typeFlag;

			//Check inserted and modified objects for search result
			foreach (ObjectStateEntry objEntry in ent.ObjectStateManager
							.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted)
							.Where(r => typeof(OBJFUNC).Equals(r.Entity.GetType())))
			{
				// The cast cannot fail, because the filter above keeps only entries whose entity
				// is exactly OBJFUNC.
				OBJFUNC objFunc = (OBJFUNC)objEntry.Entity;
				// The first tracked match decides the result: a tracked row marked Deleted yields
				// null instead of a database lookup, so a row removed in this context but not yet
				// saved is not found again.
				if (objFunc.F_TypeFlag == F_TypeFlag)
				{
					// Also ensure that the object has not bee deleted. This bug came to surface when opening the GOPT-window more then once.
					if (objEntry.State == EntityState.Deleted)
						return null;
					else
						return objFunc;
				}
			}

			//Find the object in the database
			return ent.OBJFUNC.FirstOrDefault(o => o.F_TypeFlag == F_TypeFlag);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static OBJFUNC FindByFunction(WCMETAEntities ent, string function)
		{
			string F_Function = function;

			// A null or empty function name returns null without searching.
			if (string.IsNullOrEmpty(F_Function))
				return null;

			//Check inserted and modified objects for search result
			foreach (ObjectStateEntry objEntry in ent.ObjectStateManager
							.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted)
							.Where(r => typeof(OBJFUNC).Equals(r.Entity.GetType())))
			{
				OBJFUNC objProg = (OBJFUNC)objEntry.Entity;
				// Case-insensitive, so "new function" finds a row stored as "New Function".
				if (F_Function.Equals(objProg.F_Function, StringComparison.OrdinalIgnoreCase))
				{
					// Also ensure that the object has not bee deleted. This bug came to surface when opening the GOPT-window more then once.
					if (objEntry.State == EntityState.Deleted)
						return null;
					else
						return objProg;
				}
			}

			//Find the object in the database
			return ent.OBJFUNC.FirstOrDefault(o => o.F_Function.Equals(F_Function, StringComparison.OrdinalIgnoreCase));
		}
		/// <summary>
		/// Options of 1 or less, including zero and negative values, go to BaseObjects.DeleteUndo;
		/// anything above 1 goes to BaseObjects.Delete. All other arguments pass through unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
		{
			if (options <= 1)
				return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
			else
			{
				return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
			}

		}
		/// <summary>
		/// Each row whose V_F_Marked is true adds 2 to the power of its type flag; rows with false
		/// or null are skipped. Marked rows with flags 0 and 3 give 1 + 8 = 9, and two marked rows
		/// with flag 2 add 8 twice, which matches a single flag 3. A null array throws when
		/// enumerated.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetFunctionMask(OBJFUNC[] objFuncs)
		{
			int mask = 0;
			foreach (OBJFUNC item in objFuncs)
			{
                if (item.V_F_Marked == true)
				    mask += (int)Math.Pow(2, item.F_TypeFlag);
			}

			return mask;
		}

		#endregion

		#region Properties
		/// <summary>
		/// This is the real name of the object - DataMember
		/// </summary>
		[DataMember]
		public override string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
                // Returns the entity type name "OBJFUNC", not the function text; ToString returns
                // the same value.
                return typeof(OBJFUNC).Name;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}

		[DataMember]
		public override Guid? NameGuid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// Looks for a public field on WCMETAGuid named after Name and returns null when
				// there is none; if the field's text is not a valid Guid, the Guid constructor
				// throws.
				var fieldInfo = typeof(WCMETAGuid).GetField(Name);
				if (fieldInfo != null)
				{
					return new Guid(fieldInfo.GetValue(typeof(WCMETAGuid)).ToString());
				}
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}

		/// <summary>
		/// Entity key - used by the Entity Framework - DataMember
		/// </summary>
		[DataMember, Browsable(false)]
		public override EntityKey EntityKey
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				try
				{
					// If there is no row, the exception is swallowed and the base class key is
					// returned.
					return m_object[0].EntityKey;
				}
				catch { }
				return base.EntityKey;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					// Without a row the assignment is silently ignored.
					m_object[0].EntityKey = value;
				}
				catch { }
			}
		}

		/// <summary>
		/// Entity state - used by the Entity Framework - DataMember
		/// </summary>
		[DataMember, Browsable(false), ReadOnly(true)]
		public override EntityState EntityState
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				try
				{
					// Falls back to the base state when there is no row.
					return m_object[0].EntityState;
				}
				catch { }
				return base.EntityState;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}

		/// <summary>
		/// Return the DataSet as an object array - DataMember
		/// </summary>
		[Browsable(false)]
		public override object[] Object
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns the held array itself, so changes made through it reach this object.
				return m_object;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}

		/// <summary>
		/// Get/Set the Entity instance of the object - DataMember
		/// </summary>
		[DataMember]
		public OBJFUNC Data
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				try
				{
					// A null array gives null directly; an empty array throws on the index, and
					// the catch also turns that into null.
					if (m_object != null)
						return m_object[0];
				}
				catch { }

				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					// Replaces only element 0; ObjectState and the entity key are left as they
					// were.
					if (m_object != null)
						m_object[0] = value;
				}
				catch { }
			}
		}

		/// <summary>
		/// Return the DataSet - DataMember
		/// </summary>
		[DataMember]
		public OBJFUNC[] DataSet
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The setter swaps the whole array without updating ObjectState or creating entity
				// keys.
				return m_object;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { m_object = value; }
		}

		/// <summary>
		/// Get/Set primary key (PK) - DataMember
		/// </summary>
		[DataMember]
		public override Guid PrimaryKey
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				try
				{
					// Reads Guid.Empty when there is no row.
					return new Guid(m_object[0].F_PK.ToString());
				}
				catch
				{
					return Guid.Empty;
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					m_object[0].F_PK = value;
					// Rebuilt after every key change so the entity key keeps matching F_PK; with
					// no row, both steps are skipped by the catch.
					CreateEntityKey();
				}
				catch { }
			}
		}

		/// <summary>
		/// Get/Set sortorder - DataMember
		/// </summary>
		[DataMember]
		public override int SortOrder
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				try
				{
					// A null F_SortOrder makes the cast throw, so it reads as 0, the same as a
					// missing row.
					return (int)m_object[0].F_SortOrder;
				}
				catch (Exception)
				{ return 0; }
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Unlike the getter, this has no guard and throws when there is no row.
				m_object[0].F_SortOrder = value;
			}
		}

		/// <summary>
		/// Get/Set sysdata - DataMember
		/// </summary>
		[DataMember]
		public override decimal? SysData
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				try
				{
					decimal? sysData = m_object[0].F_SysData;
					// A null column throws on .Value and comes back as null from the catch, so
					// every failure reads as null.
					return sysData.Value;
				}
				catch (Exception)
				{ return null; }
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// No guard, so this throws when there is no row.
				m_object[0].F_SysData = value;
			}
		}

		/// <summary>
		/// Get/Set the deleted record - DataMember
		/// </summary>
		[DataMember]
		public override DateTime? Deleted
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				try
				{
					// Null both when the row has no deletion time and when there is no row.
					return m_object[0].F_Deleted;
				}
				catch
				{
					return null;
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					m_object[0].F_Deleted = value;
				}
				catch { }
			}
		}
		/// <summary>
		/// Check if object was found - DataMember
		/// </summary>
		[DataMember]
		public override bool Found
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// True only when a row is held and the base Insertable flag is false; the setter
				// writes base.Found, which this getter does not consult.
				return (Data != null && !Insertable);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				base.Found = value;
			}
		}

		/// <summary>
		/// Have the object been modified, return nullable last modified time - DataMember
		/// </summary>
		[DataMember]
		public override DateTime? TimeStamp
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				try
				{
					// Null both for an unset timestamp and for a missing row.
					return (DateTime?)m_object[0].F_TimeStamp;
				}
				catch { }

				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					m_object[0].F_TimeStamp = value;
				}
				catch { }
			}
		}

		/// <summary>
		/// Standard indexer for the object class - read or write the 'indexed' column in the table
		/// </summary>
		/// <param name="fieldNo">fieldname as string</param>
		/// <returns>field value as object</returns>
		public override object this[int fieldNo]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Field numbers are 1-based and follow the column order, from 1 (F_PK) to 8
				// (F_TimeStamp); 0, negative or higher numbers throw.
				switch (fieldNo)
				{
					case 1: return m_object[0].F_PK;
					case 2: return m_object[0].F_TypeFlag;
					case 3: return m_object[0].F_Function;
					case 4: return m_object[0].F_SortOrder;
					case 5: return m_object[0].F_SysData;
					case 6: return m_object[0].F_Deleted;
					case 7: return m_object[0].V_F_Marked;
					case 8: return m_object[0].F_TimeStamp;
					default:
						throw new Exception("TORLATIX.ValvaRia.Business.OBJFUNC.cs: Failed to find the field " + fieldNo.ToString() + ".");
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					switch (fieldNo)
					{
						// These casts unbox, so the boxed type must match exactly: for example, a
						// boxed long given for field 2 throws InvalidCastException.
						case 1: m_object[0].F_PK = (Guid)value; break;
						case 2: m_object[0].F_TypeFlag = (int)value; break;
						// The function text is the only value passed through CoreLib.ToString
						// instead of being cast.
						case 3: m_object[0].F_Function = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
						case 4: m_object[0].F_SortOrder = (int?)value; break;
						case 5: m_object[0].F_SysData = (decimal?)value; break;
						case 6: m_object[0].F_Deleted = (DateTime?)value; break;
						case 7: m_object[0].V_F_Marked = (bool?)value; break;
						case 8: m_object[0].F_TimeStamp = (DateTime?)value; break;
						default:
							throw new Exception("TORLATIX.ValvaRia.Business.OBJFUNC.cs: Failed to find the field " + fieldNo.ToString() + ".");
					}
				}
				catch (Exception error)
				{
					throw error;
				}
			}
		}

		/// <summary>
		/// Standard indexer for the object class - read or write the 'indexed' column in the table
		/// </summary>
		/// <param name="fieldName">fieldname as string</param>
		/// <returns>field value as object</returns>
		public override object this[string fieldName]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// FieldConstant makes the lookup case-insensitive, so "f_typeflag" reaches
				// F_TYPEFLAG; unknown names pass through unchanged and hit the default throw.
				switch (FieldConstant(fieldName))
				{
					case F_PK: return m_object[0].F_PK;
					case F_TYPEFLAG: return m_object[0].F_TypeFlag;
					case F_FUNCTION: return m_object[0].F_Function;
					case F_SORTORDER: return m_object[0].F_SortOrder;
					case F_SYSDATA: return m_object[0].F_SysData;
					case F_DELETED: return m_object[0].F_Deleted;
					case V_F_MARKED: return m_object[0].V_F_Marked;
					case F_TIMESTAMP: return m_object[0].F_TimeStamp;
					default:
						throw new Exception("TORLATIX.ValvaRia.Business.OBJFUNC.cs: Failed to find the field " + fieldName + ".");
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				try
				{
					switch (FieldConstant(fieldName))
					{
						case F_PK: m_object[0].F_PK = (Guid)value; break;
						case F_TYPEFLAG: m_object[0].F_TypeFlag = (int)value; break;
						// As in the numeric indexer, only the function text goes through
						// CoreLib.ToString; every other field is unboxed.
						case F_FUNCTION: m_object[0].F_Function = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
						case F_SORTORDER: m_object[0].F_SortOrder = (int?)value; break;
						case F_SYSDATA: m_object[0].F_SysData = (decimal?)value; break;
						case F_DELETED: m_object[0].F_Deleted = (DateTime?)value; break;
						case V_F_MARKED: m_object[0].V_F_Marked = (bool?)value; break;
						case F_TIMESTAMP: m_object[0].F_TimeStamp = (DateTime?)value; break;
						default:
							throw new Exception("TORLATIX.ValvaRia.Business.OBJFUNC.cs: Failed to find the field " + fieldName + ".");
					}
				}
				catch (Exception error)
				{
					throw error;
				}
			}
		}

		#endregion

		#region Constructs

		/// <summary>
		/// Empty constructor - do not use this unless needed!
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObjFunc()
			: base(true)
		{
			m_object = null;

			// Unlike the typed constructor, no key value is assigned and CreateEntityKey is not
			// called.
			m_object = new OBJFUNC[1];
			m_object[0] = new OBJFUNC();
			ObjectState = new ObjectState(true, 1);
		}

		/// <summary>
		/// Constructor
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObjFunc(OBJFUNC obj)
			: base(false)
		{
			m_object = null;

			m_object = new OBJFUNC[1];
			m_object[0] = obj;

			// With a null entity the array still holds one null element, while the state records
			// zero rows.
			if (obj == null)
				ObjectState = new ObjectState(true, 0);
			else
			{
				// An entity that has no key yet gets one built from its own F_PK.
				if (EntityKey == null)
					CreateEntityKey();

				ObjectState = new ObjectState(true, 1);
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObjFunc(OBJFUNC[] obj)
			: base(false)
		{
			m_object = null;

			// The array is adopted as it is; the row count comes from its length and no entity
			// keys are created.
			m_object = obj;
			if (obj == null)
				ObjectState = new ObjectState(true, 0);
			else
				ObjectState = new ObjectState(true, obj.Length);
		}

		/// <summary>
		/// Error constructor
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObjFunc(Exception err)
			: base(false)
		{
			m_object = null;

			m_object = new OBJFUNC[1];
			// The single null element makes Data return null and Found false.
			m_object[0] = null;
			ObjectState = new ObjectState(err);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static OBJFUNC[] OBJFUNCS(WCMETAEntities ent, string criteria, string orderBy, int skip, int take)
		{
			// When skip or take is positive and no order is given, TypeFlagFunction is used so the
			// paged rows come in a fixed order.
			if (string.IsNullOrEmpty(orderBy) && (skip > 0 || take > 0))
				orderBy = SortOrderBy.TypeFlagFunction;

			string sql;

			// A negative take turns into a positive count: skip 10 with take -5 returns rows 11 to
			// 15. When skip equals take, for example -5 and -5, both become 0 and the whole set is
			// returned.
			if (take < 0)
			{
				if (skip == take)
					skip = take = 0;
				else
					take = -take;

				sql = SqlSelect.ReverseOrderWith + SqlSelect.TopTABLE;

				if (!string.IsNullOrEmpty(criteria))
					sql += SqlSelect.WhereBegin + criteria + SqlSelect.WhereEnd;
			}
			else
			{
				sql = SqlSelect.NormalOrderWith + SqlSelect.TopTABLE;

				if (!string.IsNullOrEmpty(criteria))
					sql += SqlSelect.WhereBegin + criteria + SqlSelect.WhereEnd;

				sql += SqlSelect.WhereEnd;
			}

			if (!string.IsNullOrEmpty(orderBy))
				sql += SqlSelect.OrderByBegin + orderBy;

			// The query uses the MergeOption value visible in this class, while Count and
			// MaxSortOrder use NoTracking.
			ObjectQuery<OBJFUNC> oQuery = new ObjectQuery<OBJFUNC>(sql, ent, MergeOption);

			// A positive take pages with Skip and Take; a negative skip with a positive take, or
			// skip and take both 0, returns every matching row.
			if (skip >= 0 && take > 0)
				return oQuery.Skip(skip).Take(take).ToArray();
			else if (skip > 0)
				return oQuery.Skip(skip).ToArray();
			else
				return oQuery.ToArray();
		}

		/// <summary>
		/// Retrun a object identified by a primary key (PK)
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static OBJFUNC FindByPK(WCMETAEntities ent, Guid pk)
		{
			object obj = null;

			// TryGetObjectByKey looks among the context's tracked objects first and then in the
			// store; when neither has the row, null is returned.
			if (ent.TryGetObjectByKey(new EntityKey(SqlDataProvider.CONTAINER_NAME + TABLE_NAME, F_PK, pk), out obj))
				return (OBJFUNC)obj;
			else
				return null;
		}

		/// <summary>
		/// Return highest sortorder for all available records
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int MaxSortOrder(WCMETAEntities ent)
		{
			string sql = SqlSelect.ExecuteWith + SqlSelect.LongMaxRecordCount + TABLE_NAME + SqlSelect.ExecuteThrough;
			// Probes the set for a single row. An empty set returns its own count, which is 0.
			if (new ObjectQuery<OBJFUNC>(sql, ent, MergeOption.NoTracking).Top(SqlSelect.Long1Record).Count() == 0)
			{
				return ent.OBJFUNC.Count();
			}
			else
				return ent.OBJFUNC.Max(o => o.F_SortOrder) ?? 0;

		}

		/// <summary>
		/// Return number of records matching a criteria
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int Count(WCMETAEntities ent, string criteria)
		{
			// The criteria text is inserted verbatim as Entity SQL over alias T0.
			string sql = SqlSelect.CustomExecuteWith;

			if (!string.IsNullOrEmpty(criteria))
				sql += SqlSelect.WhereBegin + criteria + SqlSelect.WhereEnd;

			sql += SqlSelect.WhereEnd;

			ObjectQuery<Int32> oQuery = new ObjectQuery<Int32>(sql, ent, MergeOption.NoTracking);
			// The COUNT query yields exactly one value, which is read from index 0.
			return oQuery.ToArray()[0];
		}

		/// <summary>
		/// Cast database object to business object
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ObjFunc Cast(OBJFUNC obj)
		{
			// Same as calling the single-entity constructor; a null entity gives an object holding
			// zero rows.
			return new ObjFunc(obj);
		}

		/// <summary>
		/// Return type as string
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// Return object type
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		new public Type GetType()
		{
			// Hides Object.GetType only for calls made through an ObjFunc reference; since the
			// class is sealed, Object.GetType reports the same type.
			return typeof(ObjFunc);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override PropertyInfo[] GetFieldProperties()
		{
			// Returns the entity's properties whose names start with "F_", so V_F_Marked is left
			// out.
			PropertyInfo[] coll = typeof(OBJFUNC).GetProperties();
			return (from r in coll where r.Name.StartsWith(SqlDataProvider.FIELD_NAME_BEGIN + WCMETAColumn.OBJFUNC_FPK) select r).ToArray();
		}

		#endregion

		#region Private helper methods

		/// <summary>
		/// Create a new EntityKey for the database object
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CreateEntityKey()
		{
			EntityKey key = new EntityKey();
			// The container and set names come from the type names WCMETAEntities and OBJFUNC, the
			// same pair FindByPK puts together as "WCMETAEntities.OBJFUNC".
			key.EntityContainerName = typeof(WCMETAEntities).Name.ToString();
			key.EntitySetName = typeof(OBJFUNC).Name;
			// PrimaryKey supplies Guid.Empty when there is no row.
			key.EntityKeyValues = new EntityKeyMember[] { new EntityKeyMember(F_PK, PrimaryKey) }; ;
			// Goes through the EntityKey setter, which stores the key on element 0.
			EntityKey = key;
		}

		/// <summary>
		/// Return the column constant matching the field name without regard to case
		/// </summary>
		private static string FieldConstant(string fieldName)
		{
			foreach (string name in new string[] { F_PK, F_TYPEFLAG, F_FUNCTION, F_SORTORDER, F_SYSDATA, F_DELETED, V_F_MARKED, F_TIMESTAMP })
			{
				// The first case-insensitive match returns the constant's own spelling, so the
				// indexers' switch cases match.
				if (string.Equals(name, fieldName, StringComparison.OrdinalIgnoreCase))
					return name;
			}
			return fieldName;
		}

		#endregion

		#region BaseObjects

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override int MaxSortOrder(ObjectContext ent)
		{
			// Throws InvalidCastException if the context is not a WCMETAEntities.
			return MaxSortOrder((WCMETAEntities)ent);
		}

		#endregion
	}

	#endregion
}
