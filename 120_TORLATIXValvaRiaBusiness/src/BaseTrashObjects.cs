/*
 * Wraps one or more Entity Framework entities of type T for the business type TBC, reading
 * per-type metadata from DataDescriptor once in the static constructor: table name, property
 * prefix, the context type chosen by schema, and the correctly cased names of the primary key,
 * Deleted, SortOrder, SysData and Timestamp columns. Instance properties and indexers read and
 * write those columns on the first element of m_object through PropertyCallAdapterProvider, and
 * return defaults when the array is empty or the column is absent. Static helpers build Entity SQL
 * from the cached names and run it on a caller-supplied ObjectContext. Static fields exist per
 * closed generic type, so each TBC/T pair keeps its own metadata.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.Descriptor;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business;

public class BaseTrashObjects<TBC, T> : TrashObjects where TBC : BaseObjects where T : EntityObject
{
    // Constructor, Initialization
    public BaseTrashObjects() : base(true)
    {
        m_object = new T[1];
        m_object[0] = _newEntityObject.Invoke(Array.Empty<object>());
        ObjectState = ObjectState.New(true, 1);
    }
    /// <summary>
    /// Leaves m_object null, so getters return null or defaults until DataSet is assigned.
    /// </summary>
    public BaseTrashObjects(bool insertable) : base(insertable)
    {
        return;
    }
    /// <summary>
    /// Wraps an existing entity as non-insertable; a null item gives state count 0, otherwise a
    /// missing EntityKey is built from the primary key value.
    /// </summary>
    public BaseTrashObjects(T item) : base(false)
    {
        m_object = new T[1];
        m_object[0] = item;
        if (item == null)
            ObjectState = ObjectState.New(true, 0);
        else
        {
            if (EntityKey == null)
                CreateEntityKey();
            ObjectState = ObjectState.New(true, 1);
        }
    }
    /// <summary>
    /// Keeps the caller's array itself rather than a copy, so later changes to either are shared;
    /// the state count is its length, or 0 for null.
    /// </summary>
    public BaseTrashObjects(T[] collection) : base(false)
    {
        m_object = collection;
        if (collection == null)
            ObjectState = ObjectState.New(true, 0);
        else
            ObjectState = ObjectState.New(true, collection.Length);
    }
    /// <summary>
    /// Holds one empty slot so Data returns null, and records the exception in ObjectState.
    /// </summary>
    public BaseTrashObjects(Exception err) : base(false)
    {
        m_object = new T[1];
        m_object[0] = default(T);
        ObjectState = ObjectState.New(err);
    }

    // Fields
    internal T[] m_object;

    // Static Properties
    public static string TABLE_NAME = null;
    public static string TABLE_PREFIX = null;
    public static string OBJECT_NAME = null;
    static Type _entityContextType = null;
    public static Type EntityContextType
    {
        get => _entityContextType;
        set
        {
            _entityContextType = value;
            // The table id is looked up whenever the context type is set, so TABLE_NAME must
            // already be assigned; the static constructor sets it before calling SetEntityContext.
            _nameGuid = DataDescriptor.Instance.GetTableId(TABLE_NAME);
        }
    }
    public static Type EntityObjectType { get; internal set; }
    public static Type BusinessObjectType { get; internal set; }
    static Guid? _nameGuid = null;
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
    static PropertyInfo[] _entityTypeProperties = null;

    // Methods
    static PropertyInfo[] GetEntityTypeProperties()
    {
        // Computed once per closed type and cached; only properties whose names start with the
        // table prefix are treated as fields.
        if (_entityTypeProperties == null)
            _entityTypeProperties = BaseTrashObjects<TBC, T>.EntityObjectType.GetProperties().Where(r => r.Name.StartsWith(BaseTrashObjects<TBC, T>.TABLE_PREFIX)).ToArray();
        return _entityTypeProperties;
    }
    static void SetEntityContext()
    {
        string schemaName = DataDescriptor.Instance.GetSchemaOfObject(EntityObjectType.Name);
        // Maps the entity's schema to its context type; any schema other than WCMETA, WCSYS or
        // WCCAT falls back to WCUSEREntities.
        if (schemaName == "WCMETA")
            EntityContextType = typeof(WCMETAEntities);
        else if (schemaName == "WCSYS")
            EntityContextType = typeof(WCSYSEntities);
        else if (schemaName == "WCCAT")
            EntityContextType = typeof(WCCATEntities);
        else
            EntityContextType = typeof(WCUSEREntities);
    }
    /// <summary>
    /// Static field initializers run before the static constructor body, so this activator is ready
    /// for the parameterless instance constructor.
    /// </summary>
    static readonly ObjectActivator<T> _newEntityObject = ObjectActivator.GetActivator<T>(Array.Empty<Type>());

    // Static Initialization
    static BaseTrashObjects()
    {
        BusinessObjectType = typeof(TBC);
        OBJECT_NAME = BusinessObjectType.Name;
        EntityObjectType = typeof(T);
        TABLE_NAME = EntityObjectType.Name;
        // The prefix is needed before the column names below, since each one is looked up as
        // prefix plus a fixed suffix.
        TABLE_PREFIX = DataDescriptor.Instance.GetPropertyNamePrefix(TABLE_NAME);
        SetEntityContext();
        _propertyNamePrimaryKey = DataDescriptor.Instance.GetPropertyNamePrimaryKey(EntityObjectType.Name);
        // The has-flags let every property and query skip columns this entity lacks instead of
        // failing at runtime.
        _hasPrimaryKeyProperty = _propertyNamePrimaryKey != null;
        int textLength;
        _propertyNameDeleted = DataDescriptor.Instance.GetCorrectCasePropertyName(EntityObjectType.Name, TABLE_PREFIX + "Deleted", out textLength);
        _hasDeletedProperty = _propertyNameDeleted != null;
        _propertyNameSortOrder = DataDescriptor.Instance.GetCorrectCasePropertyName(EntityObjectType.Name, TABLE_PREFIX + "SortOrder", out textLength);
        _hasSortOrderProperty = _propertyNameSortOrder != null;
        _propertyNameSysData = DataDescriptor.Instance.GetCorrectCasePropertyName(EntityObjectType.Name, TABLE_PREFIX + "SysData", out textLength);
        _hasSysDataProperty = _propertyNameSysData != null;
        _propertyNameTimestamp = DataDescriptor.Instance.GetCorrectCasePropertyName(EntityObjectType.Name, TABLE_PREFIX + "Timestamp", out textLength);
        _hasTimestampProperty = _propertyNameTimestamp != null;
    }

    // Other Methods
    public static T FindByPK(System.Data.Entity.Core.Objects.ObjectContext context, System.Guid pk)
    {
        // Build EntityKey
        string entitySetName = EntityContextType.Name + "." + EntityObjectType.Name;
        // The entity set name is the context type name and the entity name joined by a dot, for
        // example WCSYSEntities.Foo.
        System.Data.Entity.Core.EntityKey key = new System.Data.Entity.Core.EntityKey(entitySetName, _propertyNamePrimaryKey, pk);

        // Try to find entity
        object o;
        // TryGetObjectByKey checks the context's tracked objects before querying the store; a
        // missing row yields null rather than an exception.
        if (context.TryGetObjectByKey(key, out o))
            return (T)o;
        else
            return null;
    }
    public static int MaxSortOrder<TContext>(TContext context) where TContext : System.Data.Entity.Core.Objects.ObjectContext
    {
        // Execute Query
        ObjectResult<int?> result = null;
        // With a SortOrder column, the query returns the largest non-null value. Without one, it
        // returns the row count of the primary key instead. Neither branch filters out deleted
        // rows, and both run without tracking.
        if (_hasSortOrderProperty)
            result = context.CreateQuery<int?>("SELECT VALUE MAX(T0." + _propertyNameSortOrder + ") FROM " + EntityContextType.Name + "." + EntityObjectType.Name + " AS T0 WHERE NOT T0." + _propertyNameSortOrder + " IS NULL").Execute(System.Data.Entity.Core.Objects.MergeOption.NoTracking);
        else
            result = context.CreateQuery<int?>("SELECT VALUE COUNT(T0." + _propertyNamePrimaryKey + ") FROM " + EntityContextType.Name + "." + EntityObjectType.Name + " AS T0").Execute(System.Data.Entity.Core.Objects.MergeOption.NoTracking);
        // MAX over no rows returns a single null, so an empty table falls through to 0.
        int?[] a = result.ToArray();

        // Process Results
        if (a != null && a.Length > 0 && a[0].HasValue)
            return a[0].Value;
        return 0;
    }
    public static TBC Cast(T entityObject)
    {
        // The activator is looked up on every call and must find a TBC constructor that takes the
        // entity type.
        ObjectActivator<TBC> activator = ObjectActivator.GetActivator<TBC>(new Type[] { EntityObjectType });
        return activator.Invoke(new object[] { entityObject });
    }
    public static int Count(System.Data.Entity.Core.Objects.ObjectContext ent, string criteria)
    {
        // Build query
        string criteriaDelete = _hasDeletedProperty ? "(T0." + _propertyNameDeleted + " IS NULL)" : null;
        // User criteria are inserted verbatim, must use the alias T0, and are wrapped in
        // parentheses so an OR inside them cannot escape the AND with the deleted filter.
        string criteriaUser = String.IsNullOrEmpty(criteria) ? null : "(" + criteria + ")";
        string query = "SELECT VALUE Count(T0." + _propertyNamePrimaryKey + ") FROM " + EntityContextType.Name + "." + EntityObjectType.Name + " AS T0";
        // When only one part exists, the other is null and adds nothing to the concatenation. With
        // a Deleted column and criteria "T0.X = 1", the result is WHERE (T0.XDeleted IS NULL) AND
        // ((T0.X = 1)) style text, using the entity's real Deleted name.
        if (criteriaDelete != null && criteriaUser != null)
            query += " WHERE " + criteriaDelete + " AND " + criteriaUser;
        else if (criteriaDelete != null || criteriaUser != null)
            query += " WHERE " + criteriaDelete + criteriaUser;

        // Create ObjectQuery
        ObjectQuery<int> oQuery = new ObjectQuery<int>(query, ent, System.Data.Entity.Core.Objects.MergeOption.NoTracking);

        // Return count
        int[] rs = oQuery.ToArray();
        // COUNT always yields exactly one row, so the first element is the result.
        return rs[0];
    }
    internal static T[] GetObjects(System.Data.Entity.Core.Objects.ObjectContext ent, string criteria, string orderBy, int skip, int take)
    {
        bool includeDeletedObjects = false;
        // Check whether to also get deleted objects
        if (take < 0)
        {
            // Set parameter
            includeDeletedObjects = true;
            // A negative take signals that deleted rows should be included, and its magnitude is
            // the page size: take -20 includes deleted rows and returns at most 20.
            take *= -1;
        }
        return GetObjects(ent, criteria, orderBy, skip, take, includeDeletedObjects);
    }
    internal static T[] GetObjects(System.Data.Entity.Core.Objects.ObjectContext ent, string criteria, string orderBy, int skip, int take, bool includeDeletedObjects)
    {
        // Build query
        string query = "SELECT VALUE T0 FROM " + EntityContextType.Name + "." + EntityObjectType.Name + " AS T0";
        if (String.IsNullOrEmpty(orderBy))
        {
            // Paging needs a stable order, so the primary key becomes the default ordering
            // whenever skip or take is positive.
            if (skip > 0 || take > 0)
                orderBy = "T0." + _propertyNamePrimaryKey;
        }
        // Deleted rows are those with a non-null Deleted value; they are excluded unless requested
        // or the entity has no such column.
        if (includeDeletedObjects == false && _hasDeletedProperty)
        {
            query += " WHERE (T0." + _propertyNameDeleted + " Is Null)";
            if (String.IsNullOrEmpty(criteria) == false)
                query += " AND (" + criteria + ")";
        }
        else if (String.IsNullOrEmpty(criteria) == false)
            query += " WHERE (" + criteria + ")";
        if (String.IsNullOrEmpty(orderBy) == false)
            query += " ORDER BY " + orderBy;

        // Create ObjectQuery
        ObjectQuery<T> oQuery = new ObjectQuery<T>(query, ent, BaseObjects.MergeOption);
        // Skip 10 and take 5 returns rows 11 to 15; skip 10 and take 0 returns everything from row
        // 11; a negative skip ignores paging and returns all rows.
        if (skip >= 0 && take > 0)
            return oQuery.Skip(skip).Take(take).ToArray();
        else if (skip > 0)
            return oQuery.Skip(skip).ToArray();
        else
            return oQuery.ToArray();
    }

    // Indexer
    public override object this[int fieldNo]
    {
        // Field numbers are mapped to property names by DataDescriptor; only the first entity is
        // read, and an empty wrapper gives null.
        get { return (m_object == null || m_object.Length == 0) ? null : GetFieldValue(m_object[0], fieldNo); }
        // Writes always go to the first entity.
        set { SetFieldValue(m_object[0], fieldNo, value); }
    }
    public override object this[string fieldName]
    {
        get { return (m_object == null || m_object.Length == 0) ? null : GetFieldValue(m_object[0], fieldName); }
        set { SetFieldValue(m_object[0], fieldName, value); }
    }
    internal object GetFieldValue(T instance, int fieldNo)
    {
        // The number is resolved to its correctly cased property name before the cached accessor
        // is fetched.
        string fieldName = DataDescriptor.Instance.GetCorrectCasePropertyName(EntityObjectType.Name, fieldNo);
        return PropertyCallAdapterProvider<T>.GetInstance(fieldName).InvokeGet(instance);
    }
    internal object GetFieldValue(T instance, string fieldName)
    {
        int textLength;
        // The caller's name may differ in case; it is replaced by the cased name, and the column's
        // text length is returned but unused here.
        fieldName = DataDescriptor.Instance.GetCorrectCasePropertyName(EntityObjectType.Name, fieldName, out textLength);
        return PropertyCallAdapterProvider<T>.GetInstance(fieldName).InvokeGet(instance);
    }
    internal void SetFieldValue(T instance, int fieldNo, object value)
    {
        string fieldName = DataDescriptor.Instance.GetCorrectCasePropertyName(EntityObjectType.Name, fieldNo);
        PropertyCallAdapterProvider<T>.GetInstance(fieldName).InvokeSet(instance, value);
    }
    internal void SetFieldValue(T instance, string fieldName, object value)
    {
        int textLength;
        fieldName = DataDescriptor.Instance.GetCorrectCasePropertyName(EntityObjectType.Name, fieldName, out textLength);
        // Strings longer than the reported column length are passed through CoreLib.ToString with
        // that length. With length 10, a 15-character value is handled this way before being set;
        // non-strings and columns with length 0 are set unchanged.
        if (textLength > 0 && value is string text && text.Length > textLength)
            value = CoreLib.ToString(text, textLength);
        PropertyCallAdapterProvider<T>.GetInstance(fieldName).InvokeSet(instance, value);
    }
    internal void CreateEntityKey()
    {
        // The key combines the context type name, the entity set name and the single primary-key
        // member taken from the current PrimaryKey value.
        EntityKey = new System.Data.Entity.Core.EntityKey()
        {
            EntityContainerName = EntityContextType.Name,
            EntitySetName = EntityObjectType.Name,
            EntityKeyValues = new System.Data.Entity.Core.EntityKeyMember[]
            {
                new System.Data.Entity.Core.EntityKeyMember(_propertyNamePrimaryKey, PrimaryKey)
            }
        };
    }

    // Properties
    [DataMember]
    public override string Name
    {
        // Derived from the entity type; the setter ignores assignments so serialized values cannot
        // override it.
        get { return EntityObjectType.Name; }
        set { ; }
    }
    public override string ToString() { return Name; }
    [DataMember]
    public override Guid? NameGuid
    {
        // Comes from the table id cached when EntityContextType was set; assignments are ignored.
        get { return _nameGuid; }
        set { ; }
    }
    [Browsable(false), DataMember]
    public override System.Data.Entity.Core.EntityKey EntityKey
    {
        get
        {
            // Falls back to the base key when there is no first entity, such as after the
            // exception constructor.
            if (m_object != null && m_object.Length > 0 && m_object[0] != null)
                return m_object[0].EntityKey;
            else
                return base.EntityKey;
        }
        set
        {
            // The setter writes to the first entity.
            if (m_object != null && m_object.Length > 0)
                m_object[0].EntityKey = value;
        }
    }
    [ReadOnly(true), Browsable(false), DataMember]
    public override System.Data.Entity.EntityState EntityState
    {
        get
        {
            // The state always comes from the first entity when present; assignments are ignored.
            if (m_object != null && m_object.Length > 0 && m_object[0] != null)
                return m_object[0].EntityState;
            else
                return base.EntityState;
        }
        set
        {
            ;
        }
    }
    [Browsable(false)]
    public override object[] Object
    {
        get
        {
            // Exposes the typed array as object[] through array covariance, so the same array is
            // shared.
            return m_object;
        }
        set
        {
            ;
        }
    }
    [DataMember]
    public T Data
    {
        get
        {
            // Only the first element is exposed as the single-entity view.
            if (m_object == null || m_object.Length == 0)
                return null;
            return (T)m_object[0];
        }
        set
        {
            if (m_object != null && m_object.Length > 0)
                m_object[0] = value;
        }
    }
    [DataMember]
    public T[] DataSet
    {
        // Replacing the array changes what every other property reads, because they all look at
        // m_object[0].
        get { return m_object; }
        set { m_object = value; }
    }
    [DataMember]
    public override Guid PrimaryKey
    {
        get
        {
            // A null key value, or an entity without a primary-key column, reads as Guid.Empty.
            if (m_object != null && m_object.Length > 0 && _hasPrimaryKeyProperty)
                return (Guid)(PropertyCallAdapterProvider<T>.GetInstance(_propertyNamePrimaryKey).InvokeGet(m_object[0]) ?? Guid.Empty);
            return Guid.Empty;
        }
        set
        {
            if (m_object != null && m_object.Length > 0 && _hasPrimaryKeyProperty)
            {
                PropertyCallAdapterProvider<T>.GetInstance(_propertyNamePrimaryKey).InvokeSet(m_object[0], value);
                // The EntityKey is rebuilt after each key change so it matches the new value.
                CreateEntityKey();
            }
        }
    }
    [DataMember]
    public override int SortOrder
    {
        get
        {
            if (m_object != null && m_object.Length > 0 && _hasSortOrderProperty)
                return (int)(PropertyCallAdapterProvider<T>.GetInstance(_propertyNameSortOrder).InvokeGet(m_object[0]) ?? 0);
            return 0;
        }
        set
        {
            if (m_object != null && m_object.Length > 0 && _hasSortOrderProperty)
                PropertyCallAdapterProvider<T>.GetInstance(_propertyNameSortOrder).InvokeSet(m_object[0], value);
        }
    }
    [DataMember]
    public override decimal? SysData
    {
        get
        {
            // SysData, Deleted and TimeStamp return null both when the column is absent and when
            // the value is null.
            if (m_object != null && m_object.Length > 0 && _hasSysDataProperty)
                return (decimal?)PropertyCallAdapterProvider<T>.GetInstance(_propertyNameSysData).InvokeGet(m_object[0]);
            else
                return null;
        }
        set
        {
            if (m_object != null && m_object.Length > 0 && _hasSysDataProperty)
                PropertyCallAdapterProvider<T>.GetInstance(_propertyNameSysData).InvokeSet(m_object[0], value);
        }
    }
    [DataMember]
    public override DateTime? Deleted
    {
        get
        {
            if (m_object != null && m_object.Length > 0 && _hasDeletedProperty)
                return (DateTime?)PropertyCallAdapterProvider<T>.GetInstance(_propertyNameDeleted).InvokeGet(m_object[0]);
            else
                return null;
        }
        set
        {
            if (m_object != null && m_object.Length > 0 && _hasDeletedProperty)
                PropertyCallAdapterProvider<T>.GetInstance(_propertyNameDeleted).InvokeSet(m_object[0], value);
        }
    }
    [DataMember]
    public override bool Found
    {
        // Found means a first entity exists and the wrapper is not insertable; the setter stores
        // into base, but this getter never reads it back.
        get { return Data != null && Insertable == false; }
        set { base.Found = value; }
    }
    [DataMember]
    public override DateTime? TimeStamp
    {
        get
        {
            if (m_object != null && m_object.Length > 0 && _hasTimestampProperty)
                return (DateTime?)PropertyCallAdapterProvider<T>.GetInstance(_propertyNameTimestamp).InvokeGet(m_object[0]);
            else
                return null;
        }
        set
        {
            if (m_object != null && m_object.Length > 0 && _hasTimestampProperty)
                PropertyCallAdapterProvider<T>.GetInstance(_propertyNameTimestamp).InvokeSet(m_object[0], value);
        }
    }

    // Overrides
    public override PropertyInfo[] GetFieldProperties()
    {
        // Returns the prefix-filtered property list cached by GetEntityTypeProperties.
        return GetEntityTypeProperties();
    }
    internal override int MaxSortOrder(System.Data.Entity.Core.Objects.ObjectContext ent)
    {
        // Dispatches on the runtime context type to the generic MaxSortOrder; any other context
        // type yields 0 without querying.
        if (ent is WCUSEREntities p1)
            return MaxSortOrder(p1);
        else if (ent is WCMETAEntities p2)
            return MaxSortOrder(p2);
        else if (ent is WCSYSEntities p3)
            return MaxSortOrder(p3);
        else if (ent is WCCATEntities p4)
            return MaxSortOrder(p4);
        else
            return 0;
    }
}
