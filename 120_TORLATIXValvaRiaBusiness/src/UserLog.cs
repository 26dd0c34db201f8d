/*
 * Wraps USRLOG log rows as business objects on the generic BaseObjects base, whose m_object array
 * holds the row. The parameterized constructor creates one new row, while the other constructors
 * hand an existing row, a row array or an exception to the base. The static helpers page rows
 * through the base query and find a row by key, letting unsaved changes in the context win over
 * the database. Deletion goes to one of two base delete paths depending on the options value.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
    [Serializable]
    [DataContract]
    [System.ComponentModel.DefaultProperty("Name")]
    public sealed class UserLog : BaseObjects<UserLog, USRLOG>
    {
        /// <summary>
        /// Creates one new, unsaved row with a fresh L_PK and the given type and key, so calling it
        /// with no arguments yields key "New User Log" and type "UKN".
        /// </summary>
        public UserLog(string key = "New User Log", string type = "UKN")
            : base(true)
        {
            m_object = new USRLOG[1];
            m_object[0] = new USRLOG();
            // ------ Start Enter Non Database Null Attributtes ------
            m_object[0].L_PK = Guid.NewGuid();
            m_object[0].L_Type = type;
            m_object[0].L_Key = key;
            // ------  End Enter Non Database Null Attributtes  ------
            ObjectState = new ObjectState(true, 1);
        }
        public UserLog()
        {
        }
        public UserLog(USRLOG obj)
            : base(obj)
        {
        }
        public UserLog(USRLOG[] obj)
            : base(obj)
        {
        }
        public UserLog(Exception err)
            : base(err)
        {
        }
        /// <summary>
        /// Each constant is built with nameof, so its value equals the entity property name (L_KEY
        /// is "L_Key") and follows the property if it is renamed.
        /// </summary>
        public const string L_PK = nameof(USRLOG.L_PK);
        public const string L_DATABASE_REF = nameof(USRLOG.L_Database_REF);
        public const string L_TABLEDIR_REF = nameof(USRLOG.L_TableDir_REF);
        public const string L_RECORD_REF = nameof(USRLOG.L_Record_REF);
        public const string L_REFERENCE_REF = nameof(USRLOG.L_Reference_REF);
        public const string L_KEY = nameof(USRLOG.L_Key);
        public const string L_TYPE = nameof(USRLOG.L_Type);
        public const string L_STATUS = nameof(USRLOG.L_Status);
        public const string L_DATETIME = nameof(USRLOG.L_DateTime);
        public const string L_USER = nameof(USRLOG.L_User);
        public const string L_WORKSTATION = nameof(USRLOG.L_Workstation);
        public const string L_APPENDIX = nameof(USRLOG.L_Appendix);
        public const string L_VERSION = nameof(USRLOG.L_Version);
        public const string L_COUNT = nameof(USRLOG.L_Count);
        public const string L_START = nameof(USRLOG.L_Start);
        public const string L_MAX = nameof(USRLOG.L_Max);
        public const string L_STEP = nameof(USRLOG.L_Step);
        public const string L_RESULT = nameof(USRLOG.L_Result);
        public const string L_MEMO = nameof(USRLOG.L_Memo);
        public const string L_SORTORDER = nameof(USRLOG.L_SortOrder);
        public const string L_SYSDATA = nameof(USRLOG.L_SysData);
        public const string L_DELETED = nameof(USRLOG.L_Deleted);
        public const string L_TIMESTAMP = nameof(USRLOG.L_TimeStamp);

        /// <summary>
        /// Criteria, order, skip and take go straight to the generic base query; nothing is
        /// filtered or paged here.
        /// </summary>
        public static USRLOG[] USRLOGS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            return BaseObjects<UserLog, USRLOG>.GetObjects(ent, criteria, orderBy, skip, take);
        }


        /// <summary>
        /// Every USRLOG entry the context tracks as unchanged, added, modified or deleted is
        /// checked before the database, so a row added but not yet saved is found. The first
        /// tracked match decides the result: if it is marked deleted the result is null even while
        /// the database still holds the row, otherwise the tracked instance is returned. Only when
        /// nothing tracked matches is the store queried, giving null if no row has the key.
        /// </summary>
        public static USRLOG FindByKey(WCUSEREntities ent, string key)
        {
            // Schaut ob zu existierendem Key lokal schon ein neues Objekt mit dem key existiert!
            foreach (var item in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(USRLOG))))
            {
                var dbo = (USRLOG)item.Entity;
                // This local check uses C# string equality, which is ordinal and case-sensitive.
                if (dbo.L_Key == key)
                    if (item.State == EntityState.Deleted)
                        return null;
                    else
                        return dbo;
            }

            return ent.USRLOG.FirstOrDefault<USRLOG>(r => r.L_Key == key);
        }

        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            // Options above 1 go to BaseObjects.Delete; everything else, including 0, 1 and
            // negative values, goes to BaseObjects.DeleteUndo. For example, options 2 deletes
            // through Delete and options 1 through DeleteUndo.
            if (options > 1)
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            else
                return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
        }
    }
}
