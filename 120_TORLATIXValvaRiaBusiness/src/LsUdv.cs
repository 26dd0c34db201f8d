/*
 * Wraps one or more Entity Framework LSUDV rows in a business object and gives typed, indexed and
 * reflective access to their columns. The constructors fill the private array, and every
 * single-row member then reads or writes its first slot. Static helpers build Entity SQL or LINQ
 * queries against a WCUSEREntities context to list, count and find rows, and they return raw EF
 * objects that the Cast helper or the wrapper constructors turn into LsUdv instances. The entity
 * key is rebuilt from the primary key on every path that assigns a new key, so the key must be set
 * before CreateEntityKey runs.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.ValvaRia.Data.EF;
using System.ComponentModel;
using System.Runtime.Serialization;
using static TORLATIX.ValvaRia.Data.ValvaRiaData;
using System.Reflection;

using System.Data.Entity;
using System.Data.Entity.Core;
namespace TORLATIX.ValvaRia.Business
{
    [Serializable()]
    [DefaultProperty("Name")]
    [DataContract()]
    public sealed class LsUdv : BaseObjects
    {
        #region CONSTANTS

        /// <summary>
        /// Column names of the LSUDV table; UDV_PK is also the default sort column that LSUDVS
        /// applies when paging.
        /// </summary>
        public const string OBJECT_NAME = "LsUdv";
        public const string TABLE_NAME = "LSUDV";
        public const string UDV_PK = "UDV_PK";
        public const string UDV_RECORD_REF = "UDV_Record_REF";
        public const string UDV_FIELD_FK = "UDV_Field_FK";
        public const string UDV_VALUE = "UDV_Value";
        public const string UDV_SYSDATA = "UDV_SysData";
        public const string UDV_DELETED = "UDV_Deleted";
        public const string UDV_TIMESTAMP = "UDV_TimeStamp";

        #endregion

        /// <summary>
        /// Backing rows; slot 0 is the row that Data, PrimaryKey, the indexers and the column
        /// properties read, so an empty or null array makes those members fall back to defaults or
        /// throw.
        /// </summary>
        private TORLATIX.ValvaRia.Data.EF.LSUDV[] m_object;

        #region CONSTRUCTORS

        /// <summary>
        /// Constructor for new empty object
        /// </summary>
        public LsUdv() : base(true)
        {
            m_object = null;

            // A new empty EF row has no key assigned, so no entity key is created here; the object
            // state reports one row.
            m_object = new TORLATIX.ValvaRia.Data.EF.LSUDV[1];
            m_object[0] = new TORLATIX.ValvaRia.Data.EF.LSUDV();
            ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// constructor for wrapper for new EF class LSUDV
        /// </summary>
        /// <param name="obj"></param>
        public LsUdv(TORLATIX.ValvaRia.Data.EF.LSUDV obj) : base(false)
        {
            m_object = null;

            m_object = new TORLATIX.ValvaRia.Data.EF.LSUDV[1];
            m_object[0] = obj;
            // A null row still leaves a one-slot array holding null, and the object state then
            // reports zero rows.
            if (obj == null) ObjectState = new ObjectState(true, 0);
            else
            {
                // create EntityKey if it does not exist
                if (this.EntityKey == null) CreateEntityKey();
                ObjectState = new ObjectState(true, 1);
            }
        }

        /// <summary>
        /// constructor for objects with one part
        /// </summary>
        /// <param name="value"></param>
        public LsUdv(string value) : base(true)
        {
            m_object = null;

            m_object = new TORLATIX.ValvaRia.Data.EF.LSUDV[1];
            m_object[0] = new TORLATIX.ValvaRia.Data.EF.LSUDV();
            // The primary key must be set before CreateEntityKey, because the key is read back
            // through PrimaryKey from slot 0.
            m_object[0].UDV_PK = Guid.NewGuid();
            m_object[0].UDV_Value = value;
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }
        /// <summary>
        /// constructor for objects with one part
        /// </summary>
        /// <param name="udf"></param>
        /// <param name="value"></param>
        public LsUdv(Guid udf, string value) : base(true)
        {
            m_object = null;

            m_object = new TORLATIX.ValvaRia.Data.EF.LSUDV[1];
            m_object[0] = new TORLATIX.ValvaRia.Data.EF.LSUDV();
            m_object[0].UDV_PK = Guid.NewGuid();
            // Same as the one-value constructor, but also links the value to the given field GUID.
            m_object[0].UDV_Field_FK = udf;
            m_object[0].UDV_Value = value;
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }
        /// <summary>
        /// constructor for wrapper for an array of EF objects
        /// </summary>
        /// <param name="obj"></param>
        public LsUdv(TORLATIX.ValvaRia.Data.EF.LSUDV[] obj)
            : base(false)
        {
            m_object = null;

            // The caller's array itself is stored, not copied, and no entity key is created, so
            // the rows keep whatever keys they already have.
            m_object = obj;
            if (obj == null) ObjectState = new ObjectState(true, 0);
            else ObjectState = new ObjectState(true, obj.Length);
        }

        /// <summary>
        /// constructor for error object
        /// </summary>
        /// <param name="err"></param>
        public LsUdv(System.Exception err)
            : base(false)
        {
            m_object = null;

            m_object = new TORLATIX.ValvaRia.Data.EF.LSUDV[1];
            // Slot 0 is left null so Data returns null, and the object state carries the exception
            // instead of a row count.
            m_object[0] = null;

            ObjectState = new ObjectState(err);
        }
        #endregion

        #region STATIC METHODS

        /// <summary>
        /// searches LSUDVS by criteria
        /// </summary>
        /// <returns></returns>
        public static TORLATIX.ValvaRia.Data.EF.LSUDV[] LSUDVS(TORLATIX.ValvaRia.Data.EF.WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            // LINQ to Entities supports Skip only on sorted input, so paging without an explicit
            // order falls back to UDV_PK; this check runs before a negative take is made positive.
            if (String.IsNullOrEmpty(orderBy) && (skip > 0 || take > 0)) orderBy = "UDV_PK";

            string strQuery = "";
            // A negative take is a paging variant: equal negative skip and take (for example -3
            // and -3) become 0 and 0 and return every row, while skip 10 with take -5 becomes
            // Skip(10).Take(5).
            if (take < 0)
            {
                if (skip == take)
                {
                    skip = 0;
                    take = 0;
                }
                else take *= -1;
                // Both branches build the same Entity SQL text, selecting whole LSUDV entities
                // under the alias LSUDV that criteria and orderBy refer to.
                strQuery += "SELECT VALUE LSUDV FROM LSUDV ";

                // add condition to query
                if (!String.IsNullOrEmpty(criteria)) strQuery += "WHERE " + criteria + " ";
            }
            else
            {
                strQuery += "SELECT VALUE LSUDV FROM LSUDV ";

                // add condition to query
                if (!String.IsNullOrEmpty(criteria)) strQuery += "WHERE " + criteria + " ";

                strQuery += " ";
            }

            // orderBy is prefixed with "LSUDV." and so has to be a bare column name of that
            // entity.
            if (!String.IsNullOrEmpty(orderBy)) strQuery += "ORDER BY LSUDV." + orderBy;

            // BaseObjects.MergeOption decides how the fetched rows merge with entities the context
            // already tracks.
            ObjectQuery<TORLATIX.ValvaRia.Data.EF.LSUDV> ms = new ObjectQuery<TORLATIX.ValvaRia.Data.EF.LSUDV>(
                strQuery, ent, BaseObjects.MergeOption);
            // A negative skip with a positive take falls through to the last branch and returns
            // every row unpaged, as does skip 0 with take 0.
            if (skip >= 0 && take > 0) return ms.Skip(skip).Take(take).ToArray();
            else if (skip > 0) return ms.Skip(skip).ToArray();
            else return ms.ToArray();
        }

        /// <summary>
        /// Searches LSUDV by primary key
        /// </summary>
        /// <param name="pk"></param>
        /// <returns></returns>
        public static TORLATIX.ValvaRia.Data.EF.LSUDV FindByPK(TORLATIX.ValvaRia.Data.EF.WCUSEREntities ent, Guid pk)
        {
            object obj = null;
            // TryGetObjectByKey looks in the context's tracked entities first and then in the
            // store, returning false instead of throwing when no row has the key; the set name
            // matches the one CreateEntityKey builds.
            if (ent.TryGetObjectByKey(new EntityKey("WCUSEREntities.LSUDV", "UDV_PK", pk), out obj)) return (TORLATIX.ValvaRia.Data.EF.LSUDV)obj;
            return null;
        }

        /// <summary>
        /// Searches LSUDV by record and user defined field
        /// </summary>
        /// <returns></returns>
        public static TORLATIX.ValvaRia.Data.EF.LSUDV FindByRecordAndUserDefinedField(TORLATIX.ValvaRia.Data.EF.WCUSEREntities ent, Guid record, Guid udf)
        {
            // first of all search EF objects in memory (changed and added)
            var objects = ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted)
                .Where(r => r.Entity.GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.LSUDV)));
            // Tracked entries are scanned first so that rows added or changed but not yet saved
            // are found, and the first match in enumeration order decides the result.
            foreach (var obj in objects)
            {
                TORLATIX.ValvaRia.Data.EF.LSUDV t = (TORLATIX.ValvaRia.Data.EF.LSUDV)obj.Entity;
                if (t.UDV_Record_REF == record && t.UDV_Field_FK == udf)
                {
                    // A tracked match that is pending delete is reported as not found; any other
                    // tracked match is returned.
                    if (obj.State == EntityState.Deleted) return null;
                    else return t;
                }
            }

            // Only when no tracked entity matches is the store queried; FirstOrDefault yields null
            // when there is no row.
            return ent.LSUDV.Where(r => r.UDV_Record_REF == record && r.UDV_Field_FK == udf).FirstOrDefault();
        }

        /// <summary>
        /// Deletes record and all references
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
        {
            if ((options & 0x01) > 0)
            {
            }

            // All arguments are passed unchanged to the inherited DeleteUndo, whose ObjectState is
            // returned as is.
            return DeleteUndo(ent, obj, undoPoint, user, workstation, options);
        }

        #endregion

        #region INSTANCE METHODS

        /// <summary>
        /// Get UDF
        /// </summary>
        /// <returns></returns>
         public LsUdf GetField()
        {
            // Needs a lookup callback registered on the base class and a valid object; otherwise
            // the method returns null without a lookup.
            if (OnFindCallBack != null && IsValid(this))
            {
                if (Data.UDV_Field_FK != null)
                {
                    BaseObjects obj = OnFindCallBack(typeof(LsUdf), Data.UDV_Field_FK);
                    // A field found through the callback but marked deleted is treated as absent
                    // and yields null.
                    if (obj.Deleted == null) return (LsUdf)obj;
                }
            }

            return null;
        }

        /// <summary>
        /// creates for class an ObjectContext independent EntityKey
        /// </summary>
        /// <returns></returns>
        private void CreateEntityKey()
        {
            // The key is built without a context, from the type names WCUSEREntities and LSUDV, so
            // it has the same container and set as the key FindByPK uses.
            EntityKey entityKey = new EntityKey();
            entityKey.EntityContainerName = typeof(TORLATIX.ValvaRia.Data.EF.WCUSEREntities).Name.ToString();
            entityKey.EntitySetName = typeof(TORLATIX.ValvaRia.Data.EF.LSUDV).Name;
            entityKey.EntityKeyValues = new EntityKeyMember[] { 
                new EntityKeyMember("UDV_PK", PrimaryKey) };

            // Assignment goes through the EntityKey property, which silently ignores a missing row
            // or one that is not an EntityObject.
            this.EntityKey = entityKey;
        }

        internal override int MaxSortOrder(ObjectContext ent)
        {
            // Delegates to the static overload, which returns 0 for this table.
            return LsUdv.MaxSortOrder((WCUSEREntities)ent);
        }

        /// <summary>
        /// returns maximum value of SortOrder column
        /// </summary>
        /// <returns></returns>
        public static int MaxSortOrder(TORLATIX.ValvaRia.Data.EF.WCUSEREntities ent)
        {
            return 0;
        }

        /// <summary>
        /// returns number of LSUDV in query
        /// </summary>
        /// <returns></returns>
        public static int Count(WCUSEREntities ent, string criteria)
        {
            // Counts primary keys, so every row that matches criteria is counted once.
            string strQuery = "SELECT VALUE COUNT(LSUDV.UDV_PK) FROM LSUDV ";

            // add condition to query
            if (!String.IsNullOrEmpty(criteria)) strQuery += "WHERE " + criteria + " ";

            strQuery += " ";

            // NoTracking keeps the scalar result out of the context's state manager; the query
            // yields a single row, read from index 0.
            ObjectQuery<Int32> objQuery = new ObjectQuery<int>(strQuery, ent, MergeOption.NoTracking);

            return (int)objQuery.ToArray()[0];
        }

        /// <summary>
        /// Returns the Name of the object
        /// </summary>
        [DataMember()]
        public override string Name
        {
            get
            {
                // Always the EF type name LSUDV, whatever the wrapped data holds; the setter
                // discards assignments.
                return typeof(TORLATIX.ValvaRia.Data.EF.LSUDV).Name;
            }

            set
            {
            }
        }

        /// <summary>
        /// Returns the GUID for table name
        /// </summary>
        [DataMember()]
        public override Guid? NameGuid
        {
            get
            {
                // Looks up a field on WCUSERGuid named like Name and parses the text of its value
                // as a GUID; when no such field exists the result is null.
                FieldInfo info = typeof(TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES.WCUSERGuid).GetField(Name);
                if (info != null) return new Guid(info.GetValue(typeof(TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES.WCUSERGuid)).ToString());
                return null;
            }

            set
            {
            }
        }

        [Browsable(false)]
        [DataMember()]
        public override System.Data.Entity.Core.EntityKey EntityKey
        {
            get
            {
                // A null slot, empty array or non-EntityObject row throws inside the try, and the
                // base class key is returned instead.
                try { return ((EntityObject)m_object[0]).EntityKey; }
                catch { }
                return base.EntityKey;
            }
            set
            {
                try { ((EntityObject)m_object[0]).EntityKey = value; }
                catch { }
            }
        }

        [Browsable(false)]
        [DataMember()]
        [ReadOnly(true)]
        public override EntityState EntityState
        {
            get
            {
                // Reports the EF row's own tracking state when there is a row and falls back to
                // the base class state otherwise; assignments are ignored.
                try { return ((EntityObject)m_object[0]).EntityState; }
                catch { }
                return base.EntityState;
            }
            set
            {
            }
        }

        /// <summary>
        /// returns the object (EF object or EF collection)
        /// </summary>
        [Browsable(false)]
        public override object[] Object
        {
            // Exposes the same array as DataSet; the setter discards assignments, so DataSet is
            // the way to replace the rows.
            get { return m_object; }
            set { }
        }

        /// <summary>
        /// returns the EF object
        /// </summary>
        [DataMember()]
        public TORLATIX.ValvaRia.Data.EF.LSUDV Data
        {
            get
            {
                // Indexing an empty array throws and is swallowed, so both a null and an empty
                // array give null.
                try { if (m_object != null) return m_object[0]; }
                catch { }
                return null;
            }
            set
            {
                // Writes are dropped without error when there is no array or it is empty.
                try { if (m_object != null) m_object[0] = value; }
                catch { }
            }
        }

        /// <summary>
        /// Returns data set, usually for one object a data set must not be
        /// used, instead using Data property directy is recommended
        /// </summary>
        [DataMember()]
        public TORLATIX.ValvaRia.Data.EF.LSUDV[] DataSet
        {
            get
            {
                // Replacing the array changes which row every single-row member reads, since they
                // all use slot 0.
                return m_object;
            }
            set
            {
                m_object = value;
            }
        }

        /// <summary>
        /// primary key
        /// </summary>
        [DataMember()]
        public override Guid PrimaryKey
        {
            get
            {
                // Returns Guid.Empty when there is no row, so an empty key also stands for a
                // missing row.
                try { return m_object[0].UDV_PK; }
                catch { }
                return Guid.Empty;
            }
            set
            {
                try
                {
                    m_object[0].UDV_PK = value;
                    // Rebuilding the key after each change keeps EntityKey in step with UDV_PK; a
                    // missing row skips both steps silently.
                    CreateEntityKey();
                }
                catch { }
            }
        }

        /// <summary>
        /// sortorder (override for BaseObjects)
        /// </summary>
        [DataMember()]
        public override int SortOrder
        {
            get
            {
                try
                {
                    // This table has no sort column, so the sort order is always 0 and assignments
                    // are ignored.
                    return 0;
                }
                catch (Exception) { return 0; }
            }
            set
            {
            }
        }

        /// <summary>
        /// for syncronisation reserved
        /// </summary>
        [DataMember()]
        public override decimal? SysData
        {
            get
            {
                try
                {
                    // When the column is null, reading Value throws and the catch returns null, as
                    // it does when there is no row.
                    decimal? number = (decimal?)m_object[0].UDV_SysData;
                    return number.Value;
                }
                catch (Exception) 
                {
                    decimal? val = null;
                    return val;
                }
            }
            set
            {
                // Unlike the other setters this one has no try, so assigning without a row throws.
                m_object[0].UDV_SysData = value;
            }
        }

        /// <summary>
        /// checks if object is already deleted or still true
        /// </summary>
        [DataMember()]
        public override DateTime? Deleted
        {
            get
            {
                // A null return means either not deleted or no row, because a missing row is
                // swallowed into null.
                try { return m_object[0].UDV_Deleted; }
                catch { }
                DateTime? val = null;
                return val;
            }
            set
            {
                try
                {
                    m_object[0].UDV_Deleted = value;
                }
                catch { }
            }
        }

        /// <summary>
        /// checks if record was found or inserted
        /// </summary>
        [DataMember()]
        public override bool Found
        {
            // True only when a row is wrapped and the base class no longer marks it as insertable;
            // the setter stores into the base value, which this getter does not read.
            get { return Data != null && !Insertable; }
            set { base.Found = value; }
        }

        /// <summary>
        /// timestamp (override for BaseObjects)
        /// </summary>
        [DataMember()]
        public override DateTime? TimeStamp
        {
            get
            {
                // Returns null both when the column is null and when no row is present.
                try { return m_object[0].UDV_TimeStamp; }
                catch { }
                DateTime? val = null;
                return val;
            }
            set
            {
                try
                {
                    m_object[0].UDV_TimeStamp = value;
                }
                catch { }
            }
        }

        /// <summary>
        /// accesses field values by field number
        /// </summary>
        public override Object this[int fieldNo]
        {
            get
            {
                // Field numbers 1 to 7 follow the column order of the constants; any other number
                // throws, and a null row throws NullReferenceException since the getter has no
                // try.
                switch (fieldNo)
                {
                    case 1: // UDV_PK
                        return m_object[0].UDV_PK;
                    case 2: // UDV_Record_REF
                        return m_object[0].UDV_Record_REF;
                    case 3: // UDV_Field_FK
                        return m_object[0].UDV_Field_FK;
                    case 4: // UDV_Value
                        return m_object[0].UDV_Value;
                    case 5: // UDV_SysData
                        return m_object[0].UDV_SysData;
                    case 6: // UDV_Deleted
                        return m_object[0].UDV_Deleted;
                    case 7: // UDV_TimeStamp
                        return m_object[0].UDV_TimeStamp;
                    default:
                        throw new Exception("Access to field no '" + fieldNo.ToString() + "' not supported");
                }
            }

            set
            {
                try
                {
                    switch (fieldNo)
                    {
                        case 1: // UDV_PK
                            // Unboxing casts: a null or wrongly typed value throws, and the catch
                            // passes the exception on to the caller.
                            m_object[0].UDV_PK = (Guid)value;
                            break;
                        case 2: // UDV_Record_REF
                            m_object[0].UDV_Record_REF = (Guid)value;
                            break;
                        case 3: // UDV_Field_FK
                            m_object[0].UDV_Field_FK = (Guid)value;
                            break;
                        case 4: // UDV_Value
                            // The value is passed through CoreLib.ToString with 255 rather than
                            // cast, so any object type is accepted here.
                            m_object[0].UDV_Value = ValvaRiaBusiness.CoreLib.ToString(value, 255);
                            break;
                        case 5: // UDV_SysData
                            m_object[0].UDV_SysData = (decimal?)value;
                            break;
                        case 6: // UDV_Deleted
                            m_object[0].UDV_Deleted = (DateTime?)value;
                            break;
                        case 7: // UDV_TimeStamp
                            m_object[0].UDV_TimeStamp = (DateTime?)value;
                            break;
                        default:
                            throw new Exception("Access to field no '" + fieldNo.ToString() + "' not supported");
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }

        /// <summary>
        /// accesses field values by field name
        /// </summary>
        public override Object this[String fieldName]
        {
            get
            {
                // Names are matched case-insensitively by upper-casing them, so "udv_value" works,
                // while a null name throws before the switch.
                switch (fieldName.ToUpper())
                {
                    case "UDV_PK":
                        return m_object[0].UDV_PK;
                    case "UDV_RECORD_REF":
                        return m_object[0].UDV_Record_REF;
                    case "UDV_FIELD_FK":
                        return m_object[0].UDV_Field_FK;
                    case "UDV_VALUE":
                        return m_object[0].UDV_Value;
                    case "UDV_SYSDATA":
                        return m_object[0].UDV_SysData;
                    case "UDV_DELETED":
                        return m_object[0].UDV_Deleted;
                    case "UDV_TIMESTAMP":
                        return m_object[0].UDV_TimeStamp;
                    default:
                        throw new Exception("Access to field name '" + fieldName + "' not supported");
                }
            }

            set
            {
                try
                {
                    switch (fieldName.ToUpper())
                    {
                        case "UDV_PK":
                            m_object[0].UDV_PK = (Guid)value;
                            break;
                        case "UDV_RECORD_REF":
                            m_object[0].UDV_Record_REF = (Guid)value;
                            break;
                        case "UDV_FIELD_FK":
                            m_object[0].UDV_Field_FK = (Guid)value;
                            break;
                        case "UDV_VALUE":
                            m_object[0].UDV_Value = ValvaRiaBusiness.CoreLib.ToString(value, 255);
                            break;
                        case "UDV_SYSDATA":
                            m_object[0].UDV_SysData = (decimal?)value;
                            break;
                        case "UDV_DELETED":
                            m_object[0].UDV_Deleted = (DateTime?)value;
                            break;
                        case "UDV_TIMESTAMP":
                        // The setter also accepts the bare name TIMESTAMP for the timestamp
                        // column, which the getter does not.
                        case "TIMESTAMP":
                            m_object[0].UDV_TimeStamp = (DateTime?)value;
                            break;
                        default:
                            throw new Exception("Access to field name '" + fieldName + "' not supported");
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }

        #endregion

        #region WCF WEB SERVICE METHODS

        /// <summary>
        /// Wraps an EF object into a business object
        /// (it is recommended not to return EF objects over web services, this class is the better way
        /// for web services
        /// </summary>
        public static LsUdv Cast(TORLATIX.ValvaRia.Data.EF.LSUDV obj)
        {
            // Same as the wrapper constructor: a null row gives an object whose state reports zero
            // rows and whose Data is null.
            return new LsUdv(obj);
        }
        #endregion

        #region DEFAULT METHODS

        /// <summary>
        /// returns the name of the object
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns Name, so every instance prints as LSUDV.
            return Name;
        }

        /// <summary>
        /// returns the type of the object
        /// </summary>
        /// <returns></returns>
        public System.Type GetType()
        {
            // Declared without override, so it is used only when the call is made through an
            // LsUdv-typed reference; calls through object or a base type still use Object.GetType.
            return typeof(TORLATIX.ValvaRia.Business.LsUdv);
        }
        
        /// <summary>
        /// returns an array of information for fields in EF object
        /// </summary>
        /// <returns></returns>
        public override PropertyInfo[] GetFieldProperties()
        {
            PropertyInfo[] Info = typeof(TORLATIX.ValvaRia.Data.EF.LSUDV).GetProperties();
            // Keeping only names with the UDV_ prefix leaves just the column properties and drops
            // EF members such as EntityKey and EntityState; reflection does not guarantee the
            // order of the returned properties.
            return Info.Where(r => r.Name.StartsWith("UDV_")).ToArray();
        }
        #endregion
    }
}
