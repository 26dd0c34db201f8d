using System;
using System.Xml.Linq;
using TORLATIX.Net.Licensing.Models;

namespace LicenseClient
{
	/// <summary>
	/// Reads a licence XML. A licence is signed by the licence server; its layout and the key that
	/// verifies it are not in the sources, so no licence verifies here: a well-formed licence reads
	/// as InvalidSignature, anything else as Invalid, both without a key.
	/// </summary>
	internal class LicenseXmlReader
	{
		public LicenseXmlReader(string fingerprint, string supportEmail)
		{
		}

		public License ParseLicense(string licenseXml)
		{
			var license = new License(null, false);
			try
			{
				XDocument.Parse(licenseXml);
				license.LicenseStatus = LicenseStatus.InvalidSignature;
			}
			catch (Exception e)
			{
				LogHelper.ErrorWithException("Licence XML cannot be read", e, null);
			}

			return license;
		}
	}
}
