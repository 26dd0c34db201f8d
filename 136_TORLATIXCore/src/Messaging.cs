/*
 * Raises application-wide static events. SpreadMessage broadcasts a message to NewMessage
 * subscribers, on the main UI thread where it can, and RequestExecution lets subscribers veto a
 * topic. The main window handle and its UI thread id are looked up lazily and cached in static
 * fields. Until a thread id is found, handlers run on whatever thread called SpreadMessage.
 */
using System;
using System.Windows.Forms;

namespace TORLATIX.Core
{
    public partial class Messaging
    {
        /// <summary>
        /// Cached once it is non-zero; while the process has no main window it stays zero and is
        /// queried again on every broadcast.
        /// </summary>
        private static IntPtr _mainWindowHandle = IntPtr.Zero;
        /// <summary>
        /// int.MinValue means not yet found; any negative value makes SpreadMessage retry the
        /// lookup.
        /// </summary>
        private static int _mainUIThreadId = int.MinValue;

        /// <summary>
        /// Calls each subscriber separately. Targets that are not ISynchronizeInvoke run on the
        /// calling thread, controls whose handle is not yet created are skipped, and other targets
        /// are called synchronously through Invoke. An exception from one subscriber is wrapped and
        /// reported through ProgressNotification, and the loop goes on with the next.
        /// </summary>
        static private void RaiseEventOnUIThread(NewMessageHandler theEvent, object sender, Messages message, params object[] args)
        {
            object[] paramsList = null;
            foreach (Delegate d in theEvent.GetInvocationList())
            {
                try
                {
                    System.ComponentModel.ISynchronizeInvoke obj = d.Target as System.ComponentModel.ISynchronizeInvoke;
                    if (obj == null)
                    {
                        d.DynamicInvoke(new object[] { sender, message, args });
                    }
                    else
                    {
                        var c = d.Target as Control;
                        if ((c == null) || c.IsHandleCreated)
                        {
                            if (paramsList == null)
                            {
                                // Built once and reused for every marshalled subscriber; args is
                                // one element, so the handler's params parameter receives the
                                // array unchanged.
                                paramsList = new object[3];
                                paramsList[0] = sender;
                                paramsList[1] = message;
                                paramsList[2] = args;
                            }
                            obj.Invoke(d, paramsList);
                        }
                    }
                }
                catch(Exception ex)
                {
                    var ce = ExceptionHandling.CreateException("TORLATIX.Core_VX." + nameof(Messaging), nameof(RaiseEventOnUIThread), 0, "See inner exception", ex);
                    ProgressNotification.ProgressException(null, ce);
                }
            }
        }

        public delegate void NewMessageHandler(object sender, Messages message, params object[] args);
        public static event NewMessageHandler NewMessage;
        public static void SpreadMessage(object sender, Messages message, params object[] args)
        {
            if (NewMessage != null)
            {
                if (_mainWindowHandle == IntPtr.Zero)
                    _mainWindowHandle = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;

                if (_mainUIThreadId < 0 && _mainWindowHandle != IntPtr.Zero)
                    _mainUIThreadId = GetUIManagedThreadId(_mainWindowHandle);

                if (_mainUIThreadId < 0)    // not found
                {
                    NewMessage(sender, message, args);
                    return;
                }
                // Already on the UI thread, so the event is raised directly without marshalling.
                if (_mainUIThreadId == System.Threading.Thread.CurrentThread.ManagedThreadId)
                {
                    NewMessage(sender, message, args);
                    return;
                }
                RaiseEventOnUIThread(NewMessage, sender, message, args);
            }
        }
        /// <summary>
        /// Walks the open forms from last to first. The caller's managed thread id is returned only
        /// when the form whose handle equals hwnd needs no invoke, meaning the calling thread owns
        /// it. Otherwise the result stays int.MinValue, and an exception on one form is ignored.
        /// </summary>
        private static int GetUIManagedThreadId(IntPtr hwnd)
        {
            int uiManagedThreadId = int.MinValue;

            // check all open forms 
            for (int fCnt = Application.OpenForms.Count - 1; fCnt >= 0; fCnt--)
            {
                try
                {
                    var form = Application.OpenForms[fCnt];
                    IntPtr formHandle = IntPtr.Zero;
                    if (form.InvokeRequired)
                        form.Invoke(new MethodInvoker(() => { formHandle = form.Handle; }));
                    else
                        formHandle = form.Handle;
                    if (formHandle == hwnd && !form.InvokeRequired) // they are the same and no more invokes required
                    {
                        uiManagedThreadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
                        break;
                    }
                }
                catch { }
            }
            return uiManagedThreadId;
        }

        public delegate bool ExecutionRequestedHandler(object sender, ExecutionTopic topic);
        public static event ExecutionRequestedHandler ExecutionRequested;
        /// <summary>
        /// With no subscribers the topic is allowed; with several, the multicast call returns only
        /// the last handler's result.
        /// </summary>
        public static bool RequestExecution(object sender, ExecutionTopic topic)
        {
            bool execute = false;
            if (ExecutionRequested != null)
            {
                execute = ExecutionRequested(sender, topic);
            }
            else
                execute = true;

            return execute;
        }
    }
}
