/*
 * Wraps METALOG rows in the shared business-object base. It offers a constructor for a new log
 * row, a lookup by key that checks the context's tracked entries before the database, and a delete
 * that chooses between two base routines by the options value.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;

using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using System.Data.Entity.Core.Objects;
using System.Data.Entity;

namespace TORLATIX.ValvaRia.Business
{
    [Serializable]
    [DataContract]
    [DefaultProperty("Name")]
    public sealed class MetaLog : BaseObjects<MetaLog, METALOG>
    {
        #region Constants (Table fields)
        /// <summary>
        /// Column-name strings spelled as the METALOG properties, such as L_KEY for the L_Key field
        /// that FindByKey matches on.
        /// </summary>
        public const string L_PK = "L_PK";
        public const string L_DATABASE_REF = "L_Database_REF";
        public const string L_TABLEDIR_REF = "L_TableDir_REF";
        public const string L_RECORD_REF = "L_Record_REF";
        public const string L_REFERENCE_REF = "L_Reference_REF";
        public const string L_KEY = "L_Key";
        public const string L_TYPE = "L_Type";
        public const string L_STATUS = "L_Status";
        public const string L_DATETIME = "L_DateTime";
        public const string L_USER = "L_User";
        public const string L_WORKSTATION = "L_Workstation";
        public const string L_APPENDIX = "L_Appendix";
        public const string L_VERSION = "L_Version";
        public const string L_GUID = "L_GUID";
        public const string L_COUNT = "L_Count";
        public const string L_START = "L_Start";
        public const string L_MAX = "L_Max";
        public const string L_STEP = "L_Step";
        public const string L_RESULT = "L_Result";
        public const string L_MEMO = "L_Memo";
        public const string L_SORTORDER = "L_SortOrder";
        public const string L_SYSDATA = "L_SysData";
        public const string L_DELETED = "L_Deleted";
        public const string L_TIMESTAMP = "L_TimeStamp";
        #endregion

        #region MetaLog (string, string)
        /// <summary>
        /// Creates one unsaved row with a fresh GUID key and the given key and type. Every other
        /// field keeps its default.
        /// </summary>
        public MetaLog(string key = "New Meta Log", string type = "UKN") : base(true)
        {
            m_object = new METALOG[1];
            m_object[0] = new METALOG();
            m_object[0].L_PK = Guid.NewGuid();
            m_object[0].L_Type = type;
            m_object[0].L_Key = key;

            ObjectState = new ObjectState(true, 1);
        }
        #endregion

        #region METALOG FindByKey (WCMETAEntities, string)
        /// <summary>
        /// Matches the key exactly and by case, with no empty-key check, unlike the MetaClass
        /// lookups. A tracked row with that key wins, and a tracked match in Deleted state gives
        /// null without a database query. Otherwise the first saved row with the key is returned,
        /// or null if there is none.
        /// </summary>
        public static METALOG FindByKey(WCMETAEntities ent, string key)
        {
            METALOG record;
            foreach (var entry in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(METALOG))))
            {
                record = (METALOG)entry.Entity;
                if (record.L_Key == key)
                {
                    if (entry.State == EntityState.Deleted) return null;
                    return record;
                }
            }

            return ent.METALOG.FirstOrDefault(r => r.L_Key == key);
        }
        #endregion

        #region static ObjectState Delete
        /// <summary>
        /// Options above 1 call BaseObjects.Delete, and any smaller value calls DeleteUndo. For
        /// example, 3 takes the first path and 0 the second, with every argument passed through.
        /// </summary>
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            if (options > 1) return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);

            return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
        }
        #endregion

        #region Constructors
        public MetaLog()
            : base()
        {
        }

        public MetaLog(METALOG obj)
            : base(obj)
        {
        }

        public MetaLog(METALOG[] obj)
            : base(obj)
        {
        }

        public MetaLog(Exception err)
            : base(err)
        {
        }
        #endregion

        #region Static methods
        /// <summary>
        /// Forwards criteria, ordering and the skip/take window to the base GetObjects unchanged.
        /// </summary>
        public static METALOG[] METALOGS(WCMETAEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
        #endregion

    }
}
