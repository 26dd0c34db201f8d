using TORLATIX.Core.Logs;
using System.Collections.Generic;
using System.Management;

namespace TORLATIX.ValvaRia.Monitoring.Helpers
{
    public class HardwareInfoHelper
    {
        /// <summary>
        /// Returns one Name per WMI Win32_VideoController, so several adapters give several entries
        /// and none gives an empty list.
        /// </summary>
        public List<string> GetAvailableVideoCards()
        {
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from Win32_VideoController");
            var availableCards = new List<string>();
            foreach(ManagementObject m in searcher.Get() )
            {
                availableCards.Add(m["Name"].ToString());
            }
            return availableCards;
        }
    }
}
