/*
 * Reads measurement frames from a serial device and hands the numbers to the host framework as
 * values. Init_Instance opens the port and wires the byte, sent and timeout events. Each incoming
 * byte then goes through the cs_evByteArrived state machine, which checks the frame length and an
 * additive checksum, splits the payload text into fields, and has EvaluateData store the numbers
 * under m_locker. GetValue_Instance reads those numbers and the connection flag under the same
 * lock. BackgroundTask_Instance clears the flag when no good frame arrives within
 * cTimeoutResponse. Text commands only build byte frames and fill in their checksum byte, and
 * object switches only keep local on/off flags.
 */
using TORLATIX.Core;
using System;
using System.Linq;
using System.Text;
using System.Diagnostics;

using ValvaRia.VideoInterfaces;
using static TORLATIX.MiraRio.ValvaRiaCOMM;


namespace TORLATIX.MiraRio
{
    internal class Device_IJXrobot : DeviceBase
    {
        #region constants
       // version 2022.10.0.41: check on number of incoming data expanded to min 21
        
        private const string CLASS_NAME = "Device_IJXrobot";

        /// <summary>
        /// Screen size in character cells, reported through QueryFeature_Instance.
        /// </summary>
        private const int cScreenWidth = 40;
        private const int cScreenHeight = 15;
        private const int cScreenXOffset = 0;
        private const int cScreenYOffset = 0;
        /// <summary>
        /// Milliseconds without a valid frame before BackgroundTask_Instance raises a timeout.
        /// </summary>
        const int cTimeoutResponse = 500;   
        /// <summary>
        /// Passed to clsSerial.Init as its retry count.
        /// </summary>
        const int cRetryCnt = 3;

        const byte STX = 0x02;  //start byte for protocol frames
        #endregion
        #region private variables

        /// <summary>
        /// Guards the measured values and m_ConnectionFlag, which the byte handler writes and
        /// GetValue_Instance reads.
        /// </summary>
        readonly object m_locker = new object();

        /// <summary>
        /// Receive state: 0 waits for STX, then 1 length, 2 recipient, 3 sender, 4 package type, 5
        /// payload and 6 checksum. Every accepted or rejected frame sets it back to 0.
        /// </summary>
        int m_RecState = 0;

        int m_RecCmd = 0;

        /// <summary>
        /// Number of payload bytes collected in state 5. It is the length byte minus 4, and state 1
        /// only accepts results from 1 to 250.
        /// </summary>
        int m_RecDataLen = 0;

        int m_RecChkSum = 0;
        
        int m_RecDataIndex = 0;
        /// <summary>
        /// Holds up to 250 payload bytes. State 1 checks the length against this size, so the write
        /// index in state 5 stays inside the array.
        /// </summary>
        byte[] m_RecData = new byte[0xFA];

        /// <summary>
        /// Address bytes of the frame being received. They are only used as part of the checksum.
        /// </summary>
        byte m_RecDST = 0;
        byte m_RecSRC = 0;

        /// <summary>
        /// Measures time since Init_Instance, the last valid frame or the last timeout.
        /// BackgroundTask_Instance compares it with cTimeoutResponse.
        /// </summary>
        Stopwatch m_ResponseTimer = new Stopwatch();

        /// <summary>
        /// Returned by GetDeviceID and written to the screen by ShowIDText.
        /// </summary>
        string m_VersionInfo = "";

        /// <summary>
        /// On/off flag of the screen object. It starts on and is changed only through ObjectOnOff.
        /// </summary>
        bool m_bStateScreen = true;

       


        /// <summary>
        /// Latest parsed readings. Each keeps its last number until a newer type-1 frame with
        /// enough fields arrives, and is 0 before the first one.
        /// </summary>
        double m_valInclinationL = 0;
        double m_valInclinationT = 0;
        double m_valTemperature = 0;
        double m_valPressure = 0;
        double m_valElevatorHeight = 0;
        double m_valTilt = 0;
        double m_valRotate = 0;
        /// <summary>
        /// Raw pitch and roll in degrees, from which EvaluateData derives the two inclinations.
        /// GetValue_Instance does not return them directly.
        /// </summary>
        double m_valPitch = 0;
        double m_valRoll = 0;
        double m_valVelocity = 0;
        double m_valMilage = 0;
        double m_valTimeInUse = 0;


