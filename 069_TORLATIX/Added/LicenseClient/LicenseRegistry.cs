/*
 * Stores a LicenseSnapshot in a text file and reads it back. SaveLicense writes three name=value
 * lines in invariant culture, ReadLicense parses them, and ClearStoredLicense deletes the file.
 * SettingsFolder is internal so that LicenseFileStore keeps license.xml in the same folder.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace LicenseClient
{
	/// <summary>
	/// Keeps the licence snapshot in the licence cache file (TORLATIXSettings\settings.data in the
	/// common documents, the file the SystemInfo tool deletes to clear the licence cache), one
	/// "name=value" line per field. No file means no licence.
	/// </summary>
	internal class LicenseRegistry
	{
		internal static string SettingsFolder =>
			Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "TORLATIXSettings");

		private static string SettingsFile => Path.Combine(SettingsFolder, "settings.data");

		public LicenseSnapshot ReadLicense()
		{
			if (!File.Exists(SettingsFile))
			{
				return null;
			}

			try
			{
				// Splitting at the first '=' keeps any later '=' in the value. A line without '=',
				// or a name given twice, throws here, and the catch turns that into a corrupted
				// snapshot.
				var values = File.ReadAllLines(SettingsFile).Select(l => l.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => p[1]);
				// A missing name or a non-integer number also throws. An empty LastOnline reads as
				// null, which is what SaveLicense writes for a null value.
				return new LicenseSnapshot
				{
					LicenseNumber = int.Parse(values[nameof(LicenseSnapshot.LicenseNumber)], CultureInfo.InvariantCulture),
					LastLicenseNumber = int.Parse(values[nameof(LicenseSnapshot.LastLicenseNumber)], CultureInfo.InvariantCulture),
					LastOnline = values[nameof(LicenseSnapshot.LastOnline)].Length == 0 ? (DateTimeOffset?)null
						: DateTimeOffset.Parse(values[nameof(LicenseSnapshot.LastOnline)], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind)
				};
			}
			catch (Exception e)
			{
				LogHelper.ErrorWithException("Licence cache {0} cannot be read", e, SettingsFile);
				// Damage is reported, not thrown, and callers tell it from a missing file (null)
				// by IsCorrupted.
				return new LicenseSnapshot { IsCorrupted = true };
			}
		}

		public void SaveLicense(LicenseSnapshot snapshot)
		{
			Directory.CreateDirectory(SettingsFolder);
			// The "o" format keeps the offset, so a time two hours ahead of UTC reads back with
			// +02:00.
			File.WriteAllLines(SettingsFile, new[]
			{
				nameof(LicenseSnapshot.LicenseNumber) + "=" + snapshot.LicenseNumber.ToString(CultureInfo.InvariantCulture),
				nameof(LicenseSnapshot.LastLicenseNumber) + "=" + snapshot.LastLicenseNumber.ToString(CultureInfo.InvariantCulture),
				nameof(LicenseSnapshot.LastOnline) + "=" + (snapshot.LastOnline?.ToString("o", CultureInfo.InvariantCulture) ?? string.Empty)
			});
		}

		public void ClearStoredLicense()
		{
			if (File.Exists(SettingsFile))
			{
				File.Delete(SettingsFile);
			}
		}
	}
}
