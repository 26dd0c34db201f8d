/*
 * Drives a text overlay device through the native VTG2RCA4.DLL and presents it to the host as a
 * DeviceBase that supports text output, overlay switching, distance setting and measured values.
 * PreInit_Instance reads the settings and a registry value. Init_Instance then opens the device on
 * port 0 and probes its screen size and features, and only a successful init clears
 * m_DisableBackgroundTask so BackgroundTask_Instance can poll. Host commands and background
 * polling take m_locker around their native calls, so both share the one connection in turn.
 * Polled readings are converted and cached under a second lock, m_lockerVal, which lets
 * GetValue_Instance answer without waiting for the device. Most device errors are counted in
 * m_Timeouts and logged rather than returned, so most commands report OK even when the DLL call
 * failed.
 */
using System;

using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

using ValvaRia.VideoInterfaces;

using TORLATIX.Core;

namespace TORLATIX.MiraRio
{
    #region Device_RauschRCA4

    /// <summary>
    /// Holds one device connection. The m_ fields below are cached device state and settings,
    /// filled by PreInit_Instance and Init_Instance and shared by host calls and the background
    /// poll.
    /// </summary>
    class Device_RauschRCA4 : DeviceBase
    {
        /// <summary>
        /// Source name passed with every log entry this class writes.
        /// </summary>
        const string CLASS_NAME = "Device_RauschRCA4";

        /// <summary>
        /// Makes ExecuteFunction_Instance and QueryFeature_Instance pick SetTextColor,
        /// SetTextBackColor and the plain TestText* checks over their *Rausch variants, and picks
        /// m_dllName in PreInit_Instance.
        /// </summary>
        bool m_isPS = true;

        /// <summary>
        /// Used only in log text and in m_VersionInfo. The DllImport declarations load
        /// VTG2Api_PS.dllName, because attribute arguments must be compile-time constants.
        /// </summary>
        string m_dllName = "";
        /// <summary>
        /// Identifier, DLL name and DLL version joined by Init_Instance. GetDeviceID returns it and
        /// ShowIDText displays it. It stays empty until init gets past Open.
        /// </summary>
        string m_VersionInfo = "";
        /// <summary>
        /// Last overlay state passed to ObjectOnOff. ObjectToggle inverts it, and because it starts
        /// true the first toggle switches the overlay off.
        /// </summary>
        private bool m_StateScreen = true;
        /// <summary>
        /// Last video counter sent to the device. The start value differs from any real counter, so
        /// the first background pass always writes.
        /// </summary>
        private double m_LastVCRCounter = -9999999;

        /// <summary>
        /// Set as soon as Open returns, whatever code it gave. Shutdown_Instance reads it to decide
        /// whether Close is called.
        /// </summary>
        private bool m_IsInitialised;
        /// <summary>
        /// Line and column count from GetScreenDim, or the 50x20 or 10x40 fallbacks. It bounds
        /// WriteTextXY and answers the GetMaxTextLength queries.
        /// </summary>
        private TScreenDim m_ScreenDim;
        private int m_FWVersion;
        /// <summary>
        /// Main and satellite distances from the last successful GetValues, already converted to
        /// the app unit. GetValue_Instance swaps them while delta mode is on.
        /// </summary>
        private double m_valDistanceMain;
        private double m_valDistanceSat;
        private double m_valDistanceTotal;
        /// <summary>
        /// Inclination as tangent times 100, while m_valInclination_dev keeps the device reading
        /// unchanged.
        /// </summary>
        private double m_valInclination;
        private double m_valInclination_dev;
        private double m_valTemperature;
        private double m_valVideoCounter;
        /// <summary>
        /// Changed only by SetRauschDelta. It swaps main and satellite distances in both
        /// GetValue_Instance and SetValue_Instance, and QueryFeature_Instance reports it.
        /// </summary>
        private bool m_RauschDeltaMode;
        /// <summary>
        /// True when the GetHeadPanning probe in Init_Instance returned without throwing.
        /// </summary>
        private bool m_HasPan;
        private double m_valPanPosition;
        private double m_valRotationPosition;
        /// <summary>
        /// Tick at which the next full value query is due. It starts at 0.
        /// </summary>
        private int m_GetDistMainTimer;
        /// <summary>
        /// Device colour codes from TranslateColor. m_bkColor can also hold 16 (background off) or
        /// 17 (semi). m_bkTransparency holds a device alpha from TranslateTransparency.
        /// </summary>
        private byte m_txColor;
        private byte m_bkColor;
        private byte m_bkTransparency;
        private byte m_SemiTransparencyValue;
        /// <summary>
        /// Feature flags probed at init. m_HasSatDistance is forced true at the end of a successful
        /// init, while m_HasTemperature keeps the probed value.
        /// </summary>
        private bool m_HasSatDistance;
        private bool m_HasTemperature;
        /// <summary>
        /// Logging switches. m_VTGLogging covers commands, m_VTGLoggingBK the background task, and
        /// m_VTGLogLocks writes a line before each m_locker wait.
        /// </summary>
        private bool m_VTGLogging;
        private bool m_VTGLoggingBK;
        private bool m_VTGLoggingBK1;
        private bool m_VTGLogLocks;
        private bool m_HasColors;
        /// <summary>
        /// When set, the background task never pushes the video counter to the device.
        /// </summary>
        private bool m_DisableBackgroundWrite;
        /// <summary>
        /// Gates SetRauschDelta and the RauschEquipment function check.
        /// </summary>
        private bool m_RauschEquipment;
        /// <summary>
        /// Read from TestFlag index 0. When set, the background task skips both head rotation and
        /// panning reads.
        /// </summary>
        private bool m_DisableHeadRotation;
        /// <summary>
        /// Milliseconds of waiting before each WriteTextXY DLL call, in the range 0 and up.
        /// </summary>
        private int m_RCA4Delay;
        /// <summary>
        /// When set, a due background pass stops right after GetValues.
        /// </summary>
        private bool m_ShortBackgroundTask;
        private bool m_LogGetValues;
        /// <summary>
        /// Ticks between GetValues queries, never below 210.
        /// </summary>
        private int m_AllValuesQueryTime;
        /// <summary>
        /// Offsets are only passed back through QueryFeature_Instance. This class never applies
        /// them.
        /// </summary>
        private int m_PanTiltOffset;
        private int m_RotateOffset;
        /// <summary>
        /// Counts failed GetValues reads in the background task.
        /// </summary>
        private int m_ErrCnt;
        /// <summary>
        /// Re-entry guard for BackgroundTask_Instance. Shutdown_Instance reads it only for a log
        /// line.
        /// </summary>
        private bool ml_BackgroundTask_AlreadyIn;

        ///////////////////////////////////////////////////////////////////////
        //  wrapper for VTG2RCA4.dll
        private static class VTG2Api
        {
            ///////////////////////////////////////////////////////////////////
            //  Call-Functions 

            static public ErrorValues Open(byte APort)
            {
                // Each wrapper here is a one-line pass-through to the extern of the same name in
                // VTG2Api_PS. Port 0, the one Init_Instance passes, is vp_USB in the Ports enum.
                return VTG2Api_PS.Open(APort);
            }

            static public ErrorValues Close()
            {
                return VTG2Api_PS.Close();
            }

            /// <summary>
            /// The caller supplies the buffer: the native side writes into the StringBuilder's
            /// storage, whose capacity Init_Instance sets to 150.
            /// </summary>
            static public void GetFileVersion(StringBuilder lpReturnedString)
            {
                VTG2Api_PS.GetFileVersion(lpReturnedString);
            }

            static public ErrorValues GetIdentifier(StringBuilder lpReturnedString)
            {
                return VTG2Api_PS.GetIdentifier(lpReturnedString);
            }

            /// <summary>
            /// The struct is filled in place, so its field order must match the native definition.
            /// </summary>
            static public ErrorValues GetScreenDim(ref TScreenDim ScreenDim)
            {
                return VTG2Api_PS.GetScreenDim(ref ScreenDim);
            }

            static public bool SatelliteAvail()
            {
                return VTG2Api_PS.SatelliteAvail();
            }

            static public bool InclLoggingAvail()
            {
                return VTG2Api_PS.InclLoggingAvail();
            }

            static public bool TempLoggingAvail()
            {
                return VTG2Api_PS.TempLoggingAvail();
            }

            static public bool DCR1Avail()
            {
                return VTG2Api_PS.DCR1Avail();
            }

            static public ErrorValues ClearScreen()
            {
                return VTG2Api_PS.ClearScreen();
            }

            /// <summary>
            /// The DLL takes the line before the column. WriteTextXY passes Y first.
            /// </summary>
            static public ErrorValues WriteTextXY(int ALine, int AColumnm, string AText)
            {
                return VTG2Api_PS.WriteTextXY(ALine, AColumnm, AText);
            }

            static public ErrorValues SetTitle(string AText)
            {
                return VTG2Api_PS.SetTitle(AText);
            }

            static public ErrorValues SetEditAttr(byte AForeground, byte ABackground, byte AAlpha, byte AStyle)
            {
                return VTG2Api_PS.SetEditAttr(AForeground, ABackground, AAlpha, AStyle);
            }

            static public ErrorValues SetStatusAttr(byte AForeground, byte ABackground, byte AAlpha, byte AStyle,
                byte ACriticalForeground, byte ACriticalBackground, byte ACriticalAlpha, byte ACriticalStyle)
            {
                return VTG2Api_PS.SetStatusAttr(AForeground, ABackground, AAlpha, AStyle,
                    ACriticalForeground, ACriticalBackground, ACriticalAlpha, ACriticalStyle);
            }

            /// <summary>
            /// Takes an OLE Automation date, as built by SetDateAndTime.
            /// </summary>
            static public ErrorValues SetRTC(double ADateTime)
            {
                return VTG2Api_PS.SetRTC(ADateTime);
            }

            static public ErrorValues SetDistance(double ADistance)
            {
                return VTG2Api_PS.SetDistance(ADistance);
            }

            static public ErrorValues SetTotalDistance(double ADistance)
            {
                return VTG2Api_PS.SetTotalDistance(ADistance);
            }

            static public ErrorValues SetSatDistance(double ADistance)
            {
                return VTG2Api_PS.SetSatDistance(ADistance);
            }

            /// <summary>
            /// Passed by reference as three Int32 fields: hour, minute, second.
            /// </summary>
            static public ErrorValues SetVideoTime(ref TVideoTime SetVideoTime)
            {
                return VTG2Api_PS.SetVideoTime(ref SetVideoTime);
            }

            static public ErrorValues SwitchSat(bool AOn)
            {
                return VTG2Api_PS.SwitchSat(AOn);
            }

            static public ErrorValues SetFotoNo(short AFoto)
            {
                return VTG2Api_PS.SetFotoNo(AFoto);
            }

            static public ErrorValues SetRauschDelta(bool AOn)
            {
                return VTG2Api_PS.SetRauschDelta(AOn);
            }

            static public ErrorValues StartRadialScan()
            {
                return VTG2Api_PS.StartRadialScan();
            }

            static public ErrorValues StopRadialScan()
            {
                return VTG2Api_PS.StopRadialScan();
            }

            static public ErrorValues GetRadialScan(ref byte AMode)
            {
                return VTG2Api_PS.GetRadialScan(ref AMode);
            }

