/*
 * Hosts the video view and passes all its work to its view model. The Videos dependency property,
 * SwitchVideo, GoToVideoPosition and ShowError each forward to the current VideoControlViewModel,
 * which opens and plays files inside the VideoHost grid. On Unloaded, handlers are detached and
 * the view model is disposed and replaced. Loaded then reattaches the handlers, so each unload is
 * matched by one reattach.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.VideoModule.Models;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Controls.VideoControl
{
    public partial class VideoControl
    {
        /// <summary>
        /// Changes reach the view model through OnVideosPropertyChanged; setting a new sequence
        /// there selects and opens its first video.
        /// </summary>
        public static readonly DependencyProperty VideosProperty = DependencyProperty.Register(
            nameof(Videos),
            typeof(IEnumerable<VideoModel>),
            typeof(VideoControl),
            new PropertyMetadata(default(IEnumerable<VideoModel>),OnVideosPropertyChanged));

        public VideoControl()
        {
            InitializeComponent();
            // Frames drawn into the host are scaled without smoothing, so enlarged pixels stay
            // sharp.
            RenderOptions.SetBitmapScalingMode(VideoHost, BitmapScalingMode.NearestNeighbor);
            // The view model needs the host grid before it creates a player; EnsurePlayerCreated
            // throws ArgumentNullException without it.
            videoControlViewModel.VideoHost = VideoHost;
            Unloaded += VideoControlUnloaded;
            ProgressSlider.PreviewMouseMove += ProgressSliderPreviewMouseMove;
        }

        private void ProgressSliderPreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Only while the left button is held, each move re-raises a PreviewMouseLeftButtonDown
            // on the slider with the move's device, timestamp and source, so the slider's press
            // handling runs again at every pointer position during the drag.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                ProgressSlider.RaiseEvent(new MouseButtonEventArgs(e.MouseDevice, e.Timestamp, MouseButton.Left)
                {
                    RoutedEvent = PreviewMouseLeftButtonDownEvent,
                    Source = e.Source
                });
            }
        }

        internal void SwitchVideo(VideoModel selectedVideo)
        {
            // Setting the selection starts the open in the view model; selecting the video that is
            // already selected does nothing.
            videoControlViewModel.SelectedVideo = selectedVideo;
        }

        public IEnumerable<VideoModel> Videos
        {
            get { return (IEnumerable<VideoModel>)GetValue(VideosProperty); }
            set { SetValue(VideosProperty, value); }
        }

        private static void OnVideosPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((VideoControl)d).OnVideosChanged();
        }

        private void OnVideosChanged()
        {
            videoControlViewModel.Videos = Videos;
        }

        public void GoToVideoPosition(TimeSpan position)
        {
            videoControlViewModel.GoToVideoPosition(position);
        }

        public void ShowError(string errorText)
        {
            videoControlViewModel.ShowError(errorText);
        }

        /// <summary>
        /// Unloaded also fires when the control is only removed from the tree, e.g. when its tab is
        /// left; the view model is disposed then and a fresh one takes its place, which the view
        /// hosting the control gives the selected video again when it is loaded.
        /// </summary>
        private void VideoControlUnloaded(object sender, RoutedEventArgs e)
        {
            // odpięcie eventów
            Unloaded -= VideoControlUnloaded;
            ProgressSlider.PreviewMouseMove -= ProgressSliderPreviewMouseMove;
            
            // dispose ViewModel
            videoControlViewModel?.Dispose();
            // The new view model gets the same host grid and becomes the data context of RootGrid,
            // so bindings point at it and not at the disposed one; Loaded is hooked only now, so
            // the reattach runs once per unload.
            videoControlViewModel = new VideoControlViewModel { VideoHost = VideoHost };
            RootGrid.DataContext = videoControlViewModel;
            Loaded += VideoControlLoaded;
        }

        private void VideoControlLoaded(object sender, RoutedEventArgs e)
        {
            // Removing this handler first keeps later Loaded events from subscribing Unloaded and
            // PreviewMouseMove a second time.
            Loaded -= VideoControlLoaded;
            Unloaded += VideoControlUnloaded;
            ProgressSlider.PreviewMouseMove += ProgressSliderPreviewMouseMove;
        }
    }
}
