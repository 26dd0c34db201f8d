/*
 * Prism module that, when initialized, registers the ViewPhoto view with the region named
 * "PhotoRegion", so the region manager builds that view whenever the region is shown.
 */
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.PhotoModule.Views;
using Prism.Modularity;
using Prism.Regions;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.PhotoModule
{
    internal class PhotoModule : IModule
    {
        private readonly IRegionManager regionManager;

        public PhotoModule(IRegionManager regionManager)
        {
            this.regionManager = regionManager;
        }

        public void Initialize()
        {
            regionManager.RegisterViewWithRegion("PhotoRegion", typeof(ViewPhoto));
        }
    }
}
