/*
 * Tells image media from video media in simple projects.
 */
namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.SimpleProject.Models
{
    public enum MediaType
    {
        Image,
        Video,
    }
}
