/*
 * Carries paging, sorting, filtering and date-range settings for a project query. Page starts at 1
 * and Filter at an empty string. PageSize and the option fields start at 0, and the other
 * references start at null.
 */
using System;

namespace TORLATIX.ValvaRia.WebIntegration.Model
{
    public class ProjectSearch
    {
        public int Page { get; set; } = 1;
        public Guid[] ProjectIds { get; set; }
        public VXFilterOption? VXFilter { get; set; }
        public int PageSize { get; set; }
        public string SortBy { get; set; }
        public string SortDirection { get; set; }
        public string Filter { get; set; } = string.Empty;
        public int ProjectOption { get; set; }
        public int EnterpriseOption { get; set; }
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
        public bool Archive { get; set; }
        public string SelectedGroup { get; set; }
        public AdvancedProjectFilterParameters AdvancedProjectFilterParameters { get; set; }
    }

    public class AdvancedProjectFilterParameters 
    {

    }

}
