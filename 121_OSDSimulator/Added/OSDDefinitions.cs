// The telegram ids of the itv HD DE camera (DeviceSim_itv_HD_DE), as its driver in 061 (Device_itv_HD_DE) sends and reads them:
// frame STX, id, read/write flag (0 read, 1 write), data length, data, checksum, ETX.
namespace OSDDefinitions
{
    internal static class OSD_Constants
    {
        internal const byte STX = 0x02;
        internal const byte ETX = 0x03;
        internal const byte OSD_READING = 0x00;

        internal const byte OSD_OUT_OSD_LOGO = 0x00;
        internal const byte OSD_IN_DIST = 0x01;
        internal const byte OSD_IN_DIST_HG = 0x02;
        internal const byte OSD_OUT_WHEEL_RIGHT = 0x03;
        internal const byte OSD_OUT_WHEEL_LEFT = 0x04;
        internal const byte OSD_OSD_IN_INCL_L = 0x05;
        internal const byte OSD_IN_INCL_T = 0x06;
        internal const byte OSD_IN_ROTATION = 0x07;
        internal const byte OSD_IN_PAN = 0x08;
        internal const byte OSD_IN_PRESSURE = 0x0A;
        internal const byte OSD_IN_TEMP = 0x0C;
        internal const byte OSD_IN_CRAWLER_H = 0x0E;
        internal const byte OSD_IN_VERSION = 0x11;

        internal const byte OSD_IN_DIST_Length = 4;
        internal const byte OSD_IN_INCL_X_LENGTH = 2;
        internal const byte OSD_IN_ROTATION_LENGTH = 2;
        internal const byte OSD_IN_PAN_LENGTH = 2;
        internal const byte OSD_IN_PRESSURE_LENGTH = 2;
        internal const byte OSD_IN_TEMP_LENGTH = 2;
        internal const byte OSD_IN_CRAWLER_H_LENGTH = 2;
        internal const byte OSD_IN_VERSION_LENGTH = 3;
    }
}

namespace OSD_Simulator
{
    /// <summary>Pan/tilt modes of the form's two track bars (frmGenericOSD.PanTiltMode: 0 pan+tilt, 1 pan+rotate, 2 tilt+rotate).</summary>
    internal static class THF_PanTilt
    {
        internal static class Mode
        {
            internal const int Panum = 1;
            internal const int Digital = 2;
        }
    }
}
