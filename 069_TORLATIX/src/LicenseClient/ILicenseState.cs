/*
 * Declares the client's licence state: loading, saving and resetting it, clearing its cache, and
 * setting alias mode, session count and status. It also has helpers that build a payload from
 * key-value pairs, format a session list under a header and resolve feature ids.
 */
using System;
using System.Collections.Generic;
using TORLATIX.Net.Licensing.Models;

namespace LicenseClient
{

	internal interface ILicenseState
	{
		
		
		void LoadState();
		
		
		void SaveState();
		
		
		void SetAliasMode(bool aliasMode);
		
		
		void ResetState();
		
		
		void ClearCache();
		
		
		void SetSessionCount(int sessionCount);
		
		
		void SetStatus(TORLATIX.Net.Licensing.Models.LicenseStatus status);
		
		
		void SetAliasFlag(string alias, bool enabled);

		void ShowUnsupportedServerVersion(string url, bool retry);
		
		
		void SetLicenseAlias(string alias = "");
		
		
		string BuildPayload(System.Collections.Generic.Dictionary<string, string> values, string key);
		
		
		void StoreLicenseInfo(string licenseKey, int count, System.DateTime timestamp);
		
		string FormatSessionList(string header, System.Collections.Generic.IReadOnlyList<TORLATIX.Net.Licensing.Models.AvailableSessionModel> sessions);
		
		/// <summary>
		/// The features arrive as a Func, so the caller passes the fetch itself rather than its
		/// result.
		/// </summary>
		System.Collections.Generic.IReadOnlyList<int> ResolveFeatureIds(System.Func<System.Collections.Generic.IReadOnlyList<TORLATIX.Net.Licensing.Models.QuantityFeature>> featureProvider, System.Collections.Generic.IReadOnlyList<int> featureIds);
	}
}
