/*
 * Request and response types of the licensing server. Each request fixes its Type by override, so
 * the event kind follows from the class that is built.
 */
namespace TORLATIX.Net.ValvariaLicensing.API.Models
{
    public class CheckRequest : BaseRequest
    {
        public override LicenseEventType Type => LicenseEventType.Check;

        public int LicenseNumber { get; set; }
    }

    public class DeactivationRequest : BaseRequest
    {
        public override LicenseEventType Type => LicenseEventType.Deactivation;

        public int LicenseNumber { get; set; }

        public string AlternativeEmail { get; set; }
    }

    /// <summary>
    /// Adds ActivationCode to the Status, ErrorReason and LicenseXML fields of BaseResponse.
    /// </summary>
    public class DeactivationResponse : BaseResponse
    {
        public string ActivationCode { get; set; }
    }

    /// <summary>
    /// Parts of the request context; the builder leaves them out, as nothing fills them.
    /// </summary>
    public class RequestProduct
    {
    }

    public class RequestComputer
    {
    }

    public class RequestLicense
    {
    }

    public class Issues
    {
    }
}
