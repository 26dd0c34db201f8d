/*
 * View model behind the fullscreen recording overlay. SetRecorder attaches it to an
 * IVideoRecorder. The recorder's state events decide which of the Record, Pause and Stop buttons
 * are visible (through RecordingControlsStateProvider), and they also drive the recorded time and
 * size text and the blinking indicator; progress events refresh only the text. The commands act
 * through Super.MainVideoContainer rather than the recorder. Closing and showing are left to the
 * window: Escape, a double-click on the video or CloseCommand raise CloseRequested, and mouse
 * movement over the video raises ShowRequested.
 */
using TORLATIX.App.ValvaRia.VX.UI.Video.Helpers;
using TORLATIX.App.ValvaRia.VX.UI.VideoRecording.Recorder;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace TORLATIX.App.ValvaRia.VX.UI.VideoRecording
{
    class FullscreenVideoRecordingControlsViewModel : ViewModelBase, IDisposable
    {
        private IVideoRecorder _recorder;
        private RecordingControlsStateProvider _recordingControlsStateProvider = new RecordingControlsStateProvider();
        private readonly RecordingBlinkerViewModel _blinkerViewModel = new RecordingBlinkerViewModel();
        public event EventHandler CloseRequested;
        public event EventHandler ShowRequested;
        private bool _recordVisible;
        private bool _pauseVisible;
        private bool _stopVisible;
        private string _recordedLength;
        private string _recordedFileSize;

        /// <summary>
        /// All three buttons are first set visible, then UpdateControls(NotInitialized) hides them
        /// all, since that state enables no controls.
        /// </summary>
        public FullscreenVideoRecordingControlsViewModel()
        {
            CloseCommand = new RelayCommand(Close);
            RecordCommand = new RelayCommand(Record);
            PauseCommand = new RelayCommand(Pause);
            StopCommand = new RelayCommand(Stop);
            RecordVisible = true;
            StopVisible = true;
            PauseVisible = true;
            UpdateControls(VideoRecorderState.NotInitialized);

            // In the designer, sample text and visible buttons are written straight to the fields,
            // so no change notifications are raised.
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                _recordedLength = "00:00:00";
                _recordedFileSize = "0.9 MB";
                _recordVisible = true;
                _stopVisible = true;
            }
        }

        public ICommand CloseCommand { get; }
        public ICommand RecordCommand { get; }
        public ICommand PauseCommand { get; }

        public ICommand StopCommand { get; set; }

        public void OnKeyDown(Key key)
        {
            if (key == Key.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// The old recorder is unhooked before the new one is hooked, so passing the same recorder
        /// twice leaves one subscription, not two. Passing null detaches and leaves the current
        /// buttons and text as they were.
        /// </summary>
        public void SetRecorder(IVideoRecorder recorder)
        {
            UnregisterFromRecorderEvents(_recorder);
            RegisterForRecorderEvents(recorder);
            _recorder = recorder;
            if(_recorder != null)
            {
                UpdateControls(_recorder.State);
                UpdateTimeAndSize();
                _blinkerViewModel.NotifyRecordingStateChanged(_recorder.State);
            }
        }

        private void Close()
        {
            CloseRequested?.Invoke(this, EventArgs.Empty);
        }

        private void RegisterForRecorderEvents(IVideoRecorder recorder)
        {
            if (recorder == null)
            {
                return;
            }

            recorder.VideoDoubleClicked += OnPlayerDoubleClicked;
            recorder.VideoMouseMoved += OnVideoMouseMove;
            recorder.StateChanged += RecorderStateChanged;
            recorder.ProgressChanged += RecorderProgressChanged;
        }

        private void UnregisterFromRecorderEvents(IVideoRecorder recorder)
        {
            if (recorder == null)
            {
                return;
            }

            recorder.VideoDoubleClicked -= OnPlayerDoubleClicked;
            recorder.VideoMouseMoved -= OnVideoMouseMove;
            recorder.StateChanged -= RecorderStateChanged;
            recorder.ProgressChanged -= RecorderProgressChanged;
        }

        private void RecorderProgressChanged(object sender, RecordingProgressEventArgs e)
        {
            UpdateTimeAndSize();
        }

        private void UpdateTimeAndSize()
        {
            // The field is read once, so every check and read below uses the same recorder.
            var recorder = _recorder;
            // Outside Recording and Paused, dashes replace the numbers.
            if (recorder == null ||
                (recorder.State != VideoRecorderState.Recording && recorder.State != VideoRecorderState.Paused))
            {
                RecordedFileSize = "------";
                RecordedLength = "--:--:--";
                return;
            }
            // Size shows one decimal, e.g. 12.34 gives "12.3 MB". Time uses the hours, minutes and
            // seconds components, e.g. 1 h 2 min 5 s gives "01:02:05", and whole days are not
            // shown.
            RecordedFileSize = recorder.IsRecordingFileSizeAvailable ? recorder.RecordingFileSize.ToString("####0.0") + " MB" : "------";
            RecordedLength = recorder.RecordingTime.ToString("hh\\:mm\\:ss");
        }

        private void RecorderStateChanged(object sender, VideoRecorderState recorderState)
        {
            if (recorderState != VideoRecorderState.Paused && recorderState != VideoRecorderState.Recording)
            {
                RecordedFileSize = string.Empty;
                RecordedLength = string.Empty;
            }
            UpdateControls(recorderState);
            // UpdateTimeAndSize reads _recorder.State rather than recorderState, so the text
            // follows the attached recorder's current state.
            UpdateTimeAndSize();
            _blinkerViewModel.NotifyRecordingStateChanged(recorderState);
        }

        /// <summary>
        /// A state missing from the provider's table yields no enabled controls, so all three
        /// buttons hide.
        /// </summary>
        private void UpdateControls(VideoRecorderState recorderState)
        {
            var currentState = _recordingControlsStateProvider.GetEnabledControls(recorderState);
            RecordVisible = currentState.IsControlEnabled(RecordingControlType.Record);
            PauseVisible = currentState.IsControlEnabled(RecordingControlType.Pause);
            StopVisible = currentState.IsControlEnabled(RecordingControlType.Stop);
        }

        private void OnVideoMouseMove(object sender, EventArgs e)
        {
            ShowRequested?.Invoke(this, EventArgs.Empty);
        }

        private void OnPlayerDoubleClicked(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Record, Pause and Stop act through Super.MainVideoContainer; the buttons change only
        /// when the recorder later raises StateChanged.
        /// </summary>
        private void Record()
        {
            Super.MainVideoContainer.Record(string.Empty, string.Empty, true);
        }

        private void Pause()
        {
            Super.MainVideoContainer.Pause(true);
        }

        private void Stop()
        {
            Super.MainVideoContainer.LiveVideoStop();
        }

        /// <summary>
        /// The three visibility setters raise PropertyChanged on every assignment, even when the
        /// value is unchanged, unlike the two text properties below.
        /// </summary>
        public bool RecordVisible
        {
            get { return _recordVisible; }
            set
            {
                _recordVisible = value;
                RaisePropertyChanged(nameof(RecordVisible));
            }
        }
        
        public bool PauseVisible
        {
            get { return _pauseVisible; }
            set
            {
                _pauseVisible = value;
                RaisePropertyChanged(nameof(PauseVisible));
            }
        }
        
        public bool StopVisible
        {
            get { return _stopVisible; }
            set
            {
                _stopVisible = value;
                RaisePropertyChanged(nameof(StopVisible));
            }
        }
        
        public string RecordedLength
        {
            get { return _recordedLength; }
            set
            {
                // Equal text is ignored, so progress events that leave the display unchanged raise
                // no notification.
                if (string.Equals(_recordedLength, value))
                {
                    return;
                }

                _recordedLength = value;
                RaisePropertyChanged(nameof(RecordedLength));
            }
        }

        public string RecordedFileSize
        {
            get { return _recordedFileSize; }
            set
            {
                if (string.Equals(_recordedFileSize, value))
                {
                    return;
                }

                _recordedFileSize = value;
                RaisePropertyChanged(nameof(RecordedFileSize));
            }
        }

        /// <summary>
        /// Exposes the blinker so the view can bind to its visibility and colour.
        /// </summary>
        public RecordingBlinkerViewModel Blinker => _blinkerViewModel;

        /// <summary>
        /// Unhooks the recorder and stops the blinker; _recorder stays assigned, so a later
        /// SetRecorder still unhooks it first.
        /// </summary>
        public void Dispose()
        {
            UnregisterFromRecorderEvents(_recorder);
            _blinkerViewModel.Dispose();
        }
    }
}
