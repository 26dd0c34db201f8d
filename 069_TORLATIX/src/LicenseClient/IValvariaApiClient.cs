/*
 * Declares the calls to the licensing server. Sessions are refreshed, connected and disconnected
 * by licence key, fingerprint and session id. Other calls fetch quantity features and available
 * sessions, and the latest product version, either blocking or async with a cancellation token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using TORLATIX.Net.Licensing.Models;

namespace LicenseClient
{

	internal interface IValvariaApiClient
	{
		
		
		bool RefreshSession(string licenseKey, string fingerprint, string sessionId);
		
		
		bool DisconnectSession(string licenseKey, string fingerprint, string sessionId);
		
		
		/// <summary>
		/// Connecting returns a SessionModel, while refresh and disconnect answer only a bool.
		/// </summary>
		SessionModel ConnectSession(string licenseKey, string fingerprint, string alias, System.Collections.Generic.IReadOnlyList<int> featureIds);
		
		
		System.Collections.Generic.IReadOnlyList<TORLATIX.Net.Licensing.Models.QuantityFeature> GetQuantityFeatures(string licenseKey, string fingerprint, string alias);
		
		
		IReadOnlyList<TORLATIX.Net.Licensing.Models.AvailableSessionModel> GetAvailableSessions(string licenseKey);
		
		
		System.Version GetLatestVersion(string productName);
		
		
		System.Threading.Tasks.Task<System.Version> GetLatestVersionAsync(string productName, System.Threading.CancellationToken cancellationToken);
	}
}
