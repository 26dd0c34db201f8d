using System.Collections.Generic;

namespace TORLATIX.ValvaRia.LOGIC
{
    public class AutoCreateLateralProperties
    {
        public int Counter { get; set; }

        public int ErrorCount { get; set; }

        public int SortOrder { get; set; }

        /// <summary>
        /// Starts out null; it must be assigned before names are added.
        /// </summary>
        public HashSet<string> ForbiddenNames { get; set; }
    }
}
