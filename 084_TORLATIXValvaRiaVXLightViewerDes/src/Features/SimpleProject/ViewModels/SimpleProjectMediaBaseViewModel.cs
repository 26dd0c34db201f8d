/*
 * Base view model for a media item. It exposes the model's type, path and name, and raises change
 * notifications for load state, failure and thumbnail. Subclasses override LoadThumbnail; the base
 * version does nothing.
 */
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Common.ViewModels;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.SimpleProject.Models;
using System.Threading.Tasks;
using System.Windows.Media;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.SimpleProject.ViewModels
{
    public class SimpleProjectMediaBaseViewModel : ViewModelBase
    {
        protected readonly SimpleProjectMediaModel _model;
        private bool _isMediaLoaded;
        private bool _mediaFailed;
        private ImageSource _thumbnail;

        public SimpleProjectMediaBaseViewModel(SimpleProjectMediaModel model)
        {
            _model = model;
            IsMediaLoaded = false;
        }

        public MediaType Type => _model.Type;
        public string FullPath => _model.FullPath;
        public string Name => _model.Name;
        public virtual Task LoadThumbnail()
        {
            return Task.CompletedTask;
        }
        public bool IsMediaLoaded
        {
            get { return _isMediaLoaded; }
            set
            {
                // PropertyChanged is raised only when the value actually changes.
                if (_isMediaLoaded == value)
                {
                    return;
                }
                _isMediaLoaded = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Any change of value also sets IsMediaLoaded to true, so a failure always ends the
        /// loading state. Assigning the current value does nothing.
        /// </summary>
        public bool MediaFailed
        {
            get { return _mediaFailed; }
            set
            {
                if (_mediaFailed == value)
                {
                    return;
                }
                _mediaFailed = value;
                IsMediaLoaded = true;
                RaisePropertyChanged();
            }
        }
        /// <summary>
        /// Unlike the two flags, this raises PropertyChanged on every assignment, even when the
        /// same image is assigned again.
        /// </summary>
        public ImageSource Thumbnail
        {
            get { return _thumbnail; }
            set
            {
                _thumbnail = value;
                RaisePropertyChanged();
            }
        }
    }
}
