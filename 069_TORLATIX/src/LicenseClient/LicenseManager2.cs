using System;
using App.Resources;
using TORLATIX.Net.Licensing.Models;
using TORLATIX.Net.Licensing.Utils;
using static TORLATIX.Net.Net;
using TORLATIX.Net.ValvariaLicensing.API.Models;

namespace LicenseClient
{
	/// <summary>
	/// Class LicenseManager2.
	/// </summary>
	internal class LicenseManager2 : ILicenseService
	{
		private readonly FingerPrintInformation fingerPrintInformation;
		private readonly LicenseRegistry licenseRegistry;
		private readonly LicenseFileStore licenseFileStore;
		private readonly LicenseXmlReader licenseXmlReader;
		private readonly RequestBuilder requestBuilder;
		private readonly WebIntegrationConfig webIntegrationConfig;
		private readonly string supportEmail;
		private string updateApiAddress;

		/// <summary>
		/// Initializes a new instance of the <see cref="LicenseManager2"/> class.
		/// </summary>
		public LicenseManager2(string updateApiAddress, string supportEmail, FingerPrintInformation fpInformation, WebIntegrationConfig config)
		{
			// ReSharper disable once UseObjectOrCollectionInitializer
			licenseRegistry = new LicenseRegistry();
			fingerPrintInformation = fpInformation;
			licenseXmlReader = new LicenseXmlReader(fpInformation.Value, supportEmail);
			licenseFileStore = new LicenseFileStore(licenseXmlReader, fpInformation.Value);
			requestBuilder = new RequestBuilder(supportEmail, fpInformation);
			webIntegrationConfig = config != null ? config : WebIntegrationConfigProvider.GetConfig(null);
			this.updateApiAddress = updateApiAddress;
			this.supportEmail = supportEmail;
		}

		/// <summary>
		/// Activates the license.
		/// Based on a license activation code, registers the user's hardware and associates it with a license, thus activating the license.
		/// </summary>
		/// <param name="licenseKey">The license activation code.</param>
		/// <returns><see cref="ActivateLicenseResult"/>.</returns>
		public ActivateLicenseResult SubmitActivation(string licenseKey, string updateApiAddress)
		{
			// Each online call overwrites the stored API address, which later requests built in
			// ReleaseLicense and GetLicense then reuse.
			this.updateApiAddress = updateApiAddress;
			var license = licenseFileStore.LoadLicense();
			var settingsContext = licenseRegistry.ReadLicense();

			var request = requestBuilder.CreateRequest<ActivationRequest>(license, settingsContext, this.updateApiAddress);
			request.ActivationCode = licenseKey;

			var handler = new WebLicenseClient<ActivationRequest, ActivationResponse>(webIntegrationConfig, StringTable.LookupString912(), StringTable.LookupString913(), request);
			var response = handler.PostRequest();
			if (response?.Status != ResponseStatus.OK)
			{
				// A null response is reported as a connection problem and also clears the local
				// license.
				HandleLicensingError(string.Format(StringTable.LookupString914(), response?.ErrorReason ?? ErrorReason.connection_problem));
				return new ActivateLicenseResult(response?.ErrorReason ?? ErrorReason.connection_problem);
			}

			// The license is persisted before the maintenance check, so an
			// insufficient-maintenance license stays stored.
			var result = HandleResponse(response.LicenseXML);
			result.NotificationLink = response.NotificationLink;
			OpenNotificationLink(response.NotificationLink);

			if (result.LicenseStatus == LicenseStatus.InvalidInsufficientMaintenance)
			{
				return new ActivateLicenseResult(ActivateLicenseResult.ActivateLicenseStatus.InsufficientMaintenance);
			}

			return new ActivateLicenseResult(result.Key);
		}

		/// <summary>
		/// Deactivates this instance.
		/// Deactive the user's hardware and disassociates it from the license and resetting the license.
		/// </summary>
		/// <returns>DeactivateLicenseResult.</returns>
		public DeactivateLicenseResult ReleaseLicense(string alternativeEmail = "")
		{
			var license = licenseFileStore.LoadLicense();
			var settings = licenseRegistry.ReadLicense();
			if (settings == null)
			{
				return null;
			}

			var request = requestBuilder.CreateRequest<DeactivationRequest>(license, settings, this.updateApiAddress);
			request.LicenseNumber = settings.LicenseNumber;
			if (!string.IsNullOrEmpty(alternativeEmail))
			{
				request.AlternativeEmail = alternativeEmail;
			}

			var handler = new WebLicenseClient<DeactivationRequest, DeactivationResponse>(webIntegrationConfig, StringTable.LookupString915(), StringTable.LookupString916(), request);
			var response = handler.PostRequest();
			if (response?.Status == ResponseStatus.OK)
			{
				// On successful release the local license is wiped through the error path, which
				// only logs and clears.
				HandleLicensingError(StringTable.LookupString917());
				return new DeactivateLicenseResult(response.ActivationCode);
			}

			return new DeactivateLicenseResult(response?.ErrorReason ?? ErrorReason.connection_problem);
		}

