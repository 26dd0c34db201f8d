/*
 * A TCP client that sends byte telegrams to a server from a background thread and passes every
 * received byte to subscribers one at a time. Init connects within three seconds, starts an
 * asynchronous read chain in ReadCallback and starts TCPThread; Close stops the thread first, then
 * the socket. Telegrams come either from a bounded queue filled by AddTelegramToQueue or from the
 * single sync slot filled by SendSyncData, which the thread serves first. After each write,
 * SendTelegramTh polls ACK, NACK and response flags that only outside code sets through the public
 * properties, and a timeout clears the queue and raises evTimeout. m_locker guards the queue, the
 * sync slot and the stop flag.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Threading;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.IO.Ports;
using TORLATIX.Core;

namespace TORLATIX.MiraRio
{
    internal class clsNetworkTCP
    {
        /// <summary>
        /// Receive buffer reused by every BeginRead. Each ReadCallback reads only the byte count
        /// returned by EndRead and finishes passing those bytes on before the next read starts.
        /// </summary>
        private byte[] m_inData = new byte[1000];
        
        #region private static

        private const string CLASS_NAME = "clsNetworkTCP";
        /// <summary>
        /// Init reads the protocol-logging switch under this name, not under CLASS_NAME.
        /// </summary>
        private const string CLASS_NAME_LOG = "clsSerial";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.COMM;
        private const clsLogging.enmMsgTypes MSG_INFO = clsLogging.enmMsgTypes.Info;
        private const clsLogging.enmMsgTypes MSG_ERR = clsLogging.enmMsgTypes.Error;
        private const clsLogging.enmMsgTypes MSG_WARN = clsLogging.enmMsgTypes.Warning;
        private const int MAX_QUEUED_TELEGRAMS = 50;

        #endregion private static

        #region private member

        private IPAddress m_ipAddress = new IPAddress(new byte[] { 0, 0, 0, 0 });
        private TcpClient m_TcpClient;                                      // instanz of TcpClient
        private NetworkStream m_TcpStream;
        private int m_TCPCommPortServer = 0;
        private Thread m_Thread = null;
        private bool m_StopThread = false;
        private string m_DeviceName = "";
        /// <summary>
        /// True from the moment SendSyncData fills m_SyncTelegram until SendTelegramTh has finished
        /// with it. While it is true, TCPThread sends the sync slot instead of dequeuing.
        /// </summary>
        private bool m_bSyncTelegramInUse = false;
        /// <summary>
        /// Set by TCPThread when it takes the sync slot, so SendTelegramTh knows to write
        /// m_SyncTelResult and free the slot. Queued telegrams leave it false.
        /// </summary>
        private bool m_bSyncTelegramProcessing = false;
        /// <summary>
        /// Outcome of the last sync telegram: 0 finished, 1 ACK timeout, 2 response timeout.
        /// </summary>
        private int m_SyncTelResult = 0;

        private readonly object m_locker = new object();
        /// <summary>
        /// Serializes SendSyncData callers so only one sync telegram is in flight at a time.
        /// </summary>
        private readonly object m_lockerSync = new object();
        private Queue<TelegramData> m_TelegramQueue = new Queue<TelegramData>(30);
        private TelegramData m_SyncTelegram = new TelegramData();
        /// <summary>
        /// Nothing shown changes this, so every ACK or response timeout discards all telegrams
        /// still queued.
        /// </summary>
        private bool m_ClearQueueOnTimeout = true;
        /// <summary>
        /// Queue limit checked by AddTelegramToQueue; a caller may change it at run time.
        /// </summary>
        public int MaxQueuedTelegrams = 50;

        private int m_StatTelCountOut = 0;  // sent telegrams
        private int m_StatByteCountOut = 0;
        private int m_StatSumBytesOut = 0;

        private int m_StatTelCountIn = 0;   // received responses
        private int m_StatByteCountIn = 0;
        private int m_StatSumBytesIn = 0;

        private bool m_bLogCommData = false; // log all serial send/rec data

        #endregion private member

        public event ByteArrivedEvent evByteArrived;
        public event TelegramSentEvent evTelegramSent;
        public event TimeoutEvent evTimeout;
        public event TimeoutEvent evConnectionLost;

        #region public events

        public delegate void ByteArrivedEvent(byte bin);
        public delegate void ConnectionLostEvent();
        public delegate void TelegramSentEvent(int TelegramID, int UniqueID);
        public delegate void TimeoutEvent();

		#endregion public events

		private class TelegramData
		{
            public byte[] ba;
            public int WaitForACKTime;
            public int WaitForResponseTime;
            public int TelegramID;
            public int UniqueTelegramID;
        }

        #region public properties

        /// <summary>
        /// Write-only setters. This class only resets these flags, so whatever parses the incoming
        /// bytes must set them to end SendTelegramTh's waits.
        /// </summary>
        public bool ACKFound { set { m_ACKFound = value; } }
        public bool NACKFound { set { m_NACKFound = value; } }
        public bool ResponseFound { get { return m_ResponseFound; } set { m_ResponseFound = value; } }
        #endregion public properties

        #region public methods

        public int TelegramsInQueue { get { return m_TelegramQueue.Count; } }

        /// <summary>
        /// Connects within 3 seconds and returns false on timeout or on any connect error. The read
        /// chain and the sending thread start only after a successful connect; telegrams queued
        /// earlier stay in the queue and are sent once the thread runs.
        /// </summary>
        public bool Init(IPAddress ipAddressServer, int TCPCommPortServer, string DeviceName)
        {
            m_DeviceName = DeviceName;
            m_bLogCommData = clsLogging.GetPrivateLogSetting("TORLATIX." + CLASS_NAME_LOG, "SerialProtocol") > 0;

            try
            {
                m_ipAddress = ipAddressServer;
                m_TCPCommPortServer = TCPCommPortServer;

                int iTimeOutSec = 3;
                m_TcpClient = new TcpClient();
                IAsyncResult result = m_TcpClient.BeginConnect(m_ipAddress, m_TCPCommPortServer, null, null);
                WaitHandle wHandle = result.AsyncWaitHandle;
                try
                {
                    // The 3-second WaitOne bounds the connect attempt. On timeout the client is
                    // closed and the pending connect is abandoned.
                    if (!result.AsyncWaitHandle.WaitOne
                            (TimeSpan.FromSeconds(iTimeOutSec), false))
                    {
                        m_TcpClient.Close();

                        return false;
                    }

                    // EndConnect throws if the connect failed, and the outer catch turns that into
                    // false.
                    m_TcpClient.EndConnect(result);
                }
                finally
                {
                    // The wait handle is released on every path, including the early return.
                    wHandle.Close();
                }

                // Resets the lost and disconnecting flags so a reconnect after a failure or a
                // Close can send again and report a lost connection.
                m_ConnectionLost = false;
                m_Disconnecting = false;

                // Disables Nagle's algorithm so short telegrams are written out at once instead of
                // being held back and combined.
                m_TcpClient.NoDelay = true;
                m_TcpStream = m_TcpClient.GetStream();

                // The receive chain starts here once, and each ReadCallback re-arms it.
                m_TcpStream.BeginRead(m_inData, 0, m_inData.Length, new AsyncCallback(ReadCallback), null);
                m_Thread = new Thread(TCPThread);
                m_Thread.Name = DeviceName;
                m_Thread.IsBackground = true;
                // Cleared before Start because a previous Close leaves it true, which would make
                // the new thread end at once.
                m_StopThread = false;
                m_Thread.Start();

                return true;
            }
            catch (Exception ex)
            {
				clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "ConnectToServer", "", ex);
                m_TcpClient?.Close();
                m_TcpClient = null;
                
                return false;
            }
        }

        /// <summary>
        /// Stops the sending thread, then closes the stream and the client. The finally block nulls
        /// both fields even after an exception, so later sends return early, and a second call only
        /// logs.
        /// </summary>
        public void Close()
        {
            try
            {
                if (m_TcpClient == null)
                {
		        	clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "Close", "unnecessary call: m_TcpClient is null");
                    return;
                }

                lock (m_locker)
                {
                	// TCPThread checks this flag inside the same lock on every pass, so it ends
                	// only after the telegram it is currently sending and waiting on is done.
                	m_StopThread = true;
                }

                // Gives the thread 3 seconds, which may be shorter than a telegram's ACK and
                // response waits, before aborting it.
                if (!m_Thread.Join(3000))
                {
					clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, CLASS_TYPE, CLASS_NAME, "Close", "The serial thread did not end.");
                    m_Thread.Abort();
                }

                // Set before closing the stream so that the exception the pending read then raises
                // in ReadCallback is logged as a normal end and does not raise evConnectionLost.
                m_Disconnecting = true;
                m_TcpStream.Close();
                m_TcpClient.Close();
                return;
            }
            catch (Exception ex)
            {
				clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "Close", "", ex);
                return;
            }
            finally
            {
                m_TcpStream = null;
                m_TcpClient = null;
            }
        }

        /// <summary>
        /// Queues a copy of ba, so the caller may reuse its array. Returns false without queuing
        /// when MaxQueuedTelegrams entries are already waiting. A null ba is accepted: nothing is
        /// written, but evTelegramSent still fires and the ACK and response waits still run.
        /// </summary>
        public bool AddTelegramToQueue(byte[] ba, int WaitForACKTime = 0, int WaitForResponseTime = 0, int TelegramID = 0, int UniqueID = 0)
        {
            if (m_TelegramQueue.Count >= MaxQueuedTelegrams)
            {
                clsLogging.WriteForcedMsg(MSG_ERR, CLASS_TYPE, clsNetworkTCP.CLASS_NAME, "AddTelegramToQueue", string.Format("Too many queued telegrams. Telegramm refused: 0x{0:X4}, {1}", TelegramID, UniqueID));
                return false;
            }
            TelegramData telegramData = new TelegramData();
            if (ba != null)
            {
                telegramData.ba = (byte[])ba.Clone();
            } else
            {
                telegramData.ba = null;
            }

            telegramData.WaitForACKTime = WaitForACKTime;
			telegramData.WaitForResponseTime = WaitForResponseTime;
			telegramData.TelegramID = TelegramID;
			telegramData.UniqueTelegramID = UniqueID;

			// lock queue as we write from UI thread
			lock (m_locker)
			{
				m_TelegramQueue.Enqueue(telegramData);
			}
            return true;
		}

		/// <summary>
		/// Sends one telegram ahead of the queue and blocks until the sending thread has processed
		/// it or Timeout runs out. Returns true only when neither wait timed out, and a Timeout of
		/// 0 means 3000. A false return on timeout leaves the slot in use, and the next call first
		/// waits for the thread to release it.
		/// </summary>
		public bool SendSyncData(byte[] ba, int WaitForACKTime, int WaitForResponseTime, int TelegramID, int UniqueID, int Timeout)
		{
            // only one sync telegram at a time
			lock (m_lockerSync)
			{
                if (Timeout == 0)
                {
                    Timeout = 3000;
                }
				// With msTimer at 1000 and Timeout 3000, LastTime is 4000, and the wait gives up
				// once msTimer exceeds 4000.
				int LastTime = ValvaRiaCOMM.msTimer + Timeout;
				// Waits for a slot left busy by an earlier call that returned on timeout while the
				// thread was still processing it.
				while (m_bSyncTelegramInUse)
				{
					if (ValvaRiaCOMM.msTimer > LastTime)
					{
						clsLogging.WriteForcedMsg(MSG_WARN, CLASS_TYPE, clsNetworkTCP.CLASS_NAME, "SendSyncData", string.Format("Timeout for telegram: 0x{0:X4}, {1}", TelegramID, UniqueID));
					    return false;
                    }
                    Thread.Sleep(5);
				}

				//Send this command
				// lock queue as we write from UI thread
				lock (m_locker)
				{
                    m_SyncTelegram.ba = (byte[])ba.Clone();
					m_SyncTelegram.WaitForACKTime = WaitForACKTime;
					m_SyncTelegram.WaitForResponseTime = WaitForResponseTime;
					m_SyncTelegram.TelegramID = TelegramID;
					m_SyncTelegram.UniqueTelegramID = UniqueID;
					// Setting the flag last, inside the lock, lets TCPThread see the slot only
					// after all its fields are filled.
					m_bSyncTelegramInUse = true;
				}

				//Wait until it's returned
				LastTime = ValvaRiaCOMM.msTimer + Timeout;
				while (m_bSyncTelegramInUse)
				{
					if (ValvaRiaCOMM.msTimer > LastTime)
					{
						clsLogging.WriteForcedMsg(MSG_WARN, CLASS_TYPE, clsNetworkTCP.CLASS_NAME, "SendSyncData", string.Format("Timeout for telegram: 0x{0:X4}, {1}", TelegramID, UniqueID));
						return false;
					}
					Thread.Sleep(5);
				}
				// 0 means the thread finished all waits; 1 or 2 means an ACK or response timeout.
				return m_SyncTelResult == 0;
			}
		}

		/// <summary>
		/// Writes directly on the caller's thread. This bypasses the queue, the sync slot,
		/// statistics, evTelegramSent and all ACK or response waits. It does nothing once the
		/// connection is marked lost.
		/// </summary>
		public void SendDataToServer(byte[] data)
        {
            if (m_TcpClient == null || m_ConnectionLost)
            {
                return;
            }
            try
            {
                m_TcpStream.Write(data, 0, data.Length);
                if (m_bLogCommData)
                {
                    LogCommData(data, data.Length, true, ValvaRiaCOMM.msTimer);
                }
            }
            catch (Exception e)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "SendDataToServer", "", e);
                // After a failed write nothing more is sent until Init runs again, because Init is
                // the only place that clears m_ConnectionLost.
                evConnectionLost?.Invoke();
                m_ConnectionLost = true;
            }
        }

        /// <summary>
        /// Completes one read, passes each byte to evByteArrived in order, then starts the next
        /// read. Handlers run on the I/O callback thread, before m_inData is reused.
        /// </summary>
        private void ReadCallback(IAsyncResult result)
        {
            try
            {
                int bytes = m_TcpStream.EndRead(result);
                // EndRead returns 0 when the server has closed its side, and no further read is
                // started.
                if (bytes == 0)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, CLASS_TYPE, CLASS_NAME, "ReadCallback", "The server closed the connection");
                    evConnectionLost?.Invoke();
                    m_ConnectionLost = true;
                    return;
                }
                if (m_bLogCommData)
                {
                    LogCommData(m_inData, bytes, false, ValvaRiaCOMM.msTimer);
                }
                m_StatByteCountIn += bytes;
                m_StatSumBytesIn += bytes;

                int i = 0;
                if (evByteArrived != null)
                {
                    while (i < bytes)
                    {
                        evByteArrived(m_inData[i++]);
                    }
                }
                // Reading is re-armed only on success, so an exception or a closed connection ends
                // the receive chain.
                m_TcpStream.BeginRead(m_inData, 0, m_inData.Length, new AsyncCallback(ReadCallback), null);
            }
            catch (Exception ex)
            {
                // During Close the exception is expected and only logged; at any other time the
                // connection counts as lost.
                if (m_Disconnecting)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "ReadCallback", "ended");
                }
                else
                {
                    clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "ReadCallback", "", ex);
                    evConnectionLost?.Invoke();
                    m_ConnectionLost = true;
                }
            }
        }

        private bool m_Disconnecting = false;
        private bool m_ConnectionLost = false;
        private bool m_ACKFound = false;
        private bool m_NACKFound = false;
        private bool m_ResponseFound = false;

        /// <summary>
        /// Logs one line with the time since the previous entry in msTimer units, the byte count,
        /// the direction, a hex dump, and a text form that shows bytes below 32 as '.'. For the
        /// bytes 02 41 the line ends "02-41    .A".
        /// </summary>
        private void LogCommData(byte[] ba, int length, bool dirSend, int DataTime)
        {
            // Clearing the sign bit keeps the logged time non-negative.
            DataTime &= 0x7FFFFFFF;
            // The copy lets control bytes be replaced without touching the caller's buffer.
            byte[] baLog = (byte[])ba.Clone();

            // A length of 0 or less logs the whole array.
            if (length <= 0)
            {
                length = baLog.Length;
            }
            string s = BitConverter.ToString(baLog, 0, length);

            // replace non printable chars
            for (int i = 0; i < length; i++)
            {
                if (baLog[i] < 32)
                {
                    baLog[i] = 46;
                }
            }

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "LogCommData",
                (DataTime - m_LastDataLogTime).ToString() + ", " + length.ToString() + (dirSend ? " Data out: " : " Data in: ") + s + "    " + Encoding.Default.GetString(baLog, 0, length));
            m_LastDataLogTime = DataTime;
        }

        /// <summary>
        /// Shared by sent and received data, so each delta is measured from the last entry in
        /// either direction.
        /// </summary>
        private int m_LastDataLogTime = 0;
        

        #endregion public methods

        #region private methods

        /// <summary>
        /// Sends the queued and sync telegrams.
        /// </summary>
        private void TCPThread()
        {
            string ThreadName = Thread.CurrentThread.Name;
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "TCPThread", "Start thread");
            try
            {
                while (true)
                {
                    TelegramData TelData = null;
                    lock (m_locker)
                    {
                        // The sync slot wins over the queue, so a SendSyncData telegram goes out
                        // next even when the queue is full.
                        if (m_bSyncTelegramInUse)   // we have a sync telegram to send
                        {
                            TelData = m_SyncTelegram;
                            m_bSyncTelegramProcessing = true; // this flag must be set inside the lock
                        }
                        else if (m_TelegramQueue.Count > 0)
                        {
                            TelData = m_TelegramQueue.Dequeue();
                        }
                        else
                        {
                            TelData = null;
                        }
                        // Checked after a telegram has been taken, so a telegram dequeued in the
                        // pass that sees the stop request is not sent.
                        if (m_StopThread)
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "TCPThread", "End thread");
                            return;
                        }
                    }
                    if (TelData != null)
                    {
                        SendTelegramTh(TelData);
                    }
                    else
                    {
                        // Idle poll interval while nothing is waiting.
                        Thread.Sleep(3);
                    }
                }
            }
            catch (Exception ee)
            {
                // Any exception ends the thread after logging, and nothing restarts it until Init
                // runs.
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "TCPThread", ThreadName, ee);
            }
        }

        /// <summary>
        /// Sends the actual telegram to the server and handles timeout and incoming response.
        /// </summary>
        /// <param name="data"></param>
        private void SendTelegramTh(TelegramData data)
        {
            // Writes one telegram, then waits in msTimer units for an ACK or NACK when
            // WaitForACKTime is above 0, and for a response when WaitForResponseTime is above 0.
            // For a sync telegram it records the result and frees the slot on every path.
            byte[] ba = data.ba;
            int TelegramID = data.TelegramID;
            int UniqueTelegramID = data.UniqueTelegramID;
            int msWaitForACK = data.WaitForACKTime;
            int msWaitForResp = data.WaitForResponseTime;

            // Reset before the write so that flags left over from an earlier telegram cannot end
            // this telegram's waits.
            m_ACKFound = false;
            m_NACKFound = false;
            m_ResponseFound = false;

            m_StatTelCountOut++;

            if (ba != null)
            {
                m_StatByteCountOut += ba.Length;
                m_StatSumBytesOut += ba.Length;
            }
            if (evTelegramSent != null)
            {
                // Raised before the bytes are written.
                evTelegramSent(TelegramID, UniqueTelegramID);
            }
            SendTh(ba);

            int LastTime;
            //----- wait for ACK
            if (msWaitForACK > 0)
            {
                LastTime = ValvaRiaCOMM.msTimer + msWaitForACK;
                // Either an ACK or a NACK ends this wait; a NACK is not treated as a failure here.
                while (!m_ACKFound && !m_NACKFound)
                {
                    if (ValvaRiaCOMM.msTimer > LastTime)
                    {
                        lock (m_locker)
                        {
                            // Discards every telegram still waiting in the queue.
                            if (m_ClearQueueOnTimeout)
                                m_TelegramQueue.Clear();
                        }
                        clsLogging.WriteForcedMsg(MSG_ERR, CLASS_TYPE, clsNetworkTCP.CLASS_NAME, "SendTelegram", string.Format("Timeout ACK, TelID {0} 0x{0:X4}, {1}", TelegramID, UniqueTelegramID));
                        if (evTimeout != null)
                        {
                            evTimeout();
                        }

                        if (m_bSyncTelegramProcessing)
                        {
                            m_SyncTelResult = 1;
                            m_bSyncTelegramProcessing = false;
                            m_bSyncTelegramInUse = false;
                        }
                        // Returning here skips the response wait.
                        return;
                    }
                    Thread.Sleep(1);
                }
            }
            //----- wait for response
            if (msWaitForResp > 0)
            {
                LastTime = ValvaRiaCOMM.msTimer + msWaitForResp;
                // Polls without sleeping until the response flag is set or the time runs out.
                while (!m_ResponseFound)
                {
                    if (ValvaRiaCOMM.msTimer > LastTime)
                    {
                        lock (m_locker)
                        {
                            if (m_ClearQueueOnTimeout) 
                                m_TelegramQueue.Clear();
                        }
                        clsLogging.WriteForcedMsg(MSG_ERR, CLASS_TYPE, clsNetworkTCP.CLASS_NAME, "SendTelegram", string.Format("Timeout response, TelID {0} 0x{0:X4}, {1}", TelegramID, UniqueTelegramID));
                        if (evTimeout != null)
                        {
                            evTimeout();
                        }
                        if (m_bSyncTelegramProcessing)
                        {
                            m_SyncTelResult = 2;
                            m_bSyncTelegramProcessing = false;
                            m_bSyncTelegramInUse = false;
                        }
                        return;
                    }

                }
                // Counts a response only for telegrams that waited for one.
                m_StatTelCountIn++;
            }
            // Reached when every requested wait succeeded or none was requested, so the sync
            // result is 0.
            if (m_bSyncTelegramProcessing)
            {
                m_SyncTelResult = 0;
                m_bSyncTelegramProcessing = false;
                m_bSyncTelegramInUse = false;
            }
        }

        /// <summary>
        /// Writes on the sending thread. Nothing is written once the connection is marked lost, or
        /// when ba is null.
        /// </summary>
        private void SendTh(byte[] ba)
        {
            if (m_ConnectionLost)
            {
                return;
            }
            try
            {
                if (ba != null)
                {
                    m_TcpStream.Write(ba, 0, ba.Length);
                    if (m_bLogCommData)
                    {
                        LogCommData(ba, ba.Length, true, ValvaRiaCOMM.msTimer);
                    }
                }
            }
            catch (Exception e)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "Send", "", e);
                evConnectionLost?.Invoke();
                m_ConnectionLost = true;
            }
        }
        #endregion private methods
    }
}
