/*
 * Settings read by both VivaxApiClient and VivaxApiTokenProvider. AuthenticationTimeoutInSeconds
 * is both the sign-in HTTP timeout and the renewal margin.
 */
namespace TORLATIX.ValvaRia.VivaxApiClient
{
    public class VivaxApiClientOptions
    {
        public string BaseApiAddress { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public int AuthenticationTimeoutInSeconds { get; set; }
        public bool RefreshTokenAutomatically { get; set; }
        public string TiffCorrectionPath { get; set; }
    }
}
