/*
 * Reads one joystick through the Windows winmm joystick API and turns its raw axis, point-of-view
 * and button readings into values the rest of the program can use. Init must run first: it scans
 * every device ID, stores the ID of a device that answers, and records its button count, axis
 * count and capability flags. GetPositions and GetButtons then reuse that ID and one shared
 * JOYINFOEX buffer, setting its dwFlags before each read. Until Init finds a device, the ID holds
 * a sentinel, so GetPositions leaves the caller's data alone and GetButtons returns 0. Axis
 * readings become signed offsets from the centre and, for selected axes, dead-zoned percentages.
 */
using System;
using System.Runtime.InteropServices;
using ValvaRia.VideoInterfaces;
using TORLATIX.Core;

namespace TORLATIX.Tech.Multimedia
{
    public class clsJoystick
    {
        #region constants

        private const string CLASS_NAME = "clsJoystick";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.Controller;
        private const clsLogging.enmMsgTypes MSG_INFO = clsLogging.enmMsgTypes.Info;
        private const clsLogging.enmMsgTypes MSG_WARN = clsLogging.enmMsgTypes.Warn;

        /// <summary>
        /// Request flags for JOYINFOEX.dwFlags; the single-axis bits JOY_RETURNX to JOY_RETURNV
        /// also double as the axis selector bits that GetPositions reads from calcPercentAxesFlags.
        /// </summary>
        private const uint JOY_RETURNBUTTONS = 128;
        private const uint JOY_RETURNCENTERED = 1024;
        private const uint JOY_RETURNPOV = 64;
        private const uint JOY_RETURNPOVCTS = 512;
        private const uint JOY_RETURNRAWDATA = 256;
        private const uint JOY_RETURNX = 1;
        private const uint JOY_RETURNY = 2;
        private const uint JOY_RETURNZ = 4;
        private const uint JOY_RETURNR = 8;
        private const uint JOY_RETURNU = 16;
        private const uint JOY_RETURNV = 32;
        private const uint JOY_USEDEADZONE = 2048;
        /// <summary>
        /// 0xFF is the OR of the X, Y, Z, R, U, V, POV and button request bits, so one read fills
        /// every field GetPositions copies.
        /// </summary>
        private const uint JOY_RETURNALL = 0xFF;
        private const uint JOY_POVCENTERED = 0xFFFF;

        /// <summary>
        /// Of these result codes, only JOYERR_NOERROR is compared against in the code below.
        /// </summary>
        private const uint JOYERR_NOERROR = 0;           /* no error */
        private const uint MMSYSERR_BASE = 0;
        private const uint MMSYSERR_BADDEVICEID = 2;
        private const uint MMSYSERR_NODRIVER = 6;
        private const uint MMSYSERR_INVALPARAM = 11;
        private const uint JOYERR_BASE = 160;
        private const uint JOYERR_PARMS = JOYERR_BASE + 5;          /* bad parameters   */
        private const uint JOYERR_UNPLUGGED = JOYERR_BASE + 7;          /* joystick is unplugged    */

        #endregion

        #region enumerations

        /// <summary>
        /// Cast directly from JOYCAPS.wCaps; the Flags attribute makes ToString list each set bit
        /// by name in the Init caps log.
        /// </summary>
        [Flags]
        public enum joycaps : int
        {
            JOYCAPS_HASZ = 0x0001,
            JOYCAPS_HASR = 0x0002,
            JOYCAPS_HASU = 0x0004,
            JOYCAPS_HASV = 0x0008,
            JOYCAPS_HASPOV = 0x0010,
            JOYCAPS_POV4DIR = 0x0020,
            JOYCAPS_POVCTS = 0x0040,
        };

        #endregion

        #region structures

