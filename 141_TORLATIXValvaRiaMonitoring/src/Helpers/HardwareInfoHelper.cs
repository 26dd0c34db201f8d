/*
 * Lists the names of installed display adapters by querying the WMI class Win32_VideoController.
 * The searcher, the result collection and each returned object are disposed after use, and the
 * list holds one name per returned adapter.
 */
using TORLATIX.Core.Logs;
using System.Collections.Generic;
using System.Management;

namespace TORLATIX.ValvaRia.Monitoring.Helpers
{
    public class HardwareInfoHelper
    {
        public List<string> GetAvailableVideoCards()
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from Win32_VideoController"))
            using (ManagementObjectCollection results = searcher.Get())
            {
                var availableCards = new List<string>();
                foreach(ManagementObject m in results )
                {
                    using (m)
                    {
                        availableCards.Add(m["Name"].ToString());
                    }
                }
                return availableCards;
            }
        }
    }
}
