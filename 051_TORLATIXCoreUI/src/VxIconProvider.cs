/*
 * Picks the application icon, returning the viewer icon while the application runs in viewer mode.
 */
using System.Drawing;

namespace TORLATIX.Core.UI
{
    public static class VxIconProvider
    {
        public static Icon GetIcon()
        {
            if ( Core.Application.ViewerMode )
                return Properties.Resources.VX_Viewer;
            return Properties.Resources.ValvaRia_VX;
        }
    }
}
