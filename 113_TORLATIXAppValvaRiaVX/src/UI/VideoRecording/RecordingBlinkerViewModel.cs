/*
 * Drives a recording indicator through IsVisible and Brush. Recording shows it red and toggles
 * IsVisible every 400 ms. Paused shows it orange without blinking, and any other state stops the
 * blinking and hides it. Both properties notify only on a real change.
 */
using TORLATIX.App.ValvaRia.VX.UI.Video.Helpers;
using TORLATIX.App.ValvaRia.VX.UI.VideoRecording.Recorder;
using System;
using System.Windows.Media;

namespace TORLATIX.App.ValvaRia.VX.UI.VideoRecording
{
    public class RecordingBlinkerViewModel : ViewModelBase, IDisposable
    {
        private bool _isVisible;
        private readonly IntervalEventSource _playingBlinkEventSource;
        private Brush _brush;

        public RecordingBlinkerViewModel()
        {
            _playingBlinkEventSource = new IntervalEventSource(TimeSpan.FromMilliseconds(400), OnBlinkEvent);
        }

        /// <summary>
        /// For Recording the flag is set true and then reaches the final IsVisible = false, so the
        /// indicator starts hidden and the first tick 400 ms later shows it.
        /// </summary>
        public void NotifyRecordingStateChanged(VideoRecorderState videoRecorderState)
        {
            if(videoRecorderState == VideoRecorderState.Recording)
            {
                _playingBlinkEventSource.StartEmittingEvent();
            }
            else
            {
                _playingBlinkEventSource.StopEmittingEvent();
            }

            if(videoRecorderState == VideoRecorderState.Recording)
            {
                Brush = Brushes.Red;
                IsVisible = true;
            }

            if (videoRecorderState == VideoRecorderState.Paused)
            {
                // Paused returns early so the indicator stays shown; the blink timer was already
                // stopped above.
                Brush = Brushes.Orange;
                IsVisible = true;
                return;
            }
            IsVisible = false;
        }

        private void OnBlinkEvent()
        {
            IsVisible = !IsVisible;
        }

        public bool IsVisible
        {
            get
            {
                return _isVisible;
            }
            set
            {
                if (_isVisible == value)
                {
                    return;
                }
                _isVisible = value;
                RaisePropertyChanged(nameof(IsVisible));
            }
        }

        public Brush Brush
        {
            get
            {
                return _brush;
            }
            set
            {
                if (_brush == value)
                {
                    return;
                }
                _brush = value;
                RaisePropertyChanged(nameof(Brush));
            }
        }

        /// <summary>
        /// Stops the blink timer and unhooks its tick handler.
        /// </summary>
        public void Dispose()
        {
            _playingBlinkEventSource.Dispose();
        }
    }
}
