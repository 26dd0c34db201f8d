using System;
using TORLATIX.Net.Licensing.Models;

namespace LicenseClient
{
	/// <summary>
	/// What the licence registry keeps of the licence last applied: its number and when the
	/// server last confirmed it. A damaged store reads back as IsCorrupted.
	/// </summary>
	internal class LicenseSnapshot
	{
		public LicenseSnapshot()
		{
		}

		/// <summary>
		/// An imported licence (offline update) was not confirmed online, so it has no LastOnline.
		/// </summary>
		public LicenseSnapshot(License license, bool imported, DateTimeOffset timestamp)
		{
			LicenseNumber = int.TryParse(license?.Key, out var number) ? number : -1;
			LastLicenseNumber = LicenseNumber;
			LastOnline = imported ? (DateTimeOffset?)null : timestamp;
		}

		public int LicenseNumber { get; set; } = -1;

		public int LastLicenseNumber { get; set; } = -1;

		public DateTimeOffset? LastOnline { get; set; }

		public bool IsCorrupted { get; set; }
	}
}
