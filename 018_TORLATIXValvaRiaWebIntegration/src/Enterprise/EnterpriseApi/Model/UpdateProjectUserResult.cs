/*
 * Reply to an operator assignment; Success drives UpdateWorkOrderAssignedUser's result.
 */
namespace TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterpriseApi.Model
{
    public class UpdateProjectUserResult
    {
        public bool Success { get; set; }
    }
}
