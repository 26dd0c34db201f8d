using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using App.Resources;
using TORLATIX.Net.Licensing.Models;
using Newtonsoft.Json;
using RestSharp;

namespace LicenseClient
{
	/// <summary>
	/// Client for the licensing and update web API. Every call swallows its own failures and
	/// returns null, false or default instead of throwing, so callers must treat those values as
	/// "no answer".
	/// </summary>
	internal class ApiClient : IValvariaApiClient
	{
		/// <summary>
		/// Milliseconds, used as the RestSharp timeout for every request this class makes.
		/// </summary>
		private static readonly int RequestTimeout = 15000;

		/// <summary>
		/// Gets the remote version (content) from the specified API.
		/// </summary>
		/// <param name="updateApiAddress">The update API address.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>Task&lt;Version&gt;.</returns>
		public async Task<Version> GetLatestVersionAsync(string updateApiAddress, CancellationToken cancellationToken)
		{
			try
			{
				var client = new RestClient(updateApiAddress) { Timeout = RequestTimeout };
				var remoteVersionRequest = new RestRequest(StringTable.GetString15());
				var response = await client.ExecuteGetAsync(remoteVersionRequest, cancellationToken);

				if (!response.IsSuccessful)
				{
					return null;
				}

				var content = response.Content;
				// A response equal to this looked-up string maps to version 1.0; any other body
				// goes to Version.Parse, and a parse failure ends up in the catch as null.
				return content == StringTable.LookupString1011() ? new Version(1, 0) : Version.Parse(content);
			}
			catch
			{
				// Nothing to do
				return null;
			}
		}

		/// <summary>
		/// Gets the remote version (content) from the specified API.
		/// </summary>
		/// <param name="updateApiAddress">The update API address.</param>
		/// <returns>Version.</returns>
		public Version GetLatestVersion(string updateApiAddress)
		{
			// Synchronous twin of GetLatestVersionAsync with the same 1.0 special case; it also
			// goes through host resolution in MakeRequest.
			return MakeRequest(updateApiAddress, StringTable.GetString15(), (response) =>
			{
				if (!response.IsSuccessful)
				{
					return null;
				}

				var content = response.Content;
				return content == StringTable.LookupString1011() ? new Version(1, 0) : Version.Parse(content);
			}, null, false);
		}

		/// <summary>
		/// Gets the available sessions from the specified API.
		/// </summary>
		/// <param name="updateApiAddress">The base address.</param>
		/// <returns>IReadOnlyList&lt;AvailableSessionModel&gt;.</returns>
		public IReadOnlyList<AvailableSessionModel> GetAvailableSessions(string updateApiAddress)
		{
			return MakeRequest(updateApiAddress, StringTable.LookupString898(),
				(response) => JsonConvert.DeserializeObject<IReadOnlyList<AvailableSessionModel>>(response.Content), null, false);
		}

		/// <summary>
		/// Gets the quantity features from the specified API.
		/// </summary>
		/// <param name="updateApiAddress">The base address.</param>
		/// <param name="key">The key.</param>
		/// <param name="content">The content appended to the request.</param>
		/// <returns>IReadOnlyList&lt;QuantityFeature&gt;.</returns>
		public IReadOnlyList<QuantityFeature> GetQuantityFeatures(string updateApiAddress, string key, string content)
		{
			// A null key is sent as an empty value rather than failing the encode.
			var request = StringTable.LookupString899() + HttpUtility.UrlEncode(key ?? string.Empty);
			return MakeRequest(updateApiAddress, request, (response) => JsonConvert.DeserializeObject<IReadOnlyList<QuantityFeature>>(response.Content), content, false);
		}

		/// <summary>
		/// Starts the session from the specified API.
		/// </summary>
		/// <param name="updateApiAddress">The base address.</param>
		/// <param name="key">The key.</param>
		/// <param name="edition">The content appended to the request.</param>
		/// <param name="pools">The pools.</param>
		/// <returns>SessionModel.</returns>
		public SessionModel ConnectSession(string updateApiAddress, string key, string edition, IReadOnlyList<int> pools)
		{
			var request = StringTable.LookupString900() + HttpUtility.UrlEncode(key ?? string.Empty);

			// Machine and user names are appended only when non-empty, so the server must accept
			// requests without them.
			var instanceId = SystemInfo.GetMachineName();
			if (!string.IsNullOrEmpty(instanceId))
			{
				request = request + StringTable.LookupString901() + HttpUtility.UrlEncode(instanceId);
			}

			var clientKey = SystemInfo.GetUserName();
			if (!string.IsNullOrEmpty(clientKey))
			{
				request = request + StringTable.LookupString902() + HttpUtility.UrlEncode(clientKey);
			}

			if (pools != null && pools.Any())
			{
				// Pool ids are joined into one query value with the looked-up separator.
				request = request + StringTable.LookupString903() + string.Join(StringTable.LookupString770(), pools);
			}

			// The session body is encrypted; a null or empty body decrypts to null and
			// deserializes to a null session.
			return MakeRequest(updateApiAddress, request, (response) => JsonConvert.DeserializeObject<SessionModel>(DecryptWebResponse(response.Content)), edition, true);
		}

