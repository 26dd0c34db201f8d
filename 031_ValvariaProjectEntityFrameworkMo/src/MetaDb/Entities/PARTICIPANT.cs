/*
 * Holds one participant record, with separate nullable flags for the client, contractor, manager
 * and mandator roles, addresses, letter texts, payment settings and login fields. Three
 * collections tie it to the rows that reference it: packers naming it as manufacturer, its history
 * entries, and its property links through PROPX. Every field is a plain auto-property, so the
 * class enforces no rule among them.
 */
using System;
using System.Collections.Generic;

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities
{
    public class PARTICIPANT
    {
        /// <summary>
        /// Creates the three collections up front so callers can add child rows to a new
        /// participant without a null check. PACKER, PARTHIST and PROPX do not override Equals, so
        /// each set compares entries by reference.
        /// </summary>
        public PARTICIPANT()
        {
            PACKER = new HashSet<PACKER>();
            PARTHIST = new HashSet<PARTHIST>();
            PROPX = new HashSet<PROPX>();
        }

        public Guid P_PK { get; set; }
        public Guid? P_Participant_REF { get; set; }
        public string P_Key { get; set; }
        public string P_Type { get; set; }
        public string P_AddressType { get; set; }
        public string P_Language { get; set; }
        public string P_Display { get; set; }
        public string P_Title { get; set; }
        public string P_Name1 { get; set; }
        public string P_Name2 { get; set; }
        public string P_Name3 { get; set; }
        public string P_Name4 { get; set; }
        public string P_Address1 { get; set; }
        public string P_Address2 { get; set; }
        public string P_Address3 { get; set; }
        public string P_Address4 { get; set; }
        public string P_POBox { get; set; }
        public string P_ZipCode { get; set; }
        public string P_City { get; set; }
        public string P_Country { get; set; }
        /// <summary>
        /// Kept as a raw int; this class defines no meaning for its bits and never tests them.
        /// </summary>
        public int? P_MailMask { get; set; }
        public string P_AddressNo { get; set; }
        public string P_Salutation { get; set; }
        public string P_Reference { get; set; }
        public string P_Responsible { get; set; }
        public Guid? P_Responsible1_REF { get; set; }
        public Guid? P_Responsible2_REF { get; set; }
        public string P_MemoExt { get; set; }
        public string P_MemoInt { get; set; }
        public string P_LogoFile { get; set; }
        public byte[] P_LogoImage { get; set; }
        public string P_HeaderText { get; set; }
        public string P_FooterText { get; set; }
        public string P_PromoText { get; set; }
        public string P_LetterTitle { get; set; }
        public decimal? P_Discount { get; set; }
        /// <summary>
        /// These bool? flags have three states, and null is distinct from false, so any code that
        /// reads a missing value as false has to do that itself.
        /// </summary>
        public bool? P_OrderRequired { get; set; }
        public bool? P_PartialInvoice { get; set; }
        public bool? P_Prepayment { get; set; }
        public int? P_CustomerLevel { get; set; }
        public Guid? P_TermsOfPayment_REF { get; set; }
        public int? P_FunctionMask { get; set; }
        public bool? P_Secured { get; set; }
        /// <summary>
        /// The role flags are independent nullable values; nothing here stops a participant from
        /// being both client and contractor, or from having none set.
        /// </summary>
        public bool? P_IsClient { get; set; }
        public bool? P_IsContractor { get; set; }
        public bool? P_IsManager { get; set; }
        public bool? P_IsMandator { get; set; }
        public bool? P_IsDefault { get; set; }
        public string P_Phone { get; set; }
        public string P_Fax { get; set; }
        public string P_Mobile { get; set; }
        public string P_Email { get; set; }
        public string P_WebLink { get; set; }
        public Guid? P_UserGroup { get; set; }
        public string P_UserName { get; set; }
        public string P_Password { get; set; }
        public string P_LanID { get; set; }
        public string P_Foreign_REF { get; set; }
        public int? P_SortOrder { get; set; }
        public decimal? P_SysData { get; set; }
        public DateTime? P_Deleted { get; set; }
        public DateTime? P_TimeStamp { get; set; }

        public virtual ICollection<PACKER> PACKER { get; set; }
        public virtual ICollection<PARTHIST> PARTHIST { get; set; }
        public virtual ICollection<PROPX> PROPX { get; set; }
    }
}
