/*
 * Describes a linked external document or webpage with its module, permissions and URLs. Unlike
 * LucityDocument, it does not derive from LucityBaseObject.
 */
namespace TORLATIX.ValvaRia.DataExchange.Lucity.Model
{
    public class LucityExternalDocument
    {
        public int AutoNumber { get; set; }
        public bool CanConfigureDocumentLinks { get; set; }
        public bool CanDelete { get; set; }
        public bool CanEdit { get; set; }
        public string Description { get; set; }
        public string FileName { get; set; }
        public bool IsWebpage { get; set; }
        public int ModuleID { get; set; }
        public bool PublicallyAvailable { get; set; }
        public string Path { get; set; }
        public string RowVersion { get; set; }
        /// <summary>
        /// URL and Url are two distinct properties, and each keeps its own value.
        /// </summary>
        public string URL { get; set; }
        public string Url { get; set; }
        public string ViewDocumentUrl { get; set; }

    }
}
