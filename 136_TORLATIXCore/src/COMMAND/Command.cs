/*
 * Defines the single-row DataTable that carries one command's header fields, all named with the
 * CMD_ prefix, for exchange through CommandReaderWriter. The constructor adds eleven command-only
 * columns to the thirteen that BaseCommand creates. Each typed property reads or writes one column
 * of row 0 through GetColumnValue and SetColumnValue. A new instance has no rows; the first set
 * adds one, so a property read before any write returns null, or 0 for the number. The string
 * constants are values that callers can put into the status, debug, progress and similar columns;
 * this class never writes any of them itself.
 */
using System;

namespace TORLATIX.Core.COMMAND
{
    /// <summary>
    /// Definition des DataTables für die zentralen Funktionalität der Commands
    /// </summary>
    public class Command : BaseCommand
    {
        /// <summary>
        /// Format des Command-Strings
        /// </summary>
        public const string CMD_FORMAT = "de-CH";
        /// <summary>
        /// Programm (Gui), welches das Cmd versendet hat
        /// </summary>
        public const string CMD_SENDER = "GUI";
        /// <summary>
        /// Feedback im DOSBox
        /// </summary>
        public const string CMD_PROGRESS = "DOSBox";
        /// <summary>
        /// Feedback im DOSBox mit D-Zeilen (Wichtige Vorgänge, wie starten des Cmd, defekte RULES)
        /// </summary>
        public const string CMD_PROGRESS_D = "DOSBoxD";
        /// <summary>
        /// Kommando unverzüglich ausführen. Auch ausserhalb von "Command-Sequenzen"
        /// </summary>
        public const string CMD_EXEC_URGENT = "Urgent";
        /// <summary>
        /// Kommando nach laufenden Kommandos ausführen.
        /// </summary>
        public const string CMD_EXEC_DELAYED = "Delayed";
        /// <summary>
        /// Logfile-Eintrag gemäss Loglevel in Debug-Einstellungen
        /// </summary>
        public const string CMD_DEBUG_LOG = "Logfile";
        /// <summary>
        /// DOSBox-Eintrag gemäss Loglevel in Debug-Einstellungen
        /// </summary>
        public const string CMD_DEBUG_BOX = "DOSBox";
        /// <summary>
        /// Keine Debug-Eitnräge erzeugen
        /// </summary>
        public const string CMD_DEBUG_NONE = "None";
        /// <summary>
        /// Command-Methode zum ausführen von RULEs
        /// </summary>
        public const string CMD_METHOD_EXEC = "Execute";
        /// <summary>
        /// Commands im Status OPEN können gelesen oder bearbeitet werden
        /// </summary>
        public const string CMD_STAT_OPEN = "Open";
        /// <summary>
        /// Commands im Status DONE sind abgearbeitet und nurnoch abrufbar
        /// </summary>
        public const string CMD_STAT_DONE = "Done";
        /// <summary>
        /// Commands im Status RUNNING werden zur Zeit ausgeführt
        /// </summary>
        public const string CMD_STAT_RUN = "Running";
        /// <summary>
        /// Commands im Status STOPPED wurden gestoppt
        /// </summary>
        public const string CMD_STAT_STOP = "Stopped";
        /// <summary>
        /// Commands im Status ERROR können nicht, oder nur fehlerhaft ausgeführt werden
        /// </summary>
        public const string CMD_STAT_ERR = "Error";
        /// <summary>
        /// Status unbekannt, Command verwerfen
        /// </summary>
        public const string CMD_STAT_UKN = "Unknown";
        /// <summary>  
        /// Command ist nicht verschlüsselt
        /// </summary> 
        public const string CMD_ENCRYPTED = "False";

        /// <summary>
        /// Prefix der jeder Spalte vorangestellt ist
        /// </summary>
        public const string PREFIX = "CMD_";


