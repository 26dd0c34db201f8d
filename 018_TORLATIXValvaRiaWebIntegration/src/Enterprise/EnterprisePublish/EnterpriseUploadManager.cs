/*
 * Queues enterprise work orders for upload through the shared UploadManager and reacts to its
 * upload events. Public methods accept a work order id, a work order record or its project; id
 * overloads look the record up in the local enterprise repository, and queueing calls add a
 * timestamped line to the static WorkOrderQueueLogs. When an upload of an enterprise project
 * succeeds, the handler pushes the upload type and the ReadyToReview status to the server, forces
 * a repository synchronization and raises EnterpriseUploadedProjectUpdated. LogOut detaches the
 * handlers and replaces the lazy singleton so the next access builds a fresh, newly subscribed
 * instance.
 */
namespace TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterprisePublish
{
    using TORLATIX.Core;
    using TORLATIX.Core.Logs;
    using TORLATIX.Core.UI;
    using TORLATIX.ValvaRia.Template;
    using TORLATIX.ValvaRia.WebIntegration;
    using TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterpriseApi;
    using TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterpriseApi.Model;
    using TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterprisePublish;
    using TORLATIX.ValvaRia.WebIntegration.Enterprise.Repository;
    using TORLATIX.ValvaRia.WebIntegration.Enterprise.Synchronization;
    using TORLATIX.ValvaRia.WebIntegration.Model;
    using TORLATIX.ValvaRia.WebIntegration.WebPublish;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    using System.Windows.Forms.VisualStyles;

    public class EnterpriseUploadManager
    {
        #region Fields

        private const string CLASS_NAME = "TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterprisePublish.EnterpriseUploadManager";

        /// <summary>
        /// Lazy with no factory builds the instance through the public parameterless constructor;
        /// LogOut swaps in a new Lazy, so Instance can return a different object after logout.
        /// </summary>
        private static Lazy<EnterpriseUploadManager> _instance = new Lazy<EnterpriseUploadManager>();
        private static ILogger _logger = Logger.Get<EnterpriseUploadManager>(VXComponent.CorResAdmin);
        private readonly EnterpriseProjectApiService _enterpriseProjectApi;

        /// <summary>
        /// Timestamped queue and failure messages, shared by every instance and replaced with an
        /// empty list on LogOut.
        /// </summary>
        public static List<string> WorkOrderQueueLogs = new List<string>();

        /// <summary>
        /// The {projectName} token in these templates is filled with string.Replace, not
        /// string.Format.
        /// </summary>
        private string LogAddedToQueue = Translation.Txt(CLASS_NAME, "LogAddedToQueue", "Project {projectName} added to queue.");
        private string LogUploadFinished = Translation.Txt(CLASS_NAME, "LogUploadFinished", "Upload {projectName} finished.");
        private string LogUploadFailed = Translation.Txt(CLASS_NAME, "LogUploadFailed", "Upload {projectName} failed.");
        private string LogWithMedia = Translation.Txt(CLASS_NAME, "LogWithMedia", "with media");
        private string LogUpdateStatusFailed = Translation.Txt(CLASS_NAME, "LogUpdateStatusFailed", "Update status of {projectName} failed.");

        #endregion

        #region Singleton

        public static EnterpriseUploadManager Instance => _instance.Value;

        #endregion

        #region Events
        
        /// <summary>
        /// Raised with the UploadManager's own event args, only after the work order type and
        /// status were updated without error.
        /// </summary>
        public event EventHandler<ProjectUploadedEventArgs> EnterpriseUploadedProjectUpdated;
        #endregion

        #region Constructors

        public EnterpriseUploadManager()
        {
            _enterpriseProjectApi = new EnterpriseProjectApiService();

            // The handlers subscribe to the UploadManager singleton; LogOut unsubscribes them.
            UploadManager.Instance.UploadedProjectUpdated += UploadManager_UploadedProjectUpdated;
            UploadManager.Instance.UploadedProjectFailed += Instance_UploadedProjectFailed;
            UploadManager.Instance.ProjectUploadFailed += UploadManager_ProjectUploadFailed;
        }

