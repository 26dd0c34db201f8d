using TORLATIX.Core;
using TORLATIX.MiraRio;
using NetMQ;
using NetMQ.Sockets;
using System;

namespace TelleLin
{
    public class clsZeroMQServer
    {
        #region variables
        //used in all logging/exception calls
        private const string CLASS_NAME = "clsZeroMQServer";
        internal const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.tpOSDServer;
        internal const clsLogging.enmMsgTypes MSG_INFO = clsLogging.enmMsgTypes.INFO;

        private PullSocket m_receiver;
        private PushSocket m_sender;

        public clsZeroMQServer()
        {
        }

        #endregion

        #region events and handlers
        public delegate void MessageArrivedEvent(byte[] bin, int bytesRead);
        public event MessageArrivedEvent evMessageArrived;

        #endregion

        #region api

        NetMQPoller m_poller = new NetMQPoller();    // Must be field because ne NetMQPoller is released when exiting the method where the object is created, if it is a local variable

        bool m_IsSenderBound = false;
        int m_CurrentSenderPort = 0;
        string m_CurrentSenderHost = "";
        /// <summary>
        /// Stays -1 until a server-mode Start binds the receiver.
        /// </summary>
        public int ServerReceiverPort = -1;         // Uninitialized

        /// <summary>
        /// In server mode the sender connects out to the client's portA and the receiver binds a
        /// random port that is announced to the client. In client mode only the receiver binds
        /// portA, and the sender has no peer until ConnectToServer runs.
        /// </summary>
        public bool Start(string host, int portA, bool isServer)
        {
            // Conducts client-to-server communication. Server-to-client seems forbidden

            try
            {
                m_receiver = new PullSocket();      // Receives connection from client
                m_sender = new PushSocket();        // Used by server to send messages to client

                m_poller.Add(m_receiver);                   // Probably the poller checks the 'ReceiveReady' event for the client, but not for the server. We start the poller after addingg 2 sockets. why not each time we add one socket?
                m_poller.Add(m_sender);

                m_receiver.ReceiveReady += M_receiver_ReceiveReady;     // This should be done after the socket has been added to the Poller
                m_sender.ReceiveReady += M_sender_ReceiveReady;

                if (isServer)
                {
                    // 1. The client creates a PUSH socket and binds to host:portA
                    // 2. The server creates a PULL socket and connect to host:portA. This is obviously a connection from server to client, but the server receives data and hence is the "receiver" in the ZeroMQ term.

                    m_sender.Connect(host + ":" + portA);      // Client's portA port number
                    m_IsSenderBound = true;
                    m_CurrentSenderHost = host;
                    m_CurrentSenderPort = portA;

                    // Must run before the start message is built, since the OS-chosen port is its
                    // payload.
                    ServerReceiverPort = m_receiver.BindRandomPort("tcp://*");

                    // The start message carries the bound receiver port so the client can connect
                    // back. For example, port 55123 gives value 55123 with command "osdStart".
                    ValvaRiaCOMM.IntToClient i = new ValvaRiaCOMM.IntToClient { commandInt = ValvaRiaCOMM.OSDCommands.osdStart, command = ValvaRiaCOMM.OSDCommands.osdStart.ToString(), value = ServerReceiverPort };
                    clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "Start", $"Sending start message: client URL: {host}, sender port: {portA}, receiver port: {ServerReceiverPort}");
                    string v = Newtonsoft.Json.JsonConvert.SerializeObject(i);
                    Write(v);
                    clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "Start", "Start message sent: " + v);
                }
                else
                {
                    // 1. The client creates a PUSH socket and binds to host:portA (why not the same socket used for receiving? Why different ports?)
                    // 2. The server creates a PULL socket and connect to host:portA. This is obviously a connection from server to client, but the server receives data and hence is the "receiver" in the ZeroMQ term.

                    m_receiver.Bind(host + ":" + portA);    // The receiver is used by the client(not server) to receive data
                }

                // Started once the sockets are connected and bound: the poller's thread then owns them.
                m_poller.RunAsync();                        // Execute the poller

                return true;

            }
            catch (Exception e)
            {
                // Logs the inner exception text, or a placeholder when there is none; the outer
                // exception is passed separately.
                string strInner = (e.InnerException != null) ? e.InnerException.ToString() : "no description available";
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "Start", strInner, e);
                return false; ;
            }
        }

        public bool ConnectToServer(string host, int port)
        {
            try
            {
                // Optionally disconnect the current sender
                if (m_IsSenderBound)
                    m_sender.Disconnect(m_CurrentSenderHost + ":" + m_CurrentSenderPort);       // Stop the server connection to client via current port (else end up with multiple connections)

                // Connect the server to the desired port (it should be the client, waiting now for incoming data from the server)
                m_sender.Connect(host + ":" + port);
                m_IsSenderBound = true;                                             // Prevent a temporary exception
                m_CurrentSenderPort = port;
                m_CurrentSenderHost = host;

                clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "ConnectToServer", "connected");

                return true;
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "ConnectToServer", "", ex);
                return false;
            }
        }

        public void Stop()
        {
            // Only the receiver is checked, so a second Stop, or Stop before Start, does nothing.
            if (m_receiver != null)
            {
                m_poller.StopAsync();
                m_poller.Remove(m_receiver);
                m_poller.Remove(m_sender);
                m_receiver.Dispose();
                m_sender.Dispose();
                m_receiver = null;
                m_sender = null;
            }
        }

        /// <summary>
        /// Always true; no socket state is consulted.
        /// </summary>
        public bool Connected
        {
            get
            {
                bool b = true;
                return b;
            }
        }

        /// <summary>
        /// Returns true even when there is no sender and nothing was sent. A PUSH send with no
        /// connected peer blocks.
        /// </summary>
        public bool Write(Byte[] wrBuffer)
        {
            if (m_sender != null)
                m_sender.SendFrame(wrBuffer, false);

            return true;
        }

        public bool Write(string s)
        {
            if (m_sender != null)
                m_sender.SendFrame(s, false);
            return true;
        }
        #endregion

        #region network

        private void M_server_SendReady(object sender, NetMQSocketEventArgs e)
        {
            clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "M_server_SendReady", "");
        }

        /// <summary>
        /// Runs on the poller's own thread, not the UI thread, so evMessageArrived subscribers must
        /// marshal before touching controls. One frame is read per call.
        /// </summary>
        private void M_receiver_ReceiveReady(object sender, NetMQSocketEventArgs e)
        {
            byte[] bin = m_receiver.ReceiveFrameBytes();
            if (evMessageArrived != null)
                evMessageArrived(bin, bin.Length);
            else
                clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "M_client_ReceiveReady", "received: " + BitConverter.ToString(bin, 0, bin.Length));   // No event listeners; this only serves for logging
        }

        private void M_sender_ReceiveReady(object sender, NetMQSocketEventArgs e)
        {
            byte[] bin = m_sender.ReceiveFrameBytes();
            clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "M_client_ReceiveReady", "received: " + BitConverter.ToString(bin, 0, bin.Length));
        }
        #endregion
    }
}
