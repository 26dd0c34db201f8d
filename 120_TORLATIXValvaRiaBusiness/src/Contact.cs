/*
 * Wraps the EF CONTACT row type in the shared BaseObjects layer, adding column-name constants, a
 * constructor for one new unsaved contact, and lookups by name, address and type. Both lookups go
 * through Find. Find first checks the entries the context has added, modified or deleted but not
 * yet saved, and only then falls back to the stored rows. A contact created earlier in the same
 * unit of work is therefore found before it is written.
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
    public sealed class Contact : BaseObjects<Contact, Data.EF.CONTACT>
    {
        /// <summary>
        /// Each constant equals the name of a CONTACT column.
        /// </summary>
        public const String C_PK = "C_PK";
        public const String C_PARTICIPANT_FK = "C_Participant_FK";
        public const String C_TYPE = "C_Type";
        public const String C_NAME1 = "C_Name1";
        public const String C_NAME2 = "C_Name2";
        public const String C_FUNCTION = "C_Function";
        public const String C_ADDRESS = "C_Address";
        public const String C_PHONE = "C_Phone";
        public const String C_FAX = "C_Fax";
        public const String C_MOBILE = "C_Mobile";
        public const String C_EMAIL = "C_Email";
        public const String C_WEBLINK = "C_WebLink";
        public const String C_APPENDIX = "C_Appendix";
        public const String C_SELECTED = "C_Selected";
        public const String C_SORTORDER = "C_SortOrder";
        public const String C_SYSDATA = "C_SysData";
        public const String C_DELETED = "C_Deleted";
        public const String C_TIMESTAMP = "C_TimeStamp";

        #region Construction

        public Contact()
            : base()
        {

        }

        public Contact(Data.EF.CONTACT obj)
            : base(obj)
        {

        }

        public Contact(Data.EF.CONTACT[] obj)
            : base(obj)
        {

        }

        public Contact(Exception err)
            : base(err)
        {

        }

        /// <summary>
        /// Returns entity rows, not Contact wrappers; criteria, order, skip and take go unchanged
        /// to the base GetObjects.
        /// </summary>
        public static Data.EF.CONTACT[] CONTACTS(Data.EF.WCMETAEntities ent, String criteria, String orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

        /// <summary>A new unsaved contact with its name, address and type.</summary>
        public Contact(string name, string address, string type = "UKN")
            : base(true)
        {
            // Builds a one-element array holding a fresh row whose key is a new Guid, set before
            // CreateEntityKey runs; the columns not named here keep their defaults.
            m_object = new Data.EF.CONTACT[1];
            m_object[0] = new Data.EF.CONTACT { C_PK = Guid.NewGuid(), C_Name1 = name, C_Address = address, C_Type = type };
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }

        /// <summary>The contact with the name, address and type (without regard to case; an empty address or type matches any).</summary>
        public static Data.EF.CONTACT FindByContact(Data.EF.WCMETAEntities ent, string name, string address, string type)
        {
            return Find(ent, null, name, address, type);
        }

        /// <summary>The participant's contact with the name, address and type, as FindByContact.</summary>
        public static Data.EF.CONTACT FindByParticipantAndContact(Data.EF.WCMETAEntities ent, Guid participant, string name, string address, string type)
        {
            return Find(ent, participant, name, address, type);
        }

        /// <summary>
        /// An empty or null name returns null at once. The name test ignores case, and an empty
        /// address or type is not tested, so name "Smith" with type "" matches a stored "SMITH" of
        /// any type. A null participant skips the participant test.
        /// </summary>
        private static Data.EF.CONTACT Find(Data.EF.WCMETAEntities ent, Guid? participant, string name, string address, string type)
        {
            if (string.IsNullOrEmpty(name)) return null;
            Func<Data.EF.CONTACT, bool> match = c => (participant == null || c.C_Participant_FK == participant)
                && name.Equals(c.C_Name1, StringComparison.OrdinalIgnoreCase)
                && (string.IsNullOrEmpty(address) || address.Equals(c.C_Address, StringComparison.OrdinalIgnoreCase))
                && (string.IsNullOrEmpty(type) || type.Equals(c.C_Type, StringComparison.OrdinalIgnoreCase));
            // The first pending entry that matches decides the result: if it is marked deleted the
            // answer is null, even when a stored row would also match.
            foreach (var o in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Deleted)
                         .Where(o => o.Entity is Data.EF.CONTACT && match((Data.EF.CONTACT)o.Entity)))
                return o.State == EntityState.Deleted ? null : (Data.EF.CONTACT)o.Entity;
            // AsEnumerable loads every contact of the participant, or every contact when
            // participant is null, and applies the match in memory.
            return ent.CONTACT.Where(c => participant == null || c.C_Participant_FK == participant).AsEnumerable().FirstOrDefault(match);
        }
        #endregion
    }
}
