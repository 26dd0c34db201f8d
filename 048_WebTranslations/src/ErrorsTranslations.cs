/*
 * Supplies localized texts for error pages and error handling as static properties. Each read
 * calls Translation.Txt with the constant prefix, the property name and
 * LanguageHelper.CurrentLangId, so the result follows the language that is current when the
 * property is read.
 */
using TORLATIX;
using TORLATIX.Core;
using Web.Translations.Helpers;

namespace Web.Translations
{
    public static class ErrorsTranslations
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.ErrorsTranslations";

        /// <summary>
        /// The English texts of the four numbered properties are the standard HTTP reason phrases
        /// for status codes 403, 404, 500 and 503.
        /// </summary>
        public static string Error403 => Translation.Txt(CLASS_NAME, nameof(Error403), "Forbidden", LanguageHelper.CurrentLangId);

        public static string Error404 => Translation.Txt(CLASS_NAME, nameof(Error404), "Not Found", LanguageHelper.CurrentLangId);

        public static string Error500 => Translation.Txt(CLASS_NAME, nameof(Error500), "Internal Server Error", LanguageHelper.CurrentLangId);

        public static string Error503 => Translation.Txt(CLASS_NAME, nameof(Error503), "Service unavailable", LanguageHelper.CurrentLangId);

        public static string TokenExpireOrDoesNotExist => Translation.Txt(CLASS_NAME, nameof(TokenExpireOrDoesNotExist), "Token expired or does not exist.", LanguageHelper.CurrentLangId);

        public static string BackToPreviousPage => Translation.Txt(CLASS_NAME, nameof(BackToPreviousPage), "Back to previous page", LanguageHelper.CurrentLangId);

        /// <summary>
        /// These two texts differ only in naming a WebApi request or an MVC request.
        /// </summary>
        public static string CustomExceptionFilterAttributeInvoke => Translation.Txt(CLASS_NAME, nameof(CustomExceptionFilterAttributeInvoke), "Unhandled exception while executing WebApi request.", LanguageHelper.CurrentLangId);

        public static string CustomHandleErrorAttributeInvoke => Translation.Txt(CLASS_NAME, nameof(CustomHandleErrorAttributeInvoke), "Unhandled exception while executing MVC request.", LanguageHelper.CurrentLangId);
    }
}
