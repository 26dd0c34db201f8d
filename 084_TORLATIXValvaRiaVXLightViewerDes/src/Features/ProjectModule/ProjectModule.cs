/*
 * Prism module whose initialization registers ViewProject with the "ProjectRegion" region, so that
 * view is placed in that region through view discovery.
 */
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ProjectModule.Views;
using Prism.Modularity;
using Prism.Regions;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ProjectModule
{
    public class ProjectModule : IModule
    {
        private readonly IRegionManager regionManager;

        public ProjectModule(IRegionManager regionManager)
        {
            this.regionManager = regionManager;
        }

        public void Initialize()
        {
            this.regionManager.RegisterViewWithRegion("ProjectRegion", typeof(ViewProject));
        }
    }
}
