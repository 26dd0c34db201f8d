namespace TORLATIX.Net.ValvariaLicensing.API.Models
{
    /// <summary>
    /// Common envelope of the licensing server's answers: OK with the licence XML, or ERROR with
    /// a reason.
    /// </summary>
    public abstract class BaseResponse
    {
        public ResponseStatus Status { get; set; }

        public ErrorReason? ErrorReason { get; set; }

        public string LicenseXML { get; set; }
    }
}
