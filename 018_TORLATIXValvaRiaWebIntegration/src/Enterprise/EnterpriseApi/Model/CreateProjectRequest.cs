/*
 * Request body for creating a work order under a master project. It is built by
 * EnterpriseProjectApiService.CreateProject.
 */
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterpriseApi.Model
{
    public class CreateProjectRequest
    {
        public string ConnectionId { get; set; }
        public double[] LocationPoint { get; set; }
        public Guid? MasterProjectId { get; set; }
        public string Name { get; set; }
        public List<string> SelectedSectionFeatures { get; set; }
        public List<string> SelectedNodeFeatures { get; set; }
    }
}
