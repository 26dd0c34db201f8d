/*
 * Holds the inputs for sending one part of a multipart upload: the source file, its target key,
 * the upload session id, and the part's number and starting offset.
 */
namespace TORLATIX.ValvaRia.WebIntegration.WebPublish.Models
{
    public class UploadFilePartArgs 
    {
        public UploadFilePartArgs(string inputFilePath, string outputKey, string multipartUploadId, long filePosition, int partNumber)
        {
            InputFilePath = inputFilePath;
            OutputKey = outputKey;
            MultipartUploadId = multipartUploadId;
            FilePosition = filePosition;
            PartNumber = partNumber;
        }

        public string InputFilePath { get; set; }
        public string OutputKey { get; set; }
        public string MultipartUploadId { get; set; }
        /// <summary>
        /// Byte offset in the input file where this part's data starts.
        /// </summary>
        public long FilePosition { get; set; }
        public int PartNumber { get; set; }
    }
}
