/*
 * Reads a cable length from a reel counter over a serial port and offers it as the main distance.
 * Init_Instance opens the port through clsSerial and subscribes cs_evByteArrived. That handler
 * assembles each frame byte by byte: start byte, length, recipient, sender, command, payload and
 * checksum. When the checksum matches, it calls EvaluateData under m_locker to parse
 * comma-separated text. BackgroundTask_Instance acts as a watchdog: m_ResponseTimer restarts after
 * each complete frame, and once it passes 1500 ms, cs_evTimeout clears the connection flag and
 * resets the parser. Setting the distance only stores an offset, which GetValue_Instance adds.
 */
using System;
using System.Text;
using System.Security;
using System.Diagnostics;
using System.IO.Ports;

using ValvaRia.VideoInterfaces;
using TORLATIX.Core;

namespace TORLATIX.MiraRio
{
    class Device_IJXreel : DeviceBase
    {
        const string CLASS_NAME = "Device_IJXreel";
        private readonly object m_locker = new object();

        const int cScreenWidth = 0;
        const int cScreenHeight = 0;
        const int cScreenXOffset = 0;
        const int cScreenYOffset = 0;

        /// <summary>
        /// Milliseconds without a complete frame after which BackgroundTask_Instance raises a
        /// timeout; cRetryCnt is passed to clsSerial.Init.
        /// </summary>
        const int cTimeoutResponse = 1500;
        const int cRetryCnt = 3;

        const byte STX = 0x02;

        /// <summary>
        /// Parser state: 0 waits for STX, 1 for the length, 2 for the recipient, 3 for the sender,
        /// 4 for the command, 5 for the payload and 6 for the checksum; the fields below hold the
        /// frame in progress.
        /// </summary>
        int m_RecState;
        int m_RecCmd;
        int m_RecDataLen;
        int m_RecChkSum;
        int m_RecDataIndex;
        /// <summary>
        /// Payload buffer; the length check in state 1 keeps m_RecDataLen within its 250 bytes, so
        /// state 5 cannot write past the end.
        /// </summary>
        byte[] m_RecData = new byte[250];
        byte m_RecDST;
        byte m_RecSRC;

        Stopwatch m_ResponseTimer = new Stopwatch();

        private string m_VersionInfo = "";
        private double m_valDistanceMain;
        /// <summary>
        /// Added to the parsed distance on every read; set only by SetDistance and kept across
        /// frames.
        /// </summary>
        private double m_valDistanceMainOffset;


        private bool m_Logging;
        private bool m_LoggingBK;
        private int m_Baudrate;
        /// <summary>
        /// Decoded payload text and its fields from the last complete frame, read by EvaluateData.
        /// </summary>
        string m_RecPackageData;
        string[] m_RecPackageDataFields;

