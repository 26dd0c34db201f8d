/*
 * Coalesces seek requests so the player is only told the newest position. Each request stores
 * itself as the latest position. If no worker is running, one background task loops, taking and
 * clearing the latest position and writing it in seconds to the player, until none is left. An
 * action scheduled while a seek runs is held and invoked once the loop ends; otherwise it runs at
 * once. All shared fields are read and written under one lock.
 */
using TORLATIX.Tech.Multimedia;
using System;
using System.Threading.Tasks;

namespace TORLATIX.App.ValvaRia.VX.UI.Video.Player
{
    public class VideoSetPositionDispatcher
    {
        private readonly clsVideoPlayback _player;
        private readonly IVideoPlayer _playerWrapper;
        private object _positionLock = new object();
        /// <summary>
        /// Only one pending action is kept: scheduling again during a seek replaces the earlier
        /// one.
        /// </summary>
        public Action _scheduledAction;
        /// <summary>
        /// Newest request not yet applied; null means nothing is waiting.
        /// </summary>
        private TimeSpan? _lastRequestedPosition;
        /// <summary>
        /// True from the first request until the worker finds nothing left; requests arriving
        /// meanwhile only overwrite the latest position.
        /// </summary>
        private bool isSetVideoPositionExecuting = false;

        public VideoSetPositionDispatcher(clsVideoPlayback player, IVideoPlayer playerWrapper)
        {
            _player = player;
            _playerWrapper = playerWrapper;
        }

        public void DispatchSetPosition(TimeSpan position)
        {
            SetVideoPositionInternal(position);
        }

        public void ScheduleActionToExecuteAfterPositionIsSet(Action action)
        {
            lock (_positionLock)
            {
                if (isSetVideoPositionExecuting)
                {
                    _scheduledAction = action;
                }
                else
                {
                    // With no seek running, the action runs right away, still inside the lock.
                    action();
                }
            }
        }

        private async void SetVideoPositionInternal(TimeSpan position)
        {
            lock (_positionLock)
            {
                _lastRequestedPosition = position;
                if (isSetVideoPositionExecuting)
                {
                    return;
                }

                isSetVideoPositionExecuting = true;
            }

            bool hasPositionToSet = true;
            Action actionToRun = null;
            // Example: requests for 10 s, 12 s and 15 s arriving while 10 s is being applied leave
            // only 15 s stored, so the loop's second pass applies 15 s and 12 s is skipped.
            await Task.Factory.StartNew(() =>
            {
                while (hasPositionToSet)
                {
                    TimeSpan? localCopyOfLastRequestedPosition;
                    lock (_positionLock)
                    {
                        localCopyOfLastRequestedPosition = _lastRequestedPosition;
                        _lastRequestedPosition = null;
                        // Clearing the flag and taking the scheduled action in the same locked
                        // step that finds no request means a request arriving just after starts a
                        // new worker instead of being lost.
                        if (localCopyOfLastRequestedPosition == null)
                        {
                            hasPositionToSet = false;
                            isSetVideoPositionExecuting = false;
                            actionToRun = _scheduledAction;
                            _scheduledAction = null;
                        }
                    }

                    if (localCopyOfLastRequestedPosition != null)
                    {
                        _player.SetValue(clsVideoPlayback.enmVPFuncID.vpfidCurrentPlayingPosition, localCopyOfLastRequestedPosition.Value.TotalSeconds);
                        VideoPositionPausedVideoHack();
                    }
                }
            });
            // The scheduled action runs after the await, outside the lock and after the flag is
            // cleared.
            actionToRun?.Invoke();
        }

        private void VideoPositionPausedVideoHack()
        {
            // HACK: Unfortunate hack to get the player UI update after the position has been set when paused
            if (_playerWrapper.State == VideoState.Paused || _playerWrapper.State == VideoState.Stopped)
            {
                // The player is activated; after 20 ms a stopped player is paused through the
                // wrapper and a paused one through the player's own pause function.
                _player.ExecuteFunction(clsVideoPlayback.enmVPFuncID.vpfidActivate);
                if (_playerWrapper.State == VideoState.Stopped)
                {
                    System.Threading.Thread.Sleep(20);
                    _playerWrapper.Pause();
                }
                else
                {
                    System.Threading.Thread.Sleep(20);
                    _player.ExecuteFunction(clsVideoPlayback.enmVPFuncID.vpfidPause);
                }
            }
        }
    }
}
