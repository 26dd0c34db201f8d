/*
 * Reply listing a department's user-defined statuses, which GetUserDefineStatusID searches by
 * code.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model
{
    public class UserDefinedStatusResponse
    {
        public List<UserDefinedStatus> UserDefinedStatuses { get; set; }
        public int TotalCount { get; set; }

    }
}
