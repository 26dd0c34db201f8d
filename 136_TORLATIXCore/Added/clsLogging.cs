/*
 * Maps the older logging interface onto Logging. Two enums map the old message-type and class-type
 * names onto Logging.enmMsgTypes and CoreLib.enmClassTypes, and each write method casts its
 * arguments and forwards them. Before forwarding, WriteMsg and WriteForcedMsg call Count, which
 * adds to the public error, warning and exception counters and drops Info messages while
 * DontLogInfo is set. The boolean options are stored as 1 or 0 in private log settings under
 * LOG_SETTINGS_ID. Those settings are reached through Logging's output instance, which is created
 * on first use, and end up in SettingsForLogging under keys of the form "id.key".
 */
using System;

namespace TORLATIX.Core
{
    /// <summary>
    /// Older name of the logging front end, used by the 030/082 parts and the programs built on
    /// them. Every call goes to Logging (the fuller class); the message types map onto
    /// Logging.enmMsgTypes. The settings of the log-settings dialog are kept as private log
    /// settings of LOG_SETTINGS_ID in the LogSettings document.
    /// </summary>
    public partial class clsLogging
    {
        /// <summary>
        /// Used as the id for all five boolean options. Through GetPrivateSetting, the stored keys
        /// become, for example, "TORLATIX.Core.clsLogging.WriteStackTrace".
        /// </summary>
        private const string LOG_SETTINGS_ID = "TORLATIX.Core.clsLogging";

