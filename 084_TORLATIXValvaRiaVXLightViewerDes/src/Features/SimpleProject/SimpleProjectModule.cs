/*
 * Prism module that, on initialization, registers ViewSimpleProject with the region named
 * "SimpleProjectRegion", so that view is shown in the region when it is created.
 */
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.SimpleProject.Views;
using Prism.Modularity;
using Prism.Regions;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.SimpleProject
{
    public class SimpleProjectModule : IModule
    {
        private readonly IRegionManager m_regionManager;
        public SimpleProjectModule(IRegionManager regionManager)
        {
            m_regionManager = regionManager;
        }
        public void Initialize()
        {
            m_regionManager.RegisterViewWithRegion("SimpleProjectRegion", typeof(ViewSimpleProject));
        }
    }
}
