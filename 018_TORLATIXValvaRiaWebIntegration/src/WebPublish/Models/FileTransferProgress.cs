/*
 * Carries one progress report, either bytes transferred for a named file or a control signal such
 * as ClearAllProgress.
 */
namespace TORLATIX.ValvaRia.WebIntegration.WebPublish.Models
{
    public class FileTransferProgress
    {
        public long FileTransferredBytes { get; internal set; }
        public string FileName { get; set; }
        public ProgressType ProgressType { get; internal set; }

        /// <summary>
        /// Leaves ProgressType at its default, so UploadService treats it as a byte count.
        /// </summary>
        public FileTransferProgress(string fileName, long fileTransferredBytes)
        {
            FileTransferredBytes = fileTransferredBytes;
            FileName = fileName;
        }

        /// <summary>
        /// Leaves FileName null.
        /// </summary>
        public FileTransferProgress(ProgressType progressType)
        {
            this.ProgressType = progressType;
        }
    }
}
