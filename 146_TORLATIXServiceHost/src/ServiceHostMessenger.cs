/*
 * Sends and receives ServiceHost status and command messages over ZeroMQ publish/subscribe
 * sockets. The publisher binds its endpoints and sends multipart messages: a ServiceHost tag
 * frame, a status frame, a message-type frame and any payload frames. The subscriber connects to
 * the endpoints, takes at most one message per tick of a Windows Forms timer, checks the tag and
 * passes the remaining frames to a handler delegate. Each side owns a ZContext and a socket, and
 * its Dispose releases the socket before the context.
 */
using System;
using System.Collections.Generic;
using ZeroMQ;
using System.Windows.Forms;

using TORLATIX.Core;

namespace TORLATIX.ServiceHost
{
    /// <summary>
    /// Holds the context, socket and last error shared by both roles. Subclasses create the context
    /// and socket in their constructors.
    /// </summary>
    public abstract class BaseServiceMessenger : IDisposable
    {
        public const string SERVICE_HOST = "ServiceHost";

        protected ZContext m_messageContext = null;
        protected ZSocket m_messageSocket = null;
        protected ZError m_messageError = null;

        protected string[] m_endpoints = null;

        public BaseServiceMessenger(string[] endpoints)
        {
            m_endpoints = endpoints;
        }

        /// <summary>
        /// Disposes only the context. Subclasses dispose their socket before calling this, and here
        /// the socket reference is just cleared.
        /// </summary>
        public virtual void Dispose()
        {
            m_messageSocket = null;
            if (m_messageContext != null)
            {
                m_messageContext.Dispose();
            }
            m_messageContext = null;
        }
    }

    public class ServiceHostSubscriber : BaseServiceMessenger, IDisposable
    {
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so Listener and the handler it calls
        /// run there.
        /// </summary>
        private Timer m_timerGUI = null;

        private ServiceHost_MessageReceived m_messageHandler = null;
        public ServiceHost_MessageReceived MessageHandler { get { return m_messageHandler; } set { m_messageHandler = value; } }

        public ServiceHostSubscriber(string[] endpoints) : base(endpoints)
        {
            m_messageContext = new ZContext();

            m_messageSocket = new ZSocket(m_messageContext, ZSocketType.SUB);
            m_messageSocket.SubscribeAll();
            m_messageSocket.SetOption(ZSocketOption.SUBSCRIBE, "");

            foreach (var endpoint in endpoints)
            {
                // Each Connect writes its error into m_messageError, so only the last call's error
                // remains.
                m_messageSocket.Connect(endpoint, out m_messageError);
            }

            m_timerGUI = new Timer();
            // Each tick takes at most one message, so at most about ten messages per second are
            // delivered.
            m_timerGUI.Interval = 100;
            m_timerGUI.Tick += Listener;
        }

        public override void Dispose()
        {
            StopListener();
            m_timerGUI.Tick -= Listener;

            if (m_messageSocket != null)
            {
                foreach (var endpoint in m_endpoints)
                {
                    m_messageSocket.Disconnect(endpoint, out m_messageError);
                }

                m_messageSocket.Dispose();
            }

            base.Dispose();
        }

        /// <summary>
        /// The timer starts disabled, so no message is read until this runs.
        /// </summary>
        public void StartListener()
        {
            m_timerGUI.Enabled = true;
        }

        public void StopListener()
        {
            m_timerGUI.Enabled = false;
        }

        private void Listener(object sender, EventArgs e)
        {
            // DontWait returns at once. With nothing queued, message is null and the tick does
            // nothing.
            ZMessage message = m_messageSocket.ReceiveMessage(ZSocketFlags.DontWait, out m_messageError);

            // Frame 0 is the tag, 1 the status, 2 the command type, and 3 onward the arguments. A
            // four-frame message gives commandArray one entry; a three-frame message gives an
            // empty array.
            if ((message != null) && (message != null) && (message.Count >= 3))
            {
                string first = message[0].ReadString();
                if (first == SERVICE_HOST)
                {
                    string status = message[1].ReadString();
                    string commandType = message[2].ReadString();

                    string[] commandArray = new string[message.Count - 3];
                    for (int idx = 3; idx < message.Count; idx++)
                    {
                        commandArray[idx - 3] = message[idx].ReadString();
                    }

                    if (m_messageHandler != null)
                    {
                        m_messageHandler.Invoke(this, status, commandType, commandArray);
                    }
                }
            }

            if (message != null)
            {
                message.Dispose();
            }
        }
    }

    public class ServiceHostPublisher: BaseServiceMessenger, IDisposable
    {
        public ServiceHostPublisher(string[] endpoints): base(endpoints)
        {
            m_messageContext = new ZContext();

            m_messageSocket = new ZSocket(m_messageContext, ZSocketType.PUB);

            foreach (var endpoint in endpoints)
            {
                m_messageSocket.Bind(endpoint, out m_messageError);
            }
        }

        public override void Dispose()
        {
            if (m_messageSocket != null)
            {
                foreach (var endpoint in m_endpoints)
                {
                    m_messageSocket.Disconnect(endpoint, out m_messageError);
                }

                m_messageSocket.Dispose();
            }

            base.Dispose();
        }

        public void Send(string status, string messageType, params string[] messageArray)
        {
            List<ZFrame> list = new List<ZFrame>();

            list.Add(new ZFrame(BaseServiceMessenger.SERVICE_HOST));
            // The status frame joins the machine name, the local IP address, a fixed literal and
            // the caller's status with '~'. Subscribers receive that whole joined string as the
            // status.
            list.Add(new ZFrame(CoreLib.ComputerName() + "~" +  CoreLib.GetLocalIPAddress() + "~1.0.2.14~" + status));
            list.Add(new ZFrame(messageType));

            for (int idx = 0; idx < messageArray.Length; idx++)
            {
                list.Add(new ZFrame(messageArray[idx]));
            }

            // DontWait keeps the send from blocking. A PUB socket drops messages it cannot queue.
            m_messageSocket.SendMessage(new ZMessage(list), ZSocketFlags.DontWait, out m_messageError);
        }


        public void Send(string status, string messageType, List<ZFrame> jobs)
        {
            List<ZFrame> list = new List<ZFrame>();

            list.Add(new ZFrame(BaseServiceMessenger.SERVICE_HOST));
            list.Add(new ZFrame(CoreLib.ComputerName() + "~" +  CoreLib.GetLocalIPAddress() + "~1.0.2.14~" + status));
            list.Add(new ZFrame(messageType));
            list.AddRange(jobs);

            m_messageSocket.SendMessage(new ZMessage(list), ZSocketFlags.DontWait, out m_messageError);
        }
    }
}
