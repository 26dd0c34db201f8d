using System.Drawing;
using TORLATIX.App.ValvaRia.VX;

namespace TORLATIX.Core.UI
{
    /// <summary>The font VX's licence dialogs set on their controls: the family of the program's windows (Super.Fontname) at the given size and style.</summary>
    public static class CoreUI
    {
        public static Font VXFont(float size, FontStyle style)
        {
            return new Font(Super.Fontname, size, style);
        }
    }
}
