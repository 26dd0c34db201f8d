/*
 * One history entry of a work order: who changed it, when, to which status, from which source, and
 * on which truck.
 */
using System;

namespace TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterpriseApi.Model
{
    public class WorkOrderHistoryModel
    {
        public string UserName { get; set; }
        public DateTime Date { get; set; }
        public EnterpriseProjectStatus Status { get; set; }
        public EnterpriseSource Source { get; set; }
        public string TruckName { get; set; }

    }
}
