/*
 * Raises a monitoring failure as an event. PublishError does nothing when no handler is
 * subscribed, and otherwise passes itself as the sender.
 */
using System;

namespace TORLATIX.ValvaRia.Monitoring.Events
{
    public class MonitoringEvents
    {
        public event EventHandler<MonitoringErrorEventArgs> MonitoringErrorOccured;

        public void PublishError(ErrorType error, Exception ex)
        {
            MonitoringErrorOccured?.Invoke(this, new MonitoringErrorEventArgs() 
            { 
                Error = error,
                Exception = ex
            });
        }
    }
}
