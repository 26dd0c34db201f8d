/*
 * Copies every log entry from the static Logger into an in-memory list and raises each one again
 * as its own event. Starting capture also sets the global log level to Info.
 */
using System;
using System.Collections.Generic;
using Valvaria.Merger.Logging;

namespace Valvaria.Merger.App.Services
{
    public class LogCapturingService
    {
        public static LogCapturingService Instance { get; } = new LogCapturingService();
        public event EventHandler<LogEntry> OnLog;
        private readonly List<LogEntry> _logEntries = new List<LogEntry>();

        public LogCapturingService()
        {

        }

        public IReadOnlyList<LogEntry> LogEntries => _logEntries;


        /// <summary>
        /// Each call subscribes the handler again, so calling this twice makes each entry get
        /// raised and stored twice.
        /// </summary>
        public void StartCapturingLogs()
        {
            Logger.OnLog += Logger_OnLog;
            Logger.LogLevel = LogLevel.Info;
        }

        private void Logger_OnLog(object sender, LogEntry e)
        {
            // Subscribers receive the entry before it is added to LogEntries.
            OnLog?.Invoke(this, e);
            _logEntries.Add(e);
        }
    }
}
