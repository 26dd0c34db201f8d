/*
 * Wraps rows of the LSOBSMM entity (media files attached to an observation) behind the BaseObjects
 * contract, so generic code can read and write columns by property, field number or column name.
 * The rows are held in one array, and nearly every member works only on the row at index 0. Most
 * accessors catch exceptions from a missing array or row and return a default instead. Static
 * helpers look rows up through the tracked ObjectStateManager entries, by entity key, or with
 * Entity SQL built from caller-supplied criteria and ordering. Constructors set ObjectState to the
 * number of rows held, and CreateEntityKey needs OMM_PK set first because it reads PrimaryKey.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Entity.Core.Objects;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using System.ComponentModel;
using System.Reflection;
using static TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES;

using System.Data.Entity;
using System.Data.Entity.Core;
namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Business wrapper for one or more LSOBSMM rows, serialized as a data contract; Name is the
    /// default property shown by designers.
    /// </summary>
    [Serializable()]
    [DefaultProperty("Name")]
    [System.Runtime.Serialization.DataContractAttribute()]
    public sealed class LsObsMM : BaseObjects
    {
        /// <summary>
        /// Object name used for this wrapper, which differs from the Name property: that one
        /// returns the entity type name.
        /// </summary>
        public const string OBJECT_NAME = "LsObsMM";
        public const string TABLE_NAME = "LSOBSMM";


        #region Column Names

        /// <summary>
        /// Column-name constants, used as switch labels by the string indexer and as column
        /// references in SortOrderBy and the key-building code.
        /// </summary>
        public const string OMM_PK = "OMM_PK";
        public const string OMM_OBSERVATION_FK = "OMM_Observation_FK";
        public const string OMM_TYPE = "OMM_Type";
        public const string OMM_KEY = "OMM_Key";
        public const string OMM_FILENO = "OMM_FileNo";
        public const string OMM_HOSTDIR_REF = "OMM_HostDir_REF";
        public const string OMM_FILEPATH = "OMM_FilePath";
        public const string OMM_FILENAME = "OMM_FileName";
        public const string OMM_FILETYPE = "OMM_FileType";
        public const string OMM_TARGETDISK = "OMM_TargetDisk";
        public const string OMM_TARGETNAME = "OMM_TargetName";
        public const string OMM_SORTORDER = "OMM_SortOrder";
        public const string OMM_SYSDATA = "OMM_SysData";
        public const string OMM_DELETED = "OMM_Deleted";
        public const string OMM_TIMESTAMP = "OMM_TimeStamp";
        /// <summary>The time stamp under the name older records give it (the change time).</summary>
        public const string OMM_CHANGEWHEN = "OMM_ChangeWhen";
        /// <summary>Qualified entity set of the lateral observation media (container.set), as entity keys name it.</summary>
        private const string LSOBSMM_TABLE = "WCUSEREntities." + TABLE_NAME;
        #endregion

        /// <summary>
        /// Backing rows; index 0 is the current row for all single-row members, while DataSet and
        /// Object expose the whole array. It can be null or hold a null slot (error constructor),
        /// which is why most getters are wrapped in try/catch.
        /// </summary>
        private LSOBSMM[] m_object;

        /// <summary>
        /// Creates a new row with a fresh Guid primary key and the given file name and type, then
        /// builds its entity key; the key must come after OMM_PK is set because CreateEntityKey
        /// reads PrimaryKey.
        /// </summary>
        public LsObsMM(string fileName = "New Multi Media File", string type="UKN"  )
            : base(true)
        {
            m_object = null;
            m_object = new LSOBSMM[1];
            m_object[0] = new LSOBSMM();
            m_object[0].OMM_PK = Guid.NewGuid();
            m_object[0].OMM_FileName = fileName;
            m_object[0].OMM_Type = type;

            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }

        #region Single row find methods
        /// <summary>
        /// Returns the first row whose OMM_FileName matches ignoring case, looking first at entries
        /// the context already tracks so that rows added but not yet saved are found. A matching
        /// entry in the Deleted state yields null rather than falling through to the database,
        /// where that row still exists. Null or empty names return null without any lookup.
        /// </summary>
        public static LSOBSMM FindByFileName(WCUSEREntities ent, string fileName)
        {
            if (string.IsNullOrEmpty(fileName)) return null;
            /*
             * WORK OVER LOCAL SET . CHECK UPDATES TOO
             */
            IEnumerable<ObjectStateEntry> objs = ent.ObjectStateManager.GetObjectStateEntries(EntityState.Modified | EntityState.Added | EntityState.Unchanged | EntityState.Deleted);
            // Only entries whose entity is exactly LSOBSMM are inspected; the first match in the
            // state manager's order wins.
            foreach (ObjectStateEntry s in objs.Where(r => r.Entity.GetType().Equals(typeof(LSOBSMM))))
            {
                LSOBSMM f = (LSOBSMM)s.Entity;
                if (fileName.Equals(f.OMM_FileName, StringComparison.OrdinalIgnoreCase))
                {
                    if (s.State == EntityState.Deleted) return null;
                    return f;
                }
            }
            // No tracked match: fall back to querying the store.
            return ent.LSOBSMM.FirstOrDefault(x => x.OMM_FileName.Equals(fileName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Same local-then-store lookup as FindByFileName, but the row must also belong to the
        /// given observation; a file name repeated under another observation is not matched.
        /// </summary>
        public static LSOBSMM FindByObservationAndFileName(WCUSEREntities ent, Guid observation, string fileName)
        {
            if (string.IsNullOrEmpty(fileName)) return null;
            /*
             * WORK OVER LOCAL SET . CHECK UPDATES TOO
             */
            IEnumerable<ObjectStateEntry> objs = ent.ObjectStateManager.GetObjectStateEntries(EntityState.Modified | EntityState.Added | EntityState.Unchanged | EntityState.Deleted);
            foreach (ObjectStateEntry s in objs.Where(r => r.Entity.GetType().Equals(typeof(LSOBSMM))))
            {
                LSOBSMM f = (LSOBSMM)s.Entity;
                if (f.OMM_Observation_FK==observation && fileName.Equals(f.OMM_FileName, StringComparison.OrdinalIgnoreCase))
                {
                    if (s.State == EntityState.Deleted) return null;
                    return f;
                }
            }
            return ent.LSOBSMM.FirstOrDefault(x => x.OMM_Observation_FK==observation && x.OMM_FileName.Equals(fileName, StringComparison.OrdinalIgnoreCase));
        }
        #endregion

        #region Static Methods
        /// <summary>
        /// Hides the base static Delete and hands every argument unchanged to DeleteUndo, which
        /// returns the resulting ObjectState.
        /// </summary>
        new public static ObjectState Delete(System.Data.Entity.Core.Objects.ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
        {
            if ((options & 1) > 0) { }; // undo 
            return DeleteUndo(ent, obj, undoPoint, user, workstation, options);
        }
        #endregion


        /// <summary>
        /// Always returns the entity type name "LSOBSMM"; assignments are ignored.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public override string Name
        {
            get { return typeof(LSOBSMM).Name; }
            set { }
        }

        /// <summary>
        /// Looks up a field named after Name (LSOBSMM) on WCUSERGuid by reflection and parses its
        /// value as a Guid; returns null when no such field exists. A value that is not Guid text
        /// would make the Guid constructor throw. Assignments are ignored.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public override Guid? NameGuid
        {
            get
            {
                // Returns null when no field of that name is declared on WCUSERGuid.
                FieldInfo fi = typeof(WCUSERGuid).GetField(Name);
                return fi != null ? (Guid?)new Guid(fi.GetValue(typeof(WCUSERGuid)).ToString()) : null;
            }
            set { }
        }

        [System.ComponentModel.Browsable(false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public override EntityKey EntityKey
        {
            // Reads the key of row 0; if the array or row is missing the exception is swallowed
            // and the base class key is returned instead.
            get
            {
                try { return m_object[0].EntityKey; }
                catch { };
                return base.EntityKey;
            }
            // Writes the key onto row 0; with no row, the value is dropped silently.
            set
            {
                try { m_object[0].EntityKey = value; }
                catch { }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        [ReadOnly(true)]
        [Browsable(false)]
        public override EntityState EntityState
        {
            // Reports the state of row 0, falling back to the base state when there is no row; the
            // setter ignores assignments.
            get
            {
                try
                {
                    return m_object[0].EntityState;
                }
                catch { };
                return base.EntityState;
            }
            set
            {
            }
        }

        /// <summary>
        /// Exposes the whole row array to generic code; assignments are ignored, so replace rows
        /// through DataSet.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        override public Object[] Object
        {
            get { return m_object; }
            set { }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public LSOBSMM Data
        {
            // Returns row 0, or null when the array is null or empty.
            get
            {
                try { if (m_object != null) return m_object[0]; }
                catch { }
                return null;
            }
            set
            {
                try { if (m_object != null) m_object[0] = value; }
                catch { }
            }
        }

        /// <summary>
        /// Replaces the whole array without touching ObjectState or the entity key, so the row
        /// count in ObjectState may no longer match.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LSOBSMM[] DataSet
        {
            get { return (LSOBSMM[])m_object; }
            set { m_object = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public override Guid PrimaryKey
        {
            // Returns OMM_PK of row 0, or Guid.Empty when there is no row.
            get
            {
                try { return m_object[0].OMM_PK; }
                catch { }
                return Guid.Empty;
            }
            // Setting the key also rebuilds the entity key so it stays equal to OMM_PK; without a
            // row both steps are skipped silently.
            set
            {
                try
                {
                    m_object[0].OMM_PK = value;
                    CreateEntityKey();
                }
                catch { };
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public override int SortOrder
        {
            // A null OMM_SortOrder makes .Value throw, which is caught, so null reads as 0; the
            // setter is not guarded and throws when there is no row.
            get
            {
                try
                {
                    return m_object[0].OMM_SortOrder.Value;
                }
                catch (Exception) { return 0; }
            }
            set { m_object[0].OMM_SortOrder = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public override decimal? SysData
        {
            // A null OMM_SysData makes .Value throw and the catch returns null, so null stays null
            // and any other value is returned unchanged.
            get
            {
                try
                {
                    decimal? r = m_object[0].OMM_SysData;
                    return new decimal?(r.Value);
                }
                catch (Exception) { return null; }
            }
            set { m_object[0].OMM_SysData = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public override DateTime? Deleted
        {
            // Returns null both when OMM_Deleted is null and when there is no row.
            get
            {
                try
                {
                    return m_object[0].OMM_Deleted;
                }
                catch { return null; }
            }
            set
            {
                try { m_object[0].OMM_Deleted = value; }
                catch { }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public override bool Found
        {
            get { return Data != null && !this.Insertable; }
            set { base.Found = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public override DateTime? TimeStamp
        {
            // Returns null when there is no row; writes to a missing row are dropped.
            get
            {
                try
                {
                    return m_object[0].OMM_TimeStamp;
                }
                catch { }
                return null;
            }
            set
            {
                try { m_object[0].OMM_TimeStamp = value; }
                catch { }
            }
        }


        /// <summary>
        /// Entity SQL ORDER BY fragments using the alias T0, which is the alias LSOBSMMS gives the
        /// table; pass one as orderBy.
        /// </summary>
        public static class SortOrderBy
        {
            public const string Default = "T0." + OMM_SORTORDER;
            public const string TypeFilename = "T0." + OMM_TYPE + ", " + "T0." + OMM_FILENAME;
            public const string FilenameType = "T0." + OMM_FILENAME + ", " + "T0." + OMM_TYPE;
        }


        #region Indexed Accessors

        /// <summary>
        /// Positional access to the 15 columns, numbered from 1 in column order: 1 is OMM_PK and 15
        /// is OMM_TimeStamp. Any other number throws.
        /// </summary>
        public override Object this[int fieldNo]
        {
            get
            {
                switch (fieldNo)
                {
                    case 1: return m_object[0].OMM_PK;
                    case 2: return m_object[0].OMM_Observation_FK;
                    case 3: return m_object[0].OMM_Type;
                    case 4: return m_object[0].OMM_Key;
                    case 5: return m_object[0].OMM_FileNo;
                    case 6: return m_object[0].OMM_HostDir_REF;
                    case 7: return m_object[0].OMM_FilePath;
                    case 8: return m_object[0].OMM_FileName;
                    case 9: return m_object[0].OMM_FileType;
                    case 10: return m_object[0].OMM_TargetDisk;
                    case 11: return m_object[0].OMM_TargetName;
                    case 12: return m_object[0].OMM_SortOrder;
                    case 13: return m_object[0].OMM_SysData;
                    case 14: return m_object[0].OMM_Deleted;
                    case 15: return m_object[0].OMM_TimeStamp;
                    default:
                        throw new Exception("Invalid field number : " + fieldNo + "! ");
                }
            }
            // Values are cast straight to the column type, so null for a Guid column or a boxed
            // value of another type throws. String columns go through CoreLib.ToString with a
            // per-column length argument (10, 100 or 255).
            set
            {
                try
                {
                    switch (fieldNo)
                    {
                        case 1: m_object[0].OMM_PK = (Guid)value; break;
                        case 2: m_object[0].OMM_Observation_FK = (Guid)value; break;
                        case 3: m_object[0].OMM_Type = ValvaRiaBusiness.CoreLib.ToString(value, 10); break;
                        case 4: m_object[0].OMM_Key = ValvaRiaBusiness.CoreLib.ToString(value, 100); break;
                        case 5: m_object[0].OMM_FileNo = (int?)value; break;
                        case 6: m_object[0].OMM_HostDir_REF = (Guid?)value; break;
                        case 7: m_object[0].OMM_FilePath = ValvaRiaBusiness.CoreLib.ToString(value, 255); break;
                        case 8: m_object[0].OMM_FileName = ValvaRiaBusiness.CoreLib.ToString(value, 255); break;
                        case 9: m_object[0].OMM_FileType = ValvaRiaBusiness.CoreLib.ToString(value, 10); break;
                        case 10: m_object[0].OMM_TargetDisk = ValvaRiaBusiness.CoreLib.ToString(value, 255); break;
                        case 11: m_object[0].OMM_TargetName = ValvaRiaBusiness.CoreLib.ToString(value, 255); break;
                        case 12: m_object[0].OMM_SortOrder = (int?)value; break;
                        case 13: m_object[0].OMM_SysData = (decimal?)value; break;
                        case 14: m_object[0].OMM_Deleted = (DateTime?)value; break;
                        case 15: m_object[0].OMM_TimeStamp = (DateTime?)value; break;
                        default:
                            throw new Exception("Invalid field number : " + fieldNo + "! ");
                    }
                }
                catch (Exception ex)
                { throw ex; }
            }
        }

        /// <summary>
        /// Name-based access to the same columns; the name is upper-cased before it is matched
        /// against the column constants, and a null name throws.
        /// </summary>
        public override Object this[string fieldName]
        {
            get
            {
                switch (fieldName.ToUpper())
                {
                    case OMM_PK: return m_object[0].OMM_PK;
                    case OMM_OBSERVATION_FK: return m_object[0].OMM_Observation_FK;
                    case OMM_TYPE: return m_object[0].OMM_Type;
                    case OMM_KEY: return m_object[0].OMM_Key;
                    case OMM_FILENO: return m_object[0].OMM_FileNo;
                    case OMM_HOSTDIR_REF: return m_object[0].OMM_HostDir_REF;
                    case OMM_FILEPATH: return m_object[0].OMM_FilePath;
                    case OMM_FILENAME: return m_object[0].OMM_FileName;
                    case OMM_FILETYPE: return m_object[0].OMM_FileType;
                    case OMM_TARGETDISK: return m_object[0].OMM_TargetDisk;
                    case OMM_TARGETNAME: return m_object[0].OMM_TargetName;
                    case OMM_SORTORDER: return m_object[0].OMM_SortOrder;
                    case OMM_SYSDATA: return m_object[0].OMM_SysData;
                    case OMM_DELETED: return m_object[0].OMM_Deleted;
                    case OMM_TIMESTAMP: return m_object[0].OMM_TimeStamp;

                    default:
                        throw new Exception("FldName : " + fieldName + " is not a part of the contract!");
                }
            }
            // Same conversions as the numeric setter; OMM_ChangeWhen is also accepted here as
            // another name for OMM_TimeStamp, although the getter does not accept it.
            set
            {
                try
                {
                    switch (fieldName.ToUpper())
                    {
                        case OMM_PK: m_object[0].OMM_PK = (Guid)value; break;
                        case OMM_OBSERVATION_FK: m_object[0].OMM_Observation_FK = (Guid)value; break;
                        case OMM_TYPE: m_object[0].OMM_Type = ValvaRiaBusiness.CoreLib.ToString(value, 10); break;
                        case OMM_KEY: m_object[0].OMM_Key = ValvaRiaBusiness.CoreLib.ToString(value, 100); break;
                        case OMM_FILENO: m_object[0].OMM_FileNo = (int?)value; break;
                        case OMM_HOSTDIR_REF: m_object[0].OMM_HostDir_REF = (Guid?)value; break;
                        case OMM_FILEPATH: m_object[0].OMM_FilePath = ValvaRiaBusiness.CoreLib.ToString(value, 255); break;
                        case OMM_FILENAME: m_object[0].OMM_FileName = ValvaRiaBusiness.CoreLib.ToString(value, 255); break;
                        case OMM_FILETYPE: m_object[0].OMM_FileType = ValvaRiaBusiness.CoreLib.ToString(value, 10); break;
                        case OMM_TARGETDISK: m_object[0].OMM_TargetDisk = ValvaRiaBusiness.CoreLib.ToString(value, 255); break;
                        case OMM_TARGETNAME: m_object[0].OMM_TargetName = ValvaRiaBusiness.CoreLib.ToString(value, 255); break;
                        case OMM_SORTORDER: m_object[0].OMM_SortOrder = (int?)value; break;
                        case OMM_SYSDATA: m_object[0].OMM_SysData = (decimal?)value; break;
                        case OMM_DELETED: m_object[0].OMM_Deleted = (DateTime?)value; break;
                        case OMM_TIMESTAMP:
                        case OMM_CHANGEWHEN: m_object[0].OMM_TimeStamp = (DateTime?)value; break;
                        
                        default:
                            throw new Exception("FldName : " + fieldName + " is not a part of the contract!");
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Instantiates an "empty" object
        /// </summary>
        public LsObsMM()
            : base(true)
        {
            // Holds one blank row with no primary key and no entity key; the caller must set
            // PrimaryKey, which also builds the key, before the row is usable.
            m_object = null;
            m_object = new LSOBSMM[1];
            m_object[0] = new LSOBSMM();
            ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// Wraps an existing entity. A null entity gives a row count of 0 in ObjectState, otherwise
        /// 1; a key is built only when the entity has none.
        /// </summary>
        public LsObsMM(LSOBSMM obj)
            : base(false)
        {
            m_object = null;
            m_object = new LSOBSMM[1];
            m_object[0] = obj;

            if (obj == null)
            {
                ObjectState = new ObjectState(true, 0);
            }
            else
            {
                if (EntityKey == null) CreateEntityKey();
                ObjectState = new ObjectState(true, 1);
            }
        }

        /// <summary>
        /// Instantiate object with array
        /// </summary>
        /// <param name="obj"></param>
        public LsObsMM(LSOBSMM[] obj)
            : base(false)
        {
            // Wraps the array as given, setting the ObjectState row count to its length (0 for
            // null); no entity keys are created here.
            m_object = null;
            m_object = obj;
            if (obj == null)
            {
                ObjectState = new ObjectState(true, 0);
            }
            else
            {
                ObjectState = new ObjectState(true, obj.Length);
            }
        }

        /// <summary>
        /// Instantiates the object with an error. The response objects have this contructor with err=null.
        /// </summary>
        /// <param name="err"></param>
        /// 
        public LsObsMM(Exception err)
            : base(false)
        { // used for returning error information
            // A single null slot makes Data return null and the guarded getters return their
            // defaults, while ObjectState carries the error.
            m_object = null;
            m_object = new LSOBSMM[1];
            m_object[0] = null;
            ObjectState = new ObjectState(err);
        }
        #endregion

        /// <summary>
        /// Runs an Entity SQL query over the LSOBSMMS set with optional criteria (an Entity SQL
        /// condition on alias T0) and ordering, then pages the result. For example skip 10 and take
        /// 20 give rows 11 to 30; skip 5 and take 0 return everything after the fifth row; skip 0
        /// and take 0 return all rows.
        /// </summary>
        public static LSOBSMM[] LSOBSMMS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            // Paging without an explicit order falls back to the SortOrder column so that Skip and
            // Take have a defined order to work on.
            if (string.IsNullOrEmpty(orderBy) && (skip > 0 || take > 0)) orderBy = LsObsMM.SortOrderBy.Default;
            string eSQL = "";
            if (take < 0)
            { // special case : Negative take meand last records 
                // A negative take is turned positive; if skip equals take, both become 0, so for
                // example -3 and -3 give an unpaged query.
                if (skip == take) skip = take = 0; else take = take * -1;
                eSQL += " TOP(" + skip + ") T0." + LsObsMM.OMM_PK + " ";
                if (!string.IsNullOrEmpty(criteria)) eSQL = eSQL + " WHERE " + criteria + " ";
            }
            else
            {
                eSQL += "SELECT T0.* FROM LSOBSMMS AS T0 ";
                if (!string.IsNullOrEmpty(criteria)) eSQL = eSQL + "WHERE " + criteria + " ";
                eSQL += " ";
            }
            if (!string.IsNullOrEmpty(orderBy)) eSQL = eSQL + "ORDER BY " + orderBy;
            // The query is tracked with the shared BaseObjects merge option.
            ObjectQuery<LSOBSMM> lst = new ObjectQuery<LSOBSMM>(eSQL, ent, BaseObjects.MergeOption);
            // Paging is applied in the LINQ layer on top of the Entity SQL text.
            if (skip >= 0 && take > 0) return lst.Skip(skip).Take(take).ToArray();
            if (skip > 0) return lst.Skip(skip).ToArray();
            return lst.ToArray();
        }

        /// <summary>
        /// Finds a row by primary key with TryGetObjectByKey, which checks entities the context
        /// already holds before going to the store; returns null when none exists.
        /// </summary>
        public static LSOBSMM FindByPK(WCUSEREntities ent, Guid pk)
        {
            object o = null;
            if (ent.TryGetObjectByKey(new EntityKey(LSOBSMM_TABLE, OMM_PK, pk), out o)) return (LSOBSMM)o;
            return null;

        }

        /// <summary>
        /// Returns the highest OMM_SortOrder, or 0 when there are no rows or every sort order is
        /// null; for example stored values 3, null and 7 give 7.
        /// </summary>
        public static int MaxSortOrder(WCUSEREntities ent)
        {
            // The untracked Top("1") query only tests whether any row exists, so Max is never run
            // over an empty set.
            if (new ObjectQuery<LSOBSMM>("SELECT OMM_PK FROM WCUSEREntities.LSOBSMMS AS T0", ent, System.Data.Entity.Core.Objects.MergeOption.NoTracking).Top("1").Count() == 0)
            {
                // Only reached when the set is empty, so this count is 0.
                return ent.LSOBSMM.Count();
            }
            return ent.LSOBSMM.Select(r => r.OMM_SortOrder).Max().GetValueOrDefault();
        }

        /// <summary>
        /// Counts rows matching an optional Entity SQL condition on alias T0; the query yields a
        /// single integer, read from index 0.
        /// </summary>
        public static int Count(WCUSEREntities ent, string criteria)
        {
            string eSQL = "SELECT COUNT(OMM_PK) FROM WCUSEREntities.LSOBSMMS AS T0";
            if (!string.IsNullOrEmpty(criteria)) eSQL = eSQL + " WHERE " + criteria + " ";
            eSQL += " ";
            ObjectQuery<int> qry = new ObjectQuery<int>(eSQL, ent, System.Data.Entity.Core.Objects.MergeOption.NoTracking);
            return qry.ToArray()[0];

        }

        /// <summary>
        /// Wraps an entity in this class; a null entity gives a wrapper with a row count of 0.
        /// </summary>
        public static LsObsMM Cast(LSOBSMM obj)
        {
            return new LsObsMM(obj);
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Hides object.GetType rather than overriding it; since the class is sealed it reports the
        /// same type either way.
        /// </summary>
        public System.Type GetType()
        {
            return typeof(LsObsMM);
        }

        /// <summary>
        /// Returns the entity's public properties whose names start with "OMM_", that is, only the
        /// column properties.
        /// </summary>
        public override PropertyInfo[] GetFieldProperties()
        {
            PropertyInfo[] pis = typeof(LSOBSMM).GetProperties();
            return pis.Where(r => r.Name.StartsWith("OMM_")).ToArray();
        }


        /// <summary>
        /// Builds the key from container WCUSEREntities, set LSOBSMM and the current PrimaryKey,
        /// the same set that LSOBSMM_TABLE names. It is assigned through the EntityKey override,
        /// which drops it silently when there is no row.
        /// </summary>
        private void CreateEntityKey()
        {
            EntityKey en = new EntityKey();
            en.EntityContainerName = typeof(WCUSEREntities).Name.ToString();
            en.EntitySetName = typeof(LSOBSMM).Name;
            en.EntityKeyValues = new EntityKeyMember[] { new EntityKeyMember("OMM_PK", this.PrimaryKey) };
            this.EntityKey = en;
        }

        /// <summary>
        /// Lets base-class code work with any ObjectContext; passing a context that is not
        /// WCUSEREntities throws an InvalidCastException.
        /// </summary>
        internal override int MaxSortOrder(ObjectContext ent)
        {
            return MaxSortOrder((WCUSEREntities)ent);
        }
    }
}
