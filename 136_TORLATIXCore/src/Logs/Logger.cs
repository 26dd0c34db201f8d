/*
 * Logs through an NLog logger named after a class, and tags each entry with a component. The
 * public level methods first compare the configured LoggerConfiguration.LogLevel, then hand the
 * text to LogHelper. LogHelper builds a LogEntry, writes the formatted line to NLog, and passes
 * errors and exceptions on to s_remoteLogger when it is set. Each new Logger assigns
 * LoggerConfiguration.Configuration to NLog's global LogManager.Configuration before it gets its
 * logger.
 */
using NLog;
using NLog.Layouts;
using NLog.Targets;
using System;
using System.Diagnostics;

namespace TORLATIX.Core.Logs
{
    public partial class Logger : ILogger
    {
        private readonly VXComponent _component;
        private readonly NLog.Logger _logger;
        private readonly string _className;

        /// <summary>
        /// Reads the file name of the NLog target named "logfile". The casts require that target to
        /// be a FileTarget with a SimpleLayout. A layout that contains renderers returns its
        /// unrendered template text rather than a resolved path.
        /// </summary>
        public string LogFilePath
        {
            get
            {
                var fileLayout = (SimpleLayout)((FileTarget)LogManager.Configuration.FindTargetByName("logfile")).FileName;
                if (fileLayout.IsFixedText)
                    return fileLayout.FixedText;
                else
                    return fileLayout.OriginalText;
            }
        }

        public static Logger Get<T>(VXComponent component)
        {
            return new Logger(typeof(T).Name, component);
        }

        /// <summary>
        /// A null sender gives the class name "Unknown".
        /// </summary>
        public static Logger Get(VXComponent component, object sender)
        {
            return new Logger(sender?.GetType()?.Name ?? "Unknown", component);
        }

        public static Logger Get(string className, VXComponent component)
        {
            return new Logger(className, component);
        }

        /// <summary>
        /// The text is the comment, then ": ", then the full exception text, so the default empty
        /// comment leaves a leading ": ".
        /// </summary>
        public void Exception(Exception ex, string comment = "")
        {
            LogHelper(LogLevel.Exception, comment + ": " + ex.ToString());
        }

        public void Error(string format, params object[] args)
        {
            LogHelper(LogLevel.Error, string.Format(format, args));
        }

        public void Error(string content)
        {
            LogHelper(LogLevel.Error, content);
        }

        public void Info(string format, params object[] args)
        {
            // Info is written only when the configured level is exactly Debug, Info or Trace, and
            // the format arguments are applied only in that case.
            if (LoggerConfiguration.LogLevel == NLog.LogLevel.Debug ||
                LoggerConfiguration.LogLevel == NLog.LogLevel.Info ||
                LoggerConfiguration.LogLevel == NLog.LogLevel.Trace)
                LogHelper(LogLevel.Info, string.Format(format, args));
        }

        public void Info(string content)
        {
            if (LoggerConfiguration.LogLevel == NLog.LogLevel.Debug ||
                LoggerConfiguration.LogLevel == NLog.LogLevel.Info ||
                LoggerConfiguration.LogLevel == NLog.LogLevel.Trace)
                LogHelper(LogLevel.Info, content);
        }

        public void Debug(string format, params object[] args)
        {
            if (LoggerConfiguration.LogLevel == NLog.LogLevel.Debug ||
                LoggerConfiguration.LogLevel == NLog.LogLevel.Trace)
                LogHelper(LogLevel.Debug, string.Format(format, args));
        }

        public void Debug(string content)
        {
            if (LoggerConfiguration.LogLevel == NLog.LogLevel.Debug ||
                LoggerConfiguration.LogLevel == NLog.LogLevel.Trace)
                LogHelper(LogLevel.Debug, content);
        }

        public void Trace(string content)
        {
            if (LoggerConfiguration.LogLevel == NLog.LogLevel.Trace)
                LogHelper(LogLevel.Trace, content);
        }

        public void Trace(string format, params object[] args)
        {
            if (LoggerConfiguration.LogLevel == NLog.LogLevel.Trace)
                LogHelper(LogLevel.Trace, string.Format(format, args));
        }

        /// <summary>
        /// Warning log entry for something that is going wrong -> but was handled gracefully
        /// </summary>
        /// <param name="format"></param>
        /// <param name="args"></param>
        public void Warning(string format, params object[] args)
        {
            // Warnings are written under every configured level except exactly Error.
            if (LoggerConfiguration.LogLevel != NLog.LogLevel.Error)
                LogHelper(LogLevel.Warning, string.Format(format, args));
        }

        /// <summary>
        /// Warning log entry for something that is going wrong -> but was handled gracefully
        /// </summary>
        /// <param name="content"></param>
        public void Warning(string content)
        {
            if (LoggerConfiguration.LogLevel != NLog.LogLevel.Error)
                LogHelper(LogLevel.Warning, content);
        }

        private Logger(string className, VXComponent component)
        {
            _component = component;
            _className = className;
            // Replaces NLog's global configuration on every construction, before GetLogger, so the
            // new logger is bound to LoggerConfiguration.Configuration.
            LogManager.Configuration = LoggerConfiguration.Configuration;
            _logger = LogManager.GetLogger(className);
        }

        private string FormatLogEntry(LogEntry entry)
        {
            // Builds "[component] className: content" and drops the component part for Unknown,
            // giving for example "[X] Reader: done".
            var componentText = entry.Component == VXComponent.Unknown ? string.Empty : $"[{entry.Component}] ";
            var contentText = entry.Content;
            return componentText + _className + ": " + contentText;
        }

        private void LogHelper(LogLevel level, string content)
        {
            var entry = new LogEntry(level, _component, GetCallerMethod(), content);
            var text = FormatLogEntry(entry);

            switch (level)
            {
                case LogLevel.Debug:
                    _logger.Debug(text);
                    break;
                case LogLevel.Info:
                    _logger.Info(text);
                    break;
                case LogLevel.Warning:
                    _logger.Warn(text);
                    break;
                case LogLevel.Error:
                // The Exception level is written to NLog at Error.
                case LogLevel.Exception:
                    _logger.Error(text);
                    break;
                case LogLevel.Trace:
                    _logger.Trace(text);
                    break;
            }

            // Only Error and Exception entries reach the remote logger, and only when
            // s_remoteLogger is not null.
            if (level == LogLevel.Exception)
                s_remoteLogger?.Exception(entry);
            else if (level == LogLevel.Error)
                s_remoteLogger?.Error(entry);
        }


        private string GetCallerMethod()
        {
            // Frame 3 skips this method, LogHelper and the public level method, so it names the
            // code that called the Logger. Reaching LogHelper through any other call depth would
            // name the wrong method. A caller named ProgressSimple is blanked.
            var caller = new StackFrame(3)?.GetMethod()?.Name;
            if (caller == "ProgressSimple")
                return "";
            return caller;
        }



    }
}
