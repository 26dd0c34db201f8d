/*
 * Loads and saves the current company's web settings over the API; PUT returns the saved model.
 * Logo uploads go through a StorageApiService built in the constructor, and a separate GET returns
 * a signed URL for the logged-in user's logo.
 */
using TORLATIX.ValvaRia.WebIntegration.Model;

namespace TORLATIX.ValvaRia.WebIntegration.WebApi
{
	public class WebSettingsCompanyApiService : BaseApiService
	{
		private readonly StorageApiService _storageApiService;

		public WebSettingsCompanyApiService() : base()
		{
			_storageApiService = new StorageApiService();
		}

		public WebSettingsCompanyModel Load()
		{
			// Targets the "current" company route, so no company id is passed.
			return PerformGetRequest<WebSettingsCompanyModel>("Companies/current");
		}

		public WebSettingsCompanyModel Save(WebSettingsCompanyModel data)
		{
			return PerformPutRequest<WebSettingsCompanyModel>("Companies/current", data);
		}

		public void UploadCompanyLogo(string logoFilePath)
		{
			_storageApiService.UploadCompanyLogo(logoFilePath);
		}

		public string GetCompanyUploadLogo(string logoFilePath)
		{
			return PerformGetRequest<string>("Companies/signed-url/logoLoggedUser");
		}
	}
}
