/*
 * EF Core scaffolding diagnostics logger that sends all output to NullLogger, never logs sensitive
 * data, and reports Throw as the behavior for every event.
 */
using System.Diagnostics;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.EntityFrameworkCore.Diagnostics.Internal;
using Microsoft.EntityFrameworkCore.Internal;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Valvaria.Project.VxProjectBase.ModelProvider
{
    public class EfCoreScaffoldingLogger : IDiagnosticsLogger<DbLoggerCategory.Scaffolding>
    {
        /// <summary>
        /// A new LoggingOptions is created on every access, so changes made to one instance are not
        /// seen by the next.
        /// </summary>
        public ILoggingOptions Options => new LoggingOptions();
        public ILogger Logger => NullLogger.Instance;
        /// <summary>
        /// A single static listener with an empty name is shared by every instance of this logger.
        /// </summary>
        private static readonly DiagnosticListener _diagnosticListener = new DiagnosticListener(string.Empty);
        public DiagnosticSource DiagnosticSource => _diagnosticListener;
        /// <summary>
        /// Every event id and log level gives Throw, whatever the arguments are.
        /// </summary>
        public WarningBehavior GetLogBehavior(EventId eventId, LogLevel logLevel) => WarningBehavior.Throw;
        public IInterceptors Interceptors { get; }
        public LoggingDefinitions Definitions { get; }
        public IDbContextLogger DbContextLogger => new Valvaria.Merger.Logging.DbContextLogger();

        public bool ShouldLogSensitiveData()
        {
            return false;
        }
    }
}
