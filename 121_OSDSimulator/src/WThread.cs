/*
 * Runs a background worker that raises evTimeout once when a deadline set by SetTimeout passes.
 * Start has to come first: it clears the deadline, creates the cancellation source and launches
 * BackgroundlThread on the thread pool. With no deadline pending, the worker blocks on an
 * auto-reset event. SetTimeout stores an absolute deadline in TimeBase milliseconds and signals
 * that event, after which the worker polls until the deadline is due. m_Timeout is shared with
 * callers under m_locker, and -1 means none.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using TORLATIX.Core;


namespace OSD_Simulator
{
    internal class WThread
    {
        const string CLASS_NAME = "WThread";
        const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.Other;

        private const clsLogging.enmMsgTypes MSG_INFO = clsLogging.enmMsgTypes.Info;
        private const clsLogging.enmMsgTypes MSG_INIT = clsLogging.enmMsgTypes.Init;
        private const clsLogging.enmMsgTypes MSG_FLOW = clsLogging.enmMsgTypes.Flow;
        private const clsLogging.enmMsgTypes MSG_FLOW1 = clsLogging.enmMsgTypes.Flow1;
        private const clsLogging.enmMsgTypes MSG_FLOW2 = clsLogging.enmMsgTypes.Flow2;
        private const clsLogging.enmMsgTypes MSG_EVENT = clsLogging.enmMsgTypes.Event;
        private const clsLogging.enmMsgTypes MSG_WARN = clsLogging.enmMsgTypes.Warning;
        private const clsLogging.enmMsgTypes MSG_ERR = clsLogging.enmMsgTypes.Error;
        private const clsLogging.enmMsgTypes MSG_NOBLOCK = clsLogging.enmMsgTypes.LoggingNoBlock;

        public delegate void TimeoutEvent();
        public event TimeoutEvent evTimeout;

        private readonly object m_locker = new object();
        private CancellationTokenSource m_cts;
        private Task m_task;
        /// <summary>
        /// Auto-reset, so each Set wakes the idle worker once; SetTimeout and Close signal it.
        /// </summary>
        private EventWaitHandle m_SigQueue = new AutoResetEvent(false);

        /// <summary>
        /// Absolute deadline or -1; its initial 0 makes SetTimeout do nothing until Start resets
        /// it.
        /// </summary>
        private int m_Timeout = 0;


        public void Start()
        {
            m_Timeout = -1;
            m_cts = new CancellationTokenSource();
            m_task = Task.Run(() => BackgroundlThread(m_cts.Token));
        }

        public void Close()
        {
            // Cancels the worker and wakes it if it is blocked on WaitOne.
            m_cts.Cancel();
            m_SigQueue.Set();
            // Waits up to 3 seconds for the worker; if it is still running, this is logged and
            // cancellation is requested again.
            if (!m_task.Wait(3000))
            {
                StdLog(MSG_ERR, "Close", "The serial thread did not end.");
                m_cts.Cancel();
            }
        }

        public void SetTimeout(int timeout)
        {
            // Only one deadline can be pending; a later call is logged and ignored without
            // restarting the countdown. Example: SetTimeout(500) at msTimer 1000 sets the deadline
            // to 1500.
            if (m_Timeout >= 0)
            {
                StdLog(MSG_INIT, "SetTimeout", "timeout already set");
                return;
            }
            lock (m_locker)
            {
                m_Timeout = TimeBase.msTimer + timeout;
                m_SigQueue.Set();
            }
        }

        public void StopTimeout()
        {
            lock (m_locker)
            {
                m_Timeout = -1;
            }
        }


        private void BackgroundlThread(CancellationToken token)
        {
            string currName = Thread.CurrentThread.Name;

            StdLog(MSG_INIT, "BackgroundlThread", "Start thread");
            try
            {
                for (; ; )
                {
                    // A cancellation seen here throws, and the catch below logs it; one arriving
                    // just after is seen under the lock and returns quietly.
                    token.ThrowIfCancellationRequested();
                    lock (m_locker)
                    {
                        if (m_cts.Token.IsCancellationRequested)
                        {
                            StdLog(MSG_INIT, "BackgroundlThread", "End thread");
                            return;
                        }
                    }

                    // Read once, so the due check and the recheck below compare against the same
                    // value.
                    int timeout = m_Timeout;
                    if (timeout >= 0)
                    {
                        if (TimeBase.msTimer >= timeout)
                        {
                            lock (m_locker)
                            {
                                // If StopTimeout or a new SetTimeout changed the deadline since it
                                // was read, the stale one is dropped and the loop reads again.
                                if (m_Timeout != timeout) continue;
                                // Cleared before raising, so each deadline fires once and
                                // SetTimeout is accepted again, even from a handler.
                                m_Timeout = -1;
                            }
                            StdLog(MSG_NOBLOCK, "BackgroundlThread", "timeout trigger");
                            if (evTimeout != null)
                            {
                                // Handlers run on this worker thread, and the loop waits for them
                                // to return.
                                evTimeout(); // send Timeout Event
                            }
                        }
                        else Thread.Sleep(1);
                    }
                    else
                    {
                        // A Set made while the worker was busy stays latched in the event, so it
                        // is not lost.
                        m_SigQueue.WaitOne();
                    }

                } // Threadend
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(CLASS_TYPE, CLASS_NAME, "BackgroundlThread", currName, ex);
            }
        }

        void StdLog(clsLogging.enmMsgTypes MsgType, string methodName, string msg)
        {
            clsLogging.WriteForcedMsg(MsgType, CLASS_TYPE, CLASS_NAME, methodName, msg);
        }

    }
}