        /// <summary>
        /// Each member is cast from a Logging.enmMsgTypes value, so the number survives the casts
        /// in WriteMsg and Count. Many names share a value, so ToString on a value may return a
        /// different name than the caller used. Count compares only the mapped value, so ERR,
        /// Fault, Severe and msgTypeFatalError all add to cntErrors.
        /// </summary>
        public enum enmMsgTypes : uint
        {
            API_Function = (uint)Logging.enmMsgTypes.FunctionExecute,
            FuncCall = (uint)Logging.enmMsgTypes.FunctionExecute,
            Action = (uint)Logging.enmMsgTypes.Info,
            Alert = (uint)Logging.enmMsgTypes.Warn,
            Automatic = (uint)Logging.enmMsgTypes.Info,
            CLASS_LOG_DEBUG = (uint)Logging.enmMsgTypes.DebugInfo,
            CLASS_LOG_ERRORS = (uint)Logging.enmMsgTypes.Error,
            CLASS_LOG_FUNCTIONS = (uint)Logging.enmMsgTypes.FunctionExecute,
            CLASS_LOG_GETVALUE = (uint)Logging.enmMsgTypes.Info,
            CLASS_LOG_INTERNAL = (uint)Logging.enmMsgTypes.DebugInfo,
            CLASS_LOG_SETVALUE = (uint)Logging.enmMsgTypes.Info,
            CLASS_LOG_TIMING = (uint)Logging.enmMsgTypes.Performance,
            CLASS_LOG_VIDEO = (uint)Logging.enmMsgTypes.Info,
            CLASS_LOG_WARNINGS = (uint)Logging.enmMsgTypes.Warn,
            Coding = (uint)Logging.enmMsgTypes.CodingError,
            Comm = (uint)Logging.enmMsgTypes.Info,
            Comment = (uint)Logging.enmMsgTypes.Info,
            Communication = (uint)Logging.enmMsgTypes.Info,
            ConnectionState = (uint)Logging.enmMsgTypes.Info,
            Customer = (uint)Logging.enmMsgTypes.Info,
            D1 = (uint)Logging.enmMsgTypes.DebugInfo,
            DBDebug = (uint)Logging.enmMsgTypes.DebugInfo,
            DEBUG = (uint)Logging.enmMsgTypes.DebugInfo,
            DEBUG_INSTANCE = (uint)Logging.enmMsgTypes.ObjectLifeCycle,
            DEBUG_MSG = (uint)Logging.enmMsgTypes.DebugInfo,
            DEBUG_ONLY = (uint)Logging.enmMsgTypes.DebugInfo,
            DERR = (uint)Logging.enmMsgTypes.Error,
            DINFO = (uint)Logging.enmMsgTypes.DebugInfo,
            DISPOSE = (uint)Logging.enmMsgTypes.ObjectLifeCycle,
            DLL_FuncExe = (uint)Logging.enmMsgTypes.FunctionExecute,
            DLL_Info = (uint)Logging.enmMsgTypes.Info,
            Data_Out = (uint)Logging.enmMsgTypes.Info,
            Dbg = (uint)Logging.enmMsgTypes.DebugInfo,
            DbgSpecCAN = (uint)Logging.enmMsgTypes.DebugInfo,
            DbgSpecCMD = (uint)Logging.enmMsgTypes.DebugInfo,
            DbgSpecDDE = (uint)Logging.enmMsgTypes.DebugInfo,
            Deb = (uint)Logging.enmMsgTypes.DebugInfo,
            Debug = (uint)Logging.enmMsgTypes.DebugInfo,
            DebugInfo = (uint)Logging.enmMsgTypes.DebugInfo,
            DebugLocal = (uint)Logging.enmMsgTypes.DebugInfo,
            DebugMsg = (uint)Logging.enmMsgTypes.DebugInfo,
            DeepLog = (uint)Logging.enmMsgTypes.DebugInfo,
            /// <summary>
            /// Default maps to Error, so a message written with Default is counted in cntErrors.
            /// </summary>
            Default = (uint)Logging.enmMsgTypes.Error,
            Detail = (uint)Logging.enmMsgTypes.DebugInfo,
            DetailedInfo = (uint)Logging.enmMsgTypes.DebugInfo,
            DevNavDebug = (uint)Logging.enmMsgTypes.DebugInfo,
            Diagnose = (uint)Logging.enmMsgTypes.DebugInfo,
            ERR = (uint)Logging.enmMsgTypes.Error,
            ERR1 = (uint)Logging.enmMsgTypes.Error,
            ERROR = (uint)Logging.enmMsgTypes.Error,
            ERROR_MSG = (uint)Logging.enmMsgTypes.Error,
            EVENT = (uint)Logging.enmMsgTypes.Event,
            ElapsedTime = (uint)Logging.enmMsgTypes.Performance,
            EnterMethodMsg = (uint)Logging.enmMsgTypes.FunctionExecute,
            ErMe = (uint)Logging.enmMsgTypes.Info,
            Err = (uint)Logging.enmMsgTypes.Error,
            Error = (uint)Logging.enmMsgTypes.Error,
            ErrorEvent = (uint)Logging.enmMsgTypes.Error,
            ErrorMsg = (uint)Logging.enmMsgTypes.Error,
            Errors = (uint)Logging.enmMsgTypes.Error,
            Event = (uint)Logging.enmMsgTypes.Event,
            EventNotify = (uint)Logging.enmMsgTypes.Event,
            Exception = (uint)Logging.enmMsgTypes.Exception,
            Execution = (uint)Logging.enmMsgTypes.FunctionExecute,
            FLOW = (uint)Logging.enmMsgTypes.ProgFlow,
            FLOW1 = (uint)Logging.enmMsgTypes.ProgFlow,
            FLOW2 = (uint)Logging.enmMsgTypes.ProgFlow,
            FUNCTIONRESULT = (uint)Logging.enmMsgTypes.FunctionExecute,
            Fault = (uint)Logging.enmMsgTypes.Error,
            Fkt = (uint)Logging.enmMsgTypes.FunctionExecute,
            Flow = (uint)Logging.enmMsgTypes.ProgFlow,
            Flow1 = (uint)Logging.enmMsgTypes.ProgFlow,
            Flow2 = (uint)Logging.enmMsgTypes.ProgFlow,
            ForceInformation = (uint)Logging.enmMsgTypes.InfoImportant,
            /// <summary>
            /// ForceWriteOverride also maps to Error and is counted as an error by Count.
            /// </summary>
            ForceWriteOverride = (uint)Logging.enmMsgTypes.Error,
            FunctionCall = (uint)Logging.enmMsgTypes.FunctionExecute,
            Hardware = (uint)Logging.enmMsgTypes.Info,
            High = (uint)Logging.enmMsgTypes.InfoImportant,
            INF1 = (uint)Logging.enmMsgTypes.Info,
            INFO = (uint)Logging.enmMsgTypes.Info,
            INFORMATION = (uint)Logging.enmMsgTypes.Info,
            INFO_MSG = (uint)Logging.enmMsgTypes.Info,
            INIT = (uint)Logging.enmMsgTypes.Init,
            Important = (uint)Logging.enmMsgTypes.InfoImportant,
            ImportantInfo = (uint)Logging.enmMsgTypes.InfoImportant,
            Inf = (uint)Logging.enmMsgTypes.Info,
            Info = (uint)Logging.enmMsgTypes.Info,
            Info2 = (uint)Logging.enmMsgTypes.Info,
            InfoMsg = (uint)Logging.enmMsgTypes.Info,
            InfoTech = (uint)Logging.enmMsgTypes.Info,
            Info_more = (uint)Logging.enmMsgTypes.Info,
            Information = (uint)Logging.enmMsgTypes.Info,
            InformationChamber = (uint)Logging.enmMsgTypes.Info,
            Init = (uint)Logging.enmMsgTypes.Init,
            Initialization = (uint)Logging.enmMsgTypes.Init,
            Instance = (uint)Logging.enmMsgTypes.ObjectLifeCycle,
            Instantiate = (uint)Logging.enmMsgTypes.ObjectLifeCycle,
            Instr = (uint)Logging.enmMsgTypes.Info,
            Internal = (uint)Logging.enmMsgTypes.DebugInfo,
            InternalDetails = (uint)Logging.enmMsgTypes.DebugInfo,
            IntroExit = (uint)Logging.enmMsgTypes.FunctionExecute,
            LOGFILE = (uint)Logging.enmMsgTypes.Info,
            Log = (uint)Logging.enmMsgTypes.Info,
            LoggingNoBlock = (uint)Logging.enmMsgTypes.InfoNotBlockable,
            MONITOR_SERIAL = (uint)Logging.enmMsgTypes.Info,
            MSG = (uint)Logging.enmMsgTypes.Info,
            MSG_ACTION_ERROR = (uint)Logging.enmMsgTypes.Error,
            MSG_CODING = (uint)Logging.enmMsgTypes.CodingError,
            MSG_CONNECTION_WARNING = (uint)Logging.enmMsgTypes.Warn,
            MSG_ERR = (uint)Logging.enmMsgTypes.Error,
            MSG_FUNCTION_ERROR = (uint)Logging.enmMsgTypes.Error,
            MSG_IMAGE_GRABBING = (uint)Logging.enmMsgTypes.Info,
            MSG_INFO = (uint)Logging.enmMsgTypes.Info,
            MSG_VIDEOPLAYBACK = (uint)Logging.enmMsgTypes.Info,
            MSG_WARN = (uint)Logging.enmMsgTypes.Warn,
            MSG_WARNING = (uint)Logging.enmMsgTypes.Warn,
            MT_ERROR = (uint)Logging.enmMsgTypes.Error,
            MT_INFO = (uint)Logging.enmMsgTypes.Info,
            MT_Information = (uint)Logging.enmMsgTypes.Info,
            /// <summary>
            /// MT_NONE and None map to Logging's None type. Count lets None through without adding
            /// to any counter.
            /// </summary>
            MT_NONE = (uint)Logging.enmMsgTypes.None,
            Message = (uint)Logging.enmMsgTypes.Info,
            Minor = (uint)Logging.enmMsgTypes.Info,
            Msg = (uint)Logging.enmMsgTypes.Info,
            MsgDebug = (uint)Logging.enmMsgTypes.DebugInfo,
            MsgDevInfo = (uint)Logging.enmMsgTypes.Info,
            MsgError = (uint)Logging.enmMsgTypes.Error,
            MsgHardware = (uint)Logging.enmMsgTypes.Info,
            MsgInfo = (uint)Logging.enmMsgTypes.Info,
            MsgTrace = (uint)Logging.enmMsgTypes.DebugInfo,
            MsgTypeDebug = (uint)Logging.enmMsgTypes.DebugInfo,
            MsgTypeError = (uint)Logging.enmMsgTypes.Error,
            MsgTypeInfo = (uint)Logging.enmMsgTypes.Info,
            MsgTypeWarning = (uint)Logging.enmMsgTypes.Warn,
            MsgWarn = (uint)Logging.enmMsgTypes.Warn,
            MsgWarning = (uint)Logging.enmMsgTypes.Warn,
            NOBLOCK = (uint)Logging.enmMsgTypes.InfoNotBlockable,
            NoBlock = (uint)Logging.enmMsgTypes.InfoNotBlockable,
            NoMatchingKey = (uint)Logging.enmMsgTypes.LngKeyMissing,
            NoTimeLimit = (uint)Logging.enmMsgTypes.Info,
            None = (uint)Logging.enmMsgTypes.None,
            Norm = (uint)Logging.enmMsgTypes.Info,
            Normal = (uint)Logging.enmMsgTypes.Info,
            NotImplementedCase = (uint)Logging.enmMsgTypes.CodingError,
            Notice = (uint)Logging.enmMsgTypes.Info,
            OK = (uint)Logging.enmMsgTypes.Info,
            Output = (uint)Logging.enmMsgTypes.Info,
            PUBLIC_MSG = (uint)Logging.enmMsgTypes.InfoImportant,
            Performance = (uint)Logging.enmMsgTypes.Performance,
            PriInfo = (uint)Logging.enmMsgTypes.Info,
            ProgramError = (uint)Logging.enmMsgTypes.Error,
            RETCODE = (uint)Logging.enmMsgTypes.Info,
            Reply = (uint)Logging.enmMsgTypes.Info,
            SDK_CALL = (uint)Logging.enmMsgTypes.FunctionExecute,
            SENSORERROR = (uint)Logging.enmMsgTypes.Error,
            SENSORWARNING = (uint)Logging.enmMsgTypes.Warn,
            SYSINFO = (uint)Logging.enmMsgTypes.InfoSystem,
            ServerInfo = (uint)Logging.enmMsgTypes.Info,
            SetValue = (uint)Logging.enmMsgTypes.Info,
            Severe = (uint)Logging.enmMsgTypes.Error,
            Special = (uint)Logging.enmMsgTypes.Info,
            Standard = (uint)Logging.enmMsgTypes.Info,
            Start = (uint)Logging.enmMsgTypes.Info,
            StateInfo = (uint)Logging.enmMsgTypes.Info,
            Status = (uint)Logging.enmMsgTypes.Info,
            System = (uint)Logging.enmMsgTypes.InfoSystem,
            TEST = (uint)Logging.enmMsgTypes.DebugInfo,
            TRACE = (uint)Logging.enmMsgTypes.DebugInfo,
            TRACE_MSG = (uint)Logging.enmMsgTypes.DebugInfo,
            Test = (uint)Logging.enmMsgTypes.DebugInfo,
            Testing = (uint)Logging.enmMsgTypes.DebugInfo,
            Trace = (uint)Logging.enmMsgTypes.DebugInfo,
            TraceLow = (uint)Logging.enmMsgTypes.DebugInfo,
            Trc = (uint)Logging.enmMsgTypes.DebugInfo,
            /// <summary>
            /// Unknown maps to Info, so it is dropped while DontLogInfo is set.
            /// </summary>
            Unknown = (uint)Logging.enmMsgTypes.Info,
            VERBOSE = (uint)Logging.enmMsgTypes.DebugInfo,
            VError = (uint)Logging.enmMsgTypes.Error,
            VIDEO = (uint)Logging.enmMsgTypes.Info,
            VInformation = (uint)Logging.enmMsgTypes.Info,
            VWarning = (uint)Logging.enmMsgTypes.Warn,
            Verbose = (uint)Logging.enmMsgTypes.DebugInfo,
            Vrb = (uint)Logging.enmMsgTypes.DebugInfo,
            WARN = (uint)Logging.enmMsgTypes.Warn,
            WARNING = (uint)Logging.enmMsgTypes.Warn,
            WARNING_MSG = (uint)Logging.enmMsgTypes.Warn,
            WRN1 = (uint)Logging.enmMsgTypes.Warn,
            Warn = (uint)Logging.enmMsgTypes.Warn,
            Warning = (uint)Logging.enmMsgTypes.Warn,
            WarningMsg = (uint)Logging.enmMsgTypes.Warn,
            Warnings = (uint)Logging.enmMsgTypes.Warn,
            Wrn = (uint)Logging.enmMsgTypes.Warn,
            cDebug = (uint)Logging.enmMsgTypes.DebugInfo,
            cError = (uint)Logging.enmMsgTypes.Error,
            cInfo = (uint)Logging.enmMsgTypes.Info,
            cTechError = (uint)Logging.enmMsgTypes.Error,
            cTechInfo = (uint)Logging.enmMsgTypes.Info,
            cTechWarning = (uint)Logging.enmMsgTypes.Warn,
            cWarning = (uint)Logging.enmMsgTypes.Warn,
            clsMsg = (uint)Logging.enmMsgTypes.Info,
            dbg = (uint)Logging.enmMsgTypes.DebugInfo,
            debug = (uint)Logging.enmMsgTypes.DebugInfo,
            eErr = (uint)Logging.enmMsgTypes.Error,
            eError = (uint)Logging.enmMsgTypes.Error,
            eInfo = (uint)Logging.enmMsgTypes.Info,
            enContent = (uint)Logging.enmMsgTypes.Info,
            err = (uint)Logging.enmMsgTypes.Error,
            error = (uint)Logging.enmMsgTypes.Error,
            etError = (uint)Logging.enmMsgTypes.Error,
            ferr = (uint)Logging.enmMsgTypes.Error,
            finfo = (uint)Logging.enmMsgTypes.Info,
            finstance = (uint)Logging.enmMsgTypes.ObjectLifeCycle,
            forced = (uint)Logging.enmMsgTypes.InfoImportant,
            ftrace = (uint)Logging.enmMsgTypes.DebugInfo,
            ftxInterface = (uint)Logging.enmMsgTypes.Info,
            fvideo = (uint)Logging.enmMsgTypes.Info,
            fwarning = (uint)Logging.enmMsgTypes.Warn,
            info = (uint)Logging.enmMsgTypes.Info,
            ltLvl1 = (uint)Logging.enmMsgTypes.DebugInfo,
            meInitDevelop = (uint)Logging.enmMsgTypes.Info,
            mi_BackgroundTask = (uint)Logging.enmMsgTypes.Info,
            mi_Error = (uint)Logging.enmMsgTypes.Error,
            mi_Status = (uint)Logging.enmMsgTypes.Info,
            mi_Warning = (uint)Logging.enmMsgTypes.Warn,
            msgComment = (uint)Logging.enmMsgTypes.Info,
            msgERROR = (uint)Logging.enmMsgTypes.Error,
            msgError = (uint)Logging.enmMsgTypes.Error,
            msgINFO = (uint)Logging.enmMsgTypes.Info,
            msgINFORMATION = (uint)Logging.enmMsgTypes.Info,
            msgInfo = (uint)Logging.enmMsgTypes.Info,
            msgTypeFatalError = (uint)Logging.enmMsgTypes.Error,
            msgTypeInfo = (uint)Logging.enmMsgTypes.Info,
            msgWARNING = (uint)Logging.enmMsgTypes.Warn,
            msgWarning = (uint)Logging.enmMsgTypes.Warn,
            mtCoding = (uint)Logging.enmMsgTypes.CodingError,
            mtDebug = (uint)Logging.enmMsgTypes.DebugInfo,
            mtERROR = (uint)Logging.enmMsgTypes.Error,
            mtErr = (uint)Logging.enmMsgTypes.Error,
            mtError = (uint)Logging.enmMsgTypes.Error,
            mtInfo = (uint)Logging.enmMsgTypes.Info,
            mtMessage = (uint)Logging.enmMsgTypes.Info,
            mtMessages = (uint)Logging.enmMsgTypes.Info,
            mtMsg = (uint)Logging.enmMsgTypes.Info,
            mtWarning = (uint)Logging.enmMsgTypes.Warn,
            popup = (uint)Logging.enmMsgTypes.InfoImportant,
            traceN = (uint)Logging.enmMsgTypes.DebugInfo,
            trfTrafficFlow = (uint)Logging.enmMsgTypes.ProgFlow,
            vbMsgTypeError = (uint)Logging.enmMsgTypes.Error,
            vbMsgTypeNote = (uint)Logging.enmMsgTypes.Info,
            warning = (uint)Logging.enmMsgTypes.Warn,
        }

