/*
 * Holds one operator record as a plain mutable entity, with scalar columns for identity, contact
 * data, rates and bookkeeping, plus two link collections of EQOPX and WGOPX rows. The class
 * carries no logic. Related link rows are reached only through the two collections, while the _REF
 * fields are bare Guid values with no navigation here.
 */
using System;
using System.Collections.Generic;

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities
{
    public class OPERATOR
    {
        /// <summary>
        /// Creates both collections as empty HashSets so a new operator can take link rows before
        /// it is saved. WGOPX does not override Equals, so its set ignores a second Add of the same
        /// instance but keeps two distinct instances that have equal keys.
        /// </summary>
        public OPERATOR()
        {
            EQOPX = new HashSet<EQOPX>();
            WGOPX = new HashSet<WGOPX>();
        }

        public Guid OP_PK { get; set; }
        /// <summary>
        /// Nullable Guid with no matching navigation property, so nothing in this class loads or
        /// checks the row it names.
        /// </summary>
        public Guid? OP_Operator_REF { get; set; }
        public string OP_Key { get; set; }
        public string OP_Type { get; set; }
        public string OP_Language { get; set; }
        public string OP_Title { get; set; }
        public string OP_Display { get; set; }
        public string OP_CallSign { get; set; }
        public string OP_Name1 { get; set; }
        public string OP_Name2 { get; set; }
        public string OP_Address1 { get; set; }
        public string OP_Address2 { get; set; }
        public string OP_ZipCode { get; set; }
        public string OP_City { get; set; }
        public string OP_Country { get; set; }
        public string OP_Disposability { get; set; }
        public string OP_OperatingState { get; set; }
        public decimal? OP_ServiceTime { get; set; }
        public string OP_CertificateNo { get; set; }
        public string OP_Internal { get; set; }
        public string OP_InternalMail { get; set; }
        public string OP_Home { get; set; }
        public string OP_HomeMail { get; set; }
        public string OP_Mobile { get; set; }
        public string OP_MobileMail { get; set; }
        public string OP_Memo { get; set; }
        public int? OP_FunctionMask { get; set; }
        public string OP_PersonnelNo { get; set; }
        /// <summary>
        /// Age and birthday are stored side by side; nothing here derives one from the other or
        /// keeps them in step.
        /// </summary>
        public int? OP_Age { get; set; }
        public DateTime? OP_Birthday { get; set; }
        public string OP_Function { get; set; }
        public string OP_Profession { get; set; }
        public string OP_PictureFile { get; set; }
        public byte[] OP_PictureImage { get; set; }
        public string OP_SocialSecurityNo { get; set; }
        public string OP_PayrollAccount { get; set; }
        public string OP_CostCenterNo { get; set; }
        public decimal? OP_HourlyRate1 { get; set; }
        public decimal? OP_HourlyRate2 { get; set; }
        public string OP_Foreign_REF { get; set; }
        public int? OP_SortOrder { get; set; }
        public decimal? OP_SysData { get; set; }
        public DateTime? OP_Deleted { get; set; }
        public DateTime? OP_TimeStamp { get; set; }

        public virtual ICollection<EQOPX> EQOPX { get; set; }
        public virtual ICollection<WGOPX> WGOPX { get; set; }
    }
}
