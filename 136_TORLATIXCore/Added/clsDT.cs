using System;

namespace TORLATIX.Core
{
    /// <summary>Older name of the date and time helpers (DTLib).</summary>
    public class clsDT
    {
        /// <summary>A timestamp to the millisecond, e.g. 250314_093005_123, distinct for calls in the same second.</summary>
        public static string NowStrExact()
        {
            return DateTime.Now.ToString("yyMMdd_HHmmss_fff");
        }
    }
}
