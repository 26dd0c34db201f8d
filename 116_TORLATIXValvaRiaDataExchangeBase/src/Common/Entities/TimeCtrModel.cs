/*
 * Holds optional hours, minutes, seconds and milliseconds and turns them into a TimeSpan, using
 * the fullest combination that is present.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common.Entities
{
    public class TimeCtrModel
    {
        public int? Hours { get; set; }
        public int? Minutes { get; set; }
        public int? Seconds { get; set; }
        public int? Miliseconds { get; set; }
        /// <summary>
        /// Tries all four parts first, then all but milliseconds, then hours and minutes only. For
        /// example, hours 1, minutes 30, seconds null and milliseconds 500 give 1:30:00, because
        /// without seconds the milliseconds are ignored too. Every other combination gives zero.
        /// </summary>
        public TimeSpan TimeSpan
        {
            get
            {
                if (Hours.HasValue && Minutes.HasValue && Seconds.HasValue && Miliseconds.HasValue)
                {
                    return new TimeSpan(0, Hours.Value, Minutes.Value, Seconds.Value, Miliseconds.Value);
                }

                if (Hours.HasValue && Minutes.HasValue && Seconds.HasValue)
                {
                    return new TimeSpan(0, Hours.Value, Minutes.Value, Seconds.Value);
                }

                if (Hours.HasValue && Minutes.HasValue)
                {
                    return new TimeSpan(Hours.Value, Minutes.Value, 0);
                }

                // Without hours and minutes, the time is zero.
                return new TimeSpan();
            }
        }
    }
}
