/*
 * Relative job-service paths grouped by job kind, where each kind has a submit path and one or
 * more paths to fetch results, images or a package.
 */
namespace Web.CommonModels
{
    /// <summary>
    /// Endpoints of WcsService.
    /// </summary>
    public static class WcsEndpoints
    {
        /// <summary>
        /// Status paths sit under common/ rather than under a job-kind prefix.
        /// </summary>
        public const string CommonGetJobStatus = "common/job_status";
        public const string CommonGetJobStatuses = "common/jobs_statuses";

        public const string AiSubmitJob = "ai_scan/submit";
        /// <summary>
        /// A second AI submit path beside ai_scan/submit.
        /// </summary>
        public const string AiSubmitPanoJob = "ai_scan/panoramo";
        public const string AiGetResults = "ai_scan/results";
        public const string AiGetImages = "ai_scan/images";

        public const string ManholeReconstructionSubmitJob = "manhole_reconstruction/submit";
        public const string ManholeReconstructionGetPackage = "manhole_reconstruction/package";

        public const string PanoramoConversionSubmitJob = "pano_conversion/submit";
        public const string PanoramoConversionGetPackage = "pano_conversion/package";

        public const string ManholePartsDetectionSubmitJob = "manhole_parts_detection/submit";
        public const string ManholePartsDetectionGetResults = "manhole_parts_detection/results";
    }
}
