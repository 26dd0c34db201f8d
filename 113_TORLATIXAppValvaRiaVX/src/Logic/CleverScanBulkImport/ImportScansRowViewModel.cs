/*
 * Wraps one scan as an editable row. The scan's fields are exposed read-only, and the flags are
 * added beside them. Import starts as true. GetScanInfo returns the wrapped object for the actual
 * import.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.CleverScanBulkImport
{
    class ImportScansRowViewModel
    {
        CleverScanScanInfo csFile;

        public ImportScansRowViewModel(CleverScanScanInfo csFile)
        {
            this.csFile = csFile;
            this.Import = true;
        }

        public string ScanName { get { return this.csFile.ScanName; } }
        public System.DateTime ScanDate { get { return this.csFile.ScanDate; } }
        public string ScanSize { get { return this.csFile.ScanSize; } }
        public string ManholeName { get { return this.csFile.ManholeName; } }
        public bool Import { get; set; }
        /// <summary>
        /// HasScan and ManholeExists are not set here and start as false until something else
        /// assigns them.
        /// </summary>
        public bool HasScan { get; set; }
        public bool ManholeExists { get; set; }

        internal CleverScanScanInfo GetScanInfo()
        {
            return this.csFile;
        }
    }
}
