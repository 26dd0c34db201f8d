/*
 * Backs the photo list view by filling Pictures from an IPhotoService whenever one of two
 * event-aggregator messages arrives: one carries a project item and the other carries observation
 * photos. Each load replaces the whole collection, so the view gets a single Pictures notification
 * instead of one per item. ShowPhotoDetailsCommand opens a modal details window for the chosen
 * photo. GotoVideoPosition publishes a video-position message with the given time string for any
 * subscriber. Both subscriptions are made in the constructor on the shared EventInstance
 * aggregator.
 */
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Annotations;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.PhotoModule.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.PhotoModule.Views;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture;
using static TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture.Event;
using Prism.Commands;
using Prism.Events;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.PhotoModule.ViewModels
{
    /// <summary>
    ///  VM for PhotoList
    /// </summary>
    public class PhotoViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Supplies the photo lists for both kinds of load; it is set once in the constructor.
        /// </summary>
        readonly IPhotoService m_dataService;

        /// <summary>
        /// Collection of photos
        /// </summary>
        private ObservableCollection<PhotoModel> m_pictures;
        /// <summary>
        /// List of photos
        /// </summary>
        public ObservableCollection<PhotoModel> Pictures
        {
            get { return m_pictures; }
            set
            {
                // Assigning the same instance raises no notification, but both event handlers
                // build a new collection, so every load still notifies.
                if (m_pictures == value)
                {
                    return;
                }
                m_pictures = value;
                OnPropertyChanged("Pictures");
            }
        }

        /// <summary>
        /// Selected photo
        /// </summary>
        public PhotoModel m_selectedPhoto { get; set; }

        /// <summary>
        /// Selected photo
        /// </summary>
        public PhotoModel SelectedPhoto
        {
            get { return m_selectedPhoto; }
            set
            {
                if (m_selectedPhoto == value)
                {
                    return;
                }
                m_selectedPhoto = value;
                OnPropertyChanged("SelectedPhoto");
            }
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="mDataService"></param>
        public PhotoViewModel(IPhotoService mDataService)
        {
            this.m_dataService = mDataService;

            ShowPhotoDetailsCommand = new DelegateCommand<PhotoModel>(OnChangedPhoto);
            GotoVideoPosition = new DelegateCommand<string>(OnGotoVideoPosition);

            // Passing true keeps a strong reference, so the aggregator holds this view model alive
            // and keeps delivering messages to it.
            EventInstance.EventAggregator.GetEvent<PubSubEvent<ProjectItemDTO>>().Subscribe(HandleLoadPhotosEvent, true);

            EventInstance.EventAggregator.GetEvent<PubSubEvent<ObservationPhotosDTO>>().Subscribe(HandleShowObservationPhotosEvent, true);
        }

        private void HandleLoadPhotosEvent(ProjectItemDTO dto)
        {
            // A missing item, or one with no content document id, clears the list without querying
            // the service.
            if (dto == null || string.IsNullOrEmpty(dto.ContentDocumentId))
            {
                Pictures = new ObservableCollection<PhotoModel>();
                return;
            }

            List<PhotoModel> photoCollection = m_dataService.GetPhotoForInspection(dto);

            Pictures = new ObservableCollection<PhotoModel>(photoCollection);
        }

        private void HandleShowObservationPhotosEvent(ObservationPhotosDTO dto)
        {
            // Unlike the project-item handler, this one passes the dto straight to the service
            // with no null check.
            List<PhotoModel> photoCollection = m_dataService.GetPhotosForObservation(dto);

            Pictures = new ObservableCollection<PhotoModel>(photoCollection);
        }

        /// <summary>
        /// Opens an individual photo window
        /// </summary>
        public ICommand ShowPhotoDetailsCommand { get; private set; }

        private void OnChangedPhoto(PhotoModel obj)
        {
            // A null command parameter, such as when no item is bound, does nothing.
            if (obj == null)
            {
                return;
            }

            PhotoDetails detailsWindow = new PhotoDetails(obj);
            // ShowDialog blocks the caller until the details window is closed.
            detailsWindow.ShowDialog();
        }

        public ICommand GotoVideoPosition { get; private set; }

        private void OnGotoVideoPosition(string timeCtr)
        {
            // The time string is forwarded without parsing, and the subscribers to
            // VideoPositionDTO interpret it.
            VideoPositionDTO dto = new VideoPositionDTO
            {
                TimeCtr = timeCtr
            };
            EventInstance.EventAggregator.GetEvent<PubSubEvent<VideoPositionDTO>>().Publish(dto);
        }

        #region INotifyPropertyChanged implementation

        /// <summary>
        /// Notify if a property changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Call for a property
        /// </summary>
        /// <param name="propertyName"></param>
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The null-conditional call skips raising the event when nobody has subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
