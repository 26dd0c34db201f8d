/*
 * Holds a scan job's name and status string, with predicates that compare that string against
 * fixed values and methods that overwrite it; only jobName and status reach JSON.
 */
using Newtonsoft.Json;

namespace TORLATIX.ValvaRia.AI.SDK.WebScanner.Model
{
    public class JobStatus
    {
        [JsonProperty("jobName")]
        public string JobName { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; } = "INITIALIZED";

        [JsonIgnore]
        public bool HasSucceeded { get { return Status == "SUCCEEDED"; } }

        [JsonIgnore]
        public bool HasUploadFailed { get { return Status == "UPLOAD FAILED"; } }

        [JsonIgnore]
        public bool HasFailed { get { return Status == "FAILED"; } }

        [JsonIgnore]
        public bool IsRunning { get { return Status == "RUNNING"; } }

        [JsonIgnore]
        public bool IsStarting { get { return Status == "STARTING"; } }

        [JsonIgnore]
        public bool IsUploading { get { return Status == "UPLOADING"; } }

        [JsonIgnore]
        public bool HasCompleted { get { return Status == "COMPLETED"; } }

        /// <summary>
        /// STARTING and RUNNING count here as well as in their own checks, while WAITING, UPLOADING
        /// and POST-PROCESSING do not count as processing.
        /// </summary>
        [JsonIgnore]
        public bool IsProcessing { get { return (Status == "SUBMITTED" || Status == "PENDING" || Status == "RUNNABLE" || Status == "STARTING" || Status == "RUNNING" || Status == "JOB CREATED"); } }

        /// <summary>
        /// Each setter writes a fixed string, and the comparisons are exact and case-sensitive, so
        /// the predicates match only these spellings.
        /// </summary>
        public void Completed()
        {
            Status = "COMPLETED";
        }

        public void Waiting()
        {
            Status = "WAITING";
        }

        public void Running()
        {
            Status = "RUNNING";
        }

        public void Uploading()
        {
            Status = "UPLOADING";
        }

        public void JobCreated()
        {
            Status = "JOB CREATED";
        }

        public void UploadFailed()
        {
            Status = "UPLOAD FAILED";
        }

        public void Succeeded()
        {
            Status = "SUCCEEDED";
        }

        public void PostProcessing()
        {
            Status = "POST-PROCESSING";
        }
    }
}