        bool m_bStateDistMain = false;
              
        /// <summary>
        /// Both are read in PreInit_Instance. m_Logging gates command tracing, and m_LoggingBK
        /// gates the detailed receive logs for each byte, frame and field.
        /// </summary>
        bool m_Logging = false;
        bool m_LoggingBK = false;

        // for backward compatibility in pre-beta-840-tests at client site
        int m_Baudrate = 0;
        #endregion


        #region private functions
        internal override ReturnCodes PreInit_Instance()
        {
            // Code page 1252 gives one byte per character, both for outgoing text and for decoding
            // the received payload.
            m_encoding = Encoding.GetEncoding(1252);
            m_DevDistanceUnit = DistanceUnits.meter;
            m_Logging = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLogging, m_DeviceInfo.InternalName, 0);
            m_LoggingBK = (bool)Settings.GetDeviceSetting(Settings.DevSettings.EnableLoggingBK, m_DeviceInfo.InternalName, 0);
            // for backward compatibility in pre-beta-840-tests at client site
            m_Baudrate = Settings.GetDeviceSettingInt(Settings.DevSettings.Baudrate, m_DeviceInfo.InternalName);
            // A baud setting of 0 falls back to 460800.
            if (m_Baudrate == 0) {
                m_Baudrate = 460800;
            }
            