            static public ErrorValues ResetWatchdog()
            {
                return VTG2Api_PS.ResetWatchdog();
            }

            static public ErrorValues Switch(SwitchFunctions AItem, bool AOn)
            {
                return VTG2Api_PS.Switch(AItem, AOn);
            }

            static public ErrorValues NextIndex(SwitchFunctions AItem)
            {
                return VTG2Api_PS.NextIndex(AItem);
            }

            /// <summary>
            /// Fills TValues in place. The Pack = 4 layout must match the native struct.
            /// </summary>
            static public ErrorValues GetValues(ref TValues AValues)
            {
                return VTG2Api_PS.GetValues(ref AValues);
            }

            static public ErrorValues GetWatchdog(ref byte AValue)
            {
                return VTG2Api_PS.GetWatchdog(ref AValue);
            }

            static public ErrorValues GetTemperature(ref double ATemperature)
            {
                return VTG2Api_PS.GetTemperature(ref ATemperature);
            }

            static public ErrorValues GetHeadRotation(ref double ARotation)
            {
                return VTG2Api_PS.GetHeadRotation(ref ARotation);
            }

            static public ErrorValues GetHeadPanning(ref double APanning)
            {
                return VTG2Api_PS.GetHeadPanning(ref APanning);
            }
        }

        ///////////////////////////////////////////////////////////////////////
        //  declaration for VTG2RCA4.dll
        private class VTG2Api_PS
        {
            /// <summary>
            /// Constant DLL name used by every DllImport below.
            /// </summary>
            public const String dllName = "VTG2RCA4.DLL";

            ///////////////////////////////////////////////////////////////////
            //  Call-Functions 
            [DllImport(dllName, CharSet = CharSet.Ansi)]
            public static extern ErrorValues Open(byte APort);

            [DllImport(dllName, CharSet = CharSet.Ansi)]
            public static extern ErrorValues Close();

            /// <summary>
            /// A bool return is marshalled by default as a 4-byte Win32 BOOL, so any nonzero native
            /// result reads as true.
            /// </summary>
            [DllImport(dllName, CharSet = CharSet.Ansi)]
            public static extern bool DCR1Avail();

            [DllImport(dllName, CharSet = CharSet.Ansi)]
            public static extern bool InclLoggingAvail();

            [DllImport(dllName, CharSet = CharSet.Ansi)]
            public static extern bool TempLoggingAvail();

            [DllImport(dllName, CharSet = CharSet.Ansi)]
            public static extern bool SatelliteAvail();

            /// <summary>
            /// The struct is passed by reference, so the native side writes straight into the
            /// caller's TValues.
            /// </summary>
            [DllImport(dllName, CharSet = CharSet.Ansi)]
            public static extern ErrorValues GetValues(ref TValues AValues);

            [DllImport(dllName, CharSet = CharSet.Ansi)]
            public static extern ErrorValues GetWatchdog(ref byte AValue);

            [DllImport(dllName, CharSet = CharSet.Ansi)]
            public static extern ErrorValues ResetWatchdog();

            [DllImport(dllName, CharSet = CharSet.Ansi)]
            public static extern ErrorValues GetScreenDim(ref TScreenDim ScreenDim);

            [DllImport(dllName, CharSet = CharSet.Ansi)]
            public static extern ErrorValues GetTemperature(ref double ATemperature);

            [DllImport(dllName, CharSet = CharSet.Ansi)]
            public static extern ErrorValues GetIdentifier(StringBuilder lpReturnedString);

            /// <summary>
            /// With CharSet.Ansi, AText is converted to the system ANSI code page before the call.
            /// </summary>
            [DllImport(dllName, CharSet = CharSet.Ansi)]
            public static extern ErrorValues WriteTextXY(int ALine, int AColumnm, string AText);

            [DllImport(dllName, CharSet = CharSet.Ansi)]
            public static extern ErrorValues Switch(SwitchFunctions AItem, bool AOn);

            [DllImport(dllName, CharSet = CharSet.Ansi)]
            public static extern ErrorValues NextIndex(SwitchFunctions AItem);

            [DllImport(dllName, CharSet = CharSet.Ansi)]
            public static extern ErrorValues ClearScreen();

            [DllImport(dllName, CharSet = CharSet.Ansi)]
            public static extern ErrorValues SetRTC(Double ADateTime);

            [DllImport(dllName, CharSet = CharSet.Ansi)]
            public static extern ErrorValues SetDistance(double ADistance);

            [DllImport(dllName, CharSet = CharSet.Ansi)]
            public static extern ErrorValues SetTotalDistance(double ADistance);

            [DllImport(dllName, CharSet = CharSet.Ansi)]
            public static extern ErrorValues SetSatDistance(double ADistance);

            [DllImport(dllName, CharSet = CharSet.Ansi)]
            public static extern ErrorValues SetVideoTime(ref TVideoTime AVideoTime);

            [DllImport(dllName, CharSet = CharSet.Ansi)]
            public static extern ErrorValues SwitchSat(bool AOn);

            [DllImport(dllName, CharSet = CharSet.Ansi)]
            public static extern ErrorValues SetFotoNo(short AFoto);

            [DllImport(dllName, CharSet = CharSet.Ansi)]
            public static extern ErrorValues SetTitle(string AText);

            [DllImport(dllName, CharSet = CharSet.Ansi)]
            public static extern ErrorValues SetIndexedEditAttr(byte AIndex);

            [DllImport(dllName, CharSet = CharSet.Ansi)]
            public static extern ErrorValues SetIndexedStatusAttr(byte AIndex);

            [DllImport(dllName, CharSet = CharSet.Ansi)]
            public static extern ErrorValues SetEditAttr(byte AForeground, byte ABackground, byte AAlpha, byte AStyle);

            [DllImport(dllName, CharSet = CharSet.Ansi)]
            public static extern ErrorValues SetStatusAttr(byte AForeground, byte ABackground, byte AAlpha, byte AStyle,
                                                     byte ACriticalForeground, byte ACriticalBackground, byte ACriticalAlpha, byte ACriticalStyle);

            [DllImport(dllName, CharSet = CharSet.Ansi)]
            public static extern ErrorValues StartRadialScan();

            [DllImport(dllName, CharSet = CharSet.Ansi)]
            public static extern ErrorValues StopRadialScan();

            [DllImport(dllName, CharSet = CharSet.Ansi)]
            public static extern ErrorValues GetRadialScan(ref byte AMode);

            [DllImport(dllName, CharSet = CharSet.Ansi)]
            public static extern ErrorValues SetRauschVM(bool AOn);

            [DllImport(dllName, CharSet = CharSet.Ansi)]
            public static extern ErrorValues SetRauschDelta(bool AOn);

            [DllImport(dllName, CharSet = CharSet.Ansi)]
            public static extern ErrorValues SetScreenConfig(byte AIndex);

            /// <summary>
            /// Returns nothing, so a failure shows only as an exception. Init_Instance catches it
            /// and reports the version as "n.a.".
            /// </summary>
            [DllImport(dllName, CharSet = CharSet.Ansi)]
            public static extern void GetFileVersion(StringBuilder lpReturnedString);

            [DllImport(dllName, CharSet = CharSet.Ansi)]
            public static extern ErrorValues GetHeadRotation(ref double ARotation);

            /// <summary>
            /// A missing export throws EntryPointNotFoundException on first call. That exception is
            /// one way the catch in Init_Instance sets m_HasPan to false.
            /// </summary>
            [DllImport(dllName, CharSet = CharSet.Ansi)]
            public static extern ErrorValues GetHeadPanning(ref double APanning);
        }

        /// <summary>
        /// Device colour codes 0 to 15. Their order differs from System.ConsoleColor, so
        /// TranslateColor maps between the two.
        /// </summary>
        private enum ColorValues
        {
            vtc_Black = 0,
            vtc_DarkGrey = 1,
            vtc_Grey = 2,
            vtc_LightGrey = 3,

            vtc_DarkBlue = 4,
            vtc_Blue = 5,
            vtc_Cyan = 6,

            vtc_DarkRed = 7,
            vtc_Red = 8,
            vtc_DarkMagenta = 9,
            vtc_Magenta = 10,

            vtc_DarkGreen = 11,
            vtc_Green = 12,
            vtc_Orange = 13,
            vtc_Yellow = 14,
            vtc_White = 15
        }

        private enum CursorMovement
        {
            cmUp = 0,
            cmDown = 1,
            cmLeft = 2,
            cmRight = 3,
            cmHome = 4,
            cmEnd = 5,
            cmSol = 6,
            cmEol = 7,
            cmNewLn = 8
        };

        /// <summary>
        /// Lines come before Columns, matching the native struct.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        private struct TScreenDim
        {
            public Int32 Lines;
            public Int32 Columns;
        }

        /// <summary>
        /// Pack = 4 caps field alignment at 4 bytes, so the doubles follow the Int32 directly:
        /// TimeStamp at 0, Distance 4, TotalDistance 12, SatDistance 20, Inclination 28, VideoTime
        /// 36, 44 bytes in all.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        private struct TValues
        {
            public Int32 TimeStamp;
            public Double Distance;
            public Double TotalDistance;
            public Double SatDistance;
            public Double Inclination;
            public Double VideoTime;
        }

        /// <summary>
        /// Three Int32 fields, 12 bytes. SetVideoCounter fills them from a TimeSpan.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        private struct TVideoTime
        {
            public Int32 Hour;
            public Int32 Min;
            public Int32 Sec;
        }

        /// <summary>
        /// Device alpha codes. TranslateTransparency maps a setting value v in 0 to 15 onto code 15
        /// - v.
        /// </summary>
        private enum TransparencyValues : byte
        {
            vtt_Full = 0,
            vtt_1 = 1,
            vtt_2 = 2,
            vtt_3 = 3,
            vtt_4 = 4,
            vtt_5 = 5,
            vtt_6 = 6,
            vtt_Semi = 7,
            vtt_8 = 8,
            vtt_9 = 9,
            vtt_Default = 10,
            vtt_11 = 11,
            vtt_12 = 12,
            vtt_13 = 13,
            vtt_14 = 14,
            vtt_None = 15
        }
        /// <summary>
        /// Byte-sized port numbers for Open. 0 is USB.
        /// </summary>
        private enum Ports : byte
        {
            vp_USB = 0,
            vp_COM1 = 1,
            vp_COM2 = 2,
            vp_COM3 = 3,
            vp_COM4 = 4,
            vp_COM5 = 5,
            vp_COM6 = 6,
            vp_COM7 = 7,
            vp_COM8 = 8,
            vp_COM9 = 9,
            vp_COM10 = 10,
            vp_COM11 = 11,
            vp_COM12 = 12,
            vp_COM13 = 13,
            vp_COM14 = 14,
            vp_COM15 = 15,
            vp_COM16 = 16,
            vp_COM17 = 17,
            vp_COM18 = 18,
            vp_COM19 = 19,
            vp_COM20 = 20,
            vp_COM21 = 21,
            vp_COM22 = 22,
            vp_COM23 = 23,
            vp_COM24 = 24,
            vp_COM25 = 25,
            vp_COM26 = 26,
            vp_COM27 = 27,
            vp_COM28 = 28,
            vp_COM29 = 29,
            vp_COM30 = 30,
            vp_COM = 41
        }

