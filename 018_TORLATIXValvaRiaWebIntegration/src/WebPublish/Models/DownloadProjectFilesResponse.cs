/*
 * Wraps the outcome of a project download and translates it into the status shown during a
 * download: a successful download moves on to Attaching, a cancelled one to Cancelling, and any
 * other value becomes None.
 */
namespace TORLATIX.ValvaRia.WebIntegration.WebPublish.Models
{
    public class DownloadProjectFilesResponse
    {
        public DownloadProjectStatus Status { get; set; }

        public DownloadProjectFilesResponse(DownloadProjectStatus status)
        {
            Status = status;
        }

        /// <summary>
        /// Succeeded maps to Attaching rather than to a finished state, so a successful download
        /// still has a step to go.
        /// </summary>
        public DownloadStatus MapStatusToDownloadStatus()
        {
            switch (Status)
            {
                case DownloadProjectStatus.Cancelled:
                    return DownloadStatus.Cancelling;
                case DownloadProjectStatus.Failed:
                    return DownloadStatus.Failed;
                case DownloadProjectStatus.Succeeded:
                    return DownloadStatus.Attaching;
                default:
                    return DownloadStatus.None;
            }
        }
    }
}
