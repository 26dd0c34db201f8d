/*
 * Holds the state that one data-exchange run shares among its handlers. The standard, media and
 * ValvaRia models, the config and the database context sit in untyped slots and are read back with
 * an `as` cast, so a wrong type reads as null. Each log call writes one timestamped line to Logger
 * and to ProcessLogger. Warnings and errors also set flags, and validation errors are kept in a
 * list as well. Handlers check cancellation through ThrowIfCancelllationRequested before each step
 * and advance the ProgressInfo that the constructor creates.
 */
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.DataExchange.Base.Helpers;
using System;
using System.Collections.Generic;
using System.Threading;

namespace TORLATIX.ValvaRia.DataExchange.Base.Infrastructure
{
    public class DataExchangeContext
    {
        private object m_standardModel;
        private object m_mediaModel;
        private object m_valvariaModel;
        private object m_config;
        private object m_databaseContext;
        private bool m_areWarnings;
        private bool m_areErrors;
        private List<string> m_errorList = new List<string>();
        private const string LOGG_MESSAGE_TITLE_ERROR = "ERROR";
        private const string LOGG_MESSAGE_TITLE_WARNING = "WARNINGS";
        private const string LOGG_MESSAGE_TITLE_INFO = "INFO";

        /// <summary>
        /// Nullable: when no token was passed, the cancellation check does nothing and the run
        /// cannot be stopped this way.
        /// </summary>
        private CancellationToken? CancellationToken;

        private LoggerWrapper _logger = new LoggerWrapper();

        /// <summary>
        /// ProgressInfo is created here, so handlers can call Increment on it without a null check.
        /// Config may also be supplied later through SetConfig.
        /// </summary>
        public DataExchangeContext(string standardName, object config = null, String fileStandard = null, CancellationToken? cancellationToken = null)
        {
            StandardName = standardName;
            m_config = config;
            FileStandard = fileStandard;
            CancellationToken = cancellationToken;
            ProgressInfo = new DataExchangeProgressInfo();
        }

        public event Func<object, bool> RaiseMessageToUI;

        /// <summary>
        /// Returns false when nothing is subscribed. With several subscribers, the multicast invoke
        /// returns only the last one's result.
        /// </summary>
        public bool OnRaiseMessageToUI(object dataSource)
        {
            return RaiseMessageToUI?.Invoke(dataSource) ?? false;
        }

        public string StandardName { get; private set; }

        public string FileStandard { get; private set; }

        public bool AreWarnings
        {
            get { return m_areWarnings; }
        }

        public bool AreErrors
        {
            get { return m_areErrors; }
        }

        /// <summary>
        /// Yields null both when no model was set and when the stored object is not a T. A model
        /// set as one type and read as an unrelated class therefore comes back null, not as an
        /// exception.
        /// </summary>
        public T GetStandardModel<T>() where T : class
        {
            return m_standardModel as T;
        }

        public void SetStandardModel<T>(T model)
        {
            m_standardModel = model;
        }

        public void ClearStandardModel()
        {
            m_standardModel = null;
        }

        public T GetMediaModel<T>() where T : class
        {
            return m_mediaModel as T;
        }

        public void SetMediaModel<T>(T model)
        {
            m_mediaModel = model;
        }

        public T GetValvariaModel<T>() where T : class
        {
            return m_valvariaModel as T;
        }

        public void SetValvariaModel<T>(T model)
        {
            m_valvariaModel = model;
        }

        public T GetConfig<T>() where T : class
        {
            return m_config as T;
        }

        public void SetConfig<T>(T config)
        {
            m_config = config;
        }


        /// <summary>
        /// Hands out the live list itself, not a copy; only LogValidationError adds to it.
        /// </summary>
        public IEnumerable<string> GetErrorList()
        {
            return m_errorList;
        }

        public Guid ImportedProjectId { get; set; }

        public DataExchangeProgressInfo ProgressInfo { get; private set; }

        /// <summary>
        /// Never null, because the getter returns the wrapper created with the field. The null
        /// checks in the Log methods are therefore always true for it, and the core log always
        /// receives every line.
        /// </summary>
        public IExchangeLogger Logger
        {
            get
            {
                return _logger;

            }
            // Assigning does not replace the wrapper; it only swaps the logger the wrapper
            // forwards to. Assigning null stops forwarding but keeps core logging.
            set
            {
                _logger.WrappedLogger = value;
            }
        }

        public IExchangeLogger ProcessLogger { get; set; }

        /// <summary>
        /// Kept untyped; GetExternalAppFunc yields null when the stored delegate cannot convert to
        /// the Func type requested.
        /// </summary>
        private Delegate m_externalAppFunc;

        /// <summary>
        /// The host's runner of an external program for the chain (VX hands the merger's start to a
        /// merging import).
        /// </summary>
        public void SetExternalAppFunc<T1, T2, TResult>(Func<T1, T2, TResult> externalAppFunc)
        {
            m_externalAppFunc = externalAppFunc;
        }

        /// <summary>
        /// The runner the host set, or null when none of that signature was set.
        /// </summary>
        public Func<T1, T2, TResult> GetExternalAppFunc<T1, T2, TResult>()
        {
            return m_externalAppFunc as Func<T1, T2, TResult>;
        }

