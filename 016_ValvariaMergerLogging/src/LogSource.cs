/*
 * Listens to the static Logger.OnLog event between Start and Stop and keeps only entries whose
 * context is the context given to Start. It re-raises those entries through its own OnLog event,
 * and it stores them until the first call to GetEntriesCapturedSoFar.
 */
using System;
using System.Collections.Generic;

namespace Valvaria.Merger.Logging
{
    public class LogSource
    {
        private LogContext _context;

        private List<LogEntry> _capturedLogEntries = new List<LogEntry>();
        private bool _captureLogEntries = true;

        public event EventHandler<LogEntry> OnLog;

        public void Start(LogContext context)
        {
            _context = context;
            Logger.OnLog += LoggerOnLog;
        }

        public void Stop()
        {
            Logger.OnLog -= LoggerOnLog;
            _context = null;
        }

        private void LoggerOnLog(object sender, LogEntry e)
        {
            // The check compares references, so another LogContext with the same name does not
            // match, and entries without a context are dropped.
            if (_context == null || e.Context != _context)
            {
                return;
            }

            if (_captureLogEntries)
            {
                _capturedLogEntries.Add(e);
            }

            OnLog?.Invoke(this, e);
        }

        public IReadOnlyList<LogEntry> GetEntriesCapturedSoFar()
        {
            // Capture stops here for good; later entries are still forwarded to OnLog but are not
            // added to the returned list.
            _captureLogEntries = false;
            return _capturedLogEntries;
        }
    }
}
