using TORLATIX.ValvaRia.AI.SDK.WebScanner.Model;
using System.Threading;

namespace TORLATIX.ValvaRia.AI.SDK.WebScanner.Interface
{
    public interface IWebScannerClient 
    {
        /// <summary>
        /// Get a signed upload url for an mp4 file
        /// </summary>
        UploadUrl GetSignedUploadUrl();

        /// <summary>
        /// Uses a Post method to pass a JSON object to
        /// the WebScanner
        /// </summary>
        /// <param name="job">ScanJob object</param>
        bool SubmitJob(ScanJob job);

        /// <summary>
        /// jobKey identifies a job previously passed to SubmitJob.
        /// </summary>
        JobStatus GetJobStatus(string jobKey);

        string GetJobResults(string jobKey);

        /// <summary>
        /// The token source is passed so the caller can cancel a long upload; the result reports
        /// whether it finished.
        /// </summary>
        bool UploadVideo(UploadUrl url, string packageFile, CancellationTokenSource cancelToken);
    }
}