        /// <summary>
        /// Values are passed as bytes and jump from 14 to 18, so each numeric value must stay as
        /// written.
        /// </summary>
        private enum SwitchFunctions : byte
        {
            sf_TITLELINE = 0,
            sf_STATUSLINE1 = 1,
            sf_STATUSLINE2 = 2,
            sf_FIELD1 = 3,
            sf_FIELD2 = 4,
            sf_FIELD3 = 5,
            sf_FIELD4 = 6,
            sf_FIELD5 = 7,
            sf_FIELD6 = 8,
            sf_FIELD7 = 9,
            sf_FIELD8 = 10,
            sf_FIELD9 = 11,
            sf_OVERLAY = 12,
            sf_EDITOR = 13,
            sf_CURSOR = 14,
            sf_FIELD10 = 18,
            sf_FIELD11 = 19,
            sf_FIELD12 = 20,
            sf_FIELD13 = 21,
            sf_FIELD14 = 22,
            sf_FIELD15 = 23,
        }

        /// <summary>
        /// Fourth byte of SetEditAttr. Every shown call sends vts_Normal or 0.
        /// </summary>
        private enum TextStyleValues : byte
        {
            vts_Normal = 0,
            vts_Blinking = 1,
            vts_Underline = 2,
            vts_Invers = 3
        }

        /// <summary>
        /// 0 means success and every failure is negative, grouped by hundreds for USB, COM and
        /// shared errors. Callers compare against ve_None only.
        /// </summary>
        private enum ErrorValues
        {
            ve_None = 0,
            ve_FrameNotAck = -1,
            ve_NoOpenFrame = -2,
            ve_NoCloseFrame = -3,
            ve_Timeout = -4,
            ve_InvalidDevice = -5,
            ve_CommandProcessing = -6,
            ve_FieldExist = -7,
            ve_LoopBack = -8,
            ve_CommandNotAvail = -9,
            ve_InvalidCloseFrame = -10,
            ve_InvalidOpenFrame = -11,
            ve_InvalidChar = -12,

            //  USB:
            ve_USBDeviceNotFound = -100,
            ve_USBReadEEPROM = -101,
            ve_USBManufacturerID = -102,
            ve_USBWrite = -103,
            ve_USBRead = -104,
            ve_USBReset = -105,

            //  COM:
            ve_COMInvalidPort = -200,

            //  COM und USB:
            ve_InvalidStrLen = -300,
            ve_InvalidDCRState = -301,
            ve_InvalidEmulState = -302,
            ve_InvalidLinePos = -303,
            ve_InvalidColumnPos = -304,
            ve_EditAttrIndex = -305,
            ve_StatusAttrIndex = -306,
            ve_InvalidFieldNo = -307,
            ve_InvalidFieldIndex = -308
        }


        /// <summary>
        /// Writes an info entry prefixed with the milliseconds since the previous VTG2Logging call.
        /// If msTimer read 1000 last time and 1035 now, the entry begins "35  ". Callers usually
        /// check an m_VTG* flag first, but some error paths call it unconditionally.
        /// </summary>
        private void VTG2Logging(string Text)
        {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.UserDefined, CLASS_NAME, "Logging",
                (ValvaRiaCOMM.msTimer - ml_LastTime).ToString() + "  " + Text);
            ml_LastTime = ValvaRiaCOMM.msTimer;
        }

        /// <summary>
        /// Caller coordinates are 1-based and the DLL's are 0-based. WriteTextXY adds these offsets
        /// to X and Y.
        /// </summary>
        private const int cScreenXOffset = -1;
        private const int cScreenYOffset = -1;


        // versions file 2.06.xx -> fwversion=206

        private int GetFWVersion(string DeviceID)
        {
            // Returns major*100 + minor, read from the second space-separated word of the ID after
            // dropping its first character, or 0 on any failure.
            int TempFW;
            try
            {
                string[] substrings = DeviceID.Split(' ');
                // Example: "ABC V3.9 rest" gives "V3.9", then "3.9", then ["3", "9"], so 309. A
                // one-word ID or a second word without a dot, such as "V3", throws on indexing and
                // yields 0.
                substrings = substrings[1].Substring(1).Split('.');

                // Minor is added as a number, so "3.10" gives 310 and "3.1" gives 301.
                TempFW = Int32.Parse(substrings[0]) * 100;
                TempFW = TempFW + Int32.Parse(substrings[1]);

                return TempFW;
            }
            catch { };

            return 0;
        }


        /// <summary>
        /// Lower bound for m_AllValuesQueryTime. Smaller settings are raised to it.
        /// </summary>
        const int cAllvaluesQueryTime = 210;


        /// <summary>
        /// Copies per-device settings into fields before Init_Instance opens the device. It makes
        /// no DLL call, and registry problems are logged, not returned.
        /// </summary>
        internal override ReturnCodes PreInit_Instance()
        {
            // m_dllName feeds only log text and m_VersionInfo. The DLL that is actually loaded is
            // fixed by VTG2Api_PS.dllName.
            m_dllName = (m_isPS) ? "VTG2RCA4.DLL" : "invalid DLL"; // Rausch ignorieren Uebergabe von COM3
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.UserDefined, CLASS_NAME, "PreInit_Instance", "using dll " + m_dllName);

