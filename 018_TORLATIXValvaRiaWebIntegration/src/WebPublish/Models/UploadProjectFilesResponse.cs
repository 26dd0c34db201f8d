/*
 * Collects the result of a project upload: a status, the error messages gathered per failed file,
 * and the total bytes transferred. It also maps the status onto the status shown during an upload.
 */
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.WebIntegration.WebPublish.Models
{
    public class UploadProjectFilesResponse
    {
        public UploadProjectFilesResponse()
        {
            // Created empty so parallel upload threads can append to it without a null check.
            ErrorNotifications = new List<string>();
        }
        public UploadProjectFilesResponse(UploadProjectStatus status) : this()
        {
            Status = status;
        }
        public UploadProjectStatus Status { get; set; }
        public List<string> ErrorNotifications { get; private set; }
        public long TotalTransferredBytes { get; set; }
        /// <summary>
        /// Joins the messages one per line; gives an empty string when there are none.
        /// </summary>
        public string ErrorNotificationsFormattedText => string.Join(Environment.NewLine, ErrorNotifications);

        /// <summary>
        /// Succeeded maps to Uploading, not a finished state; Cancelled maps to Cancelling.
        /// </summary>
        public UploadStatus MapStatusToUploadStatus()
        {
            switch (Status)
            {
                case UploadProjectStatus.Cancelled:
                    return UploadStatus.Cancelling;
                case UploadProjectStatus.Failed:
                    return UploadStatus.Failed;
                case UploadProjectStatus.Succeeded:
                    return UploadStatus.Uploading;
                default:
                    return UploadStatus.None;
            }
        }
    }
}
