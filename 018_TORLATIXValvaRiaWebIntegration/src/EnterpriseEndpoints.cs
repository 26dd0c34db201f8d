/*
 * Relative paths for API calls, browser routes and login pages. Segments in braces such as
 * {workOrderId} are placeholders that callers fill with string Replace before sending.
 */
namespace TORLATIX.ValvaRia.WebIntegration
{
    public static class EnterpriseEndpoints
    {
        public const string PROJECTS_STATUS = "projects/status";
        public const string PROJECT_OPERATOR = "project/operator";
        public const string PROJECTS_TRUCK = "projects/truck";
        public const string PROJECTS = "projects";
        public const string MASTER_PROJECTS = "masterProjects";
        /// <summary>
        /// Only {webProjectId} is substituted, by GetWorkOrderDetailsAsync.
        /// </summary>
        public const string PROJECT = "projects/{webProjectId}";
        public const string SECTIONS_REVIEW = "companies/{companyId}/projects/{projectId}/sections/review";
        public const string NODE_REVIEW = "companies/{companyId}/projects/{projectId}/nodes/review";
        public const string SAVE_PROGRESS = "project/save/progress";
        public const string UPDATE_UPLOAD = "project/update/upload";
        public const string UPDATE_METADATA = "project/update/metadata";
        public const string PROJECT_UNIQUE_NAME = "projects/uniqueName";
        public const string PROJECTS_PROGRESS = "projects/progress";
        public const string WORKORDER_CHECK_DOWNLOAD = "projects/{workOrderId}/check-download";
        public const string WORKORDER_HISTORY = "projects/{workOrderId}/history";
    }

    /// <summary>
    /// Routes into the web front end; the part after # is a client-side route.
    /// </summary>
    public static class FrontendEnterpriseEndpoints
    {
        public const string MAP_JOB_MANAGEMENT_FALSE = "enterprise/#/app/map/job-management/false";
        public const string INSPECTION_MANAGER_PROJECT = "enterprise/#/app/inspection-manager/project/{workOrderId}";
        public const string UPGRADE_ACCOUNT_FLEX = "#/app/upgrade-account/flex";
    }

    /// <summary>
    /// Login and logout routes of the shared login front end.
    /// </summary>
    public static class CommonLoginFrontend
    {
        public const string LOGIN = "login/#/login";
        public const string LOGOUT = "login/#/logout";
    }
}
