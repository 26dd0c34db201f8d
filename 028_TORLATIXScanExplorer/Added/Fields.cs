using System;

namespace TORLATIX.ScanExplorer
{
    internal partial class clsInspection
    {
        // The last distance GetFVIndexAtDist looked up (none yet) and its front-view index.
        private int l = int.MinValue;
        private int q;
    }

    internal partial class frmMain
    {
        // When HandleKeyDown last acted on a key (its auto-repeat gate).
        private DateTime LastKeyDown;
    }
}
