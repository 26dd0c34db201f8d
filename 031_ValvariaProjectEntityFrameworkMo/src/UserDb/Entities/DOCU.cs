/*
 * Holds one document record as plain settable properties and owns a set of DOCUX link rows. Each
 * link row points back to its document through DX_Docu_FK and its navigation reference.
 */
using System;
using System.Collections.Generic;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class DOCU
    {
        /// <summary>
        /// DOCUX starts as an empty HashSet, so callers can add links at once without a null check.
        /// The class does not override Equals, so adding the same DOCUX instance twice keeps one
        /// entry.
        /// </summary>
        public DOCU()
        {
            DOCUX = new HashSet<DOCUX>();
        }

        public Guid DOC_PK { get; set; }
        public Guid? DOC_TableDir_REF { get; set; }
        public Guid? DOC_Record_REF { get; set; }
        public string DOC_Type { get; set; }
        public string DOC_Version { get; set; }
        public string DOC_Key { get; set; }
        public string DOC_Description { get; set; }
        public Guid? DOC_HostDir_REF { get; set; }
        public string DOC_FilePath { get; set; }
        public string DOC_FileName { get; set; }
        public string DOC_FileType { get; set; }
        public string DOC_Source { get; set; }
        public string DOC_Process { get; set; }
        public DateTime? DOC_CreationDate { get; set; }
        public DateTime? DOC_CreationTime { get; set; }
        public string DOC_Creator { get; set; }
        public string DOC_State { get; set; }
        public int? DOC_TestJournal { get; set; }
        public string DOC_MetaData { get; set; }
        /// <summary>
        /// DOC_Preview holds its byte array by reference, so changing that array after assigning it
        /// also changes the stored preview.
        /// </summary>
        public byte[] DOC_Preview { get; set; }
        public string DOC_Memo { get; set; }
        public string DOC_Foreign_REF { get; set; }
        public int? DOC_SortOrder { get; set; }
        public decimal? DOC_SysData { get; set; }
        public DateTime? DOC_Deleted { get; set; }
        public DateTime? DOC_TimeStamp { get; set; }

        public virtual ICollection<DOCUX> DOCUX { get; set; }
    }
}
