/*
 * Prism module that, on Initialize, attaches ViewReport to the region named by
 * WellKnownRegionNames.ReportRegion. Prism then builds the view, with its ReportViewModel
 * injected, when that region is populated.
 */
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ReportModule.Views;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture;
using Prism.Modularity;
using Prism.Regions;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.ReportModule
{
    public class ReportModule : IModule
    {
        private readonly IRegionManager m_regionManager;

        public ReportModule(IRegionManager regionManager)
        {
            m_regionManager = regionManager;
        }

        public void Initialize()
        {
            m_regionManager.RegisterViewWithRegion(
                WellKnownRegionNames.ReportRegion,
                typeof(ViewReport));
        }
    }
}
