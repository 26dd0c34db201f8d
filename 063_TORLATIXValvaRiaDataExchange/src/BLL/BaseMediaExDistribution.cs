using System;
using System.Drawing;

using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.MediaDistribution.Entities;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Standards;

namespace TORLATIX.ValvaRia.DataExchange.BLL
{
    /// <summary>
    /// Basisklasse für alle Datenbankaustauschroutinen mit Common Data Logs und Protokollierung.
    /// </summary>
    public abstract class BaseMediaExDistribution : IDisposable
    {
        /// <summary>
        /// Zeigt an, ob in einem der Ausführungsschritte ein Fehler aufgetreten ist.
        /// </summary>
        protected bool m_errorHappens;
        /// <summary>
        /// Der Startzeitpunkt der Ausführung.
        /// </summary>
        protected DateTime m_startTime;
        /// <summary>
        /// Der Endzeitpunkt der Ausführung.
        /// </summary>
        protected DateTime m_endTime;

        /// <summary>
        /// Bestimmt, ob die Ausführung nur simuliert wird.
        /// </summary>
        protected bool m_simulationMode;
        /// <summary>
        /// Gibt die Obergrenze der Datensätze im Simulationsmodus an.
        /// </summary>
        protected int m_simulationQuota = 10;
        /// <summary>
        /// Zeigt an, ob das Übertragungsprovtokoll voll kopiert wird oder als kompakte Code-Tabelle.
        /// </summary>
        protected bool m_fullCopyMode;
        /// <summary>
        /// Zeigt an, ob doppeltvorkommende Datensätze protokolliert werden.
        /// </summary>
        protected bool m_logDuplicates;

        /// <summary>
        /// Der Fehlerprotokollierer.
        /// </summary>
        protected ErrorLogger m_errorLogger;
        /// <summary>
        /// Dateipfad des Fehlerprotokolliergerätes.
        /// </summary>
        private string m_errorLoggerFile;

        /// <summary>
        /// Der Verlaufsprotokollierer.
        /// </summary>
        protected ProcessLogger m_processLogger;
        /// <summary>
        /// Dateipfad des Verlaufsprotokolliergerätes.
        /// </summary>
        private string m_processLoggerFile;
        /// <summary>
        /// Zeigt an, dass das Verlaufsprotokoll über das Fehlerprotokoll umgeleitet wird.
        /// </summary>
        private bool m_redirectProcessLog;

        /// <summary>
        /// Die Systemdatenbank.
        /// </summary>
        protected SystemDatabase m_systemDatabase;
        /// <summary>
        /// Die Benutzerdatenbank.
        /// </summary>
        protected UserDatabase m_userDatabase;
        /// <summary>
        /// Die Metadatenbank.
        /// </summary>
        protected MetaDatabase m_metaDatabase;
        /// <summary>
        /// Die Projektdatenbank.
        /// </summary>
        protected CatalogDatabase m_catalogDatabase;
        /// <summary>
        /// Die ID der Datenstation.
        /// </summary>
        protected Guid? m_workstationID;
        /// <summary>
        /// Der Besitzer des Projektes.
        /// </summary>
        protected string m_projectOwner;

        /// <summary>
        /// Der Delegate zur Fortschrittsanzeige.
        /// </summary>
        protected Core_ShowProgress m_showProgress;

        /// <summary>
        /// Der Dateiordner zum Speichern der Verlaufsprotokolle.
        /// </summary>
        protected string m_protocolRoot;

        /// <summary>
        /// Der Dateipfad für den Viewer bzw. GIS-Viewer für Beobachtungen und Punkte.
        /// </summary>
        protected string m_viewerFilePath;

        /// <summary>
        /// Gibt an, ob die Ausführung nur simuliert wird.
        /// </summary>
        public bool SimulationMode
        {
            get { return m_simulationMode; }
            set { m_simulationMode = value; }
        }
        /// <summary>
        /// Gibt die Obergrenze der Datensätze im Simulationsmodus an.
        /// </summary>
        public int SimulationQuota
        {
            // The value is taken as is, with no range check. The default limit is 10 records when
            // SimulationMode is on.
            get { return m_simulationQuota; }
            set { m_simulationQuota = value; }
        }
        /// <summary>
        /// Zeigt an, ob das Übertragungsprovtokoll voll kopiert wird oder als kompakte Code-Tabelle.
        /// </summary>
        public bool FullCopyMode
        {
            get { return m_fullCopyMode; }
            set { m_fullCopyMode = value; }
        }
        /// <summary>
        /// Zeigt an, ob doppeltvorkommende Datensätze protokolliert werden.
        /// </summary>
        public bool LogDuplicates
        {
            get { return m_logDuplicates; }
            set { m_logDuplicates = value; }
        }

        /// <summary>
        /// Schließt alle Protokollierungseinrichtungen.
        /// </summary>
        public virtual void Dispose()
        {
            // The process logger is closed before the error logger, also one left open by a later
            // redirect.
            m_redirectProcessLog = false;
            CloseProcessLogger();
            CloseErrorLogger();
        }

