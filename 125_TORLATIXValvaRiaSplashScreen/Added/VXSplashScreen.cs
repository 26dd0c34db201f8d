using System.Drawing;

namespace TORLATIX.ValvaRia.SplashScreen
{
    /// <summary>
    /// The VX splash screen of the newer program versions; the parts here (LicenceExpiryWarningControl,
    /// ServicePackItem) take its colours from it.
    /// </summary>
    public partial class VXSplashScreen
    {
        public static readonly Color ValvaRiaRed = Color.FromArgb(200, 16, 46);
        public static readonly Color ValvaRiaDarkRed = Color.FromArgb(128, 10, 30);
        public static readonly Color ValvaRiaGreen = Color.FromArgb(0, 141, 53);
    }
}
