/*
 * Activation request body: SubmitActivation builds it through RequestBuilder.CreateRequest, then
 * sets ActivationCode to the licence key it was given.
 */
namespace TORLATIX.Net.ValvariaLicensing.API.Models
{
    public class ActivationRequest : BaseRequest
    {
        private string activationCode;

        public override LicenseEventType Type => LicenseEventType.Activation;

        public string ActivationCode
        {
            get => this.activationCode;
            set => this.activationCode = value;
        }

    }
}
