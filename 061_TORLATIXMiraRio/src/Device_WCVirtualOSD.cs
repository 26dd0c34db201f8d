/*
 * Connects the application to a separate on-screen-display process through two local mailslots.
 * Init_Instance creates one mailslot for incoming packets and connects to another for outgoing
 * ones, so every sending method needs Init_Instance to have run first. Each packet starts with a
 * two-byte little-endian VOSDCommands code, followed by fixed binary fields or encoded text.
 * BackgroundTask_Instance drains and parses incoming packets into cached fields, polls two
 * counters and sends them back out when they change, and clears m_ConnectionFlag after a silence.
 * The GetValue methods read only those cached fields, while the SetValue, object and text methods
 * build outgoing packets from their arguments.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.Comm;
using TORLATIX.MiraRio.DevUI;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio
{
    internal class Device_WCVirtualOSD : DeviceBase
    {
        private const string CLASS_NAME = "Device_WCVirtualOSD";
        /// <summary>
        /// The "To" name is the remote slot this class writes into through ConnectMailslot; the
        /// "From" name is the slot it creates and reads in the background task.
        /// </summary>
        private const string c_MailSlotDataToOSDName = "ValvaRiaMailSlotDataToOSD";
        private const string c_MailSlotDataFromOSDName = "ValvaRiaMailSlotDataFromOSD";
        private const string c_MailSlotDataToOSDNameI2 = "ValvaRiaMailSlotDataToOSDAlt";
        private const string c_MailSlotDataFromOSDNameI2 = "ValvaRiaMailSlotDataFromOSDAlt";
        /// <summary>
        /// The 3D direction fields hold radians; SetValue_Instance multiplies degrees by this
        /// constant and GetValue_Instance divides by it, so callers only ever see degrees.
        /// </summary>
        private const double DEG2RAD = Math.PI / 180.0;

        /// <summary>
        /// Stays null until Init_Instance and is set back to null by Shutdown_Instance. Every
        /// sender dereferences it directly, so it must not be called outside that window; the
        /// background task survives a null slot only because its catch block logs the exception.
        /// </summary>
        private clsMailslot m_MailsSlot = null;

        /// <summary>
        /// A single receive buffer that every ReadData call reuses, with DataLen holding the length
        /// of the last read. The parser reads fields at fixed offsets from index 0, so any value it
        /// reads beyond DataLen still holds bytes from an earlier packet.
        /// </summary>
        byte[] Data = new byte[1000];
        private uint DataLen;

        /// <summary>
        /// Defaults to a 40 by 25 character grid. PreInit_Instance can replace these with positive
        /// settings, and incoming e_ScreenWidth/e_ScreenHeight packets can replace them with a
        /// single byte (0 to 255). The status line is padded to the width.
        /// </summary>
        private int m_ScreenWidth = 40, m_ScreenHeight = 25;
        /// <summary>
        /// Callers pass 1-based columns and rows, and these offsets turn them into the 0-based
        /// values sent to the display: (1,1) goes out as (0,0).
        /// </summary>
        private const int cScreenXOffset = -1;
        private const int cScreenYOffset = -1;

        private UIDevice_VirtualOSD m_UserInterface = null;

        /// <summary>
        /// 20 is only the initial capacity, not a limit. Time-of-flight points pile up here until
        /// GetValuesList_Instance drains the queue with RetrieveQueuedTofValues.
        /// </summary>
        Queue<TofDataPoint> m_tofDataPoints = new Queue<TofDataPoint>(20);

        /// <summary>
        /// Counts parsed packets, including ones with an unrecognised command code, but not the
        /// ones discarded by the flush loop.
        /// </summary>
        private int m_MessageCount = 0;
        /// <summary>
        /// Tick value of the last parsed packet. The background task compares it with the current
        /// tick to time out m_ConnectionFlag. Init_Instance seeds it so the flag is not cleared
        /// before the first packet can arrive.
        /// </summary>
        private int m_LastMessageTime = 0;

        /// <summary>
        /// The cached main and lateral distances, already divided by the packet scale. Each TS
        /// field holds the raw Int32 found at packet offset 6 and is handed out by
        /// GetValueTimestamp_Instance.
        /// </summary>
        private double m_valDistanceMain = 0.0;
        private int m_valDistanceMainTS = 0;
        private double m_valDistanceSat = 0.0;
        private int m_valDistanceSatTS = 0;
        /// <summary>
        /// Both inclination values hold tenths taken from the packet; the Deg variants in
        /// GetValue_Instance treat them as slope percentages.
        /// </summary>
        private double m_valInclination = 0.0;
        private double m_valInclinationT = 0.0;
        private double m_valTemperature = 0.0;
        private double m_valPressure = 0.0;
        private double m_valPanPos = 0.0;
        private double m_valTiltPos = 0.0;
        private double m_valRotatePos = 0.0;

        /// <summary>
        /// These flags record only the last on/off state that this class sent for each display
        /// object; ObjectToggle inverts them. The screen starts as on and every other object as
        /// off. The VCR and photo flags also gate the counter polling in the background task.
        /// </summary>
        private bool m_bStateStatusLine = false;
        private bool m_bStateScreen = true;
        private bool m_bStateDistMain = false;
        private bool m_bStateDistSat = false;
        private bool m_bStateDate = false;
        private bool m_bStateTime = false;
        private bool m_bStateVCRCounter = false;
        private bool m_bStatePhotoCounter = false;
        private bool m_bStateSpeed = false;
        private bool m_bStateField1 = false;

        /// <summary>
        /// This sentinel cannot match a real counter, so the first poll after an object is switched
        /// on always sends the current value.
        /// </summary>
        private double m_LastVCRCounter = -9999999.0;
        private double m_LastPhotoCounter = -9999999.0;

        private int m_Instance = 0;
        /// <summary>
        /// The persistent text colours. The temporary colours used by WriteTextXY's colormix are
        /// always restored to these after a write.
        /// </summary>
        private ConsoleColor m_ForeColor = ConsoleColor.Gray;
        private ConsoleColor m_BackColor = ConsoleColor.Black;

        /// <summary>
        /// Loaded from device settings in PreInit_Instance and Init_Instance. They decide which
        /// resolution of distance packet is parsed and sent, whether lateral distance and 3D values
        /// are offered, and which two of pan, tilt and rotation are valid.
        /// </summary>
        bool m_DistanceHiRes;
        bool m_HasLatDistance;
        bool m_Has3D;
        int m_PanTiltMode;
        int m_PanTiltOffset;
        int m_RotateOffset;

        /// <summary>
        /// Indexed by ConsoleColor value, so entry 6 (Brown) stands in for DarkYellow. Entry 16
        /// lies past the last ConsoleColor (White = 15) and is reached only through casts such as
        /// DeleteTextXY's colormix 0x10 or the toggle methods.
        /// </summary>
        Color[] m_ColorTable = new Color[]
        {
            Color.Black, Color.DarkBlue, Color.DarkGreen, Color.DarkCyan,
            Color.DarkRed, Color.DarkMagenta, Color.Brown, Color.Gray,
            Color.DarkGray, Color.Blue, Color.Green, Color.Cyan,
            Color.Red, Color.Magenta, Color.Yellow, Color.White,
            Color.Transparent
        };

        /// <summary>
        /// Reference state for GetValue_Instance's 3D transform. Start3DMain/Start3DLateral capture
        /// the start distance, and SetValue_Instance supplies the start point and the directions.
        /// m_3DDeltaDistance is recomputed on every TransformX/Y/Z read.
        /// </summary>
        double m_3DStartDistance;
        double m_3DDeltaDistance;
        double m_3DStartX;
        double m_3DStartY;
        double m_3DStartZ;
        double m_3DDirectionXY;
        double m_3DDirectionZ;
        bool m_3DIsLateral;

        /// <summary>
        /// The wire command codes. Each packet carries one of these as bytes 0 and 1, low byte
        /// first; for example 1008 goes out as 0xF0, 0x03.
        /// </summary>
        enum VOSDCommands
        {
            /// <summary>
            /// Text commands carry the display process's character data; the UTF16 variants are
            /// chosen when m_encoding is Encoding.Unicode.
            /// </summary>
            e_SetText = 0,
            e_SetStatusText = 1,
            e_StatusOnOff = 2,
            e_Cls = 3,
            e_SetTextColor = 4,
            e_SetBackColor = 5,

            // Text transfer after UTF16 encoding
            e_SetTextUTF16 = 6,
            e_SetStatusTextUTF16 = 7,

            /// <summary>
            /// Codes from 100 up are mostly sensor values received from the display process; the
            /// Set variants are sent by SetValue_Instance.
            /// </summary>
            e_Inclination = 100,
            e_Pathlen1 = 101,
            e_SetPathlen1 = 102,
            e_Pathlen2 = 103,
            e_SetPathlen2 = 104,
            e_InclinationQ = 105,
            e_Temperature = 106,
            e_Pressure = 107,
            e_WDandRadScanStat = 108,
            e_FotoNo = 109,
            e_SetFotoNo = 110,
            e_SatOPOnOff = 111,
            e_SVCModeOnOff = 112,
            e_Pan = 113,
            e_Tilt = 114,
            e_SetVCRCounter = 115,
            e_Rotation = 116,
            e_ToFSensorValue = 117,

            //9XX misc
            e_Version = 900,

            // var display
            e_ScreenWidth = 1000,
            e_ScreenHeight = 1001,
            e_AutoPath1OnOff = 1002,
            e_AutoDateOnOff = 1003,
            e_AutoTimeOnOff = 1004,
            e_AutoPath1Pos = 1005,
            e_AutoDatePos = 1006,
            e_AutoTimePos = 1007,
            e_ScreenOnOff = 1008,
            e_AutoPath2OnOff = 1009,
            e_AutoPath2Pos = 1010,
            e_AutoVCROnOff = 1011,
            e_AutoVCRPos = 1012,
            e_AutoFotoNoOnOff = 1013,
            e_AutoFotoNoPos = 1014,
            e_AutoField1OnOff = 1015,
            e_AutoField1Pos = 1016,
            e_AutoField1TgContent = 1017,
            e_AutoSpeedOnOff = 1018,
            e_AutoSpeedPos = 1019,
            e_SpeedP1 = 1020,
            e_AlarmOff = 1021,
            e_ConfirmMessage = 1022,
            e_LaserScanStart = 1023,
            e_LaserScanStop = 1024,
            e_SetDistanceUnit = 1025,
            e_SetPanTiltMode = 1026,

            // Measurements
            e_MeasurementPicture = 1200,
            e_MeasurementDiameter = 1201,
            e_MeasurementDefectSurface = 1202,
            e_MeasurementDefectProjecting = 1203,
            e_MeasurementDeformation = 1204,
            e_MeasurementBranchDefinition = 1205,
            e_MeasurementDisplacedJoint = 1206,
            /// <summary>
            /// High-resolution distance codes scale by 10000 instead of 100. Which of the two
            /// families is parsed or sent depends only on m_DistanceHiRes.
            /// </summary>
            e_Pathlen1Hi = 2000,
            e_SetPathlen1Hi = 2001,
            e_Pathlen2Hi = 2002,
            e_SetPathlen2Hi = 2003,

            // Sync
            e_ExecuteFunction = 3000
        }

        public Device_WCVirtualOSD(int instance)
        {
            m_Instance = instance;
        }

        /// <summary>
        /// Reads the device settings needed before the mailslots exist. It sets the default text
        /// encoding, so text goes out as single-byte code-page data until something changes
        /// m_encoding.
        /// </summary>
        internal override ReturnCodes PreInit_Instance()
        {
            m_encoding = System.Text.Encoding.Default;

            m_DistanceHiRes = Settings.GetDeviceSettingBool(Settings.DevSettings.DistanceHiRes, m_DeviceInfo.InternalName);
            m_HasLatDistance = Settings.GetDeviceSettingBool(Settings.DevSettings.HasLatDistanceDef1, m_DeviceInfo.InternalName);
            m_PanTiltMode = Settings.GetDeviceSettingInt(Settings.DevSettings.PanTiltMode, m_DeviceInfo.InternalName);
            // Values outside 0..2 fall back to mode 0, so later switches on m_PanTiltMode only
            // ever see 0, 1 or 2.
            if (m_PanTiltMode < 0 || m_PanTiltMode > 2)
                m_PanTiltMode = 0;
            m_PanTiltOffset = Settings.GetDeviceSettingInt(Settings.DevSettings.PanTiltOffset, m_DeviceInfo.InternalName);
            m_RotateOffset = Settings.GetDeviceSettingInt(Settings.DevSettings.RotateOffset, m_DeviceInfo.InternalName);

            // A setting of zero or less keeps the 40x25 default.
            int res = (int)Settings.GetDeviceSetting(Settings.DevSettings.ScreenResX, m_DeviceInfo.InternalName);
            if (res > 0) m_ScreenWidth = res;
            res = (int)Settings.GetDeviceSetting(Settings.DevSettings.ScreenResY, m_DeviceInfo.InternalName);
            if (res > 0) m_ScreenHeight = res;

            return ReturnCodes.OK;
        }

        /// <summary>
        /// Sets up both mailslots, waits, sends the initial colours, distance unit and pan/tilt
        /// mode, then clears the screen. Failures of CreateMailslot or ConnectMailslot are only
        /// logged; the method still returns OK.
        /// </summary>
        internal override ReturnCodes Init_Instance()
        {
            // Calling it again first tears down the previous slot and any open crawler UI, so
            // repeated initialisation does not leak the old mailslot.
            if (m_MailsSlot != null)
                Shutdown_Instance();

            m_MailsSlot = new clsMailslot();
            // Creates the local slot that the background task reads; a nonzero result means the
            // receive side is unavailable.
            int result = m_MailsSlot.CreateMailslot(c_MailSlotDataFromOSDName);
            if (result != 0)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.DevKernel, CLASS_NAME, "Init_Instance", "CreateMailslot() returned " + result);

            // Opens the remote slot on "." (the local machine), which every outgoing packet uses.
            // Only this result decides the initial m_ConnectionFlag.
            result = m_MailsSlot.ConnectMailslot(c_MailSlotDataToOSDName, ".");
            m_ConnectionFlag = (result == 0) ? true : false;
            if (result != 0)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.DevKernel, CLASS_NAME, "Init_Instance", "ConnectMailslot() returned " + result);

            // allow VirtualOSD to create its mailslot:
            int startTime = ValvaRiaCOMM.msTimer;
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.DevKernel, CLASS_NAME, "Init_Instance", "before delay -- ");
            // A 500 ms busy wait that keeps pumping window messages through DoEvents, so the UI
            // stays responsive while the display process gets its own mailslot ready.
            while (ValvaRiaCOMM.msTimer - startTime < 500)
            {
                Thread.Sleep(10);
                System.Windows.Forms.Application.DoEvents();
            }
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.DevKernel, CLASS_NAME, "Init_Instance", "after delay -- ");

            m_Has3D = Settings.GetDeviceSettingBool(Settings.DevSettings.Has3D, m_DeviceInfo.InternalName);

            // read initial colors:
            m_ForeColor = (ConsoleColor)Settings.GetDeviceSettingInt(Settings.DevSettings.TextForeColor, m_DeviceInfo.InternalName);
            m_BackColor = (ConsoleColor)Settings.GetDeviceSettingInt(Settings.DevSettings.TextBackColor, m_DeviceInfo.InternalName);
            // Text drawn in the same colour as its background would be invisible, so an equal pair
            // is replaced by white on black. Both settings being unset makes them equal.
            if (m_ForeColor == m_BackColor)
            {
                // these must be differnet from each other; if they are identical (probably not initialized, hence both default zero)
                // we change them to some "legal" default here:
                m_ForeColor = ConsoleColor.White;
                m_BackColor = ConsoleColor.Black;
            }
            // Sent as temporary so the settings are not rewritten and no sample text is drawn
            // during startup.
            SetTextColor(m_ForeColor, true);
            SetTextBackColor(m_BackColor, true);
            // Restarts the silence timer, so the background task does not time out the connection
            // right after startup.
            m_LastMessageTime = ValvaRiaCOMM.msTimer;
            // Sends the distance unit and the pan/tilt mode; this has to follow ConnectMailslot
            // because it writes to the remote slot.
            DEInit();
            ClearScreen();

            return ReturnCodes.OK;
        }

        internal override ReturnCodes PostInit_Instance()
        {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.OK, clsCore.enmClassTypes.DevKernel, CLASS_NAME, "PostInit_Instance", "");

            return ReturnCodes.OK;
        }

        /// <summary>
        /// Marks the link down, closes the crawler UI and closes the mailslot. After this, any
        /// sending method fails until Init_Instance runs again.
        /// </summary>
        internal override void Shutdown_Instance()
        {
            m_ConnectionFlag = false;

            // Close raises FormClosed, whose handler disposes the form and clears m_UserInterface.
            if (m_UserInterface != null)
                m_UserInterface.Close();

            if (m_MailsSlot != null)
            {
                m_MailsSlot.Close();
                m_MailsSlot = null;
            }
        }

        /// <summary>
        /// Called periodically with a tick count. Each call may flush a backlog, parses up to 30
        /// packets, pushes changed VCR/photo counters, and finally clears m_ConnectionFlag if no
        /// packet arrived for more than 1000 ticks.
        /// </summary>
        internal override void BackgroundTask_Instance(int TickCount)
        {
            uint InBytes = 0;
            uint MessageCount = 0;
            uint NextMessageSize = 0;

            try
            {
                // A nonzero result skips both parsing and counter polling for this tick, but the
                // timeout check below still runs.
                int MessageResult = m_MailsSlot.CheckMailslot(out InBytes, out NextMessageSize);
                if (MessageResult == 0)
                {
                    // flush data if there are too many messages
                    if (InBytes > 100)
                    {
                        // Discards the backlog by reading and dropping packets until the count
                        // reaches 20; for example, 150 pending becomes 20 after 130 discarded
                        // reads.
                        while (InBytes > 20)
                        {
                            InBytes--;
                            m_MailsSlot.ReadData(ref Data, out DataLen);
                        }
                    }

                    // parse incoming messages
                    if (InBytes > 0)
                    {
                        // InBytes is not decremented inside this loop, so the loop ends after 30
                        // packets, on a failed read, or on an empty read. If the count was 10 or
                        // less, only one packet is processed per tick.
                        do
                        {
                            // A read error or a zero-length read stops the loop, so a partly
                            // drained slot is picked up again on the next tick.
                            if (m_MailsSlot.ReadData(ref Data, out DataLen) != 0)
                                break;

                            if (DataLen <= 0)
                                break;

                            m_MessageCount++;

                            // The command code is rebuilt little-endian from the first two bytes;
                            // for example, bytes 0x65, 0x00 give 101, e_Pathlen1. Codes without a
                            // case are counted but otherwise ignored.
                            switch ((VOSDCommands)(Data[0] + Data[1]*256))
                            {
                                // Low-resolution packets are ignored when the device is set to
                                // high resolution, so only one distance family updates the cache.
                                case VOSDCommands.e_Pathlen1:
                                    {
                                        if (!m_DistanceHiRes)
                                        {
                                            m_valDistanceMainTS = BitConverter.ToInt32(Data, 6);
                                            // Int32 at offset 2 in hundredths; for example, a raw
                                            // 12345 becomes 123.45 before AdjustDistanceToAppUnit
                                            // is applied.
                                            m_valDistanceMain = ((Double)BitConverter.ToInt32(Data, 2))/100.0;
                                            AdjustDistanceToAppUnit(ref m_valDistanceMain);
                                        }
                                        break;
                                    }
                                case VOSDCommands.e_Pathlen2:
                                    {
                                        if (!m_DistanceHiRes)
                                        {
                                            m_valDistanceSatTS = BitConverter.ToInt32(Data, 6);
                                            m_valDistanceSat = ((Double)BitConverter.ToInt32(Data, 2))/100.0;
                                            AdjustDistanceToAppUnit(ref m_valDistanceSat);
                                        }
                                        break;
                                    }
                                case VOSDCommands.e_Pathlen1Hi:
                                    {
                                        if (m_DistanceHiRes)
                                        {
                                            m_valDistanceMainTS = BitConverter.ToInt32(Data, 6);
                                            // Same layout as the low-resolution packet but in
                                            // ten-thousandths; for example, a raw 1234567 becomes
                                            // 123.4567.
                                            m_valDistanceMain = ((Double)BitConverter.ToInt32(Data, 2)) / 10000.0;
                                            AdjustDistanceToAppUnit(ref m_valDistanceMain);
                                        }
                                        break;
                                    }
                                case VOSDCommands.e_Pathlen2Hi:
                                    {
                                        if (m_DistanceHiRes)
                                        {
                                            m_valDistanceSatTS = BitConverter.ToInt32(Data, 6);
                                            m_valDistanceSat = ((Double)BitConverter.ToInt32(Data, 2)) / 10000.0;
                                            AdjustDistanceToAppUnit(ref m_valDistanceSat);
                                        }
                                        break;
                                    }
                                case VOSDCommands.e_Inclination:
                                    {
                                        // Signed Int16 in tenths; for example, a raw -25 becomes
                                        // -2.5.
                                        m_valInclination = BitConverter.ToInt16(Data, 2)/10.0;
                                        break;
                                    }
                                case VOSDCommands.e_InclinationQ:
                                    {
                                        m_valInclinationT = BitConverter.ToInt16(Data, 2) / 10.0;
                                        break;
                                    }
                                case VOSDCommands.e_Temperature:
                                    {
                                        m_valTemperature = BitConverter.ToInt16(Data, 2)/10.0;
                                        break;
                                    }
                                case VOSDCommands.e_Pressure:
                                    {
                                        // Pressure is taken as the raw Int16 with no scaling,
                                        // unlike temperature, which is divided by 10.
                                        m_valPressure = (Double)BitConverter.ToInt16(Data, 2);
                                        break;
                                    }
                                // Each ToF packet appends one point. The layout is: byte 2 sensor
                                // ID, Int32 at offset 3 meter counter in hundredths, Int16 at
                                // offset 7 distance, Int16 at offset 9 pan angle.
                                case VOSDCommands.e_ToFSensorValue:
                                    {
                                        TofDataPoint dataPoint;

                                        dataPoint = new TofDataPoint();
                                        dataPoint.SensorID = Data[2];
                                        dataPoint.MeterCounter = (Double)BitConverter.ToInt32(Data, 3) / 100.0;
                                        dataPoint.Distance = BitConverter.ToInt16(Data, 7);
                                        dataPoint.PanAngle = BitConverter.ToInt16(Data, 9);

                                        m_tofDataPoints.Enqueue(dataPoint);
                                        break;
                                    }
                                case VOSDCommands.e_Pan:
                                    {
                                        m_valPanPos = BitConverter.ToInt16(Data, 2);
                                        break;
                                    }
                                case VOSDCommands.e_Tilt:
                                    {
                                        m_valTiltPos = BitConverter.ToInt16(Data, 2);
                                        break;
                                    }
                                case VOSDCommands.e_Rotation:
                                    {
                                        m_valRotatePos = BitConverter.ToInt16(Data, 2);
                                        break;
                                    }
                                // A single byte, so a reported width of 256 or more cannot be
                                // represented.
                                case VOSDCommands.e_ScreenWidth:
                                    {
                                        m_ScreenWidth = Data[2];
                                        break;
                                    }
                                case VOSDCommands.e_ScreenHeight:
                                    {
                                        m_ScreenHeight = Data[2];
                                        break;
                                    }
                                // No payload is read; the completion is forwarded together with a
                                // fixed image path in the running application's config folder.
                                case VOSDCommands.e_MeasurementPicture:
                                    {
                                        m_ValvaRiaCOMM.IbakMeasurement(ValvaRiaCOMM.MeasurementCompleted.Picture, 0, 0, 0, 0, Path.Combine(clsCore.RunningAppConfigFolder, "MeasureImage.bmp"));
                                        break;
                                    }
                                case VOSDCommands.e_MeasurementDiameter:
                                    {
                                        // Int32 at offset 2, divided by 10 before it is forwarded;
                                        // for example, a raw 1505 is passed on as 150.5.
                                        int diameterMM = BitConverter.ToInt32(Data, 2);

                                        m_ValvaRiaCOMM.IbakMeasurement(ValvaRiaCOMM.MeasurementCompleted.Diameter, diameterMM/10.0, 0, 0, 0, null);
                                        break;
                                    }
                                case VOSDCommands.e_MeasurementDefectSurface:
                                    {
                                        int surfaceMM = BitConverter.ToInt32(Data, 2);
                                        m_ValvaRiaCOMM.IbakMeasurement(ValvaRiaCOMM.MeasurementCompleted.DefectSurface, surfaceMM / 10.0, 0, 0, 0, null);
                                        break;
                                    }
                                case VOSDCommands.e_MeasurementDefectProjecting:
                                    {
                                        int valueMM = BitConverter.ToInt32(Data, 2);
                                        m_ValvaRiaCOMM.IbakMeasurement(ValvaRiaCOMM.MeasurementCompleted.DefectProjecting, valueMM / 10.0, 0, 0, 0, null);
                                        break;
                                    }
                                case VOSDCommands.e_MeasurementDeformation:
                                    {
                                        // Four Int32 values at offsets 2, 6, 10 and 14, each
                                        // divided by 10 and forwarded in that order.
                                        int da = BitConverter.ToInt32(Data, 2);
                                        int db = BitConverter.ToInt32(Data, 6);
                                        int dc = BitConverter.ToInt32(Data, 10);
                                        int dd = BitConverter.ToInt32(Data, 14);

                                        m_ValvaRiaCOMM.IbakMeasurement(ValvaRiaCOMM.MeasurementCompleted.Deformation, da / 10.0, db / 10.0, dc / 10.0, dd / 10.0, null);
                                        break;
                                    }
                            }

                            m_ConnectionFlag = true;
                            m_LastMessageTime = TickCount;
                            // Any successfully read packet, recognised or not, marks the link
                            // alive and restarts the silence timer.
                            MessageCount++;
                        } while ((MessageCount < 30) && (InBytes > 10)); 
                        // max 30 packages per step
                    }

                    // check other (GET-only) variables:

                    double dVal;
                    bool bVal;

                    // The VCR counter is only read while its display object is on and the link is
                    // up, and it is resent only when it differs from the last sent value.
                    if (m_bStateVCRCounter && m_ConnectionFlag)
                    {
                        dVal = m_ValvaRiaCOMM.GetValue(Values.VCR_Counter, out bVal);
                        if (m_LastVCRCounter != dVal)
                        {
                            SetValue_Instance(Values.VCR_Counter, dVal);
                            m_LastVCRCounter = dVal;
                        }
                    }
                    // Same change-only push for the image counter, which goes out through
                    // SetValue_Instance as e_SetFotoNo.
                    if (m_bStatePhotoCounter && m_ConnectionFlag)
                    {
                        dVal = m_ValvaRiaCOMM.GetValue(Values.ImageCounter, out bVal);
                        if (m_LastPhotoCounter != dVal)
                        {
                            SetValue_Instance(Values.ImageCounter, dVal);
                            m_LastPhotoCounter = dVal;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception during checking, reading or parsing is logged and the rest of this
                // tick's parsing is skipped; the timeout check below still runs.
                clsLogging.WriteException(clsCore.enmClassTypes.DevKernel, CLASS_NAME, "BackgrundTask", "", e);
            }

            // The unchecked subtraction keeps the elapsed time correct when the tick counter wraps
            // from int.MaxValue to negative.
            if (unchecked(TickCount - m_LastMessageTime) > 1000)
            {
                m_ConnectionFlag = false;
            }
        }

        /// <summary>
        /// Reports which functions ExecuteFunction_Instance will accept. The 3D group is offered
        /// only when the Has3D setting is on; everything else not listed is reported as
        /// unsupported.
        /// </summary>
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            switch (functionID)
            {
                case Functions.ClearScreen:
                case Functions.WriteTextXY:
                case Functions.DeleteTextXY:
                case Functions.WriteTextYTime:
                case Functions.ChgFGColorIdx:
                case Functions.ChgBGColorIdx:
                case Functions.ToggleTextFgColor:
                case Functions.ToggleTextBgColor:
                case Functions.ObjectOnOff:
                case Functions.ObjectToggle:
                case Functions.ObjectSetPos:
                case Functions.ObjectToggleContent:
                case Functions.SetDistanceAppliUnit:
                case Functions.StatusLineText:
                case Functions.StatusLineColorMask:
                case Functions.DisplayVersion:
                case Functions.ConfirmMessage:
                case Functions.SensorAlarmReset:
                case Functions.LaserScanStart:
                case Functions.StartCrawlerController:
                case Functions.RobotEventStart:
                case Functions.RobotEventStop:
                case Functions.RobotEventPause:
                case Functions.RobotEventContinue:
                case Functions.CrawlerPanStart:
                case Functions.CrawlerTiltStart:
                case Functions.CrawlerRotateStart:
                case Functions.CrawlerStop:
                case Functions.CrawlerSpeedSet:
                case Functions.CrawlerValueSatDefStart:
                case Functions.CrawlerValueSatDefStop:
                case Functions.CrawlerSendValueSetPanAngle:
                case Functions.CrawlerSendValueSetTiltAngle:
                case Functions.CrawlerSendValueSetRotationAngle:
                    return ReturnCodes.OK;

                case Functions.Start3DMain:
                case Functions.Start3DLateral:
                case Functions.Stop3D:
                case Functions.Get3DData:
                case Functions.Set3DStartPosition:
                case Functions.Set3DDirection:
                    if (m_Has3D)
                        return ReturnCodes.OK;
                    else
                        return ReturnCodes.InterfaceNotSupported;
            }

            return ReturnCodes.InterfaceNotSupported;
        }

        /// <summary>
        /// Dispatches a function to a local sender. The meaning of i1/i2/i3/s depends on the
        /// function; for example, WriteTextXY takes column, row, colormix and text, and
        /// DeleteTextXY takes column, row and length.
        /// </summary>
        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            switch (functionID)
            {
                case Functions.ClearScreen:
                    {
                        // i3 > 0 selects the parameterless ClearScreen, which sends e_Cls;
                        // otherwise the overload taking false is used.
                        if (i3 > 0)
                            return ClearScreen();
                        else
                            return ClearScreen(false);
                    }
                case Functions.WriteTextXY:
                    {
                        return WriteTextXY(i1, i2, i3, s, true);
                    }
                case Functions.DeleteTextXY:
                    {
                        return DeleteTextXY(i1, i2, i3);
                    }
                case Functions.WriteTextYTime:
                    {
                        return WriteTextYTime(i1, i2, s);
                    }
                case Functions.StatusLineColorMask:
                    {
                        // i1 is cast to a mask type, and the string, i2 and i3 are passed through
                        // unchanged.
                        return WriteMask((ValvaRiaCOMM.MaskTypes)i1, s, i2, i3);
                    }
                case Functions.StatusLineText:
                    {
                        return WriteOSDStatusLine(s, i1);
                    }
                case Functions.DisplayVersion:
                    {
                        WriteCharset();  // tell OSD that it may use UTF16
                        return ReturnCodes.OK;
                    }
                case Functions.ChgFGColorIdx:
                    {
                        return SetTextColor((ConsoleColor)i1, false);
                    }
                case Functions.ChgBGColorIdx:
                    {
                        return SetTextBackColor((ConsoleColor)i1, false);
                    }
                case Functions.ToggleTextFgColor:
                    {
                        return ToggleTextFgColor();
                    }
                case Functions.ToggleTextBgColor:
                    {
                        return ToggleTextBgColor();
                    }
                case Functions.ObjectToggle:
                    {
                        return ObjectToggle((OSDObjects)i1);
                    }
                case Functions.ObjectOnOff:
                    {
                        // Any nonzero i2 switches the object on; zero switches it off.
                        return ObjectOnOff((OSDObjects)i1, i2 == 0 ? false : true);
                    }
                case Functions.ObjectSetPos:
                    {
                        return ObjectSetPos((OSDObjects)i1, i2, i3);
                    }
                case Functions.ObjectToggleContent:
                    {
                        return ObjectToggleContent((OSDObjects)i1);
                    }
                case Functions.SetDistanceAppliUnit:
                    {
                        return SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);
                    }
                case Functions.ConfirmMessage:
                    {
                        return ConfirmMessage();
                    }
                case Functions.SensorAlarmReset:
                    {
                        return ResetAlarm();
                    }
                case Functions.LaserScanStart:
                    {
                        // Nonzero i1 sends e_LaserScanStart and zero sends e_LaserScanStop; both
                        // share the same function ID.
                        return LaserScanStartStop(i1 != 0);
                    }
                case Functions.StartCrawlerController:
                    {
                        return StartCrawlerControl();
                    }
                case Functions.RobotEventStop:
                case Functions.RobotEventStart:
                case Functions.RobotEventPause:
                case Functions.RobotEventContinue:
                case Functions.CrawlerSendValueSetPanAngle:
                case Functions.CrawlerSendValueSetTiltAngle:
                case Functions.CrawlerSendValueSetRotationAngle:
                case Functions.CrawlerPanStart:
                case Functions.CrawlerTiltStart:
                case Functions.CrawlerRotateStart:
                case Functions.CrawlerStop:
                case Functions.CrawlerSpeedSet:
                case Functions.CrawlerValueSatDefStart:
                case Functions.CrawlerValueSatDefStop:
                    {
                        // All crawler and robot functions go through the generic e_ExecuteFunction
                        // packet, which carries the function ID and all three integers.
                        return SendCommand(functionID, i1, i2, i3);
                    }
                case Functions.Start3DMain:
                    {
                        // Captures the current main distance as the 3D origin, so later Transform
                        // reads measure the distance travelled from this point.
                        m_3DStartDistance = m_valDistanceMain;
                        m_3DIsLateral = false;
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.OK, clsCore.enmClassTypes.DevKernel, CLASS_NAME, "ExecuteFunction", "Start3DMain");
                        return ReturnCodes.OK;
                    }
                case Functions.Start3DLateral:
                    {
                        m_3DStartDistance = m_valDistanceSat;
                        m_3DIsLateral = true;
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.OK, clsCore.enmClassTypes.DevKernel, CLASS_NAME, "ExecuteFunction", "Start3DLateral");
                        return ReturnCodes.OK;
                    }
                // These 3D functions only log and return OK; the transform stays active and keeps
                // working from the stored start values.
                case Functions.Stop3D:
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.OK, clsCore.enmClassTypes.DevKernel, CLASS_NAME, "ExecuteFunction", "Stop3D");
                        return ReturnCodes.OK;
                    }
                case Functions.Get3DData:
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.OK, clsCore.enmClassTypes.DevKernel, CLASS_NAME, "ExecuteFunction", "Get3DData");
                        return ReturnCodes.OK;
                    }
                case Functions.Set3DStartPosition:
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.OK, clsCore.enmClassTypes.DevKernel, CLASS_NAME, "ExecuteFunction", "Set3DStartPosition");
                        return ReturnCodes.OK;
                    }
                case Functions.Set3DDirection:
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.OK, clsCore.enmClassTypes.DevKernel, CLASS_NAME, "ExecuteFunction", "Set3DDirection");
                        return ReturnCodes.OK;
                    }
                case Functions.test1:
                    {
                        return test1();
                    }
                case Functions.test2:
                    {
                        return test2();
                    }
            }

            return ReturnCodes.InterfaceNotSupported;
        }

        /// <summary>
        /// Reports which values GetValue_Instance can deliver. Lateral distance, the angles and the
        /// 3D transforms depend on settings read at startup.
        /// </summary>
        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.DistanceMain:
                case Values.InclinationRoll:
                case Values.InclinationRollDeg:
                case Values.InclinationTilt:
                case Values.InclinationTiltDeg:
                case Values.Temperature:
                case Values.Pressure:
                case Values.Date:
                case Values.Time:
                case Values.MaintenanceTime:
                case Values.OperatingHours:
                case Values.CrawlerStatus:
                case Values.Crawler2Status:
                    {
                        return ReturnCodes.OK;
                    }
                case Values.DistanceLateral:
                    if (m_HasLatDistance)
                        return ReturnCodes.OK;
                    else
                        return ReturnCodes.InterfaceNotSupported;

                // Each pan/tilt mode offers two of three axes: mode 0 pan and tilt, mode 1 pan and
                // rotation, mode 2 tilt and rotation. GetValue_Instance clears IsValid by the same
                // rule.
                case Values.PanAngle:
                    if (m_PanTiltMode == 0 || m_PanTiltMode == 1)
                        return ReturnCodes.OK;
                    else
                        return ReturnCodes.InterfaceNotSupported;

                case Values.TiltAngle:
                    if (m_PanTiltMode == 0 || m_PanTiltMode == 2)
                        return ReturnCodes.OK;
                    else
                        return ReturnCodes.InterfaceNotSupported;

                case Values.RotationAngle:
                    if (m_PanTiltMode == 1 || m_PanTiltMode == 2)
                        return ReturnCodes.OK;
                    else
                        return ReturnCodes.InterfaceNotSupported;

                case Values.CrawlerMovingDevice:
                case Values.CrawlerPos:
                case Values.DistanceMainQueue:
                case Values.DistanceLateralQueue:
                case Values.InCrawlerControllerMode:
                case Values.CrawlerRC_X:
                case Values.CrawlerRC_Y:
                case Values.CrawlerRC_Z:
                case Values.CrawlerSpeed:
                case Values.CrawlerSatDefStatus:
                case Values.CrawlerLateralDistanceFromAppli:
                case Values.PushrodDefDistance:
                case Values.CameraCounter:
                case Values.VCR_Counter:
                case Values.CrawlerFrontLight:
                case Values.FrontCamPan:
                case Values.FrontCamTilt:
                case Values.CrawlerRearLight:
                    // not defined so far:
                    return ReturnCodes.InterfaceNotSupported;

                case Values.TransformX:
                case Values.TransformY:
                case Values.TransformZ:
                case Values.TransformDirectionHV:
                case Values.TransformDirectionV:
                case Values.TransformDistance:
                    if (m_Has3D)
                        return ReturnCodes.OK;
                    else
                        return ReturnCodes.InterfaceNotSupported;
            }

            return ReturnCodes.InterfaceNotSupported;
        }

        /// <summary>
        /// Only distances and the 3D reference inputs count as settable here, although
        /// SetValue_Instance also sends VCR_Counter and ImageCounter.
        /// </summary>
        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.DistanceMain:
                    {
                        return ReturnCodes.OK;
                    }
                case Values.DistanceLateral:
                    if (m_HasLatDistance)
                        return ReturnCodes.OK;
                    else
                        return ReturnCodes.InterfaceNotSupported;

                case Values.Transform3DStartX:
                case Values.Transform3DStartY:
                case Values.Transform3DStartZ:
                case Values.Transform3DDirectionHV:
                case Values.Transform3DDirectionV:
                case Values.Transform3DLateral:
                    if (m_Has3D)
                        return ReturnCodes.OK;
                    else
                        return ReturnCodes.InterfaceNotSupported;
            }

            return ReturnCodes.InterfaceNotSupported;
        }

        /// <summary>
        /// Returns cached values only. IsValid starts as the connection flag and is cleared for
        /// axes the pan/tilt mode does not offer, for lateral distance without the setting, and for
        /// any unknown value.
        /// </summary>
        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            IsValid = m_ConnectionFlag;

            Double result;
            switch (valueID)
            {
                case Values.DistanceMain:
                    result = m_valDistanceMain;
                    break;
                case Values.DistanceLateral:
                    if (m_HasLatDistance)
                        result = m_valDistanceSat;
                    else
                    {
                        result = 0;
                        IsValid = false;
                    }
                    break;
                case Values.InclinationRoll:
                    result = m_valInclination;
                    break;
                case Values.InclinationRollDeg:
                    // Treats the stored value as a slope in percent and converts it to an angle;
                    // for example, 100.0 gives atan(1) = 45 degrees and 5.0 gives about 2.86
                    // degrees.
                    result = Math.Atan(m_valInclination/100.0) / (Math.PI/180.0);
                    break;
                case Values.InclinationTilt:
                    result = m_valInclinationT;
                    break;
                case Values.InclinationTiltDeg:
                    result = Math.Atan(m_valInclinationT / 100.0) / (Math.PI / 180.0);
                    break;
                case Values.Temperature:
                    result = m_valTemperature;
                    break;
                case Values.Pressure:
                    result = m_valPressure;
                    break;

                case Values.PanAngle:
                    result = m_valPanPos;
                    if (m_PanTiltMode != 0 && m_PanTiltMode != 1)
                        IsValid = false;
                    break;

                case Values.TiltAngle:
                    result = m_valTiltPos;
                    if (m_PanTiltMode != 0 && m_PanTiltMode != 2)
                        IsValid = false;
                    break;

                case Values.RotationAngle:
                    result = m_valRotatePos;
                    if (m_PanTiltMode != 1 && m_PanTiltMode != 2)
                        IsValid = false;
                    break;

                // These cases return fixed numbers that do not depend on any received data.
                case Values.Date:
                    result = 10;
                    break;
                case Values.Time:
                    result = 156;
                    break;

                case Values.MaintenanceTime:
                    result = 216;
                    break;
                case Values.OperatingHours:
                    result = 309;
                    break;

                case Values.CrawlerStatus:
                    result = 123;
                    break;
                case Values.Crawler2Status:
                    result = 456;
                    break;

                // 3D calcs
                case Values.TransformX:
                    // Travel since the start distance is projected along the stored directions.
                    // For example, a delta of 10 with a horizontal direction of 90 degrees and a
                    // vertical one of 0 gives X = StartX + 10, Y ≈ StartY, Z = StartZ.
                    m_3DDeltaDistance = (m_3DIsLateral ? m_valDistanceSat :  m_valDistanceMain) - m_3DStartDistance;
                    result = m_3DStartX + m_3DDeltaDistance * Math.Sin(m_3DDirectionXY) * Math.Cos(m_3DDirectionZ);
                    break;
                case Values.TransformY:
                    m_3DDeltaDistance = (m_3DIsLateral ? m_valDistanceSat : m_valDistanceMain) - m_3DStartDistance;
                    result = m_3DStartY + m_3DDeltaDistance * Math.Cos(m_3DDirectionXY) * Math.Cos(m_3DDirectionZ);
                    break;
                case Values.TransformZ:
                    m_3DDeltaDistance = (m_3DIsLateral ? m_valDistanceSat : m_valDistanceMain) - m_3DStartDistance;
                    result = m_3DStartZ + m_3DDeltaDistance * Math.Sin(m_3DDirectionZ);
                    break;
                case Values.TransformDistance:
                    result = m_3DIsLateral ? m_valDistanceSat : m_valDistanceMain;
                    break;
                case Values.TransformDirectionHV:
                    // The stored radians are converted back to degrees; for example, the value set
                    // as 30 reads back as 30.
                    result = m_3DDirectionXY / DEG2RAD;
                    break;
                case Values.TransformDirectionV:
                    result = m_3DDirectionZ / DEG2RAD;
                    break;

                // list services
                case Values.QueuedTofValues:
                    // Reports how many points are pending, without draining them.
                    result = m_tofDataPoints.Count;
                    break;

                default:
                    // -999999 together with IsValid false marks a value this device does not
                    // provide.
                    IsValid = false;
                    result = -999999.0;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Hands pending ToF points over once: the queue is copied and then emptied, so a second
        /// call returns an empty list until new packets arrive.
        /// </summary>
        internal override List<T> GetValuesList_Instance<T>(Values valueID, out bool IsValid)
        {
            IsValid = false;

            switch (valueID)
            {
                case Values.RetrieveQueuedTofValues:
                    {
                        List<TofDataPoint> tofValues;

                        IsValid = true;

                        tofValues = m_tofDataPoints.ToList<TofDataPoint>();
                        m_tofDataPoints.Clear();
                        // The cast yields the list only when T is TofDataPoint; for any other T
                        // the result is null while IsValid is true.
                        return tofValues as List<T>;
                    }
            }

            return null;
        }

        /// <summary>
        /// Adds the packet timestamp to a value. Only the two distances carry one; everything else,
        /// and any invalid value, reports -1.
        /// </summary>
        internal override double GetValueTimestamp_Instance(Values valueID, out int timestamp, out bool IsValid)
        {
            Double result = GetValue_Instance(valueID, out IsValid);
            if (!IsValid)
            {
                timestamp = -1;
                return result;
            }

            switch (valueID)
            {
                case Values.DistanceMain:
                    timestamp = m_valDistanceMainTS;
                    break;
                case Values.DistanceLateral:
                    timestamp = m_valDistanceSatTS;
                    break;
                default:
                    timestamp = -1;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Units for the values that have one; distances and every other value report NoUnit here.
        /// </summary>
        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.InclinationRollDeg:
                case Values.InclinationTiltDeg:
                    return MeasuringUnits.deg;
                case Values.Temperature:
                    return MeasuringUnits.degC;
                case Values.Pressure:
                    return MeasuringUnits.mbar;
                case Values.PanAngle:
                case Values.TiltAngle:
                case Values.RotationAngle:
                    return MeasuringUnits.deg;
                case Values.OperatingHours:
                    return MeasuringUnits.h;
            }
            return MeasuringUnits.NoUnit;
        }
        
        /// <summary>
        /// Builds a six-byte packet of the form [command low, command high, 4 payload bytes]. The
        /// 3D reference values are stored locally and return at once; any value that leaves
        /// commandNo at 0 sends nothing and returns InterfaceNotSupported.
        /// </summary>
        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            byte[] data = new byte[6];
            byte[] byteData;
            int commandNo = 0;

            switch (valueID)
            {
                case Values.DistanceMain:
                    if (!m_DistanceHiRes)
                    {
                        commandNo = (int)VOSDCommands.e_SetPathlen1;
                        AdjustDistanceFromAppUnit(ref value);
                        // Cast to int truncates toward zero; for example, 12.345 becomes 1234
                        // hundredths at low resolution and 123450 ten-thousandths at high
                        // resolution.
                        byteData = BitConverter.GetBytes((int)(value * 100));
                    }
                    else
                    {
                        commandNo = (int)VOSDCommands.e_SetPathlen1Hi;
                        AdjustDistanceFromAppUnit(ref value);
                        byteData = BitConverter.GetBytes((int)(value * 10000));
                    }
                    break;
                case Values.DistanceLateral:
                    // Without the lateral setting, commandNo stays 0, so nothing is sent and the
                    // caller gets InterfaceNotSupported.
                    if (m_HasLatDistance)
                    {
                        if (!m_DistanceHiRes)
                        {
                            commandNo = (int)VOSDCommands.e_SetPathlen2;
                            AdjustDistanceFromAppUnit(ref value);
                            byteData = BitConverter.GetBytes((int)(value * 100));
                        }
                        else
                        {
                            commandNo = (int)VOSDCommands.e_SetPathlen2Hi;
                            AdjustDistanceFromAppUnit(ref value);
                            byteData = BitConverter.GetBytes((int)(value * 10000));
                        }
                    }
                    else
                        byteData = new byte[1];
                    break;
                case Values.VCR_Counter:
                    commandNo = (int)VOSDCommands.e_SetVCRCounter;
                    byteData = new byte[4];
                    {
                        // The value is read as seconds and split into hours, minutes and seconds
                        // bytes; for example, 3725 becomes 1, 2, 5. TimeSpan.Hours drops whole
                        // days, so 90000 seconds (25 hours) goes out as 1 hour.
                        TimeSpan ts = TimeSpan.FromSeconds(value);
                        byteData[0] = ((byte)ts.Hours);
                        byteData[1] = ((byte)ts.Minutes);
                        byteData[2] = ((byte)ts.Seconds);
                    }
                    break;
                case Values.ImageCounter:
                    commandNo = (int)VOSDCommands.e_SetFotoNo;
                    // The image number is truncated to int and sent as four bytes.
                    byteData = BitConverter.GetBytes((int)value);
                    break;
                // The 3D start point and directions are kept only in this object and feed the
                // transform in GetValue_Instance; nothing is sent to the display.
                case Values.Transform3DStartX:
                    m_3DStartX = value;
                    return ReturnCodes.OK;
                case Values.Transform3DStartY:
                    m_3DStartY = value;
                    return ReturnCodes.OK;
                case Values.Transform3DStartZ:
                    m_3DStartZ = value;
                    return ReturnCodes.OK;
                case Values.Transform3DDirectionHV:
                    m_3DDirectionXY = value * DEG2RAD;
                    return ReturnCodes.OK;
                case Values.Transform3DDirectionV:
                    m_3DDirectionZ = value * DEG2RAD;
                    return ReturnCodes.OK;
                case Values.Transform3DLateral:
                    m_3DIsLateral = value != 0;
                    return ReturnCodes.OK;
                default:
                    byteData = new byte[4];
                    break;
            }

            // actual send buffer:
            if (commandNo != 0)
            {
                // Puts the command in bytes 0 and 1, low byte first, ahead of the payload at
                // offset 2.
                data[0] = (byte)(commandNo & 0xFF);
                data[1] = (byte)((commandNo >> 8) & 0xFF);

                byteData.CopyTo(data, 2);
                m_MailsSlot.SendData(data);

                return ReturnCodes.OK;
            }

            return ReturnCodes.InterfaceNotSupported;
        }

        /// <summary>
        /// Describes which display objects can be toggled, switched, positioned or content-toggled.
        /// Objects not listed keep whatever the ObjectTableEntry constructor sets.
        /// </summary>
        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            ObjectTableEntry ote = new ObjectTableEntry(objectID);

            switch (objectID)
            {
                case OSDObjects.VirtualDisplay:
                case OSDObjects.DistanceMain:
                case OSDObjects.StatusLine:
                case OSDObjects.Date:
                case OSDObjects.Time:
                case OSDObjects.VCRCounter:
                case OSDObjects.PhotoCounter:
                case OSDObjects.SpeedP1:
                case OSDObjects.Field1:
                    {
                        ote.Supported = true;
                        ote.CanToggle = true;
                        ote.CanOnOff = true;
                        // The status line and the whole virtual display cannot be positioned,
                        // because ObjectSetPos has no command for them.
                        if (objectID != OSDObjects.StatusLine && objectID != OSDObjects.VirtualDisplay)
                            ote.CanPosition = true;

                        if (objectID == OSDObjects.Field1)
                            ote.CanToggleContent = true;
                        else
                            ote.CanToggleContent = false;

                        ote.CanFormat = false;
                    }
                    break;
                case OSDObjects.DistanceLateral:
                    if (m_HasLatDistance)
                    {
                        ote.Supported = true;
                        ote.CanToggle = true;
                        ote.CanOnOff = true;
                        ote.CanPosition = true;
                        ote.CanToggleContent = false;
                        ote.CanFormat = false;
                    }
                    break;
            }

            return ote;
        }

        /// <summary>
        /// Answers capability queries with plain integers. Colour queries defer to the Test
        /// methods; unknown functions return 0.
        /// </summary>
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                case Functions.QueryScreenWidth:
                    return m_ScreenWidth;
                case Functions.QueryScreenHeight:
                    return m_ScreenHeight;

                case Functions.QueryColorSupported:
                    // i1 is the colour index being asked about; 1 means supported and 0 means not.
                    return TestTextColor(i1);
                case Functions.QueryBgColorSupported:
                    return TestTextBackColor(i1);
                case Functions.QueryStatusLineColor:
                case Functions.QueryStatusLineMask:
                    return 1;
                case Functions.QueryColorBlink:
                    return 1;
                // Returns the clamped mode unchanged; the default branch is not reachable after
                // PreInit_Instance's range check.
                case Functions.QueryPanTiltControlType:
                    switch (m_PanTiltMode)
                    {
                        case 0:
                            return 0;
                        case 1:
                            return 1;
                        case 2:
                            return 2;
                        default:
                            return 0;
                    }
                case Functions.QueryCrawlerController:
                    return 1;
                case Functions.QueryCrawlerCapabilities:
                    return 1;
                case Functions.QueryPanOffset:
                    return m_PanTiltOffset;
                case Functions.QueryRotateOffset:
                    return m_RotateOffset;

                case Functions.QueryCrawlerSatDefSupported:
                    return 1;
            }

            return 0;
        }

        #region local_methods

        /// <summary>
        /// Keeps at most one crawler control window. A second call only brings the existing one to
        /// the front; otherwise a new window is shown, owned by the currently active window.
        /// </summary>
        private ReturnCodes StartCrawlerControl()
        {
            if (m_UserInterface != null)
            {
                m_UserInterface.BringToFront();
                return ReturnCodes.OK;
            }


            m_UserInterface = new UIDevice_VirtualOSD(this);
            m_UserInterface.FormClosed += m_UserInterface_FormClosed;

            IntPtr handle = clsWinAPI.GetActiveWindow();
            m_UserInterface.Show(new clsIWin32Window(handle));

            return ReturnCodes.OK;
        }

        /// <summary>
        /// Disposes the closed form and clears the field, so the next StartCrawlerControl opens a
        /// fresh window.
        /// </summary>
        private void m_UserInterface_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_UserInterface.Dispose();
            m_UserInterface = null;
        }

        /// <summary>
        /// Sends two three-byte packets: the device distance unit as one byte, then the clamped
        /// pan/tilt mode.
        /// </summary>
        private ReturnCodes DEInit()
        {
            byte[] data = new byte[3];
            int cmd = (int)VOSDCommands.e_SetDistanceUnit;

            data[0] = (byte)(cmd & 0xFF);
            data[1] = (byte)((cmd >> 8) & 0xFF);
            data[2] = (byte)(int)m_DevDistanceUnit;
            m_MailsSlot.SendData(data);

            cmd = (int)VOSDCommands.e_SetPanTiltMode;
            data[0] = (byte)(cmd & 0xFF);
            data[1] = (byte)((cmd >> 8) & 0xFF);
            data[2] = (byte)m_PanTiltMode;
            m_MailsSlot.SendData(data);

            return ReturnCodes.OK;
        }

        /// <summary>
        /// Sends e_Cls with an empty string through SendCmdString; ConfirmMessage, ResetAlarm and
        /// the laser scan methods below follow the same pattern.
        /// </summary>
        private ReturnCodes ClearScreen()
        {
            m_MailsSlot.SendCmdString((int)VOSDCommands.e_Cls, "");

            return ReturnCodes.OK;
        }

        private ReturnCodes ConfirmMessage()
        {
            m_MailsSlot.SendCmdString((int)VOSDCommands.e_ConfirmMessage, "");

            return ReturnCodes.OK;
        }

        private ReturnCodes ResetAlarm()
        {
            m_MailsSlot.SendCmdString((int)VOSDCommands.e_AlarmOff, "");

            return ReturnCodes.OK;
        }

        private ReturnCodes LaserScanStartStop(bool StartStop)
        {
            if (StartStop)
            {
                m_MailsSlot.SendCmdString((int)VOSDCommands.e_LaserScanStart, "");
            }
            else
            {
                m_MailsSlot.SendCmdString((int)VOSDCommands.e_LaserScanStop, "");
            }

            return ReturnCodes.OK;
        }

        /// <summary>
        /// Packet layout is [cmd, X, Y, text], with each of cmd, X and Y as 16-bit little-endian
        /// values. When colormix is nonzero the colours are switched temporarily around this one
        /// write.
        /// </summary>
        private ReturnCodes WriteTextXY(int X, int Y, int colormix, string Text, bool ConvertCharset)
        {
            int cmd;
            // The UTF-16 command is used only while m_encoding is Encoding.Unicode; any other
            // encoding produces a plain e_SetText.
            if (m_encoding.CodePage == Encoding.Unicode.CodePage)
                cmd = (int)VOSDCommands.e_SetTextUTF16;
            else
                cmd = (int)VOSDCommands.e_SetText;

            X += cScreenXOffset;
            Y += cScreenYOffset;

            // colormix packs the background in the low byte and the foreground above it; for
            // example, 0x0F01 writes white text on dark blue.
            if (colormix != 0)
            {
                SetTextBackColor((ConsoleColor)(colormix & 0xFF), true);
                SetTextColor((ConsoleColor)(colormix >> 8), true);
            }

            // The buffer size comes from the encoded byte count rather than the string length, so
            // multi-byte encodings fit; for UTF-16, "AB" takes 4 bytes, giving a 10-byte packet.
            byte[] response = new byte[m_encoding.GetByteCount(Text) + 6];
            response[0] = (byte)(cmd & 0xFF);
            response[1] = (byte)((cmd >> 8) & 0xFF);
            response[2] = (byte)(X & 0xFF);
            response[3] = (byte)((X >> 8) & 0xFF);
            response[4] = (byte)(Y & 0xFF);
            response[5] = (byte)((Y >> 8) & 0xFF);
            m_encoding.GetBytes(Text, 0, Text.Length, response, 6);
            m_MailsSlot.SendData(response);

            // The stored colours are resent afterwards so the temporary colormix does not stick
            // for later writes.
            if (colormix != 0)
            {
                SetTextColor(m_ForeColor, true);
                SetTextBackColor(m_BackColor, true);
            }

            return ReturnCodes.OK;
        }

        /// <summary>
        /// Overwrites Length characters with spaces using colormix 0x10, which is background index
        /// 16 (Transparent in the table) and foreground 0 (Black).
        /// </summary>
        private ReturnCodes DeleteTextXY(int X, int Y, int Length)
        {
            return WriteTextXY(X, Y, 0x10, new string(' ', Length), false);
        }

        /// <summary>
        /// Fits the text to exactly m_ScreenWidth characters and sends it without coordinates. Text
        /// must not be null.
        /// </summary>
        private ReturnCodes WriteOSDStatusLine(string Text, int Alignment)
        {
            int cmd;

            if (Text.Length > m_ScreenWidth)
            {
                Text = Text.Substring(0, m_ScreenWidth);
            }

            // Alignment 1 right-aligns and 2 centres; any other value leaves the text
            // left-aligned. For example, at width 40, "ABC" centred gets 18 leading spaces, then
            // 19 trailing spaces from the padding below.
            switch (Alignment)
            {
                case 1:
                    Text = new string(' ', m_ScreenWidth - Text.Length) + Text;
                    break;
                case 2:
                    Text = new string(' ', (m_ScreenWidth - Text.Length) / 2) + Text;
                    break;
            }
            // Padding to the full width overwrites whatever remained from a longer previous status
            // text.
            if (Text.Length < m_ScreenWidth)
            {
                Text = Text + new string(' ', m_ScreenWidth - Text.Length);
            }

            if (m_encoding.CodePage == Encoding.Unicode.CodePage)
                cmd = (int)VOSDCommands.e_SetStatusTextUTF16;
            else
                cmd = (int)VOSDCommands.e_SetStatusText;

            byte[] response = new byte[m_encoding.GetByteCount(Text) + 2];
            response[0] = (byte)(cmd & 0xFF);
            response[1] = (byte)((cmd >> 8) & 0xFF);
            m_encoding.GetBytes(Text, 0, Text.Length, response, 2);
            m_MailsSlot.SendData(response);

            return ReturnCodes.OK;
        }

        /// <summary>
        /// The non-temporary path stores the colour, saves it to settings, logs it and redraws the
        /// sample text. The temporary path only sends the packet, which WriteTextXY and
        /// Init_Instance rely on.
        /// </summary>
        private ReturnCodes SetTextColor(ConsoleColor colorIndex, bool isTemporary)
        {
            if (!isTemporary)
            {
                m_ForeColor = colorIndex;
                Settings.SetDeviceSetting(Settings.DevSettings.TextForeColor, (int)colorIndex, m_DeviceInfo.InternalName);
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.OK, CLASS_NAME, "SetTextColor", String.Format("new color: {0}", m_ForeColor));
            }

            byte[] data = new byte[6];

            // ToArgb masked to RGB is 0x00RRGGBB, which GetBytes lays out as B, G, R, 0. Swapping
            // bytes 0 and 2 gives R, G, B, 0; for example, Red becomes FF 00 00 00.
            byte[] colorData = BitConverter.GetBytes(TranslateColor(colorIndex).ToArgb() & 0xFFFFFF);
            byte helper = colorData[2];
            colorData[2] = colorData[0];
            colorData[0] = helper;

            Int32 cmd = (int)VOSDCommands.e_SetTextColor;
            data[0] = (byte)(cmd & 0xFF);
            data[1] = (byte)((cmd >> 8) & 0xFF);
            colorData.CopyTo(data, 2);
            m_MailsSlot.SendData(data);

            if (!isTemporary)
                WriteColorChangeText();

            return ReturnCodes.OK;
        }

        /// <summary>
        /// Mirror of SetTextColor for the background; the same RGB byte order and the same
        /// temporary/persistent split apply.
        /// </summary>
        private ReturnCodes SetTextBackColor(ConsoleColor colorIndex, bool isTemporary)
        {
            if (!isTemporary)
            {
                m_BackColor = colorIndex;
                Settings.SetDeviceSetting(Settings.DevSettings.TextBackColor, (int)colorIndex, m_DeviceInfo.InternalName);
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.OK, CLASS_NAME, "SetTextBackColor", String.Format("new color: {0}", m_BackColor));
            }
            
            byte[] data = new byte[6];

            byte[] colorData = BitConverter.GetBytes(TranslateColor(colorIndex).ToArgb() & 0xFFFFFF);
            byte helper = colorData[2];
            colorData[2] = colorData[0];
            colorData[0] = helper;

            Int32 cmd = (int)VOSDCommands.e_SetBackColor;
            data[0] = (byte)(cmd & 0xFF);
            data[1] = (byte)((cmd >> 8) & 0xFF);
            colorData.CopyTo(data, 2);
            m_MailsSlot.SendData(data);

            if (!isTemporary)
                WriteColorChangeText();

            return ReturnCodes.OK;
        }

        /// <summary>
        /// Steps the foreground to the next table index, wrapping modulo 17, and skips one index if
        /// it is unsupported. For example, White (15) goes to 16, which TestTextColor rejects, then
        /// to 17 % 17 = 0, so the new colour is Black.
        /// </summary>
        private ReturnCodes ToggleTextFgColor()
        {
            int colorIndex;
            ConsoleColor tc;
            tc = m_ForeColor; tc++;  m_ForeColor = tc; 
            colorIndex = (int)tc % m_ColorTable.Length;
            if (TestTextColor(colorIndex) == 0)
            {
                tc = m_ForeColor; tc++; m_ForeColor = tc;
                colorIndex = (int)tc % m_ColorTable.Length;
            }
            return SetTextColor((ConsoleColor)colorIndex, false);
        }

        /// <summary>
        /// Same stepping for the background. DarkYellow (6) is skipped, so DarkMagenta (5) moves to
        /// Gray (7), while index 16 is accepted, so White moves to the Transparent entry.
        /// </summary>
        private ReturnCodes ToggleTextBgColor()
        {
            int colorIndex;
            ConsoleColor tc;
            tc = m_BackColor; tc++; m_BackColor = tc; colorIndex = (int)tc % m_ColorTable.Length;
            if (TestTextBackColor(colorIndex) == 0)
            {
                tc = m_BackColor; tc++; m_BackColor = tc; colorIndex = (int)tc % m_ColorTable.Length;
            }

            return SetTextBackColor((ConsoleColor)colorIndex, false);
        }

        /// <summary>
        /// Redraws a fixed sample string on the first two rows in the current colours so a colour
        /// change is visible at once.
        /// </summary>
        private void WriteColorChangeText()
        {
            WriteTextXY(1, 1, 0, "123456", true);
            WriteTextXY(1, 2, 0, "123456", true);
        }

        /// <summary>
        /// Inverts the locally remembered state and sends it. An unknown object falls to
        /// ObjectOnOff's default and returns ObjectNotSupported.
        /// </summary>
        private ReturnCodes ObjectToggle(OSDObjects obj)
        {
            bool bState;

            switch (obj)
            {
                case OSDObjects.VirtualDisplay:
                    bState = !m_bStateScreen;
                    break;
                case OSDObjects.StatusLine:
                    bState = !m_bStateStatusLine;
                    break;
                case OSDObjects.DistanceMain:
                    bState = !m_bStateDistMain;
                    break;
                case OSDObjects.DistanceLateral:
                    bState = !m_bStateDistSat;
                    break;
                case OSDObjects.Date:
                    bState = !m_bStateDate;
                    break;
                case OSDObjects.Time:
                    bState = !m_bStateTime;
                    break;
                case OSDObjects.VCRCounter:
                    bState = !m_bStateVCRCounter;
                    break;
                case OSDObjects.PhotoCounter:
                    bState = !m_bStatePhotoCounter;
                    break;
                case OSDObjects.SpeedP1:
                    bState = !m_bStateSpeed;
                    break;
                case OSDObjects.Field1:
                    bState = !m_bStateField1;
                    break;
                default:
                    bState = false;
                    break;
            }

            return ObjectOnOff(obj, bState);
        }

        /// <summary>
        /// Only Field1 has a content toggle; the command is sent as a two-byte packet with no
        /// payload.
        /// </summary>
        private ReturnCodes ObjectToggleContent(OSDObjects obj)
        {
            byte[] data = new byte[2];
            int cmd = 0;

            if (obj == OSDObjects.Field1)
                cmd = (int)VOSDCommands.e_AutoField1TgContent;
            else
                return ReturnCodes.ObjectNotSupported;

            data[0] = (byte)(cmd & 0xFF);
            data[1] = (byte)((cmd >> 8) & 0xFF);
            m_MailsSlot.SendData(data);

            return ReturnCodes.OK;
        }

        /// <summary>
        /// Updates the local state flag first, then sends [cmd low, cmd high, 1 or 0]. The flag
        /// changes even if the display process never receives the packet.
        /// </summary>
        private ReturnCodes ObjectOnOff(OSDObjects obj, bool bState)
        {
            byte[] data = new byte[3];
            int cmd = 0;

            switch (obj)
            {
                case OSDObjects.VirtualDisplay:
                    m_bStateScreen = bState;
                    cmd = (Int32)VOSDCommands.e_ScreenOnOff;
                    break;
                case OSDObjects.StatusLine:
                    m_bStateStatusLine = bState;
                    cmd = (Int32)VOSDCommands.e_StatusOnOff;
                    break;
                case OSDObjects.DistanceMain:
                    m_bStateDistMain = bState;
                    cmd = (Int32)VOSDCommands.e_AutoPath1OnOff;
                    break;
                case OSDObjects.DistanceLateral:
                    m_bStateDistSat = bState;
                    cmd = (Int32)VOSDCommands.e_AutoPath2OnOff;
                    break;
                case OSDObjects.Date:
                    m_bStateDate = bState;
                    cmd = (Int32)VOSDCommands.e_AutoDateOnOff;
                    break;
                case OSDObjects.Time:
                    m_bStateTime = bState;
                    cmd = (Int32)VOSDCommands.e_AutoTimeOnOff;
                    break;
                case OSDObjects.VCRCounter:
                    m_bStateVCRCounter = bState;
                    cmd = (Int32)VOSDCommands.e_AutoVCROnOff;
                    break;
                case OSDObjects.PhotoCounter:
                    m_bStatePhotoCounter = bState;
                    cmd = (Int32)VOSDCommands.e_AutoFotoNoOnOff;
                    break;
                case OSDObjects.SpeedP1:
                    m_bStateSpeed = bState;
                    cmd = (Int32)VOSDCommands.e_AutoSpeedOnOff;
                    break;
                case OSDObjects.Field1:
                    m_bStateField1 = bState;
                    cmd = (Int32)VOSDCommands.e_AutoField1OnOff;
                    break;
                default:
                    return ReturnCodes.ObjectNotSupported;
            }

            data[0] = (byte)(cmd & 0xFF);
            data[1] = (byte)((cmd >> 8) & 0xFF);
            data[2] = (byte)((bState == true) ? 1 : 0);
            m_MailsSlot.SendData(data);

            return ReturnCodes.OK;
        }

        /// <summary>
        /// Sends [cmd low, cmd high, column, row], with the 1-based coordinates shifted to 0-based;
        /// for example, (5,3) goes out as 4, 2.
        /// </summary>
        private ReturnCodes ObjectSetPos(OSDObjects obj, int X, int Y)
        {
            byte[] data = new byte[4];
            int cmd = 0;

            switch (obj)
            {
                case OSDObjects.DistanceMain:
                    cmd = (int)VOSDCommands.e_AutoPath1Pos;
                    break;
                case OSDObjects.DistanceLateral:
                    cmd = (int)VOSDCommands.e_AutoPath2Pos;
                    break;
                case OSDObjects.Date:
                    cmd = (int)VOSDCommands.e_AutoDatePos;
                    break;
                case OSDObjects.Time:
                    cmd = (int)VOSDCommands.e_AutoTimePos;
                    break;
                case OSDObjects.VCRCounter:
                    cmd = (int)VOSDCommands.e_AutoVCRPos;
                    break;
                case OSDObjects.PhotoCounter:
                    cmd = (int)VOSDCommands.e_AutoFotoNoPos;
                    break;
                case OSDObjects.SpeedP1:
                    cmd = (int)VOSDCommands.e_AutoSpeedPos;
                    break;
                case OSDObjects.Field1:
                    cmd = (int)VOSDCommands.e_AutoField1Pos;
                    break;
                default:
                    return ReturnCodes.ObjectNotSupported;
            }

            data[0] = (byte)(cmd & 0xFF);
            data[1] = (byte)((cmd >> 8) & 0xFF);
            // Only the low byte of each coordinate is kept, so values outside 1..256 wrap around.
            data[2] = (byte)(X + cScreenXOffset);
            data[3] = (byte)(Y + cScreenYOffset);
            m_MailsSlot.SendData(data);

            return ReturnCodes.OK;
        }

        /// <summary>
        /// Foreground indexes 0 to 15 count as supported and anything from 16 up does not; negative
        /// values are accepted.
        /// </summary>
        private int TestTextColor(int i1)
        {
            if (i1 >= 16)
                return 0;
            else
                return 1;
        }

        /// <summary>
        /// Index 6 (DarkYellow) and indexes from 17 up are rejected; 16, the Transparent table
        /// entry, is allowed as a background.
        /// </summary>
        private int TestTextBackColor(int i1)
        {
            if (i1 == 6 || i1 >= 17)    // not supported: 6=darkyellow
                return 0;
            else
                return 1;
        }

        /// <summary>
        /// An index outside 0..16 raises an exception inside the array access, which this method
        /// turns into SteelBlue.
        /// </summary>
        private Color TranslateColor(ConsoleColor ColorIndex)
        {
            try
            {
                return m_ColorTable[(int)ColorIndex];
            }
            catch
            {
                return Color.SteelBlue;
            }
        }

        /// <summary>
        /// Builds an 18-byte e_ExecuteFunction packet: bytes 0xB8, 0x0B form 3000 little-endian,
        /// followed by the function ID and i1, i2, i3 as Int32 values at offsets 2, 6, 10 and 14.
        /// </summary>
        private ReturnCodes SendCommand(Functions functionID, int i1, int i2, int i3)
        {
            byte[] data = new byte[18];

            data[0] = 0xB8;
            data[1] = 0x0B;
            SetBytes((int)functionID, data, 2);
            SetBytes(i1, data, 6);
            SetBytes(i2, data, 10);
            SetBytes(i3, data, 14);
            m_MailsSlot.SendData(data);

            return ReturnCodes.OK;
        }

        /// <summary>
        /// Returns OK without sending anything; test2 below does the same.
        /// </summary>
        private ReturnCodes test1()
        {
            return ReturnCodes.OK;
        }

        private ReturnCodes test2()
        {
            return ReturnCodes.OK;
        }

        /// <summary>
        /// Writes value into output at index in the machine's native byte order; on little-endian
        /// hardware this matches BitConverter.GetBytes. Nothing checks the bounds, so index + 4
        /// must not exceed output.Length.
        /// </summary>
        private static unsafe void SetBytes(int value, byte[] output, int index)
        {
            fixed (byte* tmp1 = output)
            {
                // The pointer cast allows an unaligned four-byte write at any offset within the
                // pinned array.
                int* tmp2 = (int*)(tmp1 + index);
                *tmp2 = value;
            }
        }
        #endregion
    }
}
