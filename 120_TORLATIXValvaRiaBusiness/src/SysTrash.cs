/*
 * Wraps one SYSTRASH row, which ties a table Guid and a record Guid to an undo point, user, type,
 * memo and state. FindSysTrashByTableDirAndRecord locates the row for a table and record pair.
 * UndoDelete uses that lookup: it writes the wrapped object's values back onto the tracked
 * original with Deleted cleared, then marks the matching trash row for deletion in the same
 * context. Delete always adds bit 8 to the options before handing over to the base routine, and
 * SYSTRASHS pages rows for cursor use.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Runtime.Serialization;

using TORLATIX.ValvaRia.Data.EF;
using System.Data.Entity.Core.Objects;

namespace TORLATIX.ValvaRia.Business
{
    [Serializable]
    [DataContract]
    [DefaultProperty("Name")]
    public sealed class SysTrash : BaseTrashObjects<SysTrash, SYSTRASH>
    {
        #region Member Constants

        /// <summary>
        /// Property name strings with the T_ prefix; T_PK through T_Reference_REF match the
        /// SYSTRASH properties set in the constructor.
        /// </summary>
        public const string T_PK = "T_PK";                   //Guid

        public const string T_TYPE = "T_Type";          //String
        public const string T_UNDOPOINT = "T_UndoPoint"; //DateTime
        public const string T_USER = "T_User";          //String
        public const string T_WORKSTATION = "T_Workstation";   //String
        public const string T_MEMO = "T_Memo";          //String

        public const string T_TABLEDIR_REF = "T_TableDir_REF";   //Guid
        public const string T_RECORD_REF = "T_Record_REF";     //Guid
        public const string T_REFERENCE_REF = "T_Reference_REF";  //Guid

        public const string T_STATE = "T_State";        //String

        public const string T_SYSDATA = "T_SysData";       //Byte[?]
        public const string T_TIMESTAMP = "T_TimeStamp";     //DateTime

        #endregion
        
        
        /// <summary>
        /// Ready-made orderBy strings that refer to columns through the T0 alias, for the orderBy
        /// argument of SYSTRASHS. Default sorts by undo point alone, while the other two sort first
        /// by type or by user and use the undo point as the second key.
        /// </summary>
        public static class SortOrderBy
        {
            public const string Default = "T0.T_UndoPoint";
            public const string TypeUser = "T0.T_Type, T0.T_UndoPoint, T0.T_User";
            public const string UserType = "T0.T_User, T0.T_UndoPoint, T0.T_Type";
        }


        #region Constructor ////////////////////////////////////////////////////////////////

        /// <summary>
        /// The given values are copied onto a new SYSTRASH with a fresh Guid key; CreateEntityKey
        /// runs only after T_PK and the other fields are assigned.
        /// </summary>
        public SysTrash(Guid tableDir, Guid record, DateTime undoPoint, string user = null, string workstation = null, string type = "UKN", string memo = null, string state = "UKN", Guid? reference = null)
            : base(true)
        {
            m_object = new SYSTRASH[1];
            m_object[0] = new SYSTRASH();
            m_object[0].T_PK = System.Guid.NewGuid();
            m_object[0].T_Type = type;
            m_object[0].T_UndoPoint = undoPoint;
            m_object[0].T_User = user;
            m_object[0].T_TableDir_REF = tableDir;
            m_object[0].T_Record_REF = record;
            m_object[0].T_Memo = memo;
            m_object[0].T_State = state;
            m_object[0].T_Reference_REF = reference;

            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// Uses the same two-step lookup as SysLog.FindByKey, but matches on both the table and the
        /// record Guid: pending changes first, where a pending deletion yields null, then the
        /// store.
        /// </summary>
        public static SYSTRASH FindSysTrashByTableDirAndRecord(WCSYSEntities ent, Guid tableDir, Guid record)
        {
            //Local object cache search
            foreach (var p in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Deleted | System.Data.Entity.EntityState.Modified )
                                     .Where(r => r.Entity.GetType().Equals(typeof(SYSTRASH))))
            {
                var e = (SYSTRASH) p.Entity;
                if (e.T_TableDir_REF==tableDir && e.T_Record_REF == record)
                {
                    if( p.State == System.Data.Entity.EntityState.Deleted)
                        return null;
                    return e;
                }
            }

            //contect search
            return ent.SYSTRASH.FirstOrDefault(r => r.T_TableDir_REF==tableDir && r.T_Record_REF == record);
        }

        public static ObjectState UndoDelete(WCSYSEntities ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
        {
            // The result starts as executed; only the catch below resets Executed and Records, and
            // the not-found branch sets Records to 0.
            ObjectState result = new ObjectState(true, 1);

            try
            {
                // An object rejected by IsLegal throws, so the caller gets Executed false with the
                // message UndoDelete from the catch.
                if (!IsLegal(obj))
                    throw new Exception("UndoDelete");

                // A CatTrash object skips all the work and returns the result as it was
                // constructed.
                if (!obj.GetType().Equals(typeof(CatTrash)))
                {
                    //Undo should undelete also if the original record of the trash is deleted.
                    //So getting the origin of the object to find out if data is still inside _member;
                    var original = ent.GetObjectByKey(obj.EntityKey);
                    if (original != null)
                    {
                        //Plan A if the object exists then update values and remove SYS_TRASH Object
                        obj.Deleted = null;
                        // Deleted was just cleared so that the null is among the values
                        // ApplyCurrentValues copies onto the tracked entity in the entity set
                        // named by obj.Name; the result then reports that entity's state.
                        ent.ApplyCurrentValues<Object>((obj).Name, (obj).Object[0]);
                        result.EntityState = ((System.Data.Entity.Core.Objects.DataClasses.EntityObject)original).EntityState;

                        //and mark SYSTRASH as deleted
                        SYSTRASH st = FindSysTrashByTableDirAndRecord(ent, obj.NameGuid.Value, obj.PrimaryKey);
                        if (st != null)
                        {
                            // This only marks the trash row for deletion in the context; this
                            // method saves nothing.
                            ent.DeleteObject(st);
                        }
                    }
                    else
                    {
                        result.NotFoundException = true;
                        result.Records = 0;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, including the IsLegal rejection, becomes a failed result that
                // carries the message and, when present, the inner message; nothing is rethrown.
                result.Executed = false;
                result.Records = 0;
                result.Exception = e.Message;
                if( e.InnerException!=null )
                    result.InnerException = e.InnerException.Message;
            }
            return result;
        }

        static public new ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            // ORing in 8 leaves the other bits as given and sets that bit even when the caller
            // left it out, so options 1 becomes 9 and options 8 stays 8.
            return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options | 8, reference);
        }
                
        #endregion

        #region Methods ////////////////////////////////////////////////////////////////

        public SysTrash()
        {
        }

        public SysTrash(SYSTRASH obj)
            : base(obj)
        {
        }

        public SysTrash(SYSTRASH[] obj)
            : base(obj)
        {
        }

        public SysTrash(Exception err)
            : base(err)
        {
        }

        public static SYSTRASH[] SYSTRASHS(WCSYSEntities ent,
                                            string criteria,
                                            string orderBy,
                                            int skip, int take)
        {
            // This forwards to GetObjects in the argument order EntityCursor passes, and a
            // SortOrderBy string can be given as orderBy.
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
        #endregion
    }
}
