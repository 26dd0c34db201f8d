/*
 * Drives the video pane from published events. A ProjectItemDTO loads the inspection's video files
 * into a numbered list and selects the first; an ObservationDTO selects the video assigned to that
 * observation; a VideoPositionDTO is parsed into a time and forwarded as a seek request. The view
 * reacts to SelectedVideo changes and to the two events, so selection, seeking and errors reach
 * the player without this class touching it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Common.ViewModels;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Extensions;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.VideoModule.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture;
using static TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture.Event;


namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.VideoModule.ViewModels
{
    internal class GotoVideoPositionEventArgs : EventArgs
    {
        public string TimeCtr { get; set; }
    }


    /// <summary>
    /// A Viewmodel class for LibVLCplayer.
    /// </summary>   
    public class VideoViewModel:ViewModelBase
    {
        /// <summary>
        /// Private Variables
        /// </summary>
        private readonly IVideoService m_dataService;


        #region Notify Events

        public event EventHandler<TimeSpan> GotoPositionRequested;
        public event EventHandler<string> OnErrorShowRequested;
        #endregion
        #region Properties

        private IEnumerable<VideoModel> m_videos { get; set; }
        public IEnumerable<VideoModel> Videos
        {
            get { return m_videos; }
            set
            {
                // Reference comparison: assigning a new list always raises, even when it holds the
                // same files.
                if (m_videos == value)
                {
                    return;
                }

                m_videos = value;

                RaisePropertyChanged("Videos");
            }
        }

        private VideoModel m_selectedVideo { get; set; } 
        public VideoModel SelectedVideo
        {
            get { return m_selectedVideo; }
            set
            {
                // Reference comparison: reassigning the same VideoModel raises nothing, so the
                // view does not switch video again.
                if (m_selectedVideo == value)
                {
                    return;
                }

                m_selectedVideo = value;

                RaisePropertyChanged("SelectedVideo");
            }
        }


        #endregion

        public VideoViewModel(IVideoService dataService)
        {
            m_dataService = dataService;
            // Each subscription passes true so Prism's aggregator keeps the handler strongly
            // referenced.
            EventInstance.EventAggregator.GetEvent<Prism.Events.PubSubEvent<ProjectItemDTO>>()
                .Subscribe(item => HandleLoadVideoEvent(item), true);

            EventInstance.EventAggregator.GetEvent<Prism.Events.PubSubEvent<VideoPositionDTO>>()
                .Subscribe(item => HandleGotoVideoPosition(item), true);

            EventInstance.EventAggregator.GetEvent<Prism.Events.PubSubEvent<ObservationDTO>>()
                .Subscribe(item => HandleObservationChanged(item), true);
        }

        private void HandleObservationChanged(ObservationDTO dto)
        {
            var videoFilePath = m_dataService.GetAssignedVideo(dto);
            // A missing or nonexistent assigned file leaves the current selection alone; an
            // existing file that matches no listed path by exact string comparison sets
            // SelectedVideo to null.
            if (videoFilePath?.Exists ?? false)
            {
                SelectedVideo = Videos?.FirstOrDefault(t => t.FullPath == videoFilePath.FullName);
            }
        }

        private void HandleLoadVideoEvent(ProjectItemDTO dto)
        {
            // Items without a content document clear both the list and the selection and show no
            // error.
            if (dto == null || string.IsNullOrEmpty(dto.ContentDocumentId))
            {
                SelectedVideo = null;
                Videos = null;
                return;
            }

            var videoFilePath = m_dataService.GetFilePathToPlayForInspection(dto);

            if (videoFilePath == null || videoFilePath.Count == 0)
            {
                SelectedVideo = null;
                Videos = null;
                // No error is shown when the project item itself (InspectionId "0") is selected.
                if (dto.InspectionId != "0")
                {
                    ShowError("There is no video attached to this inspection");
                }
            }
            else
            {
                var lstVideos = new List<VideoModel>();

                var countVideo = 0;
                // Display names count from zero in file order: two files give Video #0 and Video
                // #1.
                videoFilePath.ForEach(f =>
                    lstVideos.Add(new VideoModel
                    {
                        FullPath = f.FullName,
                        DisplayName = $"Video #{countVideo++}"
                    }));
                // Videos is set before SelectedVideo so the list already holds the selected item
                // when its change is raised.
                Videos = lstVideos;
                SelectedVideo = lstVideos[0];
            }
        }

        private void HandleGotoVideoPosition(VideoPositionDTO dto)
        {
            // A time counter that does not parse is ignored without a message.
            if (VideoHelper.TryParsePosition(dto.TimeCtr, out TimeSpan position))
            {
                GotoPositionRequested?.Invoke(this, position);
            }
        }

        private void ShowError(string errorText)
        {
            OnErrorShowRequested?.Invoke(this, errorText);
        }
    }
}
