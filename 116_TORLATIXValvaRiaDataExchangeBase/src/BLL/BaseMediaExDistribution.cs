/*
 * Serves as the abstract base for media distribution runs. It holds the run flags (simulation,
 * full copy, duplicate logging), the four databases, the workstation, the owner, and the protocol
 * and viewer settings, which callers set before the run starts. Progress goes to the host through
 * the optional ShowProgress callback, while text goes to an error log and a process log. When the
 * process log is redirected, process writes fall through to the error log instead of a file of
 * their own. Logger failures are swallowed throughout, so a broken log file never stops the run.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.MediaDistribution.Entities;
using System;
using System.ComponentModel;
using System.Drawing;

namespace TORLATIX.ValvaRia.DataExchange.Base.BLL
{
    public abstract class BaseMediaExDistribution : IDisposable
    {
        /// <summary>
        /// Set by WriteErrorText whenever an exception is passed to it, so derived code can tell
        /// afterwards whether the run met an error.
        /// </summary>
        protected bool m_errorHappens = false;
        protected DateTime m_startTime = DateTime.MinValue;
        protected DateTime m_endTime = DateTime.MinValue;
        
        protected bool m_simulationMode = false;
        protected int m_simulationQuota = 10;
        public bool SimulationMode { get { return m_simulationMode; } set { m_simulationMode = value; } }
        public int SimulationQuota { get { return m_simulationQuota; } set { m_simulationQuota = value; } }

        protected bool m_fullCopyMode = false;
        public bool FullCopyMode { get { return m_fullCopyMode; } set { m_fullCopyMode = value; } }

        protected bool m_logDuplicates = false;
        public bool LogDuplicates { get { return m_logDuplicates; } set { m_logDuplicates = value; } }

        #region Cleanup
        
        /// <summary>
        /// The redirect flag must be cleared first because CloseProcessLogger does nothing while it
        /// is set. Without this, a process logger opened before a later redirecting
        /// OpenProcessLogger call would stay open.
        /// </summary>
        public virtual void Dispose()
        {
            m_redirectProcessLog = false;
            CloseProcessLogger();
            CloseErrorLogger();
        }

        #endregion

        #region Information

        /// <summary>
        /// If a process log is open and not redirected, the text goes to it and also to the error
        /// log. Otherwise it goes only to the error log. The guard keeps a redirected write from
        /// reaching the error log twice, since WriteProcessText would fall back to WriteErrorLine.
        /// </summary>
        protected virtual void WriteLog(string text)
        {
            if (!m_redirectProcessLog && m_processLogger != null)
                this.WriteProcessText(text, true);
            this.WriteErrorText(text);
        }

        /// <summary>
        /// Does nothing when no callback is set. The option is an int taken from ShowInfoFlags and
        /// defaults to None, which lets the receiver tell plain messages from counters.
        /// </summary>
        protected virtual void ProgressMessage(string text, Color foreColor, FontStyle style, int option = (int)ShowInfoFlags.None)
        {
            if (m_showProgress != null)
                m_showProgress(this, text, foreColor, style, option);
        }

        /// <summary>
        /// Sends a media count as text in green italics, tagged MediaCount so the receiver can tell
        /// it apart from an ordinary message.
        /// </summary>
        protected virtual void ProgressNumber(string number)
        {
            if (m_showProgress != null)
                m_showProgress(this, number, Color.Green, FontStyle.Italic, (int)ShowInfoFlags.MediaCount);
        }

        /// <summary>
        /// Same as ProgressNumber but for a size. The long is passed on as its decimal string and
        /// tagged MediaSize.
        /// </summary>
        protected virtual void ProgressSize(long size)
        {
            if (m_showProgress != null)
                m_showProgress(this, size.ToString(), Color.Green, FontStyle.Italic, (int)ShowInfoFlags.MediaSize);
        }

        private string m_errorLoggerFile = null;
        public string ErrorLogFile { get { return m_errorLoggerFile; } }
        protected ErrorLogger m_errorLogger = null;

        /// <summary>
        /// Closes any current error logger, then creates, opens and writes header information to a
        /// new one. It returns null if any step throws. ErrorLogFile is only updated after every
        /// step has succeeded.
        /// </summary>
        protected ErrorLogger OpenErrorLogger(string filePath)
        {
            CloseErrorLogger();
            try
            {
                m_errorLogger = new ErrorLogger();
                m_errorLogger.OpenWriter(filePath);
                m_errorLogger.WriteContentInfo();
                m_errorLogger.WriteProgramInfo(null);
                m_errorLoggerFile = filePath;
                return m_errorLogger;
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Writes a header line followed by a newline. Every exception is swallowed, including the
        /// one raised when no logger is open, so calling this before OpenErrorLogger has no effect.
        /// </summary>
        protected void WriteErrorLine(string header = null)
        {
            try
            {
                m_errorLogger.WriteLine(header);
                m_errorLogger.WriteNewLine();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes the text, then the exception details, each followed by a newline, and flushes so
        /// that the file is current after every call. With both arguments null it only flushes.
        /// </summary>
        protected void WriteErrorText(string text, Exception err = null)
        {
            try
            {
                // Any passed exception marks the run as having had an error.
                if (err != null)
                    m_errorHappens = true;
                if (text != null)
                {
                    m_errorLogger.WriteText(text);
                    m_errorLogger.WriteNewLine();
                }
                if (err != null)
                {
                    m_errorLogger.WriteError(err);
                    m_errorLogger.WriteNewLine();
                }
                m_errorLogger.Flush();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Disposes and clears the logger, so a second call does nothing. ErrorLogFile keeps its
        /// path after closing.
        /// </summary>
        protected void CloseErrorLogger()
        {
            if (m_errorLogger != null)
                m_errorLogger.Dispose();
            m_errorLogger = null;
        }

        private string m_processLoggerFile = null;
        public string ProcessLogFile { get { return m_processLoggerFile; } }
        /// <summary>
        /// When true, no process log file is opened, and process writes are sent to the error log
        /// through WriteErrorLine.
        /// </summary>
        private bool m_redirectProcessLog = false;
        protected ProcessLogger m_processLogger = null;

        /// <summary>
        /// The redirect choice is stored before anything else. When redirecting, nothing is opened,
        /// any earlier process logger is left as it is, and null is returned. Otherwise the old
        /// logger is closed and a new one is opened. If opening fails, the partly opened logger is
        /// closed and null is returned.
        /// </summary>
        protected ProcessLogger OpenProcessLogger(string filePath, bool redirectProcessLog = false)
        {
            m_redirectProcessLog = redirectProcessLog;
            if (!m_redirectProcessLog)
            {
                CloseProcessLogger();
                try
                {
                    m_processLogger = new ProcessLogger();
                    m_processLogger.OpenWriter(filePath);
                    m_processLogger.WriteContentInfo();
                    m_processLogger.WriteProgramInfo(null);
                    m_processLoggerFile = filePath;
                    return m_processLogger;
                }
                catch
                {
                    CloseProcessLogger();
                }
            }
            return null;
        }

        /// <summary>
        /// Without an open, non-redirected process logger (never opened, failed to open, or
        /// redirected), the header goes to the error log instead.
        /// </summary>
        protected void WriteProcessLine(string header = null)
        {
            if (!m_redirectProcessLog && m_processLogger != null)
            {
                try
                {
                    m_processLogger.WriteLine(header);
                    m_processLogger.WriteNewLine();
                }
                catch
                {
                }
            }
            else
            {
                WriteErrorLine(header);
            }
        }

        /// <summary>
        /// Writes the text and a newline and flushes unless told not to. In the fallback case the
        /// text goes through WriteErrorLine, and the flush argument is not used.
        /// </summary>
        protected void WriteProcessText(string text = null, bool flush = true)
        {
            if (!m_redirectProcessLog && m_processLogger != null)
            {
                try
                {
                    m_processLogger.WriteText(text);
                    m_processLogger.WriteNewLine();
                    if (flush)
                        m_processLogger.Flush();
                }
                catch
                {
                }
            }
            else
            {
                WriteErrorLine(text);
            }
        }

        /// <summary>
        /// Has no effect while redirection is on, so a logger opened earlier is only released after
        /// m_redirectProcessLog is cleared, as Dispose does. Errors from Dispose are ignored, and
        /// the field is cleared either way.
        /// </summary>
        protected void CloseProcessLogger()
        {
            if (!m_redirectProcessLog)
            {
                try
                {
                    if (m_processLogger != null)
                        m_processLogger.Dispose();
                }
                catch { }
                m_processLogger = null;
            }
        }

        #endregion

        #region Data

        /// <summary>
        /// The databases and the workstation are only stored here through these properties. Nothing
        /// in this class opens or checks them, so each may still be null when a derived class uses
        /// it.
        /// </summary>
        protected SystemDatabase m_systemDatabase = null;
        public SystemDatabase SystemDatabase { get { return m_systemDatabase; } set { m_systemDatabase = value; } }

        protected UserDatabase m_userDatabase = null;
        public UserDatabase UserDatabase { get { return m_userDatabase; } set { m_userDatabase = value; } }

        protected MetaDatabase m_metaDatabase = null;
        public MetaDatabase MetaDatabase { get { return m_metaDatabase; } set { m_metaDatabase = value; } }

        protected CatalogDatabase m_catalogDatabase = null;
        public CatalogDatabase CatalogDatabase { get { return m_catalogDatabase; } set { m_catalogDatabase = value; } }

        protected Guid? m_workstationID = null;
        public Guid? WorkstationID { get { return m_workstationID; } set { m_workstationID = value; } }

        #endregion

        #region Owner

        protected string m_projectOwner = null;
        public string ProjectOwner { get { return m_projectOwner; } set { m_projectOwner = value; } }

        #endregion

        #region Parameters

        /// <summary>
        /// Hidden from property browsers. While it is null, ProgressMessage, ProgressNumber and
        /// ProgressSize do nothing.
        /// </summary>
        protected Core_ShowProgress m_showProgress = null;

        [Browsable(false)]
        public Core_ShowProgress ShowProgress { get { return m_showProgress; } set { m_showProgress = value; } }

        protected string m_protocolRoot = null;
        public string ProtocolRoot { get { return m_protocolRoot; } set { m_protocolRoot = value; } }

        protected string m_viewerFilePath = null;
        public string ViewerFilePath { get { return m_viewerFilePath; } set { m_viewerFilePath = value; } }

        #endregion
    }
}
