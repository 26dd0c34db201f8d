/*
 * Reply to a unique-name request; GetUniqueWorkOrderName returns ProjectName from it.
 */
namespace TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterpriseApi.Model
{
    public class UniqueWorkOrderNameResult
    {
        public string ProjectName { get; set; }
    }
}
