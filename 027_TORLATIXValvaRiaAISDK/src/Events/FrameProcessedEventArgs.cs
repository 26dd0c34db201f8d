/*
 * Event payload carrying the FrameContext of a frame after it was processed.
 */
using TORLATIX.ValvaRia.AI.SDK.Context;
using System;

namespace TORLATIX.ValvaRia.AI.SDK.Events
{
    public class FrameProcessedEventArgs : EventArgs
    {
        public FrameContext Frame { get; set; }
    }
}