        /// <summary>
        /// Count adds to these counters before a message is forwarded, so a message that Logging
        /// later filters out is still counted. Nothing here resets them, and InfoImportant or other
        /// types are never counted.
        /// </summary>
        public static int cntErrors;
        public static int cntWarnings;
        public static int cntExceptions;

        /// <summary>Informational messages are not written while set.</summary>
        public static bool DontLogInfo;

        /// <summary>True while the debug monitor connection is open.</summary>
        public static bool IsLogging { get; private set; }

        /// <summary>
        /// The level lives in Logging, and no copy is kept here.
        /// </summary>
        public static int LogLevel
        {
            get { return Logging.LogLevel; }
            set { Logging.LogLevel = value; }
        }

        public static bool EnableLogToFile
        {
            // Any stored value above zero reads as true. A missing entry falls back to the default
            // 0 and reads as false, and so does a negative value. The setter writes only 1 or 0.
            get { return GetPrivateLogSetting(LOG_SETTINGS_ID, "EnableLogToFile") > 0; }
            set { SetPrivateLogSetting(LOG_SETTINGS_ID, "EnableLogToFile", value ? 1 : 0); }
        }

        public static bool WriteStackTrace
        {
            // Read on each call of the WriteException overload that takes an exception, so a
            // change applies to the next exception logged.
            get { return GetPrivateLogSetting(LOG_SETTINGS_ID, "WriteStackTrace") > 0; }
            set { SetPrivateLogSetting(LOG_SETTINGS_ID, "WriteStackTrace", value ? 1 : 0); }
        }

