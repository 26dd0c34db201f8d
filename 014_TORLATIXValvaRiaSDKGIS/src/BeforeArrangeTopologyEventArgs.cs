/*
 * Event data for a cancellable step, carrying a Cancel flag and a NodesToSet count.
 */
using System;

namespace TORLATIX.ValvaRia.SDK.GIS
{
    public class BeforeArrangeTopologyEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
        public int NodesToSet { get; set; }
    }
}
