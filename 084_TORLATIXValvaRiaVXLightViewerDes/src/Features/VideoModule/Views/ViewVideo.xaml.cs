/*
 * Code-behind hosting the video control: it passes the view model's SelectedVideo changes, seek
 * requests and error texts on to VideoControl. The constructor attaches these handlers once;
 * unloading detaches them and arms a one-shot Loaded handler, which reattaches them and arms
 * Unloaded again, so each unload and load pair toggles the attachment exactly once.
 */
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.VideoModule.ViewModels;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.VideoModule.Views
{
    /// <summary>
    /// Interaction logic for ViewVideo.xaml
    /// </summary>
    public partial class ViewVideo : UserControl
    {
        private VideoViewModel _videoViewModel;

        public ViewVideo(VideoViewModel viewModel)
        {
            InitializeComponent();
            _videoViewModel = viewModel;
            DataContext = viewModel;

            viewModel.GotoPositionRequested += OnGotoPositionRequested;

            viewModel.OnErrorShowRequested += OnErrorShowRequested;
            viewModel.PropertyChanged += OnVideoViewModelPropertyChanged;

            // Loaded is not hooked here because the handlers are already attached; hooking both
            // would attach them twice on the first load.
            Unloaded += ViewVideoUnloaded;
        }

        private void OnVideoViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(VideoViewModel.SelectedVideo))
            {
                // A null selection is passed on as well, as happens when the view model clears its
                // list.
                VideoControl.SwitchVideo(_videoViewModel.SelectedVideo);
            }
        }

        private void OnErrorShowRequested(object sender, string errorText)
        {
            VideoControl.ShowError(errorText);
        }

        private void OnGotoPositionRequested(object sender, System.TimeSpan position)
        {
            VideoControl.GoToVideoPosition(position);
        }

        /// <summary>
        /// Detaching on unload stops the longer-lived view model from keeping this control alive
        /// and calling into it after it is gone; when the view is loaded again (its tab shown
        /// again) it attaches once more and shows the video selected meanwhile.
        /// </summary>
        private void ViewVideoUnloaded(object sender, RoutedEventArgs e)
        {
            if (_videoViewModel != null)
            {
                _videoViewModel.GotoPositionRequested -= OnGotoPositionRequested;
                _videoViewModel.OnErrorShowRequested -= OnErrorShowRequested;
                _videoViewModel.PropertyChanged -= OnVideoViewModelPropertyChanged;
            }
            // Trading Unloaded for Loaded keeps handlers from stacking up when the view is
            // unloaded and loaded several times.
            Unloaded -= ViewVideoUnloaded;
            Loaded += ViewVideoLoaded;
        }

        private void ViewVideoLoaded(object sender, RoutedEventArgs e)
        {
            Loaded -= ViewVideoLoaded;
            _videoViewModel.GotoPositionRequested += OnGotoPositionRequested;
            _videoViewModel.OnErrorShowRequested += OnErrorShowRequested;
            _videoViewModel.PropertyChanged += OnVideoViewModelPropertyChanged;
            Unloaded += ViewVideoUnloaded;
            // Replays the current selection, since changes made while detached never reached the
            // control.
            VideoControl.SwitchVideo(_videoViewModel.SelectedVideo);
        }
    }
}