        /// <summary>
        /// Field order and sizes must match the native capabilities record that joyGetDevCaps
        /// fills, because the struct is marshalled by layout; the strings are fixed-size inline
        /// character buffers, not pointers.
        /// </summary>
        private struct JOYCAPS
        {
            public UInt16 wMid;                  // manufacturer ID */
            public UInt16 wPid;                 // product ID */
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string szPname;               // product name (NULL terminated string) */
            public int wXmin;                     // minimum x position value */
            public int wXmax;                     // maximum x position value */
            public int wYmin;                     // minimum y position value */
            public int wYmax;                     // maximum y position value */
            public int wZmin;                     // minimum z position value */
            public int wZmax;                     // maximum z position value */
            public int wNumButtons;               // number of buttons */
            public int wPeriodMin;                // minimum message period when captured */
            public int wPeriodMax;                // maximum message period when captured */
            public int wRmin;                     // minimum r position value */
            public int wRmax;                     // maximum r position value */
            public int wUmin;                     // minimum u (5th axis) position value */
            public int wUmax;                     // maximum u (5th axis) position value */
            public int wVmin;                     // minimum v (6th axis) position value */
            public int wVmax;                     // maximum v (6th axis) position value */
            public int wCaps;                     // joystick capabilites */
            public int wMaxAxes;                  // maximum number of axes supported */
            public int wNumAxes;                  // number of axes in use */
            public int wMaxButtons;               // maximum number of buttons supported */
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string szRegKey;              // registry key */
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szOEMVxD;              // OEM VxD in use */
        }
        private struct JOYINFO
        {
            public uint wXpos;               // x position 
            public uint wYpos;               // y position 
            public uint wZpos;               // z position 
            public uint wButtons;            // button states 
        }

        /// <summary>
        /// The native call reads dwSize to know the buffer length, which Init sets once; dwFlags
        /// chooses which of the later fields get filled.
        /// </summary>
        private struct JOYINFOEX
        {
            public uint dwSize;               // size of structure 
            public uint dwFlags;              // flags to indicate what to return 
            public uint dwXpos;               // x position 
            public uint dwYpos;               // y position 
            public uint dwZpos;               // z position 
            public uint dwRpos;               // rudder/4th axis position 
            public uint dwUpos;               // 5th axis position 
            public uint dwVpos;               // 6th axis position 
            public uint dwButtons;            // button states 
            public uint dwButtonNumber;       // current button number pressed 
            public uint dwPOV;                // point of view state 
            public uint dwReserved1;          // reserved for communication between winmm driver 
            public uint dwReserved2;          // reserved for future expansion 
        }
        /// <summary>
        /// The *Abs fields are signed offsets from the centre value; the double fields are
        /// percentages after the dead zone, reaching about -100 to +100 at full travel with the
        /// default range.
        /// </summary>
        public struct AxesData
        {
            public int XposAbs;
            public int YposAbs;
            public int ZposAbs;
            public int RposAbs;
            public int UposAbs;
            public int VposAbs;
            public double Xpos;
            public double Ypos;
            public double Zpos;
            public double Rpos;
            public double Upos;
            public double Vpos;
            public int POV;
        }

        #endregion

        [DllImport("winmm.dll")]
        private static extern uint joyGetNumDevs();
        [DllImport("winmm.dll")]
        private static extern uint joyGetDevCaps(uint id, out JOYCAPS caps, int cbjc);
        [DllImport("winmm.dll")]
        private static extern uint joyGetPos(uint uJoyID, ref JOYINFO pji);
        [DllImport("winmm.dll")]
        [System.Security.SuppressUnmanagedCodeSecurity]
        private static extern uint joyGetPosEx(uint uJoyID, ref JOYINFOEX pjiex);

