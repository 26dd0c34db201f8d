/*
 * Payload for MonitoringErrorOccured: which kind of failure occurred and the exception behind it.
 */
using System;

namespace TORLATIX.ValvaRia.Monitoring.Events
{
    public class MonitoringErrorEventArgs : EventArgs
    {
        public ErrorType Error { get; set; }
        public Exception Exception { get; set; }

        public MonitoringErrorEventArgs()
        {
        }
    }
}
