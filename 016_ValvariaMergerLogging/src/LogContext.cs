/*
 * Identifies a logging scope: LogSource matches entries to it by reference, and ElapsedLogger can
 * attach it to timing messages.
 */
using System;

namespace Valvaria.Merger.Logging
{
    public class LogContext
    {
        public LogContext(string logContextName)
        {
            LogContextName = logContextName;
        }

        private string LogContextName { get; }

        public ElapsedLogger ElapsedLogger(string message, Func<string> gatherDetailsFunc = null)
        {
            return new ElapsedLogger(message, this, gatherDetailsFunc);
        }
    }
}