		/// <summary>
		/// Ends the session from the specified API.
		/// </summary>
		/// <param name="updateApiAddress">The base address.</param>
		/// <param name="key">The key.</param>
		/// <param name="content">The content appended to the request.</param>
		/// <returns>System.Boolean.</returns>
		public bool DisconnectSession(string updateApiAddress, string key, string content)
		{
			// Unlike ConnectSession, the key is appended without URL encoding.
			var request = StringTable.LookupString904() + key;
			return MakeRequest(updateApiAddress, request, response => response.IsSuccessful, content, true);
		}

		/// <summary>
		/// Updates the session from the specified API.
		/// </summary>
		/// <param name="updateApiAddress">The base address.</param>
		/// <param name="key">The key.</param>
		/// <param name="content">The content appended to the request.</param>
		/// <returns>System.Boolean.</returns>
		public bool RefreshSession(string updateApiAddress, string key, string content)
		{
			var request = StringTable.LookupString905() + key;
			return MakeRequest(updateApiAddress, request, response => response.IsSuccessful, content, true);
		}

		/// <summary>
		/// Shared request path. The base address is swapped for a resolved IP when resolution
		/// succeeds; content, when given, is appended after the looked-up separator. Any exception,
		/// including one thrown by act, yields default(T).
		/// </summary>
		private static T MakeRequest<T>(string baseAddress, string request, Func<IRestResponse, T> act, string content = null, bool isPost = true)
		{
			try
			{
				if (Uri.TryCreate(baseAddress, UriKind.Absolute, out var uri))
				{
					if (TryResolveHost(uri, out var newBaseAddress))
					{
						baseAddress = newBaseAddress;
					}
				}

				var client = new RestClient(baseAddress) { Timeout = RequestTimeout };
				var remoteRequest = request;
				if (content != null)
				{
					remoteRequest = remoteRequest + StringTable.LookupString906() + content;
				}

				var remoteRequestMessage = new RestRequest(remoteRequest);

				// ReSharper disable once InvertIf
				var response = isPost ? client.Post(remoteRequestMessage) : client.Get(remoteRequestMessage);
				return response != null ? act(response) : default(T);
			}
			catch
			{
				// Nothing to do
				return default;
			}
		}

		/// <summary>
		/// Pings the host with a one-second timeout and, on an IPv4 reply, rebuilds the base
		/// address as scheme, reply address and explicit port. For example, a non-default port 8080
		/// is kept, while a default port is omitted. On failure newBaseAddress stays null and the
		/// caller keeps the host name.
		/// </summary>
		internal static bool TryResolveHost(Uri uri, out string newBaseAddress)
		{
			newBaseAddress = null;

			try
			{
				var ping = new Ping();
				var reply = ping.Send(uri.DnsSafeHost, 1000);
				if (reply.Status != IPStatus.Success)
				{
					LogHelper.Error(string.Format(StringTable.LookupString909(), uri, reply.Status), null);
					return false;
				}

				// Fix cases where the status is Success even if the address family is not IP
				if (reply.Address.AddressFamily != AddressFamily.InterNetwork)
				{
					return false;
				}

				var port = uri.IsDefaultPort ? string.Empty : string.Format(StringTable.LookupString907(), uri.Port);
				newBaseAddress = uri.Scheme + StringTable.LookupString908() + reply.Address + port;
				return true;
			}
			catch (Exception e)
			{
				LogHelper.ErrorWithException(string.Format(StringTable.LookupString910(), uri), e, null);
				return false;
			}
		}

		private static string DecryptWebResponse(string content)
		{
			if (string.IsNullOrEmpty(content))
			{
				return null;
			}

			// Expected layout after splitting: index 0 is ignored, 1 is the RSA-wrapped IV, 2 is
			// the RSA-wrapped key, and 3 onward are rejoined as the AES ciphertext. Fewer than
			// three parts throws, which MakeRequest turns into default.
			var splits = content.Split(StringTable.LookupString911().ToArray(), StringSplitOptions.RemoveEmptyEntries);

			using (var aes = Aes.Create())
			{
				aes.IV = Convert.FromBase64String(RsaCrypto.DecryptWithPrivateKey(splits[1], LicenseConstants.cryptoSalt));
				aes.Key = Convert.FromBase64String(RsaCrypto.DecryptWithPrivateKey(splits[2], LicenseConstants.cryptoSalt));
				return AesCrypto.DecryptString(aes, string.Join(string.Empty, splits.Skip(3)));
			}
		}
	}
}