		/// <summary>
		/// Checks the license.
		/// Checks if the active license is still valid, returns true if it is still valid, and false if it is no longer valid.
		/// </summary>
		/// <returns><c>true</c> if the license is still valid, <c>false</c> otherwise.</returns>
		public bool CheckLicense(string updateApiAddress)
		{
			this.updateApiAddress = updateApiAddress;
			var license = licenseFileStore.LoadLicense();
			var settings = licenseRegistry.ReadLicense();

			var request = requestBuilder.CreateRequest<CheckRequest>(license, settings, this.updateApiAddress);
			// Throws when no registry snapshot exists, because settings is dereferenced without a
			// null check.
			request.LicenseNumber = settings.LicenseNumber;

			var handler = new WebLicenseClient<CheckRequest, CheckResponse>(webIntegrationConfig, StringTable.LookupString918(), StringTable.LookupString919(), request);
			var response = handler.PostRequest();

			var status = response?.Status == ResponseStatus.OK;
			if (status)
			{
				OpenNotificationLink(response.NotificationLink);
			}

			return status;
		}

		/// <summary>
		/// Validates the license.
		/// Check to see if the license is valid, and if the licensing is took place.
		/// </summary>
		/// <param name="offlineCheck">If set to `true` will only check license information locally (offline).</param>
		/// <returns>The license object.<see cref="License"/>.</returns>
		public License GetLicense(bool offlineCheck, string currentProductVersion = null)
		{
			if (fingerPrintInformation.FingerPrintCreationFailed)
			{
				return null;
			}

			var license = licenseFileStore.LoadLicense();
			var settings = licenseRegistry.ReadLicense();

			// Check license number - has to be the same
			if ((settings == null) || (int.TryParse(license?.Key, out var lkey) && lkey != settings.LicenseNumber))
			{
				HandleLicensingError(StringTable.LookupString920());
				return null;
			}

			// Nothing to do, license is invalid
			if ((license != null) && (!license.Valid) && (license.LicenseStatus != LicenseStatus.InvalidInsufficientMaintenance))
			{
				// Invalid licenses have their file deleted but are still returned so the caller
				// can read the status. Insufficient maintenance is exempt and kept.
				licenseFileStore.DeleteLicense();
				return license;
			}

			// License accidentally modified
			if (settings.IsCorrupted)
			{
				HandleLicensingError(StringTable.LookupString921());
				return null;
			}

			if (offlineCheck && license != null)
			{
				// The maintenance status is preserved over the offline-days computation.
				if (license.LicenseStatus != LicenseStatus.InvalidInsufficientMaintenance)
				{
					license.LicenseStatus = GetOfflineState(license, settings);
				}

				return license;
			}

			// Online check
			var request = requestBuilder.CreateRequest<CheckRequest>(license, settings, this.updateApiAddress);
			request.LicenseNumber = settings.LicenseNumber;

			var handler = new WebLicenseClient<CheckRequest, CheckResponse>(webIntegrationConfig, StringTable.LookupString918(), StringTable.LookupString919(), request);
			var response = handler.PostRequest();

			if (response?.Status == ResponseStatus.OK)
			{
				var result = HandleResponse(response.LicenseXML);
				// Modified reports a version change relative to the previously stored file, and is
				// true when there was none.
				result.Modified = license?.Version != result.Version;
				result.NotificationLink = response.NotificationLink;
				OpenNotificationLink(response.NotificationLink);
				return result;
			}

			if (response == null)
			{
				LogHelper.Error(StringTable.LookupString922(), null);

				// Offline fallback
				if (license != null)
				{
					// With no server answer, the remaining offline grace decides the status
					// instead of failing.
					license.LicenseStatus = GetOfflineState(license, settings);
				}

				return license;
			}

			LogHelper.Error(string.Format(StringTable.LookupString923(), response.Status, request.RequestId), null);

			// Something happended on the licensing host
			if (license != null)
			{
				// ErrorReason.Value throws when a non-OK response carries no reason.
				license.LicenseStatus = GetOfflineState(response.ErrorReason.Value);
			}

			HandleLicensingError(string.Format(StringTable.LookupString924(), response.Status, license?.LicenseStatus));
			return license;
		}

		/// <summary>
		/// Creates an encrypted key from the location identifier and the customer number.
		/// </summary>
		/// <param name="locationId">The location identifier.</param>
		/// <param name="customerNumber">The customer number.</param>
		/// <returns>System.String.</returns>
		public string CreateUpdateKey(string locationId, string customerNumber)
		{
			if (!string.IsNullOrEmpty(customerNumber))
			{
				// The customer number is joined to the location id with the looked-up separator
				// before encryption.
				locationId = locationId + StringTable.GetCachedString471() + customerNumber;
			}

			return RsaCrypto.EncryptWithPublicKey(
				string.Format(StringTable.LookupString925(), locationId, StringTable.GetCachedString476(), 1, supportEmail),
				LicenseConstants.tokenFormat);
		}

