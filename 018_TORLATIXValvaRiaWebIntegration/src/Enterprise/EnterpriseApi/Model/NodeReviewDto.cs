/*
 * Review row for one node of a project, returned by GetNodesReviewAsync.
 */
using System;

namespace TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterpriseApi.Model
{
    public class NodeReviewDto
    {
        public Guid Id { get; set; }
        public string Key { get; set; }
        public string AssetReferenceId { get; set; }
        public DateTime? InspectionDate { get; set; }
        public DateTime? PreviousInspectionDate { get; set; }
        public bool Approved { get; set; }
    }
}
