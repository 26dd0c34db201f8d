using System.Drawing;
using System.Resources;

namespace TORLATIX.PhotoAssistant.Core.My.Resources
{
    /// <summary>Images of the photo assistant's dialogs (My.Resources of the assembly); public, since the measurement
    /// tools of 061's software OSD show the same button images.</summary>
    public partial class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new ResourceManager("TORLATIX.PhotoAssistant.Core.My.Resources.Resources", typeof(Resources).Assembly));

        internal static Icon Photo_Assistant => (Icon)ResourceManager.GetObject("Photo_Assistant");
        internal static Bitmap background => (Bitmap)ResourceManager.GetObject("background");
        internal static Bitmap btnCancel_32 => (Bitmap)ResourceManager.GetObject("btnCancel_32");
        internal static Bitmap btnOK_32 => (Bitmap)ResourceManager.GetObject("btnOK_32");
        public static Bitmap ViewStyle0 => (Bitmap)ResourceManager.GetObject("ViewStyle0");
        public static Bitmap ViewStyle1 => (Bitmap)ResourceManager.GetObject("ViewStyle1");
        public static Bitmap ViewStyle2 => (Bitmap)ResourceManager.GetObject("ViewStyle2");
        public static Bitmap RulerWater => (Bitmap)ResourceManager.GetObject("RulerWater");
        public static Bitmap RulerCrack => (Bitmap)ResourceManager.GetObject("RulerCrack");
        public static Bitmap Ruler => (Bitmap)ResourceManager.GetObject("Ruler");
        public static Bitmap RulerDeform => (Bitmap)ResourceManager.GetObject("RulerDeform");
        public static Bitmap RulerCrosssection => (Bitmap)ResourceManager.GetObject("RulerCrosssection");
        public static Bitmap RulerDel => (Bitmap)ResourceManager.GetObject("RulerDel");
        public static Bitmap CrackCalibrate => (Bitmap)ResourceManager.GetObject("CrackCalibrate");
        public static Bitmap BendD => (Bitmap)ResourceManager.GetObject("BendD");
        public static Bitmap BendU => (Bitmap)ResourceManager.GetObject("BendU");
        public static Bitmap pipe => (Bitmap)ResourceManager.GetObject("pipe");
        public static Bitmap Lateral => (Bitmap)ResourceManager.GetObject("Lateral");
        public static Bitmap Bend => (Bitmap)ResourceManager.GetObject("Bend");
        public static Bitmap jointDisplacement => (Bitmap)ResourceManager.GetObject("jointDisplacement");
    }
}
