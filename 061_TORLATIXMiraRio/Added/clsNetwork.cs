// TORLATIX.MiraRio: the UDP link of the network crawlers (Device_PearpointP350), written from its calls in the
// form of the TCP link (clsNetworkTCP): telegrams are queued and sent one after the other from a thread to the
// device's command port; with receive set, the frames arriving on the reply port are raised as evBytesArrived; a
// telegram that waits for a response raises evTimeout when the device has not set ResponseFound in time; a send
// that fails is repeated up to RepeatCount times.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using TORLATIX.Core;

namespace TORLATIX.MiraRio
{
    internal class clsNetwork
    {
        private const string CLASS_NAME = "clsNetwork";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.Device;
        public int MaxQueuedTelegrams = 50;

        public delegate void BytesArrivedEvent(byte[] bin);
        public delegate void TelegramSentEvent(int TelegramID, int UniqueID);
        public delegate void TimeoutEvent();
        public event BytesArrivedEvent evBytesArrived;
        public event TelegramSentEvent evTelegramSent;
        public event TimeoutEvent evTimeout;

        class TelegramData
        {
            public byte[] ba;
            public int WaitForResponseTime;
            public int TelegramID;
            public int UniqueTelegramID;
        }

        readonly Queue<TelegramData> m_TelegramQueue = new Queue<TelegramData>();
        readonly object m_locker = new object();
        UdpClient m_Sender;
        UdpClient m_Receiver;
        IPEndPoint m_Device;
        Thread m_SendThread, m_ReceiveThread;
        volatile bool m_StopThreads;
        volatile bool m_ResponseFound;
        int m_RepeatCount;

        /// <summary>Set by the device when the answer to the pending telegram arrived.</summary>
        public bool ResponseFound { get { return m_ResponseFound; } set { m_ResponseFound = value; } }

        /// <summary>
        /// Opens the link to the device at address: telegrams go to sendPort; with receive, replies are read on
        /// receivePort of this machine. False when a port cannot be opened.
        /// </summary>
        public bool Init(IPAddress address, int sendPort, int receivePort, string DeviceName, int RepeatCount, bool receive)
        {
            try
            {
                m_RepeatCount = RepeatCount;
                m_Device = new IPEndPoint(address, sendPort);
                m_Sender = new UdpClient(address.AddressFamily);
                m_StopThreads = false;
                if (receive)
                {
                    m_Receiver = new UdpClient(new IPEndPoint(address.AddressFamily == AddressFamily.InterNetworkV6 ? IPAddress.IPv6Any : IPAddress.Any, receivePort));
                    m_ReceiveThread = new Thread(ReceiveThread) { Name = DeviceName + " receive", IsBackground = true };
                    m_ReceiveThread.Start();
                }
                m_SendThread = new Thread(SendThread) { Name = DeviceName, IsBackground = true };
                m_SendThread.Start();
                return true;
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "Init", DeviceName, ex);
                Close();
                return false;
            }
        }

        public void Close()
        {
            m_StopThreads = true;
            m_Receiver?.Close();
            m_Sender?.Close();
            m_SendThread?.Join(1000);
            m_ReceiveThread?.Join(1000);
            m_Receiver = null;
            m_Sender = null;
        }

        /// <summary>Queues a copy of the telegram; false when MaxQueuedTelegrams are pending.</summary>
        public bool AddTelegramToQueue(byte[] ba, int WaitForACKTime, int WaitForResponseTime, int TelegramID, int UniqueID)
        {
            lock (m_locker)
            {
                if (m_TelegramQueue.Count >= MaxQueuedTelegrams)
                    return false;
                m_TelegramQueue.Enqueue(new TelegramData { ba = (byte[])ba.Clone(), WaitForResponseTime = WaitForResponseTime, TelegramID = TelegramID, UniqueTelegramID = UniqueID });
            }
            return true;
        }

        void SendThread()
        {
            while (!m_StopThreads)
            {
                TelegramData t = null;
                lock (m_locker)
                {
                    if (m_TelegramQueue.Count > 0)
                        t = m_TelegramQueue.Dequeue();
                }
                if (t == null)
                {
                    Thread.Sleep(3);
                    continue;
                }
                for (int attempt = 0; attempt <= m_RepeatCount; attempt++)
                {
                    try
                    {
                        m_ResponseFound = false;
                        m_Sender.Send(t.ba, t.ba.Length, m_Device);
                        break;
                    }
                    catch (Exception ex)
                    {
                        if (m_StopThreads) return;
                        if (attempt == m_RepeatCount)
                            clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "SendThread", "", ex);
                    }
                }
                evTelegramSent?.Invoke(t.TelegramID, t.UniqueTelegramID);
                if (t.WaitForResponseTime > 0)
                {
                    int end = Environment.TickCount + t.WaitForResponseTime;
                    while (!m_ResponseFound && Environment.TickCount < end && !m_StopThreads)
                        Thread.Sleep(2);
                    if (!m_ResponseFound && !m_StopThreads)
                        evTimeout?.Invoke();
                }
            }
        }

        void ReceiveThread()
        {
            IPEndPoint from = null;
            while (!m_StopThreads)
            {
                try
                {
                    byte[] bin = m_Receiver.Receive(ref from);
                    evBytesArrived?.Invoke(bin);
                }
                catch (Exception ex)
                {
                    if (m_StopThreads) return;
                    clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "ReceiveThread", "", ex);
                }
            }
        }
    }
}
