/*
 * Wraps clsMailslot into a two-way channel between processes. Init creates the receiving slot
 * under one name, opens the sending slot under another, and starts a background thread that checks
 * the receiving slot, sleeping 10 ms between checks, and raises evDataArrived for each message it
 * reads. Sending does not use the thread: AddTelegramToQueue writes on the caller's thread and
 * then raises evTelegramSent. Close stops the worker through a flag guarded by m_locker, waits for
 * it, and releases both handles; Init calls Close first when the object is reused.
 */
using System;
using System.Text;
using System.Threading;
using TORLATIX.Core;

namespace TORLATIX.Core.Comm
{
    public class clsMailslotComm
    {
        //------------------ CONSTANTS AND STATIC VARIABLES ---------------

        private const string CLASS_NAME = "clsMailslotComm";
        internal const TORLATIX.Core.clsCore.enmClassTypes CLASS_TYPE = TORLATIX.Core.clsCore.enmClassTypes.CommNetwork;
        internal const TORLATIX.Core.clsLogging.enmMsgTypes MSG_INFO = TORLATIX.Core.clsLogging.enmMsgTypes.Info;
        internal const TORLATIX.Core.clsLogging.enmMsgTypes MSG_WARN = TORLATIX.Core.clsLogging.enmMsgTypes.Warn;
        internal const TORLATIX.Core.clsLogging.enmMsgTypes MSG_ERR = TORLATIX.Core.clsLogging.enmMsgTypes.Error;

        //------------ MEMBER VARIABLES -----------------

        //mailbox
        private clsMailslot m_MailSlot; //mailslot communicator

        //data (RX, TX)
        private byte[] m_Data = null;	//data buffer
        /// <summary>
        /// Byte count from the last ReadData; 0 means nothing was waiting and ends the current read
        /// batch.
        /// </summary>
        private UInt32 m_DataLen;		//number of bytes in data buffer

        // statistics
        private int m_MessageCount;
        /// <summary>
        /// Milliseconds from Init to the most recently received message, as a TickCount difference.
        /// </summary>
        private int m_LastMessageTime;
        /// <summary>
        /// Encodes string telegrams on send, and decodes logged data while the mode is text.
        /// </summary>
        private Encoding m_enc = Encoding.UTF8;
        private Encoding m_encLogData = Encoding.UTF8;
        private string m_ParentProcessName;

        //logging
        private string m_MailSlotNameDataOut;
        private string m_MailSlotNameDataIn;
        /// <summary>
        /// Read once in Init; a DataProtocol setting above 0 turns on logging of every sent and
        /// received message in hex and as text.
        /// </summary>
        private bool m_bLogInOutData = false;
        private int m_StartTime;
        /// <summary>
        /// TickCount of the previous logged message in either direction, so each log line shows the
        /// gap since the one before it.
        /// </summary>
        private int m_LastDataLogTime;

        //----- events --------
        public delegate void DataArrivedEvent(byte[] data);
        /// <summary>
        /// Raised on the worker thread, once per message read, with the array ReadData allocated
        /// for that message; a slow handler delays the next check of the slot.
        /// </summary>
        public event DataArrivedEvent evDataArrived = null;

        public delegate void TelegramSentEvent(int TelegramID, int UniqueID);
        /// <summary>
        /// Raised synchronously on the sender's thread after the write, whatever SendData returned.
        /// </summary>
        public event TelegramSentEvent evTelegramSent = null;

        /// <summary>
        /// In this class the mode only changes how logged data is shown: text decodes with
        /// DataEncoding, while binary masks control bytes and decodes as ASCII.
        /// </summary>
        public enum enmDataTransferMode
        {
            binary = 0,
            text
        }

        public Encoding DataEncoding
        {
            get { return m_enc; }
            // Both setters recompute m_encLogData from the current mode and encoding, so setting
            // them in either order leaves the log encoding consistent.
            set
            {
                m_enc = value;
                if (DataTransferMode == enmDataTransferMode.text) m_encLogData = m_enc;
                else m_encLogData = Encoding.ASCII;
            }
        }
        private enmDataTransferMode m_DataTransferMode = enmDataTransferMode.text;

        public enmDataTransferMode DataTransferMode
        {
            get { return m_DataTransferMode; }
            set
            {
                m_DataTransferMode = value;
                if (m_DataTransferMode == enmDataTransferMode.text) m_encLogData = m_enc;
                else m_encLogData = Encoding.ASCII;
            }
        }

