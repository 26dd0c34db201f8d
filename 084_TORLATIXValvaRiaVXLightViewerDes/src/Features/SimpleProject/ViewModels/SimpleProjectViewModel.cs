/*
 * Lists the project's media items, shows the selected one as either a photo or a video, and then
 * loads thumbnails. The constructor gets items through the provider obtained from the project
 * service, wraps each one with the factory, selects the first, and loads thumbnails images first.
 * Selecting a clip sets IsVideo and a one-item Videos list; selecting a picture sets IsPhoto and
 * PhotoPath.
 */
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Common.ViewModels;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ProjectModule.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.SimpleProject.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.SimpleProject.Services;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.VideoModule.Models;
using Prism.Events;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.SimpleProject.ViewModels
{
    public class SimpleProjectViewModel : ViewModelBase
    {
        private readonly ISimpleProjectProvider _simpleProjectProvider;
        private readonly MediaViewModelFactory _mediaViewModelFactory;
        private readonly IEventAggregator _eventAggregator;
        private SimpleProjectMediaBaseViewModel _selectedMediaItem;
        private IReadOnlyList<VideoModel> _videos;
        private string _photoPath;
        private bool _isVideo;
        private bool _isPhoto;

        /// <summary>
        /// Thumbnail priority for each media type: images (0) load before videos (1). Every type
        /// the factory can create needs an entry here, because the ordering indexes the dictionary
        /// directly.
        /// </summary>
        private readonly Dictionary<MediaType, int> _thumbnailLoadOrder = new Dictionary<MediaType, int>()
        {
            { MediaType.Image, 0},
            { MediaType.Video, 1},
        };
        public delegate SimpleProjectViewModel Factory();
        public SimpleProjectViewModel(IProjectService projectService, IVideoService videoService, MediaViewModelFactory mediaViewModelFactory, IEventAggregator eventAggregator)
        {
            _simpleProjectProvider = projectService.GetSimpleProjectProvider();
            _mediaViewModelFactory = mediaViewModelFactory;
            _eventAggregator = eventAggregator;
            // The list is filled and the first item selected before the constructor returns.
            // Thumbnail loading continues in the background from the first awaited load that does
            // not complete immediately.
            LoadMedia();
        }

        private async void LoadMedia()
        {
            MediaList = new List<SimpleProjectMediaBaseViewModel>();
            var models = _simpleProjectProvider.GetAssociatedMediaItems();
            foreach (var model in models)
            {
                var viewModel = _mediaViewModelFactory.CreateViewModel(model);
                MediaList.Add(viewModel);
            }

            // Without this early return the selection below would be null, and OnMediaItemSelected
            // reads the selected item's Type.
            if (MediaList.Count == 0)
            {
                return;
            }
            SelectedMediaItem = MediaList.FirstOrDefault();

            // load thumbnails lazily and in ArrangedOrder
            var arrangedMediaList = MediaList.OrderBy(m => _thumbnailLoadOrder[m.Type]);
            foreach (var mediaViewModel in arrangedMediaList)
            {
                await mediaViewModel.LoadThumbnail();
            }
        }
        public List<SimpleProjectMediaBaseViewModel> MediaList { get; private set; }
        /// <summary>
        /// Every assignment, even of the same item, raises PropertyChanged and updates the display
        /// state. The value must be non-null, because OnMediaItemSelected reads its Type.
        /// </summary>
        public SimpleProjectMediaBaseViewModel SelectedMediaItem
        {
            get { return _selectedMediaItem; }
            set
            {
                _selectedMediaItem = value;
                RaisePropertyChanged();
                OnMediaItemSelected(_selectedMediaItem);
            }
        }
        /// <summary>
        /// Anything that is not a video is shown as a photo. A video replaces Videos with a new
        /// one-element list holding its path and leaves PhotoPath as it was. A photo sets PhotoPath
        /// and leaves Videos unchanged.
        /// </summary>
        private void OnMediaItemSelected(SimpleProjectMediaBaseViewModel mediaViewModel)
        {
            if (mediaViewModel.Type == MediaType.Video)
            {
                IsVideo = true;
                IsPhoto = false;
                Videos = new[]
                {
                    new VideoModel(){ FullPath=mediaViewModel.FullPath},
                };
                return;
            }
            IsVideo = false;
            IsPhoto = true;
            PhotoPath = mediaViewModel.FullPath;
        }
        public IReadOnlyList<VideoModel> Videos
        {
            get => _videos;
            set
            {
                _videos = value;
                RaisePropertyChanged();
            }
        }
        public string PhotoPath
        {
            get => _photoPath;
            set
            {
                _photoPath = value;
                RaisePropertyChanged();
            }
        }
        public bool IsVideo
        {
            get => _isVideo;
            set
            {
                _isVideo = value;
                RaisePropertyChanged();
            }
        }
        public bool IsPhoto
        {
            get => _isPhoto;
            set
            {
                _isPhoto = value;
                RaisePropertyChanged();
            }
        }
    }
}
