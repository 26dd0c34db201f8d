/*
 * Supplies the header and body text for the cookie notice popup, each read through Translation.Txt
 * for the current language on every access.
 */
using TORLATIX.Core;
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class CookiesTranslations
    {
        /// <summary>
        /// First argument of both lookups; it starts with "Web.Translations" rather than the prefix
        /// the other classes use, so its entries are stored under this exact value.
        /// </summary>
        private const string CLASS_NAME = "Web.Translations.CookiesTranslations";

        public static string CookiesPopupHeader => Translation.Txt(CLASS_NAME, "CookiesPopupHeader", "We use cookies!", LanguageHelper.CurrentLangId);
        public static string CookiesPopupContent => Translation.Txt(CLASS_NAME, "CookiesPopupContent", "To provide you with the best possible experience on our website, we use cookies. By continuing to browse, you agree to our use of cookies. For more information, please check out Cookie Policy", LanguageHelper.CurrentLangId);

    }
}
