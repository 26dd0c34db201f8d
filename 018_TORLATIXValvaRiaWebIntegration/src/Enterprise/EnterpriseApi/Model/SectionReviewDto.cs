/*
 * Review row for one section of a project, including its highest grades, returned by
 * GetSectionsReviewAsync.
 */
using System;

namespace TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterpriseApi.Model
{
    public class SectionReviewDto
    {
        public Guid Id { get; set; }
        public string Key { get; set; }
        public string AssetReferenceId { get; set; }
        public DateTime? InspectionDate { get; set; }
        public DateTime? PreviousInspectionDate { get; set; }
        public decimal? HighestStructuralGrade { get; set; }
        public decimal? HighestOperationalGrade { get; set; }
        public bool Approved { get; set; }
    }
}