        /// <summary>
        /// The table name "Command" also becomes the XML element name of each row when the
        /// enclosing DataSet is written. PREFIX makes every column start with CMD_, which matches
        /// the literal names the properties below use.
        /// </summary>
        public Command() : base("Command", PREFIX)
        {
            // Every added column allows DBNull, so a row created by SetColumnValue starts with all
            // fields empty and only the written ones get values.
            Columns.Add(PREFIX + "Format", typeof(string)).AllowDBNull = true;
            Columns.Add(PREFIX + "Version", typeof(string)).AllowDBNull = true;
            Columns.Add(PREFIX + "Sender", typeof(string)).AllowDBNull = true;
            Columns.Add(PREFIX + "Recipient", typeof(string)).AllowDBNull = true;
            // SentTime and ExecTime are typed DateTime, so values read from XML are parsed into
            // dates and not kept as text; CommandSentTime and CommandExecTime cast them back to
            // DateTime?.
            Columns.Add(PREFIX + "SentTime", typeof(DateTime)).AllowDBNull = true;
            Columns.Add(PREFIX + "Executing", typeof(string)).AllowDBNull = true;
            Columns.Add(PREFIX + "ExecTime", typeof(DateTime)).AllowDBNull = true;
            // The column is spelled Entcrypted, and the literal in CommandEntcrypted and the XML
            // this table writes use the same spelling. Renaming only one side makes the getter
            // return null and the setter throw for an unknown column.
            Columns.Add(PREFIX + "Entcrypted", typeof(string)).AllowDBNull = true;
            Columns.Add(PREFIX + "Profile", typeof(string)).AllowDBNull = true;
            // WorkstationID is a Guid column, so setting a value of another type is rejected by
            // SetColumnValue with an exception.
            Columns.Add(PREFIX + "WorkstationID", typeof(Guid)).AllowDBNull = true;
            Columns.Add(PREFIX + "Owner", typeof(string)).AllowDBNull = true;
        }



        #region TABELLENSPALTEN

        /// <summary>
        /// With no row, GetColumnValue returns null, which casts to a null Guid? directly. A DBNull
        /// cell makes the cast throw, and the catch returns null as well.
        /// </summary>
        public Guid? CommandID
        {
            get
            {
                try { return (Guid?)GetColumnValue("CMD_ID"); }
                catch { return null; }
            }
            // Assigning null stores DBNull; assigning a Guid to an empty table first creates row 0
            // inside SetColumnValue.
            set { SetColumnValue("CMD_ID", value); }
        }

        public string CommandName
        {
            get
            {
                try { return (string)GetColumnValue("CMD_Name"); }
                catch { return null; }
            }
            set { SetColumnValue("CMD_Name", value); }
        }

        /// <summary>
        /// Unlike the string and nullable properties, this one cannot tell an unset value from
        /// zero: unboxing null or DBNull into int throws, and the catch returns 0.
        /// </summary>
        public int CommandNumber
        {
            get
            {
                try { return (int)GetColumnValue("CMD_Number"); }
                catch { return 0; }
            }
            // The int is boxed into the Int32 column, so a written 0 is stored as a real value and
            // not as DBNull, yet it reads back the same as an unset number.
            set { SetColumnValue("CMD_Number", value); }
        }

        public string CommandType
        {
            get
            {
                try { return (string)GetColumnValue("CMD_Type"); }
                catch { return null; }
            }
            set { SetColumnValue("CMD_Type", value); }
        }

        public string CommandDescription
        {
            get
            {
                try { return (string)GetColumnValue("CMD_Description"); }
                catch { return null; }
            }
            set { SetColumnValue("CMD_Description", value); }
        }

        /// <summary>
        /// The CMD_STAT_ constants hold status strings, but nothing here limits the column to them,
        /// so any string, including null, is accepted.
        /// </summary>
        public string CommandStatus
        {
            get
            {
                // A string cast throws on DBNull, so a status cleared with null reads back as
                // null, the same as in a table without rows.
                try { return (string)GetColumnValue("CMD_Status"); }
                catch { return null; }
            }
            set { SetColumnValue("CMD_Status", value); }
        }

        public string CommandMethod
        {
            get
            {
                try { return (string)GetColumnValue("CMD_Method"); }
                catch { return null; }
            }
            set { SetColumnValue("CMD_Method", value); }
        }

        public string CommandDebug
        {
            get
            {
                try { return (string)GetColumnValue("CMD_Debug"); }
                catch { return null; }
            }
            set { SetColumnValue("CMD_Debug", value); }
        }