        //object used as lock for thread sync
        private readonly Object m_locker = new Object();

        //-------- THREADING ------------------
        Thread m_Thread = null;
        /// <summary>
        /// Read and written only under m_locker, which also makes the write in Close visible to the
        /// worker.
        /// </summary>
        bool m_StopThread;

        //----------------------------------
        // INTERFACE
        //----------------------------------

        public int Init(string ProcessName, string MailSlotNameDataOut, string MailSlotNameDataIn)
        {
            m_MailSlotNameDataOut = MailSlotNameDataOut;
            m_MailSlotNameDataIn = MailSlotNameDataIn;

            // Reusing the object stops the previous worker and releases its handles before new
            // ones are made.
            if (m_MailSlot != null)
                Close();

            m_StartTime = Environment.TickCount;
            m_LastDataLogTime = Environment.TickCount;

            m_ParentProcessName = ProcessName;
            m_bLogInOutData = clsLogging.GetPrivateLogSetting("TORLATIX.clsMailslotComm", "DataProtocol") > 0;

            clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.CommNetwork, CLASS_NAME, "Init", "Process name: " + m_ParentProcessName);
            clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.CommNetwork, CLASS_NAME, "Init", "Sending mailslot name: " + m_MailSlotNameDataOut);
            clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.CommNetwork, CLASS_NAME, "Init", "Receiving mailslot name: " + m_MailSlotNameDataIn);

            m_MailSlot = new clsMailslot();

            //Receive
            var r = m_MailSlot.CreateMailslot(m_MailSlotNameDataIn);
            // On failure no thread is started and m_MailSlot stays null, so Close does nothing and
            // AddTelegramToQueue returns false.
            if (r != 0)
            {
                clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.CommNetwork, CLASS_NAME, "Init", "CreateMailslot() returned " + r);
                m_MailSlot = null;
                return (-1);
            }

            //Transmit
            r = m_MailSlot.ConnectMailslot(m_MailSlotNameDataOut, ".");
            // Only a warning: the receiver may not exist yet, and SendData reopens the sending
            // slot when its handle is invalid.
            if (r != 0)
            {
                clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.Warn, clsCore.enmClassTypes.CommNetwork, CLASS_NAME, "Init", "ConnectMailslot() returned " + r);
            }

            m_Thread = new Thread((WorkerThread));
            m_Thread.Name = ProcessName;
            m_Thread.IsBackground = true; //run in background so we can terminate program correctly
            m_StopThread = false;
            m_Thread.Start();

            return (0);
        }


        public int Close()
        {
            if (m_MailSlot != null)
            {
                lock (m_locker)
                {
                    m_StopThread = true;
                }

                // Waits up to 3000 ms; the worker checks the flag on each cycle, so only a handler
                // or read that runs longer can hold it past this.
                if (!m_Thread.Join(3000))
                {
                    clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.CommNetwork, CLASS_NAME, "Close", "The serial thread did not end.");
                    m_Thread.Abort();
                }

                // clsMailslot.Close already disposes; the second Dispose finds both handles reset
                // to -1 and closes nothing.
                m_MailSlot.Close();
                m_MailSlot.Dispose();
                m_MailSlot = null;
            }
            return (0);
        }


        public bool AddTelegramToQueue(byte[] ba, int WaitForACKTime, int WaitForResponseTime, int TelegramID, int UniqueID)
        {
            if (m_MailSlot != null)
            {
                // Writes at once with no queue; the boolean result says only that the mailslot
                // object exists.
                m_MailSlot.SendData(ba);
                if (evTelegramSent != null) evTelegramSent(TelegramID, UniqueID);

                if (m_bLogInOutData) LogCommData(ba, ba.Length, true, Environment.TickCount);
                return true;
            }

            clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.CommNetwork, CLASS_NAME, "AddTelegramToQueue", m_ParentProcessName + ": Mailslot can't send data");
            return false;
        }

        public bool AddTelegramToQueue(string Data, int WaitForACKTime, int WaitForResponseTime, int TelegramID, int UniqueID)
        {
            if (m_MailSlot != null)
            {
                var ba = m_enc.GetBytes(Data);
                m_MailSlot.SendData(ba);
                if (evTelegramSent != null) evTelegramSent(TelegramID, UniqueID);

                if (m_bLogInOutData) LogCommData(ba, ba.Length, true, Environment.TickCount);
                return true;
            }

            clsLogging.WriteForcedMsg(TORLATIX.Core.clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.CommNetwork, CLASS_NAME, "AddTelegramToQueue", m_ParentProcessName + ": Mailslot can't send data");
            return false;
        }

        private void LogCommData(byte[] ba, int length, bool dirSend, int DataTime)
        {
            // For example, a wrapped TickCount of -2147483000 becomes 648.
            DataTime = DataTime & 0x7FFFFFFF;		//delete sign bit, so nowhere in the code we must test for negative values
            // Works on a copy so that masking control bytes below does not alter the caller's
            // buffer.
            var bas = (byte[])ba.Clone();

            if (length <= 0) length = bas.Length;
            // Hex is taken before masking, so it shows the real bytes: {0x41, 0x0A} logs as
            // "41-0A" and, in binary mode, as the text "A.".
            var s = BitConverter.ToString(bas, 0, length);

            if (m_DataTransferMode != enmDataTransferMode.text)
            {
                for (int i = 0; i < length; i++)
                    if (bas[i] < 0x20)
                        bas[i] = (byte)'.';
            }

            //Send from Client / Slave / Master: gap time from last receive (S-M), length (s)
            //Receive in Client / Slave / Master: gap time from last send (M-S), length (r)
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.CommNetwork, CLASS_NAME, "LogCommData", string.Format("{0}: {1}, {2} {3} {4}     {5}", m_ParentProcessName, DataTime - m_LastDataLogTime, length, dirSend ? " Data out: " : " Data in: ", s, m_encLogData.GetString(bas, 0, length)));
            m_LastDataLogTime = DataTime;
        }




        //---------------------------------------------------------
        // THREAD WORKING
        //---------------------------------------------------------

        private void WorkerThread()
        {
            string tn = Thread.CurrentThread.Name;
            string CurrentFunction = "WorkerThread_" + tn;
            UInt32 MessageCount, NextMessageSize;
            UInt32 dwcnt = 0;

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.CommNetwork, CLASS_NAME, CurrentFunction, "Start thread");
            try
            {

                while (true)
                {
                    lock (m_locker)
                    {
                        if (m_StopThread)
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.CommNetwork, CLASS_NAME, CurrentFunction, "End thread");
                            return;
                        }
                    }
                    try
                    {
                        int ret = m_MailSlot.CheckMailslot(out MessageCount, out NextMessageSize);
                        // If querying the slot fails, the thread ends here without the End thread
                        // message, and nothing more is received until Init runs again.
                        if (ret != 0) return;

                        if (MessageCount > 0)
                        {
                            dwcnt = 0;
                            while (true)
                            {
                                // ReadData checks the slot again and allocates a new array for
                                // each message, so the m_Data handed to a handler is not
                                // overwritten by the next read.
                                ret = m_MailSlot.ReadData(ref m_Data, out m_DataLen);
                                if (ret != 0 || m_DataLen <= 0) break;
                                m_MessageCount++;

                                if (evDataArrived != null) evDataArrived(m_Data);
                                else clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, clsCore.enmClassTypes.CommNetwork, CLASS_NAME, CurrentFunction, "No Receiver???");

                                if (m_bLogInOutData) LogCommData(m_Data, m_Data.Length, false, Environment.TickCount);

                                //calc Time for last received Message
                                m_LastMessageTime = Environment.TickCount - m_StartTime;
                                dwcnt++;

                                //read all bytes in fifo to be independent of thread timing
                                if (dwcnt >= 30) break;
                                // MessageCount comes from the check above and is not refreshed:
                                // with 10 or fewer waiting, one message is read per cycle; with
                                // more, up to 30 are read back to back, so 40 waiting gives 30 now
                                // and the rest in later cycles.
                                if (MessageCount <= 10) break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions from one cycle, including those from event handlers, are
                        // logged, and checking continues after the sleep.
                        clsLogging.WriteException(clsCore.enmClassTypes.CommNetwork, CLASS_NAME, CurrentFunction, "", ex);
                    }

                    Thread.Sleep(10);	//check 100x per second
                }
            }
            catch (Exception ex)
            {
                // Catches what escapes the inner handler, such as the abort Close issues when Join
                // times out; the runtime re-raises a ThreadAbortException after this block.
                clsLogging.WriteException(clsCore.enmClassTypes.CommNetwork, CLASS_NAME, CurrentFunction, tn, ex);
            }
        }
    }
}
