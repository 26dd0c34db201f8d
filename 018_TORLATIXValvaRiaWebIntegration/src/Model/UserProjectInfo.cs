/*
 * Extends a user-to-project pairing with the project's name and an assignment flag.
 */
namespace TORLATIX.ValvaRia.WebIntegration.Model
{
    public class UserProjectInfo : UserToProject
    {
        public string ProjectName { get; set; }
        public bool IsAssigned { get; set; }
    }
}
