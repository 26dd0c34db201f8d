/*
 * Polls a serial-attached device for six measurements and keeps their latest decoded values for
 * callers. BackgroundTask_Instance queues one fixed 4-byte request per measurement on its own
 * timer, and the serial object reports incoming bytes through cs_evByteArrived. That handler
 * reassembles STX-command-data-ETX replies, scales the data byte by the command letter and stores
 * the result under m_locker. GetValue_Instance reads those results under the same lock, with
 * validity taken from the connection flag. Init_Instance must run before the background task,
 * because the task uses the serial object without a null check.
 */
using System;
using System.Diagnostics;
using System.IO.Ports;
using ValvaRia.VideoInterfaces;

using TORLATIX.Core;

#pragma warning disable 162

namespace TORLATIX.MiraRio
{
    // device specific notes:
    // CLASS_NAME:                        Unique class name, should be the same name as the class & file name
    // cScreenWidth:                      Screen width of backdropload
    // cScreenHeight:                     Screen height of backdropload
    // cTimeoutResponse:                  Time in ms to wait for a response from a serial device
    // cRetryCnt:                         No. of retries passed to the serial port initialisation

    internal class Device_Gullyver : DeviceBase
    {
        private const string CLASS_NAME = "Device_Gullyver";

        private const int cScreenWidth = 0;
        private const int cScreenHeight = 0;

        private const int cScreenXOffset = -1;
        private const int cScreenYOffset = -1;

        private const int cTimeoutResponse = 300;
        private const int cRetryCnt = 1;
        private const int cInclinationLQueryTime = 250;
        private const int cInclinationTQueryTime = 250;
        private const int cPanQueryTime = 250;
        private const int cTiltQueryTime = 250;
        private const int cCurrentQueryTime = 250;
        private const int cHubQueryTime = 250;

        /// <summary>
        /// Frame delimiters for both directions: each request and each reply is exactly STX, a
        /// command letter, one data byte, ETX.
        /// </summary>
        private const byte STX = 0x02;
        private const byte ETX = 0x03;

        /// <summary>
        /// Guards m_ConnectionFlag and the six m_val fields, which are written by the byte-arrival
        /// handler and read by GetValue_Instance.
        /// </summary>
        private readonly object m_locker = new object();
        /// <summary>
        /// Restarted each time a telegram is sent; its elapsed time is only read for the debug log
        /// line when a reply completes.
        /// </summary>
        private Stopwatch m_ResponseTimer = new Stopwatch();

        /// <summary>
        /// Incremented for every queued request and passed to the serial queue as the telegram's
        /// unique id.
        /// </summary>
        private int m_TelNo;
        /// <summary>
        /// Receiver state: 0 waits for STX, 1 expects the command byte, 2 the data byte, 3 the
        /// closing ETX.
        /// </summary>
        private int m_RecState;
        private byte m_RecCmd;
        private byte m_RecData;

        private double m_valInclinationL;
        private double m_valInclinationT;
        private double m_valPan;
        private double m_valTilt;
        private double m_valCurrent;
        private double m_valHub;

        /// <summary>
        /// Next tick value at which each request is due; all start at 0, so each request is sent on
        /// the first background tick whose TickCount is positive.
        /// </summary>
        private int m_GetInclinationLTimer;
        private int m_GetInclinationTTimer;
        private int m_GetPanTimer;
        private int m_GetTiltTimer;
        private int m_GetCurrentTimer;
        private int m_GetHubTimer;

        /// <summary>
        /// Full-scale angles used to turn the 7-bit magnitude of a reply into degrees; loaded once
        /// in PreInit_Instance.
        /// </summary>
        private double m_RangeTilt;
        private double m_RangePan;
        private double m_RangeIncT;
        private double m_RangeIncL;

        private bool m_LoggingBK;

        //*****************************************************************************************************
        internal override ReturnCodes PreInit_Instance()
        {
            // A setting of 0 is replaced by a built-in default, so 0 can never be used as a range.
            // The inclination-L default is negative, which makes a reply without the sign bit
            // decode to a negative angle.
            m_RangeTilt = Settings.GetDeviceSettingInt(Settings.DevSettings.RangeTilt, m_DeviceInfo.InternalName);
            if (m_RangeTilt == 0) m_RangeTilt = 270;
            m_RangePan = Settings.GetDeviceSettingInt(Settings.DevSettings.RangePan, m_DeviceInfo.InternalName);
            if (m_RangePan == 0) m_RangePan = 180;
            m_RangeIncT = Settings.GetDeviceSettingInt(Settings.DevSettings.RangeInclinationT, m_DeviceInfo.InternalName);
            if (m_RangeIncT == 0) m_RangeIncT = 60;
            m_RangeIncL = Settings.GetDeviceSettingInt(Settings.DevSettings.RangeInclinationL, m_DeviceInfo.InternalName);
            if (m_RangeIncL == 0) m_RangeIncL = -20;
            m_LoggingBK = Settings.GetDeviceSettingBool(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName);
            return ReturnCodes.DONE;
        }