        /// <summary>
        /// Only used by Init, where joyGetPos decides whether a device ID is present.
        /// </summary>
        private JOYINFO m_pji;
        private JOYINFOEX m_pjiex;
        private int m_NumButtons;
        private int m_NumAxes;
        private joycaps m_JoyCaps;
        /// <summary>
        /// 0xFFFFFF marks that no device has been chosen yet; Init, GetPositions and GetButtons all
        /// test for it.
        /// </summary>
        private uint m_joystickID = 0xFFFFFF;       // no joystick found
        /// <summary>
        /// Centre reading subtracted from each raw axis value, so 0x7fff maps to an offset of 0.
        /// </summary>
        private const int cJoystickHomePos = 0x7fff;
        private int m_JoyZeroRange = 12288;
        /// <summary>
        /// Scales the travel left outside the dead zone to 100: with the default range of 12288 it
        /// is 100 / 20479, about 0.00488. ZeroAxesRange recomputes it whenever the range changes.
        /// </summary>
        private double m_JoyPercentFactor = 100 / (double)(cJoystickHomePos - 12288);
        private bool m_logging = false;

        /// <summary>
        /// Only gates the detailed capability dump in Init; the device count and found/not-found
        /// messages are written either way.
        /// </summary>
        public bool Logging { get => m_logging; set => m_logging = value; }
        public int NumButtons { get => m_NumButtons; }
        public int NumAxes { get => m_NumAxes; }
        public joycaps JoyCaps { get => m_JoyCaps; }
        /// <summary>
        /// Setting the dead zone also recomputes the percent factor, so the two stay in step; a
        /// value of 0x7fff or more makes the divisor zero or negative.
        /// </summary>
        public int ZeroAxesRange { get => m_JoyZeroRange;
            set
            {
                m_JoyZeroRange = value;
                m_JoyPercentFactor = (double)(100.0 / (double)(cJoystickHomePos - m_JoyZeroRange));
            }
        }

        #region public methods

