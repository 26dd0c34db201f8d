/*
 * Body asking for the creation progress of several work orders within one master project.
 */
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterpriseApi.Model
{
    public class CreateWorkOrderProgressRequest
    {
        public List<Guid> WorkOrderIds { get; set; }
        public Guid MasterProjectId { get; set; }
    }
}