        public static bool WriteRelativeTime
        {
            get { return GetPrivateLogSetting(LOG_SETTINGS_ID, "WriteRelativeTime") > 0; }
            set { SetPrivateLogSetting(LOG_SETTINGS_ID, "WriteRelativeTime", value ? 1 : 0); }
        }

        /// <summary>
        /// Stored the same way as the other options: 1 or 0 under LOG_SETTINGS_ID, and false when
        /// missing.
        /// </summary>
        public static bool AutoEnableDebugLogSettings
        {
            get { return GetPrivateLogSetting(LOG_SETTINGS_ID, "AutoEnableDebugLogSettings") > 0; }
            set { SetPrivateLogSetting(LOG_SETTINGS_ID, "AutoEnableDebugLogSettings", value ? 1 : 0); }
        }

        /// <summary>
        /// Stored the same way as the other options: 1 or 0 under LOG_SETTINGS_ID, and false when
        /// missing.
        /// </summary>
        public static bool DontResetLogSettings
        {
            get { return GetPrivateLogSetting(LOG_SETTINGS_ID, "DontResetLogSettings") > 0; }
            set { SetPrivateLogSetting(LOG_SETTINGS_ID, "DontResetLogSettings", value ? 1 : 0); }
        }

        public static void WriteMsg(enmMsgTypes msgType, clsCore.enmClassTypes msgClass, string className, string procName, string message)
        {
            // Count runs first, so counters go up even if Logging filters the message later. A
            // false result, which only happens for Info while DontLogInfo is set, keeps the
            // message from reaching Logging.
            if (Count(msgType))
                Logging.WriteMsg((Logging.enmMsgTypes)msgType, (CoreLib.enmClassTypes)msgClass, className, procName, message);
        }

