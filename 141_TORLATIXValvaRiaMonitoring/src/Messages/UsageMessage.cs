/*
 * Usage messages add one named property to the map and carry a count in Usage. Each subclass fixes
 * the property key, so the MapTiles, Component and Catalog messages differ only in that key, and
 * the video card and device messages also fix the count at 1.
 */
namespace TORLATIX.ValvaRia.Monitoring.Messages
{
    public class UsageMessage : LogstashMessage
    {
        public UsageMessage() : base("", "")
        {
        }

        /// <summary>
        /// propertyName must differ from LicenseKey and VersionNumber, which the base constructor
        /// has already added; Dictionary.Add throws ArgumentException on a duplicate key.
        /// </summary>
        public UsageMessage(string licenseKey, string versionNumber, string propertyName, string propertyValue, int usage, string appName) : base(licenseKey, versionNumber)
        {
            Properties.Add(propertyName, propertyValue);
            Usage = usage;
            AppName = appName;
        }

        public int Usage { get; set; }
    }

    public class MapTilesUsageMessage : UsageMessage
    {
        public MapTilesUsageMessage(string licenseKey, string versionNumber, string tileLayerName, int usage, string appName) : base(licenseKey, versionNumber, "MapTilesLayerName", tileLayerName, usage, appName)
        {
        }
    }

    public class ComponentUsageMessage : UsageMessage
    {
        public ComponentUsageMessage(string licenseKey, string versionNumber, string componentName, int usage, string appName) : base(licenseKey, versionNumber, "ComponentName", componentName, usage, appName)
        {
        }
    }

    public class CatalogUsageMessage : UsageMessage
    {
        public CatalogUsageMessage(string licenseKey, string versionNumber, string catalogName, int usage, string appName) : base(licenseKey, versionNumber, "CatalogName", catalogName, usage, appName)
        {
        }
    }

    public class VideoCardInfoMessage : UsageMessage
    {
        public VideoCardInfoMessage(string licenseKey, string versionNumber, string videoCard, string appName ): base(licenseKey, versionNumber, "VideoCard", videoCard, 1, appName)
        {
        }
    }

    public class DeviceInfoMessage : UsageMessage
    {
        public DeviceInfoMessage(string licenseKey, string versionNumber, string device, string appName ): base(licenseKey, versionNumber, "Device", device, 1, appName)
        {
        }
    }


}
