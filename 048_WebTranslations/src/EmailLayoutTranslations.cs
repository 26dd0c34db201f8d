/*
 * Supplies localized footer labels for email layouts. Each property calls Translation.Txt on every
 * read with a fixed key prefix, its own name and the current language id.
 */
using TORLATIX.Core;
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class EmailLayoutTranslations
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.EmailLayoutTranslations";

        public static string FooterPhone => Translation.Txt(CLASS_NAME, nameof(FooterPhone), "Tel", LanguageHelper.CurrentLangId);

        public static string FooterContact => Translation.Txt(CLASS_NAME, nameof(FooterContact), "Contact", LanguageHelper.CurrentLangId);
    }
}
