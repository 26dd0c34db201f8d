/*
 * Writes five radius values in millimetres into one configuration file, each under its own key in
 * a shared section: the two scale bounds, the measured minimum and maximum, and the overall
 * average.
 */
using TORLATIX.Core;

namespace LaserScan.Reporting {
    public static class ColorMapDialogSetup
    {
        private const string LaserScanSection = "LaserScan";

        public static void PrepareColorMapDialogConfig(string filename, float minRadiusScaleMM, float maxRadiusScaleMM, float minRadiusMM, float maxRadiusMM, float avgRadiusAllMM) {
            var config = new clsConfiguration(filename);
            config.Set(LaserScanSection, "minRadiusScaleMM", minRadiusScaleMM);
            config.Set(LaserScanSection, "maxRadiusScaleMM", maxRadiusScaleMM);
            config.Set(LaserScanSection, "minRadiusMM", minRadiusMM);
            config.Set(LaserScanSection, "maxRadiusMM", maxRadiusMM);
            config.Set(LaserScanSection, "avgRadiusAllMM", avgRadiusAllMM);
        }
    }
}
