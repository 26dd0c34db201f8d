/*
 * Check reply read by CheckLicense and GetLicense; its NotificationLink is opened only after an OK
 * status.
 */
namespace TORLATIX.Net.ValvariaLicensing.API.Models
{
    public class CheckResponse : BaseResponse
    {
        private string notificationLink;

        public string NotificationLink
        {
            get => this.notificationLink;
            set => this.notificationLink = value;
        }

    }
}
