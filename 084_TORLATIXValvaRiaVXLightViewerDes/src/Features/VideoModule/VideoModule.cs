/*
 * Prism module that, on initialization, registers ViewVideo with the region named VideoRegion, so
 * the region manager creates the view when that region is created.
 */
using Prism.Modularity;
using Prism.Regions;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.VideoModule.Views;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.VideoModule
{
    public class VideoModule:IModule
    {
        private readonly IRegionManager m_regionManager;

        public VideoModule(IRegionManager regionManager)
        {
            m_regionManager = regionManager;
        }

        public void Initialize()
        {
            m_regionManager.RegisterViewWithRegion("VideoRegion",typeof(ViewVideo));
        }

    }
}