        public string CommandProgress
        {
            get
            {
                try { return (string)GetColumnValue("CMD_Progress"); }
                catch { return null; }
            }
            set { SetColumnValue("CMD_Progress", value); }
        }

        public string CommandResult
        {
            get
            {
                try { return (string)GetColumnValue("CMD_Result"); }
                catch { return null; }
            }
            set { SetColumnValue("CMD_Result", value); }
        }

        public string CommandError
        {
            get
            {
                try { return (string)GetColumnValue("CMD_Error"); }
                catch { return null; }
            }
            set { SetColumnValue("CMD_Error", value); }
        }

        public string CommandRemark
        {
            get
            {
                try { return (string)GetColumnValue("CMD_Remark"); }
                catch { return null; }
            }
            set { SetColumnValue("CMD_Remark", value); }
        }

        public string CommandConnection
        {
            get
            {
                try { return (string)GetColumnValue("CMD_Connection"); }
                catch { return null; }
            }
            set { SetColumnValue("CMD_Connection", value); }
        }

        /// <summary>
        /// CMD_FORMAT is a culture name string that may be stored here; the property only stores
        /// the text it is given and formats nothing with it.
        /// </summary>
        public string CommandFormat
        {
            get
            {
                try { return (string)GetColumnValue("CMD_Format"); }
                catch { return null; }
            }
            set { SetColumnValue("CMD_Format", value); }
        }

        public string CommandVersion
        {
            get
            {
                try { return (string)GetColumnValue("CMD_Version"); }
                catch { return null; }
            }
            set { SetColumnValue("CMD_Version", value); }
        }

        public string CommandSender
        {
            get
            {
                try { return (string)GetColumnValue("CMD_Sender"); }
                catch { return null; }
            }
            set { SetColumnValue("CMD_Sender", value); }
        }

        public string CommandRecipient
        {
            get
            {
                try { return (string)GetColumnValue("CMD_Recipient"); }
                catch { return null; }
            }
            set { SetColumnValue("CMD_Recipient", value); }
        }

        /// <summary>
        /// Unboxing a stored DateTime into DateTime? is allowed, so a set value comes back
        /// unchanged; a DBNull cell throws and becomes null.
        /// </summary>
        public DateTime? CommandSentTime
        {
            get
            {
                try { return (DateTime?)GetColumnValue("CMD_SentTime"); }
                catch { return null; }
            }
            set { SetColumnValue("CMD_SentTime", value); }
        }

        public string CommandExecuting
        {
            get
            {
                try { return (string)GetColumnValue("CMD_Executing"); }
                catch { return null; }
            }
            set { SetColumnValue("CMD_Executing", value); }
        }

        public DateTime? CommandExecTime
        {
            get
            {
                try { return (DateTime?)GetColumnValue("CMD_ExecTime"); }
                catch { return null; }
            }
            set { SetColumnValue("CMD_ExecTime", value); }
        }

        public string CommandEntcrypted
        {
            get
            {
                try { return (string)GetColumnValue("CMD_Entcrypted"); }
                catch { return null; }
            }
            set { SetColumnValue("CMD_Entcrypted", value); }
        }

        public string CommandProfile
        {
            get
            {
                try { return (string)GetColumnValue("CMD_Profile"); }
                catch { return null; }
            }
            set { SetColumnValue("CMD_Profile", value); }
        }

        /// <summary>
        /// Because the column is already typed Guid when ReadXml runs, text read from XML for
        /// CMD_WorkstationID is parsed into a Guid.
        /// </summary>
        public Guid? CommandWorkstationID
        {
            get
            {
                try { return (Guid?)GetColumnValue("CMD_WorkstationID"); }
                catch { return null; }
            }
            set { SetColumnValue("CMD_WorkstationID", value); }
        }

        public string CommandOwner
        {
            get
            {
                try { return (string)GetColumnValue("CMD_Owner"); }
                catch { return null; }
            }
            // Every setter creates row 0 when it is missing, so the order in which properties are
            // first set does not matter.
            set { SetColumnValue("CMD_Owner", value); }
        }
        #endregion TABELLENSPALTEN
    }
}