            // The index argument picks one of several flags under one setting. EnableLogging 0 and
            // 1 switch command and lock logging, and EnableLoggingBK 0 and 1 the two background
            // flags.
            m_VTGLogging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName, 0);
            m_VTGLogLocks = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName, 1);
            m_VTGLoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName, 0);
            m_VTGLoggingBK1 = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName, 1);

            m_HasColors = (bool)Settings.GetDeviceSetting(Settings.DevSettings.HasColors, m_DeviceInfo.InternalName, 0);

            m_DisableBackgroundWrite = (bool)Settings.GetDeviceSetting(Settings.DevSettings.DisableBackgroundWrite, m_DeviceInfo.InternalName, 0);
            m_RauschEquipment = (bool)Settings.GetDeviceSettingBool(Settings.DevSettings.RauschEquipment, m_DeviceInfo.InternalName, 0);
            // TestFlag indexes: 0 disables head rotation and panning reads, 1 shortens the
            // background task, 2 logs each GetValues, 3 drives the registry value below.
            m_DisableHeadRotation = (bool)Settings.GetDeviceSettingBool(Settings.DevSettings.TestFlag, m_DeviceInfo.InternalName, 0);
            m_ShortBackgroundTask = (bool)Settings.GetDeviceSettingBool(Settings.DevSettings.TestFlag, m_DeviceInfo.InternalName, 1);
            m_LogGetValues = (bool)Settings.GetDeviceSettingBool(Settings.DevSettings.TestFlag, m_DeviceInfo.InternalName, 2);
            // These offsets are only handed back through QueryFeature_Instance.
            m_PanTiltOffset = Settings.GetDeviceSettingInt(Settings.DevSettings.PanTiltOffset, m_DeviceInfo.InternalName, 0);
            m_RotateOffset = Settings.GetDeviceSettingInt(Settings.DevSettings.RotateOffset, m_DeviceInfo.InternalName, 0);

            bool VTGMessagesEnable = (bool)Settings.GetDeviceSettingBool(Settings.DevSettings.TestFlag, m_DeviceInfo.InternalName, 3);

            try
            {
                // Opens the DLL's key under HKEY_CURRENT_USER for writing. If the key is missing,
                // nothing is created and only a log line is written. Otherwise ProcessMessages is
                // written as "0" when TestFlag index 3 is set, else "1", on every start. Any
                // registry exception is logged and the method goes on.
                string registryKeyName = @"SOFTWARE\Rausch GmbH\VTG2RCA4";
                string registryKeyValue = "ProcessMessages";

                if (m_VTGLogging)
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.UserDefined, CLASS_NAME, "PreInit_Instance", "Checking registry key HKCU: " + registryKeyName);

                Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(registryKeyName, true);
                if (regKey != null)
                {
                    // read RegKey to clear it
                    string ret11 = regKey.GetValue(registryKeyValue) as string;

                    // this if to switch off all VTG messages
                    if (VTGMessagesEnable)
                        regKey.SetValue(registryKeyValue, "0");
                    else
                        regKey.SetValue(registryKeyValue, "1");
                }
                else
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.UserDefined, CLASS_NAME, "PreInit_Instance", "registry key not found HKCU: " + registryKeyName);
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.UserDefined, CLASS_NAME, "PreInit_Instance", "accessing registry key", ex);
            }

            // TestInt index 1 sets the wait before each WriteTextXY. A negative value turns it
            // off, 0 becomes 15, and a positive value such as 40 is kept.
            m_RCA4Delay = Settings.GetDeviceSettingInt(Settings.DevSettings.TestInt, m_DeviceInfo.InternalName, 1);
            if (m_RCA4Delay < 0)
                m_RCA4Delay = 0;
            else
                if (m_RCA4Delay == 0)
                    m_RCA4Delay = 15;
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.UserDefined, CLASS_NAME, "PreInit_Instance", "delay before WriteTextXY: " + m_RCA4Delay.ToString());


            // TestInt index 2 sets the GetValues period, in the units of the TickCount passed to
            // BackgroundTask_Instance. Values below 210, including 0, become 210, while 500 stays
            // 500.
            m_AllValuesQueryTime = Settings.GetDeviceSettingInt(Settings.DevSettings.TestInt, m_DeviceInfo.InternalName, 2);
            if (m_AllValuesQueryTime < cAllvaluesQueryTime)
                m_AllValuesQueryTime = cAllvaluesQueryTime;
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.UserDefined, CLASS_NAME, "PreInit_Instance", "AllValuesQueryTime: " + m_AllValuesQueryTime.ToString());

            return ReturnCodes.OK;
        }

        /// <summary>
        /// Opens the device, probes its size and features and builds the ID text. Polling is
        /// enabled only on full success. Exceptions up to Open return DevNotOpenError, a failed
        /// Open without IgnoreInitError returns DevNotInitialisableError, and later exceptions
        /// return COMError.
        /// </summary>
        internal override ReturnCodes Init_Instance()
        {
            ErrorValues VTGError;
            StringBuilder DLLVersion;
            bool isForcedInit = false;

            // Keeps BackgroundTask_Instance idle while opening. The flag is cleared only at the
            // successful end, so every early return leaves polling off.
            m_DisableBackgroundTask = true;
            try
            {
                // IgnoreInitError lets initialisation continue after Open reports an error.
                isForcedInit = (bool)Settings.GetDeviceSetting(Settings.DevSettings.IgnoreInitError, m_DeviceInfo.InternalName, 0);

                // GetVersion

                DLLVersion = new StringBuilder(150);
                // Version lookup failures are contained here, so only the version text becomes
                // "n.a.". If the DLL itself can't be loaded, Open below throws as well and the
                // method returns DevNotOpenError.
                try
                {
                    VTG2Api.GetFileVersion(DLLVersion);
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.UserDefined, CLASS_NAME, "Init_Instance", "Version of " + m_dllName + ": " + ((null != DLLVersion) ? DLLVersion.ToString() : null));
                }
                catch
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.UserDefined, CLASS_NAME, "Init_Instance", "Can't get version of " + m_dllName);
                    DLLVersion.Append("n.a.");
                };

                // Open device
                if (m_VTGLogLocks) VTG2Logging("Init_Instance: before lock Open");
                // Open runs under m_locker, so it can't overlap a host command or background call
                // on the same connection.
                lock (m_locker)
                {
                    string timenow = "   ---------------  " + DateTime.Now.TimeOfDay.ToString();
                    if (m_VTGLogging) VTG2Logging("before Open" + timenow);

                    // The port is fixed at 0; no setting selects another one.
                    VTGError = VTG2Api.Open(0);
                    if (m_VTGLogging) VTG2Logging("after Open" + timenow);
                    // Set whatever code Open returned, so Shutdown_Instance will call Close even
                    // after a failed Open.
                    m_IsInitialised = true;
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.UserDefined, CLASS_NAME, "Init_Instance", "Open", ex);
                return ReturnCodes.DevNotOpenError;
            }

            try
            {
                // check device and read version
                if ((VTGError == ErrorValues.ve_None) | isForcedInit)
                {
                    // Probing runs when Open succeeded or IgnoreInitError is set. On the forced
                    // path these calls still reach the DLL, and most of their results are replaced
                    // just below.
                    VTG2Api.GetScreenDim(ref m_ScreenDim);
                    if (m_VTGLogging) VTG2Logging("GetScreenDim " + m_ScreenDim.Columns.ToString() + ", " + m_ScreenDim.Lines.ToString());

                    // A zero or negative size, for example 0x0 when the struct was left untouched,
                    // becomes 50 columns by 20 lines so WriteTextXY and the size queries have a
                    // usable range.
                    if (m_ScreenDim.Columns <= 0 || m_ScreenDim.Lines <= 0)
                    {
                        VTG2Logging($"GetScreenDim: {m_ScreenDim.Columns}x{m_ScreenDim.Lines}. Ajusting to 50x20");
                        m_ScreenDim.Columns = 50;
                        m_ScreenDim.Lines = 20;
                    }

                    // Feature probes return plain bools with no error code. m_HasTemperature keeps
                    // this answer and gates temperature reads and reporting.
                    m_HasSatDistance = VTG2Api.SatelliteAvail();
                    if (m_VTGLogging) VTG2Logging("SatelliteAvail " + m_HasSatDistance.ToString());

                    m_HasTemperature = VTG2Api.TempLoggingAvail();
                    if (m_VTGLogging) VTG2Logging("TempLoggingAvail " + m_HasTemperature.ToString());


                    StringBuilder strBuilder = new StringBuilder(150);

                    // The identifier goes into a 150-character buffer, and the call's return code
                    // is ignored.
                    VTG2Api.GetIdentifier(strBuilder);
                    if (m_VTGLogging) VTG2Logging("GetIdentifier " + strBuilder);

                    // Forced path: a fixed identifier, a 10-line by 40-column screen and satellite
                    // support replace the probed values. The error is then cleared, so the code
                    // below treats the device as opened.
                    if (VTGError != ErrorValues.ve_None && isForcedInit)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.InfoTech, clsCore.enmClassTypes.UserDefined, CLASS_NAME, "Init_Instance", "Initialize() InitError ignored !!!");
                        strBuilder = new StringBuilder("RICO-SC-CAM V3.9 05/05/11");
                        m_ScreenDim.Lines = 10;
                        m_ScreenDim.Columns = 40;

                        m_HasSatDistance = true;

                        VTGError = ErrorValues.ve_None;
                    }


                    // GetFWVersion reads the second space-separated word of this text, which comes
                    // from the identifier, not from the DLL version appended after it.
                    m_VersionInfo = strBuilder.ToString() + ", " + m_dllName + ": " + DLLVersion.ToString();
                    m_FWVersion = GetFWVersion(m_VersionInfo);
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.UserDefined, CLASS_NAME, "Init_Instance", "id string: " + m_VersionInfo);

                    m_HasColors = false; // we use now the delta modus instead with this device

                    if (m_HasColors)
                    {
                        m_txColor = TranslateColor((int)Settings.GetDeviceSetting(Settings.DevSettings.TextForeColor, m_DeviceInfo.InternalName, 0));
                        m_bkColor = TranslateColor((int)Settings.GetDeviceSetting(Settings.DevSettings.TextBackColor, m_DeviceInfo.InternalName, 0));
                        m_bkTransparency = TranslateTransparency((int)Settings.GetDeviceSetting(Settings.DevSettings.TextBackTransparency, m_DeviceInfo.InternalName, 0));

                        if (m_txColor == m_bkColor)
                        {
                            m_txColor = (byte)15;
                            m_bkColor = (byte)0; // also semi transparend can be handled
                            m_bkTransparency = (byte)0;
                        }

                        m_SemiTransparencyValue = (byte)(int)Settings.GetDeviceSetting(Settings.DevSettings.SemiTransparencyValue, m_DeviceInfo.InternalName, 0);

                        if ((m_bkTransparency != 0) && (m_bkTransparency != 0x0F))
                        {
                            m_bkTransparency = TranslateTransparency(m_SemiTransparencyValue);
                        }
                        if (m_isPS)
                        {
                            // PS somehow overwrites transparency when setting only new colors!!!
                            SetTextBackColor(-1);
                        }
                    }
                    // With RauschEquipment set, delta mode is switched off on the device so that
                    // m_RauschDeltaMode and the device agree before any value is read.
                    if (m_RauschEquipment)
                    {
                        SetRauschDelta(false);
                    }
                }
                else
                {
                    // keine inspektionen starten
                    m_DisableBackgroundTask = true;
                }

                // Reached with an error only when Open failed and IgnoreInitError was off. Polling
                // stays disabled and the host gets DevNotInitialisableError.
                if (VTGError != ErrorValues.ve_None)
                {
                    clsLogging.WriteMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.UserDefined, CLASS_NAME, "Init_Instance", "Open() returned " + VTGError.ToString());
                    return ReturnCodes.DevNotInitialisableError;
                }

                // Panning support is decided by whether the call throws, not by its return code.
                // Any exception sets m_HasPan false, while an ErrorValues failure still leaves it
                // true, with whatever the DLL wrote stored as the first pan position.
                try
                {
                    VTG2Api.GetHeadPanning(ref m_valPanPosition);
                    m_HasPan = true;
                }
                catch
                {
                    m_HasPan = false;
                };

                // Only here do the connection flag and background polling come on.
                // m_HasSatDistance is then set true, so SatDistance is offered whatever
                // SatelliteAvail returned.
                m_ConnectionFlag = true;
                m_DisableBackgroundTask = false;

                m_HasSatDistance = true; // allways
                return ReturnCodes.OK;

            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.UserDefined, CLASS_NAME, "Init_Instance", "after Open", ex);
                return ReturnCodes.COMError;
            }
        }

        /// <summary>
        /// Disables polling first, then waits on m_locker so a DLL call already in progress
        /// finishes before Close. A second call skips Close because m_IsInitialised is cleared.
        /// </summary>
        internal override void Shutdown_Instance()
        {
            try
            {
                m_DisableBackgroundTask = true;   // backgrdndtask is not writing now to the dvice

                string timenow = "   ---------------  " + DateTime.Now.TimeOfDay.ToString();
                if (m_VTGLogging) VTG2Logging("before Close" + timenow);

                // The flag is only logged. The lock below does the waiting, and only for the DLL
                // call that currently holds m_locker.
                if (m_VTGLogging & ml_BackgroundTask_AlreadyIn)
                    VTG2Logging("before Close, waiting for background task finished");

                if (m_VTGLogLocks) VTG2Logging("Shutdown_Instance: before lock");
                lock (m_locker)
                {
                    if (m_IsInitialised)
                    {
                        if (m_VTGLogging) VTG2Logging("calling Close" + timenow);
                        VTG2Api.Close();
                        if (m_VTGLogging) VTG2Logging("after Close" + timenow);
                    }
                    else
                    {
                        if (m_VTGLogging) VTG2Logging("Close not called, because Open was not called" + timenow);
                    }
                    m_IsInitialised = false;
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.UserDefined, CLASS_NAME, "Shutdown_Instance", "", ex);
            }
        }


        /// <summary>
        /// Tells the host which functions ExecuteFunction_Instance supports. Text, overlay,
        /// distance unit and clock functions are always OK, satellite operation needs
        /// m_HasSatDistance, and the delta switch needs m_RauschEquipment.
        /// </summary>
        internal override ReturnCodes CheckFunction_Instance(global::ValvaRia.VideoInterfaces.Functions functionID)
        {
            switch (functionID)
            {
                case global::ValvaRia.VideoInterfaces.Functions.ClearScreen:
                case global::ValvaRia.VideoInterfaces.Functions.WriteTextXY:
                case global::ValvaRia.VideoInterfaces.Functions.DeleteTextXY:
                case global::ValvaRia.VideoInterfaces.Functions.WriteTextYTime:
                case global::ValvaRia.VideoInterfaces.Functions.WriteCharset:
                case global::ValvaRia.VideoInterfaces.Functions.WriteSpecials:
                case global::ValvaRia.VideoInterfaces.Functions.WriteMask:
                case global::ValvaRia.VideoInterfaces.Functions.ShowIDText:
                case global::ValvaRia.VideoInterfaces.Functions.ObjcetToggle:
                case global::ValvaRia.VideoInterfaces.Functions.ObjectOnOff:
                case global::ValvaRia.VideoInterfaces.Functions.SetAppDistanceUnit:
                case global::ValvaRia.VideoInterfaces.Functions.SetDateAndTime:
                    return ReturnCodes.OK;

                // The four colour functions are reported as NotImplemented, though
                // ExecuteFunction_Instance still dispatches them when called.
                case global::ValvaRia.VideoInterfaces.Functions.SetTextColor:
                case global::ValvaRia.VideoInterfaces.Functions.SetTextBackColor:
                case global::ValvaRia.VideoInterfaces.Functions.ToggleTextAllBWRausch:
                case global::ValvaRia.VideoInterfaces.Functions.ToggleTextAllBgOnOffRausch:
                    return ReturnCodes.NotImplemented;

                case global::ValvaRia.VideoInterfaces.Functions.SatOpOnOff:

                    if (m_HasSatDistance)
                        return ReturnCodes.OK;
                    else
                        return ReturnCodes.NotImplemented;

                case global::ValvaRia.VideoInterfaces.Functions.RauschEquipment:

                    if (m_RauschEquipment)
                        return ReturnCodes.OK;
                    else
                        return ReturnCodes.NotImplemented;

                case global::ValvaRia.VideoInterfaces.Functions.test1: // Test only: adjust v4 initialisation time
                case global::ValvaRia.VideoInterfaces.Functions.test2: // Test only: adjust v4 initialisation time
                    return ReturnCodes.OK;


            }
            // Any function not listed, including the query IDs handled by QueryFeature_Instance,
            // gets NotImplemented.
            return ReturnCodes.NotImplemented;
        }
        /// <summary>
        /// Runs the whole dispatch under m_locker, so every helper it calls can use the DLL without
        /// locking again. Returns inside the switch release the lock on exit. The generic
        /// parameters are reused per function; WriteTextXY, for instance, takes i1 as X, i2 as Y
        /// and s as the text.
        /// </summary>
        internal override ReturnCodes ExecuteFunction_Instance(global::ValvaRia.VideoInterfaces.Functions functionID, int i1, int i2, int i3, string s)
        {

            if (m_VTGLogLocks) VTG2Logging($"ExecuteFunction_Instance: before lock {functionID}");
            lock (m_locker)
            {
                switch (functionID)
                {
                    case global::ValvaRia.VideoInterfaces.Functions.ClearScreen:
                        return ClearScreen();

                    case global::ValvaRia.VideoInterfaces.Functions.WriteTextXY:
                        return WriteTextXY(i1, i2, i3, s, true);

                    case global::ValvaRia.VideoInterfaces.Functions.DeleteTextXY:
                        // Overwrites i3 blanks starting at (i1, i2).
                        return DeleteTextXY(i1, i2, i3);

                    case global::ValvaRia.VideoInterfaces.Functions.WriteTextYTime:
                        return WriteTextYTime(i1, i2, s);

                    case global::ValvaRia.VideoInterfaces.Functions.WriteMask:
                        // The WriteCharset cases below ignore that helper's result and report OK.
                        return WriteMask((ValvaRiaCOMM.MaskTypes)i1, s, i2, i3);

                    case global::ValvaRia.VideoInterfaces.Functions.SetTextColor:
                        if (m_isPS)
                        {
                            return SetTextColor(i1);
                        }
                        else
                        {
                            return SetTextColorRausch(i1);
                        }
                    case global::ValvaRia.VideoInterfaces.Functions.SetTextBackColor:
                        if (m_isPS)
                        {
                            return SetTextBackColor(i1);
                        }
                        else
                        {
                            return SetTextBackColorRausch(i1);
                        }
                    case global::ValvaRia.VideoInterfaces.Functions.ToggleTextAllBWRausch:
                        return ToggleTextAllBWRausch();

                    case global::ValvaRia.VideoInterfaces.Functions.ToggleTextAllBgOnOffRausch:
                        return ToggleTextAllBgOnOffRausch();

                    case global::ValvaRia.VideoInterfaces.Functions.ShowIDText:
                        return ShowIDText();

                    case global::ValvaRia.VideoInterfaces.Functions.ObjcetToggle:
                        return ObjectToggle((OSDObjects)i1);

                    case global::ValvaRia.VideoInterfaces.Functions.ObjectOnOff:
                        // Any nonzero i2 means on.
                        return ObjectOnOff((OSDObjects)i1, (i2 != 0));

                    case global::ValvaRia.VideoInterfaces.Functions.SetAppDistanceUnit:
                        return SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);

                    case global::ValvaRia.VideoInterfaces.Functions.SetDateAndTime:
                        return SetDateAndTime();

                    case global::ValvaRia.VideoInterfaces.Functions.SatOpOnOff:
                        return SatOpOnOff(i1 != 0);

                    case global::ValvaRia.VideoInterfaces.Functions.WriteCharset:
                        WriteCharset();
                        return ReturnCodes.OK;

                    case global::ValvaRia.VideoInterfaces.Functions.WriteSpecials:
                        WriteCharset(11, 5);
                        return ReturnCodes.OK;

                    case global::ValvaRia.VideoInterfaces.Functions.RauschEquipment:
                        return SetRauschDelta(i1 != 0);

                    case global::ValvaRia.VideoInterfaces.Functions.test1: // Test only: adjust v4 initialisation time
                        return test1();

                    case global::ValvaRia.VideoInterfaces.Functions.test2: // Test only: adjust v4 initialisation time
                        return test2();
                }
            }
            // Reached, after the lock is released, for IDs that have no case.
            return ReturnCodes.NotImplemented;
        }
        /// <summary>
        /// Distance, both inclinations and the two head angles are always offered. SatDistance and
        /// Temperature need the probed support, and a break falls through to NotImplemented.
        /// </summary>
        internal override ReturnCodes CheckValue_Instance(global::ValvaRia.VideoInterfaces.Values valueID)
        {
            switch (valueID)
            {
                case global::ValvaRia.VideoInterfaces.Values.Distance:
                case global::ValvaRia.VideoInterfaces.Values.Inclination:
                case global::ValvaRia.VideoInterfaces.Values.Inclination_dev:
                case global::ValvaRia.VideoInterfaces.Values.PanAngle:
                case global::ValvaRia.VideoInterfaces.Values.RotaryAngle:
                    return ReturnCodes.OK;

                case global::ValvaRia.VideoInterfaces.Values.SatDistance:
                    if (m_HasSatDistance) return ReturnCodes.OK;
                    break;

                case global::ValvaRia.VideoInterfaces.Values.Temperature:
                    if (m_HasTemperature) return ReturnCodes.OK;
                    break;
            }
            return ReturnCodes.NotImplemented;
        }
        /// <summary>
        /// Answers from values cached by BackgroundTask_Instance, under m_lockerVal and without any
        /// DLL call. IsValid starts as the connection flag, which a failed GetValues sets false.
        /// Unsupported IDs return -999999 with IsValid false.
        /// </summary>
        internal override double GetValue_Instance(global::ValvaRia.VideoInterfaces.Values valueID, out bool IsValid)
        {
            double v = 0;
            lock (m_lockerVal)
            {
                IsValid = m_ConnectionFlag;

                switch (valueID)
                {
                    case global::ValvaRia.VideoInterfaces.Values.Distance:
                        // In delta mode the two distances trade places. SetValue_Instance swaps
                        // the same way, so a value written as Distance reads back as Distance.
                        if (m_RauschDeltaMode)
                            v = m_valDistanceSat;// FW3.5: Messabstand bezieht Laserabstand mit ein
                        else
                            v = m_valDistanceMain; // normal its the main distace
                        break;

                    case global::ValvaRia.VideoInterfaces.Values.SatDistance:
                        // Without satellite support the value stays 0 and is flagged invalid.
                        if (m_HasSatDistance)
                        {
                            if (m_RauschDeltaMode)
                                v = m_valDistanceMain; // FW3.5: Satellitenabstand ist da einfach Hauptabstand
                            else
                                v = m_valDistanceSat; // normal is sat distance
                        }
                        else
                        {
                            IsValid = false;
                        }
                        break;

                    case global::ValvaRia.VideoInterfaces.Values.TotalDistance:
                        v = m_valDistanceTotal;
                        break;

                    case global::ValvaRia.VideoInterfaces.Values.Inclination:
                        v = m_valInclination;
                        break;

                    case global::ValvaRia.VideoInterfaces.Values.Inclination_dev:
                        v = m_valInclination_dev;
                        break;

                    case global::ValvaRia.VideoInterfaces.Values.Temperature:

                        if (m_HasTemperature)
                        {
                            v = m_valTemperature;
                        }
                        else
                        {
                            IsValid = false;
                        }
                        break;

                    case global::ValvaRia.VideoInterfaces.Values.PanAngle:
                        v = m_valPanPosition;
                        break;

                    case global::ValvaRia.VideoInterfaces.Values.RotaryAngle:
                        v = m_valRotationPosition;
                        break;
                    default:
                        v = -999999;
                        IsValid = false;
                        break;
                }
            }
            return v;
        }
        /// <summary>
        /// Distances and the percent inclination fall through to RawValue. Only the angles,
        /// temperature and the two message units get a named unit.
        /// </summary>
        internal override MeasuringUnits GetValueUnit_Instance(global::ValvaRia.VideoInterfaces.Values valueID)
        {
            switch (valueID)
            {
                case global::ValvaRia.VideoInterfaces.Values.Inclination_dev: return MeasuringUnits.Gradient;
                case global::ValvaRia.VideoInterfaces.Values.Temperature: return MeasuringUnits.Celsius;
                case global::ValvaRia.VideoInterfaces.Values.MsgUnitDistance: return MeasuringUnits.Meter_cm;
                case global::ValvaRia.VideoInterfaces.Values.MsgUnitLength: return MeasuringUnits.Meter_cm;

                case global::ValvaRia.VideoInterfaces.Values.RotaryAngle:
                case global::ValvaRia.VideoInterfaces.Values.PanAngle:
                    return MeasuringUnits.Gradient;

                default: return MeasuringUnits.RawValue;
            }
        }
        /// <summary>
        /// Only the two distances are offered as writable.
        /// </summary>
        internal override ReturnCodes CheckValueSet_Instance(global::ValvaRia.VideoInterfaces.Values valueID)
        {
            switch (valueID)
            {
                case global::ValvaRia.VideoInterfaces.Values.Distance:
                    return ReturnCodes.OK;

                case global::ValvaRia.VideoInterfaces.Values.SatDistance:
                    if (m_HasSatDistance) return ReturnCodes.OK;
                    break;

            }
            return ReturnCodes.NotImplemented;
        }
        /// <summary>
        /// Holds m_locker for the DLL write. SetDistance's second argument picks the satellite
        /// channel, and the choice is mirrored in delta mode as in GetValue_Instance.
        /// </summary>
        internal override ReturnCodes SetValue_Instance(global::ValvaRia.VideoInterfaces.Values valueID, double value)
        {
            if (m_VTGLogLocks) VTG2Logging("SetValue_Instance: before lock");
            lock (m_locker)
            {
                switch (valueID)
                {
                    case global::ValvaRia.VideoInterfaces.Values.Distance:
                        if (m_RauschDeltaMode)
                            return SetDistance(value, true);
                        else
                            return SetDistance(value, false);

                    case global::ValvaRia.VideoInterfaces.Values.SatDistance:
                        if (m_RauschDeltaMode)
                            return SetDistance(value, false);
                        else
                            return SetDistance(value, true);

                    case global::ValvaRia.VideoInterfaces.Values.TotalDistance:
                        return SetTotalDistance(value);
                }
            }
            return ReturnCodes.NotImplemented;
        }
        /// <summary>
        /// Builds a default entry for any object. ObjectOnOff reads its CanOnOff before switching.
        /// </summary>
        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            return new ObjectTableEntry(objectID);
        }
        /// <summary>
        /// Returns plain ints for queries that need no DLL call: screen size, colour checks,
        /// offsets and the current delta mode. Unknown IDs give 0.
        /// </summary>
        internal override int QueryFeature_Instance(global::ValvaRia.VideoInterfaces.Functions functionID, int i1)
        {
            switch (functionID)
            {
                case global::ValvaRia.VideoInterfaces.Functions.GetMaxTextLengthX:    //	the number of columns
                    return m_ScreenDim.Columns;

                case global::ValvaRia.VideoInterfaces.Functions.GetMaxTextLengthY:    //	the number of lines
                    return m_ScreenDim.Lines;

                case global::ValvaRia.VideoInterfaces.Functions.TestTextColor:        // FW3.5: SW only (key 15)    

                    if (m_isPS)
                    {
                        return TestTextColor(i1);
                    }
                    else
                    {
                        return TestTextColorRausch(i1);
                    }

                case global::ValvaRia.VideoInterfaces.Functions.TestTextBackColor:    // FW3.5: SW only (key 17, 18)   

                    if (m_isPS)
                    {
                        return TestTextBackColor(i1);
                    }
                    else
                    {
                        return TestTextBackColorRausch(i1);
                    }

                // These two always use the PS checks, whatever m_isPS holds.
                case global::ValvaRia.VideoInterfaces.Functions.GetTextForeColor:
                    return TestTextColor(i1);

                case global::ValvaRia.VideoInterfaces.Functions.GetTextBackForeColor:
                    return TestTextBackColor(i1);

                case global::ValvaRia.VideoInterfaces.Functions.HardwareToggleSupport:  // RS  OBSOLETE
                    return 0;

                case global::ValvaRia.VideoInterfaces.Functions.SatDistancePresent:
                    return 1;  //Wegen Satellitenabstand. Device prüft intern !

                case global::ValvaRia.VideoInterfaces.Functions.PanTiltOffset:
                    return m_PanTiltOffset;

                case global::ValvaRia.VideoInterfaces.Functions.RotateOffset:
                    return m_RotateOffset;

                case global::ValvaRia.VideoInterfaces.Functions.RauschEquipment:
                    // Reports the delta state last set by SetRauschDelta, not the RauschEquipment
                    // setting.
                    return (m_RauschDeltaMode) ? 1 : 0;

                default:
                    return 0;
            }
        }
        /// <summary>
        /// Empty until Init_Instance gets past Open.
        /// </summary>
        internal override string GetDeviceID()
        {
            return m_VersionInfo;
        }




        ///////////////////////////////////////////////////////////////////////

        private ReturnCodes ShowIDText()
        {
            //	clear screen		
            ClearScreen();

            //	write string 	
            WriteTextXY(1, 2, 0, m_VersionInfo, false);
            return ReturnCodes.OK;
        }

        /// <summary>
        /// The caller must hold m_locker. A DLL error only increments m_Timeouts, and OK is still
        /// returned.
        /// </summary>
        private ReturnCodes ClearScreen()
        {
            if (m_VTGLogging) VTG2Logging($"ThreadId: {Thread.CurrentThread.ManagedThreadId} before ClearScreen");


            ErrorValues ReturnValue = VTG2Api.ClearScreen();

            if (m_VTGLogging) VTG2Logging("after ClearScreen");

            if (ReturnValue != ErrorValues.ve_None)
            {
                // count errors					 
                ++m_Timeouts;
            }
            return ReturnCodes.OK;
        }
        /// <summary>
        /// Waits in one-millisecond sleeps, so the total is at least ms milliseconds and often
        /// more, since each Thread.Sleep(1) can last longer depending on the system timer
        /// resolution. A value of 0 or less returns at once.
        /// </summary>
        private void Delay(int ms)
        {
            for (int cnt = 0; cnt < ms; ++cnt)
                Thread.Sleep(1);
        }
        /// <summary>
        /// Writes Text at 1-based column X and line Y after the configured wait. Lines beyond the
        /// screen and empty text return OK without a DLL call, and device errors are counted and
        /// logged but still give OK. Text must not be null, because its Length is read.
        /// </summary>
        private ReturnCodes WriteTextXY(int X, int Y, int colormix, string Text, bool ConvertCharset)
        {
            if (Y > m_ScreenDim.Lines)
                return ReturnCodes.OK;

            X += cScreenXOffset;
            Y += cScreenYOffset;

            // Checked before Delay, so empty text costs no wait.
            if (Text.Length == 0)
                return ReturnCodes.OK;

            if (m_RCA4Delay > 0)
                Delay(m_RCA4Delay);

            if (m_VTGLogging) VTG2Logging($"ThreadId: {Thread.CurrentThread.ManagedThreadId} before WriteTextXY #" + Text + "#, " + X.ToString() + ", " + Y.ToString());
            // Line goes first, then column, as the DLL expects.
            ErrorValues ReturnValue = VTG2Api.WriteTextXY(Y, X, Text);
            if (m_VTGLogging) VTG2Logging("after WriteTextXY #" + Text + "#, ");

            if (ReturnValue != ErrorValues.ve_None)
            {
                // count errors					 
                ++m_Timeouts;
                VTG2Logging("WriteTextXY Error " + ((int)ReturnValue).ToString() + ", " + ReturnValue.ToString());
            }
            return ReturnCodes.OK;  // ignore errors
        }

        private ReturnCodes DeleteTextXY(int X, int Y, int Length)
        {
            string Text;

            // Length 0 gives an empty string that WriteTextXY skips. A negative Length makes the
            // string constructor throw ArgumentOutOfRangeException.
            Text = new string(' ', Length);
            return WriteTextXY(X, Y, 0, Text, false);
        }

        /// <summary>
        /// PS text colour: the index is saved to settings and translated, then sent with the
        /// current background colour and transparency in one SetEditAttr call.
        /// </summary>
        private ReturnCodes SetTextColor(int colorIndex)
        {
            // Indexes 16 and above become 0. Negative ones pass unchanged and TranslateColor turns
            // them into black, but the raw value is what gets saved.
            if (colorIndex >= 16) colorIndex = 0;
            Settings.SetDeviceSetting(Settings.DevSettings.TextForeColor, colorIndex, m_DeviceInfo.InternalName, 0);
            m_txColor = TranslateColor(colorIndex);

            ErrorValues ret = VTG2Api.SetEditAttr((byte)m_txColor, (byte)m_bkColor, (byte)m_bkTransparency, (byte)0);
            if (m_VTGLogging) VTG2Logging("SetEditAttr");
            if (ret != ErrorValues.ve_None)
            {
                ++m_Timeouts;
            }

            WriteTextXY(10, 10, 0, "12345 ", false);	// HW bug fix transparency(allways use semi transparent character background hw bug fix)

            return ReturnCodes.OK;
        }

        /// <summary>
        /// A negative colorIndex changes nothing and only resends the current attributes, which is
        /// how Init_Instance uses -1. Index 16 turns the background off and 17 makes it semi, both
        /// leaving m_bkColor unchanged. Any other index becomes an opaque background of that
        /// colour.
        /// </summary>
        private ReturnCodes SetTextBackColor(int colorIndex)
        {
            if (colorIndex >= 0)                                                          // m_bkTransparency muss immer aktualisiert werden
            {
                byte ColorNo = TranslateColor(colorIndex);
                if (ColorNo == 16)             // background off
                {
                    // TranslateTransparency(15) yields vtt_Full, code 0, while the opaque case
                    // below uses TranslateTransparency(0), which yields vtt_None, code 15.
                    // Settings and device codes run in opposite directions.
                    m_bkTransparency = TranslateTransparency(15);
                    Settings.SetDeviceSetting(Settings.DevSettings.TextBackTransparency, 15, m_DeviceInfo.InternalName, 0);
                }
                else
                    if (ColorNo == 17)           // semi
                {
                    // Example: a semi value of 8 is sent as vtt_Semi, code 7.
                    m_bkTransparency = TranslateTransparency(m_SemiTransparencyValue);
                    Settings.SetDeviceSetting(Settings.DevSettings.TextBackTransparency, m_SemiTransparencyValue, m_DeviceInfo.InternalName, 0);
                }
                else
                {
                    m_bkTransparency = TranslateTransparency(0);
                    m_bkColor = ColorNo;
                    Settings.SetDeviceSetting(Settings.DevSettings.TextBackColor, colorIndex, m_DeviceInfo.InternalName, 0);
                    Settings.SetDeviceSetting(Settings.DevSettings.TextBackTransparency, 0, m_DeviceInfo.InternalName, 0);
                }
            }

            ErrorValues ret = VTG2Api.SetEditAttr((byte)m_txColor, (byte)m_bkColor, (byte)m_bkTransparency, (byte)0);
            if (m_VTGLogging) VTG2Logging("SetEditAttr");
            if (ret != ErrorValues.ve_None)
            {
                ++m_Timeouts;
            }

            // The positioning write is skipped for the -1 resend.
            if (colorIndex >= 0)
                WriteTextXY(10, 10, 0, "12345 ", false);	//  transparency(allways use semi transparent character background hw bug fix)

            return ReturnCodes.OK;
        }

        /// <summary>
        /// Rausch text colour: unlike SetTextColor, the index is neither clamped nor combined with
        /// m_bkColor as a colour. The background only decides the alpha.
        /// </summary>
        private ReturnCodes SetTextColorRausch(int colorIndex)
        {
            // PCCL has two colors: foreground and background
            //
            // We use color 0 (schwarz) as foreground and color 15 (weiss) for background or vice versa (this
            // is the one and only clean solution because if we the other color of the OSD for foreground the
            // other will always be act inverted, what would also limit the possible foreground colors!! So now
            // we have for FW only two combinations:
            //                  0, 0            15,15       (the same color should not further be used in
            //                                                Device_AttributeColorProvider)
            //                  0, 16           15,16

            Settings.SetDeviceSetting(Settings.DevSettings.TextForeColor, colorIndex, m_DeviceInfo.InternalName, 0);
            m_txColor = TranslateColor(colorIndex);

            TransparencyValues Alpha;
            TextStyleValues TextStyle;

            // Black or white background gives vtt_Full, 17 gives vtt_Semi, and 16 or any other
            // code gives vtt_None.
            switch (m_bkColor)
            {
                case (byte)ColorValues.vtc_Black:
                case (byte)ColorValues.vtc_White:
                    Alpha = TransparencyValues.vtt_Full;
                    TextStyle = TextStyleValues.vts_Normal;
                    break;

                case 16:    // background off
                default:
                    Alpha = TransparencyValues.vtt_None;
                    TextStyle = TextStyleValues.vts_Normal;
                    break;

                case 17:    // semi
                    Alpha = TransparencyValues.vtt_Semi;
                    TextStyle = TextStyleValues.vts_Normal;
                    break;
            }

            // Background is always sent as 0. The DLL result is not checked, so this path adds
            // nothing to m_Timeouts.
            VTG2Api.SetEditAttr((byte)m_txColor, 0, (byte)Alpha, (byte)TextStyle);
            if (m_VTGLogging) VTG2Logging("SetEditAttr AFo: " + ((ColorValues)m_txColor).ToString() + ", AAl: " +
                                   Alpha.ToString() + ", ASt: " + TextStyle.ToString());

            WriteTextXY(10, 10, 0, "12345 ", false);	//  transparency(allways use semi transparent character background hw bug fix)

            return ReturnCodes.OK;
        }

        /// <summary>
        /// A negative colorIndex keeps m_bkColor and only recomputes and resends the attributes.
        /// </summary>
        private ReturnCodes SetTextBackColorRausch(int colorIndex)
        {
            // PCCL has two colors: foreground and background
            //
            // We use color 0 (schwarz) as foreground and color 15 (weiss) for background or vice versa (this
            // is the one and only clean solution because if we the other color of the OSD for foreground the
            // other will always be act inverted, what would also limit the possible foreground colors!! So now
            // we have for FW only two combinations:
            //                  0, 0            15,15       (the same color should not further be used in
            //                                                Device_AttributeColorProvider)
            //                  0, 16           15, 16

            if (colorIndex >= 0)
            {
                Settings.SetDeviceSetting(Settings.DevSettings.TextBackColor, colorIndex, m_DeviceInfo.InternalName, 0);
                m_bkColor = TranslateColor(colorIndex);
            }

            TransparencyValues Alpha;
            TextStyleValues TextStyle;

            switch (m_bkColor)
            {
                case (byte)ColorValues.vtc_Black:
                    // A black background with black text flips the text to white, and white on
                    // white flips it to black. The new m_txColor is not saved to settings.
                    if (m_txColor == (byte)ColorValues.vtc_Black)	// change text color if necessary (only if Black->Black);
                    {
                        m_txColor = (byte)ColorValues.vtc_White;
                    }
                    Alpha = TransparencyValues.vtt_Full;
                    TextStyle = TextStyleValues.vts_Normal;
                    break;

                case (byte)ColorValues.vtc_White:							// change text color if necessary (only if White->White);
                    if (m_txColor == (byte)ColorValues.vtc_White)
                    {
                        m_txColor = (byte)ColorValues.vtc_Black;
                    }
                    Alpha = TransparencyValues.vtt_Full;
                    TextStyle = TextStyleValues.vts_Normal;
                    break;

                case 16:    // background off
                default:
                    Alpha = TransparencyValues.vtt_None;
                    TextStyle = TextStyleValues.vts_Normal;
                    break;

                case 17:    // semi
                    Alpha = TransparencyValues.vtt_Semi;
                    TextStyle = TextStyleValues.vts_Normal;
                    break;
            }

            VTG2Api.SetEditAttr((byte)m_txColor, 0, (byte)Alpha, (byte)TextStyle);
            if (m_VTGLogging) VTG2Logging("SetEditAttr AFo: " + ((ColorValues)m_txColor).ToString() + ", AAl: " +
                                   Alpha.ToString() + ", ASt: " + TextStyle.ToString());

            WriteTextXY(10, 10, 0, "12345 ", false);	// HW bug fix transparency(allways use semi transparent character background hw bug fix)

            return ReturnCodes.OK;
        }

        /// <summary>
        /// Compares the device code with ConsoleColor values. Black is 0 and White is 15 in both
        /// schemes, so the comparison and the calls below line up.
        /// </summary>
        private ReturnCodes ToggleTextAllBWRausch()
        {
            if (m_txColor == (byte)ConsoleColor.Black)
            {
                SetTextColorRausch((int)ConsoleColor.White);
            }
            else
            {
                SetTextColorRausch((int)ConsoleColor.Black);
            }
            return ReturnCodes.OK;
        }

        /// <summary>
        /// When the background is off (16), it comes back opaque in the colour opposite the text,
        /// so black text gets a white background. Otherwise the background is switched off.
        /// </summary>
        private ReturnCodes ToggleTextAllBgOnOffRausch()
        {
            if (m_bkColor == 16)
            {
                if (m_txColor == (byte)ConsoleColor.Black)
                {
                    SetTextBackColorRausch((int)ConsoleColor.White);
                }
                else
                {
                    SetTextBackColorRausch((int)ConsoleColor.Black);
                }
            }
            else
            {
                SetTextBackColorRausch(16);
            }
            return ReturnCodes.OK;
        }

        /// <summary>
        /// Only the screen overlay really toggles. Any other object is asked to go off, and
        /// ObjectOnOff answers with ParameterError or NotSupportedError.
        /// </summary>
        private ReturnCodes ObjectToggle(OSDObjects obj)
        {
            bool ObjectState;
            if (obj == OSDObjects.Screen)
                ObjectState = !m_StateScreen;      // toggle
            else
                ObjectState = false;       // other objects go off
            return ObjectOnOff(obj, ObjectState);
        }

        private ReturnCodes ObjectOnOff(OSDObjects obj, bool bState)
        {

            // Objects whose table entry can't be switched return ParameterError before any DLL
            // call.
            if (!(CheckObject_Instance(obj).CanOnOff))
            {
                if (m_VTGLogging) VTG2Logging("Feature on/off not supported: " + obj.ToString());
                return ReturnCodes.ParameterError;
            }
            ErrorValues ret;
            if (obj == OSDObjects.Screen)   // ObjectID
            {
                // The screen maps to the sf_OVERLAY switch. m_StateScreen is updated even when the
                // call fails, so the next toggle inverts the requested state.
                ret = VTG2Api.Switch(SwitchFunctions.sf_OVERLAY, bState);
                if (m_VTGLogging) VTG2Logging("Switch sf_OVERLAY " + bState.ToString());

                m_StateScreen = bState;
            }
            else
            {
                return ReturnCodes.NotSupportedError;
            }

            if (ret != ErrorValues.ve_None)
            {
                ++m_Timeouts;
                VTG2Logging("Switch field Error " + ((int)ret).ToString() + ", " + ret.ToString());
            }
            return ReturnCodes.OK;
        }

        /// <summary>
        /// Satellite writes need m_HasSatDistance. The value is converted from the app unit in
        /// place before sending, and failures are counted while OK is still returned.
        /// </summary>
        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            ErrorValues Error = ErrorValues.ve_None;

            if (isSatDistance && !m_HasSatDistance)
                return ReturnCodes.NotImplemented;

            AdjustDistanceFromAppUnit(ref newDistance);
            if (!isSatDistance)
            {
                Error = VTG2Api.SetDistance(newDistance);
                if (m_VTGLogging) VTG2Logging("SetDistance " + newDistance.ToString());
            }
            else
            {
                Error = VTG2Api.SetSatDistance(newDistance);
                if (m_VTGLogging) VTG2Logging("SetSatDistance " + newDistance.ToString());
            }

            if (Error != ErrorValues.ve_None)
            {
                ++m_Timeouts;
            }
            return ReturnCodes.OK;
        }

        private ReturnCodes SetTotalDistance(double newDistance)
        {

            AdjustDistanceFromAppUnit(ref newDistance);
            ErrorValues Error = VTG2Api.SetTotalDistance(newDistance);
            if (m_VTGLogging) VTG2Logging("SetTotalDistance");

            if (Error != ErrorValues.ve_None)
            {
                ++m_Timeouts;
            }
            return ReturnCodes.OK;
        }

        private ReturnCodes SatOpOnOff(bool isOn)
        {
            return ReturnCodes.OK;  // to prevent fw3.5(failure syymbol) - always connected
        }

        /// <summary>
        /// Without RauschEquipment it logs, whatever the logging flags, and returns NotImplemented.
        /// Otherwise the mode is sent and m_RauschDeltaMode is saved whatever the DLL returns. That
        /// flag then swaps the main and satellite distances.
        /// </summary>
        private ReturnCodes SetRauschDelta(bool DeltaMode)
        {
            if (!m_RauschEquipment)
            {
                VTG2Logging("m_RauschEquipment == false");
                return ReturnCodes.NotImplemented;
            }

            if (DeltaMode)
            {
                // Call function
                VTG2Api.SetRauschDelta(DeltaMode);
                m_RauschDeltaMode = true;  // save state
                if (m_VTGLogging) VTG2Logging("SetRauschDelta(true) -> Delta equipment");
            }
            else
            {
                // Call function
                VTG2Api.SetRauschDelta(DeltaMode);
                m_RauschDeltaMode = false;  // save state
                if (m_VTGLogging) VTG2Logging("SetRauschDelta(false) -> NOT Delta equipment");
            }

            return ReturnCodes.OK;
        }

        /// <summary>
        /// Called from BackgroundTask_Instance while m_locker is held.
        /// </summary>
        private ReturnCodes SetVideoCounter(double seconds)
        {
            // call function
            ErrorValues ret;
            TVideoTime AVideoTime = new TVideoTime();
            // Only the hour, minute and second components are sent. 3725 s becomes 1:02:05, and
            // 90000 s, one day and one hour, becomes 1:00:00 because TimeSpan.Hours excludes whole
            // days. Fractions of a second are dropped.
            TimeSpan Time = TimeSpan.FromSeconds(seconds);

            AVideoTime.Hour = Time.Hours;
            AVideoTime.Min = Time.Minutes;
            AVideoTime.Sec = Time.Seconds;

            if (m_VTGLoggingBK) VTG2Logging($"ThreadId: {Thread.CurrentThread.ManagedThreadId} before SetVideoTime");
            ret = VTG2Api.SetVideoTime(ref AVideoTime);
            // Failures are logged even when background logging is off.
            if (m_VTGLoggingBK || ret != ErrorValues.ve_None)
            {
                VTG2Logging("SetVideoTime " + ((ret == ErrorValues.ve_None) ? "OK" : "Error"));
            }
            if (ret != ErrorValues.ve_None)
            {
                ++m_Timeouts;
            }
            return ReturnCodes.OK;
        }

        private ReturnCodes SetDateAndTime()
        {
            // Sends the PC's local time as an OLE Automation date, a double whose whole part
            // counts days and whose fraction is the time of day, so noon adds .5.
            ErrorValues Error = VTG2Api.SetRTC(DateTime.Now.ToOADate());
            if (m_VTGLogging) VTG2Logging("SetRTC");
            if (Error != ErrorValues.ve_None)
            {
                // count errors
                ++m_Timeouts;
            }
            return ReturnCodes.OK;
        }

        // HW Tests
        private ReturnCodes test1()
        {
            return ReturnCodes.OK;
        }

        private ReturnCodes test2()
        {
            return ReturnCodes.OK;
        }


        // FW Test Returncode values
        private int TestTextColor(int i1)
        {
            // PS 1 is 0x0f and 0x0f is interpreted as available color
            if (i1 < 0 || i1 > 15 || i1 == 3)
                return 0;
            else
                return 1;
        }

        /// <summary>
        /// Accepts 0 to 17, which is the colours plus 16 (off) and 17 (semi), except 3.
        /// ConsoleColor 3 is DarkCyan, which TranslateColor has no case for and would turn into
        /// black. TestTextColor rejects 3 the same way and stops at 15.
        /// </summary>
        private int TestTextBackColor(int i1)
        {
            if (i1 < 0 || i1 > 17 || i1 == 3)
                return 0;
            else
                return 1;
        }

        private int TestTextColorRausch(int i1)
        {
            // black and white are supported
            if (i1 == (byte)ColorValues.vtc_White || i1 == (byte)ColorValues.vtc_Black)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Black, white, 16 and 17 pass, the same cases SetTextBackColorRausch treats separately.
        /// </summary>
        private int TestTextBackColorRausch(int i1)
        {
            if (i1 == (byte)ColorValues.vtc_Black ||
                i1 == (byte)ColorValues.vtc_White ||
                i1 == 16 ||
                i1 == 17
                )
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Maps a ConsoleColor index to a device code; ConsoleColor 7 (Gray) becomes vtc_LightGrey
        /// 3, and 9 (Blue) becomes vtc_Blue 5. 16 and 17 pass through as the off and semi markers.
        /// Every other value, including 3 (DarkCyan) and negatives, becomes black.
        /// </summary>
        private byte TranslateColor(int ColorIndex)
        {
            switch ((System.ConsoleColor)ColorIndex)
            {
                case System.ConsoleColor.Black:
                    return (byte)ColorValues.vtc_Black;

                case System.ConsoleColor.DarkBlue:
                    return (byte)ColorValues.vtc_DarkBlue;

                case System.ConsoleColor.Blue:
                    return (byte)ColorValues.vtc_Blue;

                case System.ConsoleColor.DarkGreen:
                    return (byte)ColorValues.vtc_DarkGreen;

                case System.ConsoleColor.Green:
                    return (byte)ColorValues.vtc_Green;

                case System.ConsoleColor.Cyan:
                    return (byte)ColorValues.vtc_Cyan;

                case System.ConsoleColor.DarkRed:
                    return (byte)ColorValues.vtc_DarkRed;

                case System.ConsoleColor.Red:
                    return (byte)ColorValues.vtc_Red;

                case System.ConsoleColor.DarkMagenta:
                    return (byte)ColorValues.vtc_DarkMagenta;

                case System.ConsoleColor.Magenta:
                    return (byte)ColorValues.vtc_Magenta;

                // DarkYellow, index 6, is sent as vtc_Orange, 13.
                case System.ConsoleColor.DarkYellow:
                    return (byte)ColorValues.vtc_Orange;

                case System.ConsoleColor.Yellow:
                    return (byte)ColorValues.vtc_Yellow;

                case System.ConsoleColor.Gray:
                    return (byte)ColorValues.vtc_LightGrey;

                case System.ConsoleColor.DarkGray:
                    return (byte)ColorValues.vtc_DarkGrey;

                case System.ConsoleColor.White:
                    return (byte)ColorValues.vtc_White;

                default:
                    if (ColorIndex == 16)       // background off
                    {
                        return 16;
                    }
                    else
                        if (ColorIndex == 17)   // semi
                    {
                        return 17;
                    }
                    else
                    {
                        return (byte)ColorValues.vtc_Black;
                    }
            }
        }

        /// <summary>
        /// Reverses the scale: setting v from 0 to 15 becomes code 15 - v, so 0 gives vtt_None
        /// (15), 5 gives vtt_Default (10), 8 gives vtt_Semi (7) and 15 gives vtt_Full (0).
        /// Out-of-range input gives vtt_None.
        /// </summary>
        private byte TranslateTransparency(int Transparency)
        {
            switch (Transparency)
            {
                case 0:
                    return (byte)TransparencyValues.vtt_None;
                case 1:
                    return (byte)TransparencyValues.vtt_14;
                case 2:
                    return (byte)TransparencyValues.vtt_13;
                case 3:
                    return (byte)TransparencyValues.vtt_12;
                case 4:
                    return (byte)TransparencyValues.vtt_11;
                case 5:
                    return (byte)TransparencyValues.vtt_Default;
                case 6:
                    return (byte)TransparencyValues.vtt_9;
                case 7:
                    return (byte)TransparencyValues.vtt_8;
                case 8:
                    return (byte)TransparencyValues.vtt_Semi;
                case 9:
                    return (byte)TransparencyValues.vtt_6;
                case 10:
                    return (byte)TransparencyValues.vtt_5;
                case 11:
                    return (byte)TransparencyValues.vtt_4;
                case 12:
                    return (byte)TransparencyValues.vtt_3;
                case 13:
                    return (byte)TransparencyValues.vtt_2;
                case 14:
                    return (byte)TransparencyValues.vtt_1;
                case 15:
                    return (byte)TransparencyValues.vtt_Full;
                default:
                    return (byte)TransparencyValues.vtt_None;
            }
        }

        /// <summary>
        /// Called repeatedly with a running tick count. On due ticks it reads all values, then head
        /// rotation, panning and temperature, each DLL call under m_locker and each result stored
        /// under m_lockerVal. On every call that gets that far, it pushes a changed video counter
        /// to the device.
        /// </summary>
        internal override void BackgroundTask_Instance(int TickCount)
        {
            ErrorValues Error;
            double value = 0;

            // Returns at once until Init_Instance succeeds, and again once Shutdown_Instance
            // begins.
            if (m_DisableBackgroundTask)
                return;

            // A call that arrives while another is still running is dropped, not queued.
            if (ml_BackgroundTask_AlreadyIn)
            {
                if (m_VTGLoggingBK) VTG2Logging("!!!!! already in BackgroundTask !!!!!");
                return;
            }
            ml_BackgroundTask_AlreadyIn = true;

            try
            {
                // The difference wraps instead of throwing, so comparing it with 0 keeps the
                // schedule right across a TickCount wrap. With a 210 period, a query at tick 1000
                // sets 1210; tick 1100 gives -110 and skips, and tick 1211 gives 1 and queries.
                // Because the timer starts at 0, the first positive tick queries at once.
                if (unchecked(TickCount - m_GetDistMainTimer) > 0)
                {
                    // The next due tick counts from this call, so a slow query pushes later ones
                    // back rather than bunching them.
                    m_GetDistMainTimer = TickCount + m_AllValuesQueryTime;

                    TValues ValuesAt = new TValues();

                    if (m_VTGLogLocks) VTG2Logging("BackgroundTask_Instance: before lock GetValues");
                    // Only the DLL call holds m_locker. Results are copied into the cache under
                    // m_lockerVal afterwards, so readers never wait on the device.
                    lock (m_locker)
                    {
                        if (m_VTGLoggingBK || m_LogGetValues) VTG2Logging("before GetValues");
                        Error = VTG2Api.GetValues(ref ValuesAt);
                        if (m_VTGLoggingBK || m_LogGetValues || Error != ErrorValues.ve_None) VTG2Logging("after GetValues " + ((Error == ErrorValues.ve_None) ? "OK" : "Error " + ((int)Error).ToString() + ", " + Error.ToString()));
                    }
                    if (Error != ErrorValues.ve_None)
                    {
                        ++m_Timeouts;
                    }
                    if (Error == ErrorValues.ve_None)
                    {
                        lock (m_lockerVal)
                        {
                            m_ConnectionFlag = true;

                            // Update values
                            m_valDistanceMain = ValuesAt.Distance;
                            if (m_LogGetValues) VTG2Logging("Distance: " + ValuesAt.Distance.ToString());
                            AdjustDistanceToAppUnit(ref m_valDistanceMain);

                            m_valInclination_dev = ValuesAt.Inclination;
                            // The reading is treated as degrees. Its tangent times 100 is stored,
                            // so 5 degrees gives about 8.75 and 45 degrees gives 100.
                            m_valInclination = (double)Math.Tan(ValuesAt.Inclination * Math.PI / 180.0) * 100.0;

                            m_valDistanceSat = ValuesAt.SatDistance;
                            AdjustDistanceToAppUnit(ref m_valDistanceSat);

                            m_valDistanceTotal = ValuesAt.TotalDistance;
                            AdjustDistanceToAppUnit(ref m_valDistanceTotal);

                            m_valVideoCounter = ValuesAt.VideoTime;
                        }
                    }
                    else
                    {
                        // keine Messung oder Gerät Aus
                        m_ConnectionFlag = false;
                        // A failed read marks the connection invalid, so GetValue_Instance flags
                        // every value invalid. It also ends this call before the head, temperature
                        // and video counter steps; the finally block still clears the re-entry
                        // flag.
                        ++m_ErrCnt;
                        return;
                    }


                    // Short mode ends the call after the values read, which also skips the video
                    // counter write on due ticks.
                    if (m_ShortBackgroundTask) return;

                    // otherweise we get in messsbild:Neigungsgeber Fehler, we dont need head rotation at all so switch it of
                    if (!m_DisableHeadRotation)
                    {
                        // Rotation and panning share the local value. Each result is cached
                        // whether or not the DLL reported success, and failures count only in
                        // m_Timeouts.
                        if (m_VTGLogLocks) VTG2Logging("BackgroundTask_Instance: before lock GetHeadRotation");
                        lock (m_locker)
                        {
                            if (m_VTGLoggingBK) VTG2Logging("before GetHeadRotation");
                            Error = VTG2Api.GetHeadRotation(ref value);
                            if (m_VTGLoggingBK || Error != ErrorValues.ve_None) VTG2Logging("GetHeadRotation " + ((Error == ErrorValues.ve_None) ? "OK" : "Error"));
                        }
                        lock (m_lockerVal)
                        {
                            m_valRotationPosition = value;
                        }
                        if (Error != ErrorValues.ve_None)
                        {
                            ++m_Timeouts;
                        }
                    }

                    // Read only if the init probe found panning and head reads are not disabled.
                    if (m_HasPan && !m_DisableHeadRotation)
                    {
                        if (m_VTGLogLocks) VTG2Logging("BackgroundTask_Instance: before lock GetHeadPanning");
                        lock (m_locker)
                        {
                            if (m_VTGLoggingBK) VTG2Logging("before GetHeadPanning");
                            Error = VTG2Api.GetHeadPanning(ref value);
                            if (m_VTGLoggingBK || Error != ErrorValues.ve_None) VTG2Logging("GetHeadPanning " + ((Error == ErrorValues.ve_None) ? "OK" : "Error"));
                        }
                        lock (m_lockerVal)
                        {
                            m_valPanPosition = value;
                        }
                        if (Error != ErrorValues.ve_None)
                        {
                            ++m_Timeouts;
                        }
                    }

                    // Read only when TempLoggingAvail reported support at init.
                    if (m_HasTemperature)
                    {
                        if (m_VTGLogLocks) VTG2Logging("BackgroundTask_Instance: before lock GetTemperature");
                        lock (m_locker)
                        {
                            if (m_VTGLoggingBK) VTG2Logging("before GetTemperature");
                            Error = VTG2Api.GetTemperature(ref value);
                            if (m_VTGLoggingBK || Error != ErrorValues.ve_None) VTG2Logging("GetTemperature " + ((Error == ErrorValues.ve_None) ? "OK" : "Error"));
                        }
                        lock (m_lockerVal)
                        {
                            m_valTemperature = value;
                        }
                        if (Error != ErrorValues.ve_None)
                        {
                            ++m_Timeouts;
                        }
                    }
                }

                // Runs on every call, not only on due ticks, as long as the last values read
                // succeeded and background writes are allowed.
                if (m_ConnectionFlag && !m_DisableBackgroundWrite)
                {
                    double VCRCounter;
                    bool ValueValid;

                    VCRCounter = m_ValvaRiaCOMM.GetValue(global::ValvaRia.VideoInterfaces.Values.VideoCounter, out ValueValid);

                    // Only a change is written. The start value of m_LastVCRCounter makes the
                    // first pass write.
                    if (m_LastVCRCounter != VCRCounter)
                    {
                        if (m_VTGLogLocks) VTG2Logging("BackgroundTask_Instance: before lock SetVideoCounter");
                        lock (m_locker)
                        {
                            // m_LastVCRCounter is updated even when SetVideoTime fails, so the
                            // same counter is not sent again until it changes.
                            SetVideoCounter(VCRCounter);
                            m_LastVCRCounter = VCRCounter;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.UserDefined, CLASS_NAME, "BackgrundTask", "", ex);
            }
            finally
            {
                // Cleared on every exit path, including the early returns inside the try.
                ml_BackgroundTask_AlreadyIn = false;
            }
        }

        /// <summary>
        /// Time of the previous VTG2Logging entry, taken when the instance is created, so the first
        /// entry shows the milliseconds since construction.
        /// </summary>
        int ml_LastTime = ValvaRiaCOMM.msTimer;
        /// <summary>
        /// Serialises DLL use. Open, Close, host commands, value writes and each background DLL
        /// call take it.
        /// </summary>
        readonly object m_locker = new object();
        /// <summary>
        /// Guards the cached readings shared by BackgroundTask_Instance and GetValue_Instance. Only
        /// assignments happen inside it, never a DLL call.
        /// </summary>
        readonly object m_lockerVal = new object();
    }
    #endregion //Device_Rausch
}
