/*
 * Wraps records of the NODHIST entity as NodeHistory business objects, the history entries
 * attached to a node. A new entry is built in memory with a fresh Guid key and default text, type,
 * status and entering date. The finder methods look first at the NODHIST entities the context
 * already tracks and fall back to a database query only when none match, so changes not yet saved
 * are seen. Deletion and paged listing are handed to the shared base-class routines.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
    [DataContract]
    [Serializable]
    [DefaultPropertyAttribute("Name")]
    public sealed class NodeHistory : BaseObjects<NodeHistory, NODHIST>
    {
        /// <summary>
        /// Each constant's value is the exact name of a NODHIST property; H_NODE_FK, for example,
        /// holds "H_Node_FK", the property that FindByNodeAndTypeAndDate compares.
        /// </summary>
        public const string H_PK = "H_PK";
        public const string H_NODE_FK = "H_Node_FK";
        public const string H_TYPE = "H_Type";
        public const string H_SHORTTEXT = "H_ShortText";
        public const string H_STATUS = "H_Status";
        public const string H_ENTERINGDATE = "H_EnteringDate";
        public const string H_PERSONENTERING = "H_PersonEntering";
        public const string H_CONCERNING = "H_Concerning";
        public const string H_RESPONSIBLE = "H_Responsible";
        public const string H_CONTACT_REF = "H_Contact_REF";
        public const string H_MEMO = "H_Memo";
        public const string H_VALIDTHROUGH = "H_ValidThrough";
        public const string H_SORTORDER = "H_SortOrder";
        public const string H_SYSDATA = "H_SysData";
        public const string H_DELETED = "H_Deleted";
        public const string H_TIMESTAMP = "H_TimeStamp";

        /// <summary>
        /// Called with no arguments, this gives ShortText "New History", Type and Status "UKN", and
        /// today's date. The record is held as the single element of m_object.
        /// </summary>
        public NodeHistory(string shortText = "New History", string type = "UKN", string status = "UKN", DateTime? enteringDate = null) : base(true)
        {
            m_object = new NODHIST[1];
            m_object[0] = new NODHIST();
            // A new Guid gives the entry its primary key before it is ever saved.
            m_object[0].H_PK = Guid.NewGuid();
            m_object[0].H_ShortText = shortText;
            m_object[0].H_Type = type;
            m_object[0].H_Status = status;
            // DateTime.Today carries no time of day, so the default date matches another date only
            // if that date is also midnight.
            if (enteringDate == null)
            {
                m_object[0].H_EnteringDate = DateTime.Today;
            }
            else
            {
                m_object[0].H_EnteringDate = enteringDate;
            }
            this.CreateEntityKey();
            this.ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// Returns the first NODHIST with this type, compared without regard to case, and this
        /// exact entering date. A null or empty type returns null at once.
        /// </summary>
        public static NODHIST FindByTypeAndDate(WCUSEREntities ent, string type, DateTime? enteringDate)
        {
            if (string.IsNullOrEmpty(type)) return null;
            //Search first with local data
            foreach (var item in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Deleted | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Unchanged)
            .Where(r => r.Entity != null && r.Entity.GetType().Equals(typeof(NODHIST))))
            {
                var localRec = (NODHIST)item.Entity;
                if (type.Equals(localRec.H_Type, StringComparison.OrdinalIgnoreCase))
                {
                    // The nullable == matches null only to null, so a null enteringDate finds only
                    // records with no date.
                    if (localRec.H_EnteringDate == enteringDate)
                    {
                        // A match that is pending deletion returns null without going to the
                        // database. This keeps a record being deleted in this context from being
                        // found through the stored row.
                        if (item.State == System.Data.Entity.EntityState.Deleted)
                        {
                            return null;
                        }
                        else
                        {
                            return localRec;
                        }
                    }
                }
            }
            // This is reached only when no tracked entity matched. It returns the first stored row
            // or null.
            return ent.NODHIST.FirstOrDefault(r => r.H_Type.Equals(type, StringComparison.OrdinalIgnoreCase) && r.H_EnteringDate == enteringDate); //Return from DB
        }
        /// <summary>
        /// Works like FindByTypeAndDate, but the record's H_Node_FK must also equal node, in the
        /// tracked entities and in the database query alike.
        /// </summary>
        public static NODHIST FindByNodeAndTypeAndDate(WCUSEREntities ent, Guid node, string type, DateTime? enteringDate)
        {
            if (string.IsNullOrEmpty(type)) return null;
            //Search first with local data
            foreach (var item in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Deleted | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Unchanged)
            .Where(r => r.Entity != null && r.Entity.GetType().Equals(typeof(NODHIST))))
            {
                var localRec = (NODHIST)item.Entity;
                if (localRec.H_Node_FK == node && type.Equals(localRec.H_Type, StringComparison.OrdinalIgnoreCase))
                {
                    if (localRec.H_EnteringDate == enteringDate)
                    {
                        if (item.State == System.Data.Entity.EntityState.Deleted)
                        {
                            return null;
                        }
                        else
                        {
                            return localRec;
                        }
                    }
                }
            }
            return ent.NODHIST.FirstOrDefault(r => r.H_Node_FK == node && r.H_Type.Equals(type, StringComparison.OrdinalIgnoreCase) && r.H_EnteringDate == enteringDate); //Return from DB
        }

        /// <summary>
        /// Hides the base Delete and passes every argument unchanged to BaseObjects.DeleteUndo.
        /// </summary>
        public new static ObjectState Delete(System.Data.Entity.Core.Objects.ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
        {
            return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options);
        }

        public NodeHistory()
        {
        }
        /// <summary>
        /// Wraps a NODHIST record that already exists, through the base constructor.
        /// </summary>
        public NodeHistory(NODHIST obj) : base(obj)
        {
        }
        public NodeHistory(NODHIST[] obj) : base(obj)
        {
        }
        /// <summary>
        /// Carries an exception in place of a record, through the base constructor.
        /// </summary>
        public NodeHistory(Exception err) : base(err)
        {
        }
        /// <summary>
        /// Criteria, ordering, skip and take all go straight to GetObjects, which returns the page
        /// as an array.
        /// </summary>
        public static NODHIST[] NODHISTS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
    }
}
