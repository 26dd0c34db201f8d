// ValvaRia.VideoInterfaces: the video recorder (TORLATIX.Tech.Multimedia.clsVCR) as the device layer sees it,
// written from the calls of ValvaRiaCOMM, the software OSD devices and the OSD panels: the recorder's instance
// and state, the grabber it drives, its text overlay (a grid of ovlCols x ovlRows cells) and overlay objects,
// the distance shown in its overlay and written to the video index file, and its settings dialogs.
using System.Drawing;
using System.Windows.Forms;
using ValvaRia.VideoOverlay;

namespace ValvaRia.VideoInterfaces
{
    public interface IclsVCR
    {
        int InstanceID { get; }
        enmGrabberStates State { get; }
        /// <summary>The grabber the recorder drives (null when none could be opened).</summary>
        object GrabberObject { get; }
        /// <summary>Name of the grabber device chosen ("----" while none is).</summary>
        string DeviceName { get; }
        event VCREventHandler SomethingHappened;

        /// <summary>Unit of the overlay distance (the COMM's SetDistanceUnit argument).</summary>
        int OSDDistanceUnit { get; set; }
        double OSDDistance { get; set; }
        void WriteToIndexFile(double lateralDistance, double mainDistance);

        Size ImageSize { get; }
        int ImageWidth { get; }
        int ImageHeight { get; }
        Size LiveDisplaySize { get; }
        double AspectRatio { get; }
        double DisplayAspectRatio { get; }
        string InputChannel { get; set; }
        string[] GetInputChannelNames();
        void ChangeGrabberDevice(string deviceName, int fontSize);
        enmRetCodes ExecuteFunction(enmGrabberFunctions function, object o1, object o2);

        bool ovlEnable { get; set; }
        bool ovlAutoUpdate { get; set; }
        bool ovlGDIAvailable { get; }
        bool ovlTextBackIntensityAvailable { get; }
        int ovlTextBackIntensity { get; set; }
        int ovlCols { get; }
        int ovlRows { get; }
        float ovlColToPixel { get; }
        float ovlRowToPixel { get; }
        Color TransparentColor { get; }
        void ovlCls();
        void ovlSetDefaultColor(Color textColor, Color textBackColor);
        void ovlWriteText(int col, int row, string text);
        void ovlWriteTextWithColor(Color textColor, Color textBackColor, int col, int row, string text);
        void GDIObjectDraw(GDIObject go);
        void GDIObjectRemove(GDIObject go);
        void GDIObjectMove(GDIObject go, Size containerSize, Point pos);
        void GDIObjectSetValue(GDIObject go, int valIndex, float value);

        DialogResult DeviceOSDSettingsDlg(IWin32Window owner, bool modal);
        DialogResult DeviceOSDSettingsDlgEx(IWin32Window owner, bool modal);
        DialogResult DeviceColorCorrectionDlg(IWin32Window owner, bool modal, Point position);
    }
}
