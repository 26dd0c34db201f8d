/*
 * Holds a user's profile settings: contact data, position, department, photo file, and two
 * two-factor authentication flags.
 */
namespace TORLATIX.ValvaRia.WebIntegration.Model
{
    public class WebSettingsUserModel
    {
        public string Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string Position { get; set; }
        public string Department { get; set; }
        public string PhotoFileName { get; set; }
        public string PhotoFilePath { get; set; }
        public bool IsTwoFactorAuthentication { get; set; }
        public bool IsTwoFactorAuthenticationEnabled { get; set; }
    }
}
