using System.Drawing;
using System.Resources;

namespace TORLATIX.PhotoAssistant.Core.My.Resources
{
    /// <summary>Images of the photo assistant's dialogs (My.Resources of the assembly).</summary>
    internal partial class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new ResourceManager("TORLATIX.PhotoAssistant.Core.My.Resources.Resources", typeof(Resources).Assembly));

        internal static Icon Photo_Assistant => (Icon)ResourceManager.GetObject("Photo_Assistant");
        internal static Bitmap background => (Bitmap)ResourceManager.GetObject("background");
        internal static Bitmap btnCancel_32 => (Bitmap)ResourceManager.GetObject("btnCancel_32");
        internal static Bitmap btnOK_32 => (Bitmap)ResourceManager.GetObject("btnOK_32");
    }
}
