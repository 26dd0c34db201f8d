// The enterprise group of the main window's project list (113 ProjectListControl): the signed-in
// enterprise user's work orders whose projects are on this machine. Written from its caller in 113.
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.LOGIC.ProjectList;
using TORLATIX.ValvaRia.WebIntegration.Enterprise;
using TORLATIX.ValvaRia.WebIntegration.Enterprise.Repository;

namespace TORLATIX.ValvaRia.WebIntegration.UI.Enterprise
{
    public class EnterpriseProjectListService
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.WebIntegration.UI.Enterprise.EnterpriseProjectListService";
        public const string GROUP_NAME = "Enterprise";

        /// <summary>The enterprise group of the list, with the work orders it held when last made.</summary>
        public ProjectListGroupItem Group { get; } = new ProjectListGroupItem(GROUP_NAME)
        {
            DisplayName = Translation.Txt(CLASS_NAME, "GroupCaption", "Enterprise"),
        };

        /// <summary>The group of the work orders on this machine; null without enterprise access.</summary>
        public ProjectListGroupItem CreateEnterpriseLocalGroup()
        {
            if (!EnterpriseWebConnector.Instance.IsLogged || !EnterpriseWebConnector.Instance.HasEnterpriseAccess)
                return null;

            Group.Projects = EnterpriseUserProjectRepository.Execute(repository => repository.WorkOrders
                .Where(w => w.ProjectInfo?.IsOnVX == true)
                .Select(w => new ProjectListItem(w.Name, w.ProjectId) { Path = w.ProjectInfo.ProjectFolderName })
                .ToList());
            return Group;
        }
    }
}
