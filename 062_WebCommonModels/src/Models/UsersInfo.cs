/*
 * Users together with a total count and, for three modes, the seat totals next to the seats in
 * use.
 */
using System.Collections.Generic;

namespace Web.CommonModels.Models
{
    public class UsersInfo
    {
        public List<UserInfo> Users { get; set; }
        public int UsersTotalCount { get; set; }
        /// <summary>
        /// Each mode has a pair of a seat total and a used count; nothing here checks that used
        /// stays within the total.
        /// </summary>
        public int FlexModeSeats { get; set; }
        public int UsedFlexModeSeats { get; set; }
        public int EnterpriseModeSeats { get; set; }
        public int UsedEnterpriseModeSeats { get; set; }
        public int MobileAppModeSeats { get; set; }
        public int UsedMobileAppModeSeats { get; set; }
    }
}
