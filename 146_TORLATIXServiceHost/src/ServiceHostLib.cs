/*
 * Holds the message-type strings shared by the service host, its workers and the maintenance app,
 * plus static helpers that mirror log messages into the Windows event log. CreateEventLog must
 * succeed before the Write methods reach the event log; until then, or after it fails, they write
 * only to the component logger.
 */
using System;
using System.Diagnostics;

using TORLATIX.Core.Logs;

namespace TORLATIX.ServiceHost
{
    public class ServiceHostLib
    {
        private static ILogger _logger = Logger.Get<ServiceHostLib>(VXComponent.ServiceHost);

        /// <summary>
        /// These strings travel as the message type, e.g. the browser publishes MSG_REQ_LOAD_JOB;
        /// sender and receiver match on the exact text, so changing a value breaks communication
        /// with any peer still using the old one.
        /// </summary>
        public const String MSG_POOL_JOBS = "PoolJobs";
        public const String MSG_DONE_JOBS = "DoneJobs";
        public const String MSG_FAILED_JOBS = "FailedJobs";
        public const String MSG_STATUS = "Status";
        public const String MSG_ERROR = "Error";
        public const String MSG_INFO = "Info";

        // from service host worker to microservice
        public const String MSG_SIGNAL_JOB_DONE = "Signal.JobDone";
        public const String MSG_SIGNAL_JOB_FAILED = "Signal.JobFailed";
        public const String MSG_SIGNAL_JOB_ERROR = "Signal.JobError";

        // from maintenance app to service host maintenance
        public const String MSG_REQ_FOLDER_NAMES = "Maintenance.RequestFolderNames";
        public const String MSG_REQ_FOLDER_LIST = "Maintenance.RequestFolderList";
        public const String MSG_REQ_FILE_LIST = "Maintenance.RequestFileList";
        public const String MSG_REQ_TRIGGERS = "Maintenance.RequestTriggers";
        public const String MSG_REQ_SAVE_JOB = "Maintenance.RequestSaveJob";
        public const String MSG_REQ_LOAD_JOB = "Maintenance.RequestLoadJob";
        public const String MSG_REQ_DELETE_JOB = "Maintenance.RequestDeleteJob";
        public const String MSG_REQ_RESET_JOB = "Maintenance.RequestResetJob";
        public const String MSG_REQ_PAUSE_JOB = "Maintenance.RequestPauseJob";
        public const String MSG_REQ_RESUME_JOB = "Maintenance.RequestResumeJob";
        public const String MSG_REQ_STOP_MANAGER = "Maintenance.RequestStopManager";
        public const String MSG_REQ_RUN_MANAGER = "Maintenance.RequestRunManager";
        public const String MSG_REQ_PROTOCOL = "Maintenance.RequestProtocol";
        public const String MSG_REQ_PING = "Maintenance.RequestPing";

        // from service host maintenance to maintenance app
        public const String MSG_RES_FOLDER_NAMES = "Maintenance.ResponseFolderNames";
        public const String MSG_RES_FOLDER_LIST = "Maintenance.ResponseFolderList";
        public const String MSG_RES_FILE_LIST = "Maintenance.ResponseFileList";
        public const String MSG_RES_TRIGGERS = "Maintenance.ResponseTriggers";
        public const String MSG_RES_SAVE_JOB = "Maintenance.ResponseSaveJob";
        public const String MSG_RES_LOAD_JOB = "Maintenance.ResponseLoadJob";
        public const String MSG_RES_DELETE_JOB = "Maintenance.ResponseDeleteJob";
        public const String MSG_RES_RESET_JOB = "Maintenance.ResponseResetJob";
        public const String MSG_RES_PROTOCOL = "Maintenance.ResponseProtocol";
        public const String MSG_RES_PING = "Maintenance.ResponsePing";
#region Eventlog Service
        public const string EVENT_LOG_SOURCE = "ValvaRiaServiceHost";
        public const string EVENT_LOG_LOG = "ValvaRiaServiceHostLog";

        /// <summary>
        /// Null until CreateEventLog succeeds and reset to null when it fails; the Write methods
        /// test exactly this before writing.
        /// </summary>
        private static EventLog m_eventLog = null;
        public static EventLog EventLog
        {
            get { return m_eventLog; }
        }

        /// <summary>
        /// Returns null on success and the exception message on failure, so callers check for a
        /// non-null string instead of catching. SourceExists and CreateEventSource can throw, for
        /// example without sufficient rights, and that ends up in the returned message.
        /// </summary>
        public static String CreateEventLog()
        {
            try
            {
                if (!EventLog.SourceExists(EVENT_LOG_SOURCE))
                {
                    EventLog.CreateEventSource(EVENT_LOG_SOURCE, EVENT_LOG_LOG);
                }

                // The instance is created only after the source is known to be registered;
                // MachineName "." targets the local computer.
                m_eventLog = new EventLog();
                m_eventLog.Log = EVENT_LOG_LOG;
                m_eventLog.Source = EVENT_LOG_SOURCE;
                m_eventLog.MachineName = ".";

                return null;
            }
            catch (System.Exception ex)
            {
                m_eventLog = null;
                return ex.Message;
            }
        }

        /// <summary>
        /// Each Write method logs to the component logger first, so the message is recorded even
        /// when the event log is unavailable; eventId defaults to 0.
        /// </summary>
        public static void WriteInfoEvent(string eventMsg, int eventId = 0)
        {
            _logger.Info(eventMsg);

            if (m_eventLog != null)
            {
                m_eventLog.WriteEntry(eventMsg, EventLogEntryType.Information, eventId);
            }
        }

        public static void WriteWarningEvent(string eventMsg, int eventId = 0)
        {
            _logger.Warning(eventMsg);

            if (m_eventLog != null)
            {
                m_eventLog.WriteEntry(eventMsg, EventLogEntryType.Warning, eventId);
            }
        }

        public static void WriteErrorEvent(string eventMsg, int eventId = 0)
        {
            _logger.Error(eventMsg);

            if (m_eventLog != null)
            {
                m_eventLog.WriteEntry(eventMsg, EventLogEntryType.Error, eventId);
            }
        }

        /// <summary>
        /// Goes to the logger as plain Info but to the event log as a SuccessAudit entry, so audit
        /// messages are told apart from info messages only in the event log.
        /// </summary>
        public static void WriteAuditEvent(string eventMsg, int eventId = 0)
        {
            _logger.Info(eventMsg);

            if (m_eventLog != null)
            {
                m_eventLog.WriteEntry(eventMsg, EventLogEntryType.SuccessAudit, eventId);
            }
        }
#endregion
    }
}
