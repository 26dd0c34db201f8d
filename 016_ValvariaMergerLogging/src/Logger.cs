/*
 * Creates per-class loggers and sends each message to subscribers of one static OnLog event that
 * is shared by all instances. Get derives the tag from an explicit class name or from the caller's
 * source file name, and it records the assembly of T and an optional context. The five level
 * methods drop messages below the global LogLevel threshold before any formatting, then build a
 * LogEntry. Exception skips that threshold and always emits an Error entry.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Valvaria.Merger.Logging
{
    public class Logger : ILogger
    {
        /// <summary>
        /// Static, so a handler added here receives entries from every Logger instance in the
        /// process.
        /// </summary>
        public static event EventHandler<LogEntry> OnLog;
        /// <summary>
        /// A single global threshold that all instances check at call time, so changing it affects
        /// existing loggers immediately.
        /// </summary>
        public static LogLevel LogLevel = LogLevel.Info;
        public static string ExceptionLog = "Exception ocurred at";

        public string ClassName => _className;

        private readonly string _className;
        private readonly Assembly _assembly;
        private readonly LogContext _context;

        private Logger(string className, Assembly assembly, LogContext context)
        {
            _className = className;
            _assembly = assembly;
            _context = context;
        }

        /// <param name="className">Classname to be used in all messages. To save performance use this instead of callerClassName.
        /// If this is specified [CallerFilePath] is ignored.</param>
        public static Logger Get<T>(LogContext context = null, string className = "", [CallerFilePath]string filePath = "")
        {
            if (string.IsNullOrWhiteSpace(className))
            {
                // Don't put this into LogInternal because that's also called from public methods and it'd get the filename of it.
                className = GetFileNameWithoutExtension(filePath);
            }

            var assembly = typeof(T).GetTypeInfo().Assembly;
            if (assembly == null) throw new InvalidOperationException("Failed to get calling assembly");

            return new Logger(className, assembly, context);
        }

        private static string GetFileNameWithoutExtension(string path)
        {
            if (path == null) return null;
            // Both separators are searched, so "C:\src\Loader.cs" and "/src/Loader.cs" each yield
            // "Loader".
            int length = path.LastIndexOfAny(new char[] { '/', '\\' });
            return System.IO.Path.GetFileNameWithoutExtension((length == -1) ? path : path.Substring(length + 1));
        }

        public void Info(string format, params object[] args)
        {
            LogInternal(_className, LogLevel.Info, format, args);
        }

        public void Error(string format, params object[] args)
        {
            LogInternal(_className, LogLevel.Error, format, args);
        }

        public void Warn(string format, params object[] args)
        {
            LogInternal(_className, LogLevel.Warn, format, args);
        }

        public void Debug(string format, params object[] args)
        {
            LogInternal(_className, LogLevel.Debug, format, args);
        }

        public void Trace(string format, params object[] args)
        {
            LogInternal(_className, LogLevel.Trace, format, args);
        }

        private void LogInternal(string tag, LogLevel level, string format, params object[] args)
        {
            // With the threshold at Info (2), Debug (1) returns here, so its arguments are never
            // formatted.
            if (level < LogLevel) return;
            // string.Format throws FormatException if the format uses an index that args does not
            // cover.
            var content = string.Format(format, args);
            var deliverMessage = new LogEntry(DateTime.Now, level, tag, content, _assembly, _context);
            // If no handler is attached, the entry is discarded.
            OnLog?.Invoke(this, deliverMessage);
        }

        public void Exception(string whereExceptionOcurred, Exception exception, [CallerMemberName] string callerMemberName = "")
        {
            // The level threshold is not checked, so this entry is sent even when LogLevel is Off.
            var content = $"{ExceptionLog} {_className}:{callerMemberName} - {whereExceptionOcurred}:{Environment.NewLine}:{exception}{Environment.NewLine}";

            var deliverMessage = new LogEntry(DateTime.Now, LogLevel.Error, _className, content, _assembly, _context);
            OnLog?.Invoke(this, deliverMessage);
        }
    }
}
