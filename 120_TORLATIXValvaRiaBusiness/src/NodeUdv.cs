/*
 * Wraps Entity Framework NODUDV rows in the BaseObjects business model, keeping them in an array
 * where nearly every accessor works on element 0. Each constructor fills that array, sets a new
 * primary key where it creates a row, builds the matching entity key and records an ObjectState
 * with a row count. Two indexers expose the same seven columns, by position 1 to 7 or by
 * upper-cased column name. Static helpers search an entity context: first among tracked state
 * entries, then in the database. Other helpers list and count rows with Entity SQL built from
 * caller-supplied criteria and ordering text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Runtime.Serialization;
using System.ComponentModel;
using TORLATIX.ValvaRia.Data.EF;
using static TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES;
using System.Collections;
using System.Data.Entity.Core.Objects;
using System.Data.Entity;
using System.Data.Entity.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data;
using System.Reflection;
using TORLATIX.ValvaRia.Data.Helpers;

namespace TORLATIX.ValvaRia.Business
{
    [Serializable]
    [DefaultProperty("Name")]
    [DataContractAttribute]
    public sealed class NodeUdv : BaseObjects
    {
        public const string OBJECT_NAME = "NodeUdv";
        public const string TABLE_NAME = "NODUDV";
        /// <summary>
        /// Only UDV_PK is already upper-case, so only it can serve directly as a case label in the
        /// name indexer, which compares upper-cased input. The same constant also names the entity
        /// key member and the default sort column in NODUDVS.
        /// </summary>
        public const string UDV_PK = "UDV_PK";
        public const string UDV_RECORD_REF = "UDV_Record_REF";
        public const string UDV_FIELD_FK = "UDV_Field_FK";
        public const string UDV_VALUE = "UDV_Value";
        public const string UDV_SYSDATA = "UDV_SysData";
        public const string UDV_DELETED = "UDV_Deleted";
        public const string UDV_TIMESTAMP = "UDV_TimeStamp";

        /// <summary>
        /// Single-row constructors create a one-element array. NodeUdv(NODUDV[]) and the DataSet
        /// setter can store any length or null, but the indexers and properties read index 0 only.
        /// </summary>
        private TORLATIX.ValvaRia.Data.EF.NODUDV[] m_object = null;

        /// <summary>
        /// Position 1 maps to UDV_PK and position 7 to UDV_TimeStamp. Any other number, such as 0
        /// or 8, throws. When element 0 is null, as after the exception constructor, every case
        /// fails on the null row.
        /// </summary>
        public sealed override object this[int fieldNo]
        {
            get
            {
                switch (fieldNo)
                {
                    case 1: return m_object[0].UDV_PK;
                    case 2: return m_object[0].UDV_Record_REF;
                    case 3: return m_object[0].UDV_Field_FK;
                    case 4: return m_object[0].UDV_Value;
                    case 5: return m_object[0].UDV_SysData;
                    case 6: return m_object[0].UDV_Deleted;
                    case 7: return m_object[0].UDV_TimeStamp;
                    default: throw new Exception("Field #" + fieldNo.ToString() + " does not exists!");
                }
            }
            set
            {
                try
                {
                    switch (fieldNo)
                    {
                        // Guid columns use direct unboxing casts, so a null or wrongly typed value
                        // throws. Casting null to decimal? or DateTime? simply stores null.
                        case 1: m_object[0].UDV_PK = (System.Guid)value; break;
                        case 2: m_object[0].UDV_Record_REF = (System.Guid)value; break;
                        case 3: m_object[0].UDV_Field_FK = (System.Guid)value; break;
                        // Only the text value goes through CoreLib.ToString with the limit 255;
                        // every other column takes the boxed value as is.
                        case 4: m_object[0].UDV_Value = ValvaRiaBusiness.CoreLib.ToString(value, 255); break;
                        case 5: m_object[0].UDV_SysData = (decimal?)value; break;
                        case 6: m_object[0].UDV_Deleted = (DateTime?)value; break;
                        case 7: m_object[0].UDV_TimeStamp = (DateTime?)value; break;
                        default: throw new Exception("Field #" + fieldNo.ToString() + " does not exists!");
                    }
                }
                catch (Exception err) { throw err; }
            }
        }

        public sealed override object this[string fieldName]
        {
            get
            {
                // Upper-casing makes the lookup case-insensitive, so "udv_value" matches
                // "UDV_VALUE". A null name throws before the switch.
                switch (fieldName.ToUpper())
                {
                    case UDV_PK: return m_object[0].UDV_PK;
                    case "UDV_RECORD_REF": return m_object[0].UDV_Record_REF;
                    case "UDV_FIELD_FK": return m_object[0].UDV_Field_FK;
                    case "UDV_VALUE": return m_object[0].UDV_Value;
                    case "UDV_SYSDATA": return m_object[0].UDV_SysData;
                    case "UDV_DELETED": return m_object[0].UDV_Deleted;
                    case "UDV_TIMESTAMP": return m_object[0].UDV_TimeStamp;
                    default: throw new Exception("FieldName '" + fieldName + "' does not exists!");
                }
            }
            set
            {
                try
                {
                    switch (fieldName.ToUpper())
                    {
                        case UDV_PK: m_object[0].UDV_PK = (System.Guid)value; break;
                        case "UDV_RECORD_REF": m_object[0].UDV_Record_REF = (System.Guid)value; break;
                        case "UDV_FIELD_FK": m_object[0].UDV_Field_FK = (System.Guid)value; break;
                        case "UDV_VALUE": m_object[0].UDV_Value = ValvaRiaBusiness.CoreLib.ToString(value, 255); break;
                        case "UDV_SYSDATA": m_object[0].UDV_SysData = (decimal?)value; break;
                        case "UDV_DELETED": m_object[0].UDV_Deleted = (DateTime?)value; break;
                        case "UDV_TIMESTAMP": m_object[0].UDV_TimeStamp = (DateTime?)value; break;
                        default: throw new Exception("FieldName '" + fieldName + "' does not exists!");
                    }
                }
                catch (Exception err) { throw err; }
            }
        }

        /// <summary>
        /// Basconstructor für erstellung neues Primairy Keys
        /// </summary>
        public NodeUdv(string value)
            : base(true)
        {
            // The primary key is assigned before CreateEntityKey because that method reads
            // PrimaryKey. Reversing the order would build the key from the row's default value.
            // UDV_Field_FK and UDV_Record_REF are left unset here.
            m_object = null;
            m_object = new NODUDV[1];
            m_object[0] = new NODUDV();
            m_object[0].UDV_PK = Guid.NewGuid();
            m_object[0].UDV_Value = value;
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// Basconstructor für erstellung neues Primairy Keys
        /// </summary>
        public NodeUdv(Guid udf, string value)
            : base(true)
        {
            m_object = null;
            m_object = new NODUDV[1];
            m_object[0] = new NODUDV();
            m_object[0].UDV_PK = Guid.NewGuid();
            m_object[0].UDV_Field_FK = udf;
            m_object[0].UDV_Value = value;
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// Tracked entries in the Added, Modified, Unchanged and Deleted states are checked first,
        /// so unsaved inserts and edits are found, and a pending delete hides a row the database
        /// still holds. Only when nothing tracked matches both the record and the field does it
        /// query the store. FirstOrDefault returns null when nothing matches; when several rows
        /// match, it returns whichever comes first.
        /// </summary>
        public static Data.EF.NODUDV FindByRecordAndUserDefinedField(WCUSEREntities ent, Guid record, Guid udf)
        {
            NODUDV rObject;

            //##################################################################################
            // Liste nach bereits initialisierten oder geänderten Objekten durchsuchen
            // falls ein Objekt vorhanden ist, wird dieses zurückgegeben ohne die DB zu durchsuchen:
            //##################################################################################

            IEnumerable<ObjectStateEntry> rObjList = ((ObjectContext)ent).ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted);
            // The exact type test means only entities whose runtime type is NODUDV itself are
            // considered.
            IEnumerable<ObjectStateEntry> rResultObjList = rObjList.Where(r => r.Entity.GetType().Equals(typeof(NODUDV)));
            foreach (ObjectStateEntry rItem in rResultObjList)
            {
                rObject = (NODUDV)rItem.Entity;
                if (rObject.UDV_Record_REF == record && rObject.UDV_Field_FK == udf)
                {
                    // A matching entry marked Deleted yields null rather than falling through to
                    // the database query.
                    if (rItem.State == EntityState.Deleted) return null;
                    return rObject;
                }
            }

            //##################################################################################
            // In der Datenbank suchen
            //##################################################################################

            ObjectSet<TORLATIX.ValvaRia.Data.EF.NODUDV> nodudvs = ent.NODUDV;

            return nodudvs.FirstOrDefault(r => r.UDV_Record_REF == record && r.UDV_Field_FK == udf);
        }

        /// <summary>
        /// Hides the base Delete and forwards every argument unchanged to DeleteUndo.
        /// </summary>
        public static new ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
        {
            if ((options & (int)DeleteOptions.Force) > 0)
            {
            }
            return DeleteUndo(ent, obj, undoPoint, user, workstation, options);
        }

        /// <summary>
        /// Returns a field only when a find callback is registered and IsValid accepts this object.
        /// The callback is asked for a NodeUdf by UDV_Field_FK, and a field with a Deleted value is
        /// treated as absent, giving null.
        /// </summary>
        public NodeUdf GetField()
        {
            if (OnFindCallBack != null && IsValid(this))
            {
                if (this.Data.UDV_Field_FK != null)
                {
                    BaseObjects rField = OnFindCallBack(typeof(NodeUdf), this.Data.UDV_Field_FK);
                    if (!rField.Deleted.HasValue) return (NodeUdf)rField;
                }
            }
            return null;
        }

        [DataMember()]
        public sealed override string Name
        {
            // Always returns "NODUDV", and the setter ignores writes. NameGuid and ToString both
            // depend on this value.
            get { return typeof(NODUDV).Name; }
            set { }

        }

        [DataMember()]
        public sealed override Guid? NameGuid
        {
            get
            {
                // Reflection looks for a public field named "NODUDV" on WCUSERGuid and parses the
                // string form of its value as a Guid. GetValue ignores its object argument for a
                // static field. Without such a field the result is null.
                FieldInfo rTable = typeof(TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES.WCUSERGuid).GetField(Name);
                if (rTable != null) return new Guid(rTable.GetValue(typeof(TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES.WCUSERGuid)).ToString());
                return null;
            }
            set { }
        }

        #region Eigenschaften

        [DataMember()]
        [Browsable(false)]
        public override System.Data.Entity.Core.EntityKey EntityKey
        {
            // Reads the key from the row as an EntityObject. If the row is null or the cast fails,
            // it falls back to the base key. The setter silently does nothing in those cases.
            get { try { return ((System.Data.Entity.Core.Objects.DataClasses.EntityObject)m_object[0]).EntityKey; } catch { return base.EntityKey; } }
            set { try { ((System.Data.Entity.Core.Objects.DataClasses.EntityObject)m_object[0]).EntityKey = value; } catch { } }
        }

        [DataMember()]
        [ReadOnly(true)]
        [Browsable(false)]
        public override System.Data.Entity.EntityState EntityState
        { get { try { return ((System.Data.Entity.Core.Objects.DataClasses.EntityObject)m_object[0]).EntityState; } catch { return base.EntityState; } } set { } }

        [Browsable(false)]
        public override object[] Object { get { return m_object; } set { } }

        [DataMember()]
        public TORLATIX.ValvaRia.Data.EF.NODUDV Data
        {
            // Returns element 0 of the array, or null when the array is null or empty.
            get { try { if (m_object != null) return m_object[0]; else return null; } catch { return null; } }
            set { try { if (m_object != null) m_object[0] = value; } catch { } }
        }

        [DataMember()]
        public TORLATIX.ValvaRia.Data.EF.NODUDV[] DataSet { get { return m_object; } set { m_object = value; } }

        [DataMember()]
        public override Guid PrimaryKey
        {
            // Reading with no row gives Guid.Empty. Setting the key rebuilds the entity key so
            // both stay consistent.
            get { try { return m_object[0].UDV_PK; } catch { return Guid.Empty; } }
            set { try { m_object[0].UDV_PK = value; CreateEntityKey(); } catch { } }
        }

        [DataMember()]
        public override int SortOrder
        {
            // NODUDV has no ordering column among its seven fields, so the sort order is fixed at
            // 0, matching MaxSortOrder.
            get { try { return 0; } catch (Exception) { return 0; } }
            set { }
        }

        [DataMember()]
        public override decimal? SysData
        {
            get
            {
                try
                {
                    decimal? t;
                    t = m_object[0].UDV_SysData;
                    // Calling .Value on a null column throws InvalidOperationException, which is
                    // caught below. So a null column and a missing row both yield null.
                    return t.Value;
                }
                catch (Exception)
                {
                    decimal? t;
                    t = null;
                    return t;
                }
            }
            set { m_object[0].UDV_SysData = value; }
        }

        [DataMember()]
        public override DateTime? Deleted
        {
            get
            {
                try { return m_object[0].UDV_Deleted; }
                catch { DateTime? t; t = null; return t; }
            }
            set { try { m_object[0].UDV_Deleted = value; } catch { } }
        }

        [DataMember()]
        public override bool Found { get { return Data != null && !Insertable; } set { base.Found = value; } }

        [DataMember()]
        public override DateTime? TimeStamp
        {
            get { try { return m_object[0].UDV_TimeStamp; } catch { DateTime? t; t = null; return t; } }
            set { try { m_object[0].UDV_TimeStamp = value; } catch { } }
        }

        #endregion

        #region Standardkonstruktoren

        /// <summary>
        /// Basconstructor für eine 1 statische Methoden
        /// </summary>
        public NodeUdv()
            : base(true)
        {
            // Creates an empty row with no primary key and no entity key. Callers must set
            // PrimaryKey to obtain both.
            m_object = null;
            m_object = new NODUDV[1];
            m_object[0] = new NODUDV();
            ObjectState = new ObjectState(true, 1);
        }

        public NodeUdv(NODUDV obj)
            : base(false)
        {
            m_object = null;
            m_object = new NODUDV[1];
            m_object[0] = obj;
            // A null row is recorded as zero rows. Otherwise an entity key is created only when
            // the row carries none, so keys of attached entities are kept.
            if (obj == null) ObjectState = new ObjectState(true, 0);
            else
            {
                if (EntityKey == null) CreateEntityKey();
                ObjectState = new ObjectState(true, 1);
            }
        }

        public NodeUdv(NODUDV[] obj)
            : base(false)
        {
            m_object = null;
            m_object = obj;
            // The count in ObjectState is the array length. No entity keys are created for these
            // rows.
            if (obj == null) ObjectState = new ObjectState(true, 0);
            else ObjectState = new ObjectState(true, obj.Length);
        }

        public NodeUdv(Exception err)
            : base(false)
        {
            // Holds one null slot so Data returns null and PrimaryKey returns Guid.Empty. The
            // exception is kept in ObjectState.
            m_object = null;
            m_object = new NODUDV[1];
            m_object[0] = null;
            ObjectState = new ObjectState(err);
        }

        #endregion

        #region Statische Liste

        /// <summary>
        /// Builds an Entity SQL query over NODUDV. Example: skip 20 and take 10 default orderBy to
        /// UDV_PK, because LINQ to Entities Skip needs ordered input. The query then runs with
        /// Skip(20).Take(10). A negative take becomes TOP: skip 0 and take -10 produce "top(10)",
        /// then take is 10 and Skip(0).Take(10) is applied. Equal negative values such as -5 and -5
        /// reset both to 0, giving "top(0)".
        /// </summary>
        public static TORLATIX.ValvaRia.Data.EF.NODUDV[] NODUDVS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            if (string.IsNullOrEmpty(orderBy) && (skip > 0 || take > 0)) orderBy = UDV_PK;

            string commandText = "";

            if (take < 0)
            {
                if (skip == take) skip = take = 0;
                else take *= -1;
                commandText += "select top(" + take + ") * from NODUDV as Item";
                if (!string.IsNullOrEmpty(criteria)) commandText += " where " + criteria + " ";
            }
            else
            {
                commandText += "select * from NODUDV as Item";
                if (!string.IsNullOrEmpty(criteria)) commandText += " where " + criteria + " ";
                commandText += " ";
            }
            if (!string.IsNullOrEmpty(orderBy)) commandText += "Order By " + orderBy;

            // BaseObjects.MergeOption decides whether the returned rows are tracked by the
            // context.
            ObjectQuery<TORLATIX.ValvaRia.Data.EF.NODUDV> lObjects = new ObjectQuery<TORLATIX.ValvaRia.Data.EF.NODUDV>(commandText, ent, BaseObjects.MergeOption);

            // Skip without take, for example skip 5 and take 0, returns every row after the first
            // five. Skip 0 and take 0 return all rows.
            if (skip >= 0 && take > 0) return lObjects.Skip<TORLATIX.ValvaRia.Data.EF.NODUDV>(skip).Take<TORLATIX.ValvaRia.Data.EF.NODUDV>(take).ToArray<TORLATIX.ValvaRia.Data.EF.NODUDV>();
            else if (skip > 0) return lObjects.Skip(skip).ToArray();
            else return lObjects.ToArray();
        }

        public static TORLATIX.ValvaRia.Data.EF.NODUDV FindByPK(TORLATIX.ValvaRia.Data.EF.WCUSEREntities ent, Guid pk)
        {
            Object rObject;
            // TryGetObjectByKey checks the context before the store. The key names the container
            // "WCUSEREntities", the set NODUDV and the member UDV_PK. When no row has that key,
            // the result is null.
            if (ent.TryGetObjectByKey(new System.Data.Entity.Core.EntityKey("WCUSEREntities.NODUDV", "UDV_PK", pk), out rObject) == true)
                return (TORLATIX.ValvaRia.Data.EF.NODUDV)rObject;
            return null;
        }

        public static int MaxSortOrder(TORLATIX.ValvaRia.Data.EF.WCUSEREntities ent)
        {
            return 0;
        }

        public static int Count(TORLATIX.ValvaRia.Data.EF.WCUSEREntities ent, string criteria)
        {
            string commandText = "select count(*) from NODUDV as Item";
            if (!string.IsNullOrEmpty(criteria)) commandText += " where " + criteria + " ";
            commandText += " ";
            // The count query runs without tracking, and the first element of the result is the
            // count.
            ObjectQuery<int> lObjects = new ObjectQuery<int>(commandText, ent, MergeOption.NoTracking);
            return lObjects.ToArray()[0];
        }

        #endregion

        #region Casting statische Methoden

        /// <summary>
        /// Behaves exactly like NodeUdv(NODUDV), so a null argument gives a wrapper with a row
        /// count of 0.
        /// </summary>
        public static NodeUdv Cast(NODUDV obj)
        {
            return new NodeUdv(obj);
        }

        #endregion

        #region Interfaces Implementierung

        public sealed override string ToString() { return this.Name; }
        /// <summary>
        /// Because this hides GetType rather than overriding it, only calls through a NodeUdv-typed
        /// reference reach this method.
        /// </summary>
        public new System.Type GetType() { return typeof(NodeUdv); }
        public sealed override System.Reflection.PropertyInfo[] GetFieldProperties()
        {
            // Keeps only properties whose names start with "UDV_", which leaves the seven column
            // properties and drops the entity framework's own properties.
            PropertyInfo[] rProp = typeof(NODUDV).GetProperties();
            return rProp.Where(r => r.Name.StartsWith("UDV_")).ToArray();
        }

        #endregion

        #region Helfermethoden

        /// <summary>
        /// The key uses the container name WCUSEREntities, the set NODUDV and the member UDV_PK
        /// with the current PrimaryKey. A missing row yields Guid.Empty, and the EntityKey setter
        /// then drops the key silently.
        /// </summary>
        private void CreateEntityKey()
        {
            //###########################################
            //###### EntityKey für PrimaryKey erstellen
            //########################################### 
            EntityKey lKey = new EntityKey();
            lKey.EntityContainerName = typeof(WCUSEREntities).Name.ToString();
            lKey.EntitySetName = typeof(NODUDV).Name;
            lKey.EntityKeyValues = new EntityKeyMember[] {
                    new EntityKeyMember(UDV_PK, PrimaryKey)};
            EntityKey = lKey;
        }

        internal override int MaxSortOrder(ObjectContext ent)
        {
            // The context must be a WCUSEREntities instance, otherwise the cast throws. The static
            // overload always returns 0.
            return NodeUdv.MaxSortOrder((TORLATIX.ValvaRia.Data.EF.WCUSEREntities)ent);
        }

        #endregion
    }
}
