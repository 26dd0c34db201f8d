/*
 * Notification codes for connector problems, numbered from 1001 to 1008 without gaps so their
 * integer values stay fixed.
 */
namespace TORLATIX.ValvaRia.WebIntegration
{
    public enum WebConnectorNotificationEnum
    {
        NoConfig = 1001,

        CouldNotConnect = 1002,

        LogoutFailed = 1003,

        NoFtpSettings = 1004,

        NoAmazonSettings = 1005,

        ErrorMessageFomServer = 1006,

        NoValvaRiaServiceSettings = 1007,

        NoValvaRiaServiceAuthorized = 1008
    }
}
