/*
 * Token pair from sign-in and refresh; expiresIn holds seconds as text.
 */
namespace TORLATIX.ValvaRia.VivaxApiClient
{
    public class Token
    {
        public string access { get; set; }
        public string refresh { get; set; }
        public string expiresIn { get; set; }
    }
}