        public static void WriteForcedMsg(enmMsgTypes msgType, clsCore.enmClassTypes msgClass, string className, string procName, string message = "")
        {
            // The forced variant goes through the same Count step, so forced Info messages are
            // also dropped while DontLogInfo is set.
            if (Count(msgType))
                Logging.WriteForcedMsg((Logging.enmMsgTypes)msgType, (CoreLib.enmClassTypes)msgClass, className, procName, message);
        }

        /// <summary>A message of a class that names no class type (logged as Undefined).</summary>
        public static void WriteForcedMsg(enmMsgTypes msgType, string className, string procName, string message)
        {
            // The Undefined value is cast into clsCore.enmClassTypes and back to CoreLib in the
            // other overload. The number is unchanged by the round trip.
            WriteForcedMsg(msgType, (clsCore.enmClassTypes)CoreLib.enmClassTypes.Undefined, className, procName, message);
        }

        /// <summary>An exception reported by its text alone (no exception object at hand).</summary>
        public static void WriteException(clsCore.enmClassTypes msgClass, string className, string procName, string message)
        {
            // Counts one exception and writes straight to Logging as an Exception type, bypassing
            // Count and DontLogInfo.
            cntExceptions++;
            Logging.WriteMsg(Logging.enmMsgTypes.Exception, (CoreLib.enmClassTypes)msgClass, className, procName, message);
        }

