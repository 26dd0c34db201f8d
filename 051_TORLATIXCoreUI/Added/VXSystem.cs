using System;

namespace TORLATIX.Core.UI
{
    /// <summary>The system clock as VX's windows read it (the start time of a timed inspection).</summary>
    public static class VXSystem
    {
        /// <summary>The current time in UTC.</summary>
        public static DateTime UTCDateTimeNow => DateTime.UtcNow;
    }
}
