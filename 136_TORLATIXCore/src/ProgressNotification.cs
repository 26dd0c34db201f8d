/*
 * Sends progress and error messages to subscribers through three static events, and tracks a
 * ranged progress operation for each instance. The static ProgressSimple and ProgressException
 * methods log first, build a message with CreateInfo and raise the matching event. The instance
 * methods all go through DoProgress, which adds the range, the current value and the start or end
 * flags, then reads back a cancel request set by the handler. Because the events are static, every
 * instance and every static call reaches the same subscribers.
 */
using TORLATIX.Core.Logs;

namespace TORLATIX.Core
{
    public class ProgressNotificationInfo
    {
        public string TextCoded = string.Empty;
        public string TextTranslated = string.Empty;
        /// <summary>
        /// A handler sets this during the event; DoProgress reads it back once the handler returns.
        /// </summary>
        public bool Cancel = false;

        /// <summary>
        /// Messages built by CreateInfo keep -1 here, because that method never sets a range.
        /// </summary>
        public float Min = -1;
        public float Max = -1;
        public float Value = -1;

        public bool Start = false;
        public bool End = false;
        public string TextDialog = string.Empty;
    }

    public class ProgressNotification
    {
        public delegate void ProgressEventHandler(ProgressNotificationInfo e);
        /// <summary>
        /// These are static, so handlers attached once receive messages from every caller and every
        /// instance.
        /// </summary>
        public static event ProgressNotification.ProgressEventHandler NewProgressEvent = null;
        public static event ProgressNotification.ProgressEventHandler NewExceptionEvent = null;
        public static event ProgressNotification.ProgressEventHandler NewFatalExceptionEvent = null;

        public static void ProgressSimple(object sender, int code, string text, params string[] parameters)
        {
            // With no progress subscriber, nothing is logged or raised.
            if (NewProgressEvent != null)
            {
                // Text containing this phrase is still raised to subscribers but is not written to
                // the log.
                if (!text.Contains("Applicaton thread exception"))
                    Logger.Get(VXComponent.Unknown, sender).Info(text);

                ProgressNotificationInfo e = CreateInfo(text, parameters);
                NewProgressEvent(e);
            }
        }

        public static void ProgressSimple(object sender, Logging.enmMsgTypes code, string text, params string[] parameters)
        {
            ProgressSimple(sender, (int)code, text, parameters);
        }

        public static void ProgressException(object sender, TORLATIXGeneralException ex)
        {
            Logger.Get(VXComponent.Unknown, sender).Exception(ex, "");
            // Severity 1 goes only to the fatal event and skips the ordinary exception event.
            if (ex.Severity == 1)
            {
                ProgressFatalException(ex);
                return;
            }
            // NewExceptionEvent is raised only when NewProgressEvent also has a subscriber.
            if (NewProgressEvent != null)
            {
                ProgressNotificationInfo e;
                // For example, Text "Load failed" with AssemblyName "Core" gives "Load failed
                // (Core)", plus the inner exception text when there is one.
                if (ex.InnerException != null)
                    e = CreateInfo(ex.Text + " (" + ex.AssemblyName + ": " + ex.InnerException.ToString() + ")");
                else
                    e = CreateInfo(ex.Text + " (" + ex.AssemblyName + ")");

                if (!string.IsNullOrEmpty(ex.DialogMessage))
                    e.TextDialog = ex.DialogMessage;

                if (NewExceptionEvent != null)
                    NewExceptionEvent(e);
            }
        }

        private static void ProgressFatalException(TORLATIXGeneralException ex)
        {
            if (NewFatalExceptionEvent != null)
            {
                ProgressNotificationInfo e = CreateInfo(ex.Text + " (" + ex.AssemblyName + ")");
                if (NewFatalExceptionEvent != null)
                    NewFatalExceptionEvent(e);
            }
        }

        /// <summary>
        /// Fills in the placeholders and falls back to the raw text if formatting fails. For
        /// example, "Step {0}" with "2" gives "Step 2", while "Step {1}" with one parameter throws,
        /// so TextTranslated stays "Step {1}".
        /// </summary>
        private static ProgressNotificationInfo CreateInfo(string text, params string[] parameters)
        {
            ProgressNotificationInfo e = new ProgressNotificationInfo();

            e.TextCoded = text;
            try
            {
                e.TextTranslated = string.Format(text, parameters);
            }
            catch
            {
                e.TextTranslated = e.TextCoded;
            }

            return e;
        }

        /// <summary>
        /// Only NewProgressEvent is checked here, not the two exception events.
        /// </summary>
        public static bool ReceiverAttached
        {
            get { return NewProgressEvent != null; }
        }


        public enum ProgressNotificationProgress { Start, Progress, End }

        /// <summary>
        /// The default range is 0 to 100. Every event raised by this instance reports it.
        /// </summary>
        private float _min=0;
        private float _max=100;

        public ProgressNotification(float min=0, float max=100)
        {
            _min = min;
            _max = max;
        }


        public bool ProgressStart(float value, string text="")
        {
            return DoProgress(text, value, ProgressNotificationProgress.Start);
        }
        public bool ProgressStart(int code, string text, float value, params string[] parameters)
        {
            return DoProgress(text, value, ProgressNotificationProgress.Start, parameters);
        }
        public bool Progress(float value)
        {
            return DoProgress("", value, ProgressNotificationProgress.Progress);
        }
        public bool Progress(string text, float value, params string[] parameters)
        {
            return DoProgress(text, value, ProgressNotificationProgress.Progress, parameters);
        }
        public bool ProgressEnd()
        {
            // Reports _max as the value, so consumers see the operation as complete.
            return DoProgress("", _max, ProgressNotificationProgress.End);
        }
        public bool ProgressEnd(string text, float value, params string[] parameters)
        {
            return DoProgress(text, value, ProgressNotificationProgress.End, parameters);
        }


        //returns  False if canceling is requested by the event consumer
        private bool DoProgress(string text, float value, ProgressNotificationProgress progress, params string[] parameters)
        {
            // Stays true when there is no subscriber, or when formatting or a handler throws,
            // because the catch swallows the error. It becomes false only when a handler sets
            // Cancel.
            bool result = true;

            if (NewProgressEvent != null)
            {
                try
                {
                    var e = new ProgressNotificationInfo();
                    e.TextCoded = text;
                    // A format error here skips raising the event entirely. Unlike CreateInfo,
                    // there is no fallback to the raw text.
                    e.TextTranslated = string.Format(text, parameters);
                    e.Min = _min;
                    e.Max = _max;
                    e.Value = value;

                    // Plain progress calls leave both flags false.
                    e.Start = progress.Equals(ProgressNotificationProgress.Start);
                    e.End = progress.Equals(ProgressNotificationProgress.End);

                    NewProgressEvent(e);
                    result = !e.Cancel;
                }
                catch
                {
                }
            }
            return result;
        }
    }
}
