/*
 * Result of a fingerprint attempt: the hash text plus two status flags.
 */
namespace TORLATIX.Net.Licensing.Models
{
	public class FingerPrintInformation
	{
		public string Value { get; set; }
		public bool IsWithoutSerialNumber { get; set; }
		public bool FingerPrintCreationFailed { get; set; }
	}
}
