/*
 * Times one operation from construction to Dispose and writes two debug lines through a Logger
 * bound to the given context, so LogSource instances watching that context receive them. The first
 * line names the operation. The second line adds DoneTranslation, the elapsed time formatted by
 * ToCanonicString, and any text the optional details callback returns.
 */
using System;
using System.Diagnostics;
using Microsoft.Extensions.Logging;

namespace Valvaria.Merger.Logging
{
    public class ElapsedLogger : IDisposable
    {
        /// <summary>
        /// Shared by every instance; a null value concatenates as empty text.
        /// </summary>
        public static string DoneTranslation;

        protected readonly string _operationName;
        protected readonly LogContext _context;
        protected readonly Func<string> _gatherDetailsFunc;
        protected ILogger _logger;
        protected Stopwatch _stopwatch;

        public ElapsedLogger(string operationName, LogContext context = null, Func<string> gatherDetailsFunc = null)
        {
            // The logger must exist before StartOperationLog runs, because that call logs through
            // it.
            _logger = Logger.Get<ElapsedLogger>(context);
            _operationName = operationName;
            _context = context;
            _gatherDetailsFunc = gatherDetailsFunc;
            _stopwatch = Stopwatch.StartNew();
            StartOperationLog();
        }

        protected virtual void StartOperationLog()
        {
            _logger.Debug("{0}...", _operationName);
        }

        protected virtual void EndOperationLog()
        {
            // The callback is invoked only at the end, so it can report results gathered during
            // the operation.
            var details = _gatherDetailsFunc?.Invoke();
            if (string.IsNullOrWhiteSpace(details))
            {
                // With "Load", a DoneTranslation of "done" and 1.5 s this gives " Load done
                // (1s500ms)"; the branch with details drops the parentheses.
                _logger.Debug("{0}", " " + _operationName + " " + ElapsedLogger.DoneTranslation + " (" + _stopwatch.Elapsed.ToCanonicString() + ")");
            }
            else
            {
                _logger.Debug("{0}", " " + _operationName + " " + ElapsedLogger.DoneTranslation + " " + _stopwatch.Elapsed.ToCanonicString() + " " + details);
            }
        }

        public void Dispose()
        {
            _stopwatch.Stop();
            EndOperationLog();
        }
    }
}
