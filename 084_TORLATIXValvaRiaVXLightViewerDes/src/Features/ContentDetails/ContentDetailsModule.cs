/*
 * Registers the ViewContentDetails view with the region named "ContentDetails" when Prism
 * initializes the module, so the view shows wherever that region is hosted.
 */
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ContentDetails.Views;
using Prism.Modularity;
using Prism.Regions;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ContentDetails;

internal class ContentDetailsModule : IModule
{
    private readonly IRegionManager regionManager;

    public ContentDetailsModule(IRegionManager regionManager)
    {
        this.regionManager = regionManager;
    }

    public void Initialize()
    {
        // Prism resolves and adds the view when the region is created, so its view model's
        // constructor and event subscriptions run at that time.
        regionManager.RegisterViewWithRegion("ContentDetails", typeof(ViewContentDetails));
    }
}
