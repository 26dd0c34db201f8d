namespace Web.Translations
{
    using System.Collections.Generic;
    using System.Net;


    public class BaseApiServiceTranslations
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.BaseApiServiceTranslations";
        private static Dictionary<HttpStatusCode, string> StatusCodes =>
            new Dictionary<HttpStatusCode, string>
            {
                {HttpStatusCode.Forbidden, TORLATIX.Core.Translation.Txt(CLASS_NAME, "Forbidden", "Sorry. You don't have permissions for current operation.", Helpers.LanguageHelper.CurrentLangId)},
                {HttpStatusCode.BadRequest, TORLATIX.Core.Translation.Txt(CLASS_NAME, "BadRequest", "Sorry. Request is invalid.", Helpers.LanguageHelper.CurrentLangId)},
                {HttpStatusCode.NotFound, TORLATIX.Core.Translation.Txt(CLASS_NAME, "NotFound", "Sorry. Service is not found.", Helpers.LanguageHelper.CurrentLangId) },
            };
        private static string DefaultError => TORLATIX.Core.Translation.Txt(CLASS_NAME, "DefaultError", "Sorry. Error occured while connecting to service, if problem persists please contact administrator.", Helpers.LanguageHelper.CurrentLangId);

        public static string FromHttpCode(HttpStatusCode statusCode)
        {
            if (!StatusCodes.ContainsKey(statusCode))
            {
                return DefaultError;
            }

            return StatusCodes[statusCode];
        }
    }
}
