using System;
namespace TORLATIX.ValvaRia.WebIntegration.Model
{
    /// <summary>
    /// Web model class for initializing upload process.
    /// </summary>
    public class WebInitUploadProcessResponseModel
    {
        /// <summary>
        /// Contains BucketName for upload.
        /// </summary>
        public string BucketName { get; set; }
        /// <summary>
        /// Contains Guid from local project. It can be empty if sacn has not been downloaded loacly.
        /// </summary>
        public Guid ProjectId { get; set; }
        /// <summary>
        /// Contains Guid from web server project.
        /// </summary>
        public Guid WebProjectId { get; set; }
    }
}
