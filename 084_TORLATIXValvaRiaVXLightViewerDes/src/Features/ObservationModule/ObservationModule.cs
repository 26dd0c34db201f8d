/*
 * Prism module that, on initialization, registers ViewObservation with the region named
 * "ObservationRegion" so the view is shown in that region.
 */
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ObservationModule.Views;
using Prism.Modularity;
using Prism.Regions;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ObservationModule;

public class ObservationModule : IModule
{
    private readonly IRegionManager regionManager;

    public ObservationModule(IRegionManager regionManager)
    {
        this.regionManager = regionManager;
    }

    public void Initialize()
    {
        regionManager.RegisterViewWithRegion("ObservationRegion", typeof(ViewObservation));
    }
}
