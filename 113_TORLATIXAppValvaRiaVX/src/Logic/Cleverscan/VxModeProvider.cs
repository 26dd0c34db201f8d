/*
 * Answers one question: is the program in viewer mode, or is its license mode anything but valid?
 */
#nullable enable
using TORLATIX.App.ValvaRia.VX;
using TORLATIX.Net;
using TORLATIX.Net.Enums;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
    class VxModeProvider
    {
        public bool IsInViewerModeOrHasInvalidLicense() => Super.ViewerMode || TORLATIX.Net.Net.VXKeyMode != LicMode.Valid;
    }
}