            // The chosen baud rate is logged whether or not logging is enabled.
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.OSDDevice, CLASS_NAME, "PreInit_Instance", String.Format("Baudrate: {0}", m_Baudrate));
            return ReturnCodes.OK;
        }

        internal override ReturnCodes Init_Instance()
        {
            // An open port from an earlier init is shut down first, so re-initialising does not
            // leave two port objects.
            if (cs != null)
                Shutdown();

            // Uses the baud rate from PreInit_Instance with 8 data bits, no parity, one stop bit
            // and no handshake.
            cs = new clsSerial();

            // for backward compatibility in pre-beta-840-tests at client site
			if (!cs.Init(m_DeviceInfo.Port, m_Baudrate, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One,
	System.IO.Ports.Handshake.None,"IJXrobot", cRetryCnt))
			{
				// On failure the method returns here, before any event handler is attached.
				return ReturnCodes.InternalError;
			}

			// From now on every received byte is fed one at a time into cs_evByteArrived.
			cs.evByteArrived += new TORLATIX.MiraRio.clsSerial.ByteArrivedEvent(cs_evByteArrived);
            cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
            cs.evTimeout += new clsSerial.TimeoutEvent(cs_evTimeout);
            // Starts the timeout window now, so a silent device is reported about 500 ms after
            // init.
            m_ResponseTimer.Restart();

            return ReturnCodes.OK;
        }

        internal override void Shutdown_Instance()
        {
            // Closes the port and drops the object; Init_Instance creates a new one.
            if (cs != null)
                cs.Close();
            cs = null;
        }

        internal override ReturnCodes CheckFunction_Instance(Functions functionID)
        {
            // Of all functions, only UnitsSet is reported as supported here.
            switch (functionID) {
            case Functions.UnitsSet:
                return ReturnCodes.OK;
            default:
                return ReturnCodes.FuncNotSupported;
            }
        }
        
        internal override ReturnCodes ExecuteFunction_Instance(Functions functionID, int i1, int i2, int i3, string s)
        {
            switch (functionID)
            {
                case Functions.ClearScreen:
                    // When i3 > 0 the parameterless ClearScreen below runs; otherwise the overload
                    // taking a bool is called.
                    return (i3 > 0) ? ClearScreen() : ClearScreen(false);
                    
                case Functions.WriteTextXY:
                    // Host text is written with charset conversion requested, unlike the text from
                    // ShowIDText and DeleteTextXY.
                    return WriteTextXY(i1, i2, i3, s, true);
                    
                case Functions.DeleteTextXY:
                    return DeleteTextXY(i1, i2, i3);
                    
                case Functions.WriteTextYTime:
                    return WriteTextYTime(i1, i2, s);

                case Functions.ObjectWriteMask:
                    // i1 is cast to the mask type, and i2 and i3 are passed on unchanged.
                    return WriteMask((MaskTypes)i1, s, i2, i3);
                    
                case Functions.ConvertCharset:
                    WriteCharset();
                    return ReturnCodes.OK;
                    
                case Functions.ShowIDText:
                    return ShowIDText();

                case Functions.DEInit:
                    return DEInit();
                    
                case Functions.ObjectToggle:
                    return ObjectToggle((OSDObjects)i1);
                
                case Functions.ObjectOnOff:
                    // Any nonzero i2 switches the object on.
                    return ObjectOnOff((OSDObjects)i1, (i2 == 0) ? false : true);

                case Functions.ObjectSetPos:
                    return ObjectSetPos((OSDObjects)i1, i2, i3);
                           
                case Functions.UnitsSet:
                    return SetAppDistanceUnit((DistanceUnits)i1);
            }
            return ReturnCodes.FuncNotSupported;
        }
        
        internal override ReturnCodes CheckValue_Instance(Values valueID)
        {
            // These are the same eight values that GetValue_Instance and GetValueUnit_Instance
            // handle.
            switch (valueID)
            {
                /* the following values are supported*/
                case Values.Inclination_Longitudinal:
                case Values.Inclination_Transversal:
                case Values.Temperature:
                case Values.Pressure:
                case Values.Rotate:
                case Values.Tilt:
                case Values.ElevatorHeight:
                case Values.Velocity:
                    return ReturnCodes.OK;
            }

            return ReturnCodes.FuncNotSupported;
        }
        
        internal override ReturnCodes CheckValueSet_Instance(Values valueID)
        {
            // No value is writable. SetValue_Instance sends Distance to SetDistance, which also
            // returns FuncNotSupported.
            return ReturnCodes.FuncNotSupported;
        }

        internal override double GetValue_Instance(Values valueID, out bool IsValid)
        {
            double val;

            lock (m_locker)
            {
                // Validity follows the connection flag, which is true after a frame with a
                // matching checksum and false after a timeout. It is read under the same lock as
                // the value, so the two belong to the same update.
                IsValid = m_ConnectionFlag;

                switch (valueID)
                {
                    case Values.Inclination_Longitudinal:
                        val = m_valInclinationL;
                        break;
                   
                    case Values.Inclination_Transversal:
                        val = m_valInclinationT;
                        break;
                    
                    case Values.Temperature:
                        val = m_valTemperature;
                        break;
                    
                    case Values.Pressure:
                        val = m_valPressure;
                        break;
                    
                    case Values.Rotate:
                        val = m_valRotate;
                        break;
                   
                    case Values.Tilt:
                        val = m_valTilt;
                        break;
                    
                    case Values.ElevatorHeight:
                        val = m_valElevatorHeight;
                        break;
                    
                    case Values.Velocity:
                        val = m_valVelocity;
                        break;
                    
                    default:
                        // Unsupported IDs return -999999 with IsValid false, whatever the
                        // connection state.
                        val = -999999;
                        IsValid = false;
                        break;
                }
            }

            return val;
        }


        internal override MeasuringUnits GetValueUnit_Instance(Values valueID)
        {
      
            switch (valueID)
            {
                // Tilt and rotate come straight from fields 10 and 11 of the payload.
                case Values.Tilt:
                case Values.Rotate:
                    return MeasuringUnits.degree;
                    
                case Values.Temperature:
                    return MeasuringUnits.degreeCelsius;
                    
                case Values.Pressure:
                    return MeasuringUnits.bar;
                     
                // Elevator height shares the percent unit with the inclinations, which
                // EvaluateData computes as tan(angle) × 100.
                case Values.ElevatorHeight:
                case Values.Inclination_Longitudinal:
                case Values.Inclination_Transversal:
                    return MeasuringUnits.Percent;
                    
                case Values.Velocity:
                    // The number reported as km/h is payload field 19 divided by 60 in
                    // EvaluateData.
                    return MeasuringUnits.kmPerHour;

                default:
                    return MeasuringUnits.Error;
            }
        }

        internal override ReturnCodes SetValue_Instance(Values valueID, double value)
        {
            switch (valueID)
            {
                case Values.Distance:
                    return SetDistance(value, false);

            }
            return ReturnCodes.FuncNotSupported;
        }

        internal override ObjectTableEntry CheckObject_Instance(OSDObjects objectID)
        {
            // Each call returns a new entry built only from the object ID; no state of this class
            // goes into it.
            ObjectTableEntry ent = new ObjectTableEntry(objectID);

            return ent;
        }
        
        internal override int QueryFeature_Instance(Functions functionID, int i1)
        {
            switch (functionID)
            {
                case Functions.MaxScreenWidth:
                    return cScreenWidth;
                case Functions.MaxScreenHeight:
                    return cScreenHeight;
                case Functions.SupportsBrushLines:
                    // Brush lines report 2, and any feature not listed reports 0.
                    return 2;
                default:
                    return 0;
            }
        }

        internal override string GetDeviceID()
        {
            return m_VersionInfo;
        }



        private ReturnCodes DEInit()
        {
            if (m_Logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.OSDDevice, CLASS_NAME, "DEInit", "");

            return ReturnCodes.OK;
        }

        private ReturnCodes ShowIDText()
        {
            // Clears the screen, then writes the version text at column 1, row 2 without charset
            // conversion.
            ClearScreen();
            WriteTextXY(1, 2, 0, m_VersionInfo, false);

            return ReturnCodes.OK;
        }

        private ReturnCodes ClearScreen()
        {
            if (m_Logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.OSDDevice, CLASS_NAME, "ClearScreen", "");

            /*
            not specified in the documentation;
            Example for videooverlay legacy mode: 02 02 02 01 04 1D 1D 07 15
            */

            byte[] data = new byte[] { 0x02, 0x02, 0x02, 0x01, 0x04, 0x00, 0x00, 0xFF, };

            // Writes the checksum into the last byte. For this 8-byte array, bytes 1 to 5 sum to
            // 0x02+0x02+0x01+0x04+0x00 = 0x09, which replaces the value in byte 7.
            CalculateCheckSum(data);

            return ReturnCodes.OK;
        }

        /// <summary>
        /// X and Y each go into the frame as a single byte cast from the int, so only 0 to 255 fits
        /// a position.
        /// </summary>
        private ReturnCodes WriteTextXY(int X, int Y, int colormix, string Text, bool ConvertCharset)
        {
            X = X;
            Y = Y;

            // The log text is built even when logging is off.
            string sLogText = String.Concat("X: ", X.ToString(), " Y: ", Y.ToString(), " Txt: \"", Text, "\"");

            if (m_Logging)
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.OSDDevice, CLASS_NAME, "WriteTextXY", sLogText);

            /* Date: 11.12.2014
           Datenübertragung IBAK Videoüberlagerungssystem gemäß Tabelle 13 / Schnittstellenbeschreibung Videoüberlagerung V2.2 1. SOH = 0x02 2. Package Length = 8 + Number of printable characters 3. Address of recipient = 0x02 4. Address of sender = 0x02 5. msg_type = 0x01 6. msg_length = 0x04 7. Start position 1 = 0x00 8. Start position 2 = 0x00…0xF0 9. String – same as ValvaRiaOSD 10. End byte = 0xFF
           */
            byte[] data = new byte[] { 0x02, 0x00, 0x02, 0x01, 0x04, (byte)X, (byte)Y, };
            // Code page 1252 gives one byte per character, so the byte count equals Text.Length.
            byte[] cbuffer = m_encoding.GetBytes(Text);
            byte[] endByte = new byte[] { 0xFF };

            // Byte 1 holds the text byte count plus 2; for "AB" it is 4.
            data[1] = (byte)(cbuffer.Length + 2);

            // The frame is 7 header bytes, then the text bytes, then one end byte; "AB" gives 10
            // bytes.
            byte[] fullData = new byte[data.Length + cbuffer.Length + endByte.Length];
            System.Buffer.BlockCopy(data, 0, fullData, 0, data.Length);
            System.Buffer.BlockCopy(cbuffer, 0, fullData, data.Length, cbuffer.Length);
            System.Buffer.BlockCopy(endByte, 0, fullData, data.Length + cbuffer.Length, endByte.Length);

            // For the 10-byte "AB" frame, bytes 1 to 7 are summed and the result overwrites byte
            // 9, where the end byte was placed.
            CalculateCheckSum(fullData);

            return ReturnCodes.OK;
        }

        private ReturnCodes DeleteTextXY(int X, int Y, int Length)
        {
            // Blanks Length cells by writing spaces over them. A negative Length makes the string
            // constructor throw ArgumentOutOfRangeException.
            return WriteTextXY(X, Y, 0, new string(' ', Length), false);
        }

        private ReturnCodes ObjectToggle(OSDObjects obj)
        {
            bool bOn;

            // Only Screen and Distance can be toggled. Any other object reaches ObjectOnOff with
            // false and gets ArgOutOfRange.
            switch (obj)
            {
                case OSDObjects.Screen:
                    bOn = !m_bStateScreen;
                    break;
                
                case OSDObjects.Distance:
                    bOn = !m_bStateDistMain;
                    break;
                
                default:
                    bOn = false;
                    break;
            }
            
            return ObjectOnOff(obj, bOn);
        }

        private ReturnCodes ObjectOnOff(OSDObjects obj, bool bState)
        {
            // Only the local flags change here, and they are read back only by ObjectToggle.
            switch (obj)
            {
                case OSDObjects.Screen:
                    m_bStateScreen = bState;
                    break;
                
                case OSDObjects.Distance:
                    m_bStateDistMain = bState;
                    break;
                
                default:
                    return ReturnCodes.ArgOutOfRange;
            }
            
            return ReturnCodes.OK;
        }

        private ReturnCodes ObjectSetPos(OSDObjects obj, int X, int Y)
        {
              // Reports OK for any object and position without changing any state.
              return  ReturnCodes.OK;
        }
                
        private ReturnCodes SetDistance(double newDistance, bool isSatDistance)
        {
               return ReturnCodes.FuncNotSupported;
        }

        private ReturnCodes SetVideoCounter(double seconds)
        {
            // Reports OK without changing any state.
            return ReturnCodes.OK;
        }

        /// <summary>
        /// Adds bytes from index 1 up to Length − 3 into a byte, which wraps modulo 256, and stores
        /// the sum in the last element. Byte 0 and the last two bytes are not summed. An empty
        /// array throws IndexOutOfRangeException at the store.
        /// </summary>
        private void CalculateCheckSum(byte[] data)
        {
            byte chksum = 0;
            for (int i = 1; i < (data.Length - 2); i++)
                chksum += data[i];

            data[data.Length - 1] = chksum;
        }
        #endregion

        internal override void BackgroundTask_Instance(int TickCount)
        {
            // The timer restarts only on a valid frame or a timeout. A silent or corrupt stream
            // therefore triggers this about every 500 ms, as often as the background tick allows.
            if (m_ResponseTimer.ElapsedMilliseconds > cTimeoutResponse) {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.OSDDevice, CLASS_NAME, "BackgroundTask", "Receiver timeout");
                cs_evTimeout();
            }
            return;
        }


        private void cs_evTimeout()
        {
            // Besides counting and clearing the flag, resetting m_RecState drops any half-received
            // frame, so the next byte must again be STX.
            m_Timeouts++;
            lock (m_locker) { m_ConnectionFlag = false; }
            m_RecState = 0;
            m_ResponseTimer.Restart();
            return;
        }

        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
            return;
        }

        /// <summary>
        /// Payload text of the last complete frame and its split fields; EvaluateData reads the
        /// fields.
        /// </summary>
        string m_RecPackageData;
        string[] m_RecPackageDataFields;

        private void cs_evByteArrived(byte bin)
        {

            int csc;

            switch (m_RecState) {
            case 0: 
                // Bytes other than STX are logged and skipped one at a time, and the state stays
                // 0.
                if (bin == STX) {
                    m_RecState = 1;
                } else {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.OSDDevice, CLASS_NAME, "cs_evByteArrived", "invalid startbyte: 0x" + bin.ToString("X"));
                }
                break;
            case 1:
                if (m_LoggingBK)
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.OSDDevice, CLASS_NAME, "cs_evByteArrived", "Package length: " + bin.ToString());
                // A length byte of 30 gives 26 payload bytes. A length byte of 4 or less, or above
                // 254, falls outside 1 to 250, so the frame is rejected and the parser waits for
                // STX again.
                m_RecDataLen = bin - 4;
                if (m_RecDataLen < 1 || m_RecDataLen > m_RecData.Length) {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.OSDDevice, CLASS_NAME, "cs_evByteArrived", "invalid package length: " + bin.ToString());
                    m_RecState = 0;
                    break;
                }
					m_RecState = 2;
                break;
            case 2:
                if (m_LoggingBK)
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.OSDDevice, CLASS_NAME, "cs_evByteArrived", "Recipient ID: 0x" + bin.ToString("X"));
                m_RecDST = bin;
                m_RecState = 3;
                break;
            case 3:
                if (m_LoggingBK)
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.OSDDevice, CLASS_NAME, "cs_evByteArrived", "Sender ID: 0x" + bin.ToString("X"));
                m_RecSRC = bin;
                m_RecState = 4;
                break;
            case 4:
                if (m_LoggingBK)
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.OSDDevice, CLASS_NAME, "cs_evByteArrived", "Package type: " + bin.ToString("X"));
                m_RecCmd = bin;
                // Payload collection for this frame starts at the beginning of m_RecData.
                m_RecDataIndex = 0;
                m_RecState = 5;
                break;

            case 5: // Nutzdaten 
                m_RecData[m_RecDataIndex++] = bin;
                if (m_RecDataIndex == m_RecDataLen) {
                    // The text leaves out the last payload byte. With 26 payload bytes it is made
                    // from the first 25, while state 6 still adds all 26 into the checksum.
                    m_RecPackageData = m_encoding.GetString(m_RecData, 0, m_RecDataLen - 1);  //last byte is checksum
                    // When the current decimal separator is a comma, commas are turned into ';'
                    // and the text goes through clsGbz.ReplaceDecSep before splitting on ';'.
                    // Otherwise it is split on commas directly. double.TryParse later parses with
                    // the current culture.
                    if (clsGbz.DECSEP == ",") {
                        m_RecPackageData = m_RecPackageData.Replace(',', ';');
                        m_RecPackageData = clsGbz.ReplaceDecSep(m_RecPackageData);
                        m_RecPackageDataFields = m_RecPackageData.Split(';');
                    } else {
                        m_RecPackageDataFields = m_RecPackageData.Split(',');
                    }
                    if (m_LoggingBK) {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.OSDDevice, CLASS_NAME, "cs_evByteArrived", "Package data: " + BitConverter.ToString(m_RecData, 0, m_RecDataLen));
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.OSDDevice, CLASS_NAME, "cs_evByteArrived", "Package data: " + m_RecPackageData);
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.OSDDevice, CLASS_NAME, "cs_evByteArrived", "Package data fields: " + m_RecPackageDataFields.Length.ToString());
                    }
                    m_RecState = 6;
                }
                break;

            case 6: // CRC
                // The expected checksum is recipient + sender + type + every payload byte, masked
                // to 8 bits. For example, 0x01 + 0x02 + 0x01 + a payload summing to 0x1FE gives
                // 0x202, and 0x202 & 0xFF = 0x02.
                m_RecChkSum = bin;

                csc = 0;
                csc += m_RecDST;
                csc += m_RecSRC;
                csc += m_RecCmd;
                for (int i = 0; i < m_RecDataLen; i++) {
                    csc += m_RecData[i];
                }
                csc &= 0xFF;
                if (m_RecChkSum == csc) {
                    if (m_LoggingBK) {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.OSDDevice, CLASS_NAME, "cs_evByteArrived", "CRC ok: 0x" + m_RecChkSum.ToString("X"));
                    }
                } else {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.OSDDevice, CLASS_NAME, "cs_evByteArrived", "CRC not ok. Received: 0x" + m_RecChkSum.ToString("X") + ", calculated: " + csc.ToString("X"));
                    // On a mismatch the flag, values and timer are left as they are, so a run of
                    // bad frames ends in a timeout.
                    m_RecState = 0;
                    break;
                }
                // The frame is evaluated only when the checksum matched; a mismatch is logged and
                // dropped. The connection flag and all values are updated together under the lock,
                // so a reader never sees a half-updated set.
                lock (m_locker) {
                    m_ConnectionFlag = true;
                    EvaluateData();
                    m_RecState = 0;
                }
                if (m_LoggingBK) {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.OSDDevice, CLASS_NAME, "cs_evByteArrived", "response time: " + m_ResponseTimer.ElapsedMilliseconds.ToString() + ", cmd: 0x" + m_RecCmd.ToString("X"));
                }
                // Flags the received telegram to the serial layer and opens a new timeout window.
                cs.TelReceived = true;
                m_ResponseTimer.Restart();
                break;

            default:
                // Any unexpected state value restarts the search for STX.
                m_RecState = 0;
                break;
            }
            return;
        }

        private void EvaluateData()
        {
            switch (m_RecCmd) {
            case 1:
                // With fewer than 21 fields the earlier values are kept, although the caller has
                // already set the connection flag to true.
                if (m_RecPackageDataFields.Length < 21) {  // changed from 19 to 21
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, clsCore.enmClassTypes.OSDDevice, CLASS_NAME, "EvaluateData", "at least 21 data fields expected. Received: " + m_RecPackageDataFields.Length.ToString());
                    return;
                } else {
                    // Field positions: 0 temperature, 1 pressure, 2 elevator height, 10 tilt, 11
                    // rotate, 12 pitch, 13 roll, 19 velocity and mileage, 20 time in use; other
                    // fields are ignored. A field that fails to parse sets its value to 0, because
                    // TryParse writes 0 on failure.
                    double.TryParse(m_RecPackageDataFields[0], out m_valTemperature);
                    double.TryParse(m_RecPackageDataFields[1], out m_valPressure);
                    double.TryParse(m_RecPackageDataFields[2], out m_valElevatorHeight);
                    double.TryParse(m_RecPackageDataFields[10], out m_valTilt);												   
                    double.TryParse(m_RecPackageDataFields[11], out m_valRotate);
                    double.TryParse(m_RecPackageDataFields[12], out m_valPitch);
                    // Turns pitch in degrees into a percent grade: 45° gives tan = 1, so 100, and
                    // 5° gives about 8.75.
                    m_valInclinationL = Math.Tan(m_valPitch * System.Math.PI / 180) * 100;
                    double.TryParse(m_RecPackageDataFields[13], out m_valRoll);
                    m_valInclinationT = Math.Tan(m_valRoll * System.Math.PI / 180) * 100;
                    double.TryParse(m_RecPackageDataFields[19], out m_valVelocity);
                    // For example, a field value of 120 is stored as 2.
                    m_valVelocity /= 60;    // min => sec
                    double.TryParse(m_RecPackageDataFields[19], out m_valMilage);
                    double.TryParse(m_RecPackageDataFields[20], out m_valTimeInUse);
                    if (m_LoggingBK) {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.OSDDevice, CLASS_NAME, "EvaluateData", "Temperature: " + m_valTemperature.ToString());
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.OSDDevice, CLASS_NAME, "EvaluateData", "Pressure: " + m_valPressure.ToString());
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.OSDDevice, CLASS_NAME, "EvaluateData", "Elevator height: " + m_valElevatorHeight.ToString());
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.OSDDevice, CLASS_NAME, "EvaluateData", "Pan (Rotate): " + m_valRotate.ToString());
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.OSDDevice, CLASS_NAME, "EvaluateData", "Tilt: " + m_valTilt.ToString());
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.OSDDevice, CLASS_NAME, "EvaluateData", "Pitch: " + m_valPitch.ToString());
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.OSDDevice, CLASS_NAME, "EvaluateData", "Roll: " + m_valRoll.ToString());
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.OSDDevice, CLASS_NAME, "EvaluateData", "Milage: " + m_valMilage.ToString());
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.OSDDevice, CLASS_NAME, "EvaluateData", "Time in use: " + m_valTimeInUse.ToString());
                    }
                }
                break;

			// Other package types are only logged, and the stored values stay unchanged.
			default:
				//anything else
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.OSDDevice, CLASS_NAME, "cs_evByteArrived", "unknown cmd: 0x" + m_RecCmd.ToString("X"));
				break;
        }

    }
}
}