        /// <summary>
        /// Called with the merge target's connection before a merging import writes into it.
        /// </summary>
        public Action<TORLATIX.Data.ConnectionInfo> UpdateProjectCallback { get; set; }

        /// <summary>
        /// A message of an external program by its kind ("ERROR", "WARNING", anything else is
        /// information) into the logs.
        /// </summary>
        public void LogMessage(string kind, string message)
        {
            // The match is case-insensitive: "error" counts as an error; "WARNING" and "warnings"
            // both count as warnings through the prefix test. A null kind falls through to
            // information, since string.Equals accepts null and the prefix test is guarded.
            if (string.Equals(kind, LOGG_MESSAGE_TITLE_ERROR, StringComparison.OrdinalIgnoreCase))
            {
                LogError(message);
            }
            else if (kind != null && kind.StartsWith("WARNING", StringComparison.OrdinalIgnoreCase))
            {
                LogWarning(message);
            }
            else
            {
                LogInfo(message);
            }
        }

        public void LogInfo(string message)
        {
            if (Logger != null)
            {
                // Each line reads "<timestamp> INFO <message>", with seven fractional second
                // digits and colons escaped as literal separators.
                Logger.WriteTextLine(string.Format("{0} {1} {2}", DateTime.Now.ToString("yyyy-MM-dd HH\\:mm\\:ss\\:fffffff"), LOGG_MESSAGE_TITLE_INFO, message));
                // Flushed after every line, so the log is complete up to the last message even if
                // the run later throws.
                Logger.Flush();
            }

            if (ProcessLogger != null)
            {
                ProcessLogger.WriteTextLine(string.Format("{0} {1} {2}", DateTime.Now.ToString("yyyy-MM-dd HH\\:mm\\:ss\\:fffffff"), LOGG_MESSAGE_TITLE_INFO, message));
                ProcessLogger.Flush();
            }
        }

        public void LogWarning(string message)
        {
            // The flag is set before any logger check, so AreWarnings turns true even when no
            // logger is attached.
            m_areWarnings = true;

            if (Logger != null)
            {
                Logger.WriteTextLine(string.Format("{0} {1} {2}", DateTime.Now.ToString("yyyy-MM-dd HH\\:mm\\:ss\\:fffffff"), LOGG_MESSAGE_TITLE_WARNING, message));
                Logger.Flush();
            }

            if (ProcessLogger != null)
            {
                ProcessLogger.WriteTextLine(string.Format("{0} {1} {2}", DateTime.Now.ToString("yyyy-MM-dd HH\\:mm\\:ss\\:fffffff"), LOGG_MESSAGE_TITLE_WARNING, message));
                ProcessLogger.Flush();
            }
        }

        public void LogError(string message)
        {
            // As with warnings, AreErrors is set whether or not any logger exists.
            m_areErrors = true;

            if (Logger != null)
            {
                Logger.WriteErrorLine(string.Format("{0} {1} {2}", DateTime.Now.ToString("yyyy-MM-dd HH\\:mm\\:ss\\:fffffff"), LOGG_MESSAGE_TITLE_ERROR, message));
                Logger.Flush();
            }

            if (ProcessLogger != null)
            {
                ProcessLogger.WriteErrorLine(string.Format("{0} {1} {2}", DateTime.Now.ToString("yyyy-MM-dd HH\\:mm\\:ss\\:fffffff"), LOGG_MESSAGE_TITLE_ERROR, message));
                ProcessLogger.Flush();
            }
        }

        public void LogValidationError(string message)
        {
            // Goes through LogError, which sets AreErrors and writes the logs. The line kept in
            // the list gets its own timestamp, which can differ slightly from the logged one.
            LogError(message);

            string formatedMessage = string.Format("{0} {1} {2}", DateTime.Now.ToString("yyyy-MM-dd HH\\:mm\\:ss\\:fffffff"), LOGG_MESSAGE_TITLE_ERROR, message);
            
            m_errorList.Add(formatedMessage);
        }

        public T GetDatabaseContext<T>() where T : class
        {
            return m_databaseContext as T;
        }

        public void SetDatabaseContext<T>(T model)
        {
            m_databaseContext = model;
        }

        /// <summary>
        /// DataExchangeHandler.HandleRequest calls this before each handler runs. A cancelled token
        /// throws OperationCanceledException there and stops the rest of the chain.
        /// </summary>
        internal void ThrowIfCancelllationRequested()
        {
            CancellationToken?.ThrowIfCancellationRequested();
        }

        private sealed class LoggerWrapper : IExchangeLogger
        {
            /// <summary>
            /// Write-only from outside; null means only the core log is written.
            /// </summary>
            public IExchangeLogger WrappedLogger { private get; set; }

            private readonly ILogger _logger = TORLATIX.Core.Logs.Logger.Get<LoggerWrapper>(VXComponent.DataExchange);

            public void Flush()
            {
                // Only the wrapped logger is flushed; the core logger is left as is.
                WrappedLogger?.Flush();
            }

            public void WriteErrorLine(string text)
            {
                // The core log is always written first, then the wrapped logger if one is set.
                _logger.Error(text);
                WrappedLogger?.WriteErrorLine(text);
            }

            public void WriteTextLine(string text)
            {
                _logger.Info(text);
                WrappedLogger?.WriteTextLine(text);
            }
        }
    }
}
