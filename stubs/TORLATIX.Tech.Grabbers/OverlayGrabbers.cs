// Device stand-ins: the grabbers of video capture boards with a hardware overlay that the software OSD hands its
// rendered overlay bitmap to (Elecard WDM, IC Imaging WDM, Vitec VM4 and VM4C9; their vendors' SDKs and the grabber
// sources are absent). A device is not rebuilt and no such board is here: nothing creates these grabbers; each
// keeps the last overlay bitmap it was handed and shows nothing. Only the names the callers use. Compiled into
// TORLATIX.Tech.
using System.Drawing;

namespace TORLATIX.Tech.Multimedia
{
    public abstract class OverlayGrabberStandIn
    {
        public Bitmap OverlayImage { get; private set; }
        protected void Keep(Bitmap bmp) => OverlayImage = bmp;
    }

    public class clsElecardWDM : OverlayGrabberStandIn
    {
        public void SetOverlayImage(Bitmap bmp) => Keep(bmp);

        /// <summary>No encoder is attached: its state and counts are the empty ones.</summary>
        internal H264EncoderProperties GetH264EncoderProperties() => new H264EncoderProperties();

        internal H264EncoderStaticProperties GetH264EncoderStaticProperties() => new H264EncoderStaticProperties();
    }
    public class clsIC3WDM : OverlayGrabberStandIn { public void SetOverlayGraphic(Bitmap bmp) => Keep(bmp); }
    public class clsVitecVM4 : OverlayGrabberStandIn { public void SetOverlayImage(Bitmap bmp) => Keep(bmp); }
    public class clsVitecVM4C9 : OverlayGrabberStandIn { public void SetOverlayImage(Bitmap bmp) => Keep(bmp); }
}
