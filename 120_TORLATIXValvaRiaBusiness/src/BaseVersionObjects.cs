/*
 * Wraps Entity Framework entities of type T behind the VersionObjects API and adds static Entity
 * SQL helpers for that entity set. The static constructor runs once per closed generic pair. It
 * reads table metadata from DataDescriptor, picks the entity container from the table's schema,
 * and caches which optional columns exist (primary key, Deleted, SortOrder, SysData, Timestamp).
 * Static methods (FindByPK, Count, GetObjects, MaxSortOrder) build queries against
 * "Container.EntitySet" using those cached names. Instances hold an array of entities in m_object,
 * and every single-row accessor reads or writes only element 0.
 */
using System;
using System.Linq;
using System.Reflection;
using System.ComponentModel;
using System.Data;

using TORLATIX.Core;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.Descriptor;

using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Data.Entity.Core;
using TORLATIX.ValvaRia.Data.EF;
using System.Runtime.Serialization;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Each closed pair of TBC and T has its own copy of every static field below, so metadata for
    /// one table never leaks into another.
    /// </summary>
    public class BaseVersionObjects<TBC, T> : VersionObjects
        where TBC : BaseObjects
        where T : EntityObject
    {
        /// <summary>
        /// Only assigned through EntityContextType, whose setter also refreshes _nameGuid.
        /// </summary>
        private static Type _entityContextType;

        public static string TABLE_NAME;
        public static string TABLE_PREFIX;
        public static string OBJECT_NAME;

        /// <summary>
        /// Table id from DataDescriptor, looked up each time EntityContextType is set; NameGuid
        /// returns it.
        /// </summary>
        private static Guid? _nameGuid;

        public static Type EntityContextType
        {
            get { return _entityContextType; }
            // Reads TABLE_NAME, so TABLE_NAME must be assigned before this setter runs, as the
            // static constructor does before SetEntityContext.
            set
            {
                _entityContextType = value;
                _nameGuid = DataDescriptor.Instance.GetTableId(TABLE_NAME);
            }
        }

        public static Type EntityObjectType { get; internal set; }

        public static Type BusinessObjectType { get; internal set; }

        /// <summary>
        /// Correct-case property names from DataDescriptor; null means the entity has no such
        /// column.
        /// </summary>
        private static string _propertyNamePrimaryKey;
        private static string _propertyNameSortOrder;
        private static string _propertyNameSysData;
        private static string _propertyNameDeleted;
        private static string _propertyNameTimestamp;

        /// <summary>
        /// Mirror the name fields being non-null so accessors can test a flag instead of a string.
        /// </summary>
        private static bool _hasPrimaryKeyProperty;
        private static bool _hasSortOrderProperty;
        private static bool _hasSysDataProperty;
        private static bool _hasDeletedProperty;
        private static bool _hasTimestampProperty;


        /// <summary>
        /// Lazily filled by GetEntityTypeProperties and then reused for the lifetime of the closed
        /// type.
        /// </summary>
        private static PropertyInfo[] _entityTypeProperties;

        /// <summary>
        /// Keeps only public properties whose names start with TABLE_PREFIX; with prefix "X_",
        /// "X_Name" is kept while a property such as "EntityKey" is dropped.
        /// </summary>
        private static PropertyInfo[] GetEntityTypeProperties()
        {
            if (_entityTypeProperties == null)
            {
                Type t1 = EntityObjectType;
                PropertyInfo[] pis0 = t1.GetProperties();
                _entityTypeProperties =
                    (from r
                         in pis0
                     where r.Name.StartsWith(TABLE_PREFIX)
                     select r).ToArray();
            }

            return _entityTypeProperties;
        }

        /// <summary>
        /// Chooses the context type from the schema DataDescriptor reports for the table; any
        /// schema other than the three listed falls back to WCUSEREntities.
        /// </summary>
        private static void SetEntityContext()
        {
            string schema = DataDescriptor.Instance.GetSchemaOfObject(EntityObjectType.Name);
            if (schema == "WCMETA")
                EntityContextType = typeof(WCMETAEntities);
            else if (schema == "WCSYS")
                EntityContextType = typeof(WCSYSEntities);
            else if (schema == "WCCAT")
                EntityContextType = typeof(WCCATEntities);
            else
                EntityContextType = typeof(WCUSEREntities);
        }

        /// <summary>
        /// Cached factory that creates empty T instances for the parameterless constructor.
        /// </summary>
        private static ObjectActivator<T> _newEntityObject;

        /// <summary>
        /// Order matters here: TABLE_NAME and TABLE_PREFIX must exist before SetEntityContext and
        /// the column lookups, since both read them.
        /// </summary>
        static BaseVersionObjects()
        {
            _entityContextType = null;
            TABLE_NAME = null;
            TABLE_PREFIX = null;
            OBJECT_NAME = null;
            _propertyNamePrimaryKey = null;
            _propertyNameSortOrder = null;
            _propertyNameSysData = null;
            _propertyNameDeleted = null;
            _propertyNameTimestamp = null;
            _hasPrimaryKeyProperty = false;
            _hasSortOrderProperty = false;
            _hasSysDataProperty = false;
            _hasDeletedProperty = false;
            _hasTimestampProperty = false;
            _entityTypeProperties = null;
            _newEntityObject = ObjectActivator.GetActivator<T>();

            BusinessObjectType = typeof(TBC);
            OBJECT_NAME = BusinessObjectType.Name;
            EntityObjectType = typeof(T);
            TABLE_NAME = EntityObjectType.Name;
            TABLE_PREFIX = DataDescriptor.Instance.GetPropertyNamePrefix(TABLE_NAME);

            // Assigns EntityContextType through its setter, which also loads _nameGuid from
            // TABLE_NAME.
            SetEntityContext();

            _propertyNamePrimaryKey = DataDescriptor.Instance.GetPropertyNamePrimaryKey(EntityObjectType.Name);
            _hasPrimaryKeyProperty = (_propertyNamePrimaryKey != null);

            // The length output is not used by these lookups; only the returned name matters.
            int maxLength;
            _propertyNameDeleted = DataDescriptor.Instance.GetCorrectCasePropertyName(EntityObjectType.Name, TABLE_PREFIX + "Deleted", out maxLength);
            _hasDeletedProperty = (_propertyNameDeleted != null);

            _propertyNameSortOrder = DataDescriptor.Instance.GetCorrectCasePropertyName(EntityObjectType.Name, TABLE_PREFIX + "SortOrder", out maxLength);
            _hasSortOrderProperty = (_propertyNameSortOrder != null);

            _propertyNameSysData = DataDescriptor.Instance.GetCorrectCasePropertyName(EntityObjectType.Name, TABLE_PREFIX + "SysData", out maxLength);
            _hasSysDataProperty = (_propertyNameSysData != null);

            _propertyNameTimestamp = DataDescriptor.Instance.GetCorrectCasePropertyName(EntityObjectType.Name, TABLE_PREFIX + "Timestamp", out maxLength);
            _hasTimestampProperty = (_propertyNameTimestamp != null);
        }

        /// <summary>
        /// Returns the entity with the given key, or null when TryGetObjectByKey finds none, either
        /// in the context or in the store.
        /// </summary>
        public static T FindByPK(ObjectContext context, Guid pk)
        {
            // The qualified set name has the form "Container.EntitySet", built from the context
            // type name and the entity type name.
            EntityKey entityKey = new EntityKey($"{EntityContextType.Name}.{EntityObjectType.Name}", _propertyNamePrimaryKey, pk);
            if (context.TryGetObjectByKey(entityKey, out var foundObject))
            {
                return (T)foundObject;
            }

            return null;
        }

        /// <summary>
        /// Returns the highest sort order, or the row count when the table has no SortOrder column;
        /// both queries run with NoTracking.
        /// </summary>
        public static int MaxSortOrder<TContext>(TContext context)
            where TContext : ObjectContext
        {
            ObjectResult<int?> iv = null;

            // Null sort orders are excluded, so values 3, 7 and null give 7; an empty table yields
            // a null MAX, which becomes 0 below.
            if (_hasSortOrderProperty)
            {
                iv = context.CreateQuery<int?>(
                    $"SELECT VALUE MAX(T0.{_propertyNameSortOrder}) FROM {EntityContextType.Name}.{EntityObjectType.Name} AS T0 WHERE NOT T0.{_propertyNameSortOrder} IS NULL",
                    new ObjectParameter[] { }).Execute(MergeOption.NoTracking);
            }
            else
            {
                // Without a sort column, the number of rows stands in, so five rows return 5.
                iv = context.CreateQuery<int?>(
                    $"SELECT VALUE COUNT(T0.{_propertyNamePrimaryKey}) FROM {EntityContextType.Name}.{EntityObjectType.Name} AS T0",
                    new ObjectParameter[] { }).Execute(MergeOption.NoTracking);
            }

            var iv1 = iv.ToArray();
            if (iv1 != null && iv1.Length > 0)
            {
                return iv1[0] ?? 0;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets an activator for TBC keyed by the entity type and invokes it with the entity to
        /// build the business object.
        /// </summary>
        public static TBC Cast(T entityObject)
        {
            var ffn = ObjectActivator.GetActivator<TBC>(EntityObjectType);
            return ffn(entityObject);
        }

        /// <summary>
        /// Counts rows whose primary key is not null, skipping rows with a Deleted value whenever
        /// that column exists; criteria is inserted as raw Entity SQL text.
        /// </summary>
        public static int Count(ObjectContext ent, string criteria = null)
        {
            string whr0 = null;
            string whr1 = null;

            if (_hasDeletedProperty)
            {
                whr0 = $"(T0.{_propertyNameDeleted} IS NULL)";
            }

            if (!string.IsNullOrEmpty(criteria))
            {
                whr1 = $"({criteria})";
            }

            string query = $"SELECT VALUE Count(T0.{_propertyNamePrimaryKey}) FROM {EntityContextType.Name}.{EntityObjectType.Name} AS T0";
            // With both parts the query ends "WHERE (T0.Deleted IS NULL) AND (criteria)"; with one
            // part, interpolating the null string produces nothing, so only the set condition
            // remains.
            if (whr0 != null && whr1 != null)
                query += $" WHERE {whr0} AND {whr1}";
            else if (whr0 != null || whr1 != null)
                query += $" WHERE {whr0}{whr1}";

            // A COUNT query returns exactly one row, so element 0 holds the result.
            return new ObjectQuery<int>(query, ent, MergeOption.NoTracking).ToArray()[0];
        }

        /// <summary>
        /// A negative take also asks to include deleted rows: take = -5 means five rows, deleted
        /// ones included.
        /// </summary>
        internal static T[] GetObjects(ObjectContext ent, string criteria, string orderBy, int skip, int take)
        {
            bool includeDeletedObjects = false;

            if (take < 0)
            {
                includeDeletedObjects = true;
                take = take * -1;
            }

            return GetObjects(ent, criteria, orderBy, skip, take, includeDeletedObjects);
        }

        /// <summary>
        /// Builds "SELECT VALUE T0" with an optional deleted filter, the criteria and an ORDER BY,
        /// then applies Skip and Take.
        /// </summary>
        internal static T[] GetObjects(ObjectContext ent, string criteria, string orderBy, int skip, int take, bool includeDeletedObjects)
        {
            string query = $"SELECT VALUE T0 FROM {EntityContextType.Name}.{EntityObjectType.Name} AS T0";

            // Paging gets a defined order by falling back to the primary key, since LINQ Skip on
            // an entity query needs sorted input.
            if (string.IsNullOrEmpty(orderBy))
            {
                if (skip > 0 || take > 0)
                {
                    orderBy = $"T0.{_propertyNamePrimaryKey}";
                }
            }

            // The Deleted filter is added only when the column exists and deleted rows are not
            // requested.
            if (includeDeletedObjects || !_hasDeletedProperty)
            {
                if (!string.IsNullOrEmpty(criteria))
                {
                    query += $" WHERE ({criteria})";
                }
            }
            else
            {
                query += $" WHERE (T0.{_propertyNameDeleted} Is Null)";
                if (!string.IsNullOrEmpty(criteria))
                {
                    query += $" AND ({criteria})";
                }
            }

            if (!string.IsNullOrEmpty(orderBy))
            {
                query += $" ORDER BY {orderBy}";
            }

            // Unlike Count and MaxSortOrder, which use NoTracking, this query takes its merge mode
            // from MergeOption.
            ObjectQuery<T> oq = new ObjectQuery<T>(query, ent, MergeOption);

            // skip 0 with take 10 returns the first ten rows; skip 5 with take 0 returns all rows
            // after the fifth; a negative skip or a zero take without skip returns every row.
            if (skip >= 0 && take > 0) // https://docs.microsoft.com/en-us/ef/ef6/fundamentals/performance/perf-whitepaper#via-objectquery
                return oq.Skip(skip).Take(take).ToArray();
            else if (skip > 0)
                return oq.Skip(skip).ToArray();
            else
                return oq.ToArray();
        }

        /// <summary>
        /// Entities backing this object; single-row members use element 0, and DataSet exposes the
        /// whole array.
        /// </summary>
        internal T[] m_object;

        /// <summary>
        /// Starts insertable, holding one freshly created entity, so the state count is 1.
        /// </summary>
        public BaseVersionObjects()
            : base(true)
        {
            m_object = new T[1];
            m_object[0] = _newEntityObject();
            ObjectState = ObjectState.New(true, 1);
        }

        public BaseVersionObjects(bool insertable)
            : base(insertable)
        {
        }

        /// <summary>
        /// Wraps an existing entity as non-insertable; a null item leaves a null slot and a state
        /// count of 0.
        /// </summary>
        public BaseVersionObjects(T item)
            : base(false)
        {
            m_object = new T[1];
            m_object[0] = item;

            if (item == null)
            {
                ObjectState = ObjectState.New(true, 0);
            }
            else
            {
                // Only a non-null item reaches this point, so the EntityKey getter reads the
                // item's own key, and a missing one is built from its primary key.
                if (EntityKey == null) CreateEntityKey();
                ObjectState = ObjectState.New(true, 1);
            }
        }

        /// <summary>
        /// Keeps the array as given, and the state count follows its length; a null collection
        /// counts as 0.
        /// </summary>
        public BaseVersionObjects(T[] collection)
            : base(false)
        {
            m_object = collection;

            if (collection == null)
            {
                ObjectState = ObjectState.New(true, 0);
            }
            else
            {
                ObjectState = ObjectState.New(true, collection.Length);
            }
        }

        /// <summary>
        /// Holds one null slot and records the exception in ObjectState, so Data returns null.
        /// </summary>
        public BaseVersionObjects(Exception err)
            : base(false)
        {
            m_object = new T[1];
            m_object[0] = default(T);
            ObjectState = ObjectState.New(err);
        }

        public override object this[int fieldNo]
        {
            // An empty or missing array reads as null; any other case reads from element 0.
            get { return (m_object == null || m_object.Length == 0) ? null : GetFieldValue(m_object[0], fieldNo); }
            set { SetFieldValue(m_object[0], fieldNo, value); }
        }

        public override object this[string fieldName]
        {
            get { return (m_object == null || m_object.Length == 0) ? null : GetFieldValue(m_object[0], fieldName); }
            set { SetFieldValue(m_object[0], fieldName, value); }
        }

        /// <summary>
        /// Maps the field number to a property name through DataDescriptor, then reads it through a
        /// cached property adapter for T.
        /// </summary>
        internal object GetFieldValue(T instance, int fieldNo)
        {
            string s0 = DataDescriptor.Instance.GetCorrectCasePropertyName(EntityObjectType.Name, fieldNo);
            IPropertyCallAdapter<T> pca = PropertyCallAdapterProvider<T>.GetInstance(s0);
            return pca.InvokeGet(instance);
        }

        internal object GetFieldValue(T instance, string fieldName)
        {
            int maxLength;
            string s0 = DataDescriptor.Instance.GetCorrectCasePropertyName(EntityObjectType.Name, fieldName, out maxLength);
            IPropertyCallAdapter<T> pca = PropertyCallAdapterProvider<T>.GetInstance(s0);
            return pca.InvokeGet(instance);
        }

        /// <summary>
        /// Writes by field number without the length check that the name-based overload performs.
        /// </summary>
        internal void SetFieldValue(T instance, int fieldNo, object value)
        {
            string s0 = DataDescriptor.Instance.GetCorrectCasePropertyName(EntityObjectType.Name, fieldNo);
            IPropertyCallAdapter<T> pca = PropertyCallAdapterProvider<T>.GetInstance(s0);
            pca.InvokeSet(instance, value);
        }

        internal void SetFieldValue(T instance, string fieldName, object value)
        {
            int maxLength;
            string s0 = DataDescriptor.Instance.GetCorrectCasePropertyName(EntityObjectType.Name, fieldName, out maxLength);

            // A positive maxLength caps strings: with a limit of 10, a 14-character value goes
            // through Truncate(10), while a 10-character value passes unchanged.
            if (maxLength > 0)
            {
                string sv = value as string;
                if (sv != null && sv.Length > maxLength) value = sv.Truncate(maxLength);
            }

            IPropertyCallAdapter<T> pca = PropertyCallAdapterProvider<T>.GetInstance(s0);
            pca.InvokeSet(instance, value);
        }

        /// <summary>
        /// Builds the key from the current PrimaryKey value, so calling it after the key column
        /// changes keeps the two in step.
        /// </summary>
        internal void CreateEntityKey()
        {
            EntityKey = new EntityKey()
            {
                EntityContainerName = EntityContextType.Name,
                EntitySetName = EntityObjectType.Name,
                EntityKeyValues = new EntityKeyMember[]
                {
                    new EntityKeyMember(_propertyNamePrimaryKey, PrimaryKey)
                }
            };
        }

        /// <summary>
        /// Always the entity type name; assigned values are ignored.
        /// </summary>
        [DataMember]
        public override string Name
        {
            get { return EntityObjectType.Name; }
            set { }
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Returns the table id cached when EntityContextType was set; the setter discards values.
        /// </summary>
        [DataMember]
        public override Guid? NameGuid
        {
            get { return _nameGuid; }
            set { }
        }

        /// <summary>
        /// Uses the first entity's key when one is present and falls back to the base value
        /// otherwise; setting the key writes it onto element 0.
        /// </summary>
        [DataMember]
        [Browsable(false)]
        public override EntityKey EntityKey
        {
            get
            {
                if (null == m_object || m_object.Length == 0 || null == m_object[0])
                {
                    return base.EntityKey;
                }
                else
                {
                    return m_object[0].EntityKey;
                }
            }
            set
            {
                if (null != m_object && m_object.Length > 0)
                {
                    m_object[0].EntityKey = value;
                }
            }
        }

        /// <summary>
        /// Reported from the first entity when present; assignments have no effect.
        /// </summary>
        [DataMember]
        [Browsable(false)]
        [ReadOnly(true)]
        public override EntityState EntityState
        {
            get
            {
                if (null == m_object || m_object.Length == 0 || null == m_object[0])
                {
                    return base.EntityState;
                }
                else
                {
                    return m_object[0].EntityState;
                }
            }
            set
            {
            }
        }

        /// <summary>
        /// Exposes the same array as DataSet, typed as object[]; the setter ignores values.
        /// </summary>
        [Browsable(false)]
        public override object[] Object
        {
            get { object[] rv = m_object; return rv; }
            set { }
        }

        /// <summary>
        /// First entity, or null when the array is null or empty; assigning into an empty array is
        /// dropped.
        /// </summary>
        [DataMember]
        public T Data
        {
            get { if (null == m_object || m_object.Length == 0) { return null; } return m_object[0]; }
            set { if (null != m_object && m_object.Length > 0) { m_object[0] = value; } }
        }

        /// <summary>
        /// Replacing the array changes what Data, the indexers and every column property refer to.
        /// </summary>
        [DataMember]
        public T[] DataSet
        {
            get { return m_object; }
            set { m_object = value; }
        }

        /// <summary>
        /// Returns Guid.Empty when there is no entity, no key column, or a null key value.
        /// </summary>
        [DataMember]
        public override Guid PrimaryKey
        {
            get
            {
                if (null != m_object && m_object.Length > 0 && _hasPrimaryKeyProperty)
                {
                    IPropertyCallAdapter<T> pca = PropertyCallAdapterProvider<T>.GetInstance(_propertyNamePrimaryKey);
                    return (Guid)(pca.InvokeGet(m_object[0]) ?? Guid.Empty);
                }

                return Guid.Empty;
            }
            set
            {
                if (null != m_object && m_object.Length > 0 && _hasPrimaryKeyProperty)
                {
                    IPropertyCallAdapter<T> pca = PropertyCallAdapterProvider<T>.GetInstance(_propertyNamePrimaryKey);
                    pca.InvokeSet(m_object[0], value);
                    // Rebuilds EntityKey so it carries the newly written key value.
                    CreateEntityKey();
                }
            }
        }

        /// <summary>
        /// Reads as 0 when the column is missing or its value is null.
        /// </summary>
        [DataMember]
        public override int SortOrder
        {
            get
            {
                if (null != m_object && m_object.Length > 0 && _hasSortOrderProperty)
                {
                    IPropertyCallAdapter<T> pca = PropertyCallAdapterProvider<T>.GetInstance(_propertyNameSortOrder);
                    return (int)(pca.InvokeGet(m_object[0]) ?? 0);
                }
                return 0;
            }
            set
            {
                if (null != m_object && m_object.Length > 0 && _hasSortOrderProperty)
                {
                    IPropertyCallAdapter<T> pca = PropertyCallAdapterProvider<T>.GetInstance(_propertyNameSortOrder);
                    pca.InvokeSet(m_object[0], value);
                }
            }
        }

        /// <summary>
        /// Returns 0 when the table has no SysData column, but null when the column exists and
        /// holds null.
        /// </summary>
        [DataMember]
        public override decimal? SysData
        {
            get
            {
                if (null != m_object && m_object.Length > 0 && _hasSysDataProperty)
                {
                    IPropertyCallAdapter<T> pca = PropertyCallAdapterProvider<T>.GetInstance(_propertyNameSysData);
                    return (decimal?)pca.InvokeGet(m_object[0]);
                }
                return 0;
            }
            set
            {
                if (null != m_object && m_object.Length > 0 && _hasSysDataProperty)
                {
                    IPropertyCallAdapter<T> pca = PropertyCallAdapterProvider<T>.GetInstance(_propertyNameSysData);
                    pca.InvokeSet(m_object[0], value);
                }
            }
        }

        /// <summary>
        /// Null when the table has no Deleted column; Count and GetObjects treat a non-null value
        /// as a deleted row.
        /// </summary>
        [DataMember]
        public override DateTime? Deleted
        {
            get
            {
                if (null != m_object && m_object.Length > 0 && _hasDeletedProperty)
                {
                    IPropertyCallAdapter<T> pca = PropertyCallAdapterProvider<T>.GetInstance(_propertyNameDeleted);
                    return (DateTime?)pca.InvokeGet(m_object[0]);
                }
                return null;
            }
            set
            {
                if (null != m_object && m_object.Length > 0 && _hasDeletedProperty)
                {
                    IPropertyCallAdapter<T> pca = PropertyCallAdapterProvider<T>.GetInstance(_propertyNameDeleted);
                    pca.InvokeSet(m_object[0], value);
                }
            }
        }

        /// <summary>
        /// True only when a first entity exists and the object is not insertable; the setter
        /// forwards to the base class, but this getter ignores the base value.
        /// </summary>
        [DataMember]
        public override bool Found
        {
            get { return (null != Data && !Insertable); }
            set { base.Found = value; }
        }

        /// <summary>
        /// Null when the entity has no Timestamp column.
        /// </summary>
        [DataMember]
        public override DateTime? TimeStamp
        {
            get
            {
                if (null != m_object && m_object.Length > 0 && _hasTimestampProperty)
                {
                    IPropertyCallAdapter<T> pca = PropertyCallAdapterProvider<T>.GetInstance(_propertyNameTimestamp);
                    return (DateTime?)pca.InvokeGet(m_object[0]);
                }

                return null;
            }
            set
            {
                if (null != m_object && m_object.Length > 0 && _hasTimestampProperty)
                {
                    IPropertyCallAdapter<T> pca = PropertyCallAdapterProvider<T>.GetInstance(_propertyNameTimestamp);
                    pca.InvokeSet(m_object[0], value);
                }
            }
        }

        /// <summary>
        /// Returns the cached, prefix-filtered property list shared by all instances of this closed
        /// type.
        /// </summary>
        public override PropertyInfo[] GetFieldProperties()
        {
            return GetEntityTypeProperties();
        }

        /// <summary>
        /// Matches the runtime context against the four known context types to call the generic
        /// MaxSortOrder.
        /// </summary>
        internal override int MaxSortOrder(ObjectContext ent)
        {
            if (ent is WCUSEREntities)
            {
                return MaxSortOrder<WCUSEREntities>((WCUSEREntities)ent);
            }
            if (ent is WCMETAEntities)
            {
                return MaxSortOrder<WCMETAEntities>((WCMETAEntities)ent);
            }
            if (ent is WCSYSEntities)
            {
                return MaxSortOrder<WCSYSEntities>((WCSYSEntities)ent);
            }
            if (ent is WCCATEntities)
            {
                return MaxSortOrder<WCCATEntities>((WCCATEntities)ent);
            }

            // A context of any other type yields 0 without running a query.
            return 0;
        }
    }
}
