/*
 * Holds one contact record as plain get/set properties with no behaviour or validation. Every
 * value except the Guid key C_PK is nullable or a reference type, so a new instance starts with
 * all of them null and C_PK as Guid.Empty.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities
{
    public class CONTACT
    {
        public Guid C_PK { get; set; }
        public Guid? C_Participant_FK { get; set; }
        public string C_Type { get; set; }
        public string C_Name1 { get; set; }
        public string C_Name2 { get; set; }
        public string C_Function { get; set; }
        public string C_Address { get; set; }
        public string C_Phone { get; set; }
        public string C_Fax { get; set; }
        public string C_Mobile { get; set; }
        public string C_Email { get; set; }
        public string C_WebLink { get; set; }
        public byte[] C_Appendix { get; set; }
        public bool? C_Selected { get; set; }
        public int? C_SortOrder { get; set; }
        public decimal? C_SysData { get; set; }
        public DateTime? C_Deleted { get; set; }
        public DateTime? C_TimeStamp { get; set; }
    }
}
