/*
 * Holds a login name and password pair.
 */
namespace TORLATIX.ValvaRia.WebIntegration.Model
{
    public class WebUserCredentialModel
    {
		public string Login { get; set; }
        public string Password { get; set; }
    }
}
