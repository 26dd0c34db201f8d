/*
 * WinForms window that takes over a recorder's video picture box for fullscreen display and floats
 * the WPF recording controls above it. The constructor builds the controls window hidden at zero
 * opacity and ties its position to the form, and OnShown makes the form its owner and shows it.
 * TransferVideoPlayback moves the picture box in; closing moves it out again and raises
 * OnTransferRequestedBack so the caller can re-host it. Closing the controls closes the form, and
 * key presses on the form are converted and forwarded to the controls.
 */
using TORLATIX.App.ValvaRia.VX.UI.Video;
using TORLATIX.App.ValvaRia.VX.UI.VideoRecording.Recorder;
using System;
using System.ComponentModel;
using System.Windows.Input;

namespace TORLATIX.App.ValvaRia.VX.UI.VideoRecording
{
    public partial class FullscreenVideoRecordingForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.PictureBox _playerPictureBox;
        private IVideoRecorder _recorder;
        private FullscreenVideoRecordingControls _fullscreenVideoRecordingControls;
        private ChildWindowLocationSynchronizer _windowPositionSynchronizer;

        public event EventHandler OnTransferRequestedBack;

        public FullscreenVideoRecordingForm()
        {
            InitializeComponent();
            CreateFullscreenControls();
            ShowInTaskbar = false;
            _windowPositionSynchronizer = new ChildWindowLocationSynchronizer(this, _fullscreenVideoRecordingControls);
        }

        private void CreateFullscreenControls()
        {
            EnsureFullscreenVideoControlsClosed();

            _fullscreenVideoRecordingControls = new FullscreenVideoRecordingControls();
            // Needed for a WPF window shown from a WinForms message loop to receive keyboard
            // input.
            System.Windows.Forms.Integration.ElementHost.EnableModelessKeyboardInterop(_fullscreenVideoRecordingControls);

            _fullscreenVideoRecordingControls.ShowInTaskbar = false;
            // Starts invisible; the controls' fade-in makes it appear when the view model asks to
            // show it.
            _fullscreenVideoRecordingControls.Opacity = 0;
            _fullscreenVideoRecordingControls.Closed += FullscreenVideoControlsClosed;
        }

        private void FullscreenVideoControlsClosed(object sender, EventArgs e)
        {
            Close();
        }

        public void TransferVideoPlayback(IVideoRecorder recorder, System.Windows.Forms.PictureBox playerPictureBox)
        {
            _recorder = recorder;
            _playerPictureBox = playerPictureBox;
            Show();

            this.Controls.Add(playerPictureBox);
            
            recorder.UpdateVideoSizeToControlSize();
            playerPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Only a transferred picture box is handed back; if TransferVideoPlayback never ran,
            // no event is raised.
            if (_playerPictureBox != null)
            {
                this.Controls.Remove(_playerPictureBox);
                OnTransferRequestedBack?.Invoke(this, EventArgs.Empty);
            }
            base.OnClosing(e);
        }

        protected override void OnClosed(EventArgs e)
        {
            EnsureFullscreenVideoControlsClosed();
            _windowPositionSynchronizer.Dispose();
            base.OnClosed(e);
        }

        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            // WinForms key codes are virtual-key codes, so KeyInterop maps them to the WPF Key the
            // view model expects, e.g. Escape to Key.Escape.
            var key = System.Windows.Input.KeyInterop.KeyFromVirtualKey((int)e.KeyCode);
            _fullscreenVideoRecordingControls.RaiseKeyDown(key);
            base.OnKeyDown(e);
        }

        protected override void OnShown(EventArgs e)
        {
            ShowFullscreenControls();

            base.OnShown(e);
        }

        private void ShowFullscreenControls()
        {
            var window = new System.Windows.Interop.WindowInteropHelper(_fullscreenVideoRecordingControls);
            // Making the form the owner before Show keeps the controls window above the form; the
            // form's handle exists once it is shown.
            window.Owner = this.Handle;
            _fullscreenVideoRecordingControls.Show();
        }

        private void EnsureFullscreenVideoControlsClosed()
        {
            var fullscreenVideoRecordingControls = _fullscreenVideoRecordingControls;
            if (fullscreenVideoRecordingControls != null)
            {
                _fullscreenVideoRecordingControls = null;
                // The Closed handler is removed and the field cleared before Close, so closing the
                // controls from here does not call back into the form's Close.
                fullscreenVideoRecordingControls.Closed -= FullscreenVideoControlsClosed;
                fullscreenVideoRecordingControls.Close();
                fullscreenVideoRecordingControls.Dispose();
            }
        }

        internal void SetRecorder(IVideoRecorder recorder)
        {
            _recorder = recorder;
            // The controls window is null after the form has closed, and the recorder is then only
            // stored.
            _fullscreenVideoRecordingControls?.SetRecorder(recorder);
        }
    }
}
