/*
 * Wraps an array of LSUDC entity rows, of which index 0 is the current row, and exposes it through
 * the BaseObjects contract: typed properties, field indexers by number and by name, and the entity
 * key and state. Static members query a WCUSEREntities context to find rows by description or
 * primary key, page through rows with criteria, and count rows or get the highest sort order.
 * Child LsUdf records are read and created only through OnSelectCallBack and OnNewCallBack, each
 * tied to this object's PrimaryKey. Each constructor sets ObjectState from the number of wrapped
 * rows, or from an exception.
 */
using System;
using System.Data;
using System.Linq;
using System.Data.Entity.Core.Objects;
using System.Data.Entity;
using System.Data.Entity.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using System.ComponentModel;
using System.Drawing.Design;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

namespace TORLATIX.ValvaRia.Business
{
    [Serializable]
    [DataContract]
    [DefaultProperty("Name")]
    public sealed class LsUdc : BaseObjects
    {
        #region standard header
        /// <summary>
        /// The field-name constants below are the column names used by the entity key, FindByPK and
        /// SortOrderBy.
        /// </summary>
        public const string OBJECT_NAME = "LsUdc";
        public const string TABLE_NAME = "LSUDC";

        // Field names
        public const string UDC_PK = "UDC_PK";
        public const string UDC_DESCRIPTION = "UDC_Description";
        public const string UDC_SORTORDER = "UDC_SortOrder";
        public const string UDC_SYSDATA = "UDC_SysData";
        public const string V_UDC_SOURCE = "V_UDC_Source";
        public const string UDC_DELETED = "UDC_Deleted";
        public const string UDC_TIMESTAMP = "UDC_TimeStamp";
        #endregion
        #region constructors
        /// <summary>
        /// Creates one new row with a fresh Guid key; CreateEntityKey must run after UDC_PK is set
        /// because it reads PrimaryKey. For example, LsUdc("Colours") yields one row described
        /// "Colours" with a new Guid.
        /// </summary>
        public LsUdc(string description = "New User Defined Class") : base(true)
        {
            m_object = null;
            m_object = new LSUDC[1] { new LSUDC() };
            m_object[0].UDC_PK = System.Guid.NewGuid();
            m_object[0].UDC_Description = description;

            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }
        #endregion
        #region static finders
        /// <summary>
        /// Searches entries the context already tracks in any of the four listed states before the
        /// store, so unsaved additions and edits are found. The match is exact string equality and
        /// the first tracked match wins. A match marked Deleted returns null rather than falling
        /// through to the database, which would still hold that row.
        /// </summary>
        public static LSUDC FindByDescription(WCUSEREntities ent, string description)
        {
            IEnumerable<ObjectStateEntry> added = ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.LSUDC)));

            foreach (var obj in added)
            {
                LSUDC u = (LSUDC)obj.Entity;
                if (u.UDC_Description == description)
                {
                    if (obj.State == System.Data.Entity.EntityState.Deleted)
                        return null;
                   return u;
                }
            }

            // Reached only when no tracked entry matches; returns null when the store has no such
            // description either.
            return ent.LSUDC.FirstOrDefault<LSUDC>(r => r.UDC_Description == description);
        }
        #endregion
        #region static core function
        /// <summary>
        /// Forwards unchanged to the base DeleteUndo and returns its ObjectState.
        /// </summary>
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
        {
            return DeleteUndo(ent, obj, undoPoint, user, workstation, options);
        }
        #endregion
        #region clild finders
        /// <summary>
        /// Wraps the caller's criteria in parentheses before ANDing the class filter, so an OR
        /// inside it cannot escape the filter. For example, "A = 1 OR B = 2" becomes "(A = 1 OR B =
        /// 2) AND " followed by the LsUdf.UDF_CLASS_FK test against this PrimaryKey. Returns null
        /// when no select callback is set.
        /// </summary>
        public LSUDF[] LSUDFS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            if (OnSelectCallBack != null)
            {
                if (!string.IsNullOrEmpty(criteria)) criteria = "(" + criteria + ") AND ";
                criteria = criteria + LsUdf.UDF_CLASS_FK + " = '" + PrimaryKey + "'";
                return (LSUDF[])OnSelectCallBack(typeof(LSUDF), criteria, orderBy, skip, take);
            }
            return null;
        }
        #endregion
        #region parent creators
        /// <summary>
        /// Asks OnNewCallBack for a new LsUdf, passing this PrimaryKey, and links it by setting
        /// UDF_Class_FK only when IsValid accepts it; an invalid result is returned unlinked.
        /// Returns null when no callback is set.
        /// </summary>
        public LsUdf NewUdf(string caption = "New User Defined Field", string dataType = "UKN", bool seekFirst = false)
        {
            if (OnNewCallBack != null)
            {
                LsUdf newobj = ((LsUdf)OnNewCallBack(typeof(LsUdf), "", caption, dataType, PrimaryKey, seekFirst));
                if (IsValid(newobj))
                {
                    newobj.Data.UDF_Class_FK = PrimaryKey;
                }
                return newobj;
            }
            return null;
        }
        #endregion
        #region public overrides
        [DataMember()]
        public override string Name
        {
            // Always the entity type name "LSUDC"; assignments are ignored. ToString returns this
            // value too.
            get { return typeof(LSUDC).Name; }
            set { }
        }
        [DataMember()]
        public override Guid? NameGuid
        {
            get
            {
                // Looks up a field on WCUSERGuid whose name equals Name and parses its value as a
                // Guid; returns null when there is no such field.
                System.Reflection.FieldInfo fi = typeof(ValvaRiaData.TABLES.WCUSERGuid).GetField(this.Name);
                if (fi != null)
                    return new Guid(fi.GetValue(typeof(ValvaRiaData.TABLES.WCUSERGuid)).ToString());

                return null;
            }
            set { }
        }

        [Browsable(false)]
        [DataMember()]
        public override System.Data.Entity.Core.EntityKey EntityKey
        {
            get
            {
                // If row 0 is missing or not an EntityObject, the cast or index throws and the
                // base key is returned instead; the setter then drops the value silently.
                try { return ((System.Data.Entity.Core.Objects.DataClasses.EntityObject)m_object[0]).EntityKey; }
                catch { return base.EntityKey; }
            }
            set
            {
                try { ((System.Data.Entity.Core.Objects.DataClasses.EntityObject)m_object[0]).EntityKey = value; }
                catch { }
            }
        }
        [DataMember()]
        [ReadOnly(true)]
        [Browsable(false)]
        public override System.Data.Entity.EntityState EntityState
        {
            get
            {
                // Falls back to the base state in the same way as EntityKey; assignments are
                // ignored.
                try { return ((System.Data.Entity.Core.Objects.DataClasses.EntityObject)m_object[0]).EntityState; }
                catch { return base.EntityState; }
            }
            set { }
        }
        [Browsable(false)]
        public override object[] Object
        {
            // Returns the wrapped array itself; assignments are ignored, so DataSet is the way to
            // replace it.
            get { return m_object; }
            set {  }
        }
        [DataMember()]
        public LSUDC Data
        {
            get
            {
                // A null array returns null directly; an empty array throws on index 0, is caught,
                // and also returns null.
                try
                {
                    if (m_object != null)
                        return m_object[0];
                }
                catch { }

                return null;
            }
            set
            {
                try
                {
                    if (m_object != null)
                        m_object[0] = value;
                }
                catch { }
            }
        }
        [DataMember()]
        public LSUDC[] DataSet
        {
            get
            {
                // The setter swaps the whole array without updating ObjectState or the entity key.
                return m_object;
            }
            set { m_object = value; }
        }
        [DataMember()]
        public override Guid PrimaryKey
        {
            get
            {
                // Guid.Empty when there is no row. The setter rebuilds the entity key so that it
                // follows the new key value.
                try { return m_object[0].UDC_PK; }
                catch { return System.Guid.Empty; }
            }
            set
            {
                try
                {
                    m_object[0].UDC_PK = value;
                    CreateEntityKey();
                }
                catch { }
            }
        }
        [DataMember()]
        public override int SortOrder
        {
            get
            {
                // Returns 0 both when there is no row and when UDC_SortOrder is null, since Value
                // throws on null. The setter is unguarded and throws when there is no row.
                try { return (int)m_object[0].UDC_SortOrder.Value; }
                catch (Exception) { return 0; }
            }
            set { m_object[0].UDC_SortOrder = value; }
        }
        [DataMember()]
        public override decimal? SysData
        {
            get
            {
                try
                {
                    // Value throws on a null column, and the catch returns an empty nullable, so
                    // the result equals the stored value. The setter is unguarded.
                    Nullable<decimal> retvalue = m_object[0].UDC_SysData;
                   return new Nullable<decimal>(retvalue.Value);
                }
                catch (Exception)
                {
                    Nullable<decimal> errvalue = new Nullable<decimal>();
                    return errvalue;
                } 
            }
            set { m_object[0].UDC_SysData = value; }
        }
        [DataMember()]
        public override DateTime? Deleted
        {
            get
            {
                try { return m_object[0].UDC_Deleted; }
                catch { Nullable<DateTime> defvalue = new Nullable<DateTime>(); return defvalue; }
            }
            set { try { m_object[0].UDC_Deleted = value; } catch { } }
        }
        [DataMember()]
        public override bool Found
        {
            get
            {
                // True only when a row is present and the base Insertable flag is false; the
                // setter writes to the base, but this getter never reads it.
                return Data != null && !Insertable;
            }
            set { base.Found = value; }
        }
        [DataMember()]
        public override DateTime? TimeStamp
        {
            get
            {
                try { return m_object[0].UDC_TimeStamp; }
                catch {  Nullable<DateTime> defvalue = new Nullable<DateTime>(); return defvalue; }
                
            }
            set { try { m_object[0].UDC_TimeStamp = value; } catch { } }
        }
        public override object this[int fieldNo]
        {
            get
            {
                // Numbers 1 to 7 follow the order of the field constants; for example, this[2]
                // returns UDC_Description. Any other number throws.
                switch (fieldNo)
                {
                    case 1:
                        return m_object[0].UDC_PK;
                    case 2:
                        return m_object[0].UDC_Description;
                    case 3:
                        return m_object[0].UDC_SortOrder;
                    case 4:
                        return m_object[0].UDC_SysData;
                    case 5:
                        return m_object[0].V_UDC_Source;
                    case 6:
                        return m_object[0].UDC_Deleted;
                    case 7:
                        return m_object[0].UDC_TimeStamp;
                   default:
                        throw new Exception("LSUDC Field-Number " + fieldNo.ToString() + " is unknown");
                }
            }
            set
            {
                try
                {
                    switch (fieldNo)
                    {
                        case 1:
                            m_object[0].UDC_PK = (Guid)value;
                            break;

                        case 2:
                            // Description is passed through CoreLib.ToString with 200. The other
                            // cases cast directly, so a wrongly boxed type throws
                            // InvalidCastException; for case 5, a null value throws
                            // NullReferenceException.
                            m_object[0].UDC_Description = ValvaRiaBusiness.CoreLib.ToString(value, 200);
                            break;

                        case 3:
                            m_object[0].UDC_SortOrder = (Int32?)value;
                            break;

                        case 4:
                            m_object[0].UDC_SysData = (decimal?)value;
                            break;

                        case 5:
                            m_object[0].V_UDC_Source = ((int)value);
                            break;

                        case 6:
                            m_object[0].UDC_Deleted = (DateTime?)value;
                            break;

                        case 7:
                            m_object[0].UDC_TimeStamp = (DateTime?)value;
                            break;

                        default:
                            throw new Exception("LSUDC Field-Number " + fieldNo.ToString() + " is unknown");
                    }
                }
                catch (Exception er) { throw er; }
            }
        }

        public override object this[string fieldName]
        {
            get
            {
                // Matching is case-insensitive through ToUpper; a null fieldName throws
                // NullReferenceException.
                switch (fieldName.ToUpper())
                {
                    case "UDC_PK":
                        return m_object[0].UDC_PK;
                    case "UDC_DESCRIPTION":
                        return m_object[0].UDC_Description;
                    case "UDC_SORTORDER":
                        return m_object[0].UDC_SortOrder;
                    case "UDC_SYSDATA":
                        return m_object[0].UDC_SysData;
                    case "V_UDC_SOURCE":
                        return m_object[0].V_UDC_Source;
                    case "UDC_DELETED":
                        return m_object[0].UDC_Deleted;
                    case "UDC_TIMESTAMP":
                        return m_object[0].UDC_TimeStamp;
                   default:
                        throw new Exception("LSUDC Field-Name " + fieldName + " is unknown");
                }
            }
            set
            {
                try
                {
                    switch (fieldName.ToUpper())
                    {
                        case "UDC_PK":
                            m_object[0].UDC_PK = (Guid)value;
                            break;

                        case "UDC_DESCRIPTION":
                            m_object[0].UDC_Description = ValvaRiaBusiness.CoreLib.ToString(value, 200);
                            break;

                        case "UDC_SORTORDER":
                            m_object[0].UDC_SortOrder = (Int32?)value;
                            break;

                        case "UDC_SYSDATA":
                            m_object[0].UDC_SysData = (decimal?)value;
                            break;

                        case "V_UDC_SOURCE":
                            m_object[0].V_UDC_Source = ((int)value);
                            break;

                        case "UDC_DELETED":
                            m_object[0].UDC_Deleted = (DateTime?)value;
                            break;

                        // The setter also accepts "UDC_TSTAMP" for the timestamp, but the getter
                        // accepts only "UDC_TIMESTAMP".
                        case "UDC_TSTAMP":
                        case "UDC_TIMESTAMP":
                            m_object[0].UDC_TimeStamp = (DateTime?)value;
                            break;

                        default:
                            throw new Exception("LSUDC Field-Name " + fieldName + " is unknown");
                    }
                }
                catch (Exception er){ throw er; }
            }
        }
        #endregion
        #region constructors
        /// <summary>
        /// Creates one empty row but, unlike the description constructor, assigns no new Guid and
        /// builds no entity key.
        /// </summary>
        public LsUdc() : base(true)
        {
            m_object = null;
            m_object = new LSUDC[1] { new LSUDC() };

            ObjectState = new ObjectState(true, 1);
        }
        /// <summary>
        /// A null entity still leaves one null slot in the array, but ObjectState gets a count of
        /// 0. For a real entity, a key is built only when the entity has none.
        /// </summary>
        public LsUdc(LSUDC obj) : base(false)
        {
            m_object = null;
            m_object = new LSUDC[1] { obj };
            if (obj == null)
                ObjectState = new ObjectState(true, 0);
            else
            {
                if (EntityKey == null)
                    CreateEntityKey();

                ObjectState = new ObjectState(true, 1);
            }
        }
        /// <summary>
        /// Keeps the caller's array reference as it is; ObjectState gets its length, or 0 when it
        /// is null.
        /// </summary>
        public LsUdc(LSUDC[] obj) : base(false)
        {
            m_object = null;
            m_object = obj;
            if (obj == null)
                ObjectState = new ObjectState(true, 0);
            else
                ObjectState = new ObjectState(true, obj.Length);
        }
        /// <summary>
        /// Holds one null slot, so Data returns null while ObjectState carries the exception.
        /// </summary>
        public LsUdc(System.Exception err) : base(false)
        {
            m_object = null;
            m_object = new LSUDC[1] { null };
            ObjectState = new ObjectState(err);
        }
        #endregion
        #region static finders
        /// <summary>
        /// Builds an Entity SQL query by inserting criteria and orderBy into the text as given,
        /// then pages with LINQ Skip and Take. Paging without an order defaults to UDC_SortOrder;
        /// with skip 0 and take 0 there is no default order and all rows are returned.
        /// </summary>
        public static LSUDC[] LSUDCS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            if (string.IsNullOrEmpty(orderBy) && (skip > 0 || take > 0))
                orderBy = " UDC_SortOrder";

            string mqry = "";
            // A negative take becomes positive, so skip 5 with take -10 gives skip 5, take 10.
            // When skip equals take, both become 0; for example, -3 and -3 returns every row.
            if (take < 0)
            {
                if (skip == take)
                    skip = take = 0;
                else
                    take *= -1;

                mqry += "SELECT * FROM LSUDC ";
                if (!string.IsNullOrEmpty(criteria)) mqry += "WHERE (" + criteria + ") ";
            }
            else
            {
                mqry += "SELECT TOP 100 PERCENT * FROM LSUDC ";
                if (!string.IsNullOrEmpty(criteria)) mqry += "WHERE (" + criteria + ")";
                mqry += " ";
            }
            if (!string.IsNullOrEmpty(orderBy)) mqry += "ORDER BY " + orderBy;


            ObjectQuery<LSUDC> qry = new ObjectQuery<LSUDC>(mqry, ent, MergeOption);
            // Skip and take are used together only when skip is at least 0 and take is positive;
            // otherwise a positive skip alone is applied. Skip -2 with take 5 applies no paging at
            // all.
            if (skip >= 0 && take > 0)
                return qry.Skip(skip).Take(take).ToArray();
            else
                if (skip > 0)
                return qry.Skip(skip).ToArray();

            return qry.ToArray();
        }

        /// <summary>
        /// TryGetObjectByKey looks in the context's tracked objects before the store; returns null
        /// when the key is found in neither.
        /// </summary>
        public static LSUDC FindByPK(WCUSEREntities ent, Guid pk)
        {
            Object fobj = null;
            if (ent.TryGetObjectByKey(new System.Data.Entity.Core.EntityKey("WCUSEREntities.LSUDC", UDC_PK, pk), out fobj))
                return (LSUDC)fobj;

            return null;
        }
        #endregion
        #region custom functions
        /// <summary>
        /// Probes for any row with a TOP 1 query. An empty table returns Count, which is 0 there;
        /// otherwise it returns the largest UDC_SortOrder, with a null maximum read as 0. For
        /// example, sort orders 1, 4 and 7 give 7.
        /// </summary>
        public static int MaxSortOrder(WCUSEREntities ent)
        {
            if (new ObjectQuery<LSUDC>("SELECT TOP 1 * FROM LSUDC", ent, MergeOption.NoTracking).Top("1").Count() == 0)
            {
                return ent.LSUDC.Count();
            }
            else
            {
                return (int)ent.LSUDC.Select(r=>r.UDC_SortOrder).Max().GetValueOrDefault();
            }
        }
        public static int Count(WCUSEREntities ent, string criteria)
        {
            // The criteria text is inserted into the query as given; the single count row is read
            // at index 0.
            string mqry = "SELECT count(udc_pk) FROM LSUDC";
            if (!string.IsNullOrEmpty(criteria)) mqry = mqry + " WHERE (" + criteria + ")";

            mqry += " ";

            ObjectQuery<int> qry = new ObjectQuery<int>(mqry, ent, MergeOption.NoTracking);
            return qry.ToArray()[0];
        }
        public static LsUdc Cast(LSUDC obj)
        {
            // Same as the single-entity constructor; a null argument gives an object with a count
            // of 0.
            return new LsUdc(obj);
        }
        #endregion

        #region public utilities
        /// <summary>
        /// Returns the Name
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Declared without override, so it hides object.GetType only when called through an
        /// LsUdc-typed reference.
        /// </summary>
        public Type GetType()
        {
            return typeof(LsUdc);
        }
        public override PropertyInfo[] GetFieldProperties()
        {
            // Keeps only properties whose names start with "UDC", so V_UDC_Source is left out.
            PropertyInfo[] propertyInfos = typeof(LSUDC).GetProperties();
            return propertyInfos.Where(r => r.Name.StartsWith("UDC")).ToArray();
        }
        #endregion
        #region internal utilities
        void CreateEntityKey()
        {
            // Uses the WCUSEREntities container, the LSUDC set and one key member, UDC_PK, set to
            // PrimaryKey, which is Guid.Empty when there is no row. Assignment goes through the
            // EntityKey setter, so the key is lost silently if row 0 is not an EntityObject.
            EntityKey key = new EntityKey();
            key.EntityContainerName = typeof(WCUSEREntities).Name.ToString();
            key.EntitySetName = typeof(LSUDC).Name;
            key.EntityKeyValues = new System.Data.Entity.Core.EntityKeyMember[1] { new System.Data.Entity.Core.EntityKeyMember(UDC_PK, PrimaryKey) };
            EntityKey = key;
        }
        #endregion
        #region sortOrder
        public static class SortOrderBy
        {
            /// <summary>
            /// Column names meant for the orderBy argument of LSUDCS.
            /// </summary>
            public const string Default = UDC_SORTORDER;
            public const string Description = UDC_DESCRIPTION;
        }
        #endregion
        #region Local Parameters
        /// <summary>
        /// private members
        /// </summary>
        private LSUDC[] m_object;
        #endregion
        #region override methodes
        internal override int MaxSortOrder(ObjectContext ent)
        {
            // Casts to WCUSEREntities, so any other context type throws InvalidCastException.
            return MaxSortOrder((WCUSEREntities)ent);
        }
        #endregion
    }
}
