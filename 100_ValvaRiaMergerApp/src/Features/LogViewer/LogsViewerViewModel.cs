/*
 * Shows captured log entries in an AvalonEdit document. On construction it loads every existing
 * entry that passes the context filter, then subscribes to new ones. New text is buffered under a
 * lock and pushed to the document at most about once per flush interval: either at once, or later
 * through a one-shot DispatcherTimer. The document itself is changed only inside a call handed to
 * the dispatcher service, and each append also raises ScrollToBottomRequested. Dispose flushes
 * pending text, then unsubscribes from the log service and the timer.
 */
using System;
using System.Text;
using GalaSoft.MvvmLight;
using ICSharpCode.AvalonEdit.Document;
using Valvaria.Merger.App.Services;
using Valvaria.Merger.Logging;

namespace Valvaria.Merger.App.Features.LogViewer;

public class LogsViewerViewModel : ViewModelBase, IDisposable
{
    /// <summary>
    /// A null context means entries from every context are shown.
    /// </summary>
    public delegate LogsViewerViewModel Factory(LogContext logContext = null);

    public TextDocument Document { get; } = new();
    /// <summary>
    /// This buffer is shared between the log handler and the flush path, and every access locks on
    /// the builder itself.
    /// </summary>
    private StringBuilder _textToAppendToLog = new StringBuilder();
    private TimeSpan LogFlushInterval = TimeSpan.FromMilliseconds(100);
    private System.Windows.Threading.DispatcherTimer _flushLogTimer = new(System.Windows.Threading.DispatcherPriority.Normal);
    private LogCapturingService _logCapturingService;
    private readonly LogContext _logContext;
    private readonly IDispatcherService _dispatcherService;
    /// <summary>
    /// This starts at DateTime.MinValue, so the first live entry is always flushed immediately.
    /// </summary>
    private DateTime _lastLogViewUpdate;

    public LogsViewerViewModel(LogContext logContext, IDispatcherService dispatcherService)
    {
        _logCapturingService = LogCapturingService.Instance;
        _logContext = logContext;
        _dispatcherService = dispatcherService;
        var allText = new StringBuilder();

        foreach (var logEntry in _logCapturingService.LogEntries)
        {
            if (CheckIfEntryShouldBeRendered(logEntry))
                allText.Append(GetLogText(logEntry));
        }

        // The initial text is set inside one update pair, so the whole existing log lands in a
        // single document change.
        Document.BeginUpdate();
        Document.Text = allText.ToString();
        Document.EndUpdate();

        _logCapturingService.OnLog += LogCapturingServiceOnLog;
        _flushLogTimer.Tick += FlushLogTimerTick;
    }

    private bool CheckIfEntryShouldBeRendered(LogEntry entry)
    {
        // Contexts are compared with ==.
        return _logContext == null || entry.Context == _logContext;
    }

    private string GetLogText(LogEntry e)
    {
        // Produces, for example, "14:03:07.125: <level short text>: message", followed by a
        // newline.
        return $"{e.Time:HH:mm:ss.fff}: {e.Level.ToShortString()}: {e.Content}" + Environment.NewLine;
    }

    public event EventHandler ScrollToBottomRequested;

    private void LogCapturingServiceOnLog(object sender, LogEntry e)
    {
        if (!CheckIfEntryShouldBeRendered(e))
            return;

        var text = GetLogText(e);

        lock (_textToAppendToLog)
        {
            _textToAppendToLog.Append(text);
        }

        // This is the throttle. If more than the interval has passed since the last immediate
        // flush, the code flushes now and cancels any pending timer. Otherwise it schedules a
        // flush for last update plus interval. With the last update at t=0 and an entry at t=30
        // ms, the target is t=100 ms, so the timer waits 70 ms. Timer-driven flushes do not move
        // _lastLogViewUpdate.
        var timeSinceLastUpdate = DateTime.Now - _lastLogViewUpdate;

        if (timeSinceLastUpdate > LogFlushInterval)
        {
            _lastLogViewUpdate = DateTime.Now;
            CancelScheduledFlush();
            FlushQueuedLogs();
        }
        else
        {
            // Every entry inside the window recomputes the same target time, last update plus
            // interval, so a burst of entries restarts the timer toward one shared deadline.
            var timeForFlushSchedule = DateTime.Now + LogFlushInterval - timeSinceLastUpdate;
            ScheduleFlush(timeForFlushSchedule);
        }
    }

    private void FlushLogTimerTick(object sender, EventArgs e)
    {
        // The timer is stopped first, so each schedule fires only once.
        _flushLogTimer.Stop();
        FlushQueuedLogs();
    }

    private void CancelScheduledFlush()
    {
        _flushLogTimer.Stop();
    }

    private void ScheduleFlush(DateTime timeToFire)
    {
        var now = DateTime.Now;
        var timeSpanToFire = timeToFire - now;

        // If the target time has already passed, the flush happens synchronously on the calling
        // thread.
        if (timeSpanToFire <= TimeSpan.Zero)
        {
            // flush immediately 
            FlushQueuedLogs();
        }
        else
        {
            // Stop followed by Start makes the new interval count from now rather than from the
            // earlier start.
            _flushLogTimer.Stop();
            _flushLogTimer.Interval = timeSpanToFire;
            _flushLogTimer.Start();
        }
    }

    private void FlushQueuedLogs()
    {
        string logText;

        lock (_textToAppendToLog)
        {
            // The text is copied and the buffer cleared under the same lock, so an entry appended
            // concurrently lands in this batch or the next one, never in both.
            logText = _textToAppendToLog.ToString();
            _textToAppendToLog.Clear();
        }

        // Only the string is captured. The document is touched solely inside the dispatcher call,
        // even when logText is empty.
        _dispatcherService.BeginInvoke(() => { AppendLogEntryToDocument(logText); });
    }

    private void AppendLogEntryToDocument(string logFragment)
    {
        Document.BeginUpdate();
        Document.Insert(Document.TextLength, logFragment);

        // The scroll request is raised after the insert but before EndUpdate closes the change.
        ScrollToBottomRequested?.Invoke(this, EventArgs.Empty);

        Document.EndUpdate();
    }

    public void Dispose()
    {
        // The flush comes before unsubscribing, so text already buffered is still handed to the
        // dispatcher, although the append runs later.
        FlushQueuedLogs();
        _logCapturingService.OnLog -= LogCapturingServiceOnLog;
        _flushLogTimer.Stop();
        _flushLogTimer.Tick -= FlushLogTimerTick;
    }
}
