/*
 * Wraps LSMES entity records from a WCUSEREntities context in a BaseObjects business object whose
 * current record is element 0 of a private array. Constructors fill that array and set ObjectState
 * with a record count or an exception, and creating a named record assigns a fresh Guid and builds
 * the EntityKey from it. Static helpers run queries against a context the caller passes in: paged
 * listing from a query text that takes criteria verbatim, lookup by key, lookups by name, type,
 * date and inspection that check tracked entities before the store, counting and the highest sort
 * order. Instance properties and the two indexers forward to element 0, most of them guarded so
 * that a missing record yields a default, while setters cast values to each column's exact type.
 * Child points are listed and created only through OnSelectCallBack and OnNewCallBack, which must
 * be registered or those methods return null.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Reflection;
using System.Data;
using TORLATIX.ValvaRia.Data.EF;
using System.Data.Entity.Core.Objects;
using System.Linq.Expressions;

using System.Data.Entity;
using System.Data.Entity.Core;
namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Business wrapper around an array of LSMES entities in which element 0 is the current record;
    /// every instance property, indexer and key helper reads or writes that element. The static
    /// members work only on the context passed to them and never touch an instance. The default
    /// property Name returns the entity type name, not a value of the record.
    /// </summary>
    [Serializable]
    [DefaultProperty("Name")]
    [DataContract]
    public sealed class LsMes : BaseObjects
    {

        #region Constant-Definitions
        /// <summary>
        /// Name of the Table in the DB
        /// </summary>
        public const string OBJECT_NAME = "LsMes";

        /// <summary>
        /// Name of the Table in the DB
        /// </summary>
        public const string TABLE_NAME  = "LSMES";
        
        /// <summary>
        /// Realname of the field in the DB
        /// </summary>
        public const string MES_PK                          = "MES_PK";
        /// <summary>
        /// These constants, starting with MES_PK, are the exact column names. Upper-cased they are
        /// the case labels of the string indexer, and their order matches the numbers of the int
        /// indexer, from MES_PK as 1 through V_MES_Cancelled as 67.
        /// </summary>
        public const string MES_JOB_FK                      = "MES_Job_FK";
        public const string MES_INSPECTION_FK               = "MES_Inspection_FK";
        public const string MES_SOCKET_FK                   = "MES_Socket_FK";
        public const string MES_TYPE                        = "MES_Type";
        public const string MES_NAME                        = "MES_Name";
        public const string MES_METHOD                      = "MES_Method";
        public const string MES_NUMBER                      = "MES_Number";
        public const string MES_DATE                        = "MES_Date";
        public const string MES_DESCRIPTION                 = "MES_Description";
        public const string MES_VISA                        = "MES_Visa";
        public const string MES_X_AXIS                      = "MES_X_Axis";
        public const string MES_X_STARTREF                  = "MES_X_StartRef";
        public const string MES_X_ENDREF                    = "MES_X_EndRef";
        public const string MES_X_AXISFROM                  = "MES_X_AxisFrom";
        public const string MES_X_AXISTO                    = "MES_X_AxisTo";
        public const string MES_X_AXISUNIT                  = "MES_X_AxisUnit";
        public const string MES_X_DIM                       = "MES_X_Dim";
        public const string MES_X_COLOR                     = "MES_X_Color";
        public const string MES_Y_AXIS                      = "MES_Y_Axis";
        public const string MES_Y_STARTREF                  = "MES_Y_StartRef";
        public const string MES_Y_ENDREF                    = "MES_Y_EndRef";
        public const string MES_Y_AXISFROM                  = "MES_Y_AxisFrom";
        public const string MES_Y_AXISTO                    = "MES_Y_AxisTo";
        public const string MES_Y_AXISUNIT                  = "MES_Y_AxisUnit";
        public const string MES_Y_DIM                       = "MES_Y_Dim";
        public const string MES_Y_COLOR                     = "MES_Y_Color";
        public const string MES_Z_AXIS                      = "MES_Z_Axis";
        public const string MES_Z_STARTREF                  = "MES_Z_StartRef";
        public const string MES_Z_ENDREF                    = "MES_Z_EndRef";
        public const string MES_Z_AXISFROM                  = "MES_Z_AxisFrom";
        public const string MES_Z_AXISTO                    = "MES_Z_AxisTo";
        public const string MES_Z_AXISUNIT                  = "MES_Z_AxisUnit";
        public const string MES_Z_DIM                       = "MES_Z_Dim";
        public const string MES_Z_COLOR                     = "MES_Z_Color";
        public const string MES_STARTPOINT                  = "MES_StartPoint";
        public const string MES_ENDPOINT                    = "MES_EndPoint";
        public const string MES_CONTROL                     = "MES_Control";
        public const string MES_REASON                      = "MES_Reason";
        public const string MES_WATERLEVEL                  = "MES_WaterLevel";
        public const string MES_WEATHER                     = "MES_Weather";
        public const string MES_EQUIPMENT_REF               = "MES_Equipment_REF";
        public const string MES_PROCEDURE                   = "MES_Procedure";
        public const string MES_SLOWDOWNDURATION            = "MES_SlowDownDuration";
        public const string MES_TESTVALUE                   = "MES_TestValue";
        public const string MES_TESTDURATION                = "MES_TestDuration";
        public const string MES_ALLOWEDLOSS                 = "MES_AllowedLoss";
        public const string MES_MINALLOWED                  = "MES_MinAllowed";
        public const string MES_TIMESTART                   = "MES_TimeStart";
        public const string MES_TIMESLOWDOWN                = "MES_TimeSlowDown";
        public const string MES_TIMETESTSTART               = "MES_TimeTestStart";
        public const string MES_TIMETESTEND                 = "MES_TimeTestEnd";
        public const string MES_TIMEEND                     = "MES_TimeEnd";
        public const string MES_PRECISION                   = "MES_Precision";
        public const string MES_GELACTIVE                   = "MES_GelActive";
        public const string MES_GELAMOUNT                   = "MES_GelAmount";
        public const string MES_QUALITY                     = "MES_Quality";
        public const string MES_CORRECTIONVALUE             = "MES_CorrectionValue";
        public const string MES_MEMO                        = "MES_Memo";
        public const string MES_POINT_REF                   = "MES_Point_REF";
        public const string MES_SORTORDER                   = "MES_SortOrder";
        public const string MES_SYSDATA                     = "MES_SysData";
        public const string MES_DELETED                     = "MES_Deleted";
        public const string MES_TIMESTAMP                   = "MES_TimeStamp";
        /// <summary>
        /// The three V_MES_ names lack the MES_ prefix, so GetFieldProperties does not return them,
        /// and both indexers unbox their values to non-nullable bool.
        /// </summary>
        public const string V_MES_INITIALIZED               = "V_MES_Initialized";
        public const string V_MES_EXECUTED                  = "V_MES_Executed";
        public const string V_MES_CANCELLED                 = "V_MES_Cancelled";

        #endregion Constant-Definitions

        #region Attributes

        /// <summary>
        /// Backing store for all record access. The single-record constructors put exactly one
        /// element here, the array constructor stores the caller's array as is (null included), and
        /// the exception constructor stores one null element, which is why most accessors below
        /// catch exceptions and return defaults.
        /// </summary>
        private LSMES[] m_object;

        #endregion Attributes

        #region Constructors

        /// <summary>
        /// default constructor, initialize a new empty entity
        /// </summary>
        public LsMes()
            : base(true)
        {
            m_object = null;
            // Element 0 is created empty; this constructor assigns no primary key itself and
            // builds no entity key, unlike the named constructor below.
            m_object = new LSMES[1];
            m_object[0] = new LSMES();

            // Reports one record; the other constructors use the same call with the number of
            // records they hold, or with the exception.
            ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// constructor, initialize a new entity with name, type and date
        /// </summary>
        public LsMes(string name = "New Measurement", string type = "UKN", DateTime? date = null)
            : base(true)
        {
            // A call without arguments binds to the parameterless constructor above, because C#
            // prefers the overload that needs no defaulted parameters, so this one runs only when
            // at least one argument is given.
            m_object = null;
            m_object = new LSMES[1];
            m_object[0] = new LSMES();
            // A fresh Guid must be stored before CreateEntityKey runs, because the key is built
            // from PrimaryKey, which reads MES_PK of element 0.
            m_object[0].MES_PK = Guid.NewGuid();
            // Name and type are assigned directly, not through the indexer setters that pass a
            // length to CoreLib.ToString; with defaults they are "New Measurement" and "UKN".
            m_object[0].MES_Name = name;
            m_object[0].MES_Type = type;
            m_object[0].MES_Date = date;

            CreateEntityKey();

            ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="obj">object from Context</param>
        public LsMes(LSMES obj)
            : base(false)
        {
            m_object = null;
            m_object = new LSMES[1];
            m_object[0] = obj;
            // A null entity means nothing was loaded: the state reports zero records while element
            // 0 stays null, so Data returns null and Found is false.
            if (obj == null) ObjectState = new ObjectState(true, 0);
            else
            {   //object loaded -> record Found in DB
                // An existing key on the entity is kept; a key is built from MES_PK only when
                // EntityKey reads null.
                if (EntityKey == null) CreateEntityKey();
                ObjectState = new ObjectState(true, 1);
            }

        }

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="obj">objects from Context</param>
        public LsMes(LSMES[] obj)
            : base(false)
        {
            m_object = null;
            // The caller's array is stored without copying, so later changes to it show through
            // this wrapper. The record count is its length; an empty array gives a count of 0, and
            // Data then returns null through its caught exception.
            m_object = obj;
            if (obj == null) ObjectState = new ObjectState(true, 0);
            else ObjectState = new ObjectState(true, obj.Length);
        }


        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="err">error that occurred</param>
        public LsMes(Exception err)
            : base(false)
        {
            m_object = null;
            m_object = new LSMES[1];
            // Element 0 is null, so guarded getters return their defaults, such as Guid.Empty for
            // PrimaryKey and 0 for SortOrder, while the state carries the exception.
            m_object[0] = null;

            ObjectState = new ObjectState(err);
        }

        #endregion Constructors

        #region Object-Operations



        #region custom methods

        /// <summary>
        /// Database-Query
        /// - execute LINQ-SQL-Query on Table LSMES in current VALVARIA-Database
        /// </summary>
        /// <returns>list of all entries filtered by current filter</returns>
        public static LSMES[] LSMESS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            // Paging needs a defined order, so when skip or take is positive and no order is
            // given, the primary key field of LsMes is used. A negative take with skip 0 does not
            // trigger this default, because neither value is positive.
            if (string.IsNullOrEmpty(orderBy) && (skip > 0 || take > 0)) orderBy = BaseObjects.PrimaryKeyField(typeof(LsMes));

            string SQL = "";
            // A negative take is turned into a positive row count and marks the query with a TOP
            // prefix. Example: skip 0, take -10 gives take 10, and the final branch then runs
            // Skip(0).Take(10).
            if (take < 0)
            {   //last take rows
                // Equal values cancel the limit: skip -5 with take -5 sets both to 0, so the last
                // branch returns every matching row.
                if (skip == take) skip = take = 0; else take *= -1;
                SQL += " SELECT TOP([take]) [All Columns] FROM [Entity] ";
                // criteria is inserted verbatim after WHERE, so it must already be valid query
                // syntax with values quoted by the caller; the same holds for orderBy below.
                if (!string.IsNullOrEmpty(criteria)) SQL += " WHERE " + criteria + " ";
            }
            else
            {
                // With a non-negative take the text has no TOP part; any limit is applied
                // afterwards by Skip and Take on the query object.
                SQL += " SELECT [All Columns] FROM [Entity] ";
                if (!string.IsNullOrEmpty(criteria)) SQL += " WHERE " + criteria + " ";
                SQL += " ";
            }
            if (!string.IsNullOrEmpty(orderBy)) SQL += " ORDER BY " + orderBy;

            // The text becomes an ObjectQuery over the given context; BaseObjects.MergeOption
            // decides how the returned rows merge with entities the context already tracks.
            ObjectQuery<LSMES> q = new System.Data.Entity.Core.Objects.ObjectQuery<LSMES>(SQL, ent, BaseObjects.MergeOption);

            // Branch trace: skip 20, take 10 returns rows 21 to 30; skip 20, take 0 returns
            // everything after the first 20; skip -1 with take 10 fails the first test and, since
            // skip is not positive, returns all rows with no limit.
            if (skip >= 0 && take > 0) return q.Skip(skip).Take(take).ToArray<LSMES>();
            else
                if (skip > 0) return q.Skip(skip).ToArray<LSMES>();
                else return q.ToArray<LSMES>();
        }


        /// <summary>
        /// Database-Query
        /// - get the entry of Table LSMES by its primary key
        /// </summary>
        /// <returns>the entry or null if not found</returns>
        public static LSMES FindByPK(WCUSEREntities ent, Guid pk)
        {
            Object o = null;
            // TryGetObjectByKey looks at the context's tracked entities before querying the store,
            // so an added but unsaved entity with this key is found as well. The key names the
            // LSMES set of the WCUSEREntities container and the MES_PK member.
            if (ent.TryGetObjectByKey(new EntityKey("WCUSEREntities.LSMES", "MES_PK", pk), out o)) return (LSMES)o;

            // A key with no matching row gives null rather than an exception.
            return null;
        }

        /// <summary>
        /// Databse-Query
        ///     get the object from collection by Name and or Type/Date
        /// </summary>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <param name="date"></param>
        public static LSMES FindByNameAndOrTypeAndOrDate(WCUSEREntities ent, string name, string type, DateTime? date)
        {
            // With all three filters empty the method returns null at once instead of matching the
            // first row of the table.
            if (string.IsNullOrEmpty(name) && string.IsNullOrEmpty(type) && !date.HasValue) return null;

            //first look in the local collection
            foreach (var item in (((ObjectContext)ent).ObjectStateManager.GetObjectStateEntries(
                                   EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted)
                                   .Where(r => r.Entity.GetType().Equals(typeof(LSMES)))))
            {
                // Tracked entries in every state, Deleted included, whose entity type is exactly
                // LSMES are tested with the same rule as the store query below: an empty name or
                // type matches anything, text comparison ignores case, and a given date must be
                // equal. Example: name "Test" with no type or date matches a record named "TEST"
                // of any type and date.
                LSMES dr = (LSMES)item.Entity;
                if (
                    (string.IsNullOrEmpty(name) || name.Equals(dr.MES_Name, StringComparison.OrdinalIgnoreCase)) &&
                    (string.IsNullOrEmpty(type) || type.Equals(dr.MES_Type, StringComparison.OrdinalIgnoreCase)) &&
                    (!date.HasValue ? true : date == dr.MES_Date)
                    )
                {
                    // A matching entry that is pending deletion ends the search with null, so a
                    // record deleted in this context but not yet saved is not fetched from the
                    // store either.
                    if (item.State == EntityState.Deleted) return null;

                    // Local matches win over the store, so unsaved additions and edits are seen;
                    // when several entries match, the first one the state manager yields is
                    // returned.
                    return dr;
                }
            }

            // Reached only when no tracked entry matched; returns the first stored row that
            // satisfies the same predicate, or null. With no ordering, which row wins among
            // several matches is left to the store.
            return ent.LSMES.FirstOrDefault(r =>
                (string.IsNullOrEmpty(name) || name.Equals(r.MES_Name, StringComparison.OrdinalIgnoreCase)) &&
                (string.IsNullOrEmpty(type) || type.Equals(r.MES_Type, StringComparison.OrdinalIgnoreCase)) &&
                (!date.HasValue ? true : date == r.MES_Date));
        }

        /// <summary>
        /// Databse-Query
        ///     get the object from collection by Inspection and Name and or Type/Date
        /// </summary>
        /// <param name="inspection"></param>
        /// <param name="name"></param>
        /// <param name="type"></param>
        /// <param name="date"></param>
        public static LSMES FindByInspectionAndNameAndOrTypeAndOrDate(WCUSEREntities ent, Guid inspection, string name, string type, DateTime? date)
        {
            // Same wildcard rules as FindByNameAndOrTypeAndOrDate plus a required inspection
            // match; the inspection Guid alone is not enough, at least one of name, type or date
            // must be given or null is returned.
            if (string.IsNullOrEmpty(name) && string.IsNullOrEmpty(type) && !date.HasValue) return null;

            //first look in the local collection
            foreach (var item in (((ObjectContext)ent).ObjectStateManager.GetObjectStateEntries(
                                   EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted)
                                   .Where(r => r.Entity.GetType().Equals(typeof(LSMES)))))
            {
                // A record with a null MES_Inspection_FK never matches; otherwise its foreign key
                // must equal the given inspection before the name, type and date tests apply.
                LSMES dr = (LSMES)item.Entity;
                if (
                    dr.MES_Inspection_FK != null && dr.MES_Inspection_FK == inspection &&
                    (string.IsNullOrEmpty(name) || name.Equals(dr.MES_Name, StringComparison.OrdinalIgnoreCase)) &&
                    (string.IsNullOrEmpty(type) || type.Equals(dr.MES_Type, StringComparison.OrdinalIgnoreCase)) &&
                    (!date.HasValue ? true : date == dr.MES_Date)
                    )
                {
                    // A matching entry pending deletion ends the search with null, so the store is
                    // not consulted for it.
                    if (item.State == EntityState.Deleted) return null;

                    return dr;
                }
            }

            // Store fallback with the same predicate as the local scan, inspection test included;
            // returns null when no stored row matches.
            return ent.LSMES.FirstOrDefault(r =>
                    r.MES_Inspection_FK != null && r.MES_Inspection_FK == inspection &&
                    (string.IsNullOrEmpty(name) || name.Equals(r.MES_Name, StringComparison.OrdinalIgnoreCase)) &&
                    (string.IsNullOrEmpty(type) || type.Equals(r.MES_Type, StringComparison.OrdinalIgnoreCase)) &&
                    (!date.HasValue ? true : date == r.MES_Date));
        }

        /// <summary>
        /// Delete the object with undo information
        /// </summary>
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
        {
            // The deletion and undo handling live in BaseObjects.DeleteUndo; this method only
            // forwards its arguments and passes null for the last parameter.
            return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, null);
        }

        /// <summary>
        /// Database-Query
        /// execute query and return the highest MES_SortODER
        /// </summary>
        public static int MaxSortOrder(WCUSEREntities ent)
        {
            // The query asks for the single highest MES_SortOrder without tracking; it serves only
            // as a probe for whether any row comes back.
            ObjectQuery<LSMES> q = new System.Data.Entity.Core.Objects.ObjectQuery<LSMES>("SELECT TOP 1 MES_SortOrder FROM LSMES ORDER BY MES_SortOrder DESC", ent, MergeOption.NoTracking);

            // Top("1") limits the probe to one row. When it yields none, the row count of the
            // LSMES set is returned instead of a maximum.
            if (q.Top("1").Count() == 0)
            {
                return ent.LSMES.Count();
            }

            // Max runs over the nullable sort orders and skips nulls; GetValueOrDefault turns an
            // all-null result into 0. Example: sort orders 3, null and 7 give 7.
            return ent.LSMES.Select(r => r.MES_SortOrder).Max().GetValueOrDefault();
        }

        /// <summary>
        /// Database-Query
        /// execute query and return count of entries
        /// </summary>
        public static int Count(WCUSEREntities ent, string criteria)
        {
            // COUNT over the primary key counts each matching row once; criteria is appended
            // verbatim after WHERE, so it must be valid query syntax.
            string SQL = "SELECT COUNT(MES_PK) AS cnt FROM LSMES";
            if (!string.IsNullOrEmpty(criteria)) SQL += " WHERE " + criteria + " ";
            SQL += " ";

            ObjectQuery<int> q = new System.Data.Entity.Core.Objects.ObjectQuery<int>(SQL, ent, MergeOption.NoTracking);

            // The query yields one row holding the count, and its first element is the result;
            // with no matching rows that value is 0.
            return q.ToArray<int>()[0];
        }

        /// <summary>
        /// Database-Query
        /// - 1. Cast entity
        /// </summary>
        /// <returns>business object wrapping the entity</returns>
        public static LsMes Cast(LSMES obj)
        {
            // Wraps without copying; a null entity gives a wrapper that reports zero records, as
            // in the LSMES constructor.
            return new LsMes(obj);
        }

        /// <summary>
        /// string overwrite of ToString
        /// </summary>
        /// <returns></returns>
        override public string ToString()
        {
            // Name returns the fixed entity type name, so every instance prints the same text
            // whatever record it holds.
            return Name;
        }

        /// <summary>
        /// Overwrite of TypeOf
        /// </summary>
        /// <returns></returns>
        new public Type GetType()
        {
            // Declared with new, so it replaces object.GetType only when called through a
            // reference typed as LsMes; through a reference of type object the ordinary GetType
            // runs.
            return typeof(LsMes);
        }

        /// <summary>
        /// Get all properties that define the columns in the database table
        /// </summary>
        /// <returns></returns>
        override public PropertyInfo[] GetFieldProperties()
        {
            PropertyInfo[] allProperties = typeof(LSMES).GetProperties();

            // Only properties whose names begin with "MES_" count as table columns, so the three
            // V_MES_ flags and entity members such as EntityKey are left out.
            return allProperties.Where(r => r.Name.StartsWith("MES_")).ToArray();
        }

        #endregion custom methods


        #region internal methods

        /// <summary>
        /// Database-Query
        /// build the key
        /// </summary>
        private void CreateEntityKey()
        {
            // The key is assembled by hand from the context type name, the entity type name as set
            // name, and PrimaryKey, which reads MES_PK of element 0; MES_PK must therefore be set
            // first, as the named constructor and the PrimaryKey setter do.
            System.Data.Entity.Core.EntityKey ek = new System.Data.Entity.Core.EntityKey();
            ek.EntityContainerName = typeof(WCUSEREntities).Name.ToString();
            ek.EntitySetName = typeof(LSMES).Name;
            ek.EntityKeyValues = new System.Data.Entity.Core.EntityKeyMember[] { new System.Data.Entity.Core.EntityKeyMember("MES_PK", PrimaryKey) };
            // The assignment goes through the EntityKey setter, which writes to element 0 and
            // ignores failures, for example when there is no record.
            EntityKey = ek;
        }

 
         /// <summary>
        /// Database-Query
        /// execute Query, can be overwritten to set an other Entity-Base
         /// </summary>
         /// <returns></returns>
        internal override int MaxSortOrder(ObjectContext ent)
        {
            // Bridges the base-class call to the static overload; a context that is not a
            // WCUSEREntities makes the cast throw InvalidCastException.
            return MaxSortOrder((WCUSEREntities)ent);
        }


        #endregion internal methods

        #endregion Object-Operation



        #region additive Properties

        /// <summary>
        /// Get (child object) NODMPS
        /// </summary>
        /// <param name="criteria"></param>
        /// <param name="orderBy"></param>
        /// <param name="skip"></param>
        /// <param name="take"></param>
        /// <returns></returns>
        public NODMP[] NODMPS(string criteria=null, string orderBy = null, int skip = 0, int take = 0)
        {
            // Child lookup is delegated to OnSelectCallBack; when none is registered the method
            // returns null rather than an empty array.
            if (OnSelectCallBack != null)
            {
                // A caller filter is parenthesised and joined with AND to the foreign key test.
                // Example: criteria "MP_Number > 3" becomes "(MP_Number > 3) AND
                // (MP_Measurement_FK='…')" with this record's key inside the quotes; null or empty
                // criteria leaves only the key test.
                if (!string.IsNullOrEmpty(criteria)) criteria = "(" + criteria + ") AND ";
                criteria = criteria + "(" + "MP_Measurement_FK=" + "'" + PrimaryKey.ToString() + "')";

                // The callback is asked for LsMesPoint records, and its result must be castable to
                // NODMP[]; any other array type makes the cast throw, while null passes through.
                return (NODMP[])OnSelectCallBack(typeof(LsMesPoint), criteria, orderBy, skip, take);
            }
            return null;
        }


        /// <summary>
        /// Create a new point attached to the mes
        /// </summary>
        /// <param name="number"></param>
        /// <param name="state"></param>
        /// <param name="seekfirst"></param>
        /// <returns></returns>
        public LsMesPoint NewMesPoint(int number, int? state = null, bool seekfirst = false)
        {
            // Creation is delegated to OnNewCallBack; without it no point is created and null is
            // returned.
            if (OnNewCallBack != null)
            {
                // Arguments are passed in this order: an empty string, the number, the optional
                // state, this record's PrimaryKey and seekfirst. The result must be an LsMesPoint
                // or null, otherwise the cast throws.
                LsMesPoint mp = (LsMesPoint)OnNewCallBack(typeof(LsMesPoint), new object[] { "", number, state, PrimaryKey, seekfirst });

                if (IsValid(mp))
                {
                    // The foreign key is set again here, so a valid point is linked to this record
                    // whatever the callback did with the key argument.
                    mp.Data.MP_Measurement_FK = PrimaryKey;
                }

                // The point is returned even when IsValid rejects it, so callers must check it
                // themselves.
                return mp;
            }

            return null;
        }



        /// <summary>
        /// Get Name
        /// </summary>
        [DataMember]
        public override String Name
        {
            // Returns the entity type name, not MES_Name; the setter discards its value, and
            // NameGuid uses this text as a field name.
            get { return typeof(LSMES).Name; }
            set { }
        }
           
        /// <summary>
        /// Get NameGuid
        /// </summary>
        [DataMember]
        public override Guid? NameGuid
        {
            get 
            {
                // Looks up a field of WCUSERGuid named like the entity type and turns its value
                // into a Guid by converting it to text, so that text must parse as a Guid or the
                // Guid constructor throws FormatException. Without such a field the result is
                // null, and the setter ignores input.
                System.Reflection.FieldInfo fieldinfo = typeof(TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES.WCUSERGuid).GetField(Name);
                if (fieldinfo != null) return new Guid(fieldinfo.GetValue(typeof(TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES.WCUSERGuid)).ToString());
                else
                    return null;
            }
            set { }
        }
   
        /// <summary>
        /// Get EntityKey
        /// </summary>
        [DataMember]
        [Browsable(false)]
        public override EntityKey EntityKey
        {
            get 
            {
                // Any failure reading element 0, such as a null array or a null record, falls back
                // to the base class key.
                try { return m_object[0].EntityKey; }
                catch { return base.EntityKey; }
            }
            set 
            {
                // Failures are ignored, so setting a key on a wrapper without a record has no
                // effect.
                try { m_object[0].EntityKey = value; }
                catch { }
            }
        }

        /// <summary>
        /// Get EntityState
        /// </summary>
        [ReadOnly(true)]
        [Browsable(false)]
        [DataMember]
        public override EntityState EntityState
        {
            get
            {
                // Reports the state of element 0; without a record the base class value is used
                // instead.
                try { return m_object[0].EntityState; }
                catch { return base.EntityState; }
            }
            // Assignments are discarded; the state can only be read.
            set { }
         }

        /// <summary>
        /// Get Object
        /// </summary>
        [Browsable(false)]
        public override object[] Object
        {
            // Exposes the same array instance as DataSet, so callers can change the records
            // through it; assigning a new array is ignored.
            get { return m_object; }
            set { }
        }

        /// <summary>
        /// Get Current DataRow
        /// </summary>
        [DataMember]
        public TORLATIX.ValvaRia.Data.EF.LSMES Data
        {
            get
            {
                // Returns null when the array is null, when it is empty (through the caught
                // exception) and when element 0 itself is null.
                try { if (m_object != null) return m_object[0]; }
                catch { }
                return null;
            }
            set
            {
                // Replaces element 0 only; nothing recomputes ObjectState or the entity key, and a
                // null or empty array turns the set into a silent no-op.
                try { if (m_object != null) m_object[0] = value;}
                catch { }
            }
        }


        /// <summary>
        /// Get Current DataTable
        /// </summary>
        [DataMember]
        public TORLATIX.ValvaRia.Data.EF.LSMES[] DataSet
        {
            get
            {
                // Returns the array itself, not a copy.
                return m_object;
            }

            set
            {
                // Replaces the whole array; ObjectState still reports the count set at
                // construction and no entity key is rebuilt.
                m_object = value;
            }
        }


        /// <summary>
        /// Get/Set PrimaryKey-Field
        /// </summary>
        [DataMember]
        public override Guid PrimaryKey
        {
            get
            {
                // Guid.Empty is returned when the array or element 0 is missing, so it cannot be
                // told apart from a record whose key is empty.
                try { return m_object[0].MES_PK; }
                catch { return Guid.Empty; }
            }
            set
            {
                // Changing the key also rebuilds EntityKey from the new value; with no record both
                // steps are skipped silently.
                try { m_object[0].MES_PK = value; CreateEntityKey(); }
                catch { }
            }
        }

        /// <summary>
        /// Get/Set SortOrder-Field
        /// </summary>
        [DataMember]
        public override int SortOrder
        {
            // A null MES_SortOrder makes .Value throw, which is caught, so a null column and a
            // missing record both read as 0.
            get { try { return m_object[0].MES_SortOrder.Value; } catch (Exception) { return 0; } }
            // Unlike the getter, the setter is unguarded and throws when there is no record.
            set { m_object[0].MES_SortOrder = value; }
        }

        /// <summary>
        /// Get/Set SysData-Field
        /// </summary>
        [DataMember]
        public override decimal? SysData
        {
            // A null column and a missing record both read as null.
            get { try { return m_object[0].MES_SysData.Value; } catch (Exception) { return null; } }
            // Unguarded: throws when there is no record, unlike the getter.
            set { m_object[0].MES_SysData = value; }
        }

        /// <summary>
        /// Get/Set Softdeleted-Field
        /// </summary>
        [DataMember]
        public override DateTime? Deleted
        {
            // Reads null both when the column is null and when there is no record; the setter
            // ignores failures in the same way.
            get { try { return m_object[0].MES_Deleted; } catch { DateTime? a = null; return a; } }
            set { try { m_object[0].MES_Deleted = value; } catch { } }
        }

        /// <summary>
        /// Get/Set if object is found in DB
        /// </summary>
        [DataMember]
        public override bool Found
        {
            // Found is derived: true only when a record exists and Insertable is false. The setter
            // stores into the base class, which this getter never reads, so setting it does not
            // change the result.
            get { return ((Data != null) && (!Insertable)); }
            set { base.Found = value; }
        }

        /// <summary>
        /// Get/Set Timestamp
        /// </summary>
        [DataMember]
        public override DateTime? TimeStamp
        {
            // Reads null for a null column or a missing record; the setter ignores failures, so a
            // wrapper without a record accepts the value and drops it.
            get { try { return m_object[0].MES_TimeStamp; } catch { DateTime? a = null; return a; } }
            set { try { m_object[0].MES_TimeStamp = value; } catch { } }
        }

        #endregion additive Properties


        #region DataFields

        /// <summary>
        /// Get/Set value om index
        /// </summary>
        public override object this[int fieldNo]
        {
            get
            {
                // Field numbers run from 1 to 67 in the order of the column constants; 0, negative
                // numbers and anything above 67 throw. Element 0 is not guarded here, so with no
                // record any valid number throws as well.
                switch (fieldNo)
                {
                    case 1:
                        return m_object[0].MES_PK;
                    case 2:
                        return m_object[0].MES_Job_FK;
                    case 3:
                        return m_object[0].MES_Inspection_FK;
                    case 4:
                        return m_object[0].MES_Socket_FK;
                    case 5:
                        return m_object[0].MES_Type;
                    case 6:
                        return m_object[0].MES_Name;
                    case 7:
                        return m_object[0].MES_Method;
                    case 8:
                        return m_object[0].MES_Number;
                    case 9:
                        return m_object[0].MES_Date;
                    case 10:
                        return m_object[0].MES_Description;
                    case 11:
                        return m_object[0].MES_Visa;
                    case 12:
                        return m_object[0].MES_X_Axis;
                    case 13:
                        return m_object[0].MES_X_StartRef;
                    case 14:
                        return m_object[0].MES_X_EndRef;
                    case 15:
                        return m_object[0].MES_X_AxisFrom;
                    case 16:
                        return m_object[0].MES_X_AxisTo;
                    case 17:
                        return m_object[0].MES_X_AxisUnit;
                    case 18:
                        return m_object[0].MES_X_Dim;
                    case 19:
                        return m_object[0].MES_X_Color;
                    case 20:
                        return m_object[0].MES_Y_Axis;
                    case 21:
                        return m_object[0].MES_Y_StartRef;
                    case 22:
                        return m_object[0].MES_Y_EndRef;
                    case 23:
                        return m_object[0].MES_Y_AxisFrom;
                    case 24:
                        return m_object[0].MES_Y_AxisTo;
                    case 25:
                        return m_object[0].MES_Y_AxisUnit;
                    case 26:
                        return m_object[0].MES_Y_Dim;
                    case 27:
                        return m_object[0].MES_Y_Color;
                    case 28:
                        return m_object[0].MES_Z_Axis;
                    case 29:
                        return m_object[0].MES_Z_StartRef;
                    case 30:
                        return m_object[0].MES_Z_EndRef;
                    case 31:
                        return m_object[0].MES_Z_AxisFrom;
                    case 32:
                        return m_object[0].MES_Z_AxisTo;
                    case 33:
                        return m_object[0].MES_Z_AxisUnit;
                    case 34:
                        return m_object[0].MES_Z_Dim;
                    case 35:
                        return m_object[0].MES_Z_Color;
                    case 36:
                        return m_object[0].MES_StartPoint;
                    case 37:
                        return m_object[0].MES_EndPoint;
                    case 38:
                        return m_object[0].MES_Control;
                    case 39:
                        return m_object[0].MES_Reason;
                    case 40:
                        return m_object[0].MES_WaterLevel;
                    case 41:
                        return m_object[0].MES_Weather;
                    case 42:
                        return m_object[0].MES_Equipment_REF;
                    case 43:
                        return m_object[0].MES_Procedure;
                    case 44:
                        return m_object[0].MES_SlowDownDuration;
                    case 45:
                        return m_object[0].MES_TestValue;
                    case 46:
                        return m_object[0].MES_TestDuration;
                    case 47:
                        return m_object[0].MES_AllowedLoss;
                    case 48:
                        return m_object[0].MES_MinAllowed;
                    case 49:
                        return m_object[0].MES_TimeStart;
                    case 50:
                        return m_object[0].MES_TimeSlowDown;
                    case 51:
                        return m_object[0].MES_TimeTestStart;
                    case 52:
                        return m_object[0].MES_TimeTestEnd;
                    case 53:
                        return m_object[0].MES_TimeEnd;
                    case 54:
                        return m_object[0].MES_Precision;
                    case 55:
                        return m_object[0].MES_GelActive;
                    case 56:
                        return m_object[0].MES_GelAmount;
                    case 57:
                        return m_object[0].MES_Quality;
                    case 58:
                        return m_object[0].MES_CorrectionValue;
                    case 59:
                        return m_object[0].MES_Memo;
                    case 60:
                        return m_object[0].MES_Point_REF;
                    case 61:
                        return m_object[0].MES_SortOrder;
                    case 62:
                        return m_object[0].MES_SysData;
                    case 63:
                        return m_object[0].MES_Deleted;
                    case 64:
                        return m_object[0].MES_TimeStamp;
                    case 65:
                        // The three V_MES_ flags come last, as numbers 65 to 67.
                        return m_object[0].V_MES_Initialized;
                    case 66:
                        return m_object[0].V_MES_Executed;
                    case 67:
                        return m_object[0].V_MES_Cancelled;
                    default:
                        // Unknown numbers raise a plain Exception whose message contains the
                        // requested number.
                        throw new Exception("Property-Index out off range MES_PK -> Field index: " + fieldNo.ToString() + " not defined");
                }
            }
            set
            {
                try
                {
                    // Values are unboxed with direct casts, so the boxed type must match exactly:
                    // a boxed int 5 for field 13 fails with InvalidCastException, while null is
                    // accepted for every nullable column.
                    switch (fieldNo)
                    {
                        case 1:
                            // MES_PK is unboxed to a non-nullable Guid, so null throws; unlike the
                            // PrimaryKey property, this does not rebuild EntityKey.
                            m_object[0].MES_PK = (Guid)value;
                            break;
                        case 2:
                            m_object[0].MES_Job_FK = (Guid?)value;
                            break;
                        case 3:
                            m_object[0].MES_Inspection_FK = (Guid?)value;
                            break;
                        case 4:
                            m_object[0].MES_Socket_FK = (Guid?)value;
                            break;
                        case 5:
                            // Text columns go through CoreLib.ToString with a length per column:
                            // 10 here, 200 for the description, 2000 for the memo and 50 for every
                            // other text field.
                            m_object[0].MES_Type = ValvaRiaBusiness.CoreLib.ToString(value, 10);
                            break;
                        case 6:
                            m_object[0].MES_Name = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                            break;
                        case 7:
                            m_object[0].MES_Method = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                            break;
                        case 8:
                            m_object[0].MES_Number = (int?)value;
                            break;
                        case 9:
                            m_object[0].MES_Date = (DateTime?)value;
                            break;
                        case 10:
                            m_object[0].MES_Description = ValvaRiaBusiness.CoreLib.ToString(value, 200);
                            break;
                        case 11:
                            m_object[0].MES_Visa = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                            break;
                        case 12:
                            m_object[0].MES_X_Axis = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                            break;
                        case 13:
                            m_object[0].MES_X_StartRef = (decimal?)value;
                            break;
                        case 14:
                            m_object[0].MES_X_EndRef = (decimal?)value;
                            break;
                        case 15:
                            m_object[0].MES_X_AxisFrom = (decimal?)value;
                            break;
                        case 16:
                            m_object[0].MES_X_AxisTo = (decimal?)value;
                            break;
                        case 17:
                            m_object[0].MES_X_AxisUnit = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                            break;
                        case 18:
                            m_object[0].MES_X_Dim = (decimal?)value;
                            break;
                        case 19:
                            m_object[0].MES_X_Color = (int?)value;
                            break;
                        case 20:
                            m_object[0].MES_Y_Axis = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                            break;
                        case 21:
                            m_object[0].MES_Y_StartRef = (decimal?)value;
                            break;
                        case 22:
                            m_object[0].MES_Y_EndRef = (decimal?)value;
                            break;
                        case 23:
                            m_object[0].MES_Y_AxisFrom = (decimal?)value;
                            break;
                        case 24:
                            m_object[0].MES_Y_AxisTo = (decimal?)value;
                            break;
                        case 25:
                            m_object[0].MES_Y_AxisUnit = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                            break;
                        case 26:
                            m_object[0].MES_Y_Dim = (decimal?)value;
                            break;
                        case 27:
                            m_object[0].MES_Y_Color = (int?)value;
                            break;
                        case 28:
                            m_object[0].MES_Z_Axis = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                            break;
                        case 29:
                            m_object[0].MES_Z_StartRef = (decimal?)value;
                            break;
                        case 30:
                            m_object[0].MES_Z_EndRef = (decimal?)value;
                            break;
                        case 31:
                            m_object[0].MES_Z_AxisFrom = (decimal?)value;
                            break;
                        case 32:
                            m_object[0].MES_Z_AxisTo = (decimal?)value;
                            break;
                        case 33:
                            m_object[0].MES_Z_AxisUnit = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                            break;
                        case 34:
                            m_object[0].MES_Z_Dim = (decimal?)value;
                            break;
                        case 35:
                            m_object[0].MES_Z_Color = (int?)value;
                            break;
                        case 36:
                            m_object[0].MES_StartPoint = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                            break;
                        case 37:
                            m_object[0].MES_EndPoint = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                            break;
                        case 38:
                            // MES_Control takes a boxed long; a boxed int fails the cast.
                            m_object[0].MES_Control = (long?)value;
                            break;
                        case 39:
                            m_object[0].MES_Reason = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                            break;
                        case 40:
                            m_object[0].MES_WaterLevel = (decimal?)value;
                            break;
                        case 41:
                            m_object[0].MES_Weather = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                            break;
                        case 42:
                            m_object[0].MES_Equipment_REF = (Guid?)value;
                            break;
                        case 43:
                            m_object[0].MES_Procedure = (int?)value;
                            break;
                        case 44:
                            // The duration columns are DateTime? here, so a TimeSpan value fails
                            // the cast; the same applies to field 46.
                            m_object[0].MES_SlowDownDuration = (DateTime?)value;
                            break;
                        case 45:
                            m_object[0].MES_TestValue = (decimal?)value;
                            break;
                        case 46:
                            m_object[0].MES_TestDuration = (DateTime?)value;
                            break;
                        case 47:
                            m_object[0].MES_AllowedLoss = (decimal?)value;
                            break;
                        case 48:
                            m_object[0].MES_MinAllowed = (decimal?)value;
                            break;
                        case 49:
                            m_object[0].MES_TimeStart = (DateTime?)value;
                            break;
                        case 50:
                            m_object[0].MES_TimeSlowDown = (DateTime?)value;
                            break;
                        case 51:
                            m_object[0].MES_TimeTestStart = (DateTime?)value;
                            break;
                        case 52:
                            m_object[0].MES_TimeTestEnd = (DateTime?)value;
                            break;
                        case 53:
                            m_object[0].MES_TimeEnd = (DateTime?)value;
                            break;
                        case 54:
                            m_object[0].MES_Precision = (decimal?)value;
                            break;
                        case 55:
                            // MES_GelActive accepts a boxed bool or null.
                            m_object[0].MES_GelActive = (bool?)value;
                            break;
                        case 56:
                            m_object[0].MES_GelAmount = (decimal?)value;
                            break;
                        case 57:
                            m_object[0].MES_Quality = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                            break;
                        case 58:
                            m_object[0].MES_CorrectionValue = (decimal?)value;
                            break;
                        case 59:
                            m_object[0].MES_Memo = ValvaRiaBusiness.CoreLib.ToString(value, 2000);
                            break;
                        case 60:
                            m_object[0].MES_Point_REF = (Guid?)value;
                            break;
                        case 61:
                            m_object[0].MES_SortOrder = (int?)value;
                            break;
                        case 62:
                            m_object[0].MES_SysData = (decimal?)value;
                            break;
                        case 63:
                            m_object[0].MES_Deleted = (DateTime?)value;
                            break;
                        case 64:
                            m_object[0].MES_TimeStamp = (DateTime?)value;
                            break;
                        case 65:
                            // The V_MES_ flags are non-nullable, so null or any non-bool value
                            // throws.
                            m_object[0].V_MES_Initialized = (bool)value;
                            break;
                        case 66:
                            m_object[0].V_MES_Executed = (bool)value;
                            break;
                        case 67:
                            m_object[0].V_MES_Cancelled = (bool)value;
                            break;
                        default:
                           // Numbers outside 1 to 67 raise a plain Exception naming the requested
                           // number.
                           throw new Exception("Property-Index out off range MES_PK -> Field index: " + fieldNo.ToString() + " not defined");
                    }
                }
                catch (Exception err)
                {
                    // The catch only rethrows, so any cast or range error reaches the caller and
                    // the field keeps its previous value.
                    throw err;
                }
            }
        }

        /// <summary>
        /// Get/Set value by Fieldname
        /// </summary>
        public override object this[string fieldName]
        {
            get
            {
                // Matching ignores case: the name is upper-cased and compared with the upper-case
                // form of each column constant, so "mes_name" and "MES_Name" both select MES_NAME.
                // A null name throws NullReferenceException before the switch is reached.
                switch (fieldName.ToUpper())
                {
                    case "MES_PK":
                        return m_object[0].MES_PK;
                    case "MES_JOB_FK":
                        return m_object[0].MES_Job_FK;
                    case "MES_INSPECTION_FK":
                        return m_object[0].MES_Inspection_FK;
                    case "MES_SOCKET_FK":
                        return m_object[0].MES_Socket_FK;
                    case "MES_TYPE":
                        return m_object[0].MES_Type;
                    case "MES_NAME":
                        return m_object[0].MES_Name;
                    case "MES_METHOD":
                        return m_object[0].MES_Method;
                    case "MES_NUMBER":
                        return m_object[0].MES_Number;
                    case "MES_DATE":
                        return m_object[0].MES_Date;
                    case "MES_DESCRIPTION":
                        return m_object[0].MES_Description;
                    case "MES_VISA":
                        return m_object[0].MES_Visa;
                    case "MES_X_AXIS":
                        return m_object[0].MES_X_Axis;
                    case "MES_X_STARTREF":
                        return m_object[0].MES_X_StartRef;
                    case "MES_X_ENDREF":
                        return m_object[0].MES_X_EndRef;
                    case "MES_X_AXISFROM":
                        return m_object[0].MES_X_AxisFrom;
                    case "MES_X_AXISTO":
                        return m_object[0].MES_X_AxisTo;
                    case "MES_X_AXISUNIT":
                        return m_object[0].MES_X_AxisUnit;
                    case "MES_X_DIM":
                        return m_object[0].MES_X_Dim;
                    case "MES_X_COLOR":
                        return m_object[0].MES_X_Color;
                    case "MES_Y_AXIS":
                        return m_object[0].MES_Y_Axis;
                    case "MES_Y_STARTREF":
                        return m_object[0].MES_Y_StartRef;
                    case "MES_Y_ENDREF":
                        return m_object[0].MES_Y_EndRef;
                    case "MES_Y_AXISFROM":
                        return m_object[0].MES_Y_AxisFrom;
                    case "MES_Y_AXISTO":
                        return m_object[0].MES_Y_AxisTo;
                    case "MES_Y_AXISUNIT":
                        return m_object[0].MES_Y_AxisUnit;
                    case "MES_Y_DIM":
                        return m_object[0].MES_Y_Dim;
                    case "MES_Y_COLOR":
                        return m_object[0].MES_Y_Color;
                    case "MES_Z_AXIS":
                        return m_object[0].MES_Z_Axis;
                    case "MES_Z_STARTREF":
                        return m_object[0].MES_Z_StartRef;
                    case "MES_Z_ENDREF":
                        return m_object[0].MES_Z_EndRef;
                    case "MES_Z_AXISFROM":
                        return m_object[0].MES_Z_AxisFrom;
                    case "MES_Z_AXISTO":
                        return m_object[0].MES_Z_AxisTo;
                    case "MES_Z_AXISUNIT":
                        return m_object[0].MES_Z_AxisUnit;
                    case "MES_Z_DIM":
                        return m_object[0].MES_Z_Dim;
                    case "MES_Z_COLOR":
                        return m_object[0].MES_Z_Color;
                    case "MES_STARTPOINT":
                        return m_object[0].MES_StartPoint;
                    case "MES_ENDPOINT":
                        return m_object[0].MES_EndPoint;
                    case "MES_CONTROL":
                        return m_object[0].MES_Control;
                    case "MES_REASON":
                        return m_object[0].MES_Reason;
                    case "MES_WATERLEVEL":
                        return m_object[0].MES_WaterLevel;
                    case "MES_WEATHER":
                        return m_object[0].MES_Weather;
                    case "MES_EQUIPMENT_REF":
                        return m_object[0].MES_Equipment_REF;
                    case "MES_PROCEDURE":
                        return m_object[0].MES_Procedure;
                    case "MES_SLOWDOWNDURATION":
                        return m_object[0].MES_SlowDownDuration;
                    case "MES_TESTVALUE":
                        return m_object[0].MES_TestValue;
                    case "MES_TESTDURATION":
                        return m_object[0].MES_TestDuration;
                    case "MES_ALLOWEDLOSS":
                        return m_object[0].MES_AllowedLoss;
                    case "MES_MINALLOWED":
                        return m_object[0].MES_MinAllowed;
                    case "MES_TIMESTART":
                        return m_object[0].MES_TimeStart;
                    case "MES_TIMESLOWDOWN":
                        return m_object[0].MES_TimeSlowDown;
                    case "MES_TIMETESTSTART":
                        return m_object[0].MES_TimeTestStart;
                    case "MES_TIMETESTEND":
                        return m_object[0].MES_TimeTestEnd;
                    case "MES_TIMEEND":
                        return m_object[0].MES_TimeEnd;
                    case "MES_PRECISION":
                        return m_object[0].MES_Precision;
                    case "MES_GELACTIVE":
                        return m_object[0].MES_GelActive;
                    case "MES_GELAMOUNT":
                        return m_object[0].MES_GelAmount;
                    case "MES_QUALITY":
                        return m_object[0].MES_Quality;
                    case "MES_CORRECTIONVALUE":
                        return m_object[0].MES_CorrectionValue;
                    case "MES_MEMO":
                        return m_object[0].MES_Memo;
                    case "MES_POINT_REF":
                        return m_object[0].MES_Point_REF;
                    case "MES_SORTORDER":
                        return m_object[0].MES_SortOrder;
                    case "MES_SYSDATA":
                        return m_object[0].MES_SysData;
                    case "MES_DELETED":
                        return m_object[0].MES_Deleted;
                    case "MES_TIMESTAMP":
                        return m_object[0].MES_TimeStamp;
                    case "V_MES_INITIALIZED":
                        return m_object[0].V_MES_Initialized;
                    case "V_MES_EXECUTED":
                        return m_object[0].V_MES_Executed;
                    case "V_MES_CANCELLED":
                        return m_object[0].V_MES_Cancelled;
                }
                // Reached only when no case matched; the message always contains MES_PK followed
                // by the unknown name.
                throw new Exception("Property MES_PK throws 'field with index [" + fieldName + "] not defined'");
            }
            set
            {
                try
                {
                    // Same case-insensitive matching as the getter, and the same exact-type
                    // unboxing as the numeric setter.
                    switch (fieldName.ToUpper())
                    {
                        case "MES_PK":
                            // A null value throws here, because MES_PK is a non-nullable Guid;
                            // EntityKey is not rebuilt.
                            m_object[0].MES_PK = (Guid)value;
                            break;
                        case "MES_JOB_FK":
                            m_object[0].MES_Job_FK = (Guid?)value;
                            break;
                        case "MES_INSPECTION_FK":
                            m_object[0].MES_Inspection_FK = (Guid?)value;
                            break;
                        case "MES_SOCKET_FK":
                            m_object[0].MES_Socket_FK = (Guid?)value;
                            break;
                        case "MES_TYPE":
                            // Same lengths as the numeric setter: 10 for the type, 200 for the
                            // description, 2000 for the memo, 50 otherwise.
                            m_object[0].MES_Type = ValvaRiaBusiness.CoreLib.ToString(value, 10);
                            break;
                        case "MES_NAME":
                            m_object[0].MES_Name = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                            break;
                        case "MES_METHOD":
                            m_object[0].MES_Method = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                            break;
                        case "MES_NUMBER":
                            m_object[0].MES_Number = (int?)value;
                            break;
                        case "MES_DATE":
                            m_object[0].MES_Date = (DateTime?)value;
                            break;
                        case "MES_DESCRIPTION":
                            m_object[0].MES_Description = ValvaRiaBusiness.CoreLib.ToString(value, 200);
                            break;
                        case "MES_VISA":
                            m_object[0].MES_Visa = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                            break;
                        case "MES_X_AXIS":
                            m_object[0].MES_X_Axis = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                            break;
                        case "MES_X_STARTREF":
                            m_object[0].MES_X_StartRef = (decimal?)value;
                            break;
                        case "MES_X_ENDREF":
                            m_object[0].MES_X_EndRef = (decimal?)value;
                            break;
                        case "MES_X_AXISFROM":
                            m_object[0].MES_X_AxisFrom = (decimal?)value;
                            break;
                        case "MES_X_AXISTO":
                            m_object[0].MES_X_AxisTo = (decimal?)value;
                            break;
                        case "MES_X_AXISUNIT":
                            m_object[0].MES_X_AxisUnit = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                            break;
                        case "MES_X_DIM":
                            m_object[0].MES_X_Dim = (decimal?)value;
                            break;
                        case "MES_X_COLOR":
                            m_object[0].MES_X_Color = (int?)value;
                            break;
                        case "MES_Y_AXIS":
                            m_object[0].MES_Y_Axis = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                            break;
                        case "MES_Y_STARTREF":
                            m_object[0].MES_Y_StartRef = (decimal?)value;
                            break;
                        case "MES_Y_ENDREF":
                            m_object[0].MES_Y_EndRef = (decimal?)value;
                            break;
                        case "MES_Y_AXISFROM":
                            m_object[0].MES_Y_AxisFrom = (decimal?)value;
                            break;
                        case "MES_Y_AXISTO":
                            m_object[0].MES_Y_AxisTo = (decimal?)value;
                            break;
                        case "MES_Y_AXISUNIT":
                            m_object[0].MES_Y_AxisUnit = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                            break;
                        case "MES_Y_DIM":
                            m_object[0].MES_Y_Dim = (decimal?)value;
                            break;
                        case "MES_Y_COLOR":
                            m_object[0].MES_Y_Color = (int?)value;
                            break;
                        case "MES_Z_AXIS":
                            m_object[0].MES_Z_Axis = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                            break;
                        case "MES_Z_STARTREF":
                            m_object[0].MES_Z_StartRef = (decimal?)value;
                            break;
                        case "MES_Z_ENDREF":
                            m_object[0].MES_Z_EndRef = (decimal?)value;
                            break;
                        case "MES_Z_AXISFROM":
                            m_object[0].MES_Z_AxisFrom = (decimal?)value;
                            break;
                        case "MES_Z_AXISTO":
                            m_object[0].MES_Z_AxisTo = (decimal?)value;
                            break;
                        case "MES_Z_AXISUNIT":
                            m_object[0].MES_Z_AxisUnit = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                            break;
                        case "MES_Z_DIM":
                            m_object[0].MES_Z_Dim = (decimal?)value;
                            break;
                        case "MES_Z_COLOR":
                            m_object[0].MES_Z_Color = (int?)value;
                            break;
                        case "MES_STARTPOINT":
                            m_object[0].MES_StartPoint = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                            break;
                        case "MES_ENDPOINT":
                            m_object[0].MES_EndPoint = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                            break;
                        case "MES_CONTROL":
                            // Needs a boxed long, as with field number 38.
                            m_object[0].MES_Control = (long?)value;
                            break;
                        case "MES_REASON":
                            m_object[0].MES_Reason = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                            break;
                        case "MES_WATERLEVEL":
                            m_object[0].MES_WaterLevel = (decimal?)value;
                            break;
                        case "MES_WEATHER":
                            m_object[0].MES_Weather = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                            break;
                        case "MES_EQUIPMENT_REF":
                            m_object[0].MES_Equipment_REF = (Guid?)value;
                            break;
                        case "MES_PROCEDURE":
                            m_object[0].MES_Procedure = (int?)value;
                            break;
                        case "MES_SLOWDOWNDURATION":
                            // A DateTime or null is needed here, as for MES_TESTDURATION; a
                            // TimeSpan fails the cast.
                            m_object[0].MES_SlowDownDuration = (DateTime?)value;
                            break;
                        case "MES_TESTVALUE":
                            m_object[0].MES_TestValue = (decimal?)value;
                            break;
                        case "MES_TESTDURATION":
                            m_object[0].MES_TestDuration = (DateTime?)value;
                            break;
                        case "MES_ALLOWEDLOSS":
                            m_object[0].MES_AllowedLoss = (decimal?)value;
                            break;
                        case "MES_MINALLOWED":
                            m_object[0].MES_MinAllowed = (decimal?)value;
                            break;
                        case "MES_TIMESTART":
                            m_object[0].MES_TimeStart = (DateTime?)value;
                            break;
                        case "MES_TIMESLOWDOWN":
                            m_object[0].MES_TimeSlowDown = (DateTime?)value;
                            break;
                        case "MES_TIMETESTSTART":
                            m_object[0].MES_TimeTestStart = (DateTime?)value;
                            break;
                        case "MES_TIMETESTEND":
                            m_object[0].MES_TimeTestEnd = (DateTime?)value;
                            break;
                        case "MES_TIMEEND":
                            m_object[0].MES_TimeEnd = (DateTime?)value;
                            break;
                        case "MES_PRECISION":
                            m_object[0].MES_Precision = (decimal?)value;
                            break;
                        case "MES_GELACTIVE":
                            m_object[0].MES_GelActive = (bool?)value;
                            break;
                        case "MES_GELAMOUNT":
                            m_object[0].MES_GelAmount = (decimal?)value;
                            break;
                        case "MES_QUALITY":
                            m_object[0].MES_Quality = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                            break;
                        case "MES_CORRECTIONVALUE":
                            m_object[0].MES_CorrectionValue = (decimal?)value;
                            break;
                        case "MES_MEMO":
                            m_object[0].MES_Memo = ValvaRiaBusiness.CoreLib.ToString(value, 2000);
                            break;
                        case "MES_POINT_REF":
                            m_object[0].MES_Point_REF = (Guid?)value;
                            break;
                        case "MES_SORTORDER":
                            m_object[0].MES_SortOrder = (int?)value;
                            break;
                        case "MES_SYSDATA":
                            m_object[0].MES_SysData = (decimal?)value;
                            break;
                        case "MES_DELETED":
                            m_object[0].MES_Deleted = (DateTime?)value;
                            break;
                        case "MES_TIMESTAMP":
                            m_object[0].MES_TimeStamp = (DateTime?)value;
                            break;
                        case "V_MES_INITIALIZED":
                            // The V_MES_ flags unbox to non-nullable bool, so null throws.
                            m_object[0].V_MES_Initialized = (bool)value;
                            break;
                        case "V_MES_EXECUTED":
                            m_object[0].V_MES_Executed = (bool)value;
                            break;
                        case "V_MES_CANCELLED":
                            m_object[0].V_MES_Cancelled = (bool)value;
                            break;
                        default:
                            // Unknown names raise a plain Exception that carries the given name.
                            throw new Exception("Property MES_PK throws 'field with index [" + fieldName + "] not defined'");
                    }
                }
                catch (Exception err)
                {
                    // Rethrows unchanged to the caller; a failed cast leaves the column as it was.
                    throw err;
                }
            }
        }

        #endregion DataFields
    }
}
