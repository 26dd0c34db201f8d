/*
 * Emulates the serial side of an on-screen-display unit: it reads framed telegrams from a
 * clsSerial port and turns them into changes on the frmGenericOSD form given to the constructor,
 * or into reply telegrams. Bytes arrive one at a time in cs_evByteArrived, which steps a state
 * machine through STX, command, group, a 16-bit length, the payload and ETX. Outside a frame, ACK
 * and NACK bytes set flags on the port, and printable bytes are drawn as text at the cursor. A
 * finished frame in group 0 shows or hides overlay objects, group 1 queues a reply built by a Send
 * method from the form's current values, and group 2 sets values, positions, colours and text;
 * groups 0 and 2 are answered with an ACK. Init must run before any traffic: it opens the port,
 * sets version info and hooks the port and WThread events, which Close unhooks. Either timeout
 * clears the connection flag and drops a half-read frame.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Diagnostics;
using TORLATIX.Core;
using static TORLATIX.Core.clsLogging;
using static TORLATIX.Core.clsCore;
using TORLATIX.MiraRio;

namespace OSD_Simulator
{
	/// <summary>
	/// All parser state lives in instance fields. Each instance therefore follows exactly one
	/// port's byte stream and reports into the one form passed to its constructor.
	/// </summary>
	class DeviceSim_IpekDE08 : IOSDSimulators
    {
        #region --- definitions ---

        const enmMsgTypes MSG_TYPE = enmMsgTypes.Error;

        const string CLASS_NAME = "DeviceSim_IpekDE08";
        const enmClassTypes CLASS_TYPE = enmClassTypes.OSDSimulator;

        /// <summary>
        /// Passed to m_Thread.SetTimeout when an STX opens a frame. If the frame has not ended when
        /// m_Thread raises evTimeout, m_Thread_evTimeout resets the parser to state 0 and the
        /// partial frame is lost.
        /// </summary>
        const int cTimeoutReceiver = 500; //ms
        const int cRetryCnt = 0; //unlimited

        /// <summary>
        /// Link control bytes. STX opens a frame and ETX closes it. ACK and NACK arrive as single
        /// bytes outside a frame, and ACK is also the byte this simulator returns after handling a
        /// group 0 or group 2 frame.
        /// </summary>
        const byte STX = 0x02;
        const byte ETX = 0x03;
        const byte EOT = 0x04;
        const byte ACK = 0x06;
        const byte NACK = 0x15;

        #endregion

        #region --- private variables ---

        /// <summary>
        /// Used both to decode incoming text and to encode the version reply. Encoding.Default
        /// depends on the platform and runtime, so the byte count of a non-ASCII string can differ
        /// between machines.
        /// </summary>
        System.Text.Encoding m_encoding = System.Text.Encoding.Default;

        /// <summary>
        /// Created in the constructor, so LogSerialData and Close never see it null. It is opened
        /// in Init, raises the byte, sent and timeout events handled below, and queues every reply
        /// telegram.
        /// </summary>
        clsSerial cs;

        /// <summary>
        /// Guards m_LastActivityTime and m_ConnectionFlag. m_RecState and the other parser fields
        /// are written without it, from both the byte handler and the two timeout handlers.
        /// </summary>
        private readonly object m_locker = new object();
        /// <summary>
        /// Set true on an incoming ACK, a printable stray byte or a frame closed by ETX. Set false
        /// by either timeout handler. Every write happens under m_locker.
        /// </summary>
        private bool m_ConnectionFlag;
        /// <summary>
        /// Counts frames that ended with a correct ETX, whether or not their group or command was
        /// known.
        /// </summary>
        private int m_TelNoIn;
        /// <summary>
        /// Passed to the serial queue with every reply and post-incremented there, so consecutive
        /// replies carry consecutive numbers starting at 0.
        /// </summary>
        private int m_TelNo;
        /// <summary>
        /// Parser state: 0 idle (waiting for STX or handling stray bytes), 1 command, 2 group, 3
        /// length low byte, 4 length high byte, 5 payload, 6 waiting for ETX.
        /// </summary>
        private int m_RecState;
        private int m_RecCmd;
        /// <summary>
        /// Payload length assembled little-endian from two bytes, so it can reach 65535. m_RecData,
        /// however, holds at most 120 bytes.
        /// </summary>
        private int m_RecDataLen;
        /// <summary>
        /// Index of the next payload byte. Once a frame reaches state 6 it equals m_RecDataLen,
        /// which the 0x90 text command uses as the payload length.
        /// </summary>
        private int m_RecIndex;
        private int m_RecGrp;
        /// <summary>
        /// Payload buffer, also borrowed as a one-byte scratch area for stray printable bytes in
        /// state 0. It is never cleared, so bytes beyond the current payload still hold data from
        /// earlier frames.
        /// </summary>
        private byte[] m_RecData = new byte[120];
        /// <summary>
        /// Restarted each time the port reports a telegram as sent.
        /// </summary>
        private System.Diagnostics.Stopwatch m_ResponseTimer = new Stopwatch();
        /// <summary>
        /// Value of TimeBase.msTimer at the last sign of life from the other side. It stays 0 until
        /// the first ACK, printable byte or complete frame.
        /// </summary>
        private int m_LastActivityTime;
        /// <summary>
        /// Receive-timeout helper. It is armed at STX, stopped at the end of a frame or on buffer
        /// overflow, and its evTimeout resets the parser.
        /// </summary>
        private WThread m_Thread = new WThread();
        /// <summary>
        /// Cursor for stray printable bytes. A group 2 command 0x62 sets both coordinates to its
        /// first two payload bytes plus one, and the column advances by one per byte drawn. Both
        /// start at 0.
        /// </summary>
        private int m_CursorX;
        private int m_CursorY;

        /// <summary>
        /// Gates most debug log lines in the command dispatch. The "Set main distance" and "Set
        /// lateral distance" messages and the unknown-command warnings are written regardless of
        /// this flag.
        /// </summary>
        private bool m_LoggingBK;

        /// <summary>
        /// The form whose overlay objects, values and counters this simulator reads and changes.
        /// </summary>
        private frmGenericOSD m_Caller;

        #endregion

        #region --- properties ---

        /// <summary>
        /// Write-only switch for the per-command debug messages (see m_LoggingBK).
        /// </summary>
        public bool LoggingBK
        {
            set { m_LoggingBK = value; }
        }

        /// <summary>
        /// Forwards straight to the serial channel's own logging switch.
        /// </summary>
        public bool LogSerialData
        {
            set { cs.LogSerialData = value; }
        }

        /// <summary>
        /// The unit shown next to inclination values; this device reports them in degrees.
        /// </summary>
        public string InclinationUnit
        {
            get { return "°"; }
        }

        /// <summary>
        /// Read under m_locker because the byte handler updates the value from the port's event
        /// handler.
        /// </summary>
        public int LastActivityTime
        {
            get
            {
                lock (m_locker) { return m_LastActivityTime; }
            }
        }

        #endregion

        /// <summary>
        /// Only stores the form and creates the serial object. No port is opened and no handler is
        /// attached until Init runs.
        /// </summary>
        public DeviceSim_IpekDE08(frmGenericOSD caller)
        {
            m_Caller = caller;

            cs = new clsSerial();
        }


        #region --- Init ---

        /// <summary>
        /// Opens the given COM port at 9600 baud, 8 data bits, no parity, one stop bit and no
        /// handshake. On failure it logs and returns false before any handler is attached or
        /// m_Thread is started.
        /// </summary>
        public bool Init(int COMPort)
        {
            //INIT CHANNEL 1
            if (!cs.Init(COMPort, 9600, Parity.None, 8, StopBits.One, Handshake.None, "sim iPek CVO", (int)enmMsgTypes.None))
            {
                clsLogging.WriteForcedMsg(enmMsgTypes.Error, enmClassTypes.OSDSimulator, CLASS_NAME, "btnStartCOM_Click", "Init of the serial port failed."); return false;
            }

            #region variables

            // SendVersion sends this string verbatim. Its byte count in m_encoding becomes the
            // single length byte, so it must stay below 256 bytes.
            m_Caller.m_VersionInfo = "iPEK CVO-V0.0.0 * <DATE> * <TIME>X";

            m_Caller.PanTiltMode = 2;

            #endregion

            //event handler
            cs.evByteArrived += new clsSerial.ByteArrivedEvent(cs_evByteArrived);
            // Handlers are attached only after the port has opened. Parsing starts in whatever
            // state m_RecState holds, which is 0 on a fresh instance.
            cs.evTelegramSent += new clsSerial.TelegramSentEvent(cs_evTelegramSent);
            cs.evTimeout += cs_evTimeout;

            // The timeout handler is attached before the thread starts, so a timeout raised by the
            // running thread always reaches the parser reset.
            m_Thread.evTimeout += m_Thread_evTimeout;
            m_Thread.Start();

            return true;
        }

        /// <summary>
        /// Reverses Init: detaches the three port handlers and the thread handler before closing
        /// each object. Parser state and counters are left as they are.
        /// </summary>
        public void Close()
        {
            cs.evByteArrived -= cs_evByteArrived;
            cs.evTelegramSent -= cs_evTelegramSent;
            cs.evTimeout -= cs_evTimeout;
            cs.Close();

            m_Thread.evTimeout -= m_Thread_evTimeout;
            m_Thread.Close();
        }

        public void DoTick()
        {
        }

        #endregion

        #region --- send functions ---

        /// <summary>
        /// Answers a group 1 distance request. Lateral uses command 0x36 with valDistanceLat and
        /// main uses 0x30 with valDistanceMain, so the reply carries the same command byte as the
        /// request.
        /// </summary>
        private void SendDistance(bool isLatDistance)
        {
            byte[] btmp;
            byte cmd;

            if (isLatDistance)
            {
                // Narrowed to a 4-byte float. BitConverter returns bytes in host order, which is
                // little-endian on Windows.
                btmp = BitConverter.GetBytes((float)m_Caller.valDistanceLat);
                cmd = 0x36;
            }
            else
            {
                btmp = BitConverter.GetBytes((float)m_Caller.valDistanceMain);
                cmd = 0x30;
            }

            // Reply layout: STX, command, group 1, length 4 as low then high byte, the float with
            // its bytes reversed (most significant first on a little-endian host), ETX. For
            // example, 3.14 gives 02 30 01 04 00 40 48 F5 C3 03.
            byte[] data = new byte[] {
                    STX,
                    cmd, 0x01,
                    0x04, 0x00,
                    btmp[3], btmp[2], btmp[1], btmp[0],
                    ETX
                };

            // Queued rather than written directly. The command plus 256 and the next m_TelNo are
            // handed to the serial queue along with the frame.
            cs.AddTelegramToQueue(data, 0, 0, cmd + 256, m_TelNo++);
        }

        /// <summary>
        /// Answers request 0xFB with the form's m_valInclinationL, using the same 4-byte
        /// reversed-float layout as SendDistance.
        /// </summary>
        private void SendInclinationL()
        {        
            byte[] btmp = BitConverter.GetBytes((float)m_Caller.m_valInclinationL);                
            byte[] data = new byte[] {
                    STX,                    
                    0xFB, 0x01,
                    0x04, 0x00,
                    btmp[3], btmp[2], btmp[1], btmp[0],                    
                    ETX
                };

            cs.AddTelegramToQueue(data, 0, 0, 0xFB + 256, m_TelNo++);         
        }
            
        /// <summary>
        /// Answers request 0xB1 with m_valInclinationT. The payload is 5 bytes: a 0x00 byte
        /// followed by the reversed float.
        /// </summary>
        private void SendInclinationT()        
        {
            byte[] btmp = BitConverter.GetBytes((float)m_Caller.m_valInclinationT);
            byte[] data = new byte[] {
                    STX,
                    0xB1, 0x01,
                    0x05, 0x00,
                    0x00,
                    btmp[3], btmp[2], btmp[1], btmp[0],
                    ETX
                };                        

            cs.AddTelegramToQueue(data, 0, 0, 0xFB + 256, m_TelNo++);           
        }

        /// <summary>
        /// Answers request 0xB3 with the constant 0.3. In the same 5-byte layout this gives payload
        /// 00 3E 99 99 9A.
        /// </summary>
        private void SendInclinationAmpValue()                
        {
            byte[] btmp = BitConverter.GetBytes((float)0.3f);
            byte[] data = new byte[] {
                    STX,
                    0xB3, 0x01,
                    0x05, 0x00,
                    0x00,
                    btmp[3], btmp[2], btmp[1], btmp[0],                    
                    ETX
                    };
            cs.AddTelegramToQueue(data, 0, 0, 0xFB + 256, m_TelNo++);

        }

        /// <summary>
        /// Answers request 0xB5 with the constant 25 as a 16-bit value. Unlike the float replies,
        /// the bytes are not reversed, so on a little-endian host the 3-byte payload is 00 19 00
        /// (low byte first).
        /// </summary>
        private void SendInclinationOffValue()
        {
            byte[] btmp = BitConverter.GetBytes((Int16)(25));
            byte[] data = new byte[] {
                    STX,
                    0xB5, 0x01,
                    0x03, 0x00,
                    0x00,
                    btmp[0], btmp[1],
                    ETX
                    };

         
             cs.AddTelegramToQueue(data, 0, 0, 0xFB + 256, m_TelNo++);
            
        }

                /// <summary>
                /// Answers request 0xFF with m_VersionInfo encoded by m_encoding. There is no
                /// terminator: the length field alone tells the receiver where the text ends, and
                /// the high length byte is always 0.
                /// </summary>
                private void SendVersion()
        {
            byte cmd = 0xFF;
            // The length is taken in bytes, not characters, so it matches what GetBytes produces
            // below. The (byte) cast keeps only the low 8 bits of the count.
            int len = m_encoding.GetByteCount(m_Caller.m_VersionInfo);

            byte[] startPart = new byte[] {
                    STX,
                    cmd, 0x01,
                    (byte)(len), 0x00
                };

            byte[] midPart = m_encoding.GetBytes(m_Caller.m_VersionInfo);

            byte[] endPart = new byte[] {
                    ETX                    
                };

            // Joins header, text and ETX into one buffer. The three BlockCopy offsets add up the
            // previous parts' lengths, so the total is 5 + text length + 1.
            byte[] data = new byte[startPart.Length + midPart.Length + endPart.Length];
            System.Buffer.BlockCopy(startPart, 0, data, 0, startPart.Length);
            System.Buffer.BlockCopy(midPart, 0, data, startPart.Length, midPart.Length);
            System.Buffer.BlockCopy(endPart, 0, data, startPart.Length + midPart.Length, endPart.Length);

            cs.AddTelegramToQueue(data, 0, 0, cmd + 256, m_TelNo++);
        }

        /// <summary>
        /// Answers requests with no simulated value. The payload is len bytes: 0x01 followed by
        /// zeros, so len 4 gives 02 cmd 01 04 00 01 00 00 00 03. len must be at least 1, because
        /// midPart[0] is written unconditionally.
        /// </summary>
        private void SendDummyData(byte cmd, int len)
        {
            byte[] startPart = new byte[] {
                    STX,
                    cmd, 0x01,
                    (byte)(len), 0x00
                };

            byte[] midPart = new byte[len];
            byte[] endPart = new byte[] {
                    ETX
                    };

            midPart[0] = 0x01;

            byte[] data = new byte[startPart.Length + midPart.Length + endPart.Length];
            System.Buffer.BlockCopy(startPart, 0, data, 0, startPart.Length);
            System.Buffer.BlockCopy(midPart, 0, data, startPart.Length, midPart.Length);
            System.Buffer.BlockCopy(endPart, 0, data, startPart.Length + midPart.Length, endPart.Length);

            cs.AddTelegramToQueue(data, 0, 0, cmd + 256, m_TelNo++);
        }
                        
        /// <summary>
        /// Answers request 0xF3 with the form's m_valTilt in the 4-byte reversed-float layout.
        /// </summary>
        private void SendTilt()
        {
            byte[] btmp = BitConverter.GetBytes((float)m_Caller.m_valTilt);
            byte[] data = new byte[] {
                    STX,
                    0xF3, 0x01,
                    0x04, 0x00,
                    btmp[3], btmp[2], btmp[1], btmp[0],                    
                    ETX
                    };

            cs.AddTelegramToQueue(data, 0, 0, 0xFB + 256, m_TelNo++);
        }

        /// <summary>
        /// Answers request 0xF0 with the form's m_valRotation in the 4-byte reversed-float layout.
        /// </summary>
        private void SendRotate()
        {
            byte[] btmp = BitConverter.GetBytes((float)m_Caller.m_valRotation);
            byte[] data = new byte[] {
                    STX,
                    0xF0, 0x01,
                    0x04, 0x00,
                    btmp[3], btmp[2], btmp[1], btmp[0],
                    ETX
                    };

            cs.AddTelegramToQueue(data, 0, 0, 0xFB + 256, m_TelNo++);
        }

        #endregion

        #region --- color translation ---

        /// <summary>
        /// Maps a 4-bit colour index from the wire to a drawing colour. 0x00 is Transparent, and
        /// both 0x0F and any value not listed fall through to Black. Every caller passes a nibble,
        /// so the input is 0 to 15.
        /// </summary>
        private Color TranslateColor(int ColorIndex)
        {
            switch (ColorIndex)
            {
                case 0x00: return Color.Transparent;
                case 0x01: return Color.White;
                case 0x02: return Color.DarkRed;
                case 0x03: return Color.DarkGreen;
                case 0x04: return Color.DarkCyan;
                case 0x05: return Color.DarkBlue;
                case 0x06: return Color.DarkMagenta;
                case 0x07: return Color.Cyan;
                case 0x08: return Color.DarkGray;
                case 0x09: return Color.Gray;
                case 0x0A: return Color.Red;
                case 0x0B: return Color.Green;
                case 0x0C: return Color.Yellow;
                case 0x0D: return Color.Blue;
                case 0x0E: return Color.Magenta;
                default:
                case 0x0F: return Color.Black;
            }
        }

        #endregion

        #region --- event handlers ---

        /// <summary>
        /// Runs when the receive timeout armed at STX expires. It counts the timeout on the form,
        /// clears the connection flag under the lock, and puts the parser back to state 0. The
        /// partial frame is discarded and no ACK or NACK is sent.
        /// </summary>
        private void m_Thread_evTimeout()
        {
            m_Caller.m_Timeouts++;

            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }

            m_RecState = 0;
        }

        /// <summary>
        /// Same recovery as m_Thread_evTimeout, but triggered by the serial channel's own timeout
        /// event instead of the receive timer.
        /// </summary>
        private void cs_evTimeout()
        {
            m_Caller.m_Timeouts++;

            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }

            m_RecState = 0;
        }

        /// <summary>
        /// Scratch buffer for turning a most-significant-first float from the wire back into host
        /// order for BitConverter.ToSingle. It is shared by several group 2 commands.
        /// </summary>
        byte[] bb = new byte[4];

        /// <summary>
        /// Restarts m_ResponseTimer for every telegram the port reports as sent, regardless of its
        /// IDs.
        /// </summary>
        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
            m_ResponseTimer.Restart();
        }        

        /// <summary>
        /// process the bytes received
        /// </summary>
        private void cs_evByteArrived(byte bin)
        {           
            // Each case consumes exactly one byte. Cases that return wait for the next byte, and
            // cases that break fall to the end of the method. A frame is fully handled only when
            // its ETX arrives in state 6, which is where dispatch, the ACK and the reset to idle
            // happen.
            switch (m_RecState)
            {
                // Idle state: the byte is either a single-byte link signal, the start of a frame,
                // or free text.
                case 0:
                    switch (bin)
                    {
                        // An ACK from the other side is recorded on the port and counts as
                        // activity. It does not start a frame.
                        case ACK:
                            cs.ACKFound = true;

                            lock (m_locker)
                            {
                                m_LastActivityTime = TimeBase.msTimer;
                                m_ConnectionFlag = true;
                            }

                            return;

                        // A NACK is recorded on the port but, unlike ACK, does not update the
                        // activity time or connection flag.
                        case NACK:
                            cs.NACKFound = true;
                            return;

                        // Arms the receive timeout before reading the header, so a frame that
                        // stops midway is dropped by m_Thread_evTimeout.
                        case STX:
                            m_Thread.SetTimeout(cTimeoutReceiver);
                            m_RecState = 1;
                            return;

                        default:
                            // Any byte from 0x20 upward, including values above 0x7F, is treated
                            // as text. STX, ACK and NACK are caught by the cases above, so they
                            // never reach this branch.
                            if (bin >= 0x20) //printable only
                            {
                                // The byte is decoded through m_RecData[0] as a one-character
                                // string and drawn at the cursor, then the column is incremented.
                                // For example, 'A' with the cursor at (5,2) is drawn at column 5
                                // and the next text byte lands at column 6.
                                m_RecData[0] = bin;
                                m_Caller.ovlWriteText(m_CursorX++, m_CursorY, m_encoding.GetString(m_RecData, 0, 1));
                                lock (m_locker)
                                {
                                    m_LastActivityTime = TimeBase.msTimer;
                                    m_ConnectionFlag = true;
                                }
                            }
                            else
                            {
                                // Other control bytes below 0x20 are logged and ignored, and they
                                // do not count as activity.
                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "unexpected: 0x" + bin.ToString("X"));
                                return;
                            }
                            // Stray text gets no ACK. The break leaves both switches and the
                            // method.
                            break;
                    }
                    break;

                // Header bytes are stored one per call. No validation happens until the whole
                // frame has been read.
                case 1:
                    m_RecCmd = bin;
                    m_RecState = 2;
                    return;
                   
                case 2:
                    m_RecGrp = bin;
                    m_RecState = 3;
                    return;
               
                case 3:
                    m_RecDataLen = bin;
                    m_RecState = 4;
                    return;

                // The length is little-endian: bytes 05 00 give 5, and 00 01 give 256.
                case 4:
                    m_RecDataLen |= bin << 8;
                    m_RecIndex = 0;
                    // With a non-empty payload, parsing moves on to collect it. A zero-length
                    // frame skips straight to waiting for ETX on the next byte.
                    if (m_RecDataLen > 0)
                    {
                        m_RecState = 5;
                        return;
                    }
                    else
                    {
                        m_RecState = 6;
                    }
                    break;

                // Stores the next payload byte. Reaching the announced length switches to the ETX
                // check.
                case 5:
                    m_RecData[m_RecIndex] = bin;
                    m_RecIndex++;

                    if (m_RecIndex == m_RecDataLen)
                    {
                        m_RecState = 6;
                    }

                    // The buffer check runs after the length check. A payload of exactly 120 bytes
                    // therefore first reaches state 6 and is then reset here, so the longest
                    // accepted payload is 119 bytes. When a longer frame overflows, its remaining
                    // bytes are processed by state 0 as stray input.
                    if (m_RecIndex >= m_RecData.Length)
                    {
                        clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "buffer overflow");
                        m_Thread.StopTimeout();
                        m_RecState = 0;
                        return;
                    }
                    break;

                // Only a correct ETX leads to dispatch. Any other byte here ends the frame without
                // handling it.
                case 6:
                    if (bin == ETX)
                    {
                        m_Thread.StopTimeout();
                        // The activity update, the command dispatch and the ACK all run while
                        // m_locker is held, so a LastActivityTime reader waits until the command
                        // has been applied to the form.
                        lock (m_locker)
                        {
                            m_LastActivityTime = TimeBase.msTimer;
                            m_ConnectionFlag = true;

                            m_TelNoIn++;

                            // Group 0 switches overlay items on or off and needs no payload. Group
                            // 1 asks for a value and is answered with a reply telegram. Group 2
                            // carries a payload with values, positions, colours or text.
                            switch (m_RecGrp)
                            {
                                case 0:
                                    switch (m_RecCmd)
                                    {
                                        // Most group 0 pairs follow the pattern of an even or
                                        // lower code for ON and the next code for OFF, each
                                        // setting IsVisible on one overlay object of the form.
                                        case 0x88: //clear screen
                                            m_Caller.ovlCLS();

                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "clear screen");
                                            }
                                            break;

                                        case 0x15: //logo ON
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "logo on");
                                            }
                                            
                                            m_Caller.ooLogo.IsVisible = true;
                                            break;

                                        case 0x14: //logo OFF
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "logo off");
                                            }
                                            m_Caller.ooLogo.IsVisible = false;
                                            break;

                                        case 0x30: //main distance ON
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "main distance on");
                                            }
                                            m_Caller.ooDistMain.IsVisible = true;
                                            break;

                                        case 0x31: //main distance OFF
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "main distance off");
                                            }
                                            m_Caller.ooDistMain.IsVisible = false;
                                            break;

                                        case 0x36: //lateral distance ON
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "lateral distance on");
                                            }
                                            m_Caller.ooDistSat.IsVisible = true;
                                            break;

                                        case 0x37: //lateral distance OFF
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "lateral distance off");
                                            }
                                            m_Caller.ooDistSat.IsVisible = false;
                                            break;

                                        case 0x40: //date ON
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "date on");
                                            }
                                            m_Caller.ooDate.IsVisible = true;
                                            break;

                                        case 0x41: //date  OFF
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "date off");
                                            }
                                            m_Caller.ooDate.IsVisible = false;
                                            break;

                                        case 0x50: //time ON
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "time on");
                                            }
                                            m_Caller.ooTime.IsVisible = true;
                                            break;

                                        case 0x51: //time  OFF
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "time off");
                                            }
                                            m_Caller.ooTime.IsVisible = false;
                                            break;

                                        // Cursor and insert-mode commands are only logged. They
                                        // change nothing on the form.
                                        case 0x61: //cursor OFF
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "cursor off");
                                            }
                                            break;

                                        case 0x64: //insert mode OFF
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "insert mode off");
                                            }
                                            break;

                                        case 0x70: //videocounter ON
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "video counter on");
                                            }
                                            m_Caller.ooVCRTime.IsVisible = true;
                                            break;

                                        case 0x71: //videocounter OFF
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "video counter off");
                                            }
                                            m_Caller.ooVCRTime.IsVisible = false;
                                            break;

                                        // Both codes share one branch: the argument is true for
                                        // 0x80 and false for 0x81.
                                        case 0x80:
                                        case 0x81: //screen ON/OFF
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "switch screen " + m_RecCmd.ToString("X2"));
                                            }

                                            m_Caller.ScreenOnOff(m_RecCmd == 0x80);
                                            break;

                                        // Status-row switches step by 3 per row (0x90/0x91,
                                        // 0x93/0x94, 0x96/0x97, 0x99/0x9A) and are never logged.
                                        case 0x90: //row 1 ON
                                            m_Caller.ovlStatusLineOnOff(1, true);
                                            break;

                                        case 0x91: //row 1 OFF
                                            m_Caller.ovlStatusLineOnOff(1, false);
                                            break;

                                        case 0x93: //row 2 ON
                                            m_Caller.ovlStatusLineOnOff(2, true);
                                            break;

                                        case 0x94: //row 2 OFF                                
                                            m_Caller.ovlStatusLineOnOff(2, false);
                                            break;

                                        case 0x96: //row 3 ON
                                            m_Caller.ovlStatusLineOnOff(3, true);
                                            break;

                                        case 0x97: //row 3 OFF
                                            m_Caller.ovlStatusLineOnOff(3, false);
                                            break;

                                        case 0x99: //row 4 ON
                                            m_Caller.ovlStatusLineOnOff(4, true);
                                            break;

                                        case 0x9A: //row 4 OFF
                                            m_Caller.ovlStatusLineOnOff(4, false);
                                            break;

                                        case 0xB0: //eventcounter 1 on
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "eventcounter 1 on");
                                            }
                                            m_Caller.ooEventCounter1.IsVisible = true;
                                            break;

                                        case 0xB1: //eventcounter 1 off
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "eventcounter 1 off");
                                            }

                                            m_Caller.ooEventCounter1.IsVisible = false;
                                            break;

                                        // 0xC0 and 0xC1 drive ooInclinationT, while 0xFC and 0xFD
                                        // below drive ooInclinationL.
                                        case 0xC0: //inclination on
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "AD0 (Inclination) on");
                                            }
                                            m_Caller.ooInclinationT.IsVisible = true;
                                            break;

                                        case 0xC1:
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "AD0 (Inclination) off");
                                            }

                                            m_Caller.ooInclinationT.IsVisible = false;
                                            break;

                                        case 0xda: //temperature on
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "temperature on");
                                            }
                                            m_Caller.ooTemperature.IsVisible = true;
                                            break;

                                        case 0xdb: //temperature  OFF
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "temperature off");
                                            }
                                            m_Caller.ooTemperature.IsVisible = false;
                                            break;

                                        case 0xf0: //pan angle on
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "pan angle on");
                                            }
                                            m_Caller.ooPanPos.IsVisible = true;
                                            break;

                                        case 0xf1: //pan angle off
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "pan angle off");
                                            }
                                            m_Caller.ooPanPos.IsVisible = false;
                                            break;

                                        // The tilt-angle commands toggle ooRotationPos.
                                        case 0xf3: //tilt angle on
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "tilt angle on");
                                            }
                                            m_Caller.ooRotationPos.IsVisible = true;
                                            break;

                                        case 0xf4: //tilt angle off
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "tilt angle off");
                                            }
                                            m_Caller.ooRotationPos.IsVisible = false;
                                            break;

                                        case 0xf9: //pressure  on
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "pressure on");
                                            }
                                            m_Caller.ooPressure.IsVisible = true;
                                            break;

                                        case 0xfa: //pressure off
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "pressure off");
                                            }
                                            m_Caller.ooPressure.IsVisible = false;
                                            break;

                                        case 0xfc: //inclination CAN on
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "inclination (CAN bus) on");
                                            }
                                            m_Caller.ooInclinationL.IsVisible = true;
                                            break;

                                        case 0xfd: //inclination CAN off
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "inclination (CAN bus) off");
                                            }
                                            m_Caller.ooInclinationL.IsVisible = false;
                                            break;

                                        // The {0,2:X} format right-aligns the hex value to width 2
                                        // with a space, so command 0x5 is logged as "0x 5".
                                        default:
                                            clsLogging.WriteForcedMsg(enmMsgTypes.Warning, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "Unknown cmd arrived (group 0): " + String.Format("0x{0,2:X}", m_RecCmd));
                                            break;
                                    }
                                    break;

                                // Group 1 frames are answered by queuing a reply telegram instead
                                // of an ACK. The command byte selects which Send method builds it,
                                // and any request payload is not read.
                                case 1:
                                    switch (m_RecCmd)
                                    {
                                        case 0x30: //distance main
                                            SendDistance(false);
                                            break;
                                        // Requests 0x34, 0x5A, 0xF5 and 0xF9 get a fixed 4-byte
                                        // placeholder reply from SendDummyData.
                                        case 0x34:
                                            SendDummyData(0x34, 4);
                                            break;

                                        case 0x36: //distance sat
                                            SendDistance(true);
                                            break;

                                        case 0x5A:
                                            SendDummyData(0x5A, 4);
                                            break;

                                        // The three 0xB_ requests return the transverse
                                        // inclination, a constant 0.3 and a constant 25, each in
                                        // its own payload layout.
                                        case 0xB1:
                                            SendInclinationT();
                                            break;
                                        case 0xB3:
                                            SendInclinationAmpValue();
                                            break;
                                        case 0xB5:
                                            SendInclinationOffValue();                                            
                                            break;

                                        case 0xF0:
                                            SendRotate();
                                            break;
                                        case 0xF3:
                                            SendTilt();
                                            break;
                                        case 0xF5:
                                            SendDummyData(0xF5, 4);
                                            break;
                                        case 0xF9:
                                            SendDummyData(0xF9, 4);
                                            break;
                                        case 0xFB:
                                            SendInclinationL();
                                            break;
                                        // The version reply uses the string Init stored on the
                                        // form.
                                        case 0xFF:
                                            SendVersion();
                                            break;

                                        default:
                                            clsLogging.WriteForcedMsg(enmMsgTypes.Warning, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "Unknown cmd arrived (group 1): " + String.Format("0x{0,2:X}", m_RecCmd));
                                            break;
                                    }
                                    break;

                                // Group 2 reads its arguments from the start of m_RecData without
                                // checking the received length. A payload shorter than a command
                                // expects leaves that command reading bytes kept from earlier
                                // frames.
                                case 2:
                                    switch (m_RecCmd)
                                    {
                                        // Accepted and acknowledged, but nothing changes on the
                                        // form.
                                        case 0xB5:
                                            break;

                                        // Reverses the four wire bytes into host order, mirroring
                                        // SendDistance. For example, payload 40 48 F5 C3 gives bb
                                        // = C3 F5 48 40, which is 3.14, and the overlay shows
                                        // "3.14".
                                        case 0x30: //distance main
                                            bb[0] = m_RecData[3];
                                            bb[1] = m_RecData[2];
                                            bb[2] = m_RecData[1];
                                            bb[3] = m_RecData[0];
                                            m_Caller.valDistanceMain = BitConverter.ToSingle(bb, 0);
                                            m_Caller.ooDistMain.sValue = m_Caller.valDistanceMain.ToString("0.00");
                                            clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "Set main distance: ");
                                            break;

                                        // Position commands take the first two payload bytes and
                                        // add one to each, so a wire position of 0,0 becomes 1,1
                                        // on the form.
                                        case 0x32: //distance main pos
                                            m_Caller.ooDistMain.SetNewPos(m_RecData[0] + 1, m_RecData[1] + 1);
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "main distance position");
                                            }
                                            break;

                                        // Same float decoding as command 0x30, but for the lateral
                                        // distance and its overlay.
                                        case 0x36: //distance lateral
                                            bb[0] = m_RecData[3];
                                            bb[1] = m_RecData[2];
                                            bb[2] = m_RecData[1];
                                            bb[3] = m_RecData[0];
                                            m_Caller.valDistanceLat = BitConverter.ToSingle(bb, 0);
                                            m_Caller.ooDistSat.sValue = m_Caller.valDistanceLat.ToString("0.00");
                                            clsLogging.WriteForcedMsg(enmMsgTypes.Warning, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "Set lateral distance: ");
                                            break;

                                        case 0x38: //distance lateral pos
                                            m_Caller.ooDistSat.SetNewPos(m_RecData[0] + 1, m_RecData[1] + 1);
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "lateral distance position");
                                            }
                                            break;

                                        case 0x42: //date pos
                                            m_Caller.ooDate.SetNewPos(m_RecData[0] + 1, m_RecData[1] + 1);
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "date position");
                                            }
                                            break;

                                        case 0x52: //time pos
                                            m_Caller.ooTime.SetNewPos(m_RecData[0] + 1, m_RecData[1] + 1);
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "time position");
                                            }
                                            break;

                                        // Moves the cursor used for stray text in state 0. Byte 0
                                        // becomes the column and byte 1 the row, each plus one.
                                        case 0x62: //set cursor pos
                                            m_CursorX = m_RecData[0] + 1;
                                            m_CursorY = m_RecData[1] + 1;
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "set cursor position");
                                            }
                                            break;

                                        // Only the time part of this DateTime is used. Bytes 0 to
                                        // 2 are hours, minutes and seconds, and values outside
                                        // 0–23 or 0–59 make the constructor throw. That exception
                                        // leaves the method before the parser returns to idle.
                                        case 0x70: //set videocounter
                                            DateTime dtVCR = new DateTime(1, 2, 3, m_RecData[0], m_RecData[1], m_RecData[2]);
                                            m_Caller.ooVCRTime.sValue = dtVCR.ToLongTimeString();

                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "set video counter");
                                            }
                                            break;

                                        case 0x72: //set videocounter pos
                                            m_Caller.ooVCRTime.SetNewPos(m_RecData[0] + 1, m_RecData[1] + 1);
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "set video counter position");
                                            }
                                            break;

                                        // Byte 0 selects the row and the rest of the payload is
                                        // the text. For example, payload 02 41 42 writes "AB" at
                                        // column 1 of row 2. An empty payload gives a count of -1,
                                        // and GetString throws.
                                        case 0x90: //overlay write text
                                            string str1 = m_encoding.GetString(m_RecData, 1, m_RecIndex - 1);

                                            // Row 4 is routed to the status line instead of the
                                            // normal text area.
                                            if (m_RecData[0] != 4)
                                            {
                                                m_Caller.ovlWriteText(1, m_RecData[0], str1);
                                            }
                                            else
                                            {
                                                m_Caller.ovlWriteStatusLineText(str1);
                                            }
                                            break;

                                        // One byte carries two colours: the high nibble is passed
                                        // first and the low nibble second. For example, 0x1F gives
                                        // White, then Black.
                                        case 0x92: //set text color
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "set text color");
                                            }

                                            m_Caller.ovlSetTextColor(
                                                TranslateColor(m_RecData[0] >> 4),
                                                TranslateColor(m_RecData[0] & 0x0F));
                                            break;

                                        // Only logged. The status line colour on the form is not
                                        // changed.
                                        case 0x99: //set status lline color
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "set status line color 0x" + m_RecData[0].ToString("X"));
                                            }
                                            break;

                                        case 0xA0: //set eventcounter 1
                                            bb[0] = m_RecData[3];
                                            bb[1] = m_RecData[2];
                                            bb[2] = m_RecData[1];
                                            bb[3] = m_RecData[0];

                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "set event counter 1");
                                            }
                                            break;

                                        case 0xA2: //set eventcounter 1 pos
                                            m_Caller.ooEventCounter1.SetNewPos(m_RecData[0] + 1, m_RecData[1] + 1);
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "set event counter 1 position");
                                            }
                                            break;

                                        // Acts only when byte 0 is 0. The position is then taken
                                        // from bytes 1 and 2, each plus one, and any other
                                        // selector value is acknowledged without effect.
                                        case 0xB2: //set inclination (AD0) pos
                                            if (m_RecData[0] == 0)
                                            {
                                                m_Caller.ooInclinationT.SetNewPos(m_RecData[1] + 1, m_RecData[2] + 1);
                                                if (m_LoggingBK)
                                                {
                                                    clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "set inclination (AD0) position");
                                                }
                                            }
                                            break;

                                        // Byte 1 holds the colours for every overlay object: the
                                        // high nibble is the foreground and the low nibble the
                                        // background. For example, 0x1D gives White on Blue. Byte
                                        // 0 is not read.
                                        case 0xe5: //set object color
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "set object color");
                                            }
                                            Color tBack = TranslateColor(m_RecData[1] & 15);
                                            Color tFore = TranslateColor(m_RecData[1] >> 4);

                                            // Applies the same pair of colours to each element of
                                            // the form's AllObjects array.
                                            for (int i = 0; i < m_Caller.AllObjects.Length; i++)
                                            {
                                                m_Caller.AllObjects[i].ForeColor = tFore;
                                                m_Caller.AllObjects[i].BackColor = tBack;
                                            }
                                            break;

                                        // Pan angle position goes to ooPanPos, and tilt angle
                                        // position below goes to ooRotationPos, as with the group
                                        // 0 visibility switches.
                                        case 0xf0: //pan angle
                                            m_Caller.ooPanPos.SetNewPos(m_RecData[0] + 1, m_RecData[1] + 1);
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "set pan angle position");
                                            }
                                            break;

                                        case 0xf3: //tilt angle
                                            m_Caller.ooRotationPos.SetNewPos(m_RecData[0] + 1, m_RecData[1] + 1);
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "set tilt angle position");
                                            }
                                            break;

                                        case 0xf9: //pressure
                                            m_Caller.ooPressure.SetNewPos(m_RecData[0] + 1, m_RecData[1] + 1);
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "set pressure position");
                                            }
                                            break;

                                        // Command 0xFB positions the temperature overlay here,
                                        // while in group 1 the same code requests the longitudinal
                                        // inclination.
                                        case 0xfb: //temperature
                                            m_Caller.ooTemperature.SetNewPos(m_RecData[0] + 1, m_RecData[1] + 1);
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "set temperature position");
                                            }
                                            break;

                                        case 0xfc: //inclination
                                            m_Caller.ooInclinationL.SetNewPos(m_RecData[0] + 1, m_RecData[1] + 1);
                                            if (m_LoggingBK)
                                            {
                                                clsLogging.WriteForcedMsg(enmMsgTypes.Debug, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "set inclination (CAN) position");
                                            }
                                            break;

                                        // Unlike the group 0 and group 1 warnings, this format has
                                        // no "0x" prefix.
                                        default:
                                            clsLogging.WriteForcedMsg(enmMsgTypes.Warning, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "Unknown cmd arrived (group 2): " + String.Format("{0,2:X}", m_RecCmd));
                                            break;
                                    }
                                    break;

                                // A frame with an unknown group is counted and logged but gets
                                // neither a reply nor an ACK.
                                default:
                                    clsLogging.WriteForcedMsg(enmMsgTypes.Warning, enmClassTypes.OSDSimulator, CLASS_NAME, "cs_evByteArrived", "Unknown goup arrived: " + String.Format("0x{0,2:X}", m_RecGrp));
                                    break;
                            }

                            // Groups 0 and 2 are acknowledged after their command has been
                            // applied, including unknown commands in those groups. Group 1 relies
                            // on its data reply instead.
                            if (m_RecGrp == 0 || m_RecGrp == 2)
                                cs.SendACKNACK(ACK);
                        }
                    }

                    // Runs for any byte received in state 6, whether or not it was ETX. The timer
                    // is stopped, the port is told a response was seen, and the parser returns to
                    // idle for the next frame.
                    m_Thread.StopTimeout();
                    cs.ResponseFound = true;
                    m_RecState = 0;
                    return;

                // Any state value outside 0 to 6 is treated as corrupt and returns the parser to
                // idle.
                default:
                    m_RecState = 0;
                    break;
            }           
        }

        #endregion
    }
}
