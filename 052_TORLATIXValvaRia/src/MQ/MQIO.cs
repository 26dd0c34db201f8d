/*
 * Runs the network side of the messaging layer on one thread. Each loop pass first drains queued
 * connect, bind and stop commands, then polls the listening and connected TCP sockets with
 * Socket.Select. Each connected or accepted socket gets a new MQPipe that is registered with the
 * owning MQSocket, so application code and this loop exchange messages only through that pipe's
 * two queues. Incoming bytes go through a per-socket read state machine that builds MQMessage
 * frames and stores them in the pipe's in queue. Outgoing messages are taken from the out queue,
 * serialized whole and written, possibly over several passes.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;

namespace TORLATIX.ValvaRia.MQ;

public class MQIO
{
    /// <summary>
    /// Only the out side of this queue is read here, and it is drained completely at the start of
    /// every loop pass.
    /// </summary>
    protected MQPipe<MQCommand> m_commands;

    /// <summary>
    /// Listening sockets created by bind commands; their SocketData has no pipe, only the MQSocket
    /// that accepted connections are attached to.
    /// </summary>
    protected Dictionary<Socket, SocketData> m_listeners;
    /// <summary>
    /// Connected sockets, from connect commands or accepted from a listener, each with its own pipe
    /// and its own read and write progress.
    /// </summary>
    protected Dictionary<Socket, SocketData> m_connections;

    /// <summary>
    /// Cleared only by the stop command; ThreadRun then leaves its loop at the next while check.
    /// </summary>
    protected bool m_running;

    public MQIO(MQPipe<MQCommand> commands)
    {
        m_commands = commands;

        m_listeners = new Dictionary<Socket, SocketData>();
        m_connections = new Dictionary<Socket, SocketData>();  

        m_running = true;
    }

    /// <summary>
    /// Runs until a stop command clears m_running, so the calling thread stays inside this method
    /// until then. The three lists are allocated once and cleared on every pass.
    /// </summary>
    public void ThreadRun()
    {
        List<Socket> checkRead = new List<Socket>();
        List<Socket> checkWrite = new List<Socket>();
        List<Socket> checkError = new List<Socket>();

        MQMessage message = null;


        while (m_running)
        {
            ProcessCommands();

            checkError.Clear();
            checkWrite.Clear();
            checkRead.Clear();

            // Listeners are always polled for readability, which is how Select reports a pending
            // incoming connection.
            foreach (var listener in m_listeners)
            {
                checkRead.Add(listener.Value.socket);
            }

            foreach (var connection in m_connections)
            {
                var socketData = connection.Value;
                // A connection is read only while its in queue has room, which holds back a fast
                // sender, unless a message is already partly read; then it stays polled so the
                // state machine can finish that message.
                if (!socketData.mqPipe.isInFull() || socketData.isBusyReading)
                    checkRead.Add(socketData.socket);
                // Polled for writing when messages wait in the out queue or when the previous
                // message was only partly sent.
                if (!socketData.mqPipe.isOutEmpty() || socketData.isBusyWriting)
                    checkWrite.Add(socketData.socket);
            }

            // With nothing to poll, sleep briefly instead of spinning.
            if (checkRead.Count + checkWrite.Count == 0)
            {
                Thread.Sleep(1);
                continue;
            }

            // A zero timeout makes Select return at once, and it removes every socket that is not
            // ready from each list, so the loops below see only ready sockets.
            Socket.Select(checkRead, checkWrite, checkError, 0);

            // No socket is ready, so sleep 1 ms before the next pass.
            if (checkRead.Count + checkWrite.Count + checkError.Count == 0)
            {
                Thread.Sleep(1);
                continue;
            }

            foreach (var socket in checkRead)
            {
                // Connected sockets go through the read state machine; any other socket in the
                // list is a listener.
                if (m_connections.TryGetValue(socket, out var sd))
                {
                    try
                    {
                        var goAhead = true;
                        // Moves from state to state without waiting for another Select while bytes
                        // are available, so a header and its frame body can be read in one pass.
                        // It stops when data runs out or after one whole message has been stored.
                        while (goAhead)
                        {
                            switch (sd.read_state)
                            {
                                // Starts a new message and resets the byte offset that readBuffer
                                // resumes from.
                                case SocketData.ReadState.Init:
                                    sd.read_mqMessage = new MQMessage();
                                    sd.read_byteCountDone = 0;
                                    sd.read_state = SocketData.ReadState.ReadFrameLength;
                                    break;
                                case SocketData.ReadState.ReadFrameLength:
                                    // The 4-byte header holds the frame size, and its high bit
                                    // flags that more frames follow. For example, bytes 80 00 00
                                    // 05 mean a 5-byte frame with another frame after it, and 00
                                    // 00 00 05 mean a final 5-byte frame.
                                    if (sd.readBuffer(sd.read_bufferFrameLength))
                                    {
                                        sd.read_notLast = sd.read_mqMessage.NumberFromBuffer(sd.read_bufferFrameLength, out sd.read_frameSize);

                                        sd.read_bufferFrame = new byte[sd.read_frameSize];
                                        // The same offset serves both the header buffer and the
                                        // frame buffer, so it must be reset before switching
                                        // buffers, or the next Receive would start partway into
                                        // the new buffer.
                                        sd.read_byteCountDone = 0;
                                        sd.read_state = SocketData.ReadState.ReadFrame;
                                    }
                                    else
                                        goAhead = false;

                                    break;
                                case SocketData.ReadState.ReadFrame:
                                    if (sd.readBuffer(sd.read_bufferFrame))
                                    {
                                        sd.read_mqMessage.AddFrame(sd.read_bufferFrame);
                                        sd.read_byteCountDone = 0;
                                        sd.read_bufferFrame = null;
                                        // The flag from the header just read decides whether
                                        // another frame follows or the message is complete.
                                        sd.read_state = sd.read_notLast ? SocketData.ReadState.ReadFrameLength : SocketData.ReadState.StoreMessage;
                                    }
                                    else
                                        goAhead = false;


                                    break;
                                // Hands the finished message to the application side and stops, so
                                // at most one message per socket is stored each pass.
                                case SocketData.ReadState.StoreMessage:
                                    sd.mqPipe.Add_In(sd.read_mqMessage);

                                    sd.read_mqMessage = null;
                                    sd.read_state = SocketData.ReadState.Init;
                                    goAhead = false;
                                    break;
                            }
                        }
                    }
                    catch (SocketException)
                    {
                        // other side closed/timed out the connection
                        CloseSocket(sd);
                    }
                    continue;
                }

                if (m_listeners.TryGetValue(socket, out SocketData listener))
                {
                    // only accepted connections send here

                    var newSocket = listener.socket.Accept();
                    // Accept does not block here because Select reported the listener as readable.
                    // The new socket gets its own pipe on the listener's MQSocket.
                    AddConnection(newSocket, listener.mqSocket);
                }
            }

            foreach (var socket in checkWrite)
            {
                if (m_connections.TryGetValue(socket, out var sd))
                {
                    try
                    {
                        // A new message is dequeued only between messages. A partly written
                        // message is finished first, so the bytes of two messages are never
                        // interleaved.
                        if(sd.write_state == SocketData.WriteState.Init)
                        {
                            message = sd.mqPipe.Next_Out();

                            // Serializes every frame with its 4-byte header into one buffer;
                            // write_byteCountDone tracks how much of that buffer has already been
                            // sent.
                            sd.write_databuffer = message.AsByteArray();
                            message = null;
                            sd.write_byteCountDone = 0;
                            sd.write_state = SocketData.WriteState.WriteData;
                        }

                        if(sd.write_state == SocketData.WriteState.WriteData)
                        {
                            // Returns true once the whole buffer has been sent; otherwise the
                            // remainder goes out on a later pass.
                            if (sd.writeBuffer(sd.write_databuffer))
                            {
                                // we are done
                                sd.write_databuffer = null;
                                sd.write_state = SocketData.WriteState.Init;

                            }
                        }
                    }
                    catch (SocketException)
                    {
                        // other side closed/timed out the connection
                        CloseSocket(sd);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Unregisters the pipe so that MQSocket sends to this connection report UnknownQueue, then
    /// removes the socket from whichever dictionary holds it. Listeners have no pipe, hence the
    /// null check. Shutdown is guarded because it can throw on a reset or never-connected socket,
    /// and Close still runs. Clearing socket makes a repeated call skip the socket steps.
    /// </summary>
    private void CloseSocket(SocketData sd)
    {
        if (sd.mqPipe != null)
            sd.mqSocket.RemoveConnection(sd.mqPipe);

        if (sd.socket != null)
        {
            m_connections.Remove(sd.socket);
            m_listeners.Remove(sd.socket);  // removes connection from listener too.   


            try { sd.socket.Shutdown(SocketShutdown.Both); } catch (SocketException) { }
            sd.socket.Close();
            sd.socket = null;
        }
    }

    /// <summary>
    /// Drains every pending command until Next_Out returns null. Unknown command strings are
    /// ignored, and an address that fails to parse silently drops its command.
    /// </summary>
    private void ProcessCommands()
    {
        while (true)
        {
            var command = m_commands.Next_Out();
            if (command == null) break;

            if (command.m_command == "connect")
            {
                if (!ParseTCPString(command.m_param, out var ipEndPoint))
                    continue;

                // Creates an IPv4 socket, matching the addresses ParseTCPString can produce.
                var socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                try
                {
                    // Connect blocks this loop until it succeeds or fails. On failure the socket
                    // is closed and no pipe is created, so the MQSocket gains no connection.
                    socket.Connect(ipEndPoint);
                    AddConnection(socket, command.m_mqsocket);
                }
                catch (SocketException)
                {
                    try { socket.Shutdown(SocketShutdown.Both); } catch (SocketException) { }

                    socket.Close();
                }
                continue;
            }

            if (command.m_command == "bind")
            {
                if (!ParseTCPString(command.m_param, out var ipEndPoint))
                    continue;

                var socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                try
                {
                    socket.Bind(ipEndPoint);
                    // Allows a backlog of 10 pending connections. The listener entry carries no
                    // pipe; pipes are created only for accepted connections.
                    socket.Listen(10);
                    SocketData sd = new SocketData();
                    sd.socket = socket;
                    sd.mqSocket = command.m_mqsocket;
                    m_listeners.Add(socket, sd);
                }
                catch (SocketException)
                {
                    try { socket.Shutdown(SocketShutdown.Both); } catch (SocketException) { }

                    socket.Close();
                }
                continue;
            }
            if (command.m_command == "stop")
            {
                // Takes a snapshot first, because CloseSocket removes entries, and changing a
                // Dictionary during foreach would throw.
                var sdList = new List<SocketData>();
                foreach (var listener in m_listeners)
                    sdList.Add(listener.Value);
                foreach (var connection in m_connections)
                    sdList.Add(connection.Value);

                foreach (var sd in sdList)
                {
                    CloseSocket(sd);
                }

                // With both dictionaries now empty, the rest of this pass finds nothing to poll,
                // and the while check then ends ThreadRun.
                m_running = false;
            }

        }
    }

    /// <summary>
    /// Creates a pipe with the default water marks for the new TCP connection and registers it with
    /// the MQSocket under the pipe's ID, which is the key that MQSocket's Send and Receive use.
    /// </summary>
    private void AddConnection(Socket socket, MQSocket mqsocket)
    {
        var mqPipe = new MQPipe<MQMessage>();
        mqsocket.AddConnection(mqPipe);

        var sd = new SocketData();
        sd.socket = socket;
        sd.mqPipe = mqPipe;
        sd.mqSocket = mqsocket;
        m_connections.Add(socket, sd);
    }

    private bool ParseTCPString(string tcp, out IPEndPoint ipEndPoint)
    {
        ipEndPoint = null;
        var regex = new Regex(@"tcp://((?<localhost>localhost)|(?<hostIP>\*)|(?<explicitIP>\d+\.\d+\.\d+\.\d+)):(?<portnum>\d+)");
        var match = regex.Match(tcp);
        if (!match.Success)
            return false;

        var strIP = "127.0.0.1";
        if (match.Groups["explicitIP"].Success)
            strIP = match.Groups["explicitIP"].Value;
        else if (match.Groups["hostIP"].Success)
            strIP = IPAddress.Any.ToString();

        // The regex accepts any digit groups, so this step rejects values such as 300.1.1.1.
        if (!IPAddress.TryParse(strIP, out var ipAddr))
            return false;

        // Rejects ports above 65535 and digit strings too long for an int.
        if (!int.TryParse(match.Groups["portnum"].Value, out var port) || port > IPEndPoint.MaxPort)
            return false;

        ipEndPoint = new IPEndPoint(ipAddr, port);

        return true;
    }

    /// <summary>
    /// Per-socket state carried across loop passes: the owning MQSocket, the pipe (null for
    /// listeners), and separate read and write progress so that partial receives and sends resume
    /// where they stopped.
    /// </summary>
    protected class SocketData
    {
        public Socket socket;
        public MQSocket mqSocket;

        public MQPipe<MQMessage> mqPipe;
        
        /// <summary>
        /// Reused for every frame header on this connection.
        /// </summary>
        public byte[] read_bufferFrameLength = new byte[4];

        public MQMessage read_mqMessage;

        public ReadState read_state;
        /// <summary>
        /// Counts the bytes already received into whichever buffer the current read state is
        /// filling.
        /// </summary>
        public int read_byteCountDone;
        public byte[] read_bufferFrame;
        public bool read_notLast;
        public int read_frameSize;

        public WriteState write_state;
        public byte[] write_databuffer;
        public int write_byteCountDone;


        public SocketData()
        {
            read_state = ReadState.Init;
            write_state = WriteState.Init;
        }


        /// <summary>
        /// A state other than Init means a message is partly read or written; ThreadRun keeps such
        /// sockets polled whatever their queue levels.
        /// </summary>
        public bool isBusyReading => read_state != ReadState.Init;
        public bool isBusyWriting => write_state != WriteState.Init;

        /// <summary>
        /// Receives as much of the rest of the buffer as is available, resuming at
        /// read_byteCountDone, and returns true only when the buffer is full. A socket that polls
        /// as readable with zero bytes available has been closed by the peer; this becomes a
        /// SocketException, so ThreadRun's handler closes it.
        /// </summary>
        public bool readBuffer(byte[] buffer)
        {
            if (socket.Available <= 0)
            {
                // readable with nothing available means the other side closed the connection
                if (socket.Poll(0, SelectMode.SelectRead) && socket.Available <= 0)
                    throw new SocketException((int)SocketError.ConnectionReset);
                return false;
            }

            // Receive does not block here because Available is positive.
            var countDone = socket.Receive(buffer, read_byteCountDone, buffer.Length - read_byteCountDone, SocketFlags.None);

            read_byteCountDone += countDone;

            return read_byteCountDone == buffer.Length;

        }

        /// <summary>
        /// Sends from write_byteCountDone onward and advances that offset by what Send accepted,
        /// returning true when the whole buffer has gone out.
        /// </summary>
        public bool writeBuffer(byte[] buffer)
        {
            var countDone = socket.Send(buffer, write_byteCountDone, buffer.Length - write_byteCountDone, SocketFlags.None);

            write_byteCountDone += countDone;

            return write_byteCountDone == buffer.Length;
        }


        public enum ReadState
        {
            Init,
            ReadFrameLength,
            ReadFrame,
            StoreMessage
        }
        public enum WriteState
        {
            Init,
            WriteData
        }
    }
}
