/*
 * Wraps rows of the LEG entity in a business object that the rest of the business layer handles
 * through the BaseObjects members: primary key, sort order, timestamps, entity key and state, and
 * field access by number or name. The rows sit in one array that nearly every instance member
 * reads at index 0, so one Leg normally stands for one LEG record. The static helpers run Entity
 * SQL or LINQ against a WCUSEREntities context to find, count, list and page LEG rows, and they
 * return raw LEG entities that Cast or the constructors can wrap. Most property getters swallow
 * exceptions and return a neutral value, so an empty wrapper reads as Guid.Empty, 0 or null
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using TORLATIX.ValvaRia.Data.EF;
using System.Data.Entity;
using System.Data.Entity.Core;
namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Serialized through DataContract, and the Data, DataSet and overridden field properties are
    /// data members. The default property is Name, which always yields the entity type name "LEG"
    /// whatever record is wrapped.
    /// </summary>
    [DefaultProperty("Name"), Serializable()]
    [DataContract()]
    public sealed class Leg:BaseObjects
    {
        public const string OBJECT_NAME = "Leg";
        #region CONSTANTs & Variables
        /// <summary>
        /// Besides naming the table, this is also the entity set name that FindByPK puts after the
        /// container name when it builds an EntityKey.
        /// </summary>
        public const string TABLE_NAME = @"LEG";
        /// <summary>
        /// Also used as the key member name in entity keys and as the column name in the
        /// related-row criteria that POLYLINES builds.
        /// </summary>
        public const string LEG_PK = @"LEG_PK";
        public const string LEG_KEY = @"LEG_Key";
        public const string LEG_TYPE = @"LEG_Type";
        public const string LEG_DESCRIPTION = @"LEG_Description";
        public const string LEG_LENGTH = @"LEG_Length";
        public const string LEG_SORTORDER = @"LEG_SortOrder";
        public const string LEG_SYSDATA = @"LEG_SysData";
        public const string LEG_DELETED = @"LEG_Deleted";
        public const string LEG_TIMESTAMP = @"LEG_TimeStamp";
        #endregion

        /// <summary>
        /// Backing store shared by Data, DataSet, Object and every field property. The
        /// single-record constructors put exactly one element here, while the array constructor and
        /// the DataSet setter can put any number of elements, or null. Getters guard against a null
        /// array or an empty slot with try/catch.
        /// </summary>
        private LEG[] m_object;

        /// <summary>
        /// Creates a new record ready to insert: the new LEG gets a fresh Guid key, the given key
        /// and type, and a matching entity key. Defaults are "New Leg" and "UKN".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Leg(string key = "New Leg", string type = "UKN") : base(true)
        {
            // EXPLICIT NEW
            m_object = null;
            m_object = new LEG[1];
            m_object[0] = new LEG();
            // The primary key has to be set before CreateEntityKey runs, because that method reads
            // PrimaryKey. If the order were swapped, the entity key would carry the LEG's default
            // key value.
            m_object[0].LEG_PK = System.Guid.NewGuid();
            m_object[0].LEG_Key = key;
            m_object[0].LEG_Type = type;
            this.CreateEntityKey();

            // The second argument follows the number of wrapped records, as the array constructor
            // shows by passing obj.Length; here it is 1.
            base.ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// Looks a record up by its LEG_Key without regard to case. It first searches entities the
        /// context already tracks in any state and only then queries the LEG set. A null or empty
        /// key returns null at once.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static LEG FindByKey(WCUSEREntities ent, string key)
        {
            LEG found = null;
            IEnumerable<ObjectStateEntry> stateResult;
            if (string.IsNullOrEmpty(key)) return null;


            // FIND IN LOCAL INITED OBJECTS
            stateResult = ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => (r.Entity.GetType()).Equals(typeof(LEG)));
            // Only the first tracked LEG whose key matches counts. If none matches, the loop ends
            // and the database query decides the result.
            foreach (ObjectStateEntry stateEntry in stateResult)
            {
                found = (LEG)stateEntry.Entity;
                if (key.Equals(found.LEG_Key, StringComparison.OrdinalIgnoreCase))
                {
                    // A tracked entity marked Deleted hides the row: null is returned even if the
                    // row still exists in the database, because that change has not been saved
                    // yet.
                    if (stateEntry.State == System.Data.Entity.EntityState.Deleted) return null;
                    return found;
                }
            }
            // FIND IN DATABASE
            return ent.LEG.FirstOrDefault(r => r.LEG_Key.Equals(key, StringComparison.OrdinalIgnoreCase));
        }


        // BASEOBJECTS
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
        {
            // Deletion is handed straight to DeleteUndo with the same context, object, undo point,
            // user, workstation and options.
            return DeleteUndo(ent, obj, undoPoint, user, workstation, options);
        }
        /// <summary>
        /// Builds an Entity SQL query of distinct PrimaryKey, Name and Description columns over LEG
        /// aliased as T0. Criteria and orderBy are inserted as text, so they must refer to columns
        /// through T0, as the SortOrderBy constants do. Results are paged and turned into navigator
        /// objects.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static NavigatorObjects[] NavigatorShortList(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            string sql = "";

            sql += @"SELECT DISTINCT T0.LEG_PK AS PrimaryKey, T0.LEG_Key AS Name, T0.LEG_Description AS Description";
            sql += @" FROM LEG AS T0";

            // Criteria are added without changes. An empty or null string leaves out the WHERE
            // clause, so every row is selected.
            if (!string.IsNullOrEmpty(criteria)) sql += " WHERE " + criteria + " ";

            sql += " ";
            if (!string.IsNullOrEmpty(orderBy)) sql += " ORDER BY " + orderBy;


            IQueryable<DbDataRecord> result;
            // Skip and take each apply only when positive, and zero or a negative value means no
            // limit. For example, skip 20 and take 10 returns the 21st to 30th rows; skip 0 and
            // take 10 returns the first 10.
            if (skip > 0 && take > 0)
                result = new ObjectQuery<DbDataRecord>(sql, ent, MergeOption).Skip(skip).Take(take);
            else if (skip > 0)
                result = new ObjectQuery<DbDataRecord>(sql, ent, MergeOption).Skip(skip);
            else if (take > 0)
                result = new ObjectQuery<DbDataRecord>(sql, ent, MergeOption).Take(take);
            else
                result = new ObjectQuery<DbDataRecord>(sql, ent, MergeOption);

            // The query runs here. ToNavigatorObjects converts each returned record, and the
            // results are copied into an array.
            return result.ToNavigatorObjects().ToArray();
        }
        /// <summary>
        /// Reuses LEGS with the same criteria, ordering and paging, then copies only the Value and
        /// Display of each LEG into a tree-view item.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static TreeViewObjects[] TreeViewShortList(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            var result = LEGS(ent, criteria, orderBy, skip, take);
            return result.Select(r => new TreeViewObjects() { Value = r.Value, Display = r.Display }).ToArray();
        }
        /// <summary>
        /// This override and AddDocument below add nothing and forward their arguments to the base
        /// implementation unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override DOCU[] DOCUMENTS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            return base.DOCUMENTS(criteria, orderBy, skip, take);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override DocuX AddDocument(Docu obj, bool exclusive)
        {
            return base.AddDocument(obj, exclusive);
        }

        // RELATED
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public POLYLINE[] POLYLINES(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            // Related polylines are fetched only through the select callback. Without one, null is
            // returned instead of an empty array.
            if (OnSelectCallBack != null)
            {
                if (!string.IsNullOrEmpty(criteria)) criteria = "(" + criteria + ") AND ";
                // Existing criteria are put in parentheses and ANDed with a filter on this
                // record's key. For example, "A = 1" becomes "(A = 1) AND LEG_PK = <this
                // PrimaryKey> ". The callback always gets 0 for skip and take.
                criteria = criteria + LEG_PK + " = " + PrimaryKey + " ";
                return (POLYLINE[])OnSelectCallBack(typeof(POLYLINE), criteria, orderBy, 0, 0);
            }
            else return null;
        }

        #region FIELD PROPERTIES (NotMapped)
        #region m_Name
        /// <summary>
        /// Always returns the entity type name "LEG", and the setter discards the value it is
        /// given. NameGuid and ToString depend on this value.
        /// </summary>
        [DataMember()]
        public override string Name {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return typeof(LEG).Name; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        [DataMember()]
        public override Guid? NameGuid
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Reflection looks for a field on WCUSERGuid whose name equals Name, which is
                // "LEG". If no such field exists, NameGuid is null.
                FieldInfo info = typeof(TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES.WCUSERGuid).GetField(Name);
                // The field's value is turned into a string and parsed as a Guid, so a value that
                // does not parse throws FormatException here. The object passed to GetValue is
                // ignored for a static field.
                if (info != null) return new Guid(info.GetValue(typeof(TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES.WCUSERGuid)).ToString());
                return null;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        #endregion
        #region EntityKey
        /// <summary>
        /// EntityObjectu
        /// </summary>
        [DataMember()]
        [Browsable(false)]
        public override EntityKey EntityKey
        {
            // Reads the key of the wrapped entity when index 0 holds an EntityObject. A null
            // array, an empty slot or a failed cast falls through to the base class key.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                try
                {
                    return ((System.Data.Entity.Core.Objects.DataClasses.EntityObject)m_object[0]).EntityKey;
                }
                catch { }
                return base.EntityKey;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // A failed assignment, for example when no record is wrapped, is ignored silently,
                // so the entity key stays unset.
                try { ((System.Data.Entity.Core.Objects.DataClasses.EntityObject)m_object[0]).EntityKey = value; }
                catch
                {
                }
            }
        }
        #endregion
        #region EntityState
        /// <summary>
        /// EntityObjectu
        /// </summary>
        [DataMember()]
        [ReadOnly(true)]
        [Browsable(false)]
        public override EntityState EntityState
        {
            // Like EntityKey, this reports the wrapped entity's state when one is present and the
            // base state otherwise. The setter ignores every value.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                try
                {
                    return ((System.Data.Entity.Core.Objects.DataClasses.EntityObject)m_object[0]).EntityState;
                }
                catch { }
                return base.EntityState;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        #endregion
        #region Object
        [Browsable(false)]
        public override object[] Object
        {
            // Gives out the backing array itself rather than a copy, so changing its elements
            // through Object changes this wrapper. The setter does nothing.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_object; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }
        #endregion

        #region Data
        /// <summary>
        /// Returns value.LEG object of current record
        /// </summary>
        [DataMember()]
        public LEG Data
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Returns the first record, or null when the array is null, empty, or holds a null
                // first element. An empty array throws IndexOutOfRangeException, which the catch
                // block absorbs.
                try { if (m_object != null) return m_object[0]; }
                catch
                {
                }
                return null;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Replaces only the first slot. An empty or null array leaves the wrapper
                // unchanged, and no error is raised.
                try { if (m_object != null) m_object[0] = value; }
                catch
                {
                }
            }
        }
        [DataMember()]
        public LEG[] DataSet
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // The whole array is read and replaced directly. Replacing it does not update
                // ObjectState or the entity key.
                return m_object;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_object = value; }
        }
        #endregion

        #region PrimaryKey
        [DataMember()]
        public override Guid PrimaryKey
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                try
                {
                    // With no record wrapped, Guid.Empty is returned instead of an exception being
                    // raised.
                    return m_object[0].LEG_PK;
                }
                catch { }
                return Guid.Empty;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // The entity key is rebuilt after every key change, so EntityKey keeps matching
                // LEG_PK. If there is no record, both steps are skipped silently.
                try { m_object[0].LEG_PK = (Guid)value; this.CreateEntityKey(); }
                catch
                {
                }
            }
        }
        #endregion
        #region SortOrder
        [DataMember()]
        public override int SortOrder
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                try
                {
                    // A null LEG_SortOrder makes the cast from int? throw
                    // InvalidOperationException, so a null sort order reads as 0, the same as a
                    // missing record.
                    return (int)m_object[0].LEG_SortOrder;
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Unlike the guarded getters, this setter has no try block. On a wrapper with no
                // record it throws instead of ignoring the value.
                m_object[0].LEG_SortOrder = value;
            }
        }
        #endregion
        #region SysData
        [DataMember()]
        public override decimal? SysData
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                decimal? tmp;
                try {
                    tmp = m_object[0].LEG_SysData;
                    // Casting a null decimal? throws, and the catch turns that into null. A null
                    // column value therefore reads as null, and a set value is returned as it is.
                    return (decimal)tmp;
                }
                catch (Exception) { tmp = null; return tmp; }
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_object[0].LEG_SysData = value;
            }
        }
        #endregion
        #region Deleted
        [DataMember()]
        public override DateTime? Deleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Deleted and TimeStamp read and write their columns directly. A missing record
                // makes the getter return null, and the setter ignores the value.
                try { return m_object[0].LEG_Deleted; } catch { } return null;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                try { m_object[0].LEG_Deleted = value; } catch { }
            }
        }
        #endregion
        #region Found
        [DataMember()]
        public override bool Found
        {
            // True only when a record is wrapped and the base Insertable flag is false. The setter
            // forwards to the base class, but this getter never reads that stored value.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Data == null ? false : !Insertable; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { base.Found = value; }
        }
        #endregion
        #region TimeStamp
        [DataMember()]
        public override DateTime? TimeStamp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                try { return m_object[0].LEG_TimeStamp; } catch { } return null;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                try { m_object[0].LEG_TimeStamp = value; } catch { }
            }
        }
        #endregion

        #region Indexer(int) & Indexer(string)
        /// <summary>
        /// Get field property by field Index
        /// </summary>
        /// <param name="fieldNo">Index</param>
        /// <returns></returns>
        public override object this[int fieldNo]
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Field numbers start at 1 and follow the order of the column constants, from 1
                // for LEG_PK to 9 for LEG_TimeStamp. Any other number, including 0, throws.
                switch (fieldNo)
	            {
                    case 1:
                        return m_object[0].LEG_PK;
                case 2:
                        return m_object[0].LEG_Key;
                case 3:
                        return m_object[0].LEG_Type;
                case 4:
                        return m_object[0].LEG_Description;
                case 5:
                        return m_object[0].LEG_Length;
                case 6:
                        return m_object[0].LEG_SortOrder;
                case 7:
                        return m_object[0].LEG_SysData;
                case 8:
                        return m_object[0].LEG_Deleted;
                case 9:
                        return m_object[0].LEG_TimeStamp;
                default:
                        throw new Exception("Invalid field Index: " + fieldNo.ToString() + " for object Leg"); 
	            }
            }
            ///<summary>
            /// Set field property by field index
            ///</summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                try
                {
                    switch (fieldNo)
	                {
                    case 1:
                            m_object[0].LEG_PK = (Guid)value;
                            break;
                    case 2:
                            // The three string columns are converted through CoreLib.ToString with
                            // 100 for the key, 10 for the type and 200 for the description.
                            m_object[0].LEG_Key = ValvaRiaBusiness.CoreLib.ToString(value, 100);
                            break;
                    case 3:
                            m_object[0].LEG_Type = ValvaRiaBusiness.CoreLib.ToString(value, 10);
                            break;
                    case 4:
                            m_object[0].LEG_Description = ValvaRiaBusiness.CoreLib.ToString(value, 200);
                            break;
                    case 5:
                            // The other columns are unboxed with direct casts, so the boxed value
                            // must be of exactly that type or null. For example, a boxed int given
                            // for LEG_Length throws InvalidCastException, because an int cannot be
                            // unboxed to decimal?.
                            m_object[0].LEG_Length = (decimal?)value;
                            break;
                    case 6:
                            m_object[0].LEG_SortOrder = (int?)value;
                            break;
                    case 7:
                            m_object[0].LEG_SysData = (decimal?)value;
                            break;
                    case 8:
                            m_object[0].LEG_Deleted = (DateTime?)value;
                            break;
                    case 9:
                            m_object[0].LEG_TimeStamp = (DateTime?)value;
                            break;
                    default:
                            throw new Exception("Invalid field Index: " + fieldNo.ToString() + " for object Leg"); 
	                }
                }
                catch (Exception e)
                {
                   throw e;
                }
            }
        }
        /// <summary>
        /// Get field property by field Name
        /// </summary>
        /// <param name="fieldName">Name</param>
        /// <returns></returns>
        public override object this[string fieldName]
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Field names are upper-cased before matching, so "leg_key" and "LEG_Key" both
                // find the key column. A null name throws NullReferenceException before any case
                // is checked.
                switch (fieldName.ToUpper())
	            {
                    case @"LEG_PK":
                                return m_object[0].LEG_PK;
                        case @"LEG_KEY":
                                return m_object[0].LEG_Key;
                        case @"LEG_TYPE":
                                return m_object[0].LEG_Type;
                        case @"LEG_DESCRIPTION":
                                return m_object[0].LEG_Description;
                        case @"LEG_LENGTH":
                                return m_object[0].LEG_Length;
                        case @"LEG_SORTORDER":
                                return m_object[0].LEG_SortOrder;
                        case @"LEG_SYSDATA":
                                return m_object[0].LEG_SysData;
                        case @"LEG_DELETED":
                                return m_object[0].LEG_Deleted;
                        case @"LEG_TIMESTAMP":
                                return m_object[0].LEG_TimeStamp;
                    default:
                        throw new Exception(@"Invalid field Name: " + fieldName + @" for object Leg"); 
	            }
            }
            /// <summary>
            /// Set field property by field name
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                try
                {
                    switch (fieldName.ToUpper())
	                {
                    case @"LEG_PK":
                                m_object[0].LEG_PK = (System.Guid)value;
                                break;
                        case @"LEG_KEY":
                        // When setting a field, the short names KEY, TYPE and TIMESTAMP are also
                        // accepted, but reading a field accepts only the full LEG_ names.
                        case @"KEY":
                                m_object[0].LEG_Key = ValvaRiaBusiness.CoreLib.ToString(value, 100);
                                break;
                        case @"LEG_TYPE":
                        case @"TYPE":
                                m_object[0].LEG_Type = ValvaRiaBusiness.CoreLib.ToString(value, 10);
                                break;
                        case @"LEG_DESCRIPTION":
                                m_object[0].LEG_Description = ValvaRiaBusiness.CoreLib.ToString(value, 200);
                                break;
                        case @"LEG_LENGTH":
                                m_object[0].LEG_Length = (decimal?)value;
                                break;
                        case @"LEG_SORTORDER":
                                m_object[0].LEG_SortOrder = (int?)value;
                                break;
                        case @"LEG_SYSDATA":
                                m_object[0].LEG_SysData = (decimal?)value;
                                break;
                        case @"LEG_DELETED":
                                m_object[0].LEG_Deleted = (System.DateTime?)value;
                                break;
                        case @"LEG_TIMESTAMP":
                        case @"TIMESTAMP":
                                m_object[0].LEG_TimeStamp = (System.DateTime?)value;
                                break;
                    default:
                        throw new Exception(@"Invalid field Name: " + fieldName + @" for object Leg"); 
	                }
                }
                catch (Exception e)
                {
                   throw e;
                }
            }
        }
        #endregion
        #endregion

        #region CONSTRUCTOR
        /// <summary>
        /// Wraps a blank LEG without assigning a primary key or an entity key. Those are set later
        /// through PrimaryKey, which also rebuilds the entity key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Leg()
            : base(true)
        {
            m_object = null;
            m_object = new LEG[1];
            m_object[0] = new LEG();

            base.ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// Wraps an entity that already exists, such as a query result. A null entity still takes
        /// one slot, so Data returns null, and the record count is 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Leg(LEG obj)
            : base(false)
        {
            m_object = null;
            m_object = new LEG[1];
            m_object[0] = obj;

            if ((object)obj == null)
                base.ObjectState = new ObjectState(true, 0);
            else
            {
                // Entities loaded by a context already have a key. A key is built from LEG_PK only
                // when neither the entity nor the base class supplies one.
                if (this.EntityKey == null) this.CreateEntityKey();
                base.ObjectState = new ObjectState(true, 1);
            }
        }
        /// <summary>
        /// Wraps several rows at once, and the record count equals the array length, for example 3
        /// for a three-element array.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Leg(LEG[] obj)
            : base(false)
        {
            m_object = null;
            // The array reference is kept as it is, so later changes to the caller's array also
            // show up through this wrapper.
            m_object = obj;

            if (obj == null)
                base.ObjectState = new ObjectState(true, 0);
            else
                base.ObjectState = new ObjectState(true, obj.Length);
        }
        /// <summary>
        /// Represents a failed load: the single slot is null, so Data is null and Found is false,
        /// while ObjectState carries the exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Leg(Exception err)
            : base(false)
        {
            m_object = null;
            m_object = new LEG[1];
            m_object[0] = null;
            base.ObjectState = new ObjectState(err);
        }
        #endregion

        #region STATIC METHODS
        /// <summary>
        ///  Gets the Record from DataBase by Criteria (any Criteria)
        /// </summary>
        ///<param name="ent">entity context</param>
        ///<param name="criteria">any criteria, can be empty string</param>
        ///<param name="orderBy">any orderBy legal expression, can be empty string</param>
        ///<param name="skip">starting row</param>
        ///<param name="take">top N records</param>
        ///<returns>LEG[]</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static LEG[] LEGS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            // if order is missing and paging then order by default
            if (string.IsNullOrEmpty(orderBy) && (skip > 0 || take > 0)) orderBy = @"LEG_SortOrder, LEG_Key";

            string theQuery = "";

            if (take < 0) // SELECT DISTINCT (TOP(count))
            {
                if (skip == take) { skip = take = 0; } // there is No 'SELECT DISTICT TOP(0)'
                else take *= -1;
                theQuery += "SELECT DISTINCT";
                if (!string.IsNullOrEmpty(criteria)) theQuery += " (TOP(" + criteria + ")) ";
            }
            else
            {
                theQuery += "SELECT";
                if (!string.IsNullOrEmpty(criteria)) theQuery += " WHERE " + criteria + " ";
                theQuery += " ";
            }
            if (!string.IsNullOrEmpty(orderBy)) theQuery += " ORDER BY " + orderBy;

            ObjectQuery<LEG> tmpResult = new ObjectQuery<LEG>(theQuery, ent, MergeOption);
            // When take is positive, skip is applied first and then take. A skip on its own
            // applies only when it is positive. With neither set, the whole query result is
            // returned.
            if (skip >= 0 && take > 0)
                return tmpResult.Skip(skip).Take(take).ToArray();
            else if (skip > 0)
                return tmpResult.Skip(skip).ToArray();

            return tmpResult.ToArray();
        }
        /// <summary>
        /// Finds record and returns the Data[0] (original object array) of desired type with this Primary Key
        /// </summary>
        /// <param name="ent">entity context</param>
        /// <param name="pk">pk</param>
        /// <returns>LEG Data[0] object record</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static LEG FindByPK(WCUSEREntities ent, Guid pk)
        {
            // The key is qualified as "WCUSEREntities.LEG" with LEG_PK as its member, which
            // matches the key that CreateEntityKey builds. When TryGetObjectByKey returns false,
            // null is returned.
            object value = null;

            // FIND IN LOCAL INITED OBJECTS
            if (ent.TryGetObjectByKey(new EntityKey(typeof(WCUSEREntities).Name + "." + TABLE_NAME, LEG_PK, pk), out value))
                return (LEG)value;

            return null;
        }
        /// <summary>
        ///  Gets maximal SortOrder from DataBase
        /// </summary>
        /// <param name="ent">entity context</param>
        /// <returns>max SortOrder or 0</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int MaxSortOrder(WCUSEREntities ent)
        {
            // The first step only checks whether LEG has any row, by taking at most one sort-order
            // value without tracking and counting it.
            if (new ObjectQuery<LEG>(@"SELECT LEG_SortOrder FROM LEG", ent, System.Data.Entity.Core.Objects.MergeOption.NoTracking).Top("1").Count() == 0)
            {
                // This branch runs only when that check found no rows, so the count it returns is
                // the number of rows in the LEG set.
                return ent.LEG.Count();
            }
            else {
                // Max is taken over a nullable column; when every sort order is null it is 0.
                return ent.LEG.Select(r => r.LEG_SortOrder).Max().GetValueOrDefault();
            }
        }
        /// <summary>
        /// Gets count of LEG records  in DataBase by Criteria
        /// </summary>
        /// <param name="ent">entity context</param>
        /// <param name="criteria">WHERE clausule</param>
        /// <returns>value of counter</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Count(WCUSEREntities ent, string criteria)
        {
            // Counting uses Entity SQL with the criteria added as raw text. No ordering or paging
            // applies, so a count always reflects every matching row.
            string theQuery = @"SELECT COUNT(*) AS CNT FROM LEG";

            if (!string.IsNullOrEmpty(criteria)) theQuery += " WHERE " + criteria + " ";
            theQuery += " ";

            ObjectQuery<int> result = new ObjectQuery<int>(theQuery, ent, System.Data.Entity.Core.Objects.MergeOption.NoTracking);
            // The COUNT query returns one row, and its first element is the total. For example,
            // criteria that match nothing give 0.
            return result.ToArray()[0];
        }
        /// <summary>
        /// Cast LEG object
        /// </summary>
        /// <param name="obj">LEG as Business object</param>
        /// <returns>converted Business object</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Leg Cast(LEG obj) {
            // Uses the single-entity constructor, so a null entity gives a wrapper with a null
            // record and a count of 0.
            return new Leg(obj);
        }
        #endregion

        #region OVERRIDEs
        /// <summary>
        /// Return value of Name property
        /// </summary>
        /// <returns>Leg.Name</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Always returns "LEG", because Name ignores the wrapped record.
            return Name;
        }
        /// <summary>
        /// Actual Type
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public new Type GetType()
        {
            // This method hides object.GetType instead of overriding it. It returns typeof(Leg)
            // only when it is called through a Leg reference, and a call through a base reference
            // still uses the runtime type.
            return typeof(Leg);
        }
        /// <summary>
        /// Find FieldProperties by Query
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override PropertyInfo[] GetFieldProperties()
        {
            PropertyInfo[] props = typeof(LEG).GetProperties();
            // Only LEG properties whose names start with "LEG_" are kept, so columns such as
            // LEG_Key are returned and other entity members are left out. GetProperties does not
            // promise any order, so the positions in this array need not match the numbers used by
            // the int indexer.
            return props.Where(r => r.Name.StartsWith(@"LEG_")).ToArray();
        }
        #endregion

        #region SortOrderBy
        /// <summary>
        /// These expressions carry the T0 alias, so they fit the orderBy of NavigatorShortList,
        /// which selects FROM LEG AS T0.
        /// </summary>
        public static class SortOrderBy
        {
            public const string Default = "T0.LEG_SortOrder";
            public const string Name = "T0.LEG_Key";
            public const string Description = "T0.LEG_Description";
        }
        #endregion

        #region INTERNALs
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CreateEntityKey() {
            // The key is built from the container type name, the LEG set name and the current
            // PrimaryKey. On a wrapper with no record, PrimaryKey gives Guid.Empty.
            System.Data.Entity.Core.EntityKey key = new System.Data.Entity.Core.EntityKey();
            key.EntityContainerName = typeof(WCUSEREntities).Name.ToString();
            key.EntitySetName = typeof(LEG).Name;
            key.EntityKeyValues = new EntityKeyMember[] { new EntityKeyMember(LEG_PK, PrimaryKey) };
            // Goes through the EntityKey setter, which ignores a failed assignment, so calling
            // this method never throws.
            this.EntityKey = key;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override int MaxSortOrder(System.Data.Entity.Core.Objects.ObjectContext ent) {
            // Casts the context to WCUSEREntities, so passing any other ObjectContext type throws
            // InvalidCastException.
            return MaxSortOrder((WCUSEREntities)ent);
        }
        #endregion
    }
}
