/*
 * Forwards Microsoft.Extensions.Logging calls to a TORLATIX logger created once per category name.
 * Each Log call builds its text with the caller's formatter and passes it to the TORLATIX method
 * for that level; BeginScope returns null and IsEnabled reports every level as enabled.
 */
using System;
using TORLATIX.Core.Logs;
using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace CalveFen.Api.Common
{
    public class WCv2ApiLogger : ILogger
    {
        private readonly TORLATIX.Core.Logs.ILogger _logger;

        public WCv2ApiLogger(string categoryName)
        {
            // The TORLATIX logger is looked up by category name under the ADDIN component and
            // reused for every later call.
            _logger = TORLATIX.Core.Logs.Logger.Get(categoryName, VXComponent.ADDIN);
        }


        public IDisposable BeginScope<TState>(TState state)
        {
            return null;
        }

        public bool IsEnabled(Microsoft.Extensions.Logging.LogLevel logLevel)
        {
            return true;
        }

        public void Log<TState>(Microsoft.Extensions.Logging.LogLevel logLevel, Microsoft.Extensions.Logging.EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
        {
            // Critical is written through Error, while None and unknown levels are dropped. The
            // exception reaches the TORLATIX logger only as part of the formatter's text.
            switch (logLevel)
            {
                case Microsoft.Extensions.Logging.LogLevel.Trace:
                    _logger.Trace(formatter(state, exception));
                    break;
                case Microsoft.Extensions.Logging.LogLevel.Debug:
                    _logger.Debug(formatter(state, exception));
                    break;
                case Microsoft.Extensions.Logging.LogLevel.Information:
                    _logger.Info(formatter(state, exception));
                    break;
                case Microsoft.Extensions.Logging.LogLevel.Warning:
                    _logger.Warning(formatter(state, exception));
                    break;
                case Microsoft.Extensions.Logging.LogLevel.Error:
                case Microsoft.Extensions.Logging.LogLevel.Critical:
                    _logger.Error(formatter(state, exception));
                    break;
                case Microsoft.Extensions.Logging.LogLevel.None:
                default:
                    break;
            }
        }
    }
}
