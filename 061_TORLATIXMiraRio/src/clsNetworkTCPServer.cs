/*
 * A TCP server that listens on one endpoint and serves one client at a time. AcceptCallback starts
 * a receive loop for the accepted socket, and a new accept starts only after that client
 * disconnects or its read fails. Received bytes go to evByteArrived one at a time, and Send writes
 * to the current client asynchronously. m_state holds the current connection and is shared by the
 * callbacks, Send and Close; it is null while no client is connected. Close sets m_Disconnecting
 * first so the callbacks treat the resulting exceptions as a normal end and do not accept again.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.IO.Ports;
using TORLATIX.Core;


namespace TORLATIX.MiraRio
{
    public class clsNetworkTCPServer
    {
        // <summary>
        // State object for reading client data asynchronously
        // </summary>
        private class StateObject
        {
            // Client  socket.
            public Socket workSocket = null;
            // Size of receive buffer.
            public const int BufferSize = 1024;
            // Receive buffer.
            public byte[] buffer = new byte[BufferSize];
        }

        #region private static

        private const string CLASS_NAME = "clsNetworkTCPServer";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.COMM;
        private const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.Info;

        #endregion private static

        #region private member
        private IPEndPoint m_localEndPoint;
        private Socket m_listener;

        /// <summary>
        /// Set by Close so that AcceptCallback and ReadCallback log the exceptions caused by
        /// closing as an end, not an error, and ReadCallback starts no new accept.
        /// </summary>
        private bool m_Disconnecting = false;
        #endregion private member

        #region public events

        public delegate void ByteArrivedEvent(byte bin);
        public delegate void TelegramSentEvent(int TelegramID, int UniqueID);
        /// <summary>
        /// Current client connection, null when no client is connected.
        /// </summary>
        private StateObject m_state;

        #endregion public events

        #region public properties

        /// <summary>
        /// Switches hex and text logging of every sent and received block on or off.
        /// </summary>
        public bool LogSerialData
        {
            get { return m_bLogSerialData;  }
            set { m_bLogSerialData = value; }
        }
        #endregion public properties

        #region public methods

        public event ByteArrivedEvent evByteArrived;
        public event TelegramSentEvent evTelegramSent;

        /// <summary>
        /// Binds and listens on ipAddress:portListen and starts waiting for the first client.
        /// Returns false when Bind, Listen or BeginAccept throws, for example when the port is
        /// already in use. The socket is created for IPv4 only.
        /// </summary>
        public bool Init(IPAddress ipAddress, int portListen)
        {
            m_localEndPoint = new IPEndPoint(ipAddress, portListen);

            // Create a TCP/IP socket.
            m_listener = new Socket(AddressFamily.InterNetwork,
                SocketType.Stream, ProtocolType.Tcp);
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "Init", "Socket created. Handle: " + m_listener.Handle.ToString());

            // Bind the socket to the local endpoint and 
            // listen for incoming connections.
            try
            {
                m_listener.Bind(m_localEndPoint);
                // 100 is the backlog of pending connections. Clients beyond the current one wait
                // there until a new accept starts.
                m_listener.Listen(100);

                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "Init", "Waiting for a connection...");
                // The listener is passed as state so AcceptCallback can complete the accept on it.
                m_listener.BeginAccept(
                    new AsyncCallback(AcceptCallback),
                    m_listener);
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "Init", "", ex);
                return false;
            }
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "Init", "end");
            return true;
        }

        //===============================================
        #region Close
        public void Close()
        {
            // Acts only while a listener exists, so a second call does nothing. Closing the
            // listener makes a pending accept complete with an exception, which AcceptCallback
            // handles.
            try
            {
                if (m_listener != null)
                {
                    m_Disconnecting = true;
                    m_listener.Close();
                    m_listener = null;

                    // Also closes the current client socket, which ends its receive loop.
                    if (m_state != null)
                        if (m_state.workSocket != null)
                            m_state.workSocket.Close();
                    m_state = null;
                }
            }
            catch (Exception e)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "Close", "", e);
            }
        }

        #endregion

        /// <summary>
        /// Sends to the current client and returns false when none is connected. m_state is copied
        /// to a local first because a callback may set it to null at any time.
        /// </summary>
        public bool Send(byte[] data)
        {
            StateObject state = m_state;
            if (state == null)
                return false;
            return Send(state.workSocket, data);
        }

        #endregion public methods


        #region private methods
        //===============================================
        private bool Send(Socket handler, string data)
        {
            // Encodes the text as ASCII, so characters outside that range are sent as '?'. Returns
            // true once the send has started, not when it completes.
            if (handler == null)
            {
                return false;
            }
            try
            {
                // Convert the string data to byte data using ASCII encoding.
                byte[] byteData = Encoding.ASCII.GetBytes(data);

                // Begin sending the data to the remote device.
                handler.BeginSend(byteData, 0, byteData.Length, 0,
                    new AsyncCallback(SendCallback), handler);
                if (m_bLogSerialData)
                {
                    LogCommData(byteData, byteData.Length, true, ValvaRiaCOMM.msTimer);
                }
                return true;
            }
            catch (Exception e)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "Send", "", e);
                return false;
            }
        }

        //===============================================
        private bool Send(Socket handler, byte[] data)
        {
            // Starts an asynchronous send and returns true once it is under way; a failure during
            // the transfer shows up only in SendCallback's log. evTelegramSent is raised with 0
            // for both IDs because no IDs exist here.
            if (handler == null)
            {
                return false;
            }
            try
            {
                // Begin sending the data to the remote device.
                handler.BeginSend(data, 0, data.Length, 0,
                    new AsyncCallback(SendCallback), handler);
                if (m_bLogSerialData)
                {
                    LogCommData(data, data.Length, true, ValvaRiaCOMM.msTimer);
                }
                
                if (evTelegramSent != null)
                {
                    evTelegramSent(0,0);
                }

                return true;
            }
            catch (Exception e)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "Send", "", e);
                return false;
            }
        }

        /// <summary>
        /// Backing field of LogSerialData.
        /// </summary>
        bool m_bLogSerialData = false;

        /// <summary>
        /// Builds one log line with the time since the previous entry, the byte count, the
        /// direction, a hex dump, and a text form that shows bytes below 32 as '.'. The copy leaves
        /// the caller's buffer unchanged, and a length of 0 or less logs the whole array.
        /// </summary>
        private void LogCommData(byte[] ba, int length, bool dirSend, int DataTime)
        {
            DataTime &= 0x7FFFFFFF;
            byte[] baLog = (byte[])ba.Clone();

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

        //===============================================
        private void AcceptCallback(IAsyncResult ar)
        {
            // Completes an accept, publishes the new connection in m_state and starts its receive
            // loop. No further accept starts here, so a second client is not served until this one
            // ends.
            try
            {
                Socket listener = (Socket)ar.AsyncState;
                // After Close, m_listener is null, and the exception raised here is caught and
                // reported by the m_Disconnecting check.
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "AcceptCallback","listener socket. Handle: " + m_listener.Handle.ToString());
                Socket handler = listener.EndAccept(ar);
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "AcceptCallback", "handler socket. Handle: " + handler.Handle.ToString());
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "AcceptCallback", "connection established");

                // Create the state object.
                StateObject state = new StateObject();
                state.workSocket = handler;
                // Published before the first receive so Send can reach the client as soon as the
                // read is under way.
                m_state = state;
                handler.BeginReceive(state.buffer, 0, StateObject.BufferSize, 0,
                    new AsyncCallback(ReadCallback), state);
            }
            catch (Exception ex)
            {
                if (m_Disconnecting)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "AcceptCallback", "ended without connection");
                }
                else
                {
                    clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "AcceptCallback", "", ex);
                }
            }
        }

        //===============================================
        private void ReadCallback(IAsyncResult ar)
        {
            // Completes one receive. Data is passed on byte by byte and the receive is re-armed.
            // Zero bytes with the connection no longer Established in the system table ends this
            // client and starts a new accept, while zero bytes with the connection still
            // Established simply reads again.
            try
            {
                // Retrieve the state object and the handler socket
                // from the asynchronous state object.
                m_state = (StateObject)ar.AsyncState;
                Socket handler = m_state.workSocket;

                // Read data from the client socket. 
                int bytesRead = handler.EndReceive(ar);

                if (bytesRead > 0)
                {
                    if (m_bLogSerialData)
                    {
                        LogCommData(m_state.buffer, bytesRead, false, ValvaRiaCOMM.msTimer);
                    }
                    if (evByteArrived != null)
                    {
                        int i = 0;
                        while (i < bytesRead)
                        {
                            // Handlers run on the callback thread before the next receive reuses
                            // the buffer.
                            evByteArrived(m_state.buffer[i++]);
                        }
                    }

                    handler.BeginReceive(m_state.buffer, 0, StateObject.BufferSize, 0,
                            new AsyncCallback(ReadCallback), m_state);
                }
                else if (!(TcpConnected(handler)))
                {
                    // The peer has gone, so the socket is closed, the connection is forgotten, and
                    // the server waits for the next client.
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "ReadCallback", "Client disconnected");
                    handler.Close();
                    m_state = null;
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "Init", "Waiting for next connection...");
                    m_listener.BeginAccept(
                        new AsyncCallback(AcceptCallback),
                        m_listener);
                }
                else
                {
                    // Not all data received. Get more.
                    handler.BeginReceive(m_state.buffer, 0, StateObject.BufferSize, 0,
                        new AsyncCallback(ReadCallback), m_state);
                }
            }
            catch (Exception ex)
            {
                // Cleared first so Send returns false while there is no usable client.
                m_state = null;
                if (m_Disconnecting)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, CLASS_TYPE, CLASS_NAME, "ReadCallback", "Connection closed");
                }
                else
                {
                    clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "ReadCallback", "", ex);
                    // The socket is taken from the callback's own state because m_state has
                    // already been cleared.
                    StateObject failedState = ar.AsyncState as StateObject;
                    if (failedState != null && failedState.workSocket != null)
                        failedState.workSocket.Close();
                    // Starting a new accept keeps the server reachable after a failed read; during
                    // Close this branch is skipped.
                    m_listener.BeginAccept(
                        new AsyncCallback(AcceptCallback),
                        m_listener);
                }
            }
        }

        //===============================================
        private void SendCallback(IAsyncResult ar)
        {
            // Completes a send started by either Send overload, with the socket passed as the
            // callback state. Errors are only logged, so the caller is not told about them.
            try
            {
                // Retrieve the socket from the state object.
                Socket handler = (Socket)ar.AsyncState;

                // Complete sending the data to the remote device.
                handler.EndSend(ar);
            }
            catch (Exception e)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "SendCallback", "", e);
            }
        }
        //===============================================
        private TcpState GetTcpConnectionState(Socket tcpSocket)
        {
            // Looks the socket up in the machine-wide table of active TCP connections, matching
            // both the local and the remote endpoint. Returns Unknown when the socket is null, the
            // table is empty or no entry matches.
            TcpState tcpState = TcpState.Unknown;

            if (tcpSocket != null)
            {
                // All active TCP connections on the machine / local end point.
                System.Net.NetworkInformation.IPGlobalProperties ipGlobalProps = System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties();

                TcpConnectionInformation[] tcpConnectionInfoArray = ipGlobalProps.GetActiveTcpConnections();

                if ((tcpConnectionInfoArray != null) && (tcpConnectionInfoArray.Length > 0))
                {
                    EndPoint socketLocalEndPoint = tcpSocket.LocalEndPoint;
                    EndPoint socketRemoteEndPoint = tcpSocket.RemoteEndPoint;

                    for (int i = 0; i < tcpConnectionInfoArray.Length; ++i)
                    {
                        if (tcpConnectionInfoArray[i].LocalEndPoint.Equals(socketLocalEndPoint)
                            && tcpConnectionInfoArray[i].RemoteEndPoint.Equals(socketRemoteEndPoint))
                        {
                            tcpState = tcpConnectionInfoArray[i].State;
                            break;
                        }
                    }
                }
            }
            return tcpState;
        }

        //===============================================
        private bool TcpConnected(Socket tcpSocket)
        {
            // True only for Established, so a socket missing from the table, or in a state such as
            // CloseWait after the peer has closed its side, counts as disconnected.
            bool isConnected = false;

            if (tcpSocket != null)
            {
                TcpState tcpState = GetTcpConnectionState(tcpSocket);

                // We only return true when the tcp connection is this state.
                if (tcpState == TcpState.Established)
                {
                    isConnected = true;
                }
            }
            return isConnected;
        }
        #endregion private methods
        

    }
}
