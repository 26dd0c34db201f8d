/*
 * Plain data holder with settable properties: a photo path, a media Guid, and a parent Guid and
 * type string.
 */
using System;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.ViewModel
{
    public class VideoContainerPhotoViewModel
    {
        public string PhotoPath { get; set; }
        public Guid MediaId { get; set; }
        public Guid ParentId { get; set; }
        public string ParentType { get; set; }

    }
}
