/*
 * Drives a serial on-screen text and distance device at 9600 baud, 8 data bits, no parity and one
 * stop bit. Commands are framed as SOH, a command byte or text, then EOT, and are queued through
 * the serial helper cs. Init_Instance opens the port, hooks the byte, sent and timeout events and
 * queues a CINF request, which BackgroundTask_Instance repeats at a fixed tick interval. The byte
 * handler collects each reply between SOH and EOT, reads the distance in tenths from its first six
 * characters and the unit from payload byte 15. Text output works line by line:
 * m_ScreenLineCounter counts the lines written since the last clear, so WriteTextXY inserts line
 * breaks to reach the wanted row.
 */
using System;
using System.IO.Ports;
using System.Drawing.Imaging;
using System.Text;
using System.Threading;
using TORLATIX.Core;
using ValvaRia.VideoInterfaces;
using ValvaRia.VideoOverlay;
using System.Diagnostics;

namespace TORLATIX.MiraRio
{
    internal class Device_CuesPDR2k : DeviceBase
    {
        private const string CLASS_NAME = "Device_CuesPDR2k";

        // textual output on screen configuration
        private const int cScreenWidth = 43;      // width of screen in characters
        /// <summary>
        /// Rows above this height are ignored by WriteTextXY.
        /// </summary>
        private const int cScreenHeight = 28;     // height of screen in lines

        // queue configuration
        private const int cTimeoutACK = 500;
        /// <summary>
        /// Passed as the third argument of AddTelegramToQueue for the CINF requests.
        /// </summary>
        private const int cTimeoutResponse = 1500;
        private const int cRetryCnt = 0;
        /// <summary>
        /// The next CINF request is scheduled this many TickCount units after the current one.
        /// </summary>
        private const int cDistMainQueryTime = 300;     // update rate of distance from device

        // internal types
        private const byte SOH = 0x01;
        private const byte EOT = 0x04;

        // device internal state and data
        private int m_TelNo = 0;
        private int m_RecState;
        private int m_RecDataIndex;
        /// <summary>
        /// Receive buffer; a frame is dropped once it holds more than 50 payload bytes.
        /// </summary>
        private byte[] m_RecData = new byte[120];

        private readonly object m_locker = new object();

        // device status
        /*----------------------*/
        private double m_valDistanceMain;
        /// <summary>
        /// Whether the permanent distance object is on; ObjectOnOff sets it and ClearScreen uses it
        /// to pick LT or LE.
        /// </summary>
        private bool m_bStateDistMain;

        // count of lines used for circa printings on screen
        private int m_ScreenLineCounter;

        // timer for background data queries
        private int m_GetDistMainTimer = 0;


        private Stopwatch m_ResponseTimer = new Stopwatch();


        ///////////////////////////////////////////////////////////////////////////////////////////////


        //*********************************************************
        // Device specific hardware functions
        internal override ReturnCodes PreInit_Instance()
        {
            // Code page 1252 turns written text into bytes and decodes the received distance
            // characters.
            m_encoding = Encoding.GetEncoding(1252);

            return ReturnCodes.NoError;
        }

        internal override ReturnCodes Init_Instance()
        {
            // A repeated Init closes the existing port through Shutdown before a new one is
            // opened.
            if (cs != null) Shutdown();
            cs = new clsSerial();

            // The port name comes from the device info; a failed open returns PortError before any
            // event is hooked.
            if (cs.Init(m_DeviceInfo.Port, 9600, Parity.None, 8, StopBits.One, Handshake.None, "PDR2k", 0) == false)
                return ReturnCodes.PortError;

            cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
            cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
            cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);

            // Queues the first CINF request so a distance can arrive before the background task
            // polls.
            DEInit();

            return ReturnCodes.NoError;
        }

