/*
 * Reply to a status change, whose ChangeProjectStatusResult is passed out by
 * UpdateWorkOrderStatus.
 */
using System;

namespace TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterpriseApi.Model
{
    public class UpdateWrokOrderStatusResult
    {
        public Guid? ProjectId { get; set; }
        public ChangeProjectStatusResult ChangeProjectStatusResult { get; set; }
    }
}
