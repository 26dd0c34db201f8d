/*
 * Carries one document record as plain settable properties on top of LucityBaseObject. It has no
 * methods, so nothing here checks, converts or links any of these values.
 */
namespace TORLATIX.ValvaRia.DataExchange.Lucity.Model
{
    public class LucityDocument : LucityBaseObject
    {
        public string[] M_BrokenRules { get; set; }
        /// <summary>
        /// Nullable, unlike AutoNumber, RecordID and ModuleID, which hold 0 when never set.
        /// </summary>
        public int? M_ProcessID { get; set; }
        public int? M_RealGridID { get; set; }
        public string[][] R_OtherModuleProperties { get; set; }
        public bool AlwaysOpenDirectly { get; set; }
        public int AutoNumber { get; set; }
        public bool CanConfigureFileOpens { get; set; }
        /// <summary>
        /// These flags are separate from the inherited ObjectCanBeDeleted and ObjectCanBeEdited,
        /// and nothing here keeps them in step.
        /// </summary>
        public bool CanDelete { get; set; }
        public bool CanDeleteFile { get; set; }
        public bool CanEdit { get; set; }
        public string CommonID { get; set; }
        public bool CopyToWorkOrder { get; set; }
        public string Description { get; set; }
        public bool FileCanBeDeleted { get; set; }
        public string FileName { get; set; }
        public int? FileSize { get; set; }
        public string FileType { get; set; }
        public bool FileWasUploaded { get; set; }
        public bool IsWebpage { get; set; }
        public string LastModifiedBy { get; set; }
        /// <summary>
        /// Modification date and time are kept as separate strings and are not parsed into
        /// DateTime.
        /// </summary>
        public string LastModifiedDate { get; set; }
        public string LastModifiedTime { get; set; }
        public string ModuleDescription { get; set; }
        public int ModuleID { get; set; }
        public string Path { get; set; }
        public bool PublicallyAvailable { get; set; }
        public int RecordID { get; set; }
        public string RowVersion { get; set; }
        public string Url { get; set; }
        public string ViewDocumentUrl { get; set; }
    }
}
