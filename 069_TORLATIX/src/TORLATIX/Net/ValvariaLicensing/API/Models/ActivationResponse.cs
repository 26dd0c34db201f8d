/*
 * Activation reply; after an OK status, SubmitActivation opens a non-empty NotificationLink only
 * if it is an absolute http or https URI.
 */
namespace TORLATIX.Net.ValvariaLicensing.API.Models
{
    public class ActivationResponse : BaseResponse
    {
        private string notificationLink;

        public string NotificationLink
        {
            get => this.notificationLink;
            set => this.notificationLink = value;
        }

    }
}
