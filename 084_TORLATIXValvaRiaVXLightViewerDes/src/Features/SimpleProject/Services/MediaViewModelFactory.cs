/*
 * Turns media models into the view model that matches their type, and hands the video thumbnail
 * service only to video items.
 */
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.SimpleProject.Models;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.SimpleProject.ViewModels;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Services;
using System;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.SimpleProject.Services
{
    public class MediaViewModelFactory
    {
        private readonly IVideoThumbnailService _videoThumbnailService;

        public MediaViewModelFactory(IVideoThumbnailService videoThumbnailService)
        {
            _videoThumbnailService = videoThumbnailService;
        }

        /// <summary>
        /// Image and Video are the only kinds handled; any other MediaType value throws
        /// ArgumentOutOfRangeException naming the model parameter.
        /// </summary>
        public SimpleProjectMediaBaseViewModel CreateViewModel(SimpleProjectMediaModel model)
        {
            switch (model.Type)
            {
                case MediaType.Image:
                    return new SimpleProjectImageViewModel(model);
                case MediaType.Video:
                    return new SimpleProjectVideoViewModel(model, _videoThumbnailService);
            }
            throw new ArgumentOutOfRangeException(nameof(model));
        }
    }
}
