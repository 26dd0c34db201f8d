/*
 * Shape of the sign-in response. UserWithToken wraps the signed-in User and its Token.
 * VivaxApiTokenProvider reads only the token and ignores the user fields.
 */
namespace TORLATIX.ValvaRia.VivaxApiClient
{
    public class User
    {
        public int id { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string displayName { get; set; }
        public string email { get; set; }
        public int companyId { get; set; }
        public int roleId { get; set; }
        public int[] roleIds { get; set; }
        public int teamId { get; set; }
        public int legalConsent { get; set; }
        public string sessionId { get; set; }
    }

    public class UserWithToken
    {
        public User user { get; set; }
        public Token token { get; set; }
    }

}
