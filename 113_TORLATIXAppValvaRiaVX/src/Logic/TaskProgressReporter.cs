/*
 * Runs actions on the synchronization context that is current when the reporter is constructed, so
 * it must be created on the thread that should run them. Each call queues a task on that context's
 * scheduler. DoAction blocks the caller until the action has run, while DoActionWithoutWait and
 * ReportProgress return at once. ReportProgress forwards the value to UpdateProgressAction on that
 * thread.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    public class TaskProgressReporter
    {
        private readonly TaskScheduler _scheduler;

        public Action<int> UpdateProgressAction
        {
            get; set;
        }

        public TaskScheduler Scheduler
        {
            get { return _scheduler; }
        }

        public TaskProgressReporter()
        {
            // Throws if the constructing thread has no current synchronization context.
            _scheduler = TaskScheduler.FromCurrentSynchronizationContext();
        }

        private Task DoActionAsync(Action action)
        {
            return Task.Factory.StartNew(action, CancellationToken.None,
                TaskCreationOptions.None, _scheduler);
        }

        public void DoAction(Action action)
        {
            var t = DoActionAsync(action);
            t.Wait();
        }

        public void DoActionWithoutWait(Action action)
        {
            DoActionAsync(action);
        }

        public void ReportProgress(int progress)
        {
            // UpdateProgressAction is read when the task runs, not when ReportProgress is called.
            DoActionAsync(() => UpdateProgressAction(progress));
        }
    }
}
