/*
 * Runs a recurring background job that pulls master projects and their work orders from the
 * enterprise web API and merges them into the local enterprise user project repository. One lazily
 * created instance owns the job, which runs every three minutes and is non-reentrant, and it
 * passes the job's start, end and exception notifications on through its own events. A run does
 * nothing unless the web connector has a user id, is logged in and has enterprise access.
 * Otherwise it replaces the stored master projects, merges work orders by project id and records
 * the synchronization time. When a stored work order becomes in progress, counts read from that
 * project's local database are pushed back to the API.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterpriseApi;
using TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterpriseApi.Model;
using TORLATIX.ValvaRia.WebIntegration.Enterprise.Repository;
using TORLATIX.ValvaRia.WebIntegration.WebPublish;
using FluentScheduler;


namespace TORLATIX.ValvaRia.WebIntegration.Enterprise.Synchronization
{
    public class EnterpriseRepositorySynchronizer
    {
        #region Static fields

        private static ILogger _logger = Logger.Get<EnterpriseRepositorySynchronizer>();
        /// <summary>
        /// The instance, and so the scheduled job, is only created on the first read of Instance.
        /// </summary>
        private static Lazy<EnterpriseRepositorySynchronizer> _instanceLazy =
            new Lazy<EnterpriseRepositorySynchronizer>(() => new EnterpriseRepositorySynchronizer());

        private const int IntervalInMinutes = 3;
        private const string SynchronizationScheduleName = "ENTERPRISE_SYNC";

        public static EnterpriseRepositorySynchronizer Instance => _instanceLazy.Value;

        #endregion

        private readonly BackgroundJob _synchJob;

        private EnterpriseRepositorySynchronizer()
        {
            // NonReentrant stops the scheduler from starting Synchronize again while an earlier
            // run is still going.
            _synchJob = BackgroundJob.CreateJob(SynchronizationScheduleName, Synchronize,
                config => { config.NonReentrant().ToRunEvery(IntervalInMinutes).Minutes(); });

            // An exception thrown inside Synchronize is logged here and then passed to
            // SynchronizeException subscribers.
            _synchJob.JobException += exception =>
            {
                _logger.Exception(exception, "Enterprise synchronization failed!");
                SynchronizeException?.Invoke(new SynchronizeExceptionInfo { Exception = exception });
            };

            _synchJob.JobEnd += () =>
            {
                _logger.Info("Enterprise synchronization finished!");
                Synchronized?.Invoke();
            };

            _synchJob.JobStart += () =>
            {
                _logger.Info("Enterprise synchronization started!");
                Synchronizing?.Invoke();
            };
        }

        public event Action Synchronizing;
        public event Action Synchronized;
        public event Action<SynchronizeExceptionInfo> SynchronizeException;

        /// <summary>
        /// This acts only while the job is disabled, and it runs once at once instead of waiting
        /// the first three minutes. A second call while the job is enabled does nothing.
        /// </summary>
        public void StartJobIfDisabled()
        {
            if (!_synchJob.IsEnabled)
            {
                _synchJob.Start();
                ForceSynchronization();
            }
        }

        public void Stop()
        {
            _synchJob.Stop();
        }

        /// <summary>
        /// An exception thrown by Execute itself goes to subscribers but is not logged in this
        /// method.
        /// </summary>
        public void ForceSynchronization()
        {
            try
            {
                _synchJob.Execute();
            }
            catch (Exception exception)
            {
                SynchronizeException?.Invoke(new SynchronizeExceptionInfo { Exception = exception });
            }
        }

        private void Synchronize()
        {
            // The null-conditional makes a missing connector give a null user id, so the method
            // returns before the other checks dereference Instance.
            if (string.IsNullOrEmpty(EnterpriseWebConnector.Instance?.UserId) ||
                !EnterpriseWebConnector.Instance.IsLogged || !EnterpriseWebConnector.Instance.HasEnterpriseAccess)
            {
                return;
            }

            SynchronizeFromWeb();
            // The date is set only after SynchronizeFromWeb finishes without throwing.
            UpdateLastSynchronizationDate();
        }

        private void UpdateLastSynchronizationDate()
        {
            EnterpriseUserProjectRepository.Execute(ctx =>
            {
                ctx.LastSynchronizationDate = DateTime.Now;
                ctx.SaveChanges();
            });
        }

        /// <summary>
        /// ToDictionary throws on duplicate keys, so duplicates are grouped and the first entry for
        /// each ProjectId is kept. For example, stored ids A, A, B give a count of 3 against 2
        /// distinct, which logs the warning and returns {A: first A, B}.
        /// </summary>
        private static Dictionary<Guid, WorkOrderInfo> GetExistingWorkOrders(
            EnterpriseUserProjectRepository context)
        {
            if (context.WorkOrders.Count !=
                context.WorkOrders.DistinctBy(t => t.ProjectId).Count())
            {
                _logger.Warning(
                    $"Repository's WorkOrders list is having duplicate entries (EnterpriseUserProjectRepository.WorkOrders[ProjectId]");
                return context.WorkOrders.GroupBy(t => t.ProjectId).ToDictionary(t => t.Key, t => t.First());
            }

            return context.WorkOrders.ToDictionary(i => i.ProjectId);
        }

        private void SynchronizeFromWeb()
        {
            // The fetch happens before the repository is opened. An empty result clears the master
            // projects, and the step below then removes every stored work order.
            List<MasterProjectWebModel> masterProjects = FetchMasterProjects();
            List<WorkOrderInfo> allUserWorkOrders = masterProjects
                .SelectMany(i => i.WorkOrderSimplyModels).ToList();

            EnterpriseUserProjectRepository.Execute(ctx =>
            {
                void DownloadMasterProjects()
                {
                    // Master projects are replaced as a whole, not merged.
                    ctx.MasterProjects.Clear();
                    ctx.MasterProjects.AddRange(masterProjects);
                }

                void RemoveSubmittedMissingWorkOrders()
                {
                    // Work orders stored as Submitted are left out of the add set, so web data
                    // never changes their stored status.
                    var existingWorkOrders = GetExistingWorkOrders(ctx);
                    var existingSubmittedWo = new HashSet<Guid>(existingWorkOrders
                        .Where(i => i.Value.ProjectStatus == EnterpriseProjectStatus.Submitted)
                        .Select(i => i.Key));

                    List<WorkOrderInfo> workOrdersToAdd =
                        allUserWorkOrders.Where(i => !existingSubmittedWo.Contains(i.ProjectId)).ToList();

                    // Removals are worked out from the stored list before any additions. Stored
                    // entries whose project id is missing from the web data are dropped, whatever
                    // their status.
                    List<WorkOrderInfo> workOrdersToRemove =
                        ctx.WorkOrders.Where(i => !allUserWorkOrders.Exists(p => p.ProjectId == i.ProjectId))
                            .ToList();

                    foreach (WorkOrderInfo workOrder in workOrdersToAdd)
                    {
                        // A known project id only takes the web status onto the stored entry, and
                        // an unknown id is added as a new entry.
                        if (existingWorkOrders.TryGetValue(workOrder.ProjectId, out WorkOrderInfo existingWorkOrder))
                        {
                            if (workOrder.ProjectStatus != EnterpriseProjectStatus.InProgress ||
                                existingWorkOrder.ProjectStatus != EnterpriseProjectStatus.Submitted)
                            {
                                // Moving to InProgress sends the local inspection progress to the
                                // API.
                                if (workOrder.ProjectStatus == EnterpriseProjectStatus.InProgress)
                                {
                                    var projectApi = new EnterpriseProjectApiService();
                                    UpdateProjectMetaData updateProjectMetaData =
                                        ReadWorkOrderDataFromDb(workOrder);

                                    // The upload task is not awaited, so the merge goes on without
                                    // waiting for it.
                                    if (updateProjectMetaData != null)
                                        Task.Run(async () => await projectApi.SaveInspectionProgress(
                                            updateProjectMetaData));
                                }

                                existingWorkOrder.ProjectStatus = workOrder.ProjectStatus;
                            }
                        }
                        else
                        {
                            ctx.WorkOrders.Add(workOrder);
                        }
                    }

                    workOrdersToRemove.ForEach(woToRemove => { ctx.WorkOrders.Remove(woToRemove); });
                }

                // Both steps change the same context, and the single SaveChanges below writes them
                // together.
                DownloadMasterProjects();
                RemoveSubmittedMissingWorkOrders();

                ctx.SaveChanges();
            });
        }

        /// <summary>
        /// Returns null when no available project has a PDIR_PK equal to the work order's
        /// ProjectId. The payload is keyed by the work order's Id.
        /// </summary>
        private UpdateProjectMetaData ReadWorkOrderDataFromDb(WorkOrderInfo workOrder)
        {
            PROJDIR foundProject = ExistingVXProjects().FirstOrDefault(i => i.PDIR_PK == workOrder.ProjectId);
            if (foundProject == null) return null;

            var workOrderData = new UpdateProjectMetaData { ProjectId = workOrder.Id };
            // The project database is opened through its own connector, which is closed before it
            // is disposed.
            using (var dataConnector = foundProject.CreateDataConnector())
            {
                using (var db = dataConnector.CreateUserDatabase())
                {
                    db.ExecuteAction(ctx =>
                    {
                        workOrderData.SectionsCount = ctx.SECTION.Count(i => i.OBJ_Deleted == null);
                        workOrderData.NodesCount = ctx.NODE.Count(i => i.OBJ_Deleted == null);

                        // Section and node inspections that are not deleted are loaded as a parent
                        // key plus control flags, and a null control counts as 0.
                        var tmp = ctx.SECINSP.Where(t => t.INS_Deleted == null)
                            .Select(t => new { ParentPk = t.INS_Section_FK, Control = t.INS_Control ?? 0 }).ToArray();
                        var tmp2 = ctx.NODINSP.Where(t => t.INS_Deleted == null)
                            .Select(t => new { ParentPk = t.INS_Node_FK, Control = t.INS_Control ?? 0 }).ToArray();

                        // An inspection counts as done when CoreLib.BitTest reports bit 2 of its
                        // control value. For example, section inspections on sections 1, 1 and 2
                        // with the bit set only on the two section-1 rows add 2 here and give
                        // SectionsDoneCount 1.
                        workOrderData.InspectionsDoneCount =
                            tmp.Count(t => CoreLib.BitTest(t.Control, 2)) +
                            tmp2.Count(t => CoreLib.BitTest(t.Control, 2));
                        workOrderData.InspectionsCount = tmp.Length + tmp2.Length;
                        workOrderData.NodesDoneCount = tmp2
                            .Where(t => CoreLib.BitTest(t.Control, 2))
                            .Select(t => t.ParentPk).Distinct().Count();
                        workOrderData.SectionsDoneCount = tmp
                            .Where(t => CoreLib.BitTest(t.Control, 2))
                            .Select(t => t.ParentPk).Distinct().Count();
                    });
                }
                dataConnector.Close();
            }

            return workOrderData;
        }

        private IEnumerable<PROJDIR> ExistingVXProjects()
        {
            // All PROJDIR rows are loaded first, and availability is then filtered in memory.
            return TORLATIXCommon.Application.Environment.SystemDatabase.Entity.PROJDIR.ToList()
                .Where(VXProjectHelper.IsProjectAvailable).ToList();
        }

        private List<MasterProjectWebModel> FetchMasterProjects()
        {
            var projectApi = new EnterpriseProjectApiService();
            // This blocks on the async call through Result, so an API failure reaches the job as
            // an AggregateException. A null list falls back to an empty one.
            return Task.Run(async () => await projectApi.GetMasterProjectsAsync())?.Result ?? new List<MasterProjectWebModel>();
        }
    }
}
