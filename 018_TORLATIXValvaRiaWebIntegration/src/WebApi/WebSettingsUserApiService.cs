/*
 * Loads and saves the current user's web settings and uploads a user photo through the API.
 */
using TORLATIX.ValvaRia.WebIntegration.Model;
using RestSharp;

namespace TORLATIX.ValvaRia.WebIntegration.WebApi
{
	public class WebSettingsUserApiService : BaseApiService
	{
		public WebSettingsUserModel Load()
		{
			var model = PerformGetRequest<WebSettingsUserModel>("Users/current");
			// Department text passes through FixNewLineCharacters before callers see it; Save
			// sends the model as given.
			model.Department = StringExtensions.FixNewLineCharacters(model.Department);

			return model;
		}

		public WebSettingsUserModel Save(WebSettingsUserModel data)
		{
			return PerformPutRequest<WebSettingsUserModel>("Users/current", data);
		}

		public FileModel UploadPhoto(string fileName, string filePath)
		{
			// The file name travels as a query parameter, and the server's reply is read as a
			// FileModel.
			return PerformPostRequest<FileModel>("Users/current/Photo", request => request.AddQueryParameter("fileName", fileName));
		}
	}
}
