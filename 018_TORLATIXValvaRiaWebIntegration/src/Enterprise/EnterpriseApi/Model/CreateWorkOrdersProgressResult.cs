/*
 * Creation progress of one work order. It is read through two derived flags that depend on whether
 * a job type is still set.
 */
using System;

namespace TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterpriseApi.Model
{
    public class CreateWorkOrdersProgressResult
    {
        /// <summary>
        /// True only when no job is running and progress is 0.
        /// </summary>
        public bool IsFailed => ProjectJobType == null && Progress == 0;
        /// <summary>
        /// Example: ProjectJobType null with Progress 100 counts as completed. Null with 40, or any
        /// set job type, makes both flags false.
        /// </summary>
        public bool IsCompleted => ProjectJobType == null && Progress == 100;
        public ProjectJobType? ProjectJobType { get; set; }
        public int Progress { get; set; }
        public Guid WorkOrderId { get; set; }
    }
}
