/*
 * Describes one local file to upload: its storage key, its path on disk and its size in bytes.
 */
namespace TORLATIX.ValvaRia.WebIntegration.WebPublish.Models
{
    public class FileData
    {
        public FileData(string fileKey, string localFilePath, long fileSize)
        {
            FileKey = fileKey;
            LocalFilePath = localFilePath;
            FileSize = fileSize;
        }

        public string FileKey { get; set; }
        public string LocalFilePath { get; set; }
        /// <summary>
        /// Compared against fixed byte limits in WebUploadService to pick the upload pass and
        /// whether a presigned URL is requested.
        /// </summary>
        public long FileSize { get; set; }
    }
}
