/*
 * Event payload carrying the FrameResult accepted as a new water level.
 */
using TORLATIX.ValvaRia.AI.SDK.Models;
using System;

namespace TORLATIX.ValvaRia.AI.SDK.Events
{
    public class WaterLevelEventArgs : EventArgs
    {
        public FrameResult Level { get; set; }
    }
}
