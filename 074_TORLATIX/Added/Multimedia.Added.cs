namespace TORLATIX.Tech.Multimedia
{
    /// <summary>The kind of capture device a clip's aspect ratio is kept for (IclsAspectRatio names it; no caller names a value).</summary>
    public enum enmCaptureDevices
    {
    }

    /// <summary>The aspect ratio settings IclsAspectRatio exposes to COM (Multimedia.cs); only its ratio kind is named.</summary>
    public class clsAspectRatio
    {
        public enum enmRatioTypes
        {
        }
    }
}