        internal override void Shutdown_Instance()
        {
            if (cs != null) cs.Close();
            cs = null;
        }

        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            switch (functionID)
            {
                case Functions.ScreenClear:
                case Functions.ScreenWriteTextXY:
                case Functions.ScreenDeleteTextXY:
                case Functions.ScreenWriteTextYTime:
                case Functions.ScreenWriteCharset:
                case Functions.DEInit:
                case Functions.ScreenWriteMask:
                case Functions.ObjectToggle:
                case Functions.ObjectOnOff:
                case Functions.ToggleFieldContent:
                case Functions.SetAppDistanceUnit:
                case Functions.QueryDeviceInfo:
                    return ReturnCodes.NoError;

                default:
                    return ReturnCodes.FunctionNotSupported;
            }
        }

        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            switch (functionID)
            {
                case Functions.ScreenClear:
                    // A positive i3 uses the parameterless ClearScreen below; any other value
                    // calls ClearScreen(false).
                    if (i3 > 0)
                        return ClearScreen();
                    else
                        return ClearScreen(false);

                case Functions.ScreenWriteTextXY:
                    // Text written through the function interface is always passed with
                    // ConvertCharset set to true.
                    return WriteTextXY(i1, i2, i3, s, true);

                case Functions.ScreenDeleteTextXY:
                    return DeleteTextXY(i1, i2, i3);

                case Functions.ScreenWriteTextYTime:
                    return WriteTextYTime(i1, i2, s);

                case Functions.ScreenWriteMask:
                    // i1 carries the mask type, and i2 and i3 are forwarded as they are.
                    return WriteMask((ValvaRiaCOMM.MaskTypes)i1, s, i2, i3);

                case Functions.ScreenWriteCharset:
                    WriteCharset();
                    return ReturnCodes.NoError;

                case Functions.DEInit:
                    return DEInit();

                case Functions.ObjectToggle:
                    return ObjectToggle((OSDObjects)i1);

                case Functions.ObjectOnOff:
                    // Any nonzero i2 switches the object on.
                    return ObjectOnOff((OSDObjects)i1, (i2 != 0));

                case Functions.ToggleFieldContent:
                    return ToggleFieldContent((OSDObjects)i1);

                case Functions.SetAppDistanceUnit:
                    return SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);

                default:
                    return ReturnCodes.FunctionNotSupported;
            }
        }

        internal override ReturnCodes CheckValue_Instance(Values ValueID)
        {
            switch (ValueID)
            {
                case Values.Distance:
                    return ReturnCodes.NoError;

                default:
                    return ReturnCodes.ValueNotSupported;
            }
        }

        internal override ReturnCodes CheckValueSet_Instance(Values ValueID)
        {
            switch (ValueID)
            {
                case Values.Distance:
                    return ReturnCodes.NoError;

                default:
                    return ReturnCodes.ValueNotSupported;
            }
        }

        internal override double GetValue_Instance(Values ValueID, out bool IsValid)
        {
            double val;
            lock (m_locker)
            {
                IsValid = m_ConnectionFlag;
                switch (ValueID)
                {
                    case Values.Distance:
                        // The receiver already stores the distance in the application unit, so it
                        // is returned unchanged.
                        val = m_valDistanceMain;
                        break;

                    default:
                        val = -999999;
                        IsValid = false;
                        break;
                }
            }
            return val;
        }

        internal override MeasuringUnits GetValueUnit_Instance(Values ValueID)
        {
            // Every value, including unsupported ones, reports the ValvaRia distance unit.
            return MeasuringUnits.ValvaRiaDistanceUnit;
        }

        internal override ReturnCodes SetValue_Instance(Values ValueID, double value)
        {
            switch (ValueID)
            {
                case Values.Distance:
                    return SetDistance(value, false);
                default:
                    return ReturnCodes.ValueNotSupported;
            }
        }

        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            ObjectTableEntry ot = new ObjectTableEntry(objectID);
            switch (objectID)
            {
                // The permanent distance can be toggled and switched but not moved, which matches
                // ObjectToggle and ObjectOnOff.
                case OSDObjects.Ir2OSD_Perm:
                    ot.Supported = true;
                    ot.CanToggle = true;
                    ot.CanOnOff = true;
                    ot.CanPosition = false;
                    ot.CanToggleContent = false;
                    ot.CanFormat = false;
                    break;

                // These five fields only support content toggling, matching the cases in
                // ToggleFieldContent; every other object keeps the default entry.
                case OSDObjects.IR2OSD_ProjectBar:
                case OSDObjects.IR2OSD_Length:
                case OSDObjects.IR2OSD_Date:
                case OSDObjects.IR2OSD_Time:
                case OSDObjects.IR2OSD_Menu:
                    ot.Supported = true;
                    ot.CanToggle = false;
                    ot.CanOnOff = false;
                    ot.CanPosition = false;
                    ot.CanToggleContent = true;
                    ot.CanFormat = false;
                    break;
            }
            return ot;
        }

        // QueryFeature wird einmal für jeden im ValvaRia konfigurierten Device aufgerufen...
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                case Functions.QueryScreenCharWidth:
                    return cScreenWidth;

                case Functions.QueryScreenCharHeight:
                    return cScreenHeight;

                default:
                    return 0;
            }
        }


        //********** local functions ***************

        // Deinit overlay device
        private ReturnCodes DEInit()
        {
            // Builds the same CINF request the background task sends; its reply is parsed in
            // cs_evByteArrived.
            byte[] telBuf = new byte[3];
            telBuf[0] = SOH;
            telBuf[1] = (byte)TelegramIDs.CINF;
            telBuf[2] = EOT;
            cs.AddTelegramToQueue(telBuf, 0, cTimeoutResponse, TelegramIDs.CINF, m_TelNo++);

            return ReturnCodes.NoError;
        }


        // clear content of whole OSD LCD screen
        private ReturnCodes ClearScreen()
        {
            byte[] telBuf;
            // With the permanent distance on, LT is sent; otherwise LE is sent.
            if (m_bStateDistMain)
                telBuf = new byte[] { SOH, (byte)TelegramIDs.LT, EOT };
            else
                telBuf = new byte[] { SOH, (byte)TelegramIDs.LE, EOT };

            cs.AddTelegramToQueue(telBuf, 0, cRetryCnt, TelegramIDs.LE, m_TelNo++);
            // The line count restarts at zero, so the next WriteTextXY counts rows from the top
            // again.
            m_ScreenLineCounter = 0;

            return ReturnCodes.NoError;
        }

        private ReturnCodes WriteTextXY(int X, int Y, int colormix, string Text, bool ConvertCharset)
        {
            // check input range
            if (Y > cScreenHeight) return ReturnCodes.NoError;
            // PDR coordinates are starting at 1, while ValvaRia is starting at 0
            Y--;
            // For example, X 3 and Y 2 become 2 and 1.
            X--;

            // X-offset
            if (X > 0)
                Text = "".PadLeft(X, ' ') + Text;
            // write new text lines w/ filled blanks
            while (Y > m_ScreenLineCounter)
            {
                Text = "\r\n" + Text;
                m_ScreenLineCounter++;
            }
            // Counts the line written by this call, which is ended by the CR LF in telBuf2.
            m_ScreenLineCounter++;

            byte[] telBuf0 = new byte[] { SOH };
            byte[] telBuf1 = m_encoding.GetBytes(Text);         // tDEIF_RD
            byte[] telBuf2 = new byte[] { 0x0D, 0x0A, 0x04 };         // Next Line, Return/Linefeed, End Of Text
            // The telegram is SOH, the encoded text, then CR, LF and EOT.
            byte[] telBuf = new byte[telBuf0.Length + telBuf1.Length + telBuf2.Length];

            Buffer.BlockCopy(telBuf0, 0, telBuf, 0, telBuf0.Length);
            Buffer.BlockCopy(telBuf1, 0, telBuf, telBuf0.Length, telBuf1.Length);
            Buffer.BlockCopy(telBuf2, 0, telBuf, telBuf0.Length + telBuf1.Length, telBuf2.Length);

            cs.AddTelegramToQueue(telBuf, 0, 0, TelegramIDs.LD, m_TelNo++);
            // The caller is blocked for 100 ms after each text line is queued.
            Thread.Sleep(100);
            return ReturnCodes.NoError;
        }

        private ReturnCodes DeleteTextXY(int X, int Y, int Length)
        {
            // Delete doesn't exist for PDR with non-ttxt firmware
            return ReturnCodes.NoError;
        }

        private ReturnCodes ObjectToggle(OSDObjects obj)
        {
            // Only the permanent distance can be toggled; other objects pass false and ObjectOnOff
            // then rejects them with ObjectIDNotFound.
            bool bState;
            switch(obj)
            {
                case OSDObjects.Ir2OSD_Perm:
                    bState = !m_bStateDistMain;
                    break;
                default:
                    bState = false;
                    break;
            }

            return ObjectOnOff(obj, bState);
        }

        private ReturnCodes ObjectOnOff(OSDObjects obj, bool bState)
        {

            switch (obj)
            {
                case OSDObjects.Ir2OSD_Perm:
                    // The new state is stored first so the project bar mask written next, and any
                    // later ClearScreen, use it.
                    m_bStateDistMain = bState;
                    WriteMask(ValvaRiaCOMM.MaskTypes.ProjectBar, null, 0, 0);
                    break;
                default:
                    return (ReturnCodes.ObjectIDNotFound);
            }

            return ReturnCodes.NoError;
        }

        private ReturnCodes ObjectSetPos(OSDObjects obj, int X, int Y)
        {
            // Not possible with PDR, nothing to do here
            return ReturnCodes.NoError;
        }

        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            if (isSatDistance) return ReturnCodes.ValueNotSupported;
            // Converted to tenths and into the device unit before formatting, e.g. 12.34 in both
            // meter units becomes 123.4.
            newDistance *= 10;
            AdjustDistanceFromAppUnit(ref newDistance);

            // format string e.g. "+00010",[start(2);data(7)]
            string sign = newDistance >= 0 ? "+" : "";
            // The cast truncates toward zero, so 123.4 becomes "+00123" and -5.0 becomes "-00005".
            string logStr = sign + ((int)newDistance).ToString("00000");

            // The telegram is SOH, the LP command byte, the signed distance text, then EOT.
            byte[] data0 = new byte[] { SOH, (byte)TelegramIDs.LP };
            byte[] data1 = m_encoding.GetBytes(logStr);
            byte[] data2 = new byte[] { EOT };

            byte[] data = new byte[data0.Length + data1.Length + data2.Length];
            Buffer.BlockCopy(data0, 0, data, 0, data0.Length);
            Buffer.BlockCopy(data1, 0, data, data0.Length, data1.Length);
            Buffer.BlockCopy(data2, 0, data, data0.Length + data1.Length, data2.Length);

            cs.AddTelegramToQueue(data, 0, 0, TelegramIDs.LP, m_TelNo++);

            return ReturnCodes.NoError;
        }

        private ReturnCodes ToggleFieldContent(OSDObjects field)
        {
            byte[] telBuf;
            switch (field)
            {
                // Each field has its own command byte; the date and time fields also redraw the
                // project bar mask afterwards.
                case OSDObjects.IR2OSD_Menu:
                    telBuf = new byte[] { SOH, (byte)TelegramIDs.LI, EOT };
                    cs.AddTelegramToQueue(telBuf, 0, 0, TelegramIDs.LI, m_TelNo++);
                    break;
                case OSDObjects.IR2OSD_Date:
                    telBuf = new byte[] { SOH, (byte)TelegramIDs.LA, EOT };
                    cs.AddTelegramToQueue(telBuf, 0, 0, TelegramIDs.LA, m_TelNo++);
                    WriteMask(ValvaRiaCOMM.MaskTypes.ProjectBar, null, 0, 0);
                    break;
                case OSDObjects.IR2OSD_Time:
                    telBuf = new byte[] { SOH, (byte)TelegramIDs.LB, EOT };
                    cs.AddTelegramToQueue(telBuf, 0, 0, 68, m_TelNo++);
                    WriteMask(ValvaRiaCOMM.MaskTypes.ProjectBar, null, 0, 0);
                    break;
                case OSDObjects.IR2OSD_Length:
                    telBuf = new byte[] { SOH, (byte)TelegramIDs.LG, EOT };
                    cs.AddTelegramToQueue(telBuf, 0, 0, TelegramIDs.LG, m_TelNo++);
                    break;
                case OSDObjects.IR2OSD_ProjectBar:
                    telBuf = new byte[] { SOH, 14, EOT };
                    cs.AddTelegramToQueue(telBuf, 0, 0, 14, m_TelNo++);
                    break;

                default:
                    // Objects without a command here are rejected and nothing is queued.
                    return (ReturnCodes.ObjectIDNotFound);
            }
            return ReturnCodes.NoError;
        }

        //*********************************************************
        // Main timer function
        // called every 50ms
        internal override void BackgroundTask_Instance(int TickCount)
        {
            try
            {
                // The unchecked difference keeps the comparison correct when TickCount wraps past
                // int.MaxValue.
                if (unchecked(TickCount - m_GetDistMainTimer) > 0)
                {
                    m_GetDistMainTimer = TickCount + cDistMainQueryTime;
                    // Each poll is the same CINF telegram that DEInit sends.
                    byte[] telBuf = new byte[] { SOH, (byte)TelegramIDs.CINF, EOT };
                    cs.AddTelegramToQueue(telBuf, 0, cTimeoutResponse, TelegramIDs.CINF, m_TelNo++);
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.DeviceInterface, CLASS_NAME, "BackgroundTask", "", ex);
            }
        }

        private void cs_evTimeout()
        {
            // Counts the timeout, marks values invalid and drops any partially received frame.
            m_Timeouts++;
            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }
            m_RecState = 0;
        }

        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
            // Restarted whenever the queue reports a telegram as sent.
            m_ResponseTimer.Restart();
        }


        private void cs_evByteArrived(byte bin)
        {
            switch (m_RecState)
            {
                case 0:
                    // Bytes outside a frame are ignored until SOH arrives.
                    if (bin == SOH)   // Telegram Start
                    {
                        m_RecState = 1;
                        m_RecDataIndex = 0;
                    }
                    break;
                case 1:
                    if (bin == EOT)   // Telegram End
                    {
                        lock (m_locker)
                        {
                            m_ConnectionFlag = true;
                            // Marks the connection alive and lets the queue move on to the next
                            // telegram.
                            cs.ResponseFound = true;        // OK, send next telegram
                            // The first six payload bytes hold the distance in tenths, e.g.
                            // "+00123" parses to 123 and is stored as 12.3.
                            string sDist = m_encoding.GetString(m_RecData, 0, 6);
                            // On a parse failure the distance becomes 0, the unit is left as it
                            // was and no unit conversion is made.
                            if (!double.TryParse(sDist, out m_valDistanceMain))
                            {
                                m_valDistanceMain = 0;
                                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Trace, clsCore.enmClassTypes.DeviceInterface, CLASS_NAME, "cs_evByteArrived", "can't parse data string: " + sDist);
                            }
                            else
                            {
                                // Payload byte 15 selects the device unit: 'E' means feet, 'M'
                                // means meter, and any other byte keeps the previous unit.
                                switch(m_RecData[15])
	                            {
	                                case (byte)'E':
                                        m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.feet;
                                        break ;
	                                case (byte)'M':
                                        m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;
                                        break ;
                                }
                                // Tenths become whole units, which are then converted into the
                                // application unit.
                                m_valDistanceMain /= 10 ;
                                AdjustDistanceToAppUnit( ref m_valDistanceMain ) ;
                            }
                            // Back to waiting for SOH, whether or not the reply could be parsed.
                            m_RecState = 0;
                            m_RecDataIndex = 0;
                        }
                    }
                    else    // receive data
                    {
                        // Payload bytes are stored without the SOH marker.
                        m_RecData[m_RecDataIndex++] = bin;
                        // After 51 payload bytes without EOT, the frame is abandoned and the
                        // receiver waits for a new SOH.
                        if (m_RecDataIndex > 50)
                        {
                            m_RecState = 0;  // no EOT found
                            return;
                        }
                    }
                    break;
                default:
                    // Any unexpected state falls back to waiting for SOH.
                    m_RecState = 0;
                    break;
            }
        }
    }
}
