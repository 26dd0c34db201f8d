/*
 * Registers a TatukGIS license key through a single static Initialize call.
 */
using TatukGIS.NDK;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    class GisLicense
	{
		public static void Initialize()
		{
			TGIS_LicenseManager.SetLicense("YOUR-TATUKGIS-LICENSE-KEY");
		}
    }
}
