/*
 * Pairs a list of projects in a thread-marshalling binding list with a total count.
 */
namespace TORLATIX.ValvaRia.WebIntegration.Model
{
    public class ProjectsInfo
    {
        public BindingListInvoked<ProjectInfo> Projects { get; set; }

        public int ProjectsTotalCount { get; set; }
    }
}
