/*
 * Starts work order creation on the enterprise server and tracks each pending creation until the
 * server reports it finished or failed. BeginWorkOrderCreation sends the create request, stores
 * the returned ids in a concurrent map keyed by project id and starts a background job. That job
 * polls the server, updates progress, removes finished entries and stops itself once the map is
 * empty. Changes trigger a popup and a forced enterprise repository synchronization.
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
    using TORLATIX.ValvaRia.WebIntegration.Enterprise.Synchronization;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    public class EnterpriseCreationManager
    {
        #region Fields

        private const string CLASS_NAME = "TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterprisePublish.EnterpriseCreationManager";

        private static readonly Lazy<EnterpriseCreationManager> _instance
            = new Lazy<EnterpriseCreationManager>(() => new EnterpriseCreationManager());

        private static readonly ILogger _logger = Logger.Get<EnterpriseUploadManager>(VXComponent.CorResAdmin);

        private readonly EnterpriseProjectApiService _enterpriseProjectApi;
        private readonly BackgroundJob _checkStatusJob;

        private const string CheckStatusJobName = "CHECK_STATUS_JOB";

        #endregion

        #region Singleton

        public static EnterpriseCreationManager Instance => _instance.Value;

        #endregion

        #region Events

        /// <summary>
        /// Subscribers are attached straight to the status job's JobEnd event, so they are called
        /// by the job rather than by this class.
        /// </summary>
        public event Action StatusesUpdated
        {
            add => _checkStatusJob.JobEnd += value;
            remove => _checkStatusJob.JobEnd -= value;
        }

        #endregion

        #region Constructors

        private EnterpriseCreationManager()
        {
            _enterpriseProjectApi = new EnterpriseProjectApiService();

            // The job runs UpdateCreationStatuses every 10 seconds without overlapping itself; it
            // is only started once a creation begins or StartCheckStatusJob is called.
            _checkStatusJob = BackgroundJob.CreateJob(CheckStatusJobName, UpdateCreationStatuses,
                           config => config.NonReentrant().ToRunEvery(10).Seconds());
        }

        #endregion

        #region Properties

        /// <summary>
        /// Pending creations keyed by the new project id; read and written both by callers and by
        /// the status job.
        /// </summary>
        private ConcurrentDictionary<Guid, CreateWorkOrderInfo> _currentCreatedWorkOrders
            = new ConcurrentDictionary<Guid, CreateWorkOrderInfo>();

        private string _creatingStaredNotifyMessage =
            Translation.Txt(CLASS_NAME, "creatingStaredNotifyTxt", "Creation of the work order has started!");

        private string _creationFinishedNotifyMessage =
            Translation.Txt(CLASS_NAME, "creationFinishedNotifyTxt", "New work order has been created!");

        #endregion

        #region Methods

        public bool TryGetWorkOrderStatusInfo(Guid projectId, out CreateWorkOrderInfo info)
        {
            return _currentCreatedWorkOrders.TryGetValue(projectId, out info);
        }

        public CreateWorkOrderInfo BeginWorkOrderCreation(
            Guid masterProject, string name, CreateFeatureWrapper features)
        {
            try
            {
                var response = _enterpriseProjectApi.CreateProject(
                    masterProject , name, features?.Sections, features?.Nodes);
                // A null response becomes an exception, which the catch below logs with the work
                // order name and rethrows.
                if (response == null)
                    throw new Exception("Work order creation request unknown error");

                // Missing ids in the response become Guid.Empty, so such an entry is stored under
                // the empty key; progress starts at 0 and is raised by the status job.
                var info = new CreateWorkOrderInfo
                {
                    Name = name,
                    CompanyId = response.CompanyId ?? Guid.Empty,
                    CrationPercentage = 0,
                    ProjectId = response.ProjectId ?? Guid.Empty,
                    MasterProjectId = masterProject,
                };

                // TryAdd keeps an existing entry when the id is already tracked, but the job is
                // still started and the new info is still returned.
                _currentCreatedWorkOrders.TryAdd(info.ProjectId, info);
                _checkStatusJob.Start();                
                ShowNotification(_creatingStaredNotifyMessage);
                EnterpriseRepositorySynchronizer.Instance.ForceSynchronization();

                return info;
            }
            catch (Exception ex)
            {
                _logger.Exception(ex, "Error while starting work order (" + name + ") creation.");
                throw ex;
            }
        }

        public void ShowNotification(string message)
        {
            var mainForm = WCProject.MainForm as Form;
            var caption = Translation.Txt(CLASS_NAME, "EnterpriseNotificationTxt", "Enterprise Notification");
            void action()
            {
                new InfoPopup(Screen.FromControl(mainForm), message, caption, InfoPopup.Type.Info).Show(false);
                ProgressNotification.ProgressSimple(this, 1101, message, new string[0]);
            }

            // Off the main form's thread the popup and progress notification are queued onto it
            // with BeginInvoke; on it they run at once.
            if (mainForm.InvokeRequired)
                mainForm.BeginInvoke((Action)action);
            else
                action();
        }

        public void LogOut()
        {
            _checkStatusJob.Stop();
            // Clearing after stopping means a later StartCheckStatusJob run finds an empty map and
            // stops the job again at once.
            _currentCreatedWorkOrders.Clear();
        }

        public void StopCheckStatusJob() => _checkStatusJob.Stop();

        public void StartCheckStatusJob()
        {
            if (!_checkStatusJob.IsEnabled)
                _checkStatusJob.Start();
        }

        #endregion

        #region Helper

        private void UpdateCreationStatuses()
        {
            // With nothing left to track the job stops itself, so polling ends after the last
            // creation finishes.
            if (!_currentCreatedWorkOrders.Any())
            {
                _checkStatusJob.Stop();
                return;
            }
            // One status request goes out per master project; three pending work orders under two
            // master projects give two requests, listing two ids and one id.
            var projectsGroup = _currentCreatedWorkOrders
                .GroupBy(i => i.Value.MasterProjectId, j => j.Value);

            bool statusChanged = false;

            foreach (var projects in projectsGroup)
            {
                var response = _enterpriseProjectApi.GetCreationStatus(projects.Key, projects.Select(i => i.ProjectId));

                if (response == null)
                    continue;

                foreach (var state in response)
                {
                    // Failed and completed work orders are handled alike: removed from tracking
                    // and announced with the same finished message.
                    if (state.IsFailed || state.IsCompleted)
                    {
                        statusChanged = true;
                        _currentCreatedWorkOrders.TryRemove(state.WorkOrderId, out CreateWorkOrderInfo info);
                        ShowNotification(_creationFinishedNotifyMessage);
                    }
                    else
                    {
                        if (_currentCreatedWorkOrders.TryGetValue(state.WorkOrderId, out CreateWorkOrderInfo info))
                            info.CrationPercentage = state.Progress;
                    }
                }
            }

            // Synchronization is forced once per run, after all groups, rather than once per
            // finished work order.
            if (statusChanged)
                EnterpriseRepositorySynchronizer.Instance.ForceSynchronization();
        }

        #endregion
    }
}
