/*
 * Records deleted rows as METATRASH entries keyed by the table and the record they came from, and
 * restores such rows. UndoDelete clears the object's Deleted value and pushes its values into the
 * tracked copy. It then removes the matching trash entry, found by
 * FindMetaTrashByTableDirAndRecord, which checks tracked entries before the database. Delete adds
 * the 8 bit to the options before calling the base delete.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;

using TORLATIX.ValvaRia.Data.EF;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Data.Entity;

namespace TORLATIX.ValvaRia.Business
{
    [Serializable]
    [DataContract]
    [DefaultProperty("Name")]
    public sealed class MetaTrash : BaseTrashObjects<MetaTrash, METATRASH>
    {
        #region Constants (Table fields)
        /// <summary>
        /// Column-name strings spelled as the METATRASH properties that the constructor fills.
        /// </summary>
        public const string T_PK = "T_PK";
        public const string T_TYPE = "T_Type";
        public const string T_UNDOPOINT = "T_UndoPoint";
        public const string T_USER = "T_User";
        public const string T_WORKSTATION = "T_Workstation";
        public const string T_MEMO = "T_Memo";
        public const string T_TABLEDIR_REF = "T_TableDir_REF";
        public const string T_RECORD_REF = "T_Record_REF";
        public const string T_REFERENCE_REF = "T_Reference_REF";
        public const string T_STATE = "T_State";
        public const string T_SYSDATA = "T_SysData";
        public const string T_TIMESTAMP = "T_TimeStamp";
        #endregion

        #region static class SortOrderBy
        /// <summary>
        /// Order-by clauses on the T0 alias. All three include the undo point, and Default orders
        /// by it alone.
        /// </summary>
        public static class SortOrderBy
        {
            public const string Default = "T0.T_UndoPoint";
            public const string TypeUser = "T0.T_Type, T0.T_UndoPoint, T0.T_User";
            public const string UserType = "T0.T_User, T0.T_UndoPoint, T0.T_Type";
        }
        #endregion

        #region MetaTrash (Guid, Guid, DateTime, string, string, string, string, string, Guid?)
        /// <summary>
        /// Builds one unsaved trash row with a fresh GUID key, pointing at the deleted record
        /// through tableDir and record. The reference stays null unless one is given.
        /// </summary>
        public MetaTrash(Guid tableDir, Guid record, DateTime undoPoint, string user = null, string workstation = null, string type = "UKN", string memo = null, string state = "UKN", Guid? reference = null) : base(true)
        {
            m_object = new METATRASH[1];
            m_object[0] = new METATRASH();
            m_object[0].T_PK = Guid.NewGuid();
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
        #endregion

        #region METATRASH FindMetaTrashByTableDirAndRecord(WCMETAEntities ent, Guid tableDir, Guid record)
        /// <summary>
        /// Returns the trash entry for one table and record pair. A tracked match is returned
        /// directly, and a tracked match in Deleted state gives null. The database is queried only
        /// when nothing tracked matches.
        /// </summary>
        public static METATRASH FindMetaTrashByTableDirAndRecord(WCMETAEntities ent, Guid tableDir, Guid record)
        {
            METATRASH trash;
            foreach (var entry in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(METATRASH))))
            {
                trash = (METATRASH)entry.Entity;
                if (trash.T_TableDir_REF == tableDir && trash.T_Record_REF == record)
                {
                    if (entry.State == EntityState.Deleted) return null;
                    return trash;
                }
            }

            return ent.METATRASH.FirstOrDefault(r => r.T_TableDir_REF == tableDir && r.T_Record_REF == record);
        }
        #endregion

        #region static ObjectState UndoDelete
        /// <summary>
        /// Starts from a success state, which only the paths below change. An object of type
        /// CatTrash is left untouched and reported as success.
        /// </summary>
        public static ObjectState UndoDelete(WCMETAEntities ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
        {
            var result = new ObjectState(true, 1);
            try
            {
                // Throwing here sends an object that fails IsLegal to the catch block, which
                // returns Executed false, Records 0 and the message "UndoDelete".
                if (!IsLegal(obj))
                {
                    throw new Exception("UndoDelete");
                }

                if (!obj.GetType().Equals(typeof(CatTrash)))
                {
                    var original = ent.GetObjectByKey(obj.EntityKey);
                    if (original != null)
                    {
                        #region Undelete Object
                        // Deleted is cleared on the wrapper before its values are applied, so the
                        // tracked entity receives a null Deleted value along with the rest of
                        // obj.Object[0].
                        obj.Deleted = null;
                        ent.ApplyCurrentValues(obj.Name, obj.Object[0]);
                        // Read after ApplyCurrentValues, so the reported state reflects the
                        // applied changes.
                        result.EntityState = ((EntityObject)original).EntityState;

                        #region Detach meta-trash
                        // NameGuid must have a value. If it is null, Value throws and the catch
                        // block reports the failure.
                        var trash = FindMetaTrashByTableDirAndRecord(ent, obj.NameGuid.Value, obj.PrimaryKey);
                        if (trash != null)
                        {
                            // Marks the trash entry for deletion in the context, and the database
                            // row goes only when the context is saved.
                            ent.DeleteObject(trash);
                        }
                        #endregion
                        #endregion
                    }
                    else
                    {
                        result.NotFoundException = true;
                        result.Records = 0;
                    }
                }
            }
            catch (Exception err)
            {
                result.Executed = false;
                result.Records = 0;
                result.Exception = err.Message;
                // The inner message is copied only when an inner exception exists, so otherwise
                // InnerException stays unset.
                if (err.InnerException != null) result.InnerException = err.InnerException.Message;
            }

            return result;
        }
        #endregion

        #region static ObjectState Delete
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            // The options value has the 8 bit set before the base call. For example, options 1
            // becomes 9 and 8 stays 8.
            return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options | 8, reference);
        }
        #endregion


        #region constructors
        public MetaTrash()
            : base()
        {
        }

        public MetaTrash(METATRASH obj)
            : base(obj)
        {
        }

        public MetaTrash(METATRASH[] obj)
            : base(obj)
        {
        }

        public MetaTrash(Exception err)
            : base(err)
        {
        }
        #endregion

        #region Static methods
        /// <summary>
        /// Forwards criteria, ordering and paging to the base GetObjects.
        /// </summary>
        public static METATRASH[] METATRASHS(WCMETAEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
        #endregion    
    }
}
