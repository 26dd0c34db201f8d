/*
 * Publishes the player's playback position as VideoPositionChanged events. It listens to the
 * player's state changes: a stop reports position zero, and the first Paused, Playing or Buffering
 * state starts a DispatcherTimer that polls MediaPosition at the given interval. UpdatePosition
 * filters out repeats, so subscribers hear only real changes. Dispose must be called to stop the
 * timer and release the subscription on the player.
 */
using TORLATIX.Core;
using System;
using System.Windows.Threading;

namespace TORLATIX.App.ValvaRia.VX.UI.Video.Player
{
    public class VideoPositionEventSource : IDisposable
    {
        private const string CLASS_NAME_LOG = "VX.VideoPositionEventSource";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.CT_Unknown;
        private const clsLogging.enmMsgTypes MSG_INFO = clsLogging.enmMsgTypes.MT_Information;

        private readonly TorlatixVideoPlayer _player;
        private readonly TimeSpan _eventInterval;

        /// <summary>
        /// Created lazily on the first active state, then left running through later pauses and
        /// stops until Dispose.
        /// </summary>
        private DispatcherTimer _timerForUpdates;
        /// <summary>
        /// Last position reported; it starts at zero, so a Stop before any movement raises no
        /// event.
        /// </summary>
        private TimeSpan _currentPosition;

        public event EventHandler<TimeSpan> VideoPositionChanged;

        public VideoPositionEventSource(TorlatixVideoPlayer player, TimeSpan eventInterval)
        {
            _player = player;
            _eventInterval = eventInterval;
            _player.VideoStateChanged += OnVideoStateChanged;
        }

        /// <summary>
        /// Public, so other code can push a position through the same change filter. Starting from
        /// zero, ticks reading 5 s, 5 s, 6 s raise two events: 5 s and 6 s.
        /// </summary>
        public void UpdatePosition(TimeSpan position)
        {
            if (_currentPosition != position)
            {
                _currentPosition = position;
                VideoPositionChanged?.Invoke(this, position);
            }
        }

        private void OnVideoStateChanged(object sender, VideoStateChangedEventArgs args)
        {
            switch (args.NewState)
            {
                // NotInitialized leaves both the timer and the reported position unchanged.
                case VideoState.NotInitialized:
                    break;

                case VideoState.Stopped:
                    UpdatePosition(TimeSpan.Zero);
                    break;

                case VideoState.Paused:
                case VideoState.Playing:
                case VideoState.Buffering:
                    EnsureTimerStarted();
                    break;
            }
        }

        private void TimerForUpdatesTick(object sender, EventArgs e)
        {
            UpdatePosition(_player.MediaPosition);
        }

        private void EnsureTimerStarted()
        {
            if (_timerForUpdates == null)
            {
                // DispatcherTimer binds to the dispatcher of the thread that creates it, so ticks
                // and events arrive on the thread that delivered the first active state change.
                _timerForUpdates = new DispatcherTimer();
                _timerForUpdates.Interval = _eventInterval;
                _timerForUpdates.Tick += TimerForUpdatesTick;
                _timerForUpdates.Start();
            }
        }

        public void Dispose()
        {
            if (_timerForUpdates != null)
            {
                _timerForUpdates.Tick -= TimerForUpdatesTick;
                _timerForUpdates.Stop();
                _timerForUpdates = null;
            }

            _player.VideoStateChanged -= OnVideoStateChanged;
        }
    }
}
