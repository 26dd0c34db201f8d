// Stand-in for the FluentScheduler job scheduler (JobManager, Schedule): the members the web
// integration's background jobs call. A job runs on a System.Threading.Timer at its interval, or
// when Execute is called; JobStart, JobEnd and JobException report each run by the job's name.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace FluentScheduler
{
    public class JobStartInfo
    {
        public string Name { get; internal set; }
    }

    public class JobEndInfo
    {
        public string Name { get; internal set; }
    }

    public class JobExceptionInfo
    {
        public string Name { get; internal set; }
        public Exception Exception { get; internal set; }
    }

    public static class JobManager
    {
        private static readonly ConcurrentDictionary<string, Schedule> _schedules = new ConcurrentDictionary<string, Schedule>();

        public static event Action<JobStartInfo> JobStart;
        public static event Action<JobEndInfo> JobEnd;
        public static event Action<JobExceptionInfo> JobException;

        public static void Initialize()
        {
        }

        /// <summary>Adds a job; the configuration names it and sets its interval. It starts running at once.</summary>
        public static void AddJob(Action job, Action<Schedule> schedule)
        {
            var s = new Schedule(job);
            schedule?.Invoke(s);
            _schedules[s.Name ?? Guid.NewGuid().ToString()] = s;
            s.Enable();
        }

        public static Schedule GetSchedule(string name)
        {
            return name != null && _schedules.TryGetValue(name, out var s) ? s : null;
        }

        internal static void Run(Schedule schedule)
        {
            JobStart?.Invoke(new JobStartInfo { Name = schedule.Name });
            try
            {
                schedule.Job();
            }
            catch (Exception e)
            {
                JobException?.Invoke(new JobExceptionInfo { Name = schedule.Name, Exception = e });
            }
            JobEnd?.Invoke(new JobEndInfo { Name = schedule.Name });
        }
    }

    public class Schedule
    {
        private readonly object _lock = new object();
        private Timer _timer;
        private bool _nonReentrant;
        private int _running;

        internal Schedule(Action job)
        {
            Job = job;
            Disabled = true;
        }

        internal Action Job { get; }
        internal TimeSpan Interval { get; set; } = Timeout.InfiniteTimeSpan;

        public string Name { get; private set; }
        public bool Disabled { get; private set; }

        public Schedule WithName(string name)
        {
            Name = name;
            return this;
        }

        /// <summary>A run that is due while the previous one still runs is skipped.</summary>
        public Schedule NonReentrant()
        {
            _nonReentrant = true;
            return this;
        }

        public TimeUnit ToRunEvery(int interval)
        {
            return new TimeUnit(this, interval);
        }

        public void Enable()
        {
            lock (_lock)
            {
                Disabled = false;
                _timer?.Dispose();
                _timer = Interval == Timeout.InfiniteTimeSpan ? null : new Timer(_ => Execute(), null, Interval, Interval);
            }
        }

        public void Disable()
        {
            lock (_lock)
            {
                Disabled = true;
                _timer?.Dispose();
                _timer = null;
            }
        }

        /// <summary>Runs the job now, on a pool thread.</summary>
        public void Execute()
        {
            if (_nonReentrant && Interlocked.CompareExchange(ref _running, 1, 0) != 0)
                return;
            ThreadPool.QueueUserWorkItem(_ =>
            {
                try { JobManager.Run(this); }
                finally { Interlocked.Exchange(ref _running, 0); }
            });
        }
    }

    public class TimeUnit
    {
        private readonly Schedule _schedule;
        private readonly int _interval;

        internal TimeUnit(Schedule schedule, int interval)
        {
            _schedule = schedule;
            _interval = interval;
        }

        public void Minutes()
        {
            _schedule.Interval = TimeSpan.FromMinutes(_interval);
        }

        public void Seconds()
        {
            _schedule.Interval = TimeSpan.FromSeconds(_interval);
        }
    }
}
