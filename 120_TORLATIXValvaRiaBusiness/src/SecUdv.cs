/*
 * Wraps one or more EF SECUDV entities behind the BaseObjects interface, keeping them in an array
 * whose first element backs nearly every accessor and indexer. The constructors either build a new
 * entity with a fresh GUID key and a matching EntityKey, wrap entities that already exist, or
 * carry an exception in the ObjectState with no entity. Most accessors catch the exception raised
 * when the array or its first element is missing and fall back to null, Guid.Empty or the base
 * value. Static helpers read SECUDV rows from a WCUSEREntities context, by key, by record and
 * field, by an Entity SQL criteria string, or as a count.
 */
using System.Data.Entity.Core;
using System.Data.Entity.Core.Objects;
namespace TORLATIX.ValvaRia.Business {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using System.Linq;
    using System.Data;
    using System.Data.Entity;
    using System.Data.Entity.Core.EntityClient;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;

    using TORLATIX.ValvaRia.Data.EF;
    //
    // Purpose of this class is to create professional wrapper around EF SECUDV
    //
    #region SECUDV

    /// <summary>
    ///Class <c>SecUdv</c> is a wrapper around <c> TORLATIX.ValvaRia.Data.EF.SECUDV </c>.
    ///</summary>
    [System.ComponentModel.DefaultProperty("Name")]
    [Serializable]
    [DataContractAttribute]
    public sealed class SecUdv : BaseObjects {
#pragma warning disable 169
        /// <summary>
        /// String names of the object, the table and its seven columns; the string indexer
        /// upper-cases its argument, so mixed-case values such as UDV_Record_REF still match its
        /// upper-case cases.
        /// </summary>
        public const string OBJECT_NAME = "SecUdv";
        public const string TABLE_NAME = "SECUDV";
        public const string UDV_PK = "UDV_PK";
        public const string UDV_RECORD_REF = "UDV_Record_REF";
        public const string UDV_FIELD_FK = "UDV_Field_FK";
        public const string UDV_VALUE = "UDV_Value";
        public const string UDV_SYSDATA = "UDV_SysData";
        public const string UDV_DELETED = "UDV_Deleted";
        public const string UDV_TIMESTAMP = "UDV_TimeStamp";

#pragma warning restore 169
        /// <summary>
        /// The single-entity constructors give this array length 1, and nearly every accessor reads
        /// only element 0; the array constructor can store any length, or null.
        /// </summary>
        private TORLATIX.ValvaRia.Data.EF.SECUDV[] m_object;

        /// <summary>
        ///Constructor <c> SecUdv(string value) </c> creates new instance
        ///defining <c> SECUDV.UDV_Value </c>.
        ///</summary>

        public SecUdv(string value)
            : base(true) {
            // Builds a detached entity with a new random key; the ObjectState count of 1 matches
            // the one wrapped entity, as the array constructor passes the array length.
            m_object = null;
            m_object = new TORLATIX.ValvaRia.Data.EF.SECUDV[1];
            m_object[0] = new TORLATIX.ValvaRia.Data.EF.SECUDV();
            // The key has to be set before CreateEntityKey, which reads it back through
            // PrimaryKey; UDV_Record_REF and UDV_Field_FK keep their default values here.
            m_object[0].UDV_PK = System.Guid.NewGuid();
            m_object[0].UDV_Value = value;
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        ///Constructor <c> SecUdv(System.Guid udf, string value) </c> creates new instance
        ///defining <c> SECUDV.UDV_Field_FK,Value </c>.
        ///</summary>

        public SecUdv(System.Guid udf, string value)
            : base(true) {
            // Same as the value constructor, but also links the new value to the user-defined
            // field; the record reference is still left at its default.
            m_object = null;
            m_object = new TORLATIX.ValvaRia.Data.EF.SECUDV[1];
            m_object[0] = new TORLATIX.ValvaRia.Data.EF.SECUDV();
            m_object[0].UDV_PK = System.Guid.NewGuid();
            m_object[0].UDV_Field_FK = udf;
            m_object[0].UDV_Value = value;
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        ///Method <c> FindByRecordAndUserDefinedField(ent, record, udf) </c> returns instance
        ///where UserDefinedValue is defined on record having UDFIELD as field.
        ///</summary>
        public static TORLATIX.ValvaRia.Data.EF.SECUDV FindByRecordAndUserDefinedField(TORLATIX.ValvaRia.Data.EF.WCUSEREntities ent, System.Guid record, System.Guid udf) {
            /* first look answer into Object State Memory
             * Data may be record changed which does not know database yet.
             */
            System.Collections.Generic.IEnumerable<ObjectStateEntry> sm = ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted)
                                                      .Where(r => r.Entity.GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.SECUDV)));
            // Scans entities the context tracks as unchanged, added, modified or deleted, and the
            // first one matching both record and field decides the result; only when none matches
            // does the database query run, returning its first match or null.
            foreach (System.Data.Entity.Core.Objects.ObjectStateEntry e in sm) {
                TORLATIX.ValvaRia.Data.EF.SECUDV obj = (TORLATIX.ValvaRia.Data.EF.SECUDV)e.Entity;
                if (obj.UDV_Record_REF == record && obj.UDV_Field_FK == udf) {
                    // A match deleted in memory but not yet saved yields null instead of falling
                    // through, since the database query would still return the stored row.
                    if (e.State == EntityState.Deleted)
                        return null;
                    else
                        return obj;
                }
            }

