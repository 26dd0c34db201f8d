// Stand-in for the TG09 OSD board library (OSD.ValvaRiaTG09.ValvaRiaTG09) as the TG09 device of the camera COMM
// calls it. A device is not rebuilt: Init finds no board on the port and the board reports itself unconnected;
// the overlay settings the device hands it (object visibility and place, attributes, distances) are kept and
// returned, nothing is shown.
using System.Collections.Generic;

namespace OSD.ValvaRiaTG09
{
    public class ValvaRiaTG09
    {
        public enum RetCodes { OK = 0, NotConnected, Error }

        public enum ScreenAttibutes
        {
            WhiteOnBlack = 0, WhiteOnBlackBgOff, WhiteOnBlackBgOnOff,
            BlackOnWhite, BlackOnWhiteBgOff, BlackOnWhiteBgOnOff,
        }

        public enum OSDObjects { date, Time, VCRCounter, PhotoCounter, PhotoNeu, ChannelName, VcrNormalTime, VcrImportantTime }

        readonly Dictionary<OSDObjects, bool> m_Visible = new Dictionary<OSDObjects, bool>();
        ScreenAttibutes m_DisplayAttribute;
        bool m_OverlayVisible;
        double m_Pathlen1, m_SatPathlen;

        public bool IsConnected { get; private set; }
        public bool IsOSDConnected { get; private set; }
        public int ScreenHeight => 19;

        /// <summary>Opens the board on the COM port (or the multi-USB unit); there is none here.</summary>
        public RetCodes Init(int comPort, bool useMultiUSB) => RetCodes.NotConnected;

        public void Close() { IsConnected = IsOSDConnected = false; }
        public void DoTick() { }
        public void CLS() { }
        public void WriteTextXY(int x, int y, string text) { }

        public void GetAppVersion(out int major, out int version, out int build) { major = version = build = 0; }
        public void GetMUUDllVersion(ref int major, ref int version, ref int build) { }
        public void GetMUUFirmwareVersion(ref int major, ref int version, ref int build) { }

        public ScreenAttibutes DisplayGetAttribute() => m_DisplayAttribute;
        public void DisplaySetAttribute(ScreenAttibutes attribute) { m_DisplayAttribute = attribute; }
        public ScreenAttibutes GetNextAttibute(ScreenAttibutes attribute) => (ScreenAttibutes)(((int)attribute + 1) % 6);
        public void ObjectAllSetAttribute(ScreenAttibutes attribute) { }

        public bool ObjectGetVisible(OSDObjects obj) => m_Visible.TryGetValue(obj, out bool v) && v;
        public void ObjectSetVisible(OSDObjects obj, bool visible) { m_Visible[obj] = visible; }
        public void ObjectSetPos(OSDObjects obj, int x, int y) { }
        public void ObjectGetSettings(OSDObjects obj, ref string fontName, ref string formatString, ref int fontColor, ref int fontBgColor,
            ref bool fontBold, ref ScreenAttibutes screenAttribute, ref double visibleFrom, ref double visibleTill) { }

        public bool GetOverlayVisible() => m_OverlayVisible;
        public void SetOverlayVisible(bool visible) { m_OverlayVisible = visible; }

        public double GetPathlen1() => m_Pathlen1;
        public void SetPathlen1(double distance) { m_Pathlen1 = distance; }
        public double GetSatPathlen() => m_SatPathlen;
        public void SetSatPathlen(double distance) { m_SatPathlen = distance; }
        public double GetInclinationL() => 0;
        public void SetPhotoNo(int photoNo) { }
        public void SetVCRTime(int hours, int minutes, int seconds) { }
    }
}