        //*****************************************************************************************************
        internal override ReturnCodes Init_Instance()
        {
            // An existing serial object is shut down before a new one is created, so calling
            // Init_Instance again does not leave a second port open.
            if (cs != null) Shutdown();
            cs = new clsSerial();
            // The port is opened with fixed settings of 19200 baud, 8 data bits, no parity, one
            // stop bit and no handshake. If this fails, the method returns before any event
            // handler is attached.
            if (!cs.Init(m_DeviceInfo.Port, 19200, Parity.None, 8, StopBits.One, Handshake.None, "Gullyver", cRetryCnt))
                return ReturnCodes.DEVICE_INIT_FAILED;
            cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
            cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
            cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);
            DEInit();
            return ReturnCodes.DONE;
        }

        //*****************************************************************************************************
        internal override void Shutdown_Instance()
        {
            if (cs != null) cs.Close();
            cs = null;
        }

        //*****************************************************************************************************
        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            switch (functionID)
            {
                case Functions.DISABLE_ERROR_OVERLAY:
                    return ReturnCodes.DONE;
                default:
                    return ReturnCodes.VALUE_NOT_SUPPORTED;
            };
        }

        //*****************************************************************************************************
        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            switch (functionID)
            {
                case Functions.DISABLE_ERROR_OVERLAY:
                    // DEInit does nothing and always returns DONE, so this call always succeeds.
                    return DEInit();                    
                default:
                    break;
            }
            return ReturnCodes.VALUE_NOT_SUPPORTED;
        }

        //*****************************************************************************************************
        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            switch (valueID)
            {
                case Values.INCLINATION_L:
                case Values.INCLINATION_T:
                case Values.PAN:
                case Values.TILT:
                case Values.CURRENT:
                case Values.HUB:
                    return ReturnCodes.DONE;

                default:
                    break;
            };
            return ReturnCodes.VALUE_NOT_SUPPORTED;
        }

        //*****************************************************************************************************
        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            // No value can be set on this device; every id gives VALUE_NOT_SUPPORTED, which
            // matches SetValue_Instance.
            switch (valueID)
            {
                default:
                    break;
            };
            return ReturnCodes.VALUE_NOT_SUPPORTED;
        }

        //*****************************************************************************************************
        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            double valRet;

            lock (m_locker)
            {
                // Validity reflects only whether the most recent exchange succeeded, not when the
                // stored value was last updated. A value stays readable after a timeout but is
                // flagged invalid.
                IsValid = m_ConnectionFlag;
                switch (valueID)
                {
                    case Values.INCLINATION_L:
                        valRet = m_valInclinationL;
                        break;

                    case Values.INCLINATION_T:
                        valRet = m_valInclinationT;
                        break;

                    case Values.PAN:
                        valRet = m_valPan;
                        break;

                    case Values.TILT:
                        valRet = m_valTilt;
                        break;

                    case Values.CURRENT:
                        valRet = m_valCurrent;
                        break;

                    case Values.HUB:
                        valRet = m_valHub;
                        break;

                    default:
                        // Unknown ids return this sentinel and are always flagged invalid,
                        // whatever the connection state.
                        valRet = -999999;
                        IsValid = false;
                        break;
                };
            }
            return valRet;
        }

        //*****************************************************************************************************
        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            // Inclination values are percent slopes after decoding but report NONE here; only pan
            // and tilt have an angle unit.
            switch (valueID)
            {
                case Values.PAN:
                case Values.TILT:
                    return MeasuringUnits.DEGREES_ANGLE;

                case Values.CURRENT:
                case Values.HUB:
                    return MeasuringUnits.PERCENT;

                default:
                    break;
            }
            return MeasuringUnits.NONE;
        }

        //*****************************************************************************************************
        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            switch (valueID)
            {
                default:
                    break;
            }
            return ReturnCodes.VALUE_NOT_SUPPORTED;
        }

        //*****************************************************************************************************
        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            return new ObjectTableEntry(objectID);
        }

        //*****************************************************************************************************
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                case Functions.QUERY_MAX_SCREEN_WIDTH:              // (i1=0)
                    // Both screen sizes are 0, so callers get 0 for width and height just as they
                    // do for any other query.
                    return cScreenWidth;

                case Functions.QUERY_MAX_SCREEN_HEIGHT:             // (i1=0)
                    return cScreenHeight;

                default:
                    break;
            };
            return 0;
        }

        //*****************************************************************************************************
        private ReturnCodes DEInit()
        {
            return ReturnCodes.DONE;
        }

        //*****************************************************************************************************
        internal override void BackgroundTask_Instance(int TickCount)
        {
            try
            {
                // The wrapped subtraction keeps the comparison correct when the tick counter rolls
                // over from int.MaxValue to negative values, as long as the interval is far below
                // half the int range.
                if (unchecked(TickCount - m_GetInclinationLTimer) > 0)
                {
                    // The next due time is counted from the current tick rather than the old due
                    // time, so late ticks delay the schedule instead of causing catch-up bursts.
                    m_GetInclinationLTimer = TickCount + cInclinationLQueryTime;
                    byte[] sTel = { STX, (byte)'E', 0x00, ETX };
                    // The inclination-L request is the only one sent without checking
                    // m_ConnectionFlag. While disconnected, it is the sole probe, and a valid
                    // reply sets the flag again, which re-enables the other five requests.
                    cs.AddTelegramToQueue(sTel, 0, cTimeoutResponse, (int)'E', m_TelNo++);
                }

                // The other requests are queued only while the last exchange succeeded, so the
                // queue does not fill with requests that would time out.
                if (unchecked(TickCount - m_GetInclinationTTimer) > 0 && m_ConnectionFlag)
                {
                    m_GetInclinationTTimer = TickCount + cInclinationTQueryTime;
                    byte[] sTel = { STX, (byte)'D', 0x00, ETX };
                    cs.AddTelegramToQueue(sTel, 0, cTimeoutResponse, (int)'D', m_TelNo++);
                }

                if (unchecked(TickCount - m_GetPanTimer) > 0 && m_ConnectionFlag)
                {
                    m_GetPanTimer = TickCount + cPanQueryTime;
                    byte[] sTel = { STX, (byte)'B', 0x00, ETX };
                    cs.AddTelegramToQueue(sTel, 0, cTimeoutResponse, (int)'B', m_TelNo++);
                }

                if (unchecked(TickCount - m_GetTiltTimer) > 0 && m_ConnectionFlag)
                {
                    m_GetTiltTimer = TickCount + cTiltQueryTime;
                    byte[] sTel = { STX, (byte)'A', 0x00, ETX };
                    cs.AddTelegramToQueue(sTel, 0, cTimeoutResponse, (int)'A', m_TelNo++);
                }

                if (unchecked(TickCount - m_GetCurrentTimer) > 0 && m_ConnectionFlag)
                {
                    m_GetCurrentTimer = TickCount + cCurrentQueryTime;
                    byte[] sTel = { STX, (byte)'@', 0x00, ETX };
                    cs.AddTelegramToQueue(sTel, 0, cTimeoutResponse, (int)'@', m_TelNo++);
                }

                if (unchecked(TickCount - m_GetHubTimer) > 0 && m_ConnectionFlag)
                {
                    m_GetHubTimer = TickCount + cHubQueryTime;
                    byte[] sTel = { STX, (byte)'F', 0x00, ETX };
                    cs.AddTelegramToQueue(sTel, 0, cTimeoutResponse, (int)'F', m_TelNo++);
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed, so one failed tick does not stop later
                // polling.
                clsLogging.WriteException(clsCore.enmClassTypes.OPERATIONS_CONTROLLER, CLASS_NAME, "BackgrundTask", "", ex);
            }
        }

        //*****************************************************************************************************
        void cs_evTimeout()
        {
            // The timeout count is updated outside the lock; only the connection flag is
            // protected.
            m_Timeouts++;
            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }
            // Resetting the receiver drops any half-received frame, so bytes left over from the
            // timed-out reply cannot be joined with the next one.
            m_RecState = 0;
        }

        //*****************************************************************************************************
        void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
            // Time since last command
            m_ResponseTimer.Restart();
        }

        //*****************************************************************************************************
        void cs_evByteArrived(byte bin)
        {
            switch (m_RecState)
            {
                case 0:
                    // Bytes before an STX are ignored, which lets the receiver resynchronise on
                    // the next frame start.
                    if (bin == STX)
                        m_RecState = 1;
                    break;

                case 1:
                    m_RecCmd = bin;
                    m_RecState = 2;
                    break;

                case 2:
                    m_RecData = bin;
                    m_RecState = 3;
                    break;

                case 3:
                    // In state 3, any byte other than ETX is skipped and the state stays at 3. The
                    // command and data already stored are kept until an ETX arrives.
                    if (bin == ETX)
                    {
                        // Tells the serial object the pending request has been answered; this
                        // happens before decoding and does not depend on the command byte.
                        cs.ResponseFound = true;
                        m_RecState = 0;

                        if (m_LoggingBK)
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.OPERATIONS_CONTROLLER, CLASS_NAME, "cs_evByteArrived",
                                "response time: " + m_ResponseTimer.ElapsedMilliseconds.ToString() + ", cmd: 0x" + m_RecCmd.ToString("X") + ", val: 0x" + m_RecData.ToString("X"));
                        }

                        lock (m_locker)
                        {
                            // Any well-framed reply marks the link as connected, even one with an
                            // unknown command letter.
                            m_ConnectionFlag = true;
                            switch (m_RecCmd)
                            {
                                case (byte)'@':   // Current
                                    // Bit 7 is masked off and 0..127 maps linearly to 0..20; for
                                    // example, data 0x7F gives 20 and 0x40 gives 64 × 20 / 127 ≈
                                    // 10.08.
                                    m_valCurrent = ((m_RecData & 0x7F) * (20 / 127.0));
                                    break;

                                case (byte)'F':    // Hub
                                    // 0.390625 is 100 / 256, so the full byte maps to 0..99.6; for
                                    // example, 0x80 gives 50.
                                    m_valHub = m_RecData * 0.390625;
                                    break;

                                case (byte)'A':   // Tilt
                                    // The data byte is sign-magnitude: bit 7 is the sign and bits
                                    // 0–6 are the magnitude, scaled by range / 256. With the
                                    // default 270, 0x05 gives 5.27 degrees and 0x85 gives −5.27
                                    // degrees, so the magnitude cannot exceed 127 × 270 / 256 ≈
                                    // 133.9.
                                    if ((m_RecData & 0x80) == 0)
                                        m_valTilt = (m_RecData & 0x7F) * (m_RangeTilt / 256.0);
                                    else
                                        m_valTilt = (m_RecData & 0x7F) * (-m_RangeTilt / 256.0);
                                    break;

                                case (byte)'B':   // Pan
                                    if ((m_RecData & 0x80) == 0)
                                        m_valPan = (m_RecData & 0x7F) * (m_RangePan / 256.0);
                                    else
                                        m_valPan = (m_RecData & 0x7F) * (-m_RangePan / 256.0);
                                    break;

                                // The decoded angle is in degrees and is then converted to a
                                // percent slope. With the default 60, data 0x40 gives 64 × 60 /
                                // 256 = 15 degrees, and tan(15°) × 100 ≈ 26.79.
                                case (byte)'D':   // Inclination Y
                                    if ((m_RecData & 0x80) == 0)
                                        m_valInclinationT = (m_RecData & 0x7F) * (m_RangeIncT / 256.0);
                                    else
                                        m_valInclinationT = (m_RecData & 0x7F) * (-m_RangeIncT / 256.0);
                                    // This overwrites the angle with 100 × tan(angle), so the
                                    // stored value is a slope in percent, not degrees.
                                    m_valInclinationT = Math.Tan(m_valInclinationT * (Math.PI / 180)) * 100.0;
                                    break;

                                case (byte)'E':    // Inclination X
                                    // The default range is −20, so here a clear sign bit gives a
                                    // negative angle. For example, 0x40 gives 64 × −20 / 256 = −5
                                    // degrees, which ends as a slope of about −8.75.
                                    if ((m_RecData & 0x80) == 0)
                                        m_valInclinationL = (m_RecData & 0x7F) * (m_RangeIncL / 256.0);
                                    else
                                        m_valInclinationL = (m_RecData & 0x7F) * (-m_RangeIncL / 256.0);
                                    m_valInclinationL = Math.Tan(m_valInclinationL * (Math.PI / 180)) * 100.0;
                                    break;

                                default:
                                    break;
                            }
                        }
                    }
                    break;

                default:
                    // An unexpected state is reset to waiting for STX, so the receiver cannot stay
                    // stuck outside 0–3.
                    m_RecState = 0;
                    break;
            }
        }
    }
}
