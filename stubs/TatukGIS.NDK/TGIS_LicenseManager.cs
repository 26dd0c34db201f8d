// Stand-in for TatukGIS NDK's licence manager (the GIS engine is not rebuilt): it keeps the licence
// text the program registers at start; nothing checks it.
namespace TatukGIS.NDK
{
    public static partial class TGIS_LicenseManager
    {
        public static string License { get; private set; }

        public static void SetLicense(string license)
        {
            License = license;
        }
    }
}