		/// <summary>
		/// Imports the given license and stores it.
		/// </summary>
		public void ApplyUpdate(string licenseData)
		{
			var license = licenseFileStore.ImportLicense(licenseData);
			licenseRegistry.SaveLicense(new LicenseSnapshot(license, true, DateTimeOffset.UtcNow));
		}

		/// <summary>
		/// Gets the license key.
		/// </summary>
		/// <returns>System.String.</returns>
		public string GetFingerprint()
		{
			var settings = licenseRegistry.ReadLicense();
			if (settings == null || settings.LastLicenseNumber == -1)
			{
				return StringTable.LookupString804();
			}

			// Zero-padded to five digits, for example 42 becomes "00042". A value of -1 means none
			// and gets the fallback string.
			return settings.LastLicenseNumber.ToString().PadLeft(5, '0');
		}

		private void HandleLicensingError(string message)
		{
			LogHelper.Info(StringTable.LookupString926() + message, null);

			licenseRegistry.ClearStoredLicense();
			licenseFileStore.DeleteLicense();
		}

		private License HandleResponse(string licenseXmlContent)
		{
			var license = licenseXmlReader.ParseLicense(licenseXmlContent);

			licenseFileStore.SaveLicense(licenseXmlContent);
			licenseRegistry.SaveLicense(new LicenseSnapshot(license, false, DateTimeOffset.UtcNow));

			return license;
		}

		private static LicenseStatus GetOfflineState(License license, LicenseSnapshot settingsContext)
		{
			if (settingsContext.LastOnline.HasValue)
			{
				// Days left are the grace days added to the last online time, minus now, floored.
				// For example, 30 grace days with 29.5 days elapsed gives 0, which is still valid;
				// past 30 days it becomes negative and revalidation is required. Without a
				// LastOnline the result is always ValidOffline.
				var diff = settingsContext.LastOnline.Value.AddDays(license.NumberOfDaysToReactivationNeeded) - DateTimeOffset.UtcNow;
				license.NumberOfDaysOfflineLeft = (int)Math.Floor(diff.TotalDays);

				if (license.NumberOfDaysOfflineLeft < 0)
				{
					return LicenseStatus.RequiresRevalidation;
				}
			}

			return LicenseStatus.ValidOffline;
		}

		/// <summary>
		/// Gets the State of the offline.
		/// </summary>
		/// <param name="errorReason">The errorReason.</param>
		/// <returns>The matching <see cref="LicenseStatus"/>.</returns>
		private static LicenseStatus GetOfflineState(ErrorReason errorReason)
		{
			switch (errorReason)
			{
				case ErrorReason.validation_error:
				case ErrorReason.wrong_number:
					return LicenseStatus.InvalidRegistryModified;

				case ErrorReason.not_activated:
					return LicenseStatus.InvalidNotActive;

				case ErrorReason.hardware_id_changed:
					return LicenseStatus.InvalidHardwareIdChanged;

				case ErrorReason.license_deleted:
					return LicenseStatus.InvalidNotExist;

				case ErrorReason.unsupported_api_version:
					return LicenseStatus.InvalidUnSupportedVersion;

				case ErrorReason.unsupported_product:
					return LicenseStatus.InvalidUnSupportedVersion;

				case ErrorReason.multi_seats_denied:
					return LicenseStatus.InvalidMultiSeatsDenied;

				default:
					return LicenseStatus.Unknown;
			}
		}

		/// <summary>
		/// Tries to open the notification link using the browser of the user.
		/// </summary>
		/// <param name="notificationLink">The <see cref="string"/> to be opened.</param>
		private static void OpenNotificationLink(string notificationLink)
		{
			if (!string.IsNullOrEmpty(notificationLink))
			{
				// Only absolute http or https links are handed to the shell, so other schemes
				// cannot launch local handlers.
				if (!Uri.TryCreate(notificationLink, UriKind.Absolute, out var notificationUri)
					|| (notificationUri.Scheme != Uri.UriSchemeHttp && notificationUri.Scheme != Uri.UriSchemeHttps))
				{
					LogHelper.Error(StringTable.LookupString927() + notificationLink + StringTable.GetCachedString470(), null);
					return;
				}

				try
				{
					System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(notificationUri.AbsoluteUri));
				}
				catch (Exception e)
				{
					LogHelper.ErrorWithException(StringTable.LookupString927() + notificationLink + StringTable.GetCachedString470(), e, null);
				}
			}
		}
	}
}
