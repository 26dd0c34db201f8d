/*
 * Calls an action repeatedly on a DispatcherTimer that can be started and stopped. The timer is
 * created and hooked in the constructor, so ticks run on the dispatcher of the constructing
 * thread. Starting again only re-enables it, and Dispose stops it and unhooks the tick.
 */
using System;
using System.Windows.Threading;

namespace TORLATIX.App.ValvaRia.VX.UI.VideoRecording
{
    class IntervalEventSource : IDisposable
    {
        private readonly TimeSpan _interval;
        private readonly Action _intervalAction;
        private DispatcherTimer _timer;
        private object _timerLock = new object();

        public IntervalEventSource(TimeSpan interval, Action intervalAction)
        {
            _interval = interval;
            _intervalAction = intervalAction;
            _timer = new DispatcherTimer();
            _timer.Tick += TimerTick;
        }

        public void StartEmittingEvent()
        {
            lock (_timerLock)
            {
                // The interval is applied again on each start, before the timer is enabled.
                _timer.Interval = _interval;
                _timer.IsEnabled = true;
            }
        }

        public void StopEmittingEvent()
        {
            lock (_timerLock)
            {
                _timer.IsEnabled = false;
            }
        }

        private void TimerTick(object sender, EventArgs e)
        {
            _intervalAction?.Invoke();
        }

        public void Dispose()
        {
            StopEmittingEvent();
            _timer.Tick -= TimerTick;
        }
    }
}
