/*
 * Reports upload progress for one queued project as a current value against a maximum, together
 * with its queue position and status.
 */
namespace TORLATIX.ValvaRia.WebIntegration.Model
{
    public class ProjectUploadProgressModel
    {
        public int CurrentProgress { get; set; }
        public int MaxProgress { get; set; }
        public string ProjectFolderName { get; set; }
        public string ProjectName { get; set; }
        public System.Guid ProjectId { get; set; }
        public int CurrentQueuePosition { get; set; }
        public ProjectUploadProgressStatus Status { get; set; }
    }
}
