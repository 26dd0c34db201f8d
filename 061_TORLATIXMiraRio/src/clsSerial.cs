/*
 * Runs one serial port for a device protocol where telegrams go out one at a time, and each may
 * wait for an ACK/NACK byte and then a response. Callers add telegrams to a FIFO queue with
 * AddTelegramToQueue, or push one priority telegram through SendSyncData. A background thread
 * started by Init takes the sync telegram first, then queued ones, and runs SendTelegramTh, which
 * writes, waits on m_SigProtocol and repeats on timeouts. Received bytes go one by one to
 * evByteArrived, and callers report results through the ACKFound, NACKFound, ResponseFound and
 * DecodeError setters, which wake the waiting thread. A one-second timer computes throughput and
 * flushes the receive log; Close stops the thread, the timer and the port.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using TORLATIX.Core;
using System.Collections;
using System.Runtime.InteropServices;

namespace TORLATIX.MiraRio
{
    /// <summary>
    /// Instances are created empty; Init must run before any send. Close releases the port, thread
    /// and timer, and Init may be called again because it closes a previous port first.
    /// </summary>
    public class clsSerial
    {
        private const string CLASS_NAME = "clsSerial";    // Klassenname für Debug-Meldungen
        const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.SerialCom;
        const clsLogging.enmMsgTypes MSG_INFO=clsLogging.enmMsgTypes.INFO;
        const clsLogging.enmMsgTypes MSG_INIT=clsLogging.enmMsgTypes.INIT;
        const clsLogging.enmMsgTypes MSG_FLOW=clsLogging.enmMsgTypes.FLOW;
        const clsLogging.enmMsgTypes MSG_FLOW1=clsLogging.enmMsgTypes.FLOW1;
        const clsLogging.enmMsgTypes MSG_FLOW2=clsLogging.enmMsgTypes.FLOW2;
        const clsLogging.enmMsgTypes MSG_EVENT=clsLogging.enmMsgTypes.EVENT;
        const clsLogging.enmMsgTypes MSG_WARN=clsLogging.enmMsgTypes.WARN;
        const clsLogging.enmMsgTypes MSG_ERR=clsLogging.enmMsgTypes.ERR;
        const clsLogging.enmMsgTypes MSG_NOBLOCK=clsLogging.enmMsgTypes.NOBLOCK;
        /// <summary>
        /// This constant is used only as 50 extra milliseconds added to each protocol wait in
        /// SendTelegramTh; the queue limit is MaxQueuedTelegrams.
        /// </summary>
        const int MAX_QUEUED_TELEGRAMS=50;
        /// <summary>Response wait time of a telegram sent without waiting for a response.</summary>
        public const int RESPONSE_WAIT_IMMEDIATE = 0;
        /// <summary>
        /// Limit checked by AddTelegramToQueue: with 50, a telegram added while 50 are waiting is
        /// refused and false is returned. Public, so it can be changed per instance.
        /// </summary>
        public int MaxQueuedTelegrams = 50;

//------------------------------------------------------------------------
// returns all com ports as an arraylist
        public static ArrayList EnumComPorts()
        {
            // Collects the found numbers for the log line only, e.g. "1, 3, ".
            string s = "";

            ArrayList a = new ArrayList();

            COMMCONFIG lc = new COMMCONFIG();
            int lBytes = Marshal.SizeOf(lc);

            {
                string[] ports = SerialPort.GetPortNames();

                for (int i = 1; i <= 20; i++)
                {
                    for (int n = 0; n < ports.Length; n++)
                    {
                        if (ports[n] == ("COM" + i.ToString()))
                        {
                            // we found it
                            a.Add(new DictionaryEntry("COM" + i.ToString(), i));
                            s += i.ToString() + ", ";
                        }
                    }
                }
            }
            clsLogging.WriteMsg(MSG_FLOW, CLASS_TYPE, CLASS_NAME, "EnumComPorts", "Found ports: " + s);
            return a;
        }

//------------------------------------------------------------------------
// fills the combobox with all available com ports
        public static bool FillComboWithComPorts(System.Windows.Forms.ComboBox cbo,int Default,bool ForceDefaultToCbo)
        {
            clsLogging.WriteMsg(MSG_FLOW, CLASS_TYPE, CLASS_NAME, "FillComboWithComPorts","Default: "+Default.ToString());

            ArrayList a = EnumComPorts();
            bool DefaultFound = false;

            cbo.Items.Clear();
            // DropDownList keeps the user from typing a port name, so only listed entries can be
            // chosen.
            cbo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

                for (int i = 0; i < a.Count; i++)
                {
                    cbo.Items.Add(a[i]);
                    string comport = a[i].ToString();
                    // The cast needs every item to be a DictionaryEntry with an int value, as
                    // EnumComPorts builds them.
                    if (((int)((DictionaryEntry)a[i]).Value == Default))
                    {
                        cbo.SelectedIndex = i;
                        DefaultFound = true;
                    }
                }

            // A configured port that is not present is appended with a leading minus, e.g. Default
            // 5 becomes "-COM5", and selected; a Default of 0 or less is never forced.
            if (!DefaultFound && ForceDefaultToCbo && Default>0)
            {
                cbo.SelectedIndex = cbo.Items.Add(new DictionaryEntry("-COM" + Default.ToString(), Default));
            }
            // Displays each entry's key, such as COM3 or -COM5.
            cbo.DisplayMember = "key";
            if (cbo.SelectedIndex == -1 && cbo.Items.Count > 0)
            {
                cbo.SelectedIndex = 0;
                return false;
            }
            return true;
        }
//------------------------------------------------------------------------
// structure for the COMMCONFIG struct
        [StructLayout(LayoutKind.Sequential, Pack=1)]
        private struct COMMCONFIG
        {
            public int dwSize;
            public short wVersion;
            public short wReserved;
            public DCB dcbx;
            public int dwProviderSubType;
            public int dwProviderOffset;
            public int dwProviderSize;
            /// <summary>
            /// Marshalled inline as exactly 4 bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
            public byte[] wcProviderData;
        }

//------------------------------------------------------------------------
// structure for the DCB struct
        [StructLayout(LayoutKind.Sequential, Pack=1)]
        private struct DCB
        {
            public int DCBlength;
            public int BaudRate;
            public int fBitFields; 
            public short wReserved; 
            public short XonLim; 
            public short XoffLim; 
            public byte ByteSize; 
            public byte Parity; 
            public byte StopBits;
            public byte XonChar; 
            public byte XoffChar;
            public byte ErrorChar;
            public byte EofChar;
            public byte EvtChar;
            public short wReserved1;
        }

//------------------------------------------------------------------------
// external WINAPI call for the default comm configuration
        [DllImport("kernel32.dll", SetLastError=true, CharSet=CharSet.Ansi)]
        private static extern int GetDefaultCommConfigA(string lpszName, out COMMCONFIG lpCC, ref int lpdwSize);

        /// <summary>
        /// Code page 1250 encoding used for SerialPort.Encoding in Init and for the text column of
        /// LogCommData. Init assigns it to the port once, so changing the encoding property later
        /// affects only logging until the next Init.
        /// </summary>
        Encoding m_enc = Encoding.GetEncoding(1250);
        //-----------------------------------------------------------------------------
        public Encoding encoding {
            get {
                return m_enc;
            }
            set {
                m_enc = value;
            }
        }
        SerialPort oSP;
        System.Timers.Timer t1;
        string m_DeviceName="";
        int m_DataReceivedExceptions=0;
        string m_sLogPrefix;
        /// <summary>
        /// Number of extra sends after a timeout or decode error; 0 means a single attempt.
        /// </summary>
        int m_RepeatCount;
        /// <summary>
        /// The finalizer only logs; it does not close the port, so Close must be called explicitly.
        /// </summary>
        ~clsSerial()
        {
            clsLogging.WriteMsg(clsLogging.enmMsgTypes.DISPOSE, CLASS_TYPE, CLASS_NAME, "~clsSerial", "");
        }
        /// <summary>
        /// Lets callers skip building a string.Format message when the level is off. m_bLogDisabled
        /// overrides both the per-instance flags read in Init and the global class setting.
        /// </summary>
        private bool CheckLog(clsLogging.enmMsgTypes v) 
        {
            if(m_bLogDisabled)
                return false;
            if((m_Debugflags & v) != 0 || clsLogging.IsMsgEnabled(v, CLASS_TYPE))
                return true;

            return false;
        }
        /// <summary>
        /// Same test as CheckLog, then writes with WriteForcedMsg because the filtering is already
        /// done here. The device-name prefix is added only when the DeviceName log setting was on
        /// at Init.
        /// </summary>
        private void StdLog(clsLogging.enmMsgTypes v, string methodName, string msg) 
        {
            if(m_bLogDisabled)
                return;
            
            if((m_Debugflags & v) != 0 || clsLogging.IsMsgEnabled(v, CLASS_TYPE)) {
                if(m_bLogPrefix)
                    clsLogging.WriteForcedMsg(v, CLASS_TYPE, CLASS_NAME, methodName, m_sLogPrefix+msg);
                else
                    clsLogging.WriteForcedMsg(v, CLASS_TYPE, CLASS_NAME, methodName, msg);
            }
        }
        /// <summary>
        /// For callers that already passed CheckLog, so only the global disable switch is tested
        /// again.
        /// </summary>
        private void StdLogChecked(clsLogging.enmMsgTypes v, string methodName, string msg) 
        {
            if(m_bLogDisabled)
                return;

            if(m_bLogPrefix) 
                clsLogging.WriteForcedMsg(v, CLASS_TYPE, CLASS_NAME, methodName, m_sLogPrefix+msg);
            else
                clsLogging.WriteForcedMsg(v, CLASS_TYPE, CLASS_NAME, methodName, msg);
        }
        //-----------------------------------------------------------------------------
        public clsSerial() {
        }

        /// <summary>
        /// Reads logging and device settings, reopens the port and starts the statistics timer and
        /// the serial thread. Returns false if any step throws, such as opening a missing or busy
        /// port; steps after the failing one are not run. Example: ComPort 4 opens "COM4", and
        /// RepeatCount 2 allows up to three sends of each telegram.
        /// </summary>
        public bool Init(int ComPort, int BaudRate, Parity Parity, int DataBits, StopBits StopBits, Handshake Handshake, string DeviceName, int RepeatCount = 0)
        {
            m_DeviceName = DeviceName;
            m_sLogPrefix = m_DeviceName+": ";
            m_RepeatCount = RepeatCount;

            // Log switches come from the private "TORLATIX.clsSerial" settings; any value greater
            // than zero turns a switch on.
            m_bLogDisabled = clsLogging.GetPrivateLogSetting("TORLATIX.clsSerial", "LogDisabled") > 0;
            m_Debugflags = (clsLogging.enmMsgTypes)clsLogging.GetPrivateLogFlags("TORLATIX.clsSerial", true);
            m_bLogSerialData = clsLogging.GetPrivateLogSetting("TORLATIX.clsSerial", "SerialProtocol") > 0;
            m_bLogPrefix = clsLogging.GetPrivateLogSetting("TORLATIX.clsSerial", "DeviceName") > 0;
            m_bLogThreadLock = clsLogging.GetPrivateLogSetting("TORLATIX.clsSerial", "ThreadLocks") > 0;
            m_bLogRecDataFlow = clsLogging.GetPrivateLogSetting("TORLATIX.clsSerial", "RecDataFlow") > 0;

            // Async writes and dropping the queue after a final timeout are device settings that
            // overwrite the field defaults on each Init.
            m_AsyncSend = Settings.GetDeviceSettingBool(Settings.DevSettings.UseAsyncWrite, null, 0);
            m_ClearQueueOnTimeout = Settings.GetDeviceSettingBool(Settings.DevSettings.ClearQueueOnTimeout, null, 0);

            StdLog(clsLogging.enmMsgTypes.INIT, "Init", "Opening COM"+ComPort.ToString());
            // Reinitializing closes the previous port first, which also stops the old thread and
            // clears its queue.
            if(oSP != null) 
            {
                Close();
            }

            // Reset so a port marked disconnected by a failed write in the previous session can
            // send again.
            m_bSerialPortDisconnected = false;
            m_DataReceivedExceptions=0;

            try {
                oSP = new SerialPort();
                oSP.PortName = "COM" + ComPort.ToString();
                oSP.BaudRate = BaudRate;
                oSP.Parity = Parity;
                oSP.DataBits = DataBits;
                oSP.StopBits = StopBits;
                oSP.Handshake = Handshake;
                oSP.DtrEnable = false;
                oSP.RtsEnable = false;
                oSP.ReadBufferSize = 100;
                oSP.WriteBufferSize = 5000;
                // Raises DataReceived as soon as one byte is available, so oSP_DataReceived sees
                // bytes with little delay.
                oSP.ReceivedBytesThreshold = 1;
                // Null bytes are kept and parity replacement is off, so bytes reach evByteArrived
                // as received.
                oSP.DiscardNull = false;
                oSP.ParityReplace = 0;
                oSP.Encoding = m_enc;
                // A Write that cannot finish within 1000 ms throws a TimeoutException; in SendTh
                // that marks the port disconnected.
                oSP.WriteTimeout = 1000;

                // Handlers are attached before Open so events from the first bytes are not missed;
                // Close detaches them.
                oSP.DataReceived += new SerialDataReceivedEventHandler(oSP_DataReceived);
                oSP.ErrorReceived += new SerialErrorReceivedEventHandler(oSP_ErrorReceived);

                oSP.Open();

                // Drops stale bytes left in the driver buffers from before this session.
                oSP.DiscardInBuffer();
                oSP.DiscardOutBuffer();

                // One-second timer for throughput statistics and for flushing idle receive-log
                // bytes; see t1_Elapsed.
                t1 = new System.Timers.Timer(1000);
                t1.Elapsed += new System.Timers.ElapsedEventHandler(t1_Elapsed);
                t1.Enabled = true;

                // Background thread, so it does not keep the process alive; it is named after the
                // device for logs. m_StopThread is cleared before Start so an earlier Close does
                // not end the new thread at once.
                m_Thread = new System.Threading.Thread(new System.Threading.ThreadStart(SerialThread));
                m_Thread.Name = DeviceName;
                m_Thread.IsBackground = true;
                m_StopThread = false;
                m_Thread.Start();
            } 
            catch (Exception e)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "Init", "", e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Static list shared by all instances. It keeps references to SerialPort objects that were
        /// not closed, because their device was marked disconnected or Close threw.
        /// </summary>
        static ArrayList m_GarbagedSerialObjects = new ArrayList();
        //--------------------------------------------------------------------------------------
        public void Close()
        {
            StdLog(clsLogging.enmMsgTypes.INFO, "Close", "Garbaged serial objects:" + m_GarbagedSerialObjects.Count.ToString());
            try
            {
                if (oSP == null)
                {
                    StdLog(clsLogging.enmMsgTypes.INFO, "Close", "unnecessary call: oSP is null");
                    return;
                }

                // Writes out received bytes still buffered for the protocol log before they are
                // lost.
                if (m_bLogSerialData && m_DataInIndex > 0)
                {
                    LogCommData(m_DataIn, m_DataInIndex, false, m_LastDataInTime);
                }

                StdLog(clsLogging.enmMsgTypes.INFO, "Close", "Cancelling outstanding telegrams: " + m_TelegramQueue.Count.ToString());
                StdLog(clsLogging.enmMsgTypes.INFO, "Close", "DataReceivedExceptions: " + m_DataReceivedExceptions.ToString());

                lock (m_locker)
                {
                    m_TelegramQueue.Clear();
                    m_StopThread = true;
                }
                m_SigQueue.Set();

                // Waits up to 3 s for SerialThread, which may still be inside an ACK or response
                // wait of SendTelegramTh.
                if (m_Thread != null && !m_Thread.Join(3000))
                {
                    StdLog(clsLogging.enmMsgTypes.ERR, "Close", "The serial thread did not end.");
                    m_Thread.Abort();
                }

                // Removing with a new delegate works because delegates compare equal by target and
                // method.
                oSP.DataReceived -= new SerialDataReceivedEventHandler(oSP_DataReceived);
                oSP.ErrorReceived -= new SerialErrorReceivedEventHandler(oSP_ErrorReceived);
                if (oSP.IsOpen)
                {
                    oSP.DiscardInBuffer();
                    oSP.DiscardOutBuffer();
                }
                oSP.Handshake = Handshake.None;

                // After a write failure in SendTh, the port is not closed but parked in
                // m_GarbagedSerialObjects.
                if (!m_bSerialPortDisconnected)
                {
                    oSP.Close();
                    StdLog(clsLogging.enmMsgTypes.INFO, "Close", "ComPort closed");
                }
                else
                {
                    m_GarbagedSerialObjects.Add(oSP);
                    StdLog(clsLogging.enmMsgTypes.INFO, "Close", "ComPort not closed because of disconnection");
                }

            }
            catch(Exception ex)
            {
                m_GarbagedSerialObjects.Add(oSP);
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "Close", "Object added to GarbagedSerialObjects", ex);
            }
            finally
            {
                // Runs on every path, including the early return. t1_Elapsed re-enables itself
                // only while its timer is still t1, tested under the same lock, so a tick in
                // progress cannot restart the timer after this.
                oSP = null;
                lock (m_locker)
                {
                    if (t1 != null)
                    {
                        t1.Enabled = false;
                        t1.Elapsed -= new System.Timers.ElapsedEventHandler(t1_Elapsed);
                    }
                    t1 = null;
                }
            }
        }

        /// <summary>
        /// Write-only protocol setters: each stores its flag and sets m_SigProtocol so
        /// SendTelegramTh wakes and rechecks. SendTelegramTh clears all four flags at the start of
        /// each send attempt, so they only count for the telegram being sent.
        /// </summary>
        public bool ACKFound
        {
            set
            {
                m_ACKFound = value;
                m_SigProtocol.Set();
            }
        }

        public bool NACKFound
        {
            set
            {
                m_NACKFound = value;
                m_SigProtocol.Set();
            }
        }

        /// <summary>
        /// Also readable, unlike the ACK and NACK flags.
        /// </summary>
        public bool ResponseFound
        {
            get
            {
                return m_ResponseFound;
            }
            set
            {
                m_ResponseFound = value;
                m_SigProtocol.Set();
            }
        }

        /// <summary>
        /// The value is ignored; setting it only writes the buffered received bytes to the protocol
        /// log, ending one log line at a telegram boundary.
        /// </summary>
        public bool TelReceived
        {
            set
            {
                if (m_bLogSerialData && m_DataInIndex > 0)
                {
                    LogCommData(m_DataIn, m_DataInIndex, false, m_LastDataInTime);
                }
            }
        }

        public bool DecodeError
        {
            set
            {
                m_DecodeError = value;
                m_SigProtocol.Set();
            }
        }

        /// <summary>
        /// Length of the last non-null telegram written by SendTh, read under m_locker because the
        /// serial thread writes it. SendData and SendACKNACK do not update it.
        /// </summary>
        public int LastDataOutLength
        {
            get
            {
                lock (m_locker)
                {
                    return m_LastDataOutLength;
                }
            }
        }

        /// <summary>
        /// Setting true closes the port and false reopens it, while the thread and queue keep
        /// running. Writes attempted while paused throw inside SendTh, which then marks the port
        /// disconnected.
        /// </summary>
        public bool ConnectionPaused
        {
            get
            {
                return m_ConnectionPaused;
            }
            set
            {
                m_ConnectionPaused = value;
                if (value)
                    oSP.Close();
                else
                    oSP.Open();
            }
        }

        /// <summary>
        /// When true, SendTelegramTh waits up to 3 s for BytesToWrite to reach 0 before each
        /// attempt, and drops the telegram if it does not.
        /// </summary>
        public bool WaitForSndBufEmpty
        {
            get
            {
                return m_WaitForSndBufEmpty;
            }
            set
            {
                m_WaitForSndBufEmpty = value;
            }
        }

        /// <summary>
        /// When true, unread input is discarded right before each telegram attempt, so bytes left
        /// from an earlier answer are not taken as the new response.
        /// </summary>
        public bool ClearInBufferBeforeSend
        {
            get
            {
                return m_ClearInBufferBeforeSend;
            }
            set
            {
                m_ClearInBufferBeforeSend = value;
            }
        }

        /// <summary>
        /// Values from the most recent one-second window computed by t1_Elapsed. Outgoing telegrams
        /// are counted per attempt, including repeats.
        /// </summary>
        public int TelsPerSecOut
        {
            get
            {
                return m_StatTelsPerSecOut;
            }
        }

        public int BytesPerSecOut
        {
            get
            {
                return m_StatBytesPerSecOut;
            }
        }

        /// <summary>
        /// Counts completed response phases, not received bytes.
        /// </summary>
        public int TelsPerSecIn
        {
            get
            {
                return m_StatTelsPerSecIn;
            }
        }
        public int BytesPerSecIn
        {
            get
            {
                return m_StatBytesPerSecIn;
            }
        }
        /// <summary>
        /// Running totals since construction; Init does not reset them.
        /// </summary>
        public int BytesOutSum
        {
            get
            {
                return m_StatSumBytesOut;
            }
        }
        public int BytesInSum
        {
            get
            {
                return m_StatSumBytesIn;
            }
        }

        /// <summary>
        /// Counts waiting telegrams only, not the one being sent or the sync telegram.
        /// </summary>
        public int TelegramsInQueue
        {
            get
            {
                return m_TelegramQueue.Count;
            }
        }

        /// <summary>
        /// One send job. A null ba writes nothing, and only the waits run. Wait times are in
        /// milliseconds, and 0 skips that phase. TelegramID is what CheckTelegramQueueForID
        /// searches for, and UniqueTelegramID is passed to logs and evTelegramSent.
        /// </summary>
        private class TelegramData
        {
            public byte[] ba;
            public int WaitForACKTime;
            public int WaitForResponseTime;
            public int TelegramID;
            public int UniqueTelegramID;
        }
        /// <summary>
        /// m_locker guards the queue, the sync slot, the stop flag, the last-out length and the
        /// timer swap. m_lockerSync lets only one SendSyncData caller at a time use m_SyncTelegram.
        /// </summary>
        private readonly object m_locker = new object();
        private readonly object m_lockerSync = new object();
        private Queue<TelegramData> m_TelegramQueue = new Queue<TelegramData>(30);
        /// <summary>
        /// Single reusable slot for the sync telegram, overwritten by each SendSyncData call;
        /// m_bSyncTelegramInUse says whether it holds a pending job.
        /// </summary>
        private TelegramData m_SyncTelegram = new TelegramData();
        private bool m_ClearQueueOnTimeout = true;
        /// <summary>
        /// Both are auto-reset: m_SigQueue wakes SerialThread when work arrives, and m_SigProtocol
        /// wakes SendTelegramTh when a protocol flag changes. A Set with no waiter is kept until
        /// the next wait and then consumed.
        /// </summary>
        System.Threading.EventWaitHandle m_SigQueue = new System.Threading.AutoResetEvent(false);
        System.Threading.EventWaitHandle m_SigProtocol = new System.Threading.AutoResetEvent(false);

        /// <summary>
        /// Buffers received bytes for the protocol log only. It is flushed when full, when idle for
        /// over a second, or at telegram boundaries; m_DataInIndex is its fill count.
        /// </summary>
        byte[] m_DataIn = new byte[80];
        //-----------------------------------------------------------------------------
        public bool AddTelegramToQueue(byte[] ba, int WaitForACKTime, int WaitForResponseTime, int TelegramID, int UniqueID)
        {
            TelegramData tel = new TelegramData();

            if (m_TelegramQueue.Count >= MaxQueuedTelegrams)
            {
                StdLog(clsLogging.enmMsgTypes.ERR, "AddTelegramToQueue", string.Format("Too many queued telegrams. Telegramm refused: 0x{0:X4}, {1}", TelegramID, UniqueID));
                return false;
            }

            if (ba != null)
            {
                if (CheckLog(clsLogging.enmMsgTypes.FLOW1))
                {
                    StdLogChecked(clsLogging.enmMsgTypes.FLOW1, "AddTelegramToQueue", string.Format("Adding to queue: 0x{0:X4}, {1}", TelegramID, UniqueID));
                }
                tel.ba = (byte[])ba.Clone();
            }
            else
            {
                if (CheckLog(clsLogging.enmMsgTypes.FLOW1))
                {
                    StdLog(clsLogging.enmMsgTypes.FLOW1, "AddTelegramToQueue", string.Format("Adding empty telegram to queue: 0x{0:X4}, {1}", TelegramID, UniqueID));
                }
                tel.ba = null;
            }
            tel.WaitForACKTime = WaitForACKTime;
            tel.WaitForResponseTime = WaitForResponseTime;
            tel.TelegramID = TelegramID;
            tel.UniqueTelegramID = UniqueID;
            if (m_bLogThreadLock)
            {
                StdLog(clsLogging.enmMsgTypes.NOBLOCK, "AddTelegramToQueue", "Locking m_locker");
            }
            // Telegramme muessen in der Reihenfolge in die Queue eingereiht werden, wie sie generiert werden:
            lock (m_locker)
            {
                m_TelegramQueue.Enqueue(tel);
            }
            // Signalled after the enqueue and outside the lock; the auto-reset event keeps the
            // signal if the thread is not waiting yet.
            m_SigQueue.Set();

            return true;
        }

        /// <summary>
        /// Searches only waiting telegrams, not the one currently in SendTelegramTh or the sync
        /// slot.
        /// </summary>
        public bool CheckTelegramQueueForID(int TelegramID)
        {
            lock (m_locker)
            {
                foreach (TelegramData td in m_TelegramQueue)
                {
                    if (td.TelegramID == TelegramID)
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// m_bSyncTelegramInUse is set by SendSyncData and cleared by SendTelegramTh when the sync
        /// telegram ends. m_bSyncTelegramProcessing marks that the current job came from the sync
        /// slot, so its outcome goes to m_SyncTelResult. Both are volatile because they are polled
        /// across threads.
        /// </summary>
        volatile bool m_bSyncTelegramInUse = false;
        volatile bool m_bSyncTelegramProcessing = false;
        int m_SyncTelResult = 0;    // 0=success, 1=timeoutACK, 2=timeoutResponse, 3=decodeerror
        /// <summary>
        /// Blocks the caller until the serial thread has finished the sync telegram or Timeout ms
        /// pass, with Timeout 0 meaning 3000. The limit applies twice: once to wait for an earlier
        /// sync telegram to finish, and again to wait for this one. Returns true only for result 0.
        /// Example: msTimer 10000 and Timeout 0 give deadline 13000, polled every 5 ms.
        /// </summary>
        public bool SendSyncData(byte[] ba, int WaitForACKTime, int WaitForResponseTime, int TelegramID, int UniqueID, int Timeout)
        {
            lock (m_lockerSync)
            {
                StdLog(clsLogging.enmMsgTypes.FLOW, "SendSyncData", "Waiting for sender ready");

                if (Timeout == 0)
                    Timeout = 3000;

                int time = ValvaRiaCOMM.msTimer + Timeout;
                while (m_bSyncTelegramInUse)
                {
                    if (ValvaRiaCOMM.msTimer > time)
                    {
                        StdLog(clsLogging.enmMsgTypes.WARN, "SendSyncData", string.Format("Timeout for telegram: 0x{0:X4}, {1}", TelegramID, UniqueID));
                        return false;
                    }
                    System.Threading.Thread.Sleep(5);
                }
                if (m_bLogThreadLock)
                {
                    StdLog(clsLogging.enmMsgTypes.NOBLOCK, "SendSyncData", "Locking m_locker");
                }
                // Filled under m_locker so SerialThread never takes a half-written slot; the
                // in-use flag is set last.
                lock (m_locker)
                {
                    m_SyncTelegram.ba = (byte[])ba.Clone();
                    m_SyncTelegram.WaitForACKTime = WaitForACKTime;
                    m_SyncTelegram.WaitForResponseTime = WaitForResponseTime;
                    m_SyncTelegram.TelegramID = TelegramID;
                    m_SyncTelegram.UniqueTelegramID = UniqueID;
                    m_bSyncTelegramInUse = true;
                }

                StdLog(clsLogging.enmMsgTypes.FLOW, "SendSyncData", string.Format("Signaling sync telegram: 0x{0:X4}, {1}", TelegramID, UniqueID));
                // SerialThread takes the sync slot before the queue, so this telegram goes out
                // right after the one currently being sent.
                m_SigQueue.Set();

                time = ValvaRiaCOMM.msTimer + Timeout;
                // A timeout here returns false but leaves the slot in use; the serial thread still
                // sends it and clears the flag later, and the next SendSyncData waits for that in
                // its first loop.
                while (m_bSyncTelegramInUse)
                {
                    if (ValvaRiaCOMM.msTimer > time)
                    {
                        StdLog(clsLogging.enmMsgTypes.WARN, "SendSyncData", string.Format("Timeout for telegram: 0x{0:X4}, {1}", TelegramID, UniqueID));
                        return false;
                    }
                    System.Threading.Thread.Sleep(5);
                }
                StdLog(clsLogging.enmMsgTypes.FLOW, "SendSyncData", string.Format("Sync telegram is sent: 0x{0:X4}, {1}", TelegramID, UniqueID));

                // The serial thread writes m_SyncTelResult before clearing m_bSyncTelegramInUse,
                // so the value read here belongs to this telegram.
                return (m_SyncTelResult == 0);
            }
        }

        bool m_ACKFound = false;
        bool m_NACKFound = false;
        bool m_ResponseFound = false;
        bool m_DecodeError = false;

        byte[] m_ACKNACK_BYTE = new byte[1];
        /// <summary>
        /// Writes one byte at once on the calling thread, outside the queue and without waiting for
        /// anything. Buffered received bytes are logged first so the log shows the received
        /// telegram before the reply. Length 0 passed to LogCommData means the whole one-byte
        /// buffer.
        /// </summary>
        public void SendACKNACK(byte toSend)
        {
            m_ACKNACK_BYTE[0] = toSend;
            if (m_bLogSerialData)
            {
                if (m_DataInIndex > 0)
                {
                    LogCommData(m_DataIn, m_DataInIndex, false, m_LastDataInTime);
                }
                LogCommData(m_ACKNACK_BYTE, 0, true, ValvaRiaCOMM.msTimer);
            }

            // Optional pause of 0 to 100 ms, set through DeviceInfo.
            if (m_DelayBeforeSendACK != 0) System.Threading.Thread.Sleep(m_DelayBeforeSendACK);

            oSP.Write(m_ACKNACK_BYTE, 0, 1);
        }
        //-----------------------------------------------------------------------------
        public void SendData(byte[] ba)
        {
            if (m_bLogSerialData)
            {
                LogCommData(ba, ba.Length, true, ValvaRiaCOMM.msTimer);
            }

            m_StatByteCountOut += ba.Length;
            m_StatSumBytesOut += ba.Length;

            oSP.Write(ba, 0, ba.Length);
        }
        //-----------------------------------------------------------------------------
        int m_LastDataLogTime = 0;
        /// <summary>
        /// Time of the most recently received byte; t1_Elapsed uses it to flush receive-log bytes
        /// idle for more than a second.
        /// </summary>
        int m_LastDataInTime = 0;
        int m_DataInIndex = 0;
        /// <summary>
        /// Detects a second handler call while one is still running; it only logs.
        /// </summary>
        volatile bool in_oSP_DataReceived = false;
        /// <summary>
        /// Runs on a SerialPort event thread. Reads one byte at a time until none is left, so one
        /// event may deliver many bytes. Each byte is timestamped, counted, stored for the log when
        /// enabled, and passed to evByteArrived. An exception is counted and logged and ends the
        /// loop; remaining bytes wait for the next event.
        /// </summary>
        private void oSP_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            int b;

            if (in_oSP_DataReceived)
            {
                StdLog(clsLogging.enmMsgTypes.ERR, "oSP_DataReceived", "already here");
            }
            in_oSP_DataReceived = true;

            try
            {
                while (oSP.BytesToRead > 0)
                {
                    m_LastDataInTime = ValvaRiaCOMM.msTimer;
                    b = oSP.ReadByte();
                    m_StatByteCountIn++;
                    m_StatSumBytesIn++;
                    if (m_bLogSerialData)
                    {
                        m_DataIn[m_DataInIndex++] = (byte)b; 
                        // When the buffer is full, length 0 logs all 80 bytes, and LogCommData
                        // resets m_DataInIndex for received data, so storing restarts at 0.
                        if(m_DataInIndex == m_DataIn.Length)
                        {
                                LogCommData(m_DataIn, 0, false, m_LastDataInTime);
                        }
                    }
                    // With no subscriber the byte is dropped and an error is logged for each byte.
                    if (evByteArrived != null)
                    {
                        evByteArrived((byte)b);
                    }
                    else
                    {
                        StdLog(clsLogging.enmMsgTypes.ERR, "oSP_DataReceived", "No Receiver???");
                    }
                }
            }
            catch (Exception ex)
            {
                m_DataReceivedExceptions++;
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "oSP_DataReceived", "", ex);
            }
            // Also cleared after an exception, since the catch does not rethrow.
            in_oSP_DataReceived = false;
        }

        /// <summary>
        /// Driver errors such as framing or overrun are only logged as warnings.
        /// </summary>
        private void oSP_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            StdLog(clsLogging.enmMsgTypes.WARN, "oSP_ErrorReceived", e.EventType.ToString());
        }

        private void oSP_PinChanged(object sender, SerialPinChangedEventArgs e)
        {
            SerialPinChange s = e.EventType;
            switch (s)
            {
                case SerialPinChange.CDChanged:
                case SerialPinChange.Break:
                case SerialPinChange.CtsChanged:
                    break;
            }
        }
        System.Threading.Thread m_Thread;
        /// <summary>
        /// Set by Close under m_locker and tested by SerialThread and by SendTelegramTh before each
        /// repeat.
        /// </summary>
        bool m_StopThread = false;
        //----------------------------------------------------------------------
        private void SerialThread()
        {
            string sThreadName = System.Threading.Thread.CurrentThread.Name;
            StdLog(clsLogging.enmMsgTypes.INIT, "SerialThread", "Start thread");
            try
            {
                while (true)
                {
                    TelegramData td = null;

                    if (m_bLogThreadLock)
                    {
                        StdLog(clsLogging.enmMsgTypes.NOBLOCK, "SerialThread", "Locking m_locker");
                    }
                    lock (m_locker)
                    {
                        if (m_bSyncTelegramInUse)
                        {
                            if (CheckLog(clsLogging.enmMsgTypes.FLOW1))
                            {
                                StdLog(clsLogging.enmMsgTypes.FLOW1, "SerialThread", "Next telegram is sync.");
                            }
                            td = m_SyncTelegram;
                            // Marks that the sync slot is in progress so SendTelegramTh reports
                            // the outcome and frees the slot.
                            m_bSyncTelegramProcessing = true;
                        }
                        else if (m_TelegramQueue.Count > 0)
                        {
                            td = m_TelegramQueue.Dequeue();
                        }
                        else
                        {
                            td = null;
                        }

                        // Checked after picking a job: a stop request wins even if a telegram was
                        // taken, and Close has already cleared the queue.
                        if (m_StopThread)
                        {
                            StdLog(clsLogging.enmMsgTypes.INIT, "SerialThread", "End thread");
                            return;
                        }
                    }

                    TelegramData tel;
                    if (td != null)
                    {
                        tel = td;
                        if (CheckLog(clsLogging.enmMsgTypes.FLOW1))
                        {
                            StdLog(clsLogging.enmMsgTypes.FLOW1, "SerialThread", string.Format("Sending telegram 0x{0:X4}, {1}", tel.TelegramID, tel.UniqueTelegramID));
                        }
                        SendTelegramTh(tel);
                    }
                    else
                    {
                        if (m_bLogThreadLock)
                        {
                            StdLog(clsLogging.enmMsgTypes.NOBLOCK, "SerialThread", "Waiting for next job");
                        }
                        // The auto-reset event keeps a Set made while the thread was not waiting,
                        // so a telegram enqueued between the empty check and this wait still wakes
                        // it.
                        m_SigQueue.WaitOne();
                        // Several enqueues can leave one extra signal after the loop has drained
                        // the queue, so a wake with nothing to do is expected and only logged.
                        if (m_TelegramQueue.Count == 0 && !m_bSyncTelegramInUse)
                        {
                            StdLog(clsLogging.enmMsgTypes.FLOW2, "SerialThread", "No telegram in queue, but signal set");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "SerialThread", sThreadName, e);
            }

        }

        int m_LastDataOutLength = 0;
        bool m_ConnectionPaused=false;
        bool m_WaitForSndBufEmpty=false;
        bool m_ClearInBufferBeforeSend=false;

        // Data transmission statistics.
        int m_StatTelCountOut=0;
        int m_StatByteCountOut=0;
        int m_StatTimeStartOut=0;
        int m_StatTelsPerSecOut=0;
        int m_StatBytesPerSecOut=0;
        int m_StatSumBytesOut=0;

        int m_StatTelCountIn=0;
        int m_StatByteCountIn=0;
        int m_StatTimeStartIn=0;
        int m_StatTelsPerSecIn=0;
        int m_StatBytesPerSecIn=0;
        int m_StatSumBytesIn=0;

        clsLogging.enmMsgTypes m_Debugflags;
        bool m_bLogPrefix;
        bool m_bLogThreadLock;
        bool m_bLogDisabled;
        bool m_bLogRecDataFlow;

        /// <summary>
        /// Milliseconds slept before each repeated send; 0 disables the pause.
        /// </summary>
        public int DelayBeforeRepeat = 0;

        /// <summary>
        /// Set through DeviceInfo and clamped to 0..100 ms; read by the serial thread and by
        /// SendACKNACK on other threads, hence volatile.
        /// </summary>
        volatile int m_DelayBeforeSendTelegram = 0;
        volatile int m_DelayBeforeSendACK = 0;

        /// <summary>
        /// Set by SendTh when a write throws. After that SendTh skips all writes, and Close leaves
        /// the port open in m_GarbagedSerialObjects; Init resets it.
        /// </summary>
        bool m_bSerialPortDisconnected = false;
        //-----------------------------------------------------------------------------
        private void SendTelegramTh(TelegramData data)
        {
            byte[] ba = data.ba;
            int TelegramID = data.TelegramID;
            int UniqueID = data.UniqueTelegramID;
            int WaitForACKTime = data.WaitForACKTime;
            int WaitForResponseTime = data.WaitForResponseTime;

            int repeatCount = 0;
            string telName = "";

            while (true)
            {
                // Tells the outer loop to send again after a timeout broke out of a phase loop.
                bool repeat = false;
                m_ACKFound = false;
                m_NACKFound = false;
                m_ResponseFound = false;
                m_DecodeError = false;

                // Drops any signal left from the previous telegram so the first wait blocks until
                // new feedback arrives.
                m_SigProtocol.Reset();
                if (m_WaitForSndBufEmpty)
                {
                    int time = ValvaRiaCOMM.msTimer + 3000;
                    // If the driver still holds unsent bytes after 3 s, the telegram is dropped
                    // without being written, repeated or counted.
                    while (oSP.BytesToWrite > 0)
                    {
                        StdLog(clsLogging.enmMsgTypes.FLOW, "SendTelegramTh", string.Format("waiting for empty buffer, {0}", oSP.BytesToWrite));
                        if (ValvaRiaCOMM.msTimer > time)
                        {
                            StdLog(clsLogging.enmMsgTypes.ERR, "SendTelegramTh", string.Format("Timeout while waiting for empty buffer for telegram: 0x{0:X4}, {1}", TelegramID, UniqueID));
                            return;
                        }
                        System.Threading.Thread.Sleep(5);
                    }
                }

                // Counted per attempt, so repeats raise TelsPerSecOut.
                m_StatTelCountOut++;
                if (ba != null)
                {
                    m_StatByteCountOut += ba.Length;
                    m_StatSumBytesOut += ba.Length;
                }
                if (m_ClearInBufferBeforeSend)
                {
                    oSP.DiscardInBuffer();
                }
                if (m_DelayBeforeSendTelegram != 0) System.Threading.Thread.Sleep(m_DelayBeforeSendTelegram);

                // With a null ba nothing is written, but the waits below still run, so an empty
                // telegram only waits for an ACK or a response.
                SendTh(ba);
                if (this.evTelegramSent != null)
                {
                    if (m_bLogRecDataFlow)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.INFO, CLASS_TYPE, CLASS_NAME, "SendTelegramTh", string.Format("ID 0x{0:X} SentTel ACK: {1}, Reponse: {2}, UID: {3}", TelegramID, WaitForACKTime>0?"yes":"no ", WaitForResponseTime>0?"yes":"no", UniqueID));
                    }
                    // Raised on every attempt, including repeats, after SendTh returns; with async
                    // writes the write may still be in progress.
                    evTelegramSent(TelegramID, UniqueID);
                }
                if (WaitForACKTime > 0)
                {
                    // Example: msTimer 5000 and WaitForACKTime 200 give deadline 5200; the timeout
                    // is taken once msTimer exceeds 5200.
                    int time = ValvaRiaCOMM.msTimer + WaitForACKTime;

                    // A NACK ends this wait like an ACK; the code continues with the response
                    // phase, if there is one, without repeating.
                    while (!m_ACKFound && !m_NACKFound)
                    {
                        if (ValvaRiaCOMM.msTimer > time)
                        {
                            // Post-increment: the comparison uses the count from before this
                            // repeat.
                            if (repeatCount++ < m_RepeatCount)
                            {
                                if (DelayBeforeRepeat > 0) 
                                    System.Threading.Thread.Sleep(DelayBeforeRepeat);

                                if (telName.Length == 0 && evGetTelIDName != null)
                                    telName = evGetTelIDName(TelegramID);
                                
                                StdLog(clsLogging.enmMsgTypes.WARN, "SendTelegram", string.Format("Timeout ACK, TelID {0} 0x{0:X4} {3}, {1} -- Repeating:{2}", TelegramID, UniqueID, repeatCount, telName));
                                // Checking the stop flag before repeating lets Close end the
                                // thread without another full send.
                                lock (m_locker)
                                {
                                    if (m_StopThread) return;
                                }
                                repeat = true;
                                break;
                            }
                            else
                            {
                                lock (m_locker)
                                {
                                    if (m_ClearQueueOnTimeout)
                                    {
                                        m_TelegramQueue.Clear();
                                    }
                                }
                                if (telName.Length == 0 && evGetTelIDName != null)
                                    telName = evGetTelIDName(TelegramID);

                                StdLog(clsLogging.enmMsgTypes.ERR, "SendTelegram", string.Format("Timeout ACK, TelID {0} 0x{0:X4} {2}, {1}", TelegramID, UniqueID, telName));

                                if (this.evTimeout != null)
                                    evTimeout();

                                // Result 1 marks an ACK timeout; freeing the slot lets
                                // SendSyncData return.
                                if (m_bSyncTelegramProcessing)
                                {
                                    m_SyncTelResult = 1;
                                    m_bSyncTelegramProcessing = false;
                                    m_bSyncTelegramInUse = false;
                                }

                                return;
                            }
                        }

                        if (m_NACKFound)
                        {
                            StdLog(clsLogging.enmMsgTypes.WARN, "SendTelegram", string.Format("NACK found, TelID {0} 0x{0:X4}, {1}", TelegramID, UniqueID));
                        }

                        // Waits at most the ACK time plus 50 ms; any protocol setter wakes it
                        // early, and the loop rechecks the flags and the deadline on the next
                        // pass.
                        bool bRetVal = m_SigProtocol.WaitOne(WaitForACKTime + MAX_QUEUED_TELEGRAMS);
                        if (bRetVal)
                            StdLog(clsLogging.enmMsgTypes.FLOW2, "SendTelegram", "WaitForACK: Signal is true");
                        else
                            StdLog(clsLogging.enmMsgTypes.FLOW2, "SendTelegram", "WaitForACK: Signal is FALSE");
                    }
                    if (repeat)
                        continue;

                    if (m_bLogRecDataFlow)
                    {
                        if (m_ACKFound)
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.INFO, CLASS_TYPE, CLASS_NAME, "SendTelegramTh", string.Format("ID 0x{0:X} ACK found, UID: {1}", TelegramID, UniqueID));
                        else
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.INFO, CLASS_TYPE, CLASS_NAME, "SendTelegramTh", string.Format("ID 0x{0:X} Timeout waiting for ACK, UID: {1}",TelegramID, UniqueID));
                    }
                }


                // Unlike the ACK phase, this loop waits first and checks the deadline afterwards;
                // it ends on ResponseFound or DecodeError.
                if (WaitForResponseTime > 0)
                {
                    int time = ValvaRiaCOMM.msTimer + WaitForResponseTime;
                    while (!m_ResponseFound && !m_DecodeError)
                    {
                        bool bRetVal = m_SigProtocol.WaitOne(WaitForResponseTime + MAX_QUEUED_TELEGRAMS);
                        if (bRetVal)
                            StdLog(clsLogging.enmMsgTypes.FLOW2, "SendTelegram", "WaitForResponse: Signal is true");
                        else
                            StdLog(clsLogging.enmMsgTypes.FLOW2, "SendTelegram", "WaitForResponse: Signal is FALSE");

                        if (ValvaRiaCOMM.msTimer > time)
                        {
                            if (repeatCount++ < m_RepeatCount)
                            {
                                if (DelayBeforeRepeat > 0) 
                                    System.Threading.Thread.Sleep(DelayBeforeRepeat);

                                if (telName.Length == 0 && evGetTelIDName != null)
                                    telName = evGetTelIDName(TelegramID);
                                
                                // The first number is milliseconds since the last protocol log
                                // line; m_LastDataLogTime is then moved on so the next message
                                // measures from here.
                                StdLog(clsLogging.enmMsgTypes.WARN, "SendTelegram", string.Format("{0} Timeout response, TelID {1} 0x{1:X4} {4}, {2} -- Repeating:{3}", ValvaRiaCOMM.msTimer - m_LastDataLogTime, TelegramID, UniqueID, repeatCount, telName));
                                m_LastDataLogTime = ValvaRiaCOMM.msTimer;
                                lock (m_locker)
                                {
                                    if (m_StopThread) return;
                                }
                                repeat = true;
                                break;
                            }
                            else
                            {
                                lock (m_locker)
                                {
                                    if (m_ClearQueueOnTimeout)
                                    {
                                        m_TelegramQueue.Clear();
                                    }
                                }
                                if (telName.Length == 0 && evGetTelIDName != null)
                                    telName = evGetTelIDName(TelegramID);

                                StdLog(clsLogging.enmMsgTypes.ERR, "SendTelegram", string.Format("{0} Timeout response, TelID {1} 0x{1:X4} {3}, {2}", ValvaRiaCOMM.msTimer - m_LastDataLogTime, TelegramID, UniqueID, telName));
                                m_LastDataLogTime = ValvaRiaCOMM.msTimer;

                                if (this.evTimeout != null)
                                    evTimeout();

                                if (m_bSyncTelegramProcessing)
                                {
                                    // Result 2 marks a response timeout.
                                    m_SyncTelResult = 2;
                                    m_bSyncTelegramProcessing = false;
                                    m_bSyncTelegramInUse = false;
                                }

                                return;
                            }
                        }
                        else if (!m_ResponseFound && !m_DecodeError)
                        {
                            StdLog(clsLogging.enmMsgTypes.FLOW2, "SendTelegram", "No timeout and no response");
                        }
                    }
                    if (repeat)
                        continue;

                    // One incoming telegram per completed response phase, also when it ended with
                    // a decode error.
                    m_StatTelCountIn++;
                    if (m_bLogRecDataFlow && m_ResponseFound)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.INFO, CLASS_TYPE, CLASS_NAME, "SendTelegramTh", string.Format("ID 0x{0:X} Response found, UID: {1}", TelegramID, UniqueID));
                    }
                }
                // Flushes received bytes so the log line ends at the telegram boundary.
                if (m_DataInIndex > 0)
                {
                    LogCommData(m_DataIn, m_DataInIndex, false, m_LastDataInTime);
                }
                // A decode error repeats the send under the same counter. Once repeats run out,
                // the queue may be cleared, but evTimeout is not raised, and the sync result
                // becomes 3 below.
                if (m_DecodeError)
                {
                    if (repeatCount++ < m_RepeatCount)
                    {
                        if (DelayBeforeRepeat > 0) 
                            System.Threading.Thread.Sleep(DelayBeforeRepeat);

                        StdLog(clsLogging.enmMsgTypes.ERR, "SendTelegram", string.Format("Decoding error, TelID {0} 0x{0:X4}, {1} -- Repeating:{2}", TelegramID, UniqueID, repeatCount));
                        lock (m_locker)
                        {
                            if (m_StopThread) return;
                        }
                        continue;
                    }
                    else
                    {
                        lock (m_locker)
                        {
                            if (m_ClearQueueOnTimeout)
                            {
                                m_TelegramQueue.Clear();
                            }
                        }
                    }
                }
                // Reached after success, after a NACK, or after the final decode error.
                break;
            }

            if (m_ResponseFound)
            {
                if (CheckLog(clsLogging.enmMsgTypes.FLOW1))
                {
                    StdLogChecked(clsLogging.enmMsgTypes.FLOW1, "SerialThread", string.Format("Response for telegram 0x{0:X4}, {1}", TelegramID, UniqueID));
                }
            }

            // 3 for a decode error and 0 otherwise, so a NACK or a finished empty telegram also
            // count as success for SendSyncData.
            if (m_bSyncTelegramProcessing)
            {
                if (m_DecodeError)
                    m_SyncTelResult = 3;
                else
                    m_SyncTelResult = 0;
                m_bSyncTelegramProcessing = false;
                m_bSyncTelegramInUse = false;
            }
        }
        /// <summary>
        /// Writes on the serial thread and returns silently once the port is marked disconnected.
        /// There are three write modes: BeginWrite completed in SendCallback, one Write call, or
        /// one byte per Write with CharacterDelay ms before each byte. For example, 10 bytes with
        /// delay 2 take at least 20 ms. Any exception marks the port disconnected for the rest of
        /// the session.
        /// </summary>
        private void SendTh(byte[] ba)
        {
            if (m_bSerialPortDisconnected)
                return;
            try
            {
                if (ba != null)
                {
                    if (m_bLogSerialData)
                    {
                        if (m_DataInIndex > 0)
                        {
                            LogCommData(m_DataIn, m_DataInIndex, false, m_LastDataInTime);
                        }
                        // Length 0 logs the whole telegram.
                        LogCommData(ba, 0, true, ValvaRiaCOMM.msTimer);
                    }
                    if (m_AsyncSend)
                        oSP.BaseStream.BeginWrite(ba, 0, ba.Length, new AsyncCallback(SendCallback), null);
                    else
                    {
                        if (!m_SendSingleBytes) {
                            oSP.Write(ba, 0, ba.Length);
                        } else {
                            for (int i = 0; i < ba.Length; i++) {
                                if (m_CharacterDelay != 0) {
                                    System.Threading.Thread.Sleep(m_CharacterDelay);
                                }
                                oSP.Write(ba, i, 1);
                            }
                        }
                    }
                    lock (m_locker)
                    {
                        m_LastDataOutLength = ba.Length;
                    }
                }
                else
                {
                    StdLog(clsLogging.enmMsgTypes.FLOW1, "SendTh", "No data to send. Only the receiver is started"); 
                }

            }
            catch (Exception e)
            {
                m_bSerialPortDisconnected = true;
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "Send", "", e);
            }
        }

        /// <summary>
        /// Completes a BeginWrite started in SendTh; failures are only logged and do not mark the
        /// port disconnected.
        /// </summary>
        private void SendCallback(IAsyncResult ar)
        {
            try
            {
                oSP.BaseStream.EndWrite(ar);
            }
            catch (Exception e)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "SendCallback", "", e);
            }
        }

        #region Logging
        /// <summary>
        /// Turns on the hex and text protocol log; set from the SerialProtocol setting in Init or
        /// through LogSerialData. Received bytes are buffered only while it is on.
        /// </summary>
        bool m_bLogSerialData;

        /// <summary>
        /// Writes one line with milliseconds since the previous line, length, direction, hex and
        /// text, and resets m_DataInIndex for received data. A length of 0 or less means the whole
        /// array. Example: received bytes 02 41 03 give "15, 3 Data in: 02-41-03    .A.", with
        /// bytes below 32 shown as dots.
        /// </summary>
        private void LogCommData(byte[] ba, int length, bool dirSend, int DataTime)
        {
            // Clearing the sign bit keeps the time non-negative if the millisecond counter has run
            // into negative values.
            DataTime &= 0x7FFFFFFF;

            // Cloned so the dot replacement does not change the caller's buffer, such as m_DataIn
            // or a telegram.
            byte[] baOut = (byte[])ba.Clone();
            if (length <= 0) length = baOut.Length;

            string str = BitConverter.ToString(baOut, 0, length);
            for (int i = 0; i < length; i++)
            {
                if (baOut[i] < 32) baOut[i] = (byte)('.');
            }
            StdLog(clsLogging.enmMsgTypes.NOBLOCK, "LogCommData", (DataTime - m_LastDataLogTime).ToString() + ", " + length.ToString() + (dirSend ? " Data out: " : " Data in: ") + str + "    " + m_enc.GetString(baOut, 0, length));
            m_LastDataLogTime = DataTime;

            if (!dirSend)
                m_DataInIndex = 0;
        }
        /// <summary>
        /// Encodes the text with m_enc and logs the whole result.
        /// </summary>
        private void LogCommData(string str, bool dirSend, int DataTime)
        {
            byte[] ba = m_enc.GetBytes(str);
            LogCommData(ba, 0, dirSend, DataTime);
        }
        #endregion

        /// <summary>
        /// Disabled at entry so a slow tick never overlaps the next. Each window of at least 1000
        /// ms copies the counters into the per-second values and resets them; e.g. 12 telegrams
        /// sent since the last window give TelsPerSecOut 12. It is re-enabled only while it is
        /// still t1, tested under m_locker because Close disables and drops t1 there.
        /// </summary>
        private void t1_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            System.Timers.Timer timer = (System.Timers.Timer)sender;
            timer.Enabled = false;

            int timeNow = ValvaRiaCOMM.msTimer;

            if (m_bLogSerialData && m_DataInIndex > 0 && (timeNow - m_LastDataInTime) > 1000)
            {
                LogCommData(m_DataIn, m_DataInIndex, false, m_LastDataInTime);
            }

            if (timeNow >= m_StatTimeStartOut + 1000)
            {
                m_StatTelsPerSecOut = m_StatTelCountOut;
                m_StatBytesPerSecOut = m_StatByteCountOut;
                m_StatTelCountOut = 0;
                m_StatByteCountOut = 0;
                m_StatTimeStartOut = timeNow;
            }

            if (timeNow >= m_StatTimeStartIn + 1000)
            {
                m_StatTelsPerSecIn = m_StatTelCountIn;
                m_StatBytesPerSecIn = m_StatByteCountIn;
                m_StatTelCountIn = 0;
                m_StatByteCountIn = 0;
                m_StatTimeStartIn = timeNow;
            }
            lock (m_locker)
            {
                if (timer == t1)
                    timer.Enabled = true;
            }
        }

        /// <summary>
        /// evByteArrived is raised for every received byte on the SerialPort event thread.
        /// evTelegramSent is raised on the serial thread for each send attempt, and evTimeout after
        /// a final ACK or response timeout. evGetTelIDName is asked at most once per telegram for a
        /// name used in timeout logs.
        /// </summary>
        public delegate void ByteArrivedEvent(byte bin);
        public event ByteArrivedEvent evByteArrived;
        public delegate void TelegramSentEvent(int TelegramID, int UniqueID);
        public event TelegramSentEvent evTelegramSent;
        public delegate void TimeoutEvent();
        public event TimeoutEvent evTimeout;
        public delegate string GetTelIDName(int TelegramID);
        public event GetTelIDName evGetTelIDName;

        /// <summary>
        /// Can be switched at runtime; bytes received while it is off are not buffered.
        /// </summary>
        public bool LogSerialData
        {
            get
            {
                return m_bLogSerialData;
            }
            set
            {
                m_bLogSerialData = value;
            }
        }

        /// <summary>
        /// Single-byte writes exist only in the synchronous path, so enabling this turns off async
        /// writes; disabling it does not turn them back on.
        /// </summary>
        public bool SendSingleBytes
        {
            get { return m_SendSingleBytes; }
            set
            {
                m_SendSingleBytes = value;
                if (m_SendSingleBytes)
                    m_AsyncSend = false;
            }
        }

        bool m_SendSingleBytes = false;
        int m_CharacterDelay = 0;
        /// <summary>
        /// Milliseconds slept before each byte in single-byte mode; ignored otherwise.
        /// </summary>
        public int CharacterDelay
        {
            get { return m_CharacterDelay; }
            set { m_CharacterDelay = value; }
        }
        /// <summary>
        /// Read from the UseAsyncWrite device setting in Init; SendSingleBytes can clear it.
        /// </summary>
        bool m_AsyncSend = false;

        /// <summary>
        /// Passes through to the port, so it needs oSP between Init and Close; Init starts both
        /// lines off.
        /// </summary>
        public bool RTSenable
        {
            get { return oSP.RtsEnable; }
            set { oSP.RtsEnable = value; }
        }
        public bool DTRenable
        {
            get { return oSP.DtrEnable; }
            set { oSP.DtrEnable = value; }
        }
        /// <summary>
        /// Write-only. Reads the per-device send and ACK delays by InternalName and clamps each to
        /// 0..100 ms, e.g. 250 becomes 100 and -5 becomes 0.
        /// </summary>
        internal DeviceTableEntry DeviceInfo
        {
            set
            {
                m_DelayBeforeSendTelegram = Settings.GetDeviceSettingInt(Settings.DevSettings.DelayBeforeSendTelegram, value.InternalName, 0, null);
                m_DelayBeforeSendTelegram = (int)clsMath.Clamp(m_DelayBeforeSendTelegram, 0, 100);

                m_DelayBeforeSendACK = Settings.GetDeviceSettingInt(Settings.DevSettings.DelayBeforeSendACK, value.InternalName, 0, null);
                m_DelayBeforeSendACK = (int)clsMath.Clamp(m_DelayBeforeSendACK, 0, 100);
            }
        }
    }
}
