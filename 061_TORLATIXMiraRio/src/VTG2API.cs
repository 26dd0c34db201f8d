/*
 * Declares the interop layer for the device class: enums and structs that mirror the native
 * library's codes and records, two P/Invoke classes binding the same exports in the PS and Rausch
 * libraries, and the VTG2Api facade. The facade forwards each call to one binding set according to
 * its static IsPS flag. The device code calls only VTG2Api, so IsPS at call time decides the
 * library; P/Invoke resolves an export on its first call, so only the selected library has to
 * load. Results come back as ErrorValues: 0 means success and negative values mean failure.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio
{
    internal partial class Device_PSVTG2 : DeviceBase
    {
        /// <summary>
        /// Device colour values sent in the foreground and background bytes of SetEditAttr and
        /// SetStatusAttr, after a cast to byte. TranslateColor maps ConsoleColor indices onto
        /// these; vtc_Grey has no ConsoleColor source.
        /// </summary>
        enum ColorValues
        {
          vtc_Black     =  0, vtc_DarkGrey =  1, vtc_Grey       =  2, vtc_LightGrey =  3,
          vtc_DarkBlue  =  4, vtc_Blue     =  5, vtc_Cyan       =  6, vtc_DarkRed   =  7,
          vtc_Red       =  8, vtc_DarkMagenta=9, vtc_Magenta    = 10, vtc_DarkGreen =  11,
          vtc_Green     = 12, vtc_Orange   = 13, vtc_Yellow     = 14, vtc_White     =  15
        }
        /// <summary>
        /// Style byte for the attribute calls. The Rausch path uses vts_Underline for outlined
        /// text.
        /// </summary>
        enum TextStyleValues : byte
        {
          vts_Normal    =  0, vts_Blinking = 1, vts_Underline  =  2, vts_Invers    =  3
        }

        /// <summary>
        /// Device alpha scale, with vtt_Full at 0 and vtt_None at 15. Settings use the reverse
        /// order, converted by TranslateTransparency as 15 minus the setting.
        /// </summary>
        enum TransparencyValues : byte
        {
          vtt_Full    =  0, vtt_1     =  1, vtt_2       =  2, vtt_3        =  3,
          vtt_4       =  4, vtt_5     =  5, vtt_6       =  6, vtt_Semi     =  7,
          vtt_8       =  8, vtt_9     =  9, vtt_Default = 10, vtt_11       = 11,
          vtt_12      = 12, vtt_13    = 13, vtt_14      = 14, vtt_None     = 15
        }

        /// <summary>
        /// Port numbers for Open: 0 selects USB and 1-30 a COM port. Init_Instance passes either 0
        /// or the configured port as a byte.
        /// </summary>
        enum Ports: byte
        {
          vp_USB  =  0, vp_COM1 =  1, vp_COM2 =  2, vp_COM3 =  3, vp_COM4 =  4,
          vp_COM5 =  5, vp_COM6 =  6, vp_COM7 =  7, vp_COM8 =  8, vp_COM9 =  9,
          vp_COM10= 10, vp_COM11= 11, vp_COM12= 12, vp_COM13= 13, vp_COM14= 14,
          vp_COM15= 15, vp_COM16= 16, vp_COM17= 17, vp_COM18= 18, vp_COM19= 19,
          vp_COM20= 20, vp_COM21= 21, vp_COM22= 22, vp_COM23= 23, vp_COM24= 24,
          vp_COM25= 25, vp_COM26= 26, vp_COM27= 27, vp_COM28= 28, vp_COM29= 29,
          vp_COM30= 30, vp_COM  = 41
        }


        /// <summary>
        /// Item codes for Switch and NextIndex. 15 to 17 are not used, so FIELD10 onwards start at
        /// 18. ObjectOnOff and ObjectIndexToggle map each OSD object to one of these.
        /// </summary>
        enum SwitchFunctions : byte
        {
          sf_TITLELINE  =  0, sf_STATUSLINE1=  1, sf_STATUSLINE2 =  2, 
          sf_FIELD1     =  3, sf_FIELD2    =  4, sf_FIELD3     =  5,
          sf_FIELD4     =  6, sf_FIELD5    =  7, sf_FIELD6     =  8,
          sf_FIELD7     =  9, sf_FIELD8    = 10, sf_FIELD9     = 11,
          sf_OVERLAY    = 12, sf_EDITOR    = 13, sf_CURSOR     = 14, 
          sf_FIELD10    = 18, sf_FIELD11   = 19, sf_FIELD12    = 20,
          sf_FIELD13    = 21, sf_FIELD14   = 22, sf_FIELD15    = 23
        }
        enum CursorMovement:int
        {
          cmUp=0, cmDown, cmLeft, cmRight, cmHome, cmEnd, cmSol, cmEol, cmNewLn
        }
        /// <summary>
        /// Native result codes: 0 is success, -1 to -12 are frame and command errors, the -100s are
        /// USB errors, -200 is an invalid COM port, and the -300s are parameter errors. The device
        /// class counts any nonzero result in m_Timeouts.
        /// </summary>
        enum ErrorValues
        {
          ve_None            = 0, 
          ve_FrameNotAck     = -1, ve_NoOpenFrame  = -2, ve_NoCloseFrame    = -3,
          ve_Timeout         = -4, ve_InvalidDevice= -5, ve_CommandProcessing= -6,
          ve_FieldExist      = -7, ve_LoopBack     = -8, ve_CommandNotAvail = -9,
          ve_InvalidCloseFrame=-10, ve_InvalidOpenFrame=-11, ve_InvalidChar  = -12,
          ve_USBDeviceNotFound=-100, ve_USBReadEEPROM=-101, ve_USBManufacturerID=-102,  ve_USBWrite=-103,
          ve_USBRead=-104, ve_USBReset=-105, ve_COMInvalidPort=-200, ve_InvalidStrLen=-300,
          ve_InvalidDCRState=-301, ve_InvalidEmulState=-302, ve_InvalidLinePos=-303,
          ve_InvalidColumnPos=-304, ve_EditAttrIndex=-305, ve_StatusAttrIndex=-306,
          ve_InvalidFieldNo=-307, ve_InvalidFieldIndex=-308
        }
        /// <summary>
        /// Sequential layout with 4-byte packing, matching the native record. GetScreenDim fills
        /// lines and columns, 8 bytes in total.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack=4)]
        private struct TScreenDim
        {
          public System.Int32 Lines;
          public System.Int32 Columns;
        }
        /// <summary>
        /// With Pack=4 the doubles follow the 4-byte timestamp without padding, so Distance sits at
        /// offset 4 and the struct is 44 bytes. A different packing would shift every field the
        /// library writes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack=4)]
        private struct TValues
        {
          public System.Int32 TimeStamp;
          public double Distance;
          public double TotalDistance;
          public double SatDistance;
          public double Inclination;
          public double VideoTime;
        }

        /// <summary>
        /// Three 4-byte integers (12 bytes), filled by SetVideoCounter from a TimeSpan and passed
        /// by reference.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack=4)]
        private struct TVideoTime
        {
          public System.Int32 Hour;
          public System.Int32 Min;
          public System.Int32 Sec;
        }

        /// <summary>
        /// Routes each call to the PS or Rausch bindings by IsPS. Both binding classes share these
        /// signatures, so the device code never names either one directly.
        /// </summary>
        private static class VTG2Api
        {
            /// <summary>
            /// Port 0 opens USB; otherwise the value is the COM number.
            /// </summary>
            public static ErrorValues Open(System.Byte APort)
                { return IsPS ? VTG2Api_PS.Open(APort) : VTG2Api_Rausch.Open(APort); }
            public static ErrorValues Close()
                { return IsPS ? VTG2Api_PS.Close() : VTG2Api_Rausch.Close(); }
            /// <summary>
            /// The native side writes into the caller's StringBuilder; the buffer size passed is
            /// the builder's capacity, which the device class sets to 150.
            /// </summary>
            public static void    GetFileVersion(System.Text.StringBuilder lpReturnedString)
                    { if (IsPS) VTG2Api_PS.GetFileVersion(lpReturnedString); else VTG2Api_Rausch.GetFileVersion(lpReturnedString); }
            public static ErrorValues GetIdentifier(System.Text.StringBuilder lpReturnedString)
                { return IsPS ? VTG2Api_PS.GetIdentifier(lpReturnedString) : VTG2Api_Rausch.GetIdentifier(lpReturnedString); }
            public static ErrorValues GetScreenDim(ref TScreenDim ScreenDim)
                { return IsPS ? VTG2Api_PS.GetScreenDim(ref ScreenDim) : VTG2Api_Rausch.GetScreenDim(ref ScreenDim); }
            /// <summary>
            /// Capability probes. Init_Instance keeps the satellite and temperature results in
            /// flags and only logs the other two.
            /// </summary>
            public static bool SatelliteAvail()
                { return IsPS ? VTG2Api_PS.SatelliteAvail() : VTG2Api_Rausch.SatelliteAvail(); }
            public static bool InclLoggingAvail()
                { return IsPS ? VTG2Api_PS.InclLoggingAvail() : VTG2Api_Rausch.InclLoggingAvail(); }
            public static bool TempLoggingAvail()
                { return IsPS ? VTG2Api_PS.TempLoggingAvail() : VTG2Api_Rausch.TempLoggingAvail(); }
            public static bool DCR1Avail()
                { return IsPS ? VTG2Api_PS.DCR1Avail() : VTG2Api_Rausch.DCR1Avail(); }
            public static ErrorValues ClearScreen()
                { return IsPS ? VTG2Api_PS.ClearScreen() : VTG2Api_Rausch.ClearScreen(); }
            /// <summary>
            /// The line comes before the column, here and in the native export.
            /// </summary>
            public static ErrorValues WriteTextXY(System.Int32 ALine, System.Int32 AColumnm, string AText)
                { return IsPS ? VTG2Api_PS.WriteTextXY(ALine, AColumnm,AText) : VTG2Api_Rausch.WriteTextXY(ALine, AColumnm,AText); }
            public static ErrorValues SetTitle(string AText)
                { return IsPS ? VTG2Api_PS.SetTitle(AText) : VTG2Api_Rausch.SetTitle(AText); }
            /// <summary>
            /// The alpha byte uses the device TransparencyValues scale, not the settings scale.
            /// </summary>
            public static ErrorValues SetEditAttr(byte AForeground, byte ABackground, byte AAlpha, byte AStyle)
                { return IsPS ? VTG2Api_PS.SetEditAttr(AForeground, ABackground, AAlpha, AStyle) : VTG2Api_Rausch.SetEditAttr(AForeground, ABackground, AAlpha, AStyle); }
            /// <summary>
            /// Takes a normal and a critical attribute set; the device class builds the critical
            /// set according to HighlightCriticalObjects.
            /// </summary>
            public static ErrorValues SetStatusAttr(byte AForeground, byte ABackground, byte AAlpha, byte AStyle,
                                                    byte ACriticalForeground, byte ACriticalBackground, byte ACriticalAlpha, byte ACriticalStyle)
                { return IsPS ? VTG2Api_PS.SetStatusAttr(AForeground, ABackground, AAlpha, AStyle, ACriticalForeground, ACriticalBackground, ACriticalAlpha, ACriticalStyle) 
                            : VTG2Api_Rausch.SetStatusAttr(AForeground, ABackground, AAlpha, AStyle, ACriticalForeground, ACriticalBackground, ACriticalAlpha, ACriticalStyle); }
            /// <summary>
            /// Date and time as an OLE Automation double.
            /// </summary>
            public static ErrorValues SetRTC(double ADateTime)
                { return IsPS ? VTG2Api_PS.SetRTC(ADateTime) : VTG2Api_Rausch.SetRTC(ADateTime); }
            public static ErrorValues SetDistance(double ADistance)
                { return IsPS ? VTG2Api_PS.SetDistance(ADistance) : VTG2Api_Rausch.SetDistance(ADistance); }
            public static ErrorValues SetTotalDistance(double ADistance) 
                { return IsPS ? VTG2Api_PS.SetTotalDistance(ADistance) : VTG2Api_Rausch.SetTotalDistance(ADistance); }
            public static ErrorValues SetSatDistance(double ADistance)
                { return IsPS ? VTG2Api_PS.SetSatDistance(ADistance) : VTG2Api_Rausch.SetSatDistance(ADistance); }
            public static ErrorValues SetVideoTime(ref TVideoTime SetVideoTime)
                { return IsPS ? VTG2Api_PS.SetVideoTime(ref SetVideoTime) : VTG2Api_Rausch.SetVideoTime(ref SetVideoTime); }
            public static ErrorValues SwitchSat(bool AOn)
                { return IsPS ? VTG2Api_PS.SwitchSat(AOn) : VTG2Api_Rausch.SwitchSat(AOn); }
            public static ErrorValues SetFotoNo(short AFoto)
                { return IsPS ? VTG2Api_PS.SetFotoNo(AFoto) : VTG2Api_Rausch.SetFotoNo(AFoto); }
            /// <summary>
            /// Forwarded to either library. The device class calls it only when Rausch equipment is
            /// configured.
            /// </summary>
            public static ErrorValues SetRauschDelta(bool AOn)
                { return IsPS ? VTG2Api_PS.SetRauschDelta(AOn) : VTG2Api_Rausch.SetRauschDelta(AOn); }
            public static ErrorValues StartRadialScan()
                { return IsPS ? VTG2Api_PS.StartRadialScan() : VTG2Api_Rausch.StartRadialScan(); }
            public static ErrorValues StopRadialScan()
                { return IsPS ? VTG2Api_PS.StopRadialScan() : VTG2Api_Rausch.StopRadialScan(); }

            public static ErrorValues GetRadialScan(ref byte AMode)
                { return IsPS ? VTG2Api_PS.GetRadialScan(ref AMode) : VTG2Api_Rausch.GetRadialScan(ref AMode); }
            public static ErrorValues ResetWatchdog()
                { return IsPS ? VTG2Api_PS.ResetWatchdog() : VTG2Api_Rausch.ResetWatchdog(); }

            public static ErrorValues Switch(SwitchFunctions AItem, bool AOn)
                { return IsPS ? VTG2Api_PS.Switch(AItem, AOn) : VTG2Api_Rausch.Switch(AItem, AOn); }
            public static ErrorValues NextIndex(SwitchFunctions AItem)
                { return IsPS ? VTG2Api_PS.NextIndex(AItem) : VTG2Api_Rausch.NextIndex(AItem); }

            /// <summary>
            /// Fills TValues with the poll timestamp, three distances in device units, the
            /// inclination in degrees and the video time.
            /// </summary>
            public static ErrorValues GetValues(ref TValues AValues)
                { return IsPS ? VTG2Api_PS.GetValues(ref AValues) : VTG2Api_Rausch.GetValues(ref AValues); }
            public static ErrorValues GetWatchdog(ref byte AValue)
                { return IsPS ? VTG2Api_PS.GetWatchdog(ref AValue) : VTG2Api_Rausch.GetWatchdog(ref AValue); }
            public static ErrorValues GetTemperature(ref double ATemperature)
                { return IsPS ? VTG2Api_PS.GetTemperature(ref ATemperature) : VTG2Api_Rausch.GetTemperature(ref ATemperature); }
            public static ErrorValues GetHeadRotation(ref double ARotation)
                { return IsPS ? VTG2Api_PS.GetHeadRotation(ref ARotation) : VTG2Api_Rausch.GetHeadRotation(ref ARotation); }
            /// <summary>
            /// Init_Instance also calls this as a probe; a throw there marks panning unavailable.
            /// </summary>
            public static ErrorValues GetHeadPanning(ref double APanning)
                { return IsPS ? VTG2Api_PS.GetHeadPanning(ref APanning) : VTG2Api_Rausch.GetHeadPanning(ref APanning); }

            /// <summary>
            /// Static, so one setting applies to every device instance.
            /// Device_PSVTG2.PreInit_Instance writes it from IsPS; the default is the PS library.
            /// </summary>
            public static bool IsPS = true;
        }

        /// <summary>
        /// P/Invoke bindings for VTGMOBILE.DLL. Strings go out as ANSI and StringBuilder buffers
        /// come back as ANSI. bool parameters and results use the default 4-byte Win32 BOOL
        /// marshalling, and ErrorValues results are read as 32-bit integers.
        /// </summary>
        private class VTG2Api_Rausch
        {
          /// <summary>
          /// PreInit_Instance logs the same library name when IsPS is false.
          /// </summary>
          public const string dllName = "VTGMOBILE.DLL";

          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues Open(System.Byte APort);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues Close();
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern bool DCR1Avail();
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern bool InclLoggingAvail();
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern bool TempLoggingAvail();
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern bool SatelliteAvail();
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues GetValues(ref TValues AValues);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues GetWatchdog(ref byte AValue);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues ResetWatchdog();

          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues GetScreenDim(ref TScreenDim ScreenDim);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues GetTemperature(ref double ATemperature);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues GetIdentifier(StringBuilder lpReturnedString);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues WriteTextXY(System.Int32 ALine, System.Int32 AColumnm, string AText);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues Switch(SwitchFunctions AItem, bool AOn);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues NextIndex(SwitchFunctions AItem);

          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues ClearScreen();
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues SetRTC(Double ADateTime);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues SetDistance(Double ADistance);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues SetTotalDistance(Double ADistance);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues SetSatDistance(Double ADistance);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues SetVideoTime(ref TVideoTime AVideoTime);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues SwitchSat(bool AOn);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues SetFotoNo(short AFoto);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues SetTitle(string AText);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues SetEditAttr(byte AForeground, byte ABackground, byte AAlpha, byte AStyle);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues SetStatusAttr(byte AForeground, byte ABackground, byte AAlpha, byte AStyle, byte ACriticalForeground, byte ACriticalBackground, byte ACriticalAlpha, byte ACriticalStyle);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues StartRadialScan();
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues StopRadialScan();
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues GetRadialScan(ref byte AMode);

          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues SetRauschVM(bool AOn);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues SetRauschDelta(bool AOn);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues SetScreenConfig(byte AIndex);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern void        GetFileVersion(StringBuilder lpReturnedString);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues GetHeadRotation(ref Double ARotation);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues GetHeadPanning(ref Double APanning);
        }

        /// <summary>
        /// P/Invoke bindings for VTG2GCOM.DLL. They have the same exports and marshalling as the
        /// Rausch class, plus the indexed attribute setters.
        /// </summary>
        private class VTG2Api_PS
        {
          /// <summary>
          /// PreInit_Instance logs the same library name when IsPS is true.
          /// </summary>
          public const string dllName = "VTG2GCOM.DLL";

          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues Open(System.Byte APort);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues Close();
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern bool DCR1Avail();
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern bool InclLoggingAvail();
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern bool TempLoggingAvail();
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern bool SatelliteAvail();
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues GetValues(ref TValues AValues);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues GetWatchdog(ref byte AValue);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues ResetWatchdog();

          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues GetScreenDim(ref TScreenDim ScreenDim);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues GetTemperature(ref double ATemperature);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues GetIdentifier(StringBuilder lpReturnedString);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues WriteTextXY(System.Int32 ALine, System.Int32 AColumnm, string AText);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues Switch(SwitchFunctions AItem, bool AOn);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues NextIndex(SwitchFunctions AItem);

          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues ClearScreen();
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues SetRTC(Double ADateTime);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues SetDistance(Double ADistance);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues SetTotalDistance(Double ADistance);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues SetSatDistance(Double ADistance);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues SetVideoTime(ref TVideoTime AVideoTime);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues SwitchSat(bool AOn);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues SetFotoNo(short AFoto);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues SetTitle(string AText);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues SetIndexedEditAttr(byte AIndex);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues SetIndexedStatusAttr(byte AIndex);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues SetEditAttr(byte AForeground, byte ABackground, byte AAlpha, byte AStyle);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues SetStatusAttr(byte AForeground, byte ABackground, byte AAlpha, byte AStyle, byte ACriticalForeground, byte ACriticalBackground, byte ACriticalAlpha, byte ACriticalStyle);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues StartRadialScan();
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues StopRadialScan();
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues GetRadialScan(ref byte AMode);

          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues SetRauschVM(bool AOn);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues SetRauschDelta(bool AOn);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues SetScreenConfig(byte AIndex);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern void        GetFileVersion(StringBuilder lpReturnedString);
          [DllImport(dllName, CharSet=CharSet.Ansi)]
          public static extern ErrorValues GetHeadRotation(ref Double ARotation);
          [DllImport(dllName, CharSet = CharSet.Ansi)]
          public static extern ErrorValues GetHeadPanning(ref Double APanning);
        }
    }
}
