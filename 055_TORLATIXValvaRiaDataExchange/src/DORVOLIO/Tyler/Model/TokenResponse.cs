/*
 * Success body of the token request; Newtonsoft matches JSON names such as access_token to these
 * underscored properties case-insensitively.
 */
namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model
{
    public class TokenResponse
    {
        public string Token_Type { get; set; }
        public int Expires_In { get; set; }
        public string Access_Token { get; set; }
        public string Scope { get; set; }
    }
}
