using System;
using System.ComponentModel;
using System.Data;
using System.Data.Entity.Core.Objects;
using TORLATIX.ValvaRia.Data.EF;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Reflection;
using System.Linq;
using static TORLATIX.ValvaRia.Data.ValvaRiaData;
using System.Runtime.Serialization;

using System.Data.Entity;
using System.Data.Entity.Core;
namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Class ObjectSubClass.
    /// </summary>
    [DataContract]
    [DefaultProperty("Name")]
    [Serializable]
    public sealed class ObjectSubClass : BaseObjects
    {
        #region Const

        public const string OBJECT_NAME = "ObjectSubClass";
        public const string TABLE_NAME = "OBJSUBCLASS";
        public const string OSC_PK = "OSC_PK";
        public const string OSC_OBJECTCLASS_FK = "OSC_ObjectClass_FK";
        public const string OSC_KEY = "OSC_Key";
        public const string OSC_CLASS = "OSC_Class";
        public const string OSC_AREA = "OSC_Area";
        public const string OSC_SORTORDER = "OSC_SortOrder";
        public const string OSC_SYSDATA = "OSC_SysData";
        public const string OSC_DELETED = "OSC_Deleted";
        public const string OSC_TIMESTAMP = "OSC_TimeStamp";

        #endregion

        #region Fields

        private OBJSUBCLASS[] m_object;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [DataMember]
        public override string Name
        {
            get
            {
                return typeof(OBJSUBCLASS).Name;
            }
            set
            {
                // read-only: do nothing
            }
        }

        /// <summary>
        /// Gets the name guid.
        /// </summary>
        /// <value>The name guid.</value>
        [DataMember]
        public override Guid? NameGuid
        {
            get
            {
                // This looks for a static field on TABLES.WCUSERGuid whose name equals the entity
                // type name. If that field does not exist, the result is null.
                FieldInfo pi = typeof(TABLES.WCUSERGuid).GetField(Name);
                if (pi != null)
                    return new Guid(pi.GetValue(typeof(TABLES.WCUSERGuid)).ToString());
                else
                    return null;
            }
            set
            {
                // read-only: do nothing
            }
        }

        /// <summary>
        /// Gets the entity key.
        /// </summary>
        /// <value>The entity key.</value>
        [Browsable(false)]
        [DataMember]
        public override EntityKey EntityKey
        {
            get
            {
                try
                {
                    // This falls back to the base key when the array is null or empty or its first
                    // element is null.
                    return m_object[0].EntityKey;
                }
                catch
                {
                    return base.EntityKey;
                }
            }
            set
            {
                // Assigning to a missing element is silently ignored.
                try { m_object[0].EntityKey = value; }
                catch { }
            }
        }

        /// <summary>
        /// Gets the state of the entity.
        /// </summary>
        /// <value>The state of the entity.</value>
        [Browsable(false)]
        [ReadOnly(true)]
        [DataMember]
        public override EntityState EntityState
        {
            get
            {
                try
                {
                    // An instance with no entity reports the base state instead of throwing.
                    return m_object[0].EntityState;
                }
                catch
                {
                    return base.EntityState;
                }
            }
            set
            {
                // read-only: do nothing
            }
        }

        /// <summary>
        /// Gets or sets the object.
        /// </summary>
        /// <value>The object.</value>
        [Browsable(false)]
        public override object[] Object
        {
            get
            {
                return this.m_object;
            }
            set
            {
                // read-only: do nothing
            }
        }

        /// <summary>
        /// Gets or sets the entity object.
        /// </summary>
        /// <value>The entity object.</value>
        [DataMember]
        public OBJSUBCLASS Data
        {
            get
            {
                try
                {
                    // An empty array or a null first element both end up returning null.
                    if (m_object != null)
                        return m_object[0];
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
                    // Setting only replaces the first element. If the array is null, nothing is
                    // stored.
                    if (m_object != null)
                        m_object[0] = value;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Gets or sets the enity object collection.
        /// </summary>
        /// <value>The entity object collection.</value>
        [DataMember]
        public OBJSUBCLASS[] DataSet
        {
            get
            {
                return this.m_object;
            }
            set
            {
                // Replacing the array does not update ObjectState's record count.
                this.m_object = value;
            }
        }

        /// <summary>
        /// Gets or sets the primary key.
        /// </summary>
        /// <value>The primary key.</value>
        [DataMember]
        public override Guid PrimaryKey
        {
            get
            {
                try
                {
                    return this.m_object[0].OSC_PK;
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
                    // Changing the key value also rebuilds the EntityKey so that it carries the
                    // new PK.
                    this.m_object[0].OSC_PK = value;
                    CreateEntityKey();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Gets or sets the sort order.
        /// </summary>
        /// <value>The sort order.</value>
        [DataMember]
        public override int SortOrder
        {
            get
            {
                try
                {
                    // A null sort order, or a missing element, reads as 0.
                    return this.m_object[0].OSC_SortOrder.Value;
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            set
            {
                // Unlike the getter, this setter is not guarded. It throws if the array is null or
                // empty.
                this.m_object[0].OSC_SortOrder = value;
            }
        }

        /// <summary>
        /// Gets or sets the system data.
        /// </summary>
        /// <value>The system data.</value>
        [DataMember]
        public override decimal? SysData
        {
            get
            {
                try
                {
                    // A null column makes .Value throw, and the catch turns that into null. So the
                    // result is always the column value, or null when there is no element.
                    decimal? val = m_object[0].OSC_SysData;
                    return val.Value;
                }
                catch (Exception)
                {
                    decimal? val = null;
                    return val;
                }
            }
            set
            {
                // This is not guarded and throws when there is no element.
                this.m_object[0].OSC_SysData = value;
            }
        }

        /// <summary>
        /// Gets or sets the deleted time stamp.
        /// </summary>
        /// <value>The deleted time stamp.</value>
        [DataMember]
        public override DateTime? Deleted
        {
            get
            {
                try
                {
                    // This is null both when the column is null and when there is no element.
                    return this.m_object[0].OSC_Deleted;
                }
                catch
                {
                    DateTime? forNull = null;
                    return forNull;
                }
            }
            set
            {
                try
                {
                    this.m_object[0].OSC_Deleted = value;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this object found in database.
        /// </summary>
        /// <value><c>true</c> if found; otherwise, <c>false</c>.</value>
        [DataMember]
        public override bool Found
        {
            get
            {
                // Found is true only when an entity is loaded and the instance is not marked
                // insertable. The setter's value is not used here.
                return this.Data != null && !Insertable;
            }
            set
            {
                base.Found = value;
            }
        }

        /// <summary>
        /// Gets or sets the time stamp.
        /// </summary>
        /// <value>The time stamp.</value>
        [DataMember]
        public override DateTime? TimeStamp
        {
            get
            {
                try
                {
                    // This is null both when the column is null and when there is no element.
                    return this.m_object[0].OSC_TimeStamp;
                }
                catch
                {
                    DateTime? forNull = null;
                    return forNull;
                }
            }
            set
            {
                try
                {
                    this.m_object[0].OSC_TimeStamp = value;
                }
                catch
                {
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectSubClass"/> class.
        /// </summary>
        public ObjectSubClass()
            : base(true)
        {
            this.m_object = null;
            // A new instance always holds one fresh, unsaved entity, so the indexers and setters
            // have an element to write to.
            this.m_object = new OBJSUBCLASS[1];
            this.m_object[0] = new OBJSUBCLASS();

            // A record count of 1 reflects that single new entity.
            base.ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectSubClass"/> class.
        /// </summary>
        /// <param name="obj">The obj.</param>
        public ObjectSubClass(OBJSUBCLASS obj)
            : base(false)
        {
            this.m_object = null;
            this.m_object = new OBJSUBCLASS[1];
            this.m_object[0] = obj;

            // A null entity still leaves a one-slot array, but the count is 0. Field access
            // through the indexers then throws NullReferenceException.
            if (obj == null)
                base.ObjectState = new ObjectState(true, 0);
            else
            {
                // An existing key is kept. A key is built only for entities that do not have one
                // yet.
                if (EntityKey == null)
                    CreateEntityKey();
                base.ObjectState = new ObjectState(true, 1);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectSubClass"/> class.
        /// </summary>
        /// <param name="obj">The obj.</param>
        public ObjectSubClass(OBJSUBCLASS[] obj)
            : base(false)
        {
            this.m_object = null;
            this.m_object = obj;

            // The count follows the array length, so an empty array gives 0.
            if (obj == null)
                base.ObjectState = new ObjectState(true, 0);
            else
                base.ObjectState = new ObjectState(true, obj.Length);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectSubClass"/> class.
        /// </summary>
        /// <param name="err">The err.</param>
        public ObjectSubClass(Exception err)
            : base(false)
        {

            this.m_object = null;
            this.m_object = new OBJSUBCLASS[1];
            // The slot is null, so Data returns null and the indexers throw. The error is kept in
            // ObjectState.
            this.m_object[0] = null;
            base.ObjectState = new ObjectState(err);
        }

        #endregion

        #region Public static methods

        /// <summary>
        /// Appends the statement.
        /// </summary>
        /// <param name="ent">The ent.</param>
        /// <param name="criteria">The criteria.</param>
        /// <param name="orderBy">The order by.</param>
        /// <param name="skip">skip items ordered.</param>
        /// <param name="take">fetch n items</param>
        /// <returns>The matching entities.</returns>
        public static OBJSUBCLASS[] OBJSUBCLASSS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            // Paging needs a defined order, so a paged call with no orderBy is sorted by
            // OSC_SortOrder.
            if (string.IsNullOrEmpty(orderBy) && (skip > 0 || take > 0))
                orderBy = OSC_SORTORDER;

            string ecsql = "";
            // A negative take means a plain filtered select, and its absolute value is the page
            // size. For example, skip 5 and take -10 skip five rows and return ten. If skip equals
            // take, as with -3 and -3, paging is turned off and all matches are returned.
            if (take < 0)
            {
                if (skip == take)
                {
                    skip = take = 0;
                }
                else
                {
                    take = take * -1;
                }

                ecsql += "SELECT VALUE x FROM ENTITYSETNAME AS x";
                // criteria is inserted as Entity SQL text. It must refer to the row through the
                // "x" alias, for example "x.OSC_Area > 0".
                if (!string.IsNullOrEmpty(criteria))
                    ecsql += " WHERE " + criteria + "";
            }
            else
            {
                ecsql += "SELECT DISTINCT(VALUE X) FROM (";
                if (!string.IsNullOrEmpty(criteria))
                    ecsql += "SELECT VALUE x FROM ENTITYSETNAME AS x WHERE " + criteria + "";
                ecsql += "";
            }

            // orderBy is inserted as Entity SQL text, so it must name members through the "x"
            // alias or be a valid expression.
            if (!string.IsNullOrEmpty(orderBy))
                ecsql += " ORDER BY " + orderBy;

            var q = new ObjectQuery<OBJSUBCLASS>(ecsql, ent, BaseObjects.MergeOption);

            // There are three paging cases. A positive take pages with skip and take. A positive
            // skip with no take skips only. Anything else, including a negative skip, returns
            // every match.
            if (skip >= 0 && take > 0)
                return q.Skip(skip).Take(take).ToArray();
            else if (skip > 0)
                return q.Skip(skip).ToArray();
            else
                return q.ToArray();

        }

        /// <summary>
        /// Finds the entity by its primary key.
        /// </summary>
        /// <param name="ent">The ent data context.</param>
        /// <param name="pk">The primary key.</param>
        /// <returns>The entity, or null if not found.</returns>
        public static OBJSUBCLASS FindByPK(WCUSEREntities ent, Guid pk)
        {
            object val = null;
            // This looks in the context's cache first and then in the store. A missing key gives
            // null rather than an exception.
            if (ent.TryGetObjectByKey(new EntityKey(typeof(WCUSEREntities).Name + "." + TABLE_NAME, OSC_PK, pk), out val))
                return (OBJSUBCLASS)val;
            else
                return null;
        }

        /// <summary>
        /// Gets the maximum sort order.
        /// </summary>
        /// <param name="ent">The ent.</param>
        /// <returns>The maximum sort order.</returns>
        public static Int32 MaxSortOrder(WCUSEREntities ent)
        {
            // The Top("1") probe checks for any row without tracking. On an empty table this
            // returns 0, because the count of an empty set is zero.
            if (new ObjectQuery<OBJSUBCLASS>("SELECT VALUE X FROM OBJSUBCLASS AS X", ent, MergeOption.NoTracking).Top("1").Count() == 0)
                return ent.OBJSUBCLASS.Count();

            // The table has rows at this point, so Max runs over the nullable sort orders and its
            // value is unwrapped.
            return ent.OBJSUBCLASS.Select(x => x.OSC_SortOrder).Max().GetValueOrDefault();
        }

        /// <summary>
        /// Counts the entities matching the criteria.
        /// </summary>
        /// <param name="ent">The ent.</param>
        /// <param name="criteria">The criteria.</param>
        /// <returns>The number of matching entities.</returns>
        public static int Count(WCUSEREntities ent, string criteria)
        {
            string ecsql = "SELECT COUNT(VALUE X) FROM OBJSUBCLASS AS X";
            // Here criteria must refer to the row through the "X" alias, not "x" as in
            // OBJSUBCLASSS.
            if (!string.IsNullOrEmpty(criteria))
                ecsql += " WHERE " + criteria + "";
            ecsql += "";

            var r = new ObjectQuery<int>(ecsql, ent, MergeOption.NoTracking);

            // COUNT always yields exactly one row, so index 0 always exists.
            return r.ToArray()[0];
        }

        #endregion

        /// <summary>
        /// Casts the specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>An ObjectSubClass instance.</returns>
        public static ObjectSubClass Cast(OBJSUBCLASS obj)
        {
            // Cast wraps the entity without copying it. A null argument gives an instance with a
            // record count of 0.
            return new ObjectSubClass(obj);
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Gets the type of this instance.
        /// </summary>
        /// <returns>The ObjectSubClass type.</returns>
        public new Type GetType()
        {
            return typeof(ObjectSubClass);
        }

        /// <summary>
        /// Gets the field properties (database column).
        /// </summary>
        /// <returns>A PropertyInfo[] statement.</returns>
        public override PropertyInfo[] GetFieldProperties()
        {
            PropertyInfo[] pi = typeof(OBJSUBCLASS).GetProperties();
            // Only properties with the OSC_ prefix count as columns. Navigation and framework
            // properties such as EntityKey are left out.
            return pi.Where(r => r.Name.StartsWith("OSC_")).ToArray();
        }

        /// <summary>
        /// Creates the entity key.
        /// </summary>
        private void CreateEntityKey()
        {
            EntityKey key = new EntityKey();
            // The container and set names come from the type names, so renaming either type
            // changes the key.
            key.EntityContainerName = typeof(WCUSEREntities).Name.ToString();
            key.EntitySetName = typeof(OBJSUBCLASS).Name;
            // The key is built from the current PrimaryKey. If there is no element, the key holds
            // Guid.Empty.
            key.EntityKeyValues = new EntityKeyMember[] { new EntityKeyMember(OSC_PK, PrimaryKey) };
            EntityKey = key;
        }

        internal override int MaxSortOrder(ObjectContext ent)
        {
            // ent must be a WCUSEREntities, otherwise the cast throws InvalidCastException.
            return MaxSortOrder((WCUSEREntities)ent);
        }

        /// <summary>
        /// Gets or sets the <see cref="System.Object"/> with the specified field no.
        /// </summary>
        /// <value></value>
        public override object this[int fieldNo]
        {
            get
            {
                switch (fieldNo)
                {
                    // Field numbers 1 to 9 follow the column order of the constants. Any other
                    // number throws.
                    case 1: return m_object[0].OSC_PK;
                    case 2: return m_object[0].OSC_ObjectClass_FK;
                    case 3: return m_object[0].OSC_Key;
                    case 4: return m_object[0].OSC_Class;
                    case 5: return m_object[0].OSC_Area;
                    case 6: return m_object[0].OSC_SortOrder;
                    case 7: return m_object[0].OSC_SysData;
                    case 8: return m_object[0].OSC_Deleted;
                    case 9: return m_object[0].OSC_TimeStamp;
                }
                throw new Exception("no member in the ObjectSubClass instance that index is " + fieldNo + ".");
            }
            set
            {
                try
                {
                    switch (fieldNo)
                    {
                        // A direct cast throws InvalidCastException for null or for the wrong
                        // boxed type. For example, a boxed int does not cast to decimal?, so
                        // callers must pass the exact type.
                        case 1: m_object[0].OSC_PK = (Guid)value; break;
                        case 2: m_object[0].OSC_ObjectClass_FK = (Guid)value; break;
                        // 100 and 50 are the length limits passed in for the key and class
                        // columns.
                        case 3: m_object[0].OSC_Key = ValvaRiaBusiness.CoreLib.ToString(value, 100); break;
                        case 4: m_object[0].OSC_Class = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                        // A nullable cast accepts null, but the boxed value must be exactly
                        // decimal.
                        case 5: m_object[0].OSC_Area = (decimal?)value; break;
                        case 6: m_object[0].OSC_SortOrder = (int?)value; break;
                        case 7: m_object[0].OSC_SysData = (decimal?)value; break;
                        case 8: m_object[0].OSC_Deleted = (DateTime?)value; break;
                        case 9: m_object[0].OSC_TimeStamp = (DateTime?)value; break;
                        default:
                            throw new Exception("no member in the ObjectSubClass instance that index is " + fieldNo + ".");
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="System.Object"/> with the specified field name.
        /// </summary>
        /// <value></value>
        public override object this[string fieldName]
        {
            get
            {
                // Name lookup ignores case: "osc_key" and "OSC_Key" both reach the same column. A
                // null fieldName throws before any lookup.
                switch (fieldName.ToUpper())
                {
                    // OSC_PK can be used directly because its value is already upper case. The
                    // other constants are mixed case, so they would never match
                    // fieldName.ToUpper(). That is why upper-case literals are used for them.
                    case OSC_PK: return m_object[0].OSC_PK;
                    case "OSC_OBJECTCLASS_FK": return m_object[0].OSC_ObjectClass_FK;
                    case "OSC_KEY": return m_object[0].OSC_Key;
                    case "OSC_CLASS": return m_object[0].OSC_Class;
                    case "OSC_AREA": return m_object[0].OSC_Area;
                    case "OSC_SORTORDER": return m_object[0].OSC_SortOrder;
                    case "OSC_SYSDATA": return m_object[0].OSC_SysData;
                    case "OSC_DELETED": return m_object[0].OSC_Deleted;
                    case "OSC_TIMESTAMP": return m_object[0].OSC_TimeStamp;
                }
                throw new Exception("no member in the ObjectSubClass instance that name is \"" + fieldName + "\".");
            }
            set
            {
                try
                {
                    switch (fieldName.ToUpper())
                    {
                        case OSC_PK: m_object[0].OSC_PK = (Guid)value; break;
                        case "OSC_OBJECTCLASS_FK": m_object[0].OSC_ObjectClass_FK = (Guid)value; break;
                        // "OSC_INDEX" is accepted as another name for the key column, but only
                        // when setting. The getter does not know it and throws.
                        case "OSC_KEY": case "OSC_INDEX": m_object[0].OSC_Key = ValvaRiaBusiness.CoreLib.ToString(value, 100); break;
                        case "OSC_CLASS": m_object[0].OSC_Class = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                        case "OSC_AREA": m_object[0].OSC_Area = (decimal?)value; break;
                        case "OSC_SORTORDER": m_object[0].OSC_SortOrder = (int?)value; break;
                        case "OSC_SYSDATA": m_object[0].OSC_SysData = (decimal?)value; break;
                        case "OSC_DELETED": m_object[0].OSC_Deleted = (DateTime?)value; break;
                        // "WC_TIMESTAMP" is accepted as another name for the time stamp, but only
                        // when setting. Reading by that name throws.
                        case "OSC_TIMESTAMP": case "WC_TIMESTAMP": m_object[0].OSC_TimeStamp = (DateTime?)value; break;
                        default:
                            throw new Exception("no member in the ObjectSubClass instance that name is \"" + fieldName + "\".");
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
    }
}
