using ValvaRia.API.Shared.Logging;

namespace ValvaRia.API.Shared.CommandLineSwitch
{
    /// <summary>
    /// Implementation of API Logging for command line switch.
    /// </summary>
    public class CltLogger : IAPILogger
    {
        /// <summary>
        /// The verbose level to write
        /// </summary>
        public static VerboseLevelType VerboseLevel = VerboseLevelType.Info;

        /// <summary>
        /// Log.
        /// </summary> 
        /// <param name="verboseLevel">The verbose level of the message.</param>
        /// <param name="message">The message.</param>
        /// <param name="exception">Add a exception to the log.</param>
        public static void Log(VerboseLevelType verboseLevel, string message, System.Exception? exception = null)
        {
            // Lower enum values mean more severe levels, so a message is written when its level is
            // at or below the configured one.
            if (verboseLevel <= CltLogger.VerboseLevel)
            {
                CltOutput.WriteLine(message);
                if (exception != null) CltOutput.WriteLine(exception.ToString());
            }
        }

        /// <summary>
        /// Log error.
        /// </summary>
        /// <param name="verboseLevel">The verbose level of the message.</param>
        /// <param name="message">The error message.</param>
        /// <param name="exception">Add a exception to the log.</param>
        public static void LogError(VerboseLevelType verboseLevel, string message, System.Exception? exception = null)
        {
            if (verboseLevel <= CltLogger.VerboseLevel)
            {
                CltOutput.WriteLineError(message);
                if (exception != null) CltOutput.WriteLineError(exception.ToString());
            }
        }

        /// <summary>
        /// Log warning.
        /// </summary>
        /// <param name="verboseLevel">The verbose level of the message.</param>
        /// <param name="message">The warning message.</param>
        /// <param name="exception">Add a exception to the log.</param>
        public static void LogWarning(VerboseLevelType verboseLevel, string message, System.Exception? exception = null)
        {
            if (verboseLevel <= CltLogger.VerboseLevel)
            {
                CltOutput.WriteLineWarn(message);
                if (exception != null) CltOutput.WriteLineWarn(exception.ToString());
            }
        }

        /// <summary>
        /// Logs a message at Debug level.
        /// </summary>
        /// <param name="className">The calling class name</param>
        /// <param name="format">A string format</param>
        /// <param name="args">The parameters</param>
        public void Debug(string className, string format, params object[] args)
        {
            // The class name is not written; format errors in string.Format throw to the caller.
            CltLogger.Log(VerboseLevelType.Debug, string.Format(format, args));
        }

        /// <summary>
        /// Logs a message at Debug level.
        /// </summary>
        /// <param name="className">The calling class name</param>
        /// <param name="content">A message to logs</param>
        public void Debug(string className, string content)
        {
            CltLogger.Log(VerboseLevelType.Debug, content);
        }

        /// <summary>
        /// Logs a message at Error level.
        /// </summary>
        /// <param name="className">The calling class name</param>
        /// <param name="format">A string format</param>
        /// <param name="args">The parameters</param>
        public void Error(string className, string format, params object[] args)
        {
            CltLogger.LogError(VerboseLevelType.Error, string.Format(format, args));
        }

        /// <summary>
        /// Logs a message at Error level.
        /// </summary>
        /// <param name="className">The calling class name</param>
        /// <param name="content">A message to logs</param>
        public void Error(string className, string content)
        {
            CltLogger.LogError(VerboseLevelType.Error, content);
        }

        /// <summary>
        /// Logs a message at Exception level.
        /// </summary>
        /// <param name="className"></param>
        /// <param name="ex"></param>
        /// <param name="comment"></param>
        public void Exception(string className, System.Exception ex, string comment = "")
        {
            // The exception text is written after the comment on the error stream.
            CltLogger.LogError(VerboseLevelType.Exception, comment, ex);
        }

        /// <summary>
        /// Logs a message at Informal level.
        /// </summary>
        /// <param name="className">The calling class name</param>
        /// <param name="format">A string format</param>
        /// <param name="args">The parameters</param>
        public void Info(string className, string format, params object[] args)
        {
            CltLogger.Log(VerboseLevelType.Info, string.Format(format, args));
        }

        /// <summary>
        /// Logs a message at Informal level.
        /// </summary>
        /// <param name="className">The calling class name</param>
        /// <param name="content">A message to logs</param>
        public void Info(string className, string content)
        {
            CltLogger.Log(VerboseLevelType.Info, content);
        }

        /// <summary>
        /// Logs a message at Trace level.
        /// </summary>
        /// <param name="className">The calling class name</param>
        /// <param name="format">A string format</param>
        /// <param name="args">The parameters</param>
        public void Trace(string className, string format, params object[] args)
        {
            CltLogger.Log(VerboseLevelType.Trace, string.Format(format, args));
        }

        /// <summary>
        /// Logs a message at Trace level.
        /// </summary>
        /// <param name="className">The calling class name</param>
        /// <param name="content">A message to logs</param>
        public void Trace(string className, string content)
        {
            CltLogger.Log(VerboseLevelType.Trace, content);
        }

        /// <summary>
        /// Logs a message at Warning level.
        /// </summary>
        /// <param name="className">The calling class name</param>
        /// <param name="format">A string format</param>
        /// <param name="args">The parameters</param>
        public void Warning(string className, string format, params object[] args)
        {
            CltLogger.LogWarning(VerboseLevelType.Warn, string.Format(format, args));
        }

        /// <summary>
        /// Logs a message at Warning level.
        /// </summary>
        /// <param name="className">The calling class name</param>
        /// <param name="content">A message to logs</param>
        public void Warning(string className, string content)
        {
            CltLogger.LogWarning(VerboseLevelType.Warn, content);
        }
    }
}
