using System;
using System.IO.Pipes;
using TORLATIX.Core;

namespace TORLATIX.MiraRio.NamedPipes
{
    /// <summary>
    /// Named pipe client for inter-process communication.
    /// Provides asynchronous bidirectional communication with message arrival callbacks.
    /// </summary>
    public class clsNamedPipeClient
    {
        #region Constants and Types

        private const string CLASS_NAME = "clsNamedPipeClient"; ///< Class identifier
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
        /// Event fired when a message is received from the server process
        /// </summary>
        public event MessageArrivedEvent evMessageArrived;

        #endregion

        #region Private Fields

        private string m_PipeName = "123xyz"; ///< Named pipe identifier
        private NamedPipeClientStream _pipeClient; ///< Underlying .NET named pipe client stream
        /// <summary>
        /// One 2000-byte buffer is reused for every read; a longer transmission arrives split over
        /// several callbacks.
        /// </summary>
        private byte[] m_ReadBuffer = new byte[2000]; ///< Receive buffer (2000 bytes)

        #endregion

        #region Connection Management

        /// <summary>
        /// Connects to the named pipe server with the specified pipe name.
        /// Attempts to establish connection and begin asynchronous reading.
        /// </summary>
        /// <param name="pipename">Name of the named pipe to connect to</param>
        /// <returns>True if connection successful, false if failed</returns>
        public bool Connect(string pipename)
        {
            m_PipeName = pipename;
            /*
             * Connect Client
             */
            try
            {
                // "." targets the local machine; asynchronous mode is required for the
                // BeginRead/BeginWrite calls below.
                _pipeClient = new NamedPipeClientStream(".",
                                                        m_PipeName,
                                                        PipeDirection.InOut,
                                                        PipeOptions.Asynchronous);
                clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "Connect", "Connecting to server");
                // Connect throws on timeout, which lands in the catch and returns false with no
                // stream connected.
                _pipeClient.Connect(500); // Wait up to 500ms
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "Connect", "", ex);
                return false;
            }

            clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "Connect",
                $"There are currently {_pipeClient.NumberOfServerInstances} pipe server instances open.");

            /*
             * Receive asynchronous data
             */
            _pipeClient.BeginRead(m_ReadBuffer, 0, m_ReadBuffer.Length, ReadMessage, null);

            return true;
        }

        /// <summary>
        /// Gets the current connection status of the named pipe client.
        /// </summary>
        public bool Connected
        {
            get
            {
                if (_pipeClient == null)
                {
                    return false;
                }
                return _pipeClient.IsConnected;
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
                // Throws if Connect was never called or failed, because _pipeClient is then null
                // or not connected; the catch turns that into false.
                _pipeClient.BeginWrite(wrBuffer, 0, wrBuffer.Length, WriteMessage, null);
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
        /// Callback method for asynchronous read operations.
        /// Receives data from the named pipe and raises evMessageArrived.
        /// </summary>
        /// <param name="result">Async operation result</param>
        private void ReadMessage(IAsyncResult result)
        {
            // Check server and client connection
            if (!_pipeClient.IsConnected)
            {
                // Once the server side is gone the loop ends here; no further read is started and
                // the stream is closed.
                clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "ReadMessage", "closing connection");

                _pipeClient.Close();
                return;
            }


            // A zero-byte result raises no event but the loop still issues another read.
            int bytesRead = _pipeClient.EndRead(result);

            if (bytesRead > 0)
            {
                // The shared buffer is passed directly; handlers must copy the first bytesRead
                // bytes before returning, since the next read overwrites it.
                evMessageArrived?.Invoke(m_ReadBuffer, bytesRead);
            }


            // Initiate next reading
            _pipeClient.BeginRead(m_ReadBuffer, 0, m_ReadBuffer.Length, ReadMessage, null);
        }

        /// <summary>
        /// Callback for asynchronous write operations.
        /// Completes the write transaction initiated by Write() method.
        /// </summary>
        /// <param name="result">Async write operation result</param>
        private void WriteMessage(IAsyncResult result)
        {
            // Exceptions from EndWrite occur on the callback thread and are logged here.
            try
            {
                _pipeClient.EndWrite(result);
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "WriteMessage", "", ex);
            }
        }

        #endregion
    }
}
