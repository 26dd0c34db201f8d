/*
 * Records deleted rows as USRTRASH trash entries and restores them. Each entry ties a table
 * directory key and a record key to an undo point, user, workstation, type, memo, state and
 * optional reference, and FindUserTrashByTableDirAndRecord locates the entry for one record.
 * UndoDelete loads the deleted entity by its EntityKey and hands it to RestoreObject.
 * RestoreObject clears the Deleted mark, copies the business object's values onto the tracked
 * entity and marks the matching trash entry for deletion. Deleting a trash entry itself always
 * sets the 8 bit in options before calling the base delete.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
    [Serializable]
    [DataContract]
    [System.ComponentModel.DefaultProperty("Name")]
    public sealed class UserTrash : BaseTrashObjects<UserTrash, USRTRASH>
    {
        /// <summary>
        /// Builds one new trash entry with a fresh T_PK; tableDir, record and undoPoint are
        /// required, and the rest default to null or "UKN". The tableDir and record pair is what
        /// FindUserTrashByTableDirAndRecord matches on later.
        /// </summary>
        public UserTrash(Guid tableDir, Guid record, DateTime undoPoint, string user = null, string workstation = null, string type = "UKN", string memo = null, string state = "UKN", Guid? reference = null)
            : base(true)
        {
            m_object = new USRTRASH[1];
            m_object[0] = new USRTRASH();
            // ------ Start Enter Non Database Null Attributtes ------
            m_object[0].T_PK = Guid.NewGuid();
            m_object[0].T_Type = type;
            m_object[0].T_UndoPoint = undoPoint;
            m_object[0].T_User = user;
            m_object[0].T_Workstation = workstation;
            m_object[0].T_TableDir_REF = tableDir;
            m_object[0].T_Record_REF = record;
            m_object[0].T_Memo = memo;
            m_object[0].T_State = state;
            m_object[0].T_Reference_REF = reference;
            // ------  End Enter Non Database Null Attributtes  ------
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }
        public UserTrash()
        {
        }
        public UserTrash(USRTRASH obj)
            : base(obj)
        {
        }
        public UserTrash(USRTRASH[] obj)
            : base(obj)
        {
        }
        public UserTrash(Exception err)
            : base(err)
        {
        }
        public const string T_PK = nameof(USRTRASH.T_PK);
        public const string T_TYPE = nameof(USRTRASH.T_Type);
        public const string T_UNDOPOINT = nameof(USRTRASH.T_UndoPoint);
        public const string T_USER = nameof(USRTRASH.T_User);
        public const string T_WORKSTATION = nameof(USRTRASH.T_Workstation);
        public const string T_MEMO = nameof(USRTRASH.T_Memo);
        public const string T_TABLEDIR_REF = nameof(USRTRASH.T_TableDir_REF);
        public const string T_RECORD_REF = nameof(USRTRASH.T_Record_REF);
        public const string T_REFERENCE_REF = nameof(USRTRASH.T_Reference_REF);
        public const string T_STATE = nameof(USRTRASH.T_State);
        public const string T_SYSDATA = nameof(USRTRASH.T_SysData);
        public const string T_TIMESTAMP = nameof(USRTRASH.T_TimeStamp);
        /// <summary>
        /// Default sorts by undo point, TypeUser by type, undo point and user, and UserType by
        /// user, undo point and type; each column is prefixed with T0 and a dot.
        /// </summary>
        public static class SortOrderBy
        {
            public const string Default = T0 + "." + T_UNDOPOINT;
            public const string TypeUser = T0 + "." + T_TYPE + ", " + T0 + "." + T_UNDOPOINT + ", " + T0 + "." + T_USER;
            public const string UserType = T0 + "." + T_USER + ", " + T0 + "." + T_UNDOPOINT + ", " + T0 + "." + T_TYPE;
        }
        public static USRTRASH[] USRTRASHS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            return BaseTrashObjects<UserTrash, USRTRASH>.GetObjects(ent, criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Tracked entries in any of the four states are searched first, matching both keys. The
        /// first match decides the result: null if it is marked deleted, otherwise the tracked
        /// instance. The store is queried only when nothing tracked matches.
        /// </summary>
        public static USRTRASH FindUserTrashByTableDirAndRecord(WCUSEREntities ent, Guid tableDir, Guid record)
        {
            // Schaut ob zu existierendem Key lokal schon ein neues Objekt mit dem key existiert!
            foreach (var item in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(USRTRASH))))
            {
                var dbo = (USRTRASH)item.Entity;
                if (dbo.T_TableDir_REF == tableDir && dbo.T_Record_REF == record)
                    if (item.State == EntityState.Deleted)
                        return null;
                    else
                        return dbo;
            }

            return ent.USRTRASH.FirstOrDefault<USRTRASH>(r => r.T_TableDir_REF == tableDir && r.T_Record_REF == record);
        }

        public static ObjectState UndoDelete(WCUSEREntities ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
        {
            // The state starts as executed with one record, and the branches below overwrite it on
            // failure.
            var os = new ObjectState(true, 1);
            try
            {
                // Throwing here routes an illegal object into the catch, which records
                // "UndoDelete" as the message.
                if (!IsLegal(obj))
                    throw new Exception("UndoDelete");

                // A CatTrash object is skipped, and the untouched success state is returned.
                if (!obj.GetType().Equals(typeof(CatTrash)))
                {
                    // TryGetObjectByKey returns the entity from the context or loads it from the
                    // store and attaches it, which ApplyCurrentValues in RestoreObject needs.
                    object found;
                    ((ObjectContext)ent).TryGetObjectByKey(obj.EntityKey, out found);

                    if (found != null)
                        RestoreObject(ent, obj, os, found);
                    else
                    {
                        // No entity exists for the key, so the call reports not found with zero
                        // records rather than throwing.
                        os.NotFoundException = true;
                        os.Records = 0;
                    }
                }
            }
            catch (Exception er)
            {
                // Any exception becomes a failed state; only one level of inner exception message
                // is copied.
                os.Executed = false;
                os.Records = 0;
                os.Exception = er.Message;

                if (er.InnerException != null)
                    os.InnerException = er.InnerException.Message;
            }

            return os;
        }

        /// <summary>
        /// Deleted is cleared on the business object before ApplyCurrentValues copies its values
        /// onto the tracked entity in set obj.Name, so the cleared mark reaches the entity. The
        /// trash entry is looked up with NameGuid as the table directory and PrimaryKey as the
        /// record. DeleteObject only marks that entry in the context, and nothing here calls
        /// SaveChanges.
        /// </summary>
        public static void RestoreObject(WCUSEREntities ent, BaseObjects obj, ObjectState os, object found)
        {
            obj.Deleted = null;
            ((ObjectContext)ent).ApplyCurrentValues<object>(obj.Name, obj.Object[0]);
            os.EntityState = ((EntityObject)found).EntityState;
            var trash = FindUserTrashByTableDirAndRecord(ent, obj.NameGuid.Value, obj.PrimaryKey);
            if (trash != null)
                ((ObjectContext)ent).DeleteObject(trash);
        }

        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            // The 8 bit is added to options, so options 1 becomes 9 and 8 stays 8; unlike the
            // other classes, there is no DeleteUndo branch.
            return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options | 8, reference);
        }
    }
}