        internal override ReturnCodes PreInit_Instance()
        {
            m_encoding = System.Text.Encoding.GetEncoding(1252);
            m_DevDistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;
            m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName);
            m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName);
            m_Baudrate = Settings.GetDeviceSettingInt(Settings.DevSettings.Baudrate, m_DeviceInfo.InternalName);
            // A Baudrate setting of 0 falls back to 19200; the rate in use is always logged.
            if (m_Baudrate == 0)
                m_Baudrate = 19200;
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.IntComm, CLASS_NAME, "PreInit_Instance", "Baudrate: " + m_Baudrate.ToString());

            return ReturnCodes.Ok;
        }

        internal override ReturnCodes Init_Instance()
        {
            // Shutdown is called first when an object from an earlier Init remains.
            if (cs != null)
                Shutdown();

            cs = new clsSerial();
            // Opens the configured port with 8 data bits, no parity, one stop bit and no
            // handshake. On failure, no handlers are attached and DeviceInitFailed is returned.
            if (cs.Init(m_DeviceInfo.Port, m_Baudrate, Parity.None, 8, StopBits.One, Handshake.None, "IJXreel", cRetryCnt) == false)
                return ReturnCodes.DeviceInitFailed;

            cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
            cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
            cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);
            // Starts the watchdog, so a device that sends nothing is reported as timed out about
            // 1500 ms after init.
            m_ResponseTimer.Restart();
            return ReturnCodes.Ok;
        }

        internal override void Shutdown_Instance()
        {
            if (cs != null)
                cs.Close();

            cs = null;
        }

        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            if (functionID == Functions.SetAppDistanceUnit)
                return ReturnCodes.Ok;

            return ReturnCodes.NotSupported;
        }

        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            if (functionID == Functions.SetAppDistanceUnit)
                return SetAppDistanceUnit((ValvaRiaCOMM.DistanceUnits)i1);

            return ReturnCodes.NotSupported;
        }

        /// <summary>
        /// Only MainDistance can be read or written; in GetValue_Instance, any other ID yields
        /// -999999 with IsValid false.
        /// </summary>
        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            if (valueID == Values.MainDistance)
                return ReturnCodes.Ok;

            return ReturnCodes.NotSupported;
        }
        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            if (valueID == Values.MainDistance)
                return ReturnCodes.Ok;

            return ReturnCodes.NotSupported;
        }

        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            lock (m_locker)
            {
                IsValid = m_ConnectionFlag;

                // The stored offset is applied on every read; for example, a parsed 12.5 plus an
                // offset of -12.0 returns 0.5.
                if (valueID == Values.MainDistance)
                    return (m_valDistanceMain + m_valDistanceMainOffset);
            
                IsValid = false;
                return (-999999);
            }
        }

        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
            return MeasuringUnits.Meters;
        }

        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            if (valueID == Values.MainDistance)
                return (SetDistance(value, false));

            return ReturnCodes.NotSupported;
        }

        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            return (new ObjectTableEntry(objectID));
        }

        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                case (Functions)1000://ColorFormats.ScreenOffsetX:
                    return (0);
                case (Functions)1001://ColorFormats.ScreenOffsetY:
                    return (0);
            }

            return (0);
        }

        internal override string GetDeviceID()
        {
            return m_VersionInfo;
        }   
     
        private ReturnCodes DEInit()
        {
            if (m_Logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.IntComm, CLASS_NAME, "DEInit", "");
            

            return (ReturnCodes.Ok);
        }


        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
            if (isSatDistance)
                return ReturnCodes.NotSupported;

            // The reel counter itself is never reset; the offset is stored so that GetValue
            // returns newDistance from now on. For example, reading 12.0 and setting 0 gives an
            // offset of -12.0. Both values are already in the application unit.
            m_valDistanceMainOffset = newDistance - m_valDistanceMain;
            return ReturnCodes.Ok;

        }

        internal override void BackgroundTask_Instance(int TickCount)
        {
            // The timer restarts after every finished frame, so this fires only after 1500 ms
            // without one. It repeats every 1500 ms while that lasts, because cs_evTimeout
            // restarts the timer.
            if (m_ResponseTimer.ElapsedMilliseconds > cTimeoutResponse)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.IntComm, CLASS_NAME, "BackgroundTask", "Receiver timeout");
                cs_evTimeout();
            }
        }

        private void cs_evTimeout()
        {
            // Counts both timeout events from clsSerial and expiries of the watchdog in
            // BackgroundTask_Instance.
            m_Timeouts++;

            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }
            // Returning to state 0 discards any partly received frame, so the next STX starts a
            // new one.
            m_RecState = 0; //reset
            m_ResponseTimer.Restart();
        }
        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
        }

        void cs_evByteArrived(byte bin)
        {
            int checkSum;
            switch (m_RecState)
            {
                case 0:
                    // Bytes other than STX outside a frame are logged and skipped one at a time
                    // until STX arrives.
                    if (bin == STX)
                        m_RecState = 1; //length
                    else
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.IntComm, CLASS_NAME, "cs_evByteArrived", "invalid startbyte: 0x" + bin.ToString("X"));
                    break;
                case 1: //length
                    if (m_LoggingBK)
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.IntComm, CLASS_NAME, "cs_evByteArrived", "Package length: " + bin.ToString());

                    // Subtracting 4 from the length byte gives the number of payload bytes read in
                    // state 5; for example, 20 gives 16. Only length bytes 5 to 254 pass the
                    // check.
                    m_RecDataLen = bin - 4; //length without STX, LEN and CHKSUM
                    if (m_RecDataLen < 1 || m_RecDataLen > m_RecData.Length)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.IntComm, CLASS_NAME, "cs_evByteArrived", "invalid package length: " + bin.ToString());
                        m_RecState = 0;
                        break;
                    }
                    m_RecState = 2; //recipient
                    break;
                case 2: //dest
                    if (m_LoggingBK)
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.IntComm, CLASS_NAME, "cs_evByteArrived", "Recipient ID: 0x" + bin.ToString("X"));

                    m_RecDST = bin;
                    m_RecState = 3; //sender
                    break;
                case 3: //source
                    if (m_LoggingBK)
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.IntComm, CLASS_NAME, "cs_evByteArrived", "Sender ID: 0x" + bin.ToString("X"));

                    m_RecSRC = bin;
                    m_RecState = 4; //cmd
                    break;
                case 4: //cmd
                    if (m_LoggingBK)
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.IntComm, CLASS_NAME, "cs_evByteArrived", "Package type: " + bin.ToString("X"));

                    m_RecCmd = bin;
                    // Resetting the index here makes each payload start at the beginning of the
                    // buffer.
                    m_RecDataIndex = 0;
                    m_RecState = 5; //data starts
                    break;
                case 5: //data                    
                    m_RecData[m_RecDataIndex] = bin;
                    m_RecDataIndex++;
                    if (m_RecDataIndex == m_RecDataLen) //data (payload) received completely
                    {
                        // All payload bytes except the last are decoded as code page 1252 text,
                        // but the checksum still covers every payload byte.
                        m_RecPackageData = m_encoding.GetString(m_RecData, 0, m_RecDataLen-1);
                        // When clsGbz.DECSEP is a comma, field commas become semicolons before
                        // ReplaceDecSep is applied, and the text is split on semicolons; otherwise
                        // it is split on commas.
                        if (clsGbz.DECSEP == ",")
                        {
                            m_RecPackageData = m_RecPackageData.Replace(',', ';');
                            m_RecPackageData = clsGbz.ReplaceDecSep(m_RecPackageData);
                            m_RecPackageDataFields = m_RecPackageData.Split(';');
                        }
                        else
                        {
                            m_RecPackageDataFields = m_RecPackageData.Split(',');
                        }
						
						if (m_LoggingBK)
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.IntComm, CLASS_NAME, "cs_evByteArrived", "Package data: " + BitConverter.ToString(m_RecData, 0, m_RecDataLen));
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.IntComm, CLASS_NAME, "cs_evByteArrived", "Package data: " + m_RecPackageData);
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.IntComm, CLASS_NAME, "cs_evByteArrived", "Package data fields: " + m_RecPackageDataFields.Length.ToString());
                        }
                        m_RecState = 6;//checksum
                    }
                    break;
                case 6:
                    m_RecChkSum = bin;
                    // The checksum is the low byte of the sum of recipient, sender, command and
                    // all payload bytes, without STX or the length byte; for example, 0x01 + 0x02
                    // + 0x06 + payload 0xFF = 0x108, which is masked to 0x08.
                    checkSum = 0;
                    checkSum += m_RecDST;
                    checkSum += m_RecSRC;
                    checkSum += m_RecCmd;
                    for (int i = 0; i < m_RecDataLen; i++)
                        checkSum += m_RecData[i];

                    checkSum &= 0xFF;
                    if (m_RecChkSum == checkSum)
                    {
                        if (m_LoggingBK)
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.IntComm, CLASS_NAME, "cs_evByteArrived", "CRC ok: 0x" + m_RecChkSum.ToString("X"));
                    }
                    else
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.IntComm, CLASS_NAME, "cs_evByteArrived", "CRC not ok. Received: 0x" + m_RecChkSum.ToString("X") + ", calculated: " + checkSum.ToString("X"));
                        //data invalid
                    }
                    // The data is evaluated and the connection marked valid only when the checksum
                    // matches; a mismatching frame is logged and dropped.
                    lock (m_locker)
                    {
                        if (m_RecChkSum == checkSum)
                        {
                            m_ConnectionFlag = true;
                            EvaluateData();
                        }
                        m_RecState = 0;
                    }
                    if (m_LoggingBK)
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.IntComm, CLASS_NAME, "cs_evByteArrived", "response time: " + m_ResponseTimer.ElapsedMilliseconds.ToString() + ", cmd: 0x" + m_RecCmd.ToString("X"));
                    // TelReceived is set and the watchdog restarted after every complete frame,
                    // even one whose checksum failed.
                    cs.TelReceived = true;
                    m_ResponseTimer.Restart();
                    break;
                default:
                    m_RecState = 0;
                    break;
            }
        }

        /// <summary>
        /// Runs under m_locker from the checksum step. Only command 0x06 carries the distance, read
        /// from the seventh of at least ten fields. double.TryParse without a culture uses the
        /// current culture's number format. The parsed value is then converted in place from the
        /// device unit into the application unit.
        /// </summary>
        void EvaluateData()
        {
            if (m_RecCmd == 0x06)
            {
                if (m_RecPackageDataFields.Length < 10)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.IntComm, CLASS_NAME, "EvaluateData", "at least 10 data fields expected. Received: " + m_RecPackageDataFields.Length.ToString());
                    return;
                }
                // If parsing fails, the previous distance is kept.
                double parsedDistance;
                if (!double.TryParse(m_RecPackageDataFields[6], out parsedDistance))
                    return;
                m_valDistanceMain = parsedDistance;
                if (m_LoggingBK)
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.IntComm, CLASS_NAME, "EvaluateData", "Unwound cable: " + m_valDistanceMain.ToString());

                AdjustDistanceToAppUnit(ref m_valDistanceMain);
            }
            else
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.IntComm, CLASS_NAME, "cs_evByteArrived", "unknown cmd: 0x" + m_RecCmd.ToString("X"));
        }
    }
}
