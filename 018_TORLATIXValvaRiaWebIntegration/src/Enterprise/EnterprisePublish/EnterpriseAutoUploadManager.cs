/*
 * Queues enterprise projects and passes them to EnterpriseUploadManager's
 * AddProjectToUploadWithoutSubmit one at a time, with a one-minute wait before each hand-off.
 * ScheduleUpdate either takes a ProjectInfo directly or looks one up in the current user's work
 * orders by project id, then enqueues it and starts the timer. The timer does not auto-reset, so
 * each elapse dequeues a single project and restarts the timer only while more remain. For
 * example, three queued projects are handed over across about three minutes.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterpriseApi.Model;
using TORLATIX.ValvaRia.WebIntegration.Enterprise.Repository;
using TORLATIX.ValvaRia.WebIntegration.Enterprise.Synchronization;
using System.Threading;
using Timer = System.Timers.Timer;

namespace TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterprisePublish
{
    public class EnterpriseAutoUploadManager
    {
        /// <summary>
        /// Lazy&lt;T&gt; with no factory calls the public parameterless constructor, so Instance is
        /// built on first access.
        /// </summary>
        private static Lazy<EnterpriseAutoUploadManager> _instance = new Lazy<EnterpriseAutoUploadManager>();

        public static EnterpriseAutoUploadManager Instance => _instance.Value;
        private readonly Timer _delayUploadTimer = new Timer(60000);
        private ConcurrentQueue<TORLATIX.ValvaRia.WebIntegration.Model.ProjectInfo> _projectQueue = new ConcurrentQueue<TORLATIX.ValvaRia.WebIntegration.Model.ProjectInfo>();

        public EnterpriseAutoUploadManager()
        {
            _delayUploadTimer.Elapsed += OnElapsed;
            _delayUploadTimer.AutoReset = false;
        }

        public void ScheduleUpdate(Guid projectId)
        {
            // Uses the first work order whose ProjectId matches; when there is none, projInfo is
            // null and the overload below ignores it.
            var projInfo = EnterpriseUserProjectRepository
                .Execute(ctx => 
                    ctx.WorkOrders.FirstOrDefault(i => i.ProjectId == projectId))?.ProjectInfo;
            
            ScheduleUpdate(projInfo);
        }

        public void ScheduleUpdate(TORLATIX.ValvaRia.WebIntegration.Model.ProjectInfo projectInfo)
        {
            // Non-enterprise projects and projects already in the queue are dropped, so repeated
            // requests for a waiting project add nothing.
            if (projectInfo == null || !projectInfo.IsEnterprise || this._projectQueue.Contains(projectInfo)) return;
            this._projectQueue.Enqueue(projectInfo);
            this._delayUploadTimer.Start();
        }

        private void OnElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (this._projectQueue.TryDequeue(out TORLATIX.ValvaRia.WebIntegration.Model.ProjectInfo proj))
            {
                EnterpriseUploadManager.Instance.AddProjectToUploadWithoutSubmit(proj);

                if (this._projectQueue.Count > 0)
                {
                    this._delayUploadTimer.Start();
                }
            }
        }
    }
}