        /// <summary>The private log flags a class keeps under its own name (0 when none are set).</summary>
        public static int GetPrivateLogLevelFlags(string className)
        {
            // Reads the class's own flags without the standard flags. The uint result is cast to
            // int, so in the default unchecked context a value of 0x80000000 becomes -2147483648.
            return (int)Logging.GetPrivateLogFlags(className, false);
        }

        public static void WriteException(clsCore.enmClassTypes msgClass, string className, string METHOD_NAME, string message, Exception ex)
        {
            // Counted here directly rather than through Count, so each call adds exactly one to
            // cntExceptions.
            cntExceptions++;
            // With WriteStackTrace on, the exception's stack trace is placed on a new line after
            // the message. For an exception that was never thrown, StackTrace is null, and the
            // text is the message followed by a line break.
            string text = WriteStackTrace ? message + "\r\n" + ex.StackTrace : message;
            Logging.WriteException((CoreLib.enmClassTypes)msgClass, className, METHOD_NAME, text, ex);
        }

        public static bool IsMsgEnabled(enmMsgTypes msgType, clsCore.enmClassTypes msgClass)
        {
            // Only asks Logging whether the type and class would be written. No counter changes.
            return Logging.IsMsgEnabled((Logging.enmMsgTypes)msgType, (CoreLib.enmClassTypes)msgClass);
        }

