/*
 * Wraps rows of the LSREP entity set in a business object that the rest of the layer handles
 * through the BaseObjects contract. The rows sit in the m_object array, and most properties read
 * or write element 0 only. Constructors fill that array from a new row, an existing row, a row
 * array or an exception, and set ObjectState with the row count. Static finders first scan a
 * WCUSEREntities context's ObjectStateManager for pending LSREP entries and only then query the
 * store, so unsaved additions and deletions are honoured. Numbered and named field access, Entity
 * SQL list and count queries, and Set/Get pairs that store or resolve referenced objects by
 * primary key complete the type.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Reflection;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Data;
using System.Data.Entity.Core.Objects;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using static TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES;
using TORLATIX.Data;

// LsReport

using System.Data.Entity;
using System.Data.Entity.Core;
namespace TORLATIX.ValvaRia.Business
{
    // LsReport
    [Serializable]
    [DataContract()]
    [DefaultProperty("Name")]
    public sealed class LsReport : BaseObjects
    {
        public const string OBJECT_NAME = "LsReport";
        public const string TABLE_NAME = "LSREP";

        // TABLE VARIABLES
        public const string REP_PK = "REP_PK";
        /// <summary>
        /// These column names follow the numbering of the int indexer: REP_PK above is field 1,
        /// this one is field 2, and so on down to REP_TimeStamp as field 28.
        /// </summary>
        public const string REP_TECHASST_REF = "REP_TechAsst_REF";
        public const string REP_LATERALSECTION_REF = "REP_LateralSection_REF";
        public const string REP_JOB_REF = "REP_Job_REF";
        public const string REP_KEY = "REP_Key";
        public const string REP_TYPE = "REP_Type";
        public const string REP_METHODGROUP = "REP_MethodGroup";
        public const string REP_METHOD = "REP_Method";
        public const string REP_METHODCODE = "REP_MethodCode";
        public const string REP_SYSTEM = "REP_System";
        public const string REP_DATE = "REP_Date";
        public const string REP_TIME = "REP_Time";
        public const string REP_OPERATOR_REF = "REP_Operator_REF";
        public const string REP_EQUIPMENT_REF = "REP_Equipment_REF";
        public const string REP_BUDGET = "REP_Budget";
        public const string REP_STATE = "REP_State";
        public const string REP_STATEDATE = "REP_StateDate";
        public const string REP_MATERIALGROUP = "REP_MaterialGroup";
        public const string REP_MATERIAL = "REP_Material";
        public const string REP_TIMEUSED = "REP_TimeUsed";
        public const string REP_WATERCONSUMPTION = "REP_WaterConsumption";
        public const string REP_SLUDGEAMOUNT = "REP_SludgeAmount";
        public const string REP_WARRANTY = "REP_Warranty";
        public const string REP_MEMO = "REP_Memo";
        public const string REP_SORTORDER = "REP_SortOrder";
        public const string REP_SYSDATA = "REP_SysData";
        public const string REP_DELETED = "REP_Deleted";
        public const string REP_TIMESTAMP = "REP_TimeStamp";

        /// <summary>
        /// Ready-made orderBy strings for LSREPS. Each is pasted verbatim after "order by" in the
        /// Entity SQL text, so MethodType sorts by method first and type second, and TypeMethod the
        /// other way round.
        /// </summary>
        public static class SortOrderBy
        {
            public const string Default = "REP_SortOrder";
            public const string MethodType = "REP_Method, REP_Type";
            public const string TypeMethod = "REP_Type, REP_Method";
        }

        /// <summary>
        /// Backing rows. Single-row constructors make a one-element array, while the array
        /// constructor may store any length or null. The column properties and indexers work on
        /// index 0 only, and Object and DataSet hand out the whole array.
        /// </summary>
        private LSREP[] m_object;

        /// <summary>
        /// Creates a brand-new row with a fresh Guid key and the given method, type and date.
        /// Passing null for date leaves REP_Date null. base(true) and ObjectState(true, 1) mark it
        /// as a new one-row object.
        /// </summary>
        public LsReport(string method = "New Report Method", string type = "UKN", DateTime? date = null)
            : base(true)
        {
            m_object = null;
            
            m_object = new LSREP[1];
            m_object[0] = new LSREP();
            m_object[0].REP_PK = System.Guid.NewGuid();
            m_object[0].REP_Method = method;
            m_object[0].REP_Type = type;
            m_object[0].REP_Date = date;
            
            // CreateEntityKey reads PrimaryKey, which returns REP_PK, so it has to run after the
            // key is assigned above or the EntityKey would carry Guid.Empty.
            CreateEntityKey();
            
            ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// Finds one LSREP by method and type, compared ordinally and ignoring case, and by exact
        /// date. An empty method or type and a null date each act as a wildcard. Tracked entries in
        /// the context are checked first, so a row that is added or edited but not yet saved wins
        /// over the store. Example: with method "Flush" and type and date null, the first tracked
        /// unchanged, added or modified row whose REP_Method is "flush" is returned without a store
        /// query.
        /// </summary>
        public static LSREP FindByMethodAndTypeAndDate(WCUSEREntities ent, string method, string type, DateTime? date)
        {
            // Keys of matching rows already marked Deleted in this context. They still exist in
            // the store until the context saves, so the store query below must leave them out.
            var deletedKeys = new System.Collections.Generic.List<Guid>();
            // Entries in all four tracked states are fetched and kept only when their runtime type
            // equals LSREP exactly. The first match in enumeration order decides the result.
            foreach (ObjectStateEntry r in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(LSREP))))
            {
                LSREP p = (LSREP)r.Entity;
                if((string.IsNullOrEmpty(method) || method.Equals(p.REP_Method, StringComparison.OrdinalIgnoreCase))
                    && (string.IsNullOrEmpty(type) || type.Equals(p.REP_Type, StringComparison.OrdinalIgnoreCase))
                    && ((!date.HasValue) || date == p.REP_Date)
                )
                {
                    // A live match ends the search at once. A deleted match only records its key,
                    // and the scan goes on to look for another candidate.
                    if (r.State != EntityState.Deleted)
                        return p;
                    deletedKeys.Add(p.REP_PK);
                }
            }
            // Store fallback with the same filter plus the exclusion of deleted keys. Here date ==
            // null is the same test as !date.HasValue in the loop. FirstOrDefault gives null when
            // no stored row qualifies.
            return ent.LSREP.FirstOrDefault(p => !deletedKeys.Contains(p.REP_PK) && ((string.IsNullOrEmpty(method) || method.Equals(p.REP_Method, StringComparison.OrdinalIgnoreCase))
                    && (string.IsNullOrEmpty(type) || type.Equals(p.REP_Type, StringComparison.OrdinalIgnoreCase))
                    && (date == null || date == p.REP_Date)) 
                );
        }

        /// <summary>
        /// Same two-stage lookup as FindByMethodAndTypeAndDate, but REP_LateralSection_REF must
        /// also equal lateral. That test has no wildcard, so a row whose reference is null never
        /// matches.
        /// </summary>
        public static LSREP FindByLateralAndMethodAndTypeAndDate(WCUSEREntities ent, Guid lateral, string method, string type, DateTime? date)
        {
            var deletedKeys = new System.Collections.Generic.List<Guid>();
            foreach (ObjectStateEntry r in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(LSREP))))
            {
                LSREP p = (LSREP)r.Entity;
                if((p.REP_LateralSection_REF == lateral)
                    && (string.IsNullOrEmpty(method) || method.Equals(p.REP_Method, StringComparison.OrdinalIgnoreCase))
                    && (string.IsNullOrEmpty(type) || type.Equals(p.REP_Type, StringComparison.OrdinalIgnoreCase))
                    && ((!date.HasValue) || date == p.REP_Date)
                )
                {
                    if (r.State != EntityState.Deleted)
                        return p;
                    deletedKeys.Add(p.REP_PK);
                }
            }
            return ent.LSREP.FirstOrDefault(p => !deletedKeys.Contains(p.REP_PK) && ((p.REP_LateralSection_REF == lateral)
                    && (string.IsNullOrEmpty(method) || method.Equals(p.REP_Method, StringComparison.OrdinalIgnoreCase))
                    && (string.IsNullOrEmpty(type) || type.Equals(p.REP_Type, StringComparison.OrdinalIgnoreCase))
                    && (date == null || date == p.REP_Date))
                );
        }

        /// <summary>
        /// Same two-stage lookup again, with REP_TechAsst_REF required to equal techasset. A null
        /// reference on the row never matches, while method, type and date keep their wildcard
        /// rules.
        /// </summary>
        public static LSREP FindByTechAssetAndMethodAndTypeAndDate(WCUSEREntities ent, Guid techasset, string method, string type, DateTime? date)
        {
            var deletedKeys = new System.Collections.Generic.List<Guid>();
            foreach (ObjectStateEntry r in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(LSREP))))
            {
                LSREP p = (LSREP)r.Entity;
                if((p.REP_TechAsst_REF == techasset)
                    && (string.IsNullOrEmpty(method) || method.Equals(p.REP_Method, StringComparison.OrdinalIgnoreCase))
                    && (string.IsNullOrEmpty(type) || type.Equals(p.REP_Type, StringComparison.OrdinalIgnoreCase))
                    && ((!date.HasValue) || date == p.REP_Date)
                )
                {
                    if (r.State != EntityState.Deleted)
                        return p;
                    deletedKeys.Add(p.REP_PK);
                }
            }
            return ent.LSREP.FirstOrDefault(p => !deletedKeys.Contains(p.REP_PK) && ((p.REP_TechAsst_REF == techasset)
                    && (string.IsNullOrEmpty(method) || method.Equals(p.REP_Method, StringComparison.OrdinalIgnoreCase))
                    && (string.IsNullOrEmpty(type) || type.Equals(p.REP_Type, StringComparison.OrdinalIgnoreCase))
                    && (date == null || date == p.REP_Date))
                );
        }

        /// <summary>
        /// Same two-stage lookup keyed on REP_Job_REF, which must equal job. Rows deleted in the
        /// context are skipped both in the scan and in the store query.
        /// </summary>
        public static LSREP FindByJobAndMethodAndTypeAndDate(WCUSEREntities ent, Guid job, string method, string type, DateTime? date)
        {
            var deletedKeys = new System.Collections.Generic.List<Guid>();
            foreach (ObjectStateEntry r in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(LSREP))))
            {
                LSREP p = (LSREP)r.Entity;
                if((p.REP_Job_REF == job)
                    && (string.IsNullOrEmpty(method) || method.Equals(p.REP_Method, StringComparison.OrdinalIgnoreCase))
                    && (string.IsNullOrEmpty(type) || type.Equals(p.REP_Type, StringComparison.OrdinalIgnoreCase))
                    && ((!date.HasValue) || date == p.REP_Date)
                )
                {
                    if (r.State != EntityState.Deleted)
                        return p;
                    deletedKeys.Add(p.REP_PK);
                }
            }
            return ent.LSREP.FirstOrDefault(p => !deletedKeys.Contains(p.REP_PK) && ((p.REP_Job_REF == job)
                    && (string.IsNullOrEmpty(method) || method.Equals(p.REP_Method, StringComparison.OrdinalIgnoreCase))
                    && (string.IsNullOrEmpty(type) || type.Equals(p.REP_Type, StringComparison.OrdinalIgnoreCase))
                    && (date == null || date == p.REP_Date))
                );
        }

        /// <summary>
        /// Forwards every argument unchanged to DeleteUndo and adds null as its final argument; the
        /// returned ObjectState comes straight from that call.
        /// </summary>
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
        {
            return DeleteUndo(ent, obj, undoPoint, user, workstation, options, null);
        }

        /// <summary>
        /// Empty row with no key and no EntityKey, unlike the parameterized constructor above.
        /// REP_PK stays Guid.Empty until PrimaryKey is assigned, and that setter then builds the
        /// key.
        /// </summary>
        public LsReport() : base(true)
        {
            m_object = null;

            m_object = new LSREP[1];
            m_object[0] = new LSREP();

            ObjectState = new ObjectState(true, 1);
        }


        /// <summary>
        /// Wraps an existing row and, unlike the new-row constructors, passes false to the base.
        /// </summary>
        public LsReport(LSREP obj)
            : base(false)
        {
            m_object = null;
            
            m_object = new LSREP[1];
            m_object[0] = obj;

            // A null row still leaves a one-slot array, so Data returns null, while ObjectState
            // records zero rows.
            if (obj == null)
                ObjectState = new ObjectState(true, 0);
            else 
            {
                // The key is built only when the row has none, so a row that already carries an
                // EntityKey keeps it unchanged.
                if (EntityKey == null)
                    CreateEntityKey();
                ObjectState = new ObjectState(true, 1);
            }
        }


        /// <summary>
        /// Stores the given array as it is and counts its length into ObjectState. With a
        /// zero-length array the count is 0, and Data catches the index error and returns null.
        /// </summary>
        public LsReport(LSREP[] obj)
            : base(false)
        {
            
            m_object = null;
            
            m_object = obj;

            if (obj == null)
                ObjectState = new ObjectState(true, 0);
            else
                ObjectState = new ObjectState(true, obj.Length);
        }

        /// <summary>
        /// Carries an error instead of data. The single slot is null, so Data returns null and
        /// Found is false, and ObjectState is built from the exception.
        /// </summary>
        public LsReport(Exception err)
            : base(false)
        {
            
            m_object = null;
            
            m_object = new LSREP[1];
            m_object[0] = null;
                
            ObjectState = new ObjectState(err);
        }

        /// <summary>
        /// Always the entity type name "LSREP", never "LsReport", and the setter ignores writes.
        /// NameGuid and ToString both rely on this value.
        /// </summary>
        [DataMember()]
        public override string Name
        {
            get
            {
                return typeof(LSREP).Name;
            }
            set
            {
            }
        }

        /// <summary>
        /// Uses reflection to find a field of WCUSERGuid named like Name, then parses the text of
        /// its value as a Guid. When there is no such field, the result is null; writes are
        /// ignored.
        /// </summary>
        [DataMember()]
        public override Guid? NameGuid
        {
            get
            {
                FieldInfo fi = typeof(WCUSERGuid).GetField(Name);
                if (fi != null)
                    return new Guid(fi.GetValue(typeof(WCUSERGuid)).ToString());
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// Reads and writes the key on row 0. When the array or the slot is null or empty, the
        /// exception is swallowed: the getter falls back to the base key and the setter drops the
        /// value.
        /// </summary>
        [DataMember()]
        [System.ComponentModel.Browsable(false)]
        public override EntityKey EntityKey
        {
            get
            {
                try
                {
                    return m_object[0].EntityKey;
                }
                catch
                {
                }
                return base.EntityKey;
            }
            set
            {
                try
                {
                    m_object[0].EntityKey = value;
                }
                catch
                {
                }
            }
        }

        
        /// <summary>
        /// Reports the tracking state of row 0, falling back to the base value when there is no
        /// row; writes are ignored.
        /// </summary>
        [ReadOnly(true)]
        [System.ComponentModel.Browsable(false)]
        [DataMember()]
        public override EntityState EntityState
        {
            get
            {
                try
                {
                    return m_object[0].EntityState;
                }
                catch
                {
                }
                return base.EntityState;
            }
            set
            {
            }
        }

        /// <summary>
        /// Hands out the whole backing array rather than row 0; the setter does nothing.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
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
        /// The current row, which is row 0. A null or empty backing array reads as null and makes
        /// writes a no-op instead of throwing.
        /// </summary>
        [DataMember()]
        public LSREP Data
        {
            get
            {
                try
                {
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
                    if (m_object != null)
                        m_object[0] = value;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Replaces the whole array directly. Unlike the constructors, this leaves ObjectState and
        /// EntityKey as they were.
        /// </summary>
        [DataMember()]
        public LSREP[] DataSet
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


        #region Properties and Fields
        /// <summary>
        /// Reads as Guid.Empty when there is no row. Setting it rebuilds the EntityKey through
        /// CreateEntityKey, which reads this getter back. If there is no row, the assignment
        /// throws, the catch swallows it and no key is rebuilt.
        /// </summary>
        [DataMember()]
        public override Guid PrimaryKey
        {
            get
            {
                try
                {
                    return m_object[0].REP_PK;
                }
                catch
                {
                }
                return Guid.Empty;
            }
            set
            {
                try
                {
                    m_object[0].REP_PK = value;
                    CreateEntityKey();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// A null REP_SortOrder makes .Value throw, and the catch turns that into 0, so a null sort
        /// order and a missing row both read as 0. The setter has no guard and needs row 0 to
        /// exist.
        /// </summary>
        [DataMember()]
        public override int SortOrder
        {
            get
            {
                try
                {
                    return m_object[0].REP_SortOrder.Value;
                }
                catch(Exception)
                {
                }
                return 0;
            }
            set
            {
                m_object[0].REP_SortOrder = value;
            }
        }

        /// <summary>
        /// Null stays null: .Value on an empty value throws and the catch returns null, just as
        /// when there is no row. The setter needs row 0 to exist.
        /// </summary>
        [DataMember()]
        public override decimal? SysData
        {
            get
            {
                try
                {
                    decimal? val = m_object[0].REP_SysData;
                    return val.Value;
                }
                catch(Exception)
                {
                }
                return null;
            }
            set
            {
                m_object[0].REP_SysData = value;
            }
        }

        /// <summary>
        /// The Get methods further down treat any resolved object whose Deleted has a value as
        /// missing. Here the value comes from REP_Deleted, and it is null when there is no row.
        /// </summary>
        [DataMember()]
        public override DateTime? Deleted
        {
            get
            {
                try
                {
                    return m_object[0].REP_Deleted;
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
                    m_object[0].REP_Deleted = value;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// True only when a row is present and Insertable is false. Writes go to the base value,
        /// which this getter does not read.
        /// </summary>
        [DataMember()]
        public override bool Found
        {
            get
            {
                return this.Data != null && !this.Insertable;
            }
            set
            {
                base.Found = value;
            }
        }

        /// <summary>
        /// Null when there is no row, and writes to a missing row are dropped rather than thrown.
        /// </summary>
        [DataMember()]
        public override DateTime? TimeStamp
        {
            get
            {
                try
                {
                    return m_object[0].REP_TimeStamp;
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
                    m_object[0].REP_TimeStamp = value;
                }
                catch
                {
                }
            }
        }

        #endregion

        #region Field Access

        /// <summary>
        /// Positional access to the 28 columns, numbered from 1 in the order of the constants at
        /// the top. Field 0 or anything above 28 throws. For example, this[8] reads REP_Method and
        /// this[25] reads REP_SortOrder.
        /// </summary>
        public override object this[int fieldNo]
        {
            get
            {
                switch (fieldNo)
                {
                    case 1: return m_object[0].REP_PK;
                    case 2: return m_object[0].REP_TechAsst_REF;
                    case 3: return m_object[0].REP_LateralSection_REF;
                    case 4: return m_object[0].REP_Job_REF;
                    case 5: return m_object[0].REP_Key;
                    case 6: return m_object[0].REP_Type;
                    case 7: return m_object[0].REP_MethodGroup;
                    case 8: return m_object[0].REP_Method;
                    case 9: return m_object[0].REP_MethodCode;
                    case 10: return m_object[0].REP_System;
                    case 11: return m_object[0].REP_Date;
                    case 12: return m_object[0].REP_Time;
                    case 13: return m_object[0].REP_Operator_REF;
                    case 14: return m_object[0].REP_Equipment_REF;
                    case 15: return m_object[0].REP_Budget;
                    case 16: return m_object[0].REP_State;
                    case 17: return m_object[0].REP_StateDate;
                    case 18: return m_object[0].REP_MaterialGroup;
                    case 19: return m_object[0].REP_Material;
                    case 20: return m_object[0].REP_TimeUsed;
                    case 21: return m_object[0].REP_WaterConsumption;
                    case 22: return m_object[0].REP_SludgeAmount;
                    case 23: return m_object[0].REP_Warranty;
                    case 24: return m_object[0].REP_Memo;
                    case 25: return m_object[0].REP_SortOrder;
                    case 26: return m_object[0].REP_SysData;
                    case 27: return m_object[0].REP_Deleted;
                    case 28: return m_object[0].REP_TimeStamp;
                default:
                    throw new Exception("Invalid Object Field No: " + fieldNo.ToString() + " in field Access");
                }
            }
            // Values are unboxed straight to the column type, so a boxed value of another type
            // throws InvalidCastException; for example, an int for a decimal? column fails. A null
            // for field 1 fails too, because Guid cannot hold null. String columns go through
            // CoreLib.ToString with a per-column number (100, 10, 50 or 2000) instead of a cast.
            set
            {
                try
                {
                    switch (fieldNo)
                    {
                        case 1: m_object[0].REP_PK = (Guid)value;
                break;
                case 2: m_object[0].REP_TechAsst_REF = (Guid?)value;
                break;
                case 3: m_object[0].REP_LateralSection_REF = (Guid?)value;
                break;
                case 4: m_object[0].REP_Job_REF = (Guid?)value;
                break;
                case 5: m_object[0].REP_Key = ValvaRiaBusiness.CoreLib.ToString(value, 100);
                break;
                case 6: m_object[0].REP_Type = ValvaRiaBusiness.CoreLib.ToString(value, 10);
                break;
                case 7: m_object[0].REP_MethodGroup = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                break;
                case 8: m_object[0].REP_Method = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                break;
                case 9: m_object[0].REP_MethodCode = ValvaRiaBusiness.CoreLib.ToString(value, 10);
                break;
                case 10: m_object[0].REP_System = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                break;
                case 11: m_object[0].REP_Date = (DateTime?)value;
                break;
                case 12: m_object[0].REP_Time = (DateTime?)value;
                break;
                case 13: m_object[0].REP_Operator_REF = (Guid?)value;
                break;
                case 14: m_object[0].REP_Equipment_REF = (Guid?)value;
                break;
                case 15: m_object[0].REP_Budget = (decimal?)value;
                break;
                case 16: m_object[0].REP_State = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                break;
                case 17: m_object[0].REP_StateDate = (DateTime?)value;
                break;
                case 18: m_object[0].REP_MaterialGroup = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                break;
                case 19: m_object[0].REP_Material = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                break;
                case 20: m_object[0].REP_TimeUsed = (decimal?)value;
                break;
                case 21: m_object[0].REP_WaterConsumption = (decimal?)value;
                break;
                case 22: m_object[0].REP_SludgeAmount = (decimal?)value;
                break;
                case 23: m_object[0].REP_Warranty = (decimal?)value;
                break;
                case 24: m_object[0].REP_Memo = ValvaRiaBusiness.CoreLib.ToString(value, 2000);
                break;
                case 25: m_object[0].REP_SortOrder = (int?)value;
                break;
                case 26: m_object[0].REP_SysData = (decimal?)value;
                break;
                case 27: m_object[0].REP_Deleted = (DateTime?)value;
                break;
                case 28: m_object[0].REP_TimeStamp = (DateTime?)value;
                break;
                default:
                    throw new Exception("Invalid Object Field No: " + fieldNo.ToString() + " in field Access");
                    }
                }
                catch(Exception e)
                {
                    throw e;
                }
            }
        }
        
        /// <summary>
        /// The name is upper-cased before matching, so "rep_method" and "REP_Method" select the
        /// same column. A null name throws from ToUpper, and an unknown name falls out of the
        /// switch and throws.
        /// </summary>
        public override object this[string fieldName]
        {
            get
            {
                switch (fieldName.ToUpper())
                {
                    case "REP_PK": return m_object[0].REP_PK;
                case "REP_TECHASST_REF": return m_object[0].REP_TechAsst_REF;
                case "REP_LATERALSECTION_REF": return m_object[0].REP_LateralSection_REF;
                case "REP_JOB_REF": return m_object[0].REP_Job_REF;
                case "REP_KEY": return m_object[0].REP_Key;
                case "REP_TYPE": return m_object[0].REP_Type;
                case "REP_METHODGROUP": return m_object[0].REP_MethodGroup;
                case "REP_METHOD": return m_object[0].REP_Method;
                case "REP_METHODCODE": return m_object[0].REP_MethodCode;
                case "REP_SYSTEM": return m_object[0].REP_System;
                case "REP_DATE": return m_object[0].REP_Date;
                case "REP_TIME": return m_object[0].REP_Time;
                case "REP_OPERATOR_REF": return m_object[0].REP_Operator_REF;
                case "REP_EQUIPMENT_REF": return m_object[0].REP_Equipment_REF;
                case "REP_BUDGET": return m_object[0].REP_Budget;
                case "REP_STATE": return m_object[0].REP_State;
                case "REP_STATEDATE": return m_object[0].REP_StateDate;
                case "REP_MATERIALGROUP": return m_object[0].REP_MaterialGroup;
                case "REP_MATERIAL": return m_object[0].REP_Material;
                case "REP_TIMEUSED": return m_object[0].REP_TimeUsed;
                case "REP_WATERCONSUMPTION": return m_object[0].REP_WaterConsumption;
                case "REP_SLUDGEAMOUNT": return m_object[0].REP_SludgeAmount;
                case "REP_WARRANTY": return m_object[0].REP_Warranty;
                case "REP_MEMO": return m_object[0].REP_Memo;
                case "REP_SORTORDER": return m_object[0].REP_SortOrder;
                case "REP_SYSDATA": return m_object[0].REP_SysData;
                case "REP_DELETED": return m_object[0].REP_Deleted;
                case "REP_TIMESTAMP": return m_object[0].REP_TimeStamp;
                }
                throw new Exception("Invalid Table Object Field <" + fieldName + "> in field Access");
            }
            // Uses the same casts and the same CoreLib.ToString numbers as the numeric setter,
            // chosen by upper-cased name instead of position.
            set
            {
                try
                {
                    switch (fieldName.ToUpper())
                    {
                        case "REP_PK": m_object[0].REP_PK = (Guid)value;
                break;
                case "REP_TECHASST_REF": m_object[0].REP_TechAsst_REF = (Guid?)value;
                break;
                case "REP_LATERALSECTION_REF": m_object[0].REP_LateralSection_REF = (Guid?)value;
                break;
                case "REP_JOB_REF": m_object[0].REP_Job_REF = (Guid?)value;
                break;
                case "REP_KEY": m_object[0].REP_Key = ValvaRiaBusiness.CoreLib.ToString(value, 100);
                break;
                case "REP_TYPE": m_object[0].REP_Type = ValvaRiaBusiness.CoreLib.ToString(value, 10);
                break;
                case "REP_METHODGROUP": m_object[0].REP_MethodGroup = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                break;
                case "REP_METHOD": m_object[0].REP_Method = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                break;
                case "REP_METHODCODE": m_object[0].REP_MethodCode = ValvaRiaBusiness.CoreLib.ToString(value, 10);
                break;
                case "REP_SYSTEM": m_object[0].REP_System = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                break;
                case "REP_DATE": m_object[0].REP_Date = (DateTime?)value;
                break;
                case "REP_TIME": m_object[0].REP_Time = (DateTime?)value;
                break;
                case "REP_OPERATOR_REF": m_object[0].REP_Operator_REF = (Guid?)value;
                break;
                case "REP_EQUIPMENT_REF": m_object[0].REP_Equipment_REF = (Guid?)value;
                break;
                case "REP_BUDGET": m_object[0].REP_Budget = (decimal?)value;
                break;
                case "REP_STATE": m_object[0].REP_State = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                break;
                case "REP_STATEDATE": m_object[0].REP_StateDate = (DateTime?)value;
                break;
                case "REP_MATERIALGROUP": m_object[0].REP_MaterialGroup = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                break;
                case "REP_MATERIAL": m_object[0].REP_Material = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                break;
                case "REP_TIMEUSED": m_object[0].REP_TimeUsed = (decimal?)value;
                break;
                case "REP_WATERCONSUMPTION": m_object[0].REP_WaterConsumption = (decimal?)value;
                break;
                case "REP_SLUDGEAMOUNT": m_object[0].REP_SludgeAmount = (decimal?)value;
                break;
                case "REP_WARRANTY": m_object[0].REP_Warranty = (decimal?)value;
                break;
                case "REP_MEMO": m_object[0].REP_Memo = ValvaRiaBusiness.CoreLib.ToString(value, 2000);
                break;
                case "REP_SORTORDER": m_object[0].REP_SortOrder = (int?)value;
                break;
                case "REP_SYSDATA": m_object[0].REP_SysData = (decimal?)value;
                break;
                case "REP_DELETED": m_object[0].REP_Deleted = (DateTime?)value;
                break;
                case "REP_TIMESTAMP": m_object[0].REP_TimeStamp = (DateTime?)value;
                break;
                default:
                    throw new Exception("Invalid Table Object Field <" + fieldName + "> in field Access");
                    }
                }
                catch(Exception e)
                {
                    throw e;
                }
            }
        }
        #endregion

        #region Static Query Methods
        
        /// <summary>
        /// Builds an Entity SQL text from criteria and orderBy, runs it with the base MergeOption
        /// and pages the result with Skip and Take. criteria is inserted as text after "where", and
        /// orderBy after "order by".
        /// </summary>
        public static LSREP[] LSREPS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            // Paging without an order would give page boundaries with no defined order, so
            // REP_SortOrder is used whenever skip or take is positive and no orderBy is given.
            if (string.IsNullOrEmpty(orderBy) && ((skip > 0) || (take > 0)))
                orderBy = "REP_SortOrder";
            string s = ""; 
            // A negative take selects the other text form. If skip equals take, both become 0;
            // otherwise take is made positive, so skip 0 with take -10 ends up taking 10 rows.
            if (take < 0)
            {
                if (skip == take)
                    skip = take = 0;
                else
                    take *= -1;
                s += "top () ";
                if (!string.IsNullOrEmpty(criteria))
                    s += "where " + criteria + " ";
            }
            else
            {
                s += "select ";
                if (!string.IsNullOrEmpty(criteria))
                    s += " where " + criteria + " ";
                s += " ";
            }
            if (!string.IsNullOrEmpty(orderBy))
                s += "order by " + orderBy;
            
            ObjectQuery<LSREP> r = new ObjectQuery<LSREP>(s, ent, BaseObjects.MergeOption);
            
            // A positive take gives Skip then Take, so skip 20 and take 10 returns the 21st to
            // 30th rows in order. With take 0 and a positive skip, rows are only skipped; in every
            // other case all rows come back.
            if (skip >= 0 && take > 0)
                return r.Skip(skip).Take(take).ToArray();
            else if (skip > 0)
                return r.Skip(skip).ToArray();
            else
                return r.ToArray();
        }

        /// <summary>
        /// TryGetObjectByKey looks in the context first and then in the store, and returns false
        /// instead of throwing when no row has the key. In that case the result is null.
        /// </summary>
        public static LSREP FindByPK(WCUSEREntities ent, System.Guid pk)
        {
            object r = null;
            if (ent.TryGetObjectByKey(new EntityKey("WCUSEREntities.LSREP", "REP_PK", pk), out r))
                return (LSREP)r;

            return null;
        }

        /// <summary>
        /// Gives the highest sort order for use with new rows. When a no-tracking query finds no
        /// rows, the store count is returned instead.
        /// </summary>
        public static int MaxSortOrder(WCUSEREntities ent)
        {
            // Otherwise the largest REP_SortOrder wins, and all-null sort orders give 0 through
            // GetValueOrDefault; for example, values 3, null and 7 yield 7.
            if (new ObjectQuery<LSREP>(System.String.Concat("LSREP"), ent, MergeOption.NoTracking).Top(String.Concat(500)).Count() == 0)
            {
                return ent.LSREP.Count();
            }
            else
                return ent.LSREP.Select(p => p.REP_SortOrder).Max().GetValueOrDefault();
        }

        /// <summary>
        /// Counts REP_PK values matching criteria through an Entity SQL text and reads the single
        /// result. The no-tracking query goes to the store only, so rows added in the context but
        /// not yet saved are not counted.
        /// </summary>
        public static int Count(WCUSEREntities ent, string criteria)
        {
            string st = " select count(REP_PK) as num from LSREP";
            if (!string.IsNullOrEmpty(criteria))
                st += " where " + criteria + " ";
            st += " ";
            ObjectQuery<int> r = new ObjectQuery<int>(st, ent, MergeOption.NoTracking);
            return r.ToArray()[0];
        }
        #endregion

        /// <summary>
        /// Same as new LsReport(obj), including that constructor's handling of a null row and of a
        /// missing EntityKey.
        /// </summary>
        public static LsReport Cast(LSREP obj)
        {
            return new LsReport(obj);
        }

        # region Utility Override Methods

        /// <summary>
        /// Gives Name, so every instance prints as the same entity type name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Hides object.GetType with a non-virtual method, so it only answers LsReport when called
        /// through an LsReport-typed reference.
        /// </summary>
        public Type GetType()
        {
            return typeof(LsReport);
        }

        /// <summary>
        /// Reflects over LSREP's public properties and keeps those whose names start with "REP_".
        /// That keeps the column properties and leaves out others such as EntityKey. Reflection
        /// does not promise an order, so the result need not follow the indexer numbering.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override PropertyInfo[] GetFieldProperties()
        {
            return typeof(LSREP).GetProperties().Where(r => r.Name.StartsWith("REP_")).ToArray();
        }

        /// <summary>
        /// Builds a key naming the WCUSEREntities container, the LSREP set and the REP_PK member,
        /// with the value taken from PrimaryKey. The key is stored through the EntityKey setter on
        /// row 0, so it is silently dropped when there is no row.
        /// </summary>
        private void CreateEntityKey()
        {
            EntityKey key = new EntityKey();
            key.EntityContainerName = typeof(WCUSEREntities).Name.ToString();
            key.EntitySetName = typeof(LSREP).Name;
            key.EntityKeyValues = new System.Data.Entity.Core.EntityKeyMember[] { new EntityKeyMember("REP_PK", PrimaryKey) };
            EntityKey = key;
        }

        // Business Methods
        
        internal override int MaxSortOrder(System.Data.Entity.Core.Objects.ObjectContext ent)
        {
            // Lets the base class ask for the highest sort order through a general ObjectContext;
            // the cast requires that context to be a WCUSEREntities.
            return MaxSortOrder((WCUSEREntities)ent);
        }

        /// <summary>
        /// Thin wrapper over the base L_PARTICIPANTS, passing criteria, order and paging through
        /// unchanged.
        /// </summary>
        public PARTICIPANT[] PARTICIPANTS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            return L_PARTICIPANTS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Thin wrapper over the base L_AddParticipantAs; asType defaults to "UKN", the same
        /// default type as the new-report constructor.
        /// </summary>
        public LsPX AddParticipantAs(Participant participant, string asType="UKN")
        {
            return L_AddParticipantAs(participant, asType);
        }
        
        /// <summary>
        /// Forwards to the base implementation with the same criteria, order and paging values.
        /// </summary>
        public override DOCU[] DOCUMENTS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            return base.DOCUMENTS(criteria, orderBy, skip, take);
        }

        public override DocuX AddDocument(Docu obj, bool exclusive)
        {
            return base.AddDocument(obj, exclusive);
        }
        
        /// <summary>
        /// Stores the asset's primary key in REP_TechAsst_REF, or clears it when the asset fails
        /// BaseObjects.IsValid. Nothing changes when this report itself fails that test. The other
        /// Set methods follow the same rule for their own columns.
        /// </summary>
        public void SetTechAsset(TechAsset obj)
        {
            if (BaseObjects.IsValid(this))
            {
                if (BaseObjects.IsValid(obj))
                    this.Data.REP_TechAsst_REF = obj.PrimaryKey;
                else
                    this.Data.REP_TechAsst_REF = null;
            }
        }

        /// <summary>
        /// Resolves REP_TechAsst_REF through OnFindCallBack, passing the wanted type and the key.
        /// It returns null when no callback is set, when this report is not valid, when the
        /// reference is empty, or when the resolved object has a Deleted value. The other Get
        /// methods work the same way for their types.
        /// </summary>
        public TechAsset GetTechAsset()
        {
            if (OnFindCallBack != null && BaseObjects.IsValid(this))
            {
                if(this.Data.REP_TechAsst_REF.HasValue)
                {
                    BaseObjects obj = OnFindCallBack(typeof(TechAsset), this.Data.REP_TechAsst_REF.Value);
                    if (!obj.Deleted.HasValue)
                        return (TechAsset)obj;
                }
            }
            return null;
        }        

        /// <summary>
        /// Same rule as SetTechAsset, applied to REP_Job_REF.
        /// </summary>
        public void SetJob(Job obj)
        {
            if (BaseObjects.IsValid(this))
            {
                if (BaseObjects.IsValid(obj))
                    this.Data.REP_Job_REF = obj.PrimaryKey;
                else
                    this.Data.REP_Job_REF = null;
            }
        }

        /// <summary>
        /// Same lookup as GetTechAsset, resolving REP_Job_REF as a Job.
        /// </summary>
        public Job GetJob()
        {
            if (OnFindCallBack != null && BaseObjects.IsValid(this))
            {
                if(this.Data.REP_Job_REF.HasValue)
                {
                    BaseObjects obj = OnFindCallBack(typeof(Job), this.Data.REP_Job_REF.Value);
                    if (!obj.Deleted.HasValue)
                        return (Job)obj;
                }
            }
            return null;
        }        

        /// <summary>
        /// Same rule as SetTechAsset, applied to REP_LateralSection_REF.
        /// </summary>
        public void SetLateralSection(LateralSection obj)
        {
            if (BaseObjects.IsValid(this))
            {
                if (BaseObjects.IsValid(obj))
                    this.Data.REP_LateralSection_REF = obj.PrimaryKey;
                else
                    this.Data.REP_LateralSection_REF = null;
            }
        }

        /// <summary>
        /// Same lookup as GetTechAsset, resolving REP_LateralSection_REF as a LateralSection.
        /// </summary>
        public LateralSection GetLateralSection()
        {
            if (OnFindCallBack != null && BaseObjects.IsValid(this))
            {
                if(this.Data.REP_LateralSection_REF.HasValue)
                {
                    BaseObjects obj = OnFindCallBack(typeof(LateralSection), this.Data.REP_LateralSection_REF.Value);
                    if (!obj.Deleted.HasValue)
                        return (LateralSection)obj;
                }
            }
            return null;
        }        

        /// <summary>
        /// Same rule as SetTechAsset, applied to REP_Operator_REF.
        /// </summary>
        public void SetOperator(_Operator obj)
        {
            if (BaseObjects.IsValid(this))
            {
                if (BaseObjects.IsValid(obj))
                    this.Data.REP_Operator_REF = obj.PrimaryKey;
                else
                    this.Data.REP_Operator_REF = null;
            }
        }

        /// <summary>
        /// Same lookup as GetTechAsset, resolving REP_Operator_REF as an _Operator.
        /// </summary>
        public _Operator GetOperator()
        {
            if (OnFindCallBack != null && BaseObjects.IsValid(this))
            {
                if(this.Data.REP_Operator_REF.HasValue)
                {
                    BaseObjects obj = OnFindCallBack(typeof(_Operator), this.Data.REP_Operator_REF.Value);
                    if (!obj.Deleted.HasValue)
                        return (_Operator)obj;
                }
            }
            return null;
        }        

        /// <summary>
        /// Same rule as SetTechAsset, applied to REP_Equipment_REF.
        /// </summary>
        public void SetEqupment(Equipment obj)
        {
            if (BaseObjects.IsValid(this))
            {
                if (BaseObjects.IsValid(obj))
                    this.Data.REP_Equipment_REF = obj.PrimaryKey;
                else
                    this.Data.REP_Equipment_REF = null;
            }
        }

        /// <summary>
        /// Same lookup as GetTechAsset, resolving REP_Equipment_REF as an Equipment.
        /// </summary>
        public Equipment GetEquipment()
        {
            if (OnFindCallBack != null && BaseObjects.IsValid(this))
            {
                if(this.Data.REP_Equipment_REF.HasValue)
                {
                    BaseObjects obj = OnFindCallBack(typeof(Equipment), this.Data.REP_Equipment_REF.Value);
                    if (!obj.Deleted.HasValue)
                        return (Equipment)obj;
                }
            }
            return null;
        }        
        
        # endregion
    }
}
