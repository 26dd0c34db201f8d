/*
 * Event data that carries the finished scan job's context to WebScanCompleted handlers.
 */
using System;
using TORLATIX.ValvaRia.AI.SDK.Context;

namespace TORLATIX.ValvaRia.AI.SDK.WebScanner.Events
{
    public class WebScanEventArgs : EventArgs
    {
        public WebScanJobContext Context { get; set; }
    }
}
