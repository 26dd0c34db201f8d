/*
 * Ribbon customization for the VX application that supplies the base RibbonBarCustomization with a
 * viewer-mode flag and a storage folder, passing the toolbars manager straight to the base
 * constructor.
 */
using System.IO;
using TORLATIX.Core.UI.RibbonBar;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;

using Infragistics.Win.UltraWinToolbars;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    public class VxRibbonBarCustomization : RibbonBarCustomization
    {
        /// <summary>
        /// True for any license key mode other than LIC_DONGLE, and re-evaluated on each read, so a
        /// license change shows up at once.
        /// </summary>
        protected override bool IsViewerMode => ValvaRiaCommon.Application.Environment.CurrentLicense.KeyMode != LicMode.LIC_DONGLE;
        /// <summary>
        /// Customisations are stored under the installation's data root in ValvaRiaVX\Config\Ribbon.
        /// </summary>
        protected override string DataRoot => Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, @"ValvaRiaVX\Config\Ribbon");

        public VxRibbonBarCustomization(UltraToolbarsManager toolbar)
            : base(toolbar)
        {
        }
    }
}
