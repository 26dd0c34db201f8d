using TORLATIX.Core;
using static TORLATIX.Core.clsUC;
using TORLATIX.ScanEx.Base.VB;

namespace TORLATIX.LaserScan.App
{
    public class ConfigUnitProvider
    {
        public static readonly ConfigUnitProvider Instance = new ConfigUnitProvider();

        public string ApplicationConfigUnit { get; private set; }
        public string ApplicationConfigUnitInput { get; private set; }
        public string VideoIndexFileUnit { get; private set; }
        public string VideoIndexFileUnitInput { get; private set; }
        public string VideoIndexFileDistanceUnit { get; private set; }

        private ConfigUnitProvider() { }

        /// <summary>
        /// Video index values take precedence over application values; when every source is null
        /// the result is metric, and any string other than exactly "m" gives imperial.
        /// </summary>
        public enmMeasureUnit GetUnit() =>
            (VideoIndexFileUnit ?? ApplicationConfigUnit ?? VideoIndexFileDistanceUnit ?? "m") == "m" ? enmMeasureUnit.Metric : enmMeasureUnit.Imperial;

        /// <summary>
        /// Same precedence as GetUnit but for input units; the video index distance unit is the
        /// shared fallback for both.
        /// </summary>
        public enmMeasureUnit GetInputUnit() =>
            (VideoIndexFileUnitInput ?? ApplicationConfigUnitInput ?? VideoIndexFileDistanceUnit ?? "m") == "m" ? enmMeasureUnit.Metric : enmMeasureUnit.Imperial;

        /// <summary>
        /// Call before GetUnit so the application values are present; a null default leaves the
        /// unit null and lets later sources in the fallback chain decide.
        /// </summary>
        public void ReadUnitsFromApplicationConfig(clsConfiguration appConfig, bool isSpirallo)
        {
            // Default units shouldn't be used from controller for laser types other than Spirallo
            string defaultUnit = IsSpiralloLaserType(appConfig, isSpirallo) ? null : "m";
            ApplicationConfigUnit = appConfig.GetString("Application", "Unit", defaultUnit);
            ApplicationConfigUnitInput = appConfig.GetString("Application", "UnitInput", defaultUnit);
        }

        /// <summary>
        /// These values override the application ones in GetUnit and GetInputUnit whenever they are
        /// not null.
        /// </summary>
        public void ReadUnitsFromVideoIndexFile(clsConfiguration videoIndexFileConfig, bool isSpirallo)
        {
            // Default units shouldn't be used from controller for laser types other than Spirallo
            string defaultUnit = IsSpiralloLaserType(videoIndexFileConfig, isSpirallo) ? null : "m";
            VideoIndexFileUnit = videoIndexFileConfig.GetString("Application", "Unit", defaultUnit);
            VideoIndexFileUnitInput = videoIndexFileConfig.GetString("Application", "UnitInput", defaultUnit);
            VideoIndexFileDistanceUnit = videoIndexFileConfig.GetString("IndexInfo", "DistanceUnit", defaultUnit);
        }

        // If no laser type is found or the laser type is already defined as Spirallo the unit configuration is expected to be present in the config file.
        private static bool IsSpiralloLaserType(clsConfiguration config, bool currentTypeSetIsSpirallo) =>
            ((enmLaserType)config.GetInt("Application", "LaserType", (int)enmLaserType.UNDEFINED)) is enmLaserType.SPIRALLO or enmLaserType.UNDEFINED || currentTypeSetIsSpirallo;
    }
}
