/*
 * Owns a background thread named "io" that runs an MQIO loop reading from a shared command pipe,
 * and acts as the factory for socket wrappers. Each Create method builds a socket bound to this
 * context and records it in m_mqsockets. Connect, Bind and Dispose never touch a socket
 * themselves; they enqueue an MQCommand ("connect", "bind" or "stop") through SendCommand. The
 * pipe is built before the thread starts, so the loop has its source ready from the start.
 */
using System.Collections.Generic;
using System.Threading;

namespace TORLATIX.ValvaRia.MQ
{
    public class MQContext : System.IDisposable
    {
        protected Thread m_ioThread;
        protected MQPipe<MQCommand> m_commands;
        protected List<MQSocket> m_mqsockets;

        public MQContext()
        {
            m_commands = new MQPipe<MQCommand>(1000, 100);
            // NetMQ sockets are forced to processes in the IO thread
            // in order to bind all recieve Q connections for inter-process
            // messaging
            m_mqsockets = new List<MQSocket>();
            MQIO io = new MQIO(m_commands);
            m_ioThread = new Thread(io.ThreadRun);
            m_ioThread.Name = "io";
            m_ioThread.Start();
        }

        public MQRouter CreateRouter()
        {
            MQRouter router = new MQRouter(this);
            m_mqsockets.Add(router);
            return router;
        }

        public MQDealer CreateDealer()
        {
            MQDealer dealer = new MQDealer(this);
            m_mqsockets.Add(dealer);
            return dealer;
        }

        public MQRequest CreateRequest()
        {
            MQRequest request = new MQRequest(this);
            m_mqsockets.Add(request);
            return request;
        }

        public MQReply CreateReply()
        {
            MQReply reply = new MQReply(this);
            m_mqsockets.Add(reply);
            return reply;
        }

        public MQPush CreatePush()
        {
            MQPush push = new MQPush(this);
            m_mqsockets.Add(push);
            return push;
        }

        public MQPull CreatePull()
        {
            MQPull pull = new MQPull(this);
            m_mqsockets.Add(pull);
            return pull;
        }

        public MQPublish CreatePublish()
        {
            MQPublish pub = new MQPublish(this);
            m_mqsockets.Add(pub);
            return pub;
        }

        public MQSubscribe CreateSubscribe()
        {
            MQSubscribe sub =  new MQSubscribe(this);
            m_mqsockets.Add(sub);
            return sub;
        }

        /// <summary>
        /// Returns as soon as the pipe accepts the command, not after any connection has been made.
        /// </summary>
        public void Connect(string tcpID, MQSocket mqSocket)
        {
            MQCommand command = new MQCommand();
            command.m_command = "connect";
            command.m_param = tcpID;
            command.m_mqsocket = mqSocket;
            SendCommand(command);
        }

        public void Bind(string tcpID, MQSocket mqSocket)
        {
            MQCommand command = new MQCommand();
            command.m_command = "bind";
            command.m_param = tcpID;
            command.m_mqsocket = mqSocket;
            SendCommand(command);
        }

        /// <summary>
        /// Blocks the caller, polling every 5 ms until Add_Out accepts the command. There is no
        /// timeout, so if the pipe never accepts, the caller waits indefinitely.
        /// </summary>
        private void SendCommand(MQCommand command)
        {
            while (!m_commands.Add_Out(command))
            {   // busy wait
                Thread.Sleep(5);
            }
        }

        /// <summary>
        /// Only enqueues "stop", with no socket or parameter. It neither joins m_ioThread nor
        /// clears m_mqsockets, so the thread may still be running when this returns.
        /// </summary>
        public void Dispose()
        {
            MQCommand command = new MQCommand();
            command.m_command = "stop";
            SendCommand(command);
        }
    }
}
