/*
 * Declares the licence operations: activation with an alias, key check, update keys, release,
 * fetching the licence online or not, and the fingerprint.
 */
using TORLATIX.Net.Licensing.Models;

namespace LicenseClient
{

	internal interface ILicenseService
	{
		
		TORLATIX.Net.Net.ActivateLicenseResult SubmitActivation(string activationCode, string alias);
		
		bool CheckLicense(string licenseKey);
		
		void ApplyUpdate(string updateKey);
		
		TORLATIX.Net.Net.DeactivateLicenseResult ReleaseLicense(string alternativeEmail = "");
		
		License GetLicense(bool forceOnline, string licenseKey = null);
		
		string GetFingerprint();
		
		string CreateUpdateKey(string licenseKey, string parameters);
	}
}
