/*
 * Reply to an upload type change; a missing reply is read as false.
 */
namespace TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterpriseApi.Model
{
    public class UpdateProjectUploadTypeResult
    {
        public bool IsSuccessful { get; set; }
    }
}
