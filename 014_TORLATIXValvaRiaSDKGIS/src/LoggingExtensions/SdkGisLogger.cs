using System;
using TORLATIX.Core.Logs;

namespace TORLATIX.ValvaRia.SDK.GIS.LoggingExtensions
{
    /// <summary>
    /// Hands the GIS SDK's logging (Logging.Logger.Get) to the program's own logger, so that what
    /// the SDK logs lands in the program's log under the given component.
    /// </summary>
    public static class SdkGisLogger
    {
        public static void InitializeSdkGisLogging(VXComponent component)
        {
            Logging.LoggerFactory.getLoggerMethod = () => new ProgramLogger(Logger.Get("TORLATIX.ValvaRia.SDK.GIS", component));
        }

        private class ProgramLogger : Logging.ILogger
        {
            private readonly Logger _logger;

            public ProgramLogger(Logger logger) { _logger = logger; }

            public string LogFilePath => _logger.LogFilePath;
            public void Exception(Exception ex, string comment = "") => _logger.Exception(ex, comment);
            public void Debug(string format, params object[] args) => _logger.Debug(format, args);
            public void Debug(string content) => _logger.Debug(content);
            public void Info(string format, params object[] args) => _logger.Info(format, args);
            public void Info(string content) => _logger.Info(content);
            public void Error(string format, params object[] args) => _logger.Error(format, args);
            public void Error(string content) => _logger.Error(content);
            public void Warning(string format, params object[] args) => _logger.Warning(format, args);
            public void Warning(string content) => _logger.Warning(content);
            public void Trace(string format, params object[] args) => _logger.Trace(format, args);
            public void Trace(string content) => _logger.Trace(content);
        }
    }
}
