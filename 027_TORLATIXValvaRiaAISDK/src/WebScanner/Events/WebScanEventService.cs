/*
 * Raises WebScanCompleted synchronously on the publishing thread, wrapping the job context in
 * WebScanEventArgs; with no subscribers the call does nothing.
 */
using System;
using TORLATIX.ValvaRia.AI.SDK.Context;

namespace TORLATIX.ValvaRia.AI.SDK.WebScanner.Events
{
    public class WebScanEventService
    {
        public event EventHandler<WebScanEventArgs> WebScanCompleted;

        public void PublishWebScan(WebScanJobContext ctx)
        {
            WebScanCompleted?.Invoke(this, new WebScanEventArgs { Context = ctx });
        }
    }
}