        /// <summary>
        /// Schreibt einen Text in das Verlaufs- und Fehlerprotokoll.
        /// </summary>
        /// <param name="text">Der zu schreibende Text.</param>
        protected virtual void WriteLog(string text)
        {
            // The text goes to the process log, if one is open and not redirected, and then to the
            // error log, without an exception, so the error flag is not set.
            if (!m_redirectProcessLog && m_processLogger != null) WriteProcessText(text);
            WriteErrorText(text);
        }

        /// <summary>
        /// Zeigt einen Nachrichtentext im Anzeigebereich. 
        /// </summary>
        /// <param name="text">Der anzuzeigende Text oder null, um die letzte Textzeile zu löschen.</param>
        /// <param name="foreColor">Die Textfarbe der Standardmeldung.</param>
        /// <param name="style">Der Zeichenstil der Standardmeldung.</param>
        /// <param name="option">Ein optionaler numerischer Wert.</param>
        protected virtual void ProgressMessage(string text, Color foreColor, FontStyle style, int option = 0)
        {
            // Without a delegate, progress messages are dropped. Option 0 is the standard message;
            // ProgressNumber and ProgressSize pass 1 and 2 for the counter area.
            if(m_showProgress != null) m_showProgress(this, text, foreColor, style, option);
        }
        /// <summary>
        /// Zeigt einen Nachrichtentext im Zähler-Anzeigebereich. 
        /// </summary>
        /// <param name="number">Die anzuzeigende Zahl.</param>
        protected virtual void ProgressNumber(string number)
        {
            // The number is passed through as given, in green italics, with option 1.
            if(m_showProgress != null) m_showProgress(this, number, Color.Green, FontStyle.Italic, 1);
        }
        /// <summary>
        /// Zeigt einen Nachrichtentext im Zähler-Anzeigebereich. 
        /// </summary>
        /// <param name="size">Die anzuzeigende Zahl.</param>
        protected virtual void ProgressSize(long size)
        {
            // The size is sent as a plain integer string with no digit grouping, for example
            // 1048576, using option 2.
            if(m_showProgress != null) m_showProgress(this, size.ToString(), Color.Green, FontStyle.Italic, 2);
        }

        /// <summary>
        /// Liefert den Dateipfad des Fehlerprotokolls.
        /// </summary>
        public string ErrorLogFile { get { return m_errorLoggerFile; } }
        /// <summary>
        /// Öffnet einen Fehlerprotokollierer.
        /// </summary>
        /// <param name="filePath">Der Pfad der Common Data Log-Datei (csv)</param>
        protected ErrorLogger OpenErrorLogger(string filePath)
        {
            // Any earlier error logger is closed first, so reopening switches to the new file
            // instead of keeping two writers open.
            CloseErrorLogger();
            try
            {
                m_errorLogger = new ErrorLogger();
                m_errorLogger.OpenWriter(filePath, true);
                m_errorLogger.WriteContentInfo();
                m_errorLogger.WriteProgramInfo();
                // The path is recorded only after the writer opened and both header blocks were
                // written. If any step throws, the method returns null and ErrorLogFile keeps its
                // previous value.
                m_errorLoggerFile = filePath;
                return m_errorLogger;
            }
            catch { return null; }
        }
        /// <summary>
        /// Legt eine neue Zeile im Fehlerprotokoll an, falls der Fehlerprotokollierer geöffnet ist.
        /// </summary>
        /// <param name="header">Die Kopfzeile oder null.</param>
        protected void WriteErrorLine(string header = null)
        {
            // With no error logger open, the call throws inside the try and is swallowed, so
            // writing a line silently does nothing.
            try
            {
                m_errorLogger.WriteLine(header);
                m_errorLogger.WriteNewLine();
            }
            catch { }
        }
        /// <summary>
        /// Schreibt den übergebenen Text (falls nicht null) und/oder die Fehlermeldung (falls nicht null) ins Fehlerprotokoll.
        /// </summary>
        /// <param name="text">Der zu schreibende Text.</param>
        /// <param name="err">Die zu schreibende Fehlermeldung.</param>
        protected void WriteErrorText(string text, System.Exception err = null)
        {
            try
            {
                // Any passed exception sets the error flag, even if it cannot be written.
                if (err != null) m_errorHappens = true;
                // Null text is skipped, so this method can log just an exception.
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
                // The error log is flushed on every call, so entries already written are in the
                // file even if the run stops before the logger is closed.
                m_errorLogger.Flush();
            }
            catch { }
        }
        /// <summary>
        /// Sichert und schließt den Fehlerprotokollierer.
        /// </summary>
        protected void CloseErrorLogger()
        {
            // Resetting to null lets Dispose and OpenErrorLogger call this repeatedly. Later
            // writes then become silent no-ops.
            if (m_errorLogger != null) m_errorLogger.Dispose();
            m_errorLogger = null;
        }

