/*
 * Wraps Entity Framework entities in business objects and adds plain node types that carry a Guid
 * value, display text, a type and a parent. For each closed BaseObjects<TBC,T>, the static
 * constructor asks DataDescriptor for the table prefix, the schema and the real names of the
 * primary key, Deleted, SortOrder, SysData and Timestamp columns, and picks the ObjectContext type
 * from the schema. Static helpers build Entity SQL text from those names, hide soft-deleted rows
 * where a Deleted column exists, and return raw entities. Instances hold an entity array whose
 * first element backs the indexers and typed properties, and a column that is missing gives a
 * fixed default instead of an error.
 */
using TORLATIX.Core;
using System;
using System.Linq;
using System.Data.Entity;
using System.Runtime.Serialization;
using System.ComponentModel;
using TORLATIX.ValvaRia.Data.EF;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.ValvaRia.Data.Descriptor;
using System.Reflection;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Every property here returns null and ignores assignment, so these members only carry data
    /// where a subclass overrides them; the constructor just passes insertable on to BaseObjects.
    /// </summary>
    [Serializable]
    [DataContract]
    [DefaultProperty("Version")]
    public class VersionObjects : BaseObjects
    {
        public virtual string Version { get { return null; } set { } }
        public virtual DateTime? Date { get { return null; } set { } }
        public virtual string Creator { get { return null; } set { } }
        public virtual string _Type { get { return null; } set { } }
        public virtual string Memo { get { return null; } set { } }
        public virtual int? _Update { get { return null; } set { } }
        public virtual string Security { get { return null; } set { } }
        public virtual Guid? _Guid { get { return null; } set { } }
        public virtual string Text { get { return null; } set { } }

        public VersionObjects(bool insertable)
            : base(insertable)
        {
        }
    }

    /// <summary>
    /// Adds no members of its own; the insertable flag goes straight to BaseObjects.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TrashObjects : BaseObjects
    {
        public TrashObjects (bool insertable)
            : base(insertable)
        {
        }
    }

    /// <summary>
    /// Serializable node that carries only a Guid; the default constructor leaves Value at
    /// Guid.Empty and the other constructor stores the given value after chaining to it.
    /// </summary>
    [Serializable]
    [DataContract]
    [DefaultProperty("Value")]
    public class NavigatorObjects
    {
        private Guid m_value;
        [DataMember]
        public virtual Guid Value
        {
            get
            {
                return m_value;
            }
            set
            {
                m_value = value;
            }
        }

        public NavigatorObjects()
            : base()
        {
        }
        public NavigatorObjects(Guid value)
            : this()
        {
            m_value = value;
        }
    }

    /// <summary>
    /// Adds display text, a type string and a nullable parent Guid to the node value, all
    /// serialized as data members; nothing here checks that Parent refers to an existing node.
    /// </summary>
    [Serializable]
    [DataContract]
    [DefaultProperty("Value")]
    public class TreeViewObjects : NavigatorObjects
    {
        private string m_display;
        private string m_type;
        private Guid? m_parent;
        [DataMember]
        public string Display
        {
            get
            {
                return m_display;
            }
            set
            {
                m_display = value;
            }
        }
        [DataMember]
        public string _Type
        {
            get
            {
                return m_type;
            }
            set
            {
                m_type = value;
            }
        }
        [DataMember]
        public Guid? Parent
        {
            get
            {
                return m_parent;
            }
            set
            {
                m_parent = value;
            }
        }

        public TreeViewObjects()
            : base()
        {
        }
        public TreeViewObjects(Guid value)
            : base(value)
        {
        }
    }

    /// <summary>
    /// Extends the tree node with four more display strings; unlike the base members they carry no
    /// DataMember attribute, and this class has no DataContract or Serializable attribute of its
    /// own.
    /// </summary>
    public class ValvaRiaObjects : TreeViewObjects
    {
        private string m_display1;
        public string Display1
        {
            get
            {
                return m_display1;
            }
            set
            {
                m_display1 = value;
            }
        }

        private string m_display2;
        public string Display2
        {
            get
            {
                return m_display2;
            }
            set
            {
                m_display2 = value;
            }
        }

        private string m_display3;
        public string Display3
        {
            get
            {
                return m_display3;
            }
            set
            {
                m_display3 = value;
            }
        }

        private string m_display4;
        public string Display4
        {
            get
            {
                return m_display4;
            }
            set
            {
                m_display4 = value;
            }
        }

        public ValvaRiaObjects()
            : base()

        {
        }
        public ValvaRiaObjects(Guid value)
            : base(value)
        {
        }

    }

    /// <summary>
    /// The base class of all business framework classes
    /// </summary>
    /// <typeparam name="T">The EF entity type</typeparam>
    [Serializable]
    [DataContract]
    public class BaseObjects<TBC,T> : BaseObjects
        where TBC : BaseObjects
        where T : EntityObject
    {
        #region Tie to Entity Framework
        #region TABLE_NAME, TABLE_PREFIX
        /// <summary>
        /// Static fields of a generic class exist once per closed type, so each TBC/T pairing keeps
        /// its own table name, prefix and column names; TABLE_NAME and OBJECT_NAME hide the
        /// same-named static members of the non-generic BaseObjects.
        /// </summary>
        public static new string TABLE_NAME;
        public static string TABLE_PREFIX;
        #endregion

        #region EntityContextType
        private static Type _entityContextType;
        /// <summary>
        /// Setting the context type also refreshes the table id returned by NameGuid, looked up by
        /// TABLE_NAME at that moment, so TABLE_NAME must already be set when this setter runs.
        /// </summary>
        public static Type EntityContextType
        {
            get
            {
                return _entityContextType;
            }
            set
            {
                _entityContextType = value;
                _nameGuid = DataDescriptor.Instance.GetTableId(BaseObjects<TBC, T>.TABLE_NAME);
            }
        }
        #endregion

        #region EntityObjectType, BusinessObjectType
        public static new string OBJECT_NAME;
        /// <summary>
        /// Both types are assigned once in the static constructor, to typeof(T) and typeof(TBC).
        /// </summary>
        public static Type EntityObjectType { get; internal set; }
        public static Type BusinessObjectType { get; internal set; }
        #endregion
        #endregion

        #region Initialization code
        /// <summary>
        /// Filled only by the EntityContextType setter, which the static constructor reaches
        /// through SetEntityContext.
        /// </summary>
        private static Guid? _nameGuid = null;

        #region property names
        /// <summary>
        /// Real, correctly cased property names of the optional standard columns as returned by
        /// DataDescriptor; each _has flag is true exactly when its name is non-null and gates every
        /// read and write of that column below.
        /// </summary>
        static string _propertyNamePrimaryKey = null;
        static string _propertyNameSortOrder = null;
        static string _propertyNameSysData = null;
        static string _propertyNameDeleted = null;
        static string _propertyNameTimestamp = null;
        static bool _hasPrimaryKeyProperty = false;
        static bool _hasSortOrderProperty = false;
        static bool _hasSysDataProperty = false;
        static bool _hasDeletedProperty = false;
        static bool _hasTimestampProperty = false;
        #endregion

        /// <summary>
        /// The wrapped entities; a single-object wrapper keeps its entity at index 0, which backs
        /// the indexers, Data, EntityKey and all column properties, while a collection wrapper
        /// keeps a whole query result here.
        /// </summary>
        internal T[] m_object;

        /// <summary>
        /// Creates new T instances for the parameterless constructor; obtained once in the static
        /// constructor.
        /// </summary>
        static TORLATIX.Core.ObjectActivator<T> _newEntityObject;
        static PropertyInfo[] _entityTypeProperties = null;

        /// <summary>
        /// Returns the public properties of T whose names begin with the table prefix, so
        /// properties without the prefix are left out; the array is built on the first call and
        /// then reused for this closed type.
        /// </summary>
        private static PropertyInfo[] GetEntityTypeProperties()
        {
            if (_entityTypeProperties == null)
            {
                _entityTypeProperties = EntityObjectType.GetProperties().Where((r) => { return r.Name.StartsWith(TABLE_PREFIX); }).ToArray();
            }
            return _entityTypeProperties;
        }
        /// <summary>
        /// Picks the ObjectContext type from the schema DataDescriptor reports for T: three known
        /// schema names map to their own contexts, and any other value, null included, falls back
        /// to WCUSEREntities.
        /// </summary>
        static void SetEntityContext()
        {
            string schemaName = DataDescriptor.Instance.GetSchemaOfObject(EntityObjectType.Name);
            switch (schemaName)
            {
                case "WCMETA":
                    BaseObjects<TBC, T>.EntityContextType = typeof(WCMETAEntities);
                    break;
                case "WCSYS":
                    BaseObjects<TBC, T>.EntityContextType = typeof(WCSYSEntities);
                    break;
                case "WCCAT":
                    BaseObjects<TBC, T>.EntityContextType = typeof(WCCATEntities);
                    break;
                default:
                    BaseObjects<TBC, T>.EntityContextType = typeof(WCUSEREntities);
                    break;
            }
        }

        /// <summary>
        /// Runs once per closed generic type before its first static member is used. The order
        /// matters: TABLE_NAME and TABLE_PREFIX must be known before SetEntityContext, whose setter
        /// looks up the table id by TABLE_NAME, and before the column lookups, whose names are the
        /// prefix plus a fixed suffix, e.g. prefix "AB_" gives "AB_Deleted".
        /// </summary>
        static BaseObjects()
        {
            #region clear all first
            _entityContextType = null;
            TABLE_NAME = null;
            TABLE_PREFIX = null;
            OBJECT_NAME = null;
            _propertyNamePrimaryKey = null;
            _propertyNameSortOrder = null;
            _propertyNameSysData = null;
            _propertyNameDeleted = null;
            _hasPrimaryKeyProperty = false;
            _hasSortOrderProperty = false;
            _hasSysDataProperty = false;
            _hasDeletedProperty = false;
            _propertyNameTimestamp = null;
            _hasTimestampProperty = false;
            _entityTypeProperties = null;
            #endregion
            _newEntityObject = ObjectActivator.GetActivator<T>();

            BusinessObjectType = typeof(TBC);
            OBJECT_NAME = BusinessObjectType.Name;
            EntityObjectType = typeof(T);
            TABLE_NAME = EntityObjectType.Name;
            TABLE_PREFIX = DataDescriptor.Instance.GetPropertyNamePrefix(TABLE_NAME);
            SetEntityContext();

            // A null result means DataDescriptor knows no primary key column for the table;
            // PrimaryKey then reads Guid.Empty and ignores writes.
            _propertyNamePrimaryKey = DataDescriptor.Instance.GetPropertyNamePrimaryKey(EntityObjectType.Name);
            _hasPrimaryKeyProperty = _propertyNamePrimaryKey != null;

            // The field length output is not used here; only whether a name comes back matters.
            int fieldLength;
            _propertyNameDeleted = DataDescriptor.Instance.GetCorrectCasePropertyName(EntityObjectType.Name, TABLE_PREFIX + "Deleted", out fieldLength);
            _hasDeletedProperty = _propertyNameDeleted != null;

            _propertyNameSortOrder = DataDescriptor.Instance.GetCorrectCasePropertyName(EntityObjectType.Name, TABLE_PREFIX + "SortOrder", out fieldLength);
            _hasSortOrderProperty = _propertyNameSortOrder != null;

            _propertyNameSysData = DataDescriptor.Instance.GetCorrectCasePropertyName(EntityObjectType.Name, TABLE_PREFIX + "SysData", out fieldLength);
            _hasSysDataProperty = _propertyNameSysData != null;

            _propertyNameTimestamp = DataDescriptor.Instance.GetCorrectCasePropertyName(EntityObjectType.Name, TABLE_PREFIX + "Timestamp", out fieldLength);
            _hasTimestampProperty = _propertyNameTimestamp != null;
        }
        #endregion

        #region Find(), MaxSortOrder()
        /// <summary>
        /// Find an Entity object by PrimaryKey (and get it from DataContext)
        /// </summary>
        public static T FindByPK(ObjectContext context, Guid pk)
        {
            // The qualified entity set name is the context type name, a dot and the entity type
            // name, so it resolves only where those names match the model. TryGetObjectByKey
            // returns a tracked entity or loads it, and this method turns a miss into null instead
            // of an exception.
            var key = new System.Data.Entity.Core.EntityKey(EntityContextType.Name + "." + EntityObjectType.Name, _propertyNamePrimaryKey, pk);
            object foundData;
            return context.TryGetObjectByKey( key, out foundData ) ? ((T)foundData) : null;
        }

        /// <summary>
        /// Returns the largest non-null sort order, or the row count for tables without a SortOrder
        /// column; soft-deleted rows take part either way, as neither query filters on Deleted.
        /// Example: sort orders 3, 7 and null give 7; no SortOrder column and 5 rows give 5; an
        /// empty table gives 0.
        /// </summary>
        public static int MaxSortOrder<TContext>(TContext context) where TContext : System.Data.Entity.Core.Objects.ObjectContext
        {
            ObjectResult<int?> result = null;
            if (_hasSortOrderProperty)
            {
                result = context.CreateQuery<int?>("SELECT VALUE MAX(T0." + _propertyNameSortOrder + ") FROM " +
                    EntityContextType.Name + "." + EntityObjectType.Name + " AS T0 WHERE NOT T0." + _propertyNameSortOrder + " IS NULL").Execute(MergeOption.NoTracking);
            }
            else
            {
                result = context.CreateQuery<int?>("SELECT VALUE COUNT(T0." + _propertyNamePrimaryKey + ") FROM " + EntityContextType.Name + "." + EntityObjectType.Name + " AS T0")
                    .Execute(MergeOption.NoTracking);
            }

            // MAX over no rows yields one null, which becomes 0 below; the empty-array branch also
            // returns 0.
            int?[] sortOrder = result.ToArray<int?>();
            if ((sortOrder != null) && (sortOrder.Length > 0))
            {
                return sortOrder[0] ?? 0;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Wraps an entity in a new TBC, created by the activator that ObjectActivator returns for
        /// TBC and the entity type, with the entity as its argument.
        /// </summary>
        public static TBC Cast(T entityObject)
        {
            return ObjectActivator.GetActivator<TBC>(EntityObjectType)(entityObject);
        }

        /// <summary>
        /// Counts primary keys with Entity SQL; criteria is inserted as text in parentheses and
        /// must refer to the row as T0. With a Deleted column and criteria "T0.X = 1" the filter
        /// becomes "WHERE (T0.&lt;Deleted&gt; IS NULL) AND (T0.X = 1)"; when only one part exists,
        /// concatenating null with the other leaves just that part.
        /// </summary>
        public static int Count(ObjectContext ent, string criteria)
        {
            string hasDeleted = _hasDeletedProperty ? ("(T0." + _propertyNameDeleted + " IS NULL)") : null;
            string critString = string.IsNullOrEmpty(criteria) ? null : string.Format("({0})", criteria);

            string queryString = "SELECT VALUE Count(T0." + _propertyNamePrimaryKey + ") FROM " +
                EntityContextType.Name + "." + EntityObjectType.Name + " AS T0";
            if ((hasDeleted != null) && (critString != null))
            {
                queryString = queryString + " WHERE " + hasDeleted + " AND " + critString;
            }
            else if ((hasDeleted != null) || (critString != null))
            {
                queryString = queryString + " WHERE " + hasDeleted + critString;
            }
            var query = new ObjectQuery<int>(queryString, ent, MergeOption.NoTracking);
            // A COUNT query returns exactly one row, so element 0 exists.
            return query.ToArray<int>()[0];
        }

        /// <summary>
        /// A negative take is a flag: take -10 returns up to 10 rows including soft-deleted ones,
        /// take 10 hides them, and take 0 hides them with no row limit.
        /// </summary>
        internal static T[] GetObjects(ObjectContext ent, string criteria, string orderBy, int skip, int take)
        {
            bool includeDeletedObjects = false;
            if (take < 0)
            {
                includeDeletedObjects = true;
                take *= -1;
            }
            return GetObjects(ent, criteria, orderBy, skip, take, includeDeletedObjects);
        }

        /// <summary>
        /// Builds Entity SQL over the alias T0; paging without an explicit order falls back to
        /// ordering by the primary key, so Skip and Take work on a defined order.
        /// </summary>
        internal static T[] GetObjects(ObjectContext ent, string criteria, string orderBy, int skip, int take, bool includeDeletedObjects)
        {
            string queryString = "SELECT VALUE T0 FROM " + EntityContextType.Name + "." + EntityObjectType.Name + " AS T0";
            if (string.IsNullOrEmpty(orderBy))
            {
                if ((skip > 0) || (take > 0))
                {
                    orderBy = "T0." + _propertyNamePrimaryKey;
                }
            }
            // Rows count as live while their Deleted column is null; that filter applies only if
            // the table has such a column and deleted rows were not requested.
            if (includeDeletedObjects || ! _hasDeletedProperty)
            {
                if (! string.IsNullOrEmpty(criteria))
                {
                    queryString += " WHERE ("+criteria+")";
                }
            }
            else
            {
                queryString += " WHERE (T0." + _propertyNameDeleted + " Is Null)";
                if (! string.IsNullOrEmpty(criteria))
                {
                    queryString += " AND ("+criteria+")";
                }
            }
            if (! string.IsNullOrEmpty(orderBy))
            {
                queryString += " ORDER BY " + orderBy;
            }

            // BaseObjects.MergeOption decides how the loaded entities are merged with those the
            // context already tracks.
            var query = new ObjectQuery<T>(queryString, ent, BaseObjects.MergeOption);
            // Example: skip 20 with take 10 returns the 21st to 30th row of the ordered result,
            // skip 20 with take 0 returns all rows after the first 20, and skip -1 with take 10
            // falls through to all rows.
            if (skip >= 0 && take > 0)
            {
                return query.Skip(skip).Take(take).ToArray<T>();
            }
            else if (skip > 0)
            {
                return query.Skip(skip).ToArray<T>();
            }
            else
            {
                return query.ToArray<T>();
            }
        }
        #endregion

        #region .ctor, MaxSortOrder
        /// <summary>
        /// Wraps one new, empty entity from the activator, marked insertable, with an object state
        /// for one item.
        /// </summary>
        public BaseObjects()
            : base(true)
        {
            m_object = new T[1];
            m_object[0] = (T)_newEntityObject();
            ObjectState = ObjectState.New(true, 1);
        }
        /// <summary>
        /// Leaves m_object null, so Data, indexer reads and the column properties return their
        /// empty defaults until DataSet is assigned.
        /// </summary>
        public BaseObjects(bool insertable)
            : base(insertable)
        {
        }
        /// <summary>
        /// Wraps an existing entity as not insertable; a null item still takes index 0 but gives an
        /// item count of 0, and Found then reads false.
        /// </summary>
        public BaseObjects(T item)
            : base(false)
        {
            m_object = new T[1];
            m_object[0] = item;
            if (item == null)
            {
                ObjectState = ObjectState.New(true, 0);
            }
            else
            {   // BusinessObjects do not have a proper Entity Key, if they are retrieved by the client
                if (EntityKey == null)
                {
                    CreateEntityKey();
                }
                ObjectState = ObjectState.New(true, 1);
            }
        }
        /// <summary>
        /// Stores the given array itself, so later changes to it show through this wrapper; the
        /// item count follows its length, or 0 for null.
        /// </summary>
        public BaseObjects(T[] collection) : base(false)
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
        /// Holds one null entry and an object state built from the error, so Data is null and Found
        /// is false.
        /// </summary>
        public BaseObjects(Exception err)
            : base(false)
        {
            m_object = new T[1];
            m_object[0] = default(T);
            ObjectState = ObjectState.New(err);
        }

        /// <summary>
        /// Get the value of a field at a given position in the Entity Framework object
        /// </summary>
        /// <param name="fieldNo">index of field ordered as defined in Entity Framework</param>
        /// <returns>corresponding field's value</returns>
        public override object this[int fieldNo]
        {
            get
            {
                // Reads return null for a missing or empty array; the setter writes to index 0
                // without that check, so it needs at least one element.
                return (m_object == null || m_object.Length == 0) ? null : GetFieldValue(m_object[0], fieldNo);
            }
            set
            {
                SetFieldValue(m_object[0], fieldNo, value);
            }
        }
        /// <summary>
        /// Get the value of a field with a given name in the Entity Framework object
        /// </summary>
        /// <param name="fieldName">field name defined in Entity Framework</param>
        /// <returns>corresponding field's value</returns>
        public override object this[string fieldName]
        {
            get
            {
                return (m_object == null || m_object.Length == 0) ? null : GetFieldValue(m_object[0], fieldName);
            }
            set
            {
                SetFieldValue(m_object[0], fieldName, value);
            }
        }

        /// <summary>
        /// Both helpers return null or write nothing for a null instance or an empty property name,
        /// so a name the lookup leaves null or empty is skipped.
        /// </summary>
        private static object GetFieldValueRealPropertyName<T0>(T0 instance, string propName)
        {
            if (instance == null || string.IsNullOrEmpty(propName))
            {
                return null;
            }
            else
            {
                IPropertyCallAdapter<T0> propAccess = PropertyCallAdapterProvider<T0>.GetInstance(propName);
                return propAccess.InvokeGet(instance);
            }
        }

        private static void SetFieldValueRealPropertyName<T0>(T0 instance, object value, string propName)
        {
            if (instance == null || string.IsNullOrEmpty(propName))
            {
                return;
            }
            else
            {
                IPropertyCallAdapter<T0> propAccess = PropertyCallAdapterProvider<T0>.GetInstance(propName);
                propAccess.InvokeSet(instance, value);
            }
        }

        /// <summary>
        /// Field numbers and field names are both resolved to the real property name by
        /// DataDescriptor for T's type name before the property adapter is used.
        /// </summary>
        internal object GetFieldValue(T instance, int fieldNo)
        {
            return GetFieldValueRealPropertyName(instance, DataDescriptor.Instance.GetCorrectCasePropertyName(EntityObjectType.Name, fieldNo));
        }
        internal object GetFieldValue(T instance, string fieldName)
        {
            int fieldLength;
            return GetFieldValueRealPropertyName(instance, DataDescriptor.Instance.GetCorrectCasePropertyName(EntityObjectType.Name, fieldName, out fieldLength));
        }

        /// <summary>
        /// The numbered setter writes the value unchanged; only the named setter below enforces the
        /// field length.
        /// </summary>
        internal void SetFieldValue(T instance, int fieldNo, object value)
        {
            SetFieldValueRealPropertyName(instance, value, DataDescriptor.Instance.GetCorrectCasePropertyName(EntityObjectType.Name, fieldNo));
        }
        internal void SetFieldValue(T instance, string fieldName, object value)
        {
            int fieldLength;
            string propName = DataDescriptor.Instance.GetCorrectCasePropertyName(EntityObjectType.Name, fieldName, out fieldLength);
            if (instance == null || string.IsNullOrEmpty(propName))
            {
                return;
            }
            else
            {
                // Strings longer than the field length from DataDescriptor are cut to fit: for a
                // length of 10 a 12-character string goes through Truncate(10) and a 10-character
                // one is kept. A length of 0 or less skips the check, and non-string values are
                // never changed.
                if (fieldLength > 0)
                {
                    string strValue = value as string;
                    if (strValue != null)
                    {
                        if (strValue.Length > fieldLength)
                        {
                            value = strValue.Truncate(fieldLength);
                        }
                    }
                }
                IPropertyCallAdapter<T> propAccess = PropertyCallAdapterProvider<T>.GetInstance(propName);
                propAccess.InvokeSet(instance, value);
            }
        }
        
        /// <summary>
        /// Rebuilds the EF key from the context type name, the entity type name and the current
        /// PrimaryKey under the primary key column name; the EntityKey setter stores it on the
        /// entity at index 0.
        /// </summary>
        internal void CreateEntityKey()
        {
            this.EntityKey = new System.Data.Entity.Core.EntityKey()
            {
                EntityContainerName = EntityContextType.Name,
                EntitySetName = EntityObjectType.Name,
                EntityKeyValues = new System.Data.Entity.Core.EntityKeyMember[] { new System.Data.Entity.Core.EntityKeyMember(_propertyNamePrimaryKey, PrimaryKey) }
            };
        }
        #endregion

        #region Properties
        /// <summary>
        /// Always the entity type name; assignments, deserialization included, are ignored.
        /// </summary>
        [DataMember]
        public override string Name
        {
            get
            {
                return EntityObjectType.Name;
            }
            set
            {

            }
        }
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Table id looked up when the context type was set; the setter ignores its value.
        /// </summary>
        [DataMember]
        public override Guid? NameGuid
        {
            get
            {
                return _nameGuid;
            }
            set
            {

            }
        }

        /// <summary>
        /// Reads and writes the key of the entity at index 0; reads fall back to the base class
        /// without that entity, and writes are dropped for a missing or empty array.
        /// </summary>
        [DataMember]
        [Browsable(false)]
        public override System.Data.Entity.Core.EntityKey EntityKey
        {
            get
            {
                return m_object != null && m_object.Length > 0 && m_object[0] != null ? m_object[0].EntityKey : base.EntityKey;
            }
            set
            {
                if (m_object != null && m_object.Length > 0)
                    m_object[0].EntityKey = value;
            }
        }

        /// <summary>
        /// Reports the EF state of the entity at index 0, or the base value without one;
        /// assignments are ignored.
        /// </summary>
        [DataMember]
        [Browsable(false), ReadOnly(true)]
        public override EntityState EntityState
        {
            get
            {
                return m_object != null && m_object.Length > 0 && m_object[0] != null ? m_object[0].EntityState : base.EntityState;
            }
            set
            {
            }
        }

        /// <summary>
        /// Exposes the wrapped array as object[] through array covariance; assignments are ignored,
        /// and DataSet replaces the array.
        /// </summary>
        [Browsable(false)]
        public override object[] Object
        {
            get
            {
                return m_object;
            }
            set
            {
            }
        }

        /// <summary>
        /// First entity or default(T); assigning replaces index 0 only when the array already has
        /// an element and never creates the array.
        /// </summary>
        [DataMember]
        public T Data
        {
            get
            {
                return (m_object == null || (m_object.Length == 0)) ? default(T) : m_object[0];
            }
            set
            {
                if (m_object != null && m_object.Length > 0)
                {
                    m_object[0] = value;
                }
            }
        }

        /// <summary>
        /// Direct access to the whole array; assigning replaces it without touching ObjectState or
        /// its item count.
        /// </summary>
        [DataMember]
        public T[] DataSet
        {
            get
            {
                return m_object;
            }
            set
            {
                m_object = value;
            }
        }

        /// <summary>
        /// Reads Guid.Empty when there is no entity, no primary key column, or a null key value.
        /// Writing also calls CreateEntityKey, so the EF key keeps matching the new value.
        /// </summary>
        [DataMember]
        public override Guid PrimaryKey
        {
            get
            {
                return (m_object == null || (m_object.Length == 0) || (! _hasPrimaryKeyProperty)) ? Guid.Empty : (Guid)(TORLATIX.Core.PropertyCallAdapterProvider<T>.GetInstance(_propertyNamePrimaryKey).InvokeGet(m_object[0]) ?? Guid.Empty);
            }
            set
            {
                if ((m_object != null) && (m_object.Length > 0) && _hasPrimaryKeyProperty)
                {
                    TORLATIX.Core.PropertyCallAdapterProvider<T>.GetInstance(_propertyNamePrimaryKey).InvokeSet(m_object[0], value);
                    CreateEntityKey();
                }
            }
        }

        /// <summary>
        /// Reads 0 without an entity, without a SortOrder column, or for a null value.
        /// </summary>
        [DataMember]
        public override int SortOrder
        {
            get
            {
                return (m_object == null || (m_object.Length == 0) || (! _hasSortOrderProperty)) ? 0 : (int)(TORLATIX.Core.PropertyCallAdapterProvider<T>.GetInstance(_propertyNameSortOrder).InvokeGet(m_object[0]) ?? 0);
            }
            set
            {
                if ((m_object != null) && (m_object.Length > 0) && _hasSortOrderProperty)
                {
                    TORLATIX.Core.PropertyCallAdapterProvider<T>.GetInstance(_propertyNameSortOrder).InvokeSet(m_object[0], value);
                }
            }
        }

        /// <summary>
        /// Reads 0 when there is no entity or SysData column, yet passes a stored null through as
        /// null.
        /// </summary>
        [DataMember]
        public override decimal? SysData
        {
            get
            {
                return (m_object == null || (m_object.Length == 0) || (! _hasSysDataProperty)) ? (new decimal?(0m)) : (decimal?)TORLATIX.Core.PropertyCallAdapterProvider<T>.GetInstance(_propertyNameSysData).InvokeGet(m_object[0]);
            }
            set
            {
                if ((m_object != null) && (m_object.Length > 0) && _hasSysDataProperty)
                {
                    TORLATIX.Core.PropertyCallAdapterProvider<T>.GetInstance(_propertyNameSysData).InvokeSet(m_object[0], value);
                }
            }
        }

        /// <summary>
        /// Reads null when there is no entity or Deleted column; the setter writes only when both
        /// exist.
        /// </summary>
        [DataMember]
        public override DateTime? Deleted
        {
            get
            {
                return (m_object == null || (m_object.Length == 0) || (! _hasDeletedProperty)) ? (DateTime?)null : (DateTime?)TORLATIX.Core.PropertyCallAdapterProvider<T>.GetInstance(_propertyNameDeleted).InvokeGet(m_object[0]);
            }
            set
            {
                if ((m_object != null) && (m_object.Length > 0) && _hasDeletedProperty)
                {
                    TORLATIX.Core.PropertyCallAdapterProvider<T>.GetInstance(_propertyNameDeleted).InvokeSet(m_object[0], value);
                }
            }
        }

        /// <summary>
        /// True only for a non-null entity in a wrapper that is not insertable; the setter forwards
        /// to the base, but this getter never reads that value back.
        /// </summary>
        [DataMember]
        public override bool Found
        {
            get
            {
                return ((Data != null) && !Insertable);
            }
            set
            {
                base.Found = value;
            }
        }

        /// <summary>
        /// Follows the same rules as Deleted, for the Timestamp column.
        /// </summary>
        [DataMember]
        public override DateTime? TimeStamp
        {
            get
            {
                return (m_object == null || (m_object.Length == 0) || (! _hasTimestampProperty)) ? (DateTime?)null : (DateTime?)TORLATIX.Core.PropertyCallAdapterProvider<T>.GetInstance(_propertyNameTimestamp).InvokeGet(m_object[0]);
            }
            set
            {
                if ((m_object != null) && (m_object.Length > 0) && _hasTimestampProperty)
                {
                    TORLATIX.Core.PropertyCallAdapterProvider<T>.GetInstance(_propertyNameTimestamp).InvokeSet(m_object[0], value);
                }
            }
        }



        #endregion

        #region Methods
        /// <summary>
        /// Returns the cached, prefix-filtered property list of T.
        /// </summary>
        public override PropertyInfo[] GetFieldProperties()
        {
            return GetEntityTypeProperties();
        }
        #endregion

        /// <summary>
        /// Calls the generic MaxSortOrder with the runtime type of the context when it is one of
        /// the four known ones; any other context, or null, gives 0 without a query.
        /// </summary>
        internal override int MaxSortOrder(ObjectContext ent)
        {
            if (ent is WCUSEREntities)
            {
                return BaseObjects<TBC,T>.MaxSortOrder<WCUSEREntities>(ent as WCUSEREntities);
            }
            else if (ent is WCMETAEntities)
            {
                return BaseObjects<TBC,T>.MaxSortOrder<WCMETAEntities>(ent as WCMETAEntities);
            }
            else if (ent is WCSYSEntities)
            {
                return BaseObjects<TBC,T>.MaxSortOrder<WCSYSEntities>(ent as WCSYSEntities);
            }
            else if (ent is WCCATEntities)
            {
                return BaseObjects<TBC, T>.MaxSortOrder<WCCATEntities>(ent as WCCATEntities);
            }
            else
            {
                return 0;
            }
        }
    }
}
