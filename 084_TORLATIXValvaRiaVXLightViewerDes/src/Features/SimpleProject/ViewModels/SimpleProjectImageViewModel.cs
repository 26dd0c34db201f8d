/*
 * Media item for a picture, whose thumbnail is the picture itself loaded from its path.
 */
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.SimpleProject.Models;
using System;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.SimpleProject.ViewModels
{
    public class SimpleProjectImageViewModel : SimpleProjectMediaBaseViewModel
    {
        /// <summary>
        /// The item is marked loaded immediately, overriding the base default of false.
        /// </summary>
        public SimpleProjectImageViewModel(SimpleProjectMediaModel model) : base(model)
        {
            IsMediaLoaded = true;
        }
        /// <summary>
        /// Runs synchronously and returns a completed task. If the path is not an absolute URI, or
        /// creating the BitmapImage throws, MediaFailed is set, which also marks the item as
        /// loaded.
        /// </summary>
        public override Task LoadThumbnail()
        {
            if (!Uri.TryCreate(_model.FullPath, UriKind.Absolute, out var uri))
            {
                MediaFailed = true;
                return Task.CompletedTask;
            }
            try
            {
                Thumbnail = new BitmapImage(uri);
                IsMediaLoaded = true;
            }
            catch (Exception)
            {
                MediaFailed = true;
            }
            return Task.CompletedTask;
        }
    }
}