        /// <summary>
        /// Liefert den Dateipfad des Verlaufsprotokolls.
        /// </summary>
        public string ProcessLogFile { get { return m_processLoggerFile; } }
        /// <summary>
        /// Öffnet einen Verlaufsprotokollierer.
        /// </summary>
        /// <param name="filePath">Der Pfad der Common Data Log-Datei (csv)</param>
        /// <param name="redirectProcessLog">Gibt an, ob das Verlaufsprotokoll über das Fehlerprotokoll umgeleitet wird.</param>
        protected ProcessLogger OpenProcessLogger(string filePath, bool redirectProcessLog = false)
        {
            // The redirect flag is stored before anything else because every process-log write and
            // close checks it.
            m_redirectProcessLog = redirectProcessLog;
            if (!m_redirectProcessLog)
            {
                // When redirecting, no file is opened and an already open process logger is left
                // untouched.
                CloseProcessLogger();
                try
                {
                    m_processLogger = new ProcessLogger();
                    m_processLogger.OpenWriter(filePath, true);
                    m_processLogger.WriteContentInfo();
                    m_processLogger.WriteProgramInfo();
                    m_processLoggerFile = filePath;
                    // Null comes back both on failure and in redirect mode, so the return value
                    // alone does not tell the two apart.
                    return m_processLogger;
                }
                catch { CloseProcessLogger(); return null; }
            }
            return null;
        }
        /// <summary>
        /// Legt eine neue Zeile im Verlaufsprotokoll an, falls der Verlaufsprotokollierer geöffnet ist.
        /// </summary>
        /// <param name="header">Die Kopfzeile oder null.</param>
        protected void WriteProcessLine(string header = null)
        {
            // Process lines go to the error log both in redirect mode and when no process logger
            // is open, for example after OpenProcessLogger failed.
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
        /// Schreibt den übergebenen Text ins Verlaufsprotokoll.
        /// </summary>
        /// <param name="text">Der zu schreibende Text.</param>
        /// <param name="flush">Zeigt an, dass der Puffer gleich geleert werden soll.</param>
        protected void WriteProcessText(string text = null, bool flush = true)
        {
            // The same fallback to the error log applies here. Callers writing many lines can pass
            // flush false and flush later to avoid a disk write per line.
            if (!m_redirectProcessLog && m_processLogger != null)
            {
                try
                {
                    m_processLogger.WriteText(text);
                    m_processLogger.WriteNewLine();
                    if (flush) m_processLogger.Flush();
                }
                catch { }
            }
            else WriteErrorLine(text);
        }
        /// <summary>
        /// Sichert und schließt den Verlaufsprotokollierer.
        /// </summary>
        protected void CloseProcessLogger()
        {
            // In redirect mode this does nothing.
            if (!m_redirectProcessLog)
            {
                try
                {
                    if (m_processLogger != null) m_processLogger.Dispose();
                }
                catch { }
                // The field is cleared even if Dispose throws, so later writes fall back to the
                // error log instead of reaching a half-closed writer.
                m_processLogger = null;
            }
        }

        /// <summary>
        /// Liefert oder ändert die Systemdatenbank.
        /// </summary>
        public SystemDatabase SystemDatabase
        {
            get { return m_systemDatabase; }
            set { m_systemDatabase = value; }
        }
        /// <summary>
        /// Liefert oder ändert die Benutzerdatenbank.
        /// </summary>
        public UserDatabase UserDatabase
        {
            get { return m_userDatabase; }
            set { m_userDatabase = value; }
        }
        /// <summary>
        /// Liefert oder ändert die Metadatenbank.
        /// </summary>
        public MetaDatabase MetaDatabase
        {
            get { return m_metaDatabase; }
            set { m_metaDatabase = value; }
        }
        /// <summary>
        /// Liefert oder ändert die Projektdatenbank.
        /// </summary>
        public CatalogDatabase CatalogDatabase
        {
            get { return m_catalogDatabase; }
            set { m_catalogDatabase = value; }
        }

        /// <summary>
        /// Liefert oder ändert die Datenstation-ID.
        /// </summary>
        public Guid? WorkstationID
        {
            get { return m_workstationID; }
            set { m_workstationID = value; }
        }

        /// <summary>
        /// Gibt den Besitzer des aktuellen Projektes an.
        /// </summary>
        public string ProjectOwner
        {
            get { return m_projectOwner; }
            set { m_projectOwner = value; }
        }

        /// <summary>
        /// Liefert oder ändert den Delegaten zur Fortschrittsanzeige.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Core_ShowProgress ShowProgress
        {
            // Browsable(false) hides the delegate in the designer property grid. It has to be
            // assigned in code.
            get { return m_showProgress; }
            set { m_showProgress = value; }
        }

        /// <summary>
        /// Liefert oder ändert den Dateiordner zum Speichern der Verlaufsprotokolle.
        /// </summary>
        public string ProtocolRoot
        {
            get { return m_protocolRoot; }
            set { m_protocolRoot = value; }
        }

        /// <summary>
        /// Liefert oder ändert den Dateipfad für den Viewer bzw. GIS-Viewer für Beobachtungen und Punkte.
        /// </summary>
        public string ViewerFilePath
        {
            get { return m_viewerFilePath; }
            set { m_viewerFilePath = value; }
        }

    }
}
