using System;
using System.Linq;
using Newtonsoft.Json;
using RestSharp;
using TORLATIX.Net.Licensing.Models;
using TORLATIX.Net.ValvariaLicensing.API.Models;

namespace LicenseClient
{
	/// <summary>
	/// Posts one licensing request as JSON to the licensing server of the service configuration
	/// (LicensingServerUrl) under the given path, and reads the server's answer. Null means no
	/// answer the client can read: the server was not reached, or it refused the request without
	/// a licensing response.
	/// </summary>
	internal class WebLicenseClient<TRequest, TResponse> where TRequest : BaseRequest where TResponse : BaseResponse
	{
		private static readonly int RequestTimeout = 15000;
		private readonly WebIntegrationConfig config;
		private readonly string resource;
		private readonly TRequest request;

		public WebLicenseClient(WebIntegrationConfig config, string controller, string action, TRequest request)
		{
			this.config = config;
			resource = string.Join("/", new[] { controller, action }.Where(s => !string.IsNullOrEmpty(s)));
			this.request = request;
		}

		public TResponse PostRequest()
		{
			try
			{
				var client = new RestClient(config.LicensingServerUrl) { Timeout = RequestTimeout };
				var message = new RestRequest(resource, Method.POST);
				message.AddParameter("application/json", JsonConvert.SerializeObject(request), ParameterType.RequestBody);
				var response = client.Execute(message);
				if (response.ResponseStatus != RestSharp.ResponseStatus.Completed)
				{
					LogHelper.Error("Licensing server not reached: {0}", response.ErrorMessage);
					return null;
				}

				if (!response.IsSuccessful)
				{
					LogHelper.Error("Licensing server refused request {0}: " + (int)response.StatusCode + " " + response.StatusDescription, request.RequestId);
				}

				return JsonConvert.DeserializeObject<TResponse>(response.Content);
			}
			catch (Exception e)
			{
				LogHelper.ErrorWithException("Licensing server answer of request {0} cannot be read", e, request.RequestId);
				return null;
			}
		}
	}
}
