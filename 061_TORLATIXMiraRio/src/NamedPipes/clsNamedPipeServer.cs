using System;
using System.IO.Pipes;
using TORLATIX.Core;

namespace TORLATIX.MiraRio.NamedPipes
{
    /// <summary>
    /// Named pipe server for inter-process communication.
    /// Provides asynchronous bidirectional communication with message arrival callbacks.
    /// </summary>
    public class clsNamedPipeServer
    {
        #region Constants and Types

        private const string CLASS_NAME = "clsNamedPipeServer"; ///< Class identifier
        internal const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.csNamedPipeCommunication; ///< Class type identifier
        internal const clsLogging.enmMsgTypes MSG_INFO = clsLogging.enmMsgTypes.Info; ///< Information message type

        #endregion

        #region Events and Delegates

        /// <summary>
        /// Delegate for message arrival events
        /// </summary>
        /// <param name="bin">Received binary data</param>
        /// <param name="bytesRead">Number of bytes received</param>
        public delegate void MessageArrivedEvent(byte[] bin, int bytesRead);

        /// <summary>
        /// Event fired when a message is received from the client process
        /// </summary>
        public event MessageArrivedEvent evMessageArrived;

        #endregion

        #region Private Fields

        private string m_PipeName = "123xyz"; ///< Named pipe identifier
        private NamedPipeServerStream _pipeServer; ///< Underlying .NET named pipe server stream
        private byte[] m_ReadBuffer = new byte[2000]; ///< Receive buffer (2000 bytes)

        #endregion

        #region Connection Management

        /// <summary>
        /// Starts the named pipe server with the specified pipe name.
        /// Initializes the server and waits for client connection attempts.
        /// </summary>
        /// <param name="pipename">Name of the named pipe to create</param>
        /// <returns>True if server started successfully, false if failed</returns>
        public bool Start(string pipename)
        {
            // Stored so the server can recreate the pipe under the same name after a client
            // disconnects.
            m_PipeName = pipename;
            clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "Start", "starting");
            try
            {
                // maxNumberOfServerInstances of 1 lets only one client attach; message mode keeps
                // each write from the client as its own message, so one read returns at most one
                // message, up to the 2000-byte buffer.
                _pipeServer = new NamedPipeServerStream(m_PipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Message, PipeOptions.Asynchronous);
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "Start", "", ex);
                return false;
            }

            // await connection
            _pipeServer.BeginWaitForConnection(ConnectionEstablished, null);

            return true;

        }

        /// <summary>
        /// Gets the current connection status of the named pipe server.
        /// </summary>
        public bool Connected
        {
            get
            {
                if (_pipeServer == null)
                {
                    return false;
                }
                return _pipeServer.IsConnected;
            }
        }

        #endregion


        #region Message Transmission

        /// <summary>
        /// Writes data to the named pipe asynchronously.
        /// </summary>
        /// <param name="wrBuffer">Data buffer to transmit</param>
        /// <returns>True if write successful, false if failed</returns>
        public bool Write(byte[] wrBuffer)
        {
            try
            {
                // Fails with an exception until a client has connected, reported here as false.
                _pipeServer.BeginWrite(wrBuffer, 0, wrBuffer.Length, WriteMessage, null);
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "Write", "", ex);
                return false;
            }

            return true;
        }

        #endregion


        #region Asynchronous Operation Callbacks

        /// <summary>
        /// Callback method executed when a client connection is established.
        /// Completes the connection and initiates the read loop for incoming messages.
        /// </summary>
        /// <param name="result">Async operation result containing connection status</param>
        private void ConnectionEstablished(IAsyncResult result)
        {
            clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "ConnectionEstablished", "client connected");
            // Must complete before IsConnected turns true and reads can begin.
            _pipeServer.EndWaitForConnection(result);
            clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "ConnectionEstablished", "waiting for incomming message");

            // Receive asynchronous data
            _pipeServer.BeginRead(m_ReadBuffer, 0, m_ReadBuffer.Length, ReadMessage, null);
        }

        /// <summary>
        /// Callback method for asynchronous read operations.
        /// Receives data from the named pipe client and raises evMessageArrived.
        /// Restarts the server when the client has disconnected.
        /// </summary>
        /// <param name="result">Async operation result</param>
        private void ReadMessage(IAsyncResult result)
        {
            // Check server and client connection
            if (!_pipeServer.IsConnected)
            {
                // Client disconnect: the old stream is closed and Start creates a fresh instance,
                // so the server keeps accepting new clients indefinitely.
                clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "ReadMessage", "closing connection");

                _pipeServer.Close();
                // The return value of the restart is ignored; if pipe creation fails, the server
                // stays down with only a logged exception.
                Start(m_PipeName);
                return;
            }


            // Receive message
            int bytesRead = _pipeServer.EndRead(result);

            // Zero bytes raises no event, yet the next read is still issued.
            if (bytesRead > 0)
            {
                // Raised on a thread-pool thread, so UI handlers need to marshal back to the form
                // thread.
                evMessageArrived?.Invoke(m_ReadBuffer, bytesRead);
            }


            // Start next reading
            _pipeServer.BeginRead(m_ReadBuffer, 0, m_ReadBuffer.Length, ReadMessage, null);
        }

        /// <summary>
        /// Callback for asynchronous write operations.
        /// Completes the write transaction initiated by Write() method.
        /// </summary>
        /// <param name="result">Async write operation result</param>
        private void WriteMessage(IAsyncResult result)
        {
            try
            {
                _pipeServer.EndWrite(result);
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "WriteMessage", "", ex);
            }
        }

        #endregion
    }
}
