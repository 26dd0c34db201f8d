/*
 * Result record kept per project after a download attempt: final status, error, size and finish
 * time.
 */
using System;

namespace TORLATIX.ValvaRia.WebIntegration.WebPublish
{
    public class DownloadInfo
    {
        public DownloadStatus Status { get; set; }
        public DownloadError Error { get; set; }
        public long ProjectSize { get; set; }
        public DateTime DownloadedDate { get; set; }
    }
}
