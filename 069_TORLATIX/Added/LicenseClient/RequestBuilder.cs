using System;
using TORLATIX.Net.Licensing.Models;
using TORLATIX.Net.ValvariaLicensing.API.Models;

namespace LicenseClient
{
	/// <summary>
	/// Builds the envelope of a licensing request: client version, a new request id, the
	/// machine's fingerprint as hardware id and the local time.
	/// </summary>
	internal class RequestBuilder
	{
		private readonly FingerPrintInformation fingerPrintInformation;

		public RequestBuilder(string supportEmail, FingerPrintInformation fingerPrintInformation)
		{
			this.fingerPrintInformation = fingerPrintInformation;
		}

		public T CreateRequest<T>(License license, LicenseSnapshot settings, string alias) where T : BaseRequest, new()
		{
			return new T
			{
				Version = typeof(RequestBuilder).Assembly.GetName().Version.ToString(),
				RequestId = Guid.NewGuid(),
				HardwareId = fingerPrintInformation.Value,
				LocalTime = DateTimeOffset.Now
			};
		}
	}
}
