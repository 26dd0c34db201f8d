/*
 * Plain data carriers for publishing a project to the web. UploadInfo holds the status, error,
 * file type, date, size and project of one upload. The two EventArgs classes hand a ProjectInfo to
 * event handlers; the upload variant also carries the upload file type and the work-order flag.
 * ValidateDatabaseIntegrityExeption carries an integrity-check message as its exception text.
 */
using TORLATIX.ValvaRia.WebIntegration.Model;
using System;

namespace TORLATIX.ValvaRia.WebIntegration.WebPublish
{
    public class UploadInfo
    {
        public UploadStatus Status { get; set; }

        public UploadError Error { get; set; }

        public UploadFiles UploadFileType { get; set; }

        public DateTime UploadedDate { get; set; }

        public long PojectSize { get; set; }

        public ProjectInfo ProjectInfo { get; set; }

        public bool ShouldUpdateWorkOrder { get; set; }
        public UploadInfo()
        {
        }
    }

    public class ProjectUploadedEventArgs : EventArgs
    {
        public ProjectInfo Project { get; private set; }
        public bool ShouldUpdateWorkOrder { get; private set; }

        /// <summary>
        /// shouldUpdateWorkOrder defaults to true, so callers that omit it ask for the work order
        /// to be updated. All three values are set once here and cannot be changed from outside
        /// afterwards.
        /// </summary>
        public ProjectUploadedEventArgs(ProjectInfo project, UploadFiles uploadFileType, bool shouldUpdateWorkOrder = true)
        {
            this.Project = project;
            this.UploadFileType = uploadFileType;
            this.ShouldUpdateWorkOrder = shouldUpdateWorkOrder;
        }

        public UploadFiles UploadFileType { get; private set; }
    }

    public class ProjectOnWebEventArgs : EventArgs
    {
        public ProjectInfo Project { get; private set; }

        public ProjectOnWebEventArgs(ProjectInfo project)
        {
            this.Project = project;
        }
    }

    public class ValidateDatabaseIntegrityExeption : Exception
    {
        public ValidateDatabaseIntegrityExeption(string message) : base(message) { }
    }

}