        #endregion

        #region Methods
        
        /// <summary>
        /// Looks up the work order by ProjectId; if none is found the next overload throws
        /// ArgumentNullException.
        /// </summary>
        public void AddWorkOrderToSubmitData(Guid workOrderId)
        {
            // get work order info from db with its project collection
            var workOrder = EnterpriseUserProjectRepository.Execute(ctx
                => ctx.WorkOrders.FirstOrDefault(i => i.ProjectId == workOrderId));

            AddWorkOrderToSubmitData(workOrder);
        }
        
        public void AddWorkOrderToSubmitData(WorkOrderInfo workOrderInfo)
        {
            if (workOrderInfo == null)
                throw new ArgumentNullException(nameof(workOrderInfo));

            AddWorkOrderToSubmitData(workOrderInfo.ProjectInfo);

            _logger.Info($"Added the work order {workOrderInfo.Id} to submit queue");
        }
        
        public void AddWorkOrderToSubmitData(ProjectInfo projectInfo)
        {
            // The queue log line is written after the project is queued, so it is skipped if
            // AddProjectToUpload throws.
            UploadManager.Instance.AddProjectToUpload(projectInfo);

            WorkOrderQueueLogs.Add(
                $"{DateTime.Now} - {LogAddedToQueue.Replace("{projectName}", projectInfo.ProjectName)}");
        }
        
        public void AddWorkOrderToUploadMedias(Guid workOrderId)
        {
            // get work order info from db with its project collection
            var workOrder = EnterpriseUserProjectRepository.Execute(ctx
                => ctx.WorkOrders.FirstOrDefault(i => i.ProjectId == workOrderId));

            AddWorkOrderToUploadMedias(workOrder);
        }
        
        public void AddWorkOrderToUploadMedias(WorkOrderInfo workOrderInfo)
        {
            if (workOrderInfo == null)
                throw new ArgumentNullException(nameof(workOrderInfo));

            AddWorkOrderToUploadMedias(workOrderInfo.ProjectInfo);

            _logger.Info($"Added the work order {workOrderInfo.Id} to upload medias queue");
        }
        
        public void AddWorkOrderToUploadMedias(ProjectInfo projectInfo)
        {
            // UploadFiles.All queues media files too; the log line appends the translated "with
            // media" text to the project name.
            UploadManager.Instance.AddProjectToUpload(projectInfo, UploadFiles.All);

            WorkOrderQueueLogs.Add(
                $"{DateTime.Now} - {LogAddedToQueue.Replace("{projectName}", projectInfo.ProjectName + " " + LogWithMedia)}");
        }
        
        /// <summary>
        /// Queues a full upload, media included, with ShouldUpdateWorkOrderStatus turned off, and
        /// writes no queue log line.
        /// </summary>
        public void AddProjectToUploadWithoutSubmit(ProjectInfo projectInfo)
        {
            var uploadProjectInfo = UploadManager.Instance.PrepareUploadProjectInfo(projectInfo);
            uploadProjectInfo.UploadFiles = UploadFiles.All;
            uploadProjectInfo.ShouldUpdateWorkOrderStatus = false;
            UploadManager.Instance.AddProjectToUpload(uploadProjectInfo);
        }
        
        /// <summary>
        /// Returns what UploadManager reports for removal; an id with no local work order throws
        /// ArgumentNullException.
        /// </summary>
        public bool RemoveWorkOrderFromQueue(Guid workOrderId)
        {
            var workOrder = EnterpriseUserProjectRepository.Execute(ctx
                => ctx.WorkOrders.FirstOrDefault(i => i.ProjectId == workOrderId));

            return RemoveFromQueue(workOrder);
        }
        
