/*
 * Defines two entity wrappers: WebToken over WEBTOKEN rows, found by user and last-access time,
 * and WebSpool over WEBSPOOL rows, found by session ID and user ID. Each has a constructor that
 * creates a new row with a fresh GUID key. Each finder checks entries the Entity Framework context
 * already tracks before querying the database, and a tracked match marked Deleted makes it return
 * null. Each Delete chooses BaseObjects.Delete or DeleteUndo by the options value.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using TORLATIX.Core;

using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
    [Serializable]
    [DataContract()]
    [DefaultProperty("Name")]
    public sealed class WebToken : BaseObjects<WebToken, WEBTOKEN>
    {
        //
        // Primary key
        //
        public const String WT_PK = "WT_PK";

        //
        // System
        //
        public const String WT_USER_FK = "WT_User_FK";

        //
        // System Optional
        //
        public const String WT_LASTACCESS = "WT_LastAccess";
        public const String WT_SYSDATA = "WT_SysData";

        //
        // Managed
        //
        public const String WT_DELETED = "WT_Deleted";
        public const String WT_TIMESTAMP = "WT_TimeStamp";

        /// <summary>
        /// Creates a new token row for the user; the last access time may be left null.
        /// </summary>
        public WebToken(Guid user, DateTime? lastAccess = null) : base(true)
        {
            m_object = new WEBTOKEN[1];
            m_object[0] = new WEBTOKEN();
            m_object[0].WT_PK = Guid.NewGuid();
            m_object[0].WT_User_FK = user;
            m_object[0].WT_LastAccess = lastAccess;
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// Matches on user, and on last access only when one is given, so a null lastAccess matches
        /// any token of that user. DateTime values compare with exact equality, so a time that
        /// differs by a single tick does not match.
        /// </summary>
        public static WEBTOKEN FindByUserAndLastAccess(WCSYSEntities ent, Guid user, DateTime? lastAccess)
        {
            foreach (var entry in ent.ObjectStateManager.GetObjectStateEntries(
                System.Data.Entity.EntityState.Added | 
                System.Data.Entity.EntityState.Modified | 
                System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Deleted)
                .Where(r => r.Entity.GetType().Equals(typeof(WEBTOKEN))))
            {
                WEBTOKEN obj = (WEBTOKEN)entry.Entity;
                if (obj.WT_User_FK == user)
                {
                    if (lastAccess == null || obj.WT_LastAccess == lastAccess)
                    {
                        // A pending deletion hides the token rather than falling back to the
                        // database.
                        if (entry.State == System.Data.Entity.EntityState.Deleted)
                        {
                            return null;
                        }
                        return obj;
                    }
                }
            }
            // No tracked row matched, so the database is queried with the same user and optional
            // last-access conditions.
            return ent.WEBTOKEN.FirstOrDefault(r => r.WT_User_FK == user && (lastAccess == null ? true : r.WT_LastAccess == lastAccess));
        }

        /// <summary>
        /// Options above 1 go to BaseObjects.Delete and any other value goes to DeleteUndo; for
        /// example options 2 deletes through Delete, and options 0 through DeleteUndo.
        /// </summary>
        public new static ObjectState Delete(System.Data.Entity.Core.Objects.ObjectContext ent, BaseObjects obj, DateTime undoPoint, String user, String workstation,
            Int32 options, Guid? reference = null)
        {
            if (options > 1)
            {
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            }
            return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
        }

        //
        // Serializable constructors
        //
        public WebToken()
        {
            // Empty constructor for serialization purposes
        }

        public WebToken(WEBTOKEN obj) : base(obj)
        {
        }

        public WebToken(WEBTOKEN[] obj)
            : base(obj)
        {
        }

        public WebToken(Exception err)
            : base(err) // error constructor
        {
        }

        /// <summary>
        /// Fetches WEBTOKEN rows through GetObjects, passing the filter, order and paging arguments
        /// through unchanged.
        /// </summary>
        public static WEBTOKEN[] WEBTOKENS(WCSYSEntities ent, String criteria, String orderBy, Int32 skip, Int32 take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
    }

    /// <summary>
    /// Wraps WEBSPOOL rows, each tied to a session GUID and a user ID string.
    /// </summary>
    [Serializable]
    [DataContract()]
    [DefaultProperty("Name")]
    public sealed class WebSpool : BaseObjects<WebSpool, WEBSPOOL>
    {
        //
        // Primary key
        //
        public const String WS_PK = "WS_PK";

        //
        // System
        //
        public const String WS_SESSION_ID = "WS_Session_ID";
        public const String WS_USER_ID = "WS_User_ID";

        //
        // System Optional
        //
        public const String WS_SPOOLDATE = "WS_SpoolDate";
        public const String WS_JOB_ID = "WS_Job_ID";
        public const String WS_REPORTTYPE = "WS_ReportType";
        public const String WS_WEBDAVPATH = "WS_WebDavPath";
        public const String WS_REMARKS = "WS_Remarks";
        public const String WS_SYSDATA = "WS_SysData";

        //
        // Managed
        //
        public const String WS_DELETED = "WS_Deleted";
        public const String WS_TIMESTAMP = "WS_TimeStamp";

        /// <summary>
        /// Creates a new spool row for the session and user; spool date, job, report type, path and
        /// remarks stay unset.
        /// </summary>
        public WebSpool(Guid sessionID, String userID) : base(true)
        {
            m_object = new WEBSPOOL[1];
            m_object[0] = new WEBSPOOL();
            m_object[0].WS_PK = Guid.NewGuid();
            m_object[0].WS_Session_ID = sessionID;
            m_object[0].WS_User_ID = userID;
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// The session ID must match, and a null or empty userID matches any user of that session.
        /// User IDs compare with the string equality operator, so the comparison is case-sensitive.
        /// </summary>
        public static WEBSPOOL FindBySessionIDAndOrUserID(WCSYSEntities ent, Guid sessionID, String userID)
        {
            foreach (var entry in ent.ObjectStateManager.GetObjectStateEntries(
                System.Data.Entity.EntityState.Added |
                System.Data.Entity.EntityState.Modified |
                System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Deleted)
                .Where(r => r.Entity.GetType().Equals(typeof(WEBSPOOL))))
            {
                WEBSPOOL obj = (WEBSPOOL)entry.Entity;
                if (obj.WS_Session_ID == sessionID)
                {
                    if (String.IsNullOrEmpty(userID) || obj.WS_User_ID == userID)
                    {
                        // As in the token lookup, a tracked match pending deletion returns null
                        // without querying the database.
                        if (entry.State == System.Data.Entity.EntityState.Deleted)
                        {
                            return null;
                        }
                        return obj;
                    }
                }
            }
            return ent.WEBSPOOL.FirstOrDefault(r => r.WS_Session_ID == sessionID && (String.IsNullOrEmpty(userID) || r.WS_User_ID == userID));
        }

        /// <summary>
        /// Same dispatch as WebToken.Delete: options above 1 go to BaseObjects.Delete, otherwise to
        /// DeleteUndo.
        /// </summary>
        public new static ObjectState Delete(System.Data.Entity.Core.Objects.ObjectContext ent, BaseObjects obj, DateTime undoPoint, String user, String workstation,
            Int32 options, Guid? reference = null)
        {
            if (options > 1)
            {
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            }
            return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
        }

        //
        // Serializable constructors
        //
        public WebSpool()
        {
            // Empty constructor for serialization purposes
        }

        public WebSpool(WEBSPOOL obj) : base(obj)
        {
        }

        public WebSpool(WEBSPOOL[] obj)
            : base(obj)
        {
        }

        public WebSpool(Exception err)
            : base(err) // error constructor
        {
        }

        /// <summary>
        /// Fetches WEBSPOOL rows through GetObjects, passing the filter, order and paging arguments
        /// through unchanged.
        /// </summary>
        public static WEBSPOOL[] WEBSPOOLS(WCSYSEntities ent, String criteria, String orderBy, Int32 skip, Int32 take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
    }
}
