/*
 * Prism region-name constants. Each value equals its member name, except ContentDetails, which has
 * no "Region" suffix. A module's RegisterViewWithRegion call, such as ReportModule's use of
 * ReportRegion, only takes effect where the markup declares a region with that exact name.
 */
namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture
{
    public class WellKnownRegionNames
    {
        public const string ProjectRegion = "ProjectRegion";
   
        public const string VideoRegion = "VideoRegion";

        public const string PhotoRegion = "PhotoRegion";

        public const string ReportRegion = "ReportRegion";

        public const string ObservationRegion = "ObservationRegion";

        public const string SimpleProjectRegion = "SimpleProjectRegion";

        public const string ContentDetails = "ContentDetails";
    }
}
