using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Data.Entity;
using System.ComponentModel;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Runtime.Serialization;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Represents a section history entry.
    /// </summary>
    [Serializable]
    [DataContractAttribute]
    [DefaultProperty("Name")]
    public sealed class SecHistory : BaseObjects<SecHistory, SECHIST>
    {
        #region Fields

        public const string H_PK = "H_PK";
        public const string H_SECTION_FK = "H_Section_FK";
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


        #endregion

        #region CTS
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="shortText">Short text of the entry.</param>
        /// <param name="type">Type of the entry.</param>
        /// <param name="status">Status of the entry.</param>
        /// <param name="enteringDate">Entering date; today when not given.</param>
        public SecHistory(string shortText = "New History", string type = "UKN", string status = "UKN", DateTime? enteringDate = null) : base(true)
        {

            // The wrapper always holds a one-element array; this constructor fills slot 0 with a
            // fresh entity.
            m_object = new SECHIST[1];
            m_object[0] = new SECHIST();
            // The key is generated on the client so that the entity key can be built before the
            // entity is saved.
            m_object[0].H_PK = Guid.NewGuid();
            m_object[0].H_ShortText = shortText;
            m_object[0].H_Type = type;
            m_object[0].H_Status = status;
            // A missing date defaults to today at midnight, which keeps the value comparable with
            // the exact date matches used by the finders.
            if (!enteringDate.HasValue)
            {
                m_object[0].H_EnteringDate = DateTime.Today;
            }
            else
            {
                m_object[0].H_EnteringDate = enteringDate;

            }
            // This needs H_PK, so it must run after the key is assigned.
            CreateEntityKey();
            // This marks the single wrapped entity as new.
            ObjectState = new ObjectState(true, 1);
        }
        #endregion
        #region FNs
        /// <summary>
        /// Finds a history entry by type and entering date, first within the context, then in the database.
        /// </summary>
        /// <param name="ent">entity framework context</param>
        /// <param name="type">[SECHIST].[H_Type]</param>
        /// <param name="enteringDate">[SECHIST].[H_EnteringDate]</param>
        /// <returns>SECHIST object or null.</returns>
        public static SECHIST FindByTypeAndDate(WCUSEREntities ent, string type, DateTime? enteringDate)
        {

            // A null or empty type never matches anything, so the search is skipped and null is
            // returned.
            if (string.IsNullOrEmpty(type)) return null;
            // Within context?
            SECHIST locger;
            // The pending changes are searched first so that entries added but not yet saved are
            // found, and so that edited values win over stored ones. Only exact SECHIST entities
            // count; the cast below depends on this type filter.
            foreach (ObjectStateEntry report in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(
                r => r.Entity.GetType().Equals(typeof(SECHIST))))
            {
                locger = (SECHIST)report.Entity;
                if (
                    (type.Equals(locger.H_Type, StringComparison.OrdinalIgnoreCase)) &&
                    (locger.H_EnteringDate == enteringDate)
                )
                {
                    // A report deleted in this context but not yet saved gives null.
                    if (report.State == EntityState.Deleted) return null;
                    return locger;
                }
            }
            // This runs only when no tracked entry matches. Because the lambda is translated to
            // SQL, the case-insensitive comparison follows the database collation rather than .NET
            // ordinal rules.
            return
                ent.SECHIST.FirstOrDefault(r =>
                (r.H_Type.Equals(type, StringComparison.OrdinalIgnoreCase)) &&
                (r.H_EnteringDate == enteringDate)
                );

        }
        /// <summary>
        /// Finds a history entry by section, type and entering date, first within the context, then in the database.
        /// </summary>
        /// <param name="ent">entity framework context</param>
        /// <param name="section">[SECHIST].[H_Section_FK]</param>
        /// <param name="type">[SECHIST].[H_Type]</param>
        /// <param name="enteringDate">[SECHIST].[H_EnteringDate]</param>
        /// <returns>SECHIST object or null.</returns>
        public static SECHIST FindBySectionAndTypeAndDate(WCUSEREntities ent, Guid section, string type, DateTime? enteringDate)
        {

            if (string.IsNullOrEmpty(type)) return null;
            // Within context?
            SECHIST locger;
            foreach (ObjectStateEntry report in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(
                r => r.Entity.GetType().Equals(typeof(SECHIST))))
            {
                locger = (SECHIST)report.Entity;
                // This is the same search as FindByTypeAndDate, with the added rule that the
                // section key must match exactly.
                if (locger.H_Section_FK == section &&
                    (type.Equals(locger.H_Type, StringComparison.OrdinalIgnoreCase)) &&
                    (locger.H_EnteringDate == enteringDate)
                )
                {
                    // As above, a report deleted in this context gives null.
                    if (report.State == EntityState.Deleted) return null;
                    return locger;
                }
            }
            return
                ent.SECHIST.FirstOrDefault(r =>
                r.H_Section_FK == section &&
                (r.H_Type.Equals(type, StringComparison.OrdinalIgnoreCase)) &&
                (r.H_EnteringDate == enteringDate)
                );

        }

        #endregion
        #region MeTs

        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
        {
            // This deletes with undo data recorded under the given undo point; the last argument
            // is passed as null.
            return DeleteUndo(ent, obj, undoPoint, user, workstation, options, null);
        }
        #endregion

        #region CTS
        /// <summary>
        /// Creates a new empty SecHistory Business entity.
        /// </summary>
        public SecHistory() { }
        /// <summary>
        /// Creates a new SecHistory Business entity from its SECHIST Database representation.
        /// </summary>
        /// <param name="obj">Object to wrap.</param>
        public SecHistory(SECHIST obj) : base(obj) { }
        /// <summary>
        /// Crea un nuevo SecHistory con un objeto SecHistory como base.
        /// </summary>
        /// <param name="obj">Entidad base.</param>
        public SecHistory(SECHIST[] obj)
            : base(obj)
        {
        }

        /// <summary>
        /// Creates a new SecHistory instance to hold an exception.
        /// </summary>
        /// <param name="err">Error Exception to report.</param>
        public SecHistory(Exception err) : base(err) { }
        #endregion CTS

        #region This'n'That
        /// <summary>
        /// Database-wide search for SECHIST entities. Using Entity Frameworks.
        /// </summary>
        /// <param name="ent">Entity Framework context.</param>
        /// <param name="skip">Number of rows to skip.</param>
        /// <param name="take">Number of rows to take.</param>
        /// <param name="criteria">Filter.</param>
        /// <param name="orderBy">Order expression.</param>
        /// <returns>Array of SECHIST entities.</returns>
        public static SECHIST[] SECHISTS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            // Skip and take page through the results in the given order, for example skip 40, take
            // 20 returns rows 41 to 60.
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

        #endregion This'n'That
    }
}