        public static uint GetPrivateLogFlags(string idString, bool standardFlags)
        {
            return Logging.GetPrivateLogFlags(idString, standardFlags);
        }

        /// <summary>
        /// The default of 0 is what makes the boolean options read as false when nothing is stored.
        /// </summary>
        public static int GetPrivateLogSetting(string idString, string key, int defaultValue = 0)
        {
            return Logging.GetPrivateLogSetting(idString, key, defaultValue);
        }

        public static void SetPrivateLogSetting(string idString, string key, int value)
        {
            Logging.SetPrivateLogSetting(idString, key, value);
        }

        /// <summary>Connects to the debug monitor (DebugMonitorNET) and opens the given log file there, when one is given; true when logging runs.</summary>
        public static bool StartDebugMonitor(string logFileName = null)
        {
            // IsLogging is set before the log file is opened, and with a null or empty name no
            // file is opened. The method returns true unless OpenLogFile throws.
            IsLogging = true;
            if (!string.IsNullOrEmpty(logFileName))
                Logging.OpenLogFile(logFileName);
            return IsLogging;
        }

        /// <summary>Stops logging to the debug monitor and closes it; true when the monitor closed.</summary>
        public static bool CloseDebugMonitor()
        {
            // The flag is cleared before closing, so it stays false even if the close returns
            // false or throws. Going through m_myOutputInstanceOrNew creates an output instance
            // when none exists yet.
            IsLogging = false;
            return Logging.m_myOutputInstanceOrNew.CloseDebugMonitor();
        }

        private static bool Count(enmMsgTypes msgType)
        {
            // Only the first matching branch runs, so the DontLogInfo check is reached only for
            // types other than Error, Warn and Exception. For example, with DontLogInfo set,
            // Status (Info) returns false and is not sent, while Severe (Error) adds to cntErrors
            // and returns true.
            var t = (Logging.enmMsgTypes)msgType;
            if (t == Logging.enmMsgTypes.Error) cntErrors++;
            else if (t == Logging.enmMsgTypes.Warn) cntWarnings++;
            else if (t == Logging.enmMsgTypes.Exception) cntExceptions++;
            else if (DontLogInfo && t == Logging.enmMsgTypes.Info) return false;
            return true;
        }
    }

    public partial class Logging
    {
        /// <summary>
        /// Creates the output instance on first access and then returns the field. Every
        /// private-setting read or write in this file goes through this property.
        /// </summary>
        internal static Logging m_myOutputInstanceOrNew
        {
            get
            {
                if (m_myOutputInstance == null)
                    CreateMyOutputInstance();
                return m_myOutputInstance;
            }
        }

        public static void SetPrivateLogSetting(string idString, string key, int value)
        {
            // Passes true and the value to GetSetPrivateSetting of the instance's settings, under
            // the same id and key that GetPrivateLogSetting reads.
            m_myOutputInstanceOrNew.m_settings.GetSetPrivateSetting(idString, key, true, value);
        }

        public static int GetPrivateLogSetting(string idString, string key, int defaultValue)
        {
            return m_myOutputInstanceOrNew.m_settings.GetPrivateSetting(idString, key, defaultValue);
        }
    }

    internal partial class SettingsForLogging
    {
        public int GetPrivateSetting(string idString, string key, int defaultValue)
        {
            // The lookup key joins the id and the key with a dot inside SECTION_NAME_PF, so
            // "TORLATIX.Core.clsLogging" and "EnableLogToFile" give
            // "TORLATIX.Core.clsLogging.EnableLogToFile". When the key is missing, defaultValue is
            // returned.
            return m_settings.GetInt(SECTION_NAME_PF, idString + "." + key, defaultValue);
        }
    }
}
