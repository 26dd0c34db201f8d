/*
 * Event payload carrying the version string reported when the AI broker starts.
 */
using System;

namespace TORLATIX.ValvaRia.AI.SDK.Events
{
    public class AIBrokerStartedEventArgs : EventArgs
    {
        public string Version { get; set; }
    }
}
