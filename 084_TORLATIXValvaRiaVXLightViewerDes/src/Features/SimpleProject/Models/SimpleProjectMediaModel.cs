/*
 * Immutable description of one media item: its kind, the path it is loaded from and the file name
 * shown for it, all set once in the constructor.
 */
namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.SimpleProject.Models
{
    public class SimpleProjectMediaModel
    {
        public SimpleProjectMediaModel(MediaType type, string fullPath, string name)
        {
            Type = type;
            FullPath = fullPath;
            Name = name;
        }
        public MediaType Type { get; }
        public string FullPath { get; }
        public string Name { get; }
    }
}
