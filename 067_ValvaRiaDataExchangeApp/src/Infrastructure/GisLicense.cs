/*
 * Registers the TatukGIS license key before any GIS component is used.
 */
using TatukGIS.NDK;

namespace ValvaRia.DataExchange.App.Infrastructure
{
    class GisLicense
    {
        public static void Initialize()
        {
            TGIS_LicenseManager.SetLicense("YOUR_TATUKGIS_LICENSE_KEY");
        }
    }
}
