/*
 * WPF window that overlays the recording controls and leaves their logic to a view model. The view
 * model's ShowRequested fades the window in over 1500 ms, and CloseRequested closes it. Keys reach
 * the view model either from the window's own KeyDown or from a host through RaiseKeyDown. Dispose
 * may run only once, and it unhooks the view model events after disposing the view model and the
 * fade controller.
 */
using TORLATIX.App.ValvaRia.VX.UI.Video;
using TORLATIX.App.ValvaRia.VX.UI.VideoRecording.Recorder;
using System;
using System.Windows;
using System.Windows.Input;

namespace TORLATIX.App.ValvaRia.VX.UI.VideoRecording
{
    /// <summary>
    /// Interaction logic for FullscreenVideoRecordingControls.xaml
    /// </summary>
    public partial class FullscreenVideoRecordingControls : Window, IDisposable
    {
        private FadeInFadeOutEffectController _fadeInFadeOut;
        private bool _isDisposed;

        public FullscreenVideoRecordingControls()
        {
            InitializeComponent();
            _fadeInFadeOut = new FadeInFadeOutEffectController(this, "FadeInAnimation", "FadeOutAnimation");
            viewModel.CloseRequested += ViewModelCloseRequested;
            viewModel.ShowRequested += ViewModelShowRequested;
        }

        public void SetRecorder(IVideoRecorder recorder)
        {
            viewModel.SetRecorder(recorder);
        }

        private void ViewModelShowRequested(object sender, EventArgs e)
        {
            _fadeInFadeOut.StartFadeIn(TimeSpan.FromMilliseconds(1500));
        }

        private void ViewModelCloseRequested(object sender, EventArgs e)
        {
            Close();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            viewModel.OnKeyDown(e.Key);
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Lets a host that receives the keystroke instead, such as the WinForms owner, pass it on;
        /// unlike OnKeyDown, no base handling runs.
        /// </summary>
        public void RaiseKeyDown(Key key)
        {
            viewModel.OnKeyDown(key);
        }

        public void Dispose()
        {
            if (_isDisposed)
            {
                // A second Dispose throws instead of repeating the cleanup.
                throw new ObjectDisposedException(nameof(FullscreenVideoControls));
            }
            _isDisposed = true;

            viewModel.Dispose();
            _fadeInFadeOut.Dispose();
            viewModel.ShowRequested -= ViewModelShowRequested;
            viewModel.CloseRequested -= ViewModelCloseRequested;
        }
    }
}
