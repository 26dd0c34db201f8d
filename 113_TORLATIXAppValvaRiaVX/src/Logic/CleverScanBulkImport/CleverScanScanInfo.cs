/*
 * Holds one found scan with its name, date, size text, manhole name and path; the reader sets
 * ZipFilePath and IsZipFile only for scans read from an archive.
 */
using System;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.CleverScanBulkImport
{
    class CleverScanScanInfo
    {
        public bool IsZipFile { get; set; }
        public string ScanName { get; set; }
        public DateTime ScanDate { get; set; }
        public string ScanSize { get; set; }
        public string ManholeName { get; set; }
        public string ScanPath { get; set; }
        public string ZipFilePath { get; set; }
        public decimal? DepthInMeters { get; set; }
    }
}
