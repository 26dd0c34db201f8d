/*
 * Turns a PhotoModel into the two strings a photo details window binds to: a title and the photo's
 * file path. Both are copied once in the constructor, and nothing here raises change
 * notifications.
 */
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.PhotoModule.Models;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.PhotoModule.ViewModels
{
    public class PhotoDetailsViewModel
    {
        /// <summary>
        /// View title
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// File path
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model"></param>
        public PhotoDetailsViewModel(PhotoModel model)
        {
            // The distance and the description are joined by one space, which stays even when
            // either part is empty; a null model throws here.
            Title = $"{model.DistanceWithUnit} {model.Description}";
            FilePath = model.FullPath;
        }
    }
}