        /// <summary>
        /// Returns OK when a device answered, INIT_FAILED when none did, and NOT_OK when an
        /// exception was thrown and logged.
        /// </summary>
        public enmRetCodes Init()
        {
            try
            {
                m_pji = new JOYINFO();
                m_pjiex = new JOYINFOEX();
                // Must be set before any joyGetPosEx call, since the native side checks the
                // declared structure size.
                m_pjiex.dwSize = (uint)Marshal.SizeOf(m_pjiex);
                uint numDevjoystick = joyGetNumDevs();
                clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "InitJoystick", "supported number of joysticks: " + numDevjoystick.ToString());
                // The loop does not stop at the first device that answers, so when several answer,
                // the highest responding ID is the one kept.
                for (UInt32 uJoyID = 0; uJoyID < numDevjoystick; uJoyID++)
                {
                    // Only this result decides whether the ID counts as present; the extended read
                    // that follows does not affect the choice.
                    uint pos = joyGetPos(uJoyID, ref m_pji);
                    joyGetPosEx(uJoyID, ref m_pjiex);
                    if (pos == JOYERR_NOERROR)
                    {
                        m_joystickID = uJoyID;
                        clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "InitJoystick", "joystick found. ID=" + m_joystickID.ToString());
                        JOYCAPS joyCaps = new JOYCAPS();
                        // The struct size is passed so the native call knows how much it may write
                        // into joyCaps.
                        joyGetDevCaps(m_joystickID, out joyCaps, Marshal.SizeOf(joyCaps));
                        m_NumButtons = joyCaps.wNumButtons;
                        m_NumAxes = joyCaps.wNumAxes;
                        // Stored as flags so callers can test, for example,
                        // JoyCaps.HasFlag(joycaps.JOYCAPS_HASPOV).
                        m_JoyCaps = (joycaps)joyCaps.wCaps;
                        if (m_logging == true)
                        {
                            clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "InitJoystick", "caps: Xmin=" + joyCaps.wXmin.ToString("X") + ", Xmax=" + joyCaps.wXmax.ToString("X"));
                            clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "InitJoystick", "caps: Ymin=" + joyCaps.wYmin.ToString("X") + ", Xmax=" + joyCaps.wYmax.ToString("X"));
                            clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "InitJoystick", "caps: Zmin=" + joyCaps.wZmin.ToString("X") + ", Zmax=" + joyCaps.wZmax.ToString("X"));
                            clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "InitJoystick", "caps: Rmin=" + joyCaps.wRmin.ToString("X") + ", Rmax=" + joyCaps.wRmax.ToString("X"));
                            clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "InitJoystick", "caps: Umin=" + joyCaps.wUmin.ToString("X") + ", Umax=" + joyCaps.wUmax.ToString("X"));
                            clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "InitJoystick", "caps: Vmin=" + joyCaps.wVmin.ToString("X") + ", Vmax=" + joyCaps.wVmax.ToString("X"));
                            clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "InitJoystick", "caps: buttons=" + joyCaps.wNumButtons.ToString() + ", axes=" + joyCaps.wNumAxes.ToString("X"));
                            clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "InitJoystick", "caps: caps=" + joyCaps.wCaps.ToString("X") + "  " + ((joycaps)joyCaps.wCaps).ToString());
                            clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "InitJoystick", "caps: mID=" + joyCaps.wMid.ToString("X") + ", pID=" + joyCaps.wPid.ToString("X"));
                            clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "InitJoystick", "caps: product=" + joyCaps.szPname);
                            clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "InitJoystick", "caps: oem=" + joyCaps.szOEMVxD);
                            clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "InitJoystick", "caps: registry=" + joyCaps.szRegKey);
                        }
                    }
                }
                // The sentinel is still in place only when no ID in the scan answered with
                // JOYERR_NOERROR.
                if (m_joystickID == 0xFFFFFF)
                {
                    clsLogging.WriteForcedMsg(MSG_WARN, CLASS_TYPE, CLASS_NAME, "InitJoystick", "NO joystick found.");
                    return enmRetCodes.INIT_FAILED;    // no joystick attached
                }
            }
            catch (Exception ex)
            {
                // Any failure in the native calls or in logging ends up here, so Init reports
                // NOT_OK instead of throwing.
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "InitJoystick", "", ex);
                return enmRetCodes.NOT_OK;
            }
            return enmRetCodes.OK;
        }

        /// <summary>
        /// Nothing is released here; the class holds only a device ID and value-type buffers.
        /// </summary>
        public void Close()
        { }

        /// <summary>
        /// The caller's AxesData is updated in place; for an axis whose bit is clear in
        /// calcPercentAxesFlags, its percent field keeps whatever value it held before.
        /// </summary>
        public void GetPositions(ref AxesData data, uint calcPercentAxesFlags)
        {
            if (m_joystickID != 0xFFFFFF)
            {
                // Set on every call because GetButtons narrows the same shared buffer's flags to
                // buttons only.
                m_pjiex.dwFlags = JOY_RETURNALL;
                if (joyGetPosEx(m_joystickID, ref m_pjiex) != JOYERR_NOERROR)
                {
                    // A failed read reports the joystick as centred instead of its last position.
                    m_pjiex.dwXpos = m_pjiex.dwYpos = m_pjiex.dwZpos = cJoystickHomePos;
                    m_pjiex.dwRpos = m_pjiex.dwUpos = m_pjiex.dwVpos = cJoystickHomePos;
                    m_pjiex.dwPOV = JOY_POVCENTERED;
                }
                // Raw readings are unsigned and centred on 0x7fff; casting to int before
                // subtracting gives a signed offset, for example raw 0 becomes -32767.
                data.XposAbs = (int)m_pjiex.dwXpos - cJoystickHomePos;
                data.YposAbs = (int)m_pjiex.dwYpos - cJoystickHomePos;
                data.ZposAbs = (int)m_pjiex.dwZpos - cJoystickHomePos;
                data.RposAbs = (int)m_pjiex.dwRpos - cJoystickHomePos;
                data.UposAbs = (int)m_pjiex.dwUpos - cJoystickHomePos;
                data.VposAbs = (int)m_pjiex.dwVpos - cJoystickHomePos;
                // On a failed read this is 0xFFFF (65535), the centred point-of-view value set
                // above.
                data.POV = (int)m_pjiex.dwPOV;
                // Worked example with the default range 12288: raw 65535 gives offset 32768, minus
                // 12288 is 20480, times 100/20479 is about 100.005; raw 0 gives -32767 + 12288 =
                // -20479, which becomes -100; raw 40000 gives offset 7233, inside the dead zone,
                // which becomes 0. Subtracting the range makes the percentage start at 0 at the
                // dead zone edge instead of jumping.
                if ((calcPercentAxesFlags & JOY_RETURNX) != 0)
                    if (data.XposAbs > m_JoyZeroRange)
                        data.Xpos = (data.XposAbs - m_JoyZeroRange) * m_JoyPercentFactor;
                    else if (data.XposAbs < -m_JoyZeroRange)
                        data.Xpos = (data.XposAbs + m_JoyZeroRange) * m_JoyPercentFactor;
                    else
                        data.Xpos = 0;
                if ((calcPercentAxesFlags & JOY_RETURNY) != 0)
                    if (data.YposAbs > m_JoyZeroRange)
                        data.Ypos = (data.YposAbs - m_JoyZeroRange) * m_JoyPercentFactor;
                    else if (data.YposAbs < -m_JoyZeroRange)
                        data.Ypos = (data.YposAbs + m_JoyZeroRange) * m_JoyPercentFactor;
                    else
                        data.Ypos = 0;
                if ((calcPercentAxesFlags & JOY_RETURNZ) != 0)
                    if (data.ZposAbs > m_JoyZeroRange)
                        data.Zpos = (data.ZposAbs - m_JoyZeroRange) * m_JoyPercentFactor;
                    else if (data.ZposAbs < -m_JoyZeroRange)
                        data.Zpos = (data.ZposAbs + m_JoyZeroRange) * m_JoyPercentFactor;
                    else
                        data.Zpos = 0;
                if ((calcPercentAxesFlags & JOY_RETURNR) != 0)
                    if (data.RposAbs > m_JoyZeroRange)
                        data.Rpos = (data.RposAbs - m_JoyZeroRange) * m_JoyPercentFactor;
                    else if (data.RposAbs < -m_JoyZeroRange)
                        data.Rpos = (data.RposAbs + m_JoyZeroRange) * m_JoyPercentFactor;
                    else
                        data.Rpos = 0;
                if ((calcPercentAxesFlags & JOY_RETURNU) != 0)
                    if (data.UposAbs > m_JoyZeroRange)
                        data.Upos = (data.UposAbs - m_JoyZeroRange) * m_JoyPercentFactor;
                    else if (data.UposAbs < -m_JoyZeroRange)
                        data.Upos = (data.UposAbs + m_JoyZeroRange) * m_JoyPercentFactor;
                    else
                        data.Upos = 0;
                if ((calcPercentAxesFlags & JOY_RETURNV) != 0)
                    if (data.VposAbs > m_JoyZeroRange)
                        data.Vpos = (data.VposAbs - m_JoyZeroRange) * m_JoyPercentFactor;
                    else if (data.VposAbs < -m_JoyZeroRange)
                        data.Vpos = (data.VposAbs + m_JoyZeroRange) * m_JoyPercentFactor;
                    else
                        data.Vpos = 0;
            }
        }
        /// <summary>
        /// Returns the button bit mask from the extended read, or 0 while no device is selected.
        /// </summary>
        public uint GetButtons()
        {
            if (m_joystickID != 0xFFFFFF)
            {
                // Requests buttons only, which leaves the axis fields of the shared buffer out of
                // this read; GetPositions sets its own flags again before its next read.
                m_pjiex.dwFlags = JOY_RETURNBUTTONS;
                joyGetPosEx(m_joystickID, ref m_pjiex);
                return m_pjiex.dwButtons;
            }
            return 0;
        }

        #endregion
    }
}
