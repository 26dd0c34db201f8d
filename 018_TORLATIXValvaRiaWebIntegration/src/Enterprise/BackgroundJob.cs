/*
 * Wraps one FluentScheduler job so callers can start, stop, run and dispose it by handle instead
 * of by name. CreateJob registers the job with the global JobManager under a name, then fetches
 * its schedule by that name and wraps it. Each instance listens to JobManager's global start, end
 * and exception events and re-raises only those whose name matches its own. The static constructor
 * runs JobManager.Initialize once, before any job can be created. Start, Stop and Execute throw
 * ObjectDisposedException after Dispose.
 */
using FluentScheduler;
using System;
using System.Collections.Concurrent;

namespace TORLATIX.ValvaRia.WebIntegration.Enterprise
{
    public class BackgroundJob : IDisposable
    {
        /// <summary>
        /// Maps job name to wrapper; TryAdd keeps the first entry, so a repeated name still returns
        /// a new wrapper but leaves the registry unchanged.
        /// </summary>
        private static readonly ConcurrentDictionary<string, BackgroundJob> _registeredJobs;
        private readonly Schedule _jobSchedule;

        static BackgroundJob()
        {
            JobManager.Initialize();

            _registeredJobs = new ConcurrentDictionary<string, BackgroundJob>();
        }

        private BackgroundJob(Schedule schedule)
        {
            _jobSchedule = schedule;

            JobManager.JobStart += OnJobStart;
            JobManager.JobEnd += OnJobEnd;
            JobManager.JobException += OnJobException;
        }

        public string Name => _jobSchedule?.Name;
        /// <summary>
        /// Reads false when the schedule is null, because null == false is false.
        /// </summary>
        public bool IsEnabled => _jobSchedule?.Disabled == false;
        public bool IsDisposed { get; private set; }

        public event Action JobStart;
        public event Action JobEnd;
        public event Action<Exception> JobException;

        public static BackgroundJob CreateJob(string jobName, Action job, Action<Schedule> config)
        {
            JobManager.AddJob(job, s => {
                // The name is set before the caller's config runs, so GetSchedule below can find
                // the schedule by jobName.
                s.WithName(jobName);
                config?.Invoke(s);
            });

            var createdJob = new BackgroundJob(JobManager.GetSchedule(jobName));

            _registeredJobs.TryAdd(jobName, createdJob);

            return createdJob;
        }

        public void Start()
        {
            ThrowExceptionIfDisposed();

            _jobSchedule.Enable();
        }

        public void Stop()
        {
            ThrowExceptionIfDisposed();

            _jobSchedule.Disable();
        }

        public void Execute()
        {
            ThrowExceptionIfDisposed();

            _jobSchedule.Execute();
        }

        public void Dispose()
        {
            // Only detaches this wrapper's handlers; the schedule stays registered with
            // JobManager, and a second call does nothing.
            if (!IsDisposed)
            {
                JobManager.JobStart -= OnJobStart;
                JobManager.JobEnd -= OnJobEnd;
                JobManager.JobException -= OnJobException;

                IsDisposed = true;
            }
        }

        private void OnJobStart(JobStartInfo info)
        {
            // JobManager raises these events for every job, so the name check keeps each wrapper
            // to its own job.
            if (info.Name == Name)
            {
                JobStart?.Invoke();
            }
        }

        private void OnJobEnd(JobEndInfo info)
        {
            if (info.Name == Name)
            {
                JobEnd?.Invoke();
            }
        }

        private void OnJobException(JobExceptionInfo info)
        {
            if (info.Name == Name)
            {
                JobException?.Invoke(info.Exception);
            }
        }

        private void ThrowExceptionIfDisposed()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException(Name);
            }
        }
    }
}
