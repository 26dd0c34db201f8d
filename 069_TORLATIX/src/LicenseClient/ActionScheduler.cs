/*
 * Shares one static timer, callback and interval across all instances. ScheduleAction creates the
 * timer stopped. Delay arms it to run the callback every period on a thread-pool thread, and
 * Cancel stops it. ScheduleOnce runs an action while the timer is paused, and
 * ScheduleRepeatingAction tears the timer down when handed the registered delegate.
 */
using System;
using System.Threading;

namespace LicenseClient
{
    internal class ActionScheduler : IActionScheduler
    {
        private static readonly object syncRoot = new object();
        private static Timer timer;
        private static Action callback;
        private static TimeSpan interval = Timeout.InfiniteTimeSpan;

        public void ScheduleAction(Action action)
        {
            if (timer == null)
            {
                lock (syncRoot)
                {
                    // Checked again under the lock so that two racing first calls create only one
                    // timer; later calls with any other action are ignored.
                    if (timer == null)
                    {
                        callback = action;
                        timer = new Timer(OnTimerTick, null, Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan);
                    }
                }
            }
        }

        private void OnTimerTick(object state)
        {
            callback?.Invoke();
        }

        public void ScheduleRepeatingAction(Action action)
        {
            // Teardown happens only for a delegate equal to the one stored by ScheduleAction; any
            // other action leaves the timer running.
            if (timer != null && callback == action)
            {
                lock (syncRoot)
                {
                    if (timer != null && callback == action)
                    {
                        callback = null;
                        Cancel();
                        timer.Dispose();
                        timer = null;
                    }
                }
            }
        }

        public void Delay(TimeSpan period)
        {
            if (timer == null)
                return;

            interval = period;
            timer.Change(period, period);
        }

        public void Cancel()
        {
            if (timer == null)
                return;

            interval = Timeout.InfiniteTimeSpan;
            timer.Change(interval, interval);
        }

        public void ScheduleOnce(Action action)
        {
            // Remembers the interval so that the finally block re-arms the timer with it even if
            // action throws; a timer that was stopped stays stopped.
            TimeSpan previousInterval = interval;
            try
            {
                Cancel();
                action();
            }
            finally
            {
                Delay(previousInterval);
            }
        }
    }
}
