/*
 * Serves as the shared base for converters: callers fill in source-side settings (the V8 connector
 * and folder paths) and target-side objects (the V9 file structure and the system, user, meta and
 * catalog databases) through plain properties, and subclasses read the protected fields directly.
 * It also owns two log files, an error log and a process log, each opened through its Open method,
 * which closes the earlier log first (for the process log, only when not redirecting). Process
 * output can be redirected, in which case every process write falls back to the error log and the
 * process logger is neither opened nor closed. Progress text goes to an optional callback, and
 * m_errorHappens records that an error was logged during the run.
 */
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.UI;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Template;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.Converter
{
    /// <summary>
    /// Disposal is what releases the two log files held here, so subclasses that override Dispose
    /// need this version to run for the files to be closed.
    /// </summary>
    public abstract class BaseConverter : IDisposable
    {
        /// <summary>
        /// Set to true by the error writers below and never reset in this class, so once an
        /// exception or failed object state has been logged it stays true for the rest of the
        /// object's life.
        /// </summary>
        protected bool m_errorHappens = false;
        protected DateTime m_startTime;
        protected DateTime m_endTime;
        /// <summary>
        /// The default of 10 is exposed through SimulationQuota; nothing in this class reads it.
        /// </summary>
        protected int m_simulationQuota = 10;
        protected bool m_simulationMode = false;
        protected bool m_createObjectHistory = false;
        protected bool m_fullCopyMode = false;
        protected bool m_logDuplicates = false;

        protected ErrorLogger m_errorLogger;
        /// <summary>
        /// Recorded only after the writer opened and both headers were written, and set to null
        /// when opening fails, so ErrorLogFile reports null after a failed open.
        /// </summary>
        private string        m_errorLoggerFile;
        protected ProcessLogger m_processLogger;
        private string        m_processLoggerFile;
        /// <summary>
        /// While true, process writes go to the error log and CloseProcessLogger leaves
        /// m_processLogger untouched; it is set on every call to OpenProcessLogger and cleared by
        /// Dispose.
        /// </summary>
        private bool m_redirectProcessLog = false;

        protected DataConnector m_v8Connector;
        protected V8ProjectDataSet m_v8Database;
        protected string m_v8ProjectPath;
        protected string m_v8DatabasePath;
        protected string m_v8PicturePath;
        protected string m_v8VideoPath;
        protected string m_v8DocumentPath;
        protected string m_v8SketchPath;
        protected string m_v8DrawingPath;
        protected string m_v8InclinationPath;
        protected string m_v8DiscLabelPath;
        protected string m_v8LogoPath;
        protected string m_v8PdfPath;
        protected string m_v8ScanExplorer;

        protected V9FileStructure m_v9FileStructure;
        protected ValvaRia.Database.SystemDatabase m_systemDatabase;
        protected ValvaRia.Database.UserDatabase m_userDatabase;
        protected ValvaRia.Database.MetaDatabase m_metaDatabase;
        protected CatalogDatabase m_catalogDatabase;
        protected Guid? m_workstationID;
        protected string m_projectOwner;

        protected Core_ShowProgress m_showProgress;

        protected string m_protocolRoot;
        protected BaseReaderWriter m_scriptor;
        public bool SimulationMode
        {
            get { return m_simulationMode; }
            set { m_simulationMode = value; }
        }
        public Int32 SimulationQuota
        {
            get { return m_simulationQuota; }
            set { m_simulationQuota = value; }
        }
        public bool CreateObjectHistory
        {
            get { return m_createObjectHistory; }
            set { m_createObjectHistory = value; }
        }

        /// <summary>
        /// If "m_fullCopyMode" is true then the program does its best to copy all the data,
        /// even if the project was corrupted. If this mode is false then the program is as 
        /// conservative as possible and stop on any error or on every suspicious data. 
        /// </summary>
        public bool FullCopyMode
        {
            get { return m_fullCopyMode; }
            set { m_fullCopyMode = value; }
        }

        public bool LogDuplicates
        {
            get { return m_logDuplicates; }
            set { m_logDuplicates = value; }
        }

        /// <summary>
        /// Process log is closed before the error log because redirected process output goes
        /// through the error logger; a process log left open by a later redirect is closed too.
        /// </summary>
        public virtual void Dispose() { m_redirectProcessLog = false; CloseProcessLogger(); CloseErrorLogger(); }

        /// <summary>
        /// Writes the text to both logs. When the process log is redirected, or not open, the text
        /// reaches the error log once.
        /// </summary>
        protected virtual void WriteLog(string text)
        {
            if (!m_redirectProcessLog && m_processLogger != null) WriteProcessText(text);
            WriteErrorText(text, (Exception)null);
        }

        /// <summary>
        /// Does nothing when no callback is set; option is passed through unchanged, with 0 as the
        /// default that separates ordinary messages from number updates.
        /// </summary>
        protected virtual void ProgressMessage(string text, Color foreColor, FontStyle style, Int32 option = 0)
        {
            if (m_showProgress != null)
            {
                m_showProgress(this, text, foreColor, style, option);
            }
        }

        /// <summary>
        /// Sends the number as green italic text with option 1, which lets the callback tell it
        /// apart from ProgressMessage calls that keep the default option 0.
        /// </summary>
        protected virtual void ProgressNumber(string number)
        {
            if (m_showProgress != null)
            {
                m_showProgress(this, number, Color.Green, FontStyle.Italic, 1);
            }
        }


        public string ErrorLogFile { get { return m_errorLoggerFile; } }

        /// <summary>
        /// Closes any current error log before creating the new one. The writer is opened with true
        /// as its second argument, and content and program headers are written before the path is
        /// recorded; any failure in these steps returns null and leaves ErrorLogFile null.
        /// </summary>
        protected ErrorLogger OpenErrorLogger(string filePath)
        {
            CloseErrorLogger();

            try
            {
                m_errorLogger = new ErrorLogger();
                m_errorLogger.LogStackTrace = true;
                m_errorLogger.OpenWriter(filePath, true);
                m_errorLogger.WriteContentInfo();
                m_errorLogger.WriteProgramInfo();
                m_errorLoggerFile = filePath;

                return m_errorLogger;
            }
            catch { m_errorLoggerFile = null; }

            return null;
        }

        /// <summary>
        /// With no open error log the null access throws and is caught, so the call quietly does
        /// nothing; the same catch hides write failures.
        /// </summary>
        protected void WriteErrorLine(string header = null)
        {
            try
            {
                m_errorLogger.WriteLine(header);
                m_errorLogger.WriteNewLine();
            }
            catch { }
        }

        protected void WriteErrorText(string text, Exception err = null)
        {
            try
            {
                // Only an exception sets m_errorHappens, even if it cannot be written; text alone
                // is logged without marking the run as failed.
                if (err != null) { m_errorHappens = true; }
                if (text != null) { m_errorLogger.WriteText(text); m_errorLogger.WriteNewLine(); }
                if (err != null) { m_errorLogger.WriteError(err); m_errorLogger.WriteNewLine(); }
                // The flush runs even when both text and err are null, so a call with no content
                // only flushes the log.
                m_errorLogger.Flush();
            }
            catch { }
        }

        /// <summary>
        /// Unlike the two-argument overload, this one neither sets m_errorHappens nor flushes just
        /// because err is given; everything after the text depends on WriteObjectState returning
        /// true.
        /// </summary>
        protected void WriteErrorText(string text, BaseObjects obj, ObjectState os, Exception err = null, TORLATIX.ValvaRia.Database.Database database = null)
        {
            try
            {
                if (text != null) { m_errorLogger.WriteText(text); m_errorLogger.WriteNewLine(); }
                if (m_errorLogger.WriteObjectState(obj, os, err))
                {
                    m_errorLogger.Flush();
                    ProgressMessage("!", Color.Red, FontStyle.Bold);
                    // Rollback happens after the flush, so the log entry is on disk even if the
                    // rollback throws; that exception is swallowed by the catch below.
                    m_errorHappens = true;
                    if (database != null) { database.Rollback(); }
                }
            }
            catch { }
        }

        /// <summary>
        /// Can be called repeatedly: a null logger is skipped and the field is always left null.
        /// </summary>
        protected void CloseErrorLogger()
        {
            if (m_errorLogger != null) m_errorLogger.Dispose();
            m_errorLogger = null;
        }

        public string ProcessLogFile { get { return m_processLoggerFile; } }

        /// <summary>
        /// Records the redirect choice before anything else. When redirecting, no file is opened, a
        /// process logger that is still open stays open, and null is returned; otherwise the
        /// current log is closed and a new one opened the same way as the error log. A failed open
        /// disposes the partial logger and also returns null, so null alone does not tell the two
        /// cases apart.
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
                    m_processLogger.OpenWriter(filePath, true);
                    m_processLogger.WriteContentInfo();
                    m_processLogger.WriteProgramInfo();
                    m_processLoggerFile = filePath;

                    return m_processLogger;
                }
                catch { CloseProcessLogger(); }
            }

            return null;
        }

        /// <summary>
        /// Falls back to WriteErrorLine when redirected or when no process log is open, so the
        /// header still reaches a log.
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
                catch { }
            }
            else WriteErrorLine(header);
        }

        /// <summary>
        /// In the fallback the flush argument is ignored because WriteErrorText always flushes; a
        /// null text there writes nothing and only flushes the error log.
        /// </summary>
        protected void WriteProcessText(string text = null, bool flush = true)
        {
            if (!m_redirectProcessLog && m_processLogger != null)
            {
                try
                {
                    m_processLogger.WriteText(text);
                    m_processLogger.WriteNewLine();
                    if (flush) { m_processLogger.Flush(); }
                }
                catch { }
            }
            else WriteErrorText(text);
        }

        /// <summary>
        /// Does nothing while redirect is on; otherwise a failing Dispose is swallowed and the
        /// field is still set to null.
        /// </summary>
        protected void CloseProcessLogger()
        {
            if (!m_redirectProcessLog)
            {
                try
                {
                    if (m_processLogger != null) m_processLogger.Dispose();
                }
                catch { }

                m_processLogger = null;
            }
        }

        public DataConnector V8Connector { get { return m_v8Connector; } set { m_v8Connector = value; } }

        public V8ProjectDataSet V8Database { get { throw new Exception("This property is no longer used!"); } set { throw new Exception("This property is no longer used!"); } }

        public string V8ProjectPath { get { return m_v8ProjectPath; } set { m_v8ProjectPath = value; } }

        public string V8DatabasePath { get { return m_v8DatabasePath; } set { m_v8DatabasePath = value; } }

        public string V8PicturePath { get { return m_v8PicturePath; } set { m_v8PicturePath = value; } }

        public string V8VideoPath { get { return m_v8VideoPath; } set { m_v8VideoPath = value; } }

        public string V8DocumentPath { get { return m_v8DocumentPath; } set { m_v8DocumentPath = value; } }

        public string V8SketchPath { get { return m_v8SketchPath; } set { m_v8SketchPath = value; } }

        public string V8DrawingPath { get { return m_v8DrawingPath; } set { m_v8DrawingPath = value; } }

        public string V8InclinationPath { get { return m_v8InclinationPath; } set { m_v8InclinationPath = value; } }

        public string V8DiscLabelPath { get { return m_v8DiscLabelPath; } set { m_v8DiscLabelPath = value; } }

        public string V8LogoPath { get { return m_v8LogoPath; } set { m_v8LogoPath = value; } }

        public string V8PdfPath { get { return m_v8PdfPath; } set { m_v8PdfPath = value; } }

        public string V8ScanExplorer { get { return m_v8ScanExplorer; } set { m_v8ScanExplorer = value; } }

        /// <summary>
        /// An auto-property with no m_ backing field, unlike the other V8 paths; it starts as null.
        /// </summary>
        public string V8TextPath { get; set; } = null;

        public V9FileStructure V9FileStructure { get { return m_v9FileStructure; } set { m_v9FileStructure = value; } }

        public ValvaRia.Database.SystemDatabase SystemDatabase { get { return m_systemDatabase; } set { m_systemDatabase = value; } }
        public ValvaRia.Database.UserDatabase UserDatabase { get { return m_userDatabase; } set { m_userDatabase = value; } }
        public ValvaRia.Database.MetaDatabase MetaDatabase { get { return m_metaDatabase; } set { m_metaDatabase = value; } }
        public CatalogDatabase CatalogDatabase { get { return m_catalogDatabase; } set { m_catalogDatabase = value; } }

        public Guid? WorkstationID { get { return m_workstationID; } set { m_workstationID = value; } }
        public string ProjectOwner { get { return m_projectOwner; } set { m_projectOwner = value; } }

        /// <summary>
        /// Browsable(false) hides it from property browsers; leaving it null turns ProgressMessage
        /// and ProgressNumber into no-ops.
        /// </summary>
        [Browsable(false)] public Core_ShowProgress ShowProgress
        {
            get { return m_showProgress; }
            set { m_showProgress = value; }
        }

        public string ProtocolRoot
        {
            get { return m_protocolRoot; }
            set { m_protocolRoot = value; }
        }

        // Ein Getter zum laufenden Programm, um den Dispatcher auf der WinForm-Ebene
        // zu übergeben, sobald dieser zur Verfügung steht.
        protected static event Core_OnDispatcher m_onDispatcher;
        /// <summary>
        /// Being static, the handler is shared by every converter instance and subclass; assigning
        /// replaces all handlers the event held, and reading returns the combined delegate or null.
        /// </summary>
        public  static Core_OnDispatcher OnDispatcher
        {
            get { return m_onDispatcher; }
            set { m_onDispatcher = value; }
        }
    }
}
