/*
 * Wraps the EF PARTHIST row type in the shared BaseObjects layer. It adds column-name constants,
 * sort strings, a constructor for a new history entry and lookups by type and entering date. It
 * also adds a delete that chooses between the undoable and the plain path, and a link to a Contact
 * held in H_Contact_REF. The lookups check the context's unsaved added, modified and deleted
 * entries before querying stored rows. GetContact resolves the link through OnFindCallBack, so it
 * returns null until that callback is set.
 */
using System;
using System.ComponentModel;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Runtime.Serialization;

namespace TORLATIX.ValvaRia.Business
{
    [Serializable, DataContract]
    [DefaultProperty("Name")]
    public sealed class PartHistory : BaseObjects<PartHistory, Data.EF.PARTHIST>
    {
        public const String H_PK = "H_PK";
        public const String H_PARTICIPANT_FK = "H_Participant_FK";
        public const String H_TYPE = "H_Type";
        public const String H_SHORTTEXT = "H_ShortText";
        public const String H_STATUS = "H_Status";
        public const String H_ENTERINGDATE = "H_EnteringDate";
        public const String H_PERSONENTERING = "H_PersonEntering";
        public const String H_CONCERNING = "H_Concerning";
        public const String H_RESPONSIBLE = "H_Responsible";
        public const String H_CONTACT_REF = "H_Contact_REF";
        public const String H_MEMO = "H_Memo";
        public const String H_VALIDTHROUGH = "H_ValidThrough";
        public const String H_SORTORDER = "H_SortOrder";
        public const String H_SYSDATA = "H_SysData";
        public const String H_DELETED = "H_Deleted";
        public const String H_TIMESTAMP = "H_TimeStamp";

        #region "-- SortOrderBy --"
        /// <summary>
        /// Order-by strings that name columns through the alias T0.
        /// </summary>
        public static class SortOrderBy
        {
            public const String Default = "T0.H_SortOrder";
            public const String TypeDate = "T0.H_Type, T0.H_EnteringDate";
            public const String DateType = "T0.H_EnteringDate, T0.H_Type";
        }
        #endregion

        #region Construction
        /// <summary>
        /// A missing entering date becomes DateTime.Today, so an entry made without a date carries
        /// the current day at midnight. The new Guid key is set before CreateEntityKey runs.
        /// </summary>
        public PartHistory(string shortText = "New History", String type = "UKN", String status = "UKN", DateTime? enteringDate = default(DateTime?)) : base(true)
        {
            m_object = new Data.EF.PARTHIST[1];
            m_object[0] = new Data.EF.PARTHIST();
            m_object[0].H_PK = Guid.NewGuid();
            m_object[0].H_ShortText = shortText;
            m_object[0].H_Type = type;
            m_object[0].H_Status = status;
            if (!enteringDate.HasValue)
                m_object[0].H_EnteringDate = DateTime.Today;
            else
                m_object[0].H_EnteringDate = enteringDate;
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }
        #endregion

        #region "-- Find By --"
        /// <summary>
        /// An empty type returns null, and the type test ignores case. The date is compared with
        /// ==, so time parts must agree exactly, and a null enteringDate matches only rows whose
        /// date is also null.
        /// </summary>
        public static Data.EF.PARTHIST FindByTypeAndDate(Data.EF.WCMETAEntities ent, string type, DateTime? enteringDate)

        {
            if (String.IsNullOrEmpty(type))
                return null;

            // Only entries whose entity type is exactly PARTHIST are examined. The first one that
            // matches returns, and a deleted match yields null rather than falling through to the
            // stored rows.
            foreach (var e in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Deleted | EntityState.Modified).Where(r =>
                                                                                                r.Entity.GetType().Equals(typeof(Data.EF.PARTHIST))))
            {
                var u = (Data.EF.PARTHIST)e.Entity;
                if (type.Equals(u.H_Type, System.StringComparison.OrdinalIgnoreCase))
                {
                    if (u.H_EnteringDate == enteringDate)
                    {
                        if (e.State == EntityState.Deleted)
                            return null;
                        else
                            return u;
                    }
                }
            }

            // Reached only when no pending entry matched; returns the first stored row with that
            // type and date, or null.
            return ent.PARTHIST.FirstOrDefault(r =>
                         r.H_Type.Equals(type, System.StringComparison.OrdinalIgnoreCase) && r.H_EnteringDate == enteringDate);
        }

        /// <summary>
        /// Follows the same rules as FindByTypeAndDate, and also requires H_Participant_FK to equal
        /// participant, both in the pending scan and in the stored-row query.
        /// </summary>
        public static Data.EF.PARTHIST FindByParticipantAndTypeAndDate(Data.EF.WCMETAEntities ent, Guid participant, String type, DateTime? enteringDate)

        {
            if (String.IsNullOrEmpty(type))
                return null;

            foreach (var e in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Deleted | EntityState.Modified).Where(r =>
                                                                                                r.Entity.GetType().Equals(typeof(Data.EF.PARTHIST))))
            {
                var u = (Data.EF.PARTHIST)e.Entity;
                if (u.H_Participant_FK == participant)
                {
                    if (type.Equals(u.H_Type, System.StringComparison.OrdinalIgnoreCase))
                    {
                        if (u.H_EnteringDate == enteringDate)
                        {
                            if (e.State == EntityState.Deleted)
                                return null;
                            else
                                return u;
                        }
                    }
                }
            }

            return ent.PARTHIST.FirstOrDefault(r =>
                         r.H_Participant_FK == participant && r.H_Type.Equals(type, System.StringComparison.OrdinalIgnoreCase) && r.H_EnteringDate == enteringDate);
        }
        #endregion

        #region "-- Delete!!! no virtual --"
        /// <summary>
        /// Options of 0 or 1, or any negative value, go to DeleteUndo with the undo point; 2 and
        /// above go to BaseObjects.Delete.
        /// </summary>
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            if (options > 1)
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            else
                return DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
        }
        #endregion

        #region "-- Contact --"
        /// <summary>
        /// Does nothing while this object fails IsValid; an argument that fails IsValid clears the
        /// link instead of setting it.
        /// </summary>
        public void SetContact(Contact obj)
        {
            if (IsValid(this))
            {
                if (IsValid(obj))
                    Data.H_Contact_REF = obj.PrimaryKey;
                else
                    Data.H_Contact_REF = default(Guid?);
            }
        }

        /// <summary>
        /// Returns null when there is no find callback, this object is not valid, no contact is
        /// linked, or the found object has a Deleted value.
        /// </summary>
        public Contact GetContact()
        {
            if (this.OnFindCallBack != null && IsValid(this))
            {
                if (Data.H_Contact_REF.HasValue)
                {
                    BaseObjects obj = OnFindCallBack(typeof(Contact), Data.H_Contact_REF.Value);
                    if (!obj.Deleted.HasValue)
                        return (Contact)obj;
                }
            }
            return null;
        }
        #endregion

        #region Construction

        public PartHistory()
            : base()
        {

        }

        public PartHistory(Data.EF.PARTHIST obj)
            : base(obj)
        {

        }

        public PartHistory(Data.EF.PARTHIST[] obj)
            : base(obj)
        {

        }

        public PartHistory(Exception err)
            : base(err)
        {

        }

        /// <summary>
        /// Returns entity rows, not PartHistory wrappers, straight from the base GetObjects.
        /// </summary>
        public static Data.EF.PARTHIST[] PARTHISTS(Data.EF.WCMETAEntities ent, String criteria, String orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
        #endregion
    }
}
