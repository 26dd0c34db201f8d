using System.IO;
using TORLATIX.Net.Licensing.Models;

namespace LicenseClient
{
	/// <summary>
	/// Keeps the licence XML the licence server sends in license.xml beside the licence cache, and
	/// reads it back through the licence XML reader. No file means no licence.
	/// </summary>
	internal class LicenseFileStore
	{
		private readonly LicenseXmlReader reader;

		public LicenseFileStore(LicenseXmlReader reader, string fingerprint)
		{
			this.reader = reader;
		}

		private static string LicenseFile => Path.Combine(LicenseRegistry.SettingsFolder, "license.xml");

		public License LoadLicense()
		{
			return File.Exists(LicenseFile) ? reader.ParseLicense(File.ReadAllText(LicenseFile)) : null;
		}

		public void SaveLicense(string licenseXml)
		{
			Directory.CreateDirectory(LicenseRegistry.SettingsFolder);
			File.WriteAllText(LicenseFile, licenseXml);
		}

		/// <summary>
		/// Takes in the licence file the user chose (its path), as the stored licence.
		/// </summary>
		public License ImportLicense(string licenseFilePath)
		{
			var licenseXml = File.ReadAllText(licenseFilePath);
			SaveLicense(licenseXml);
			return reader.ParseLicense(licenseXml);
		}

		public void DeleteLicense()
		{
			if (File.Exists(LicenseFile))
			{
				File.Delete(LicenseFile);
			}
		}
	}
}