            // NOT FOUNT FROM LOCAL MEMORY, LOOK DATABASE THEN
            return ent.SECUDV.FirstOrDefault(r => r.UDV_Record_REF == record && r.UDV_Field_FK == udf);
        }

        /// <summary>
        /// Passes every argument unchanged to BaseObjects.DeleteUndo and returns its state.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        public static ObjectState Delete(System.Data.Entity.Core.Objects.ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options) {
            return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options);
        }

        /// <summary>
        /// Resolves the owning field through OnFindCallBack, keyed by the SecUdf type and
        /// UDV_Field_FK; yields null when no callback is set, when this object is not valid, or
        /// when the loaded field has a Deleted date.
        /// </summary>
        public SecUdf GetField() {
            if (OnFindCallBack != null && BaseObjects.IsValid(this)) {
                BaseObjects loadedObject = OnFindCallBack(typeof(SecUdf), Data.UDV_Field_FK);
                if (loadedObject.Deleted == null)
                    return (SecUdf)loadedObject;
            }
            return null;
        }

        #region accessors
        /// <summary>
        /// Always the entity type name, SECUDV; assignments are ignored, and ToString returns the
        /// same text.
        /// </summary>
        [DataMemberAttribute()]
        public override string Name {
            get { return typeof(TORLATIX.ValvaRia.Data.EF.SECUDV).Name; }
            set { }
        }
        [DataMemberAttribute()]
        public override Guid? NameGuid {
            get {
                // Looks up a field named after Name, that is SECUDV, on WCUSERGuid by reflection
                // and parses the string form of its value as a Guid; null when no such field
                // exists.
                System.Reflection.FieldInfo fi = typeof(TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES.WCUSERGuid).GetField(Name);
                if (fi != null)
                    return new Guid(fi.GetValue(typeof(TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES.WCUSERGuid)).ToString());
                return null;
            }
            set { }
        }
        /// <summary>
        /// Reads the key of the first entity; if the array or its first element is missing, the
        /// exception is swallowed and the base key is returned, and the setter then does nothing.
        /// </summary>
        [DataMemberAttribute()]
        [System.ComponentModel.Browsable(false)]
        public override EntityKey EntityKey {
            get {
                try { return m_object[0].EntityKey; } catch { }
                return base.EntityKey;
            }
            set { try { m_object[0].EntityKey = value; } catch { } }
        }
        /// <summary>
        /// Read-only in practice: the state comes from the first entity, or from the base when
        /// there is none.
        /// </summary>
        [DataMemberAttribute()]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.ReadOnly(true)]
        public override EntityState EntityState {
            get {
                try { return m_object[0].EntityState; } catch { }
                return base.EntityState;
            }
            set { }
        }
        /// <summary>
        /// Exposes the whole entity array as objects; the setter ignores its value.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override object[] Object {
            get {
                return m_object;
            }
            set { }
        }
        [DataMemberAttribute()]
        public TORLATIX.ValvaRia.Data.EF.SECUDV Data {

            // Returns null for a null or empty array or a null first element; the setter replaces
            // element 0 and does nothing when the array is null or empty.
            get { try { if (m_object != null) return m_object[0]; } catch { } return null; }
            set { try { if (m_object != null) m_object[0] = value; } catch { } }
        }
        [DataMemberAttribute()]
        public TORLATIX.ValvaRia.Data.EF.SECUDV[] DataSet {
            // Replaces the whole array without touching ObjectState, so the count recorded by a
            // constructor is not updated.
            get { return m_object; }
            set { m_object = value; }
        }
        [DataMemberAttribute()]
        public override Guid PrimaryKey {
            // Guid.Empty when there is no entity; setting the key also rebuilds the EntityKey so
            // both stay equal, and a missing entity makes the set a silent no-op.
            get { try { return m_object[0].UDV_PK; } catch { } return Guid.Empty; }
            set {
                try {
                    m_object[0].UDV_PK = value;
                    CreateEntityKey();
                } catch { }
            }
        }
        [DataMemberAttribute()]
        public override int SortOrder {
            get {
                try {
                    // None of the seven mapped columns holds a sort order, so this is always 0,
                    // matching MaxSortOrder.
                    return 0;
                } catch (System.Exception) {
                    return 0;
                }
            }
            set { }
        }
        [DataMemberAttribute()]
        public override decimal? SysData {
            get {
                try {
                    // Reading Value of a null UDV_SysData throws, so both a null column and a
                    // missing entity end in the catch and return null; the setter has no catch and
                    // throws when there is no entity.
                    var r = m_object[0].UDV_SysData;
                    return new decimal? (r.Value);
                } catch (System.Exception) {
                    decimal? r = null;
                    return r;
                }
            }
            set {
                m_object[0].UDV_SysData = value;
            }
        }
        [DataMemberAttribute()]
        public override Nullable<DateTime> Deleted {
            get {
                // Null when there is no entity; GetField relies on this date to skip deleted
                // fields.
                try { return m_object[0].UDV_Deleted; } catch { }
                System.Nullable<DateTime> r = null;
                return r;
            }
            set { try { m_object[0].UDV_Deleted = value; } catch { } }
        }
        [DataMemberAttribute()]
        public override bool Found {
            // True only when an entity is wrapped and the object is not insertable; the value
            // passed to the setter goes to the base and is not used by this getter.
            get { return Data != null && !Insertable; }
            set { base.Found = value; }
        }
        [DataMemberAttribute()]
        public override System.Nullable<DateTime> TimeStamp {
            // Same fallback pattern as Deleted: the first entity's timestamp, or null when there
            // is none.
            get { try { return m_object[0].UDV_TimeStamp; } catch { } System.Nullable<DateTime> r = null; return r; }
            set { try { m_object[0].UDV_TimeStamp = value; } catch { } }
        }
        #endregion
        #region abstractClass
        public override object this[int fieldNo] {
            get {
                switch (fieldNo) {

                    // Column numbers are 1-based in the declared column order: 1 is UDV_PK through
                    // 7 UDV_TimeStamp, so this[4] returns UDV_Value, and 0, 8 or any other number
                    // throws.
                    case 1: return m_object[0].UDV_PK;
                    case 2: return m_object[0].UDV_Record_REF;
                    case 3: return m_object[0].UDV_Field_FK;
                    case 4: return m_object[0].UDV_Value;
                    case 5: return m_object[0].UDV_SysData;
                    case 6: return m_object[0].UDV_Deleted;
                    case 7: return m_object[0].UDV_TimeStamp;
                }
                throw new System.Exception("SECUDV.this[" + fieldNo.ToString() + "] not found!");
            }
            set {
                try {

                    switch (fieldNo) {

                        // Each case unboxes with a direct cast, so a value of the wrong type, such
                        // as a string for case 1, throws an InvalidCastException that is thrown on
                        // to the caller.
                        case 1: m_object[0].UDV_PK = (Guid)value; break;
                        case 2: m_object[0].UDV_Record_REF = (Guid)value; break;
                        case 3: m_object[0].UDV_Field_FK = (Guid)value; break;
                        // Unlike the other columns, the value is not cast but passed to
                        // CoreLib.ToString together with 255.
                        case 4: m_object[0].UDV_Value = ValvaRiaBusiness.CoreLib.ToString(value, 255); break;
                        case 5: m_object[0].UDV_SysData = (decimal?)value; break;
                        case 6: m_object[0].UDV_Deleted = (DateTime?)value; break;
                        case 7: m_object[0].UDV_TimeStamp = (DateTime?)value; break;
                        default:
                            throw new System.Exception("SECUDV.this[" + fieldNo.ToString() + "] not found!");
                    }
                } catch (System.Exception e1) { throw e1; }
            }
        }
        /// <summary>
        ///Method <c> this[fieldName] </c> creates arbitary setter and getter
        ///to any field defined in SECUDV.
        ///</summary>
        public override object this[string fieldName] {
            get {
                // Matching ignores case through ToUpper, so "udv_value" and "UDV_Value" reach the
                // same column; a null name throws before any case is tried.
                switch (fieldName.ToUpper()) {

                    case "UDV_PK": return m_object[0].UDV_PK;
                    case "UDV_RECORD_REF": return m_object[0].UDV_Record_REF;
                    case "UDV_FIELD_FK": return m_object[0].UDV_Field_FK;
                    case "UDV_VALUE": return m_object[0].UDV_Value;
                    case "UDV_SYSDATA": return m_object[0].UDV_SysData;
                    case "UDV_DELETED": return m_object[0].UDV_Deleted;
                    case "UDV_TIMESTAMP": return m_object[0].UDV_TimeStamp;
                }
                throw new System.Exception("SECUDV[\"" + fieldName + "\"] not found!");

            }
            set {
                try {
                    switch (fieldName.ToUpper()) {

                        // Same casts and conversion as the numeric setter; an unknown name throws
                        // from the default case.
                        case "UDV_PK": m_object[0].UDV_PK = (Guid)value; break;
                        case "UDV_RECORD_REF": m_object[0].UDV_Record_REF = (Guid)value; break;
                        case "UDV_FIELD_FK": m_object[0].UDV_Field_FK = (Guid)value; break;
                        case "UDV_VALUE": m_object[0].UDV_Value = ValvaRiaBusiness.CoreLib.ToString(value, 255); break;
                        case "UDV_SYSDATA": m_object[0].UDV_SysData = (decimal?)value; break;
                        case "UDV_DELETED": m_object[0].UDV_Deleted = (DateTime?)value; break;
                        case "UDV_TIMESTAMP": m_object[0].UDV_TimeStamp = (DateTime?)value; break;
                        default:
                            throw new System.Exception("SECUDV[\"" + fieldName + "\"] not found!");
                    }
                } catch (System.Exception e1) { throw e1; }
            }
        }

        #endregion
        #region constructors
        /// <summary>
        ///Constructor creates new instance of SECUDV.
        ///</summary>
        [System.Diagnostics.DebuggerStepThrough()]
        public SecUdv()
            : base(true) {
            // Unlike the value constructors, this neither assigns a key nor builds an EntityKey,
            // so PrimaryKey stays Guid.Empty until set.
            m_object = null;
            m_object = new TORLATIX.ValvaRia.Data.EF.SECUDV[1];
            m_object[0] = new TORLATIX.ValvaRia.Data.EF.SECUDV();
            ObjectState = new ObjectState(true, 1);
        }
        /// <summary>
        ///Constructor <c> SecUdv(TORLATIX.ValvaRia.Data.EF.SECUDV obj) </c> a wrapper around SECUDV.
        ///</summary>
        [System.Diagnostics.DebuggerStepThrough()]
        public SecUdv(TORLATIX.ValvaRia.Data.EF.SECUDV obj)
            : base(false) {
            m_object = null;
            m_object = new TORLATIX.ValvaRia.Data.EF.SECUDV[1];
            // A null entity is stored as the single element and recorded with a count of 0, so the
            // accessors fall back to their defaults.
            m_object[0] = obj;
            if (obj == null) ObjectState = new ObjectState(true, 0);
            else {
                // A key is built only when the entity has none, so an entity with a key keeps it.
                if (EntityKey == null)
                    CreateEntityKey();
                ObjectState = new ObjectState(true, 1);
            }
        }
        /// <summary>
        ///Constructor <c> SecUdv(TORLATIX.ValvaRia.Data.EF.SECUDV[] obj) </c> a wrapper around 
        ///SECUDV instances.
        ///</summary>
        [System.Diagnostics.DebuggerStepThrough()]
        public SecUdv(TORLATIX.ValvaRia.Data.EF.SECUDV[] obj)
            : base(false) {
            m_object = null;
            // The caller's array itself is stored, so later changes to its elements show through
            // this wrapper; an empty array gives a count of 0 and null from Data.
            m_object = obj;
            if (obj == null) ObjectState = new ObjectState(true, 0);
            else ObjectState = new ObjectState(true, obj.Length);
        }
        /// <summary>
        ///Constructor <c> SecUdv(System.Exception err)</c> returns data which contains error message
        ///describing the reason of failure.
        ///</summary>
        [System.Diagnostics.DebuggerStepThrough()]
        public SecUdv(System.Exception err)
            : base(false) {
            m_object = null;
            m_object = new TORLATIX.ValvaRia.Data.EF.SECUDV[1];
            // A single null element makes Data return null and the accessors use their fallbacks,
            // while the ObjectState carries the exception.
            m_object[0] = null;
            ObjectState = new ObjectState(err);
        }
        #endregion
        #region staticFunctions

        /// <summary>
        ///Method <c> SECUDVS(ent, criteria, orderBy, skip, take)</c> create the 
        ///instances which which fulfills the criteria.
        ///</summary>
        [System.Diagnostics.DebuggerStepThrough()]
        public static TORLATIX.ValvaRia.Data.EF.SECUDV[] SECUDVS (
            TORLATIX.ValvaRia.Data.EF.WCUSEREntities ent
            , string criteria
            , string orderBy
            , int skip
            , int take
        ) {
            // When paging is asked for without an order, rows are ordered by key so that skip and
            // take apply over a defined order.
            if (String.IsNullOrEmpty(orderBy) && (skip > 0 || take > 0))
                orderBy = "x.UDV_PK";
            string sCmd = "";
            if (take < 0) {
                // For a negative take, equal skip and take reset both to 0 so no paging is
                // applied, otherwise only the sign is dropped: skip 10, take -5 pages as skip 10,
                // take 5.
                if (skip == take) { skip = take = 0; } else { take *= -1; }
                sCmd += "select value G from ROW_NUMBER" + "()";
                if (!String.IsNullOrEmpty(criteria)) sCmd += " over (where " + criteria + " ";
            } else {
                // Criteria and orderBy are appended verbatim as Entity SQL, so they must refer to
                // the alias x, for example x.UDV_Field_FK.
                sCmd += "select value x from WCUSEREntities.SECUDV as x ";
                if (!String.IsNullOrEmpty(criteria)) sCmd += " where " + criteria + " ";
                sCmd += " ";
            }
            if (!String.IsNullOrEmpty(orderBy)) sCmd += " order by " + orderBy;
            // Rows are tracked according to the shared BaseObjects.MergeOption.
            ObjectQuery<TORLATIX.ValvaRia.Data.EF.SECUDV> qry = new ObjectQuery<TORLATIX.ValvaRia.Data.EF.SECUDV>(sCmd, ent, BaseObjects.MergeOption);
            // Skip 0, take 20 returns the first 20 rows; take 0 with skip 5 only skips; a negative
            // skip with take 5 fails both tests and returns every row.
            if (skip >= 0 && take > 0)
                return qry.Skip(skip).Take(take).ToArray<TORLATIX.ValvaRia.Data.EF.SECUDV>();
            else if (skip > 0)
                return qry.Skip(skip).ToArray<TORLATIX.ValvaRia.Data.EF.SECUDV>();
            else
                return qry.ToArray<TORLATIX.ValvaRia.Data.EF.SECUDV>();
        }
        /// <summary>
        /// Method <c> FindByPK(ent, pk)</c> returns the SECUDV where <c> SECUDV.UDV_PK = pk </c>.
        /// </summary>
        /// <returns> SECUDV instance. </returns>
        [System.Diagnostics.DebuggerStepThrough()]
        public static TORLATIX.ValvaRia.Data.EF.SECUDV FindByPK(TORLATIX.ValvaRia.Data.EF.WCUSEREntities ent, System.Guid pk) {
            object entspace;
            // TryGetObjectByKey first looks for the key among tracked entities and only then
            // queries the store; a missing row gives null instead of an exception.
            if (ent.TryGetObjectByKey(new System.Data.Entity.Core.EntityKey("WCUSEREntities.SECUDV", "UDV_PK", pk), out entspace))
                return (TORLATIX.ValvaRia.Data.EF.SECUDV)entspace;
            return null;
        }
        [System.Diagnostics.DebuggerStepThrough()]
        public static int MaxSortOrder(TORLATIX.ValvaRia.Data.EF.WCUSEREntities ent) {
            // Always 0, as SortOrder has no column behind it.
            return 0;
        }

        [System.Diagnostics.DebuggerStepThrough()]
        public static int Count(TORLATIX.ValvaRia.Data.EF.WCUSEREntities ent, string criteria) {
            // Criteria use the alias x as in SECUDVS; the count is read without tracking, and the
            // single returned row holds the number, 0 when nothing matches.
            string sCmd = "select value COUNT(0) from WCUSER.SECUDV as x ";
            if (!String.IsNullOrEmpty(criteria)) sCmd += " where " + criteria + " ";
            sCmd += " ";
            ObjectQuery<int> qry = new ObjectQuery<int>(sCmd, ent, System.Data.Entity.Core.Objects.MergeOption.NoTracking);
            return qry.ToArray<int>()[0];
        }

        [System.Diagnostics.DebuggerStepThrough()]
        public static SecUdv Cast(TORLATIX.ValvaRia.Data.EF.SECUDV obj) { return new SecUdv(obj); }

        [System.Diagnostics.DebuggerStepThrough()]
        public override string ToString() {
            return Name;
        }

        [System.Diagnostics.DebuggerStepThrough()]
        public new System.Type GetType() {
            return typeof(SecUdv);
        }

        [System.Diagnostics.DebuggerStepThrough()]
        public override System.Reflection.PropertyInfo[] GetFieldProperties() {
            // Only properties whose names start with UDV_ are kept, which drops entity members
            // such as EntityKey and EntityState.
            return typeof(TORLATIX.ValvaRia.Data.EF.SECUDV).GetProperties().Where(r => r.Name.StartsWith("UDV_")).ToArray();
        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void CreateEntityKey() {
            // Builds the key from container WCUSEREntities, set SECUDV and the current PrimaryKey,
            // the same pair FindByPK uses; assigning it through EntityKey is a silent no-op when
            // there is no entity.
            System.Data.Entity.Core.EntityKey ekey = new System.Data.Entity.Core.EntityKey();
            ekey.EntityContainerName = typeof(TORLATIX.ValvaRia.Data.EF.WCUSEREntities).Name.ToString();
            ekey.EntitySetName = typeof(TORLATIX.ValvaRia.Data.EF.SECUDV).Name;
            ekey.EntityKeyValues = new System.Data.Entity.Core.EntityKeyMember[] { new System.Data.Entity.Core.EntityKeyMember("UDV_PK", PrimaryKey) };
            EntityKey = ekey;
        }

        [System.Diagnostics.DebuggerStepThrough()]
        internal override int MaxSortOrder(System.Data.Entity.Core.Objects.ObjectContext ent) {
            // Casts to WCUSEREntities, so passing any other context type throws an
            // InvalidCastException.
            return MaxSortOrder((TORLATIX.ValvaRia.Data.EF.WCUSEREntities)ent);
        }
        #endregion

    }
    #endregion

}