        public bool RemoveFromQueue(WorkOrderInfo workOrderInfo)
        {
            if (workOrderInfo == null)
                throw new ArgumentNullException(nameof(workOrderInfo));

            return UploadManager.Instance.RemoveProjectFromQueue(workOrderInfo.ProjectInfo);
        }
        
        public void LogOut()
        {
            // The static log list is replaced, not cleared, so lists already handed out keep their
            // old entries.
            WorkOrderQueueLogs = new List<string>();
            // Detach this instance from UploadManager events so only the next instance handles them.
            UploadManager.Instance.UploadedProjectUpdated -= UploadManager_UploadedProjectUpdated;
            UploadManager.Instance.UploadedProjectFailed -= Instance_UploadedProjectFailed;
            UploadManager.Instance.ProjectUploadFailed -= UploadManager_ProjectUploadFailed;
            // Resetting the Lazy means the next Instance access runs the constructor and
            // resubscribes.
            _instance = new Lazy<EnterpriseUploadManager>(); // Reset static variable value
        }

        #endregion

        #region Helper

        /// <summary>
        /// Logs a failed upload, while the next handler logs a failed status update; both ignore
        /// non-enterprise projects.
        /// </summary>
        private void UploadManager_ProjectUploadFailed(object sender, ProjectUploadedEventArgs e)
        {
            if (e.Project.IsEnterprise)
                WorkOrderQueueLogs.Add(
                    $"{DateTime.Now} - {LogUploadFailed.Replace("{projectName}", e.Project.ProjectName)}");
        }

        private void Instance_UploadedProjectFailed(object sender, ProjectUploadedEventArgs e)
        {
            if (e.Project.IsEnterprise)
                WorkOrderQueueLogs.Add(
                    $"{DateTime.Now} - {LogUpdateStatusFailed.Replace("{projectName}", e.Project.ProjectName)}");
        }

        private void UploadManager_UploadedProjectUpdated(object sender, ProjectUploadedEventArgs e)
        {
            // Uploads of non-enterprise projects, or ones flagged not to update the work order,
            // leave the server untouched.
            if (!e.Project.IsEnterprise || !e.ShouldUpdateWorkOrder)
                return;

            // get work order info from db with its project collection
            var workOrder = EnterpriseUserProjectRepository.Execute(ctx
                => ctx.WorkOrders.FirstOrDefault(i => i.ProjectId == e.Project.ProjectId));

            // A project with no matching local work order is skipped silently.
            if (workOrder == null)
                return;

            // Upload type follows the uploaded files: All maps to Full, OnlyDb to WithoutMedia,
            // and any other value leaves the type unchanged before the status update.
            try
            {
                // Update work order upload files
                if (e.UploadFileType == UploadFiles.All)
                {
                    _enterpriseProjectApi.UpdateWorkOrderUploadType(workOrder, UploadType.Full);

                    _logger.Info($"Updated the work order upload type to {UploadType.Full}");
                }
                else if (e.UploadFileType == UploadFiles.OnlyDb)
                {
                    _enterpriseProjectApi.UpdateWorkOrderUploadType(workOrder, UploadType.WithoutMedia);
                    _logger.Info($"Updated the work order upload type to {UploadType.WithoutMedia}");
                }

                // Update work order status
                _enterpriseProjectApi.UpdateWorkOrderStatus(workOrder, EnterpriseProjectStatus.ReadyToReview);

                _logger.Info($"Updated the work order status to {EnterpriseProjectStatus.ReadyToReview}");
                // Synchronization is requested before the event is raised; a failure in any API
                // call above skips both.
                EnterpriseRepositorySynchronizer.Instance.ForceSynchronization();
                EnterpriseUploadedProjectUpdated?.Invoke(this, e);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so a failed server call is not passed
                // back to UploadManager; the message names the upload type even when the status
                // update failed.
                _logger.Exception(ex, $"Error occurred while updating work order {workOrder.Id} upload type.");
            }
        }

        #endregion
    }
}
