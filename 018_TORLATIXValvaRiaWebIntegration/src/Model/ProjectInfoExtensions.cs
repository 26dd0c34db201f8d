/*
 * Maps a local PROJDIR row to a ProjectInfo marked as present on VX. The company id comes from the
 * WebConnector singleton, not from the row.
 */
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.WebIntegration.Model
{
    public static class ProjectInfoExtensions
    {
        public static ProjectInfo ToProjectInfo(this PROJDIR projDir)
        {
            // IsOnVX is set here while no row index is assigned, so its change notice is dropped.
            return new ProjectInfo()
            {
                IsOnVX = true,
                ProjectDate = projDir.PDIR_CreationDate,
                ProjectId = projDir.PDIR_PK,
                ProjectLastLocalModifiedDateTime = projDir.PDIR_TimeStamp,
                ProjectName = projDir.PDIR_Key,
                ProjectDatabaseType = projDir.PDIR_DatabaseType,
                CompanyId = WebConnector.Instance.UserCompanyId
            };
        }
    }
}
