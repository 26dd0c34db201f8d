/*
 * Loads the user's setting model with a GET and saves it with a POST, returning whatever model the
 * server sends back.
 */
using TORLATIX.ValvaRia.WebIntegration.Model;

namespace TORLATIX.ValvaRia.WebIntegration.WebApi
{
	public class WebUserSettingApiService : BaseApiService
	{
		public WebUserSettingModel Load()
		{
			return PerformGetRequest<WebUserSettingModel>("UserSettingModel");
		}

		public WebUserSettingModel Save(WebUserSettingModel model)
		{
			return PerformPostRequest<WebUserSettingModel>("UserSettings", model);
		}
	}
}
