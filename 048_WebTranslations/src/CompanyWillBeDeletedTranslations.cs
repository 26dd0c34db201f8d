/*
 * Supplies the texts for the warning email sent before a dormant company account is deleted:
 * subject, header, deletion notice, upgrade prompt and thanks. Every property calls
 * Translation.Txt on each read with CLASS_NAME, a key and LanguageHelper.CurrentLangId.
 */
using TORLATIX.Core;
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class CompanyWillBeDeletedTranslations
    {
        /// <summary>
        /// All lookups in this class use this string as their first argument, so entries for this
        /// email are stored under exactly this value.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.CompanyWillBeDeletedTranslation";

        public static string Subject => Translation.Txt(CLASS_NAME, "Subject", "ValvaRia WEB account & data deletion", LanguageHelper.CurrentLangId);
        public static string Header => Translation.Txt(CLASS_NAME, "Header", "Your ValvaRia WEB account has now been dormant for an extended period of time.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The only text here with a placeholder; the caller must format it, and whatever fills {0}
        /// follows the word "deleted" directly.
        /// </summary>
        public static string Description => Translation.Txt(CLASS_NAME, "Description", "The account & all associated data will be deleted {0}", LanguageHelper.CurrentLangId);
        public static string Upgrade => Translation.Txt(CLASS_NAME, "Upgrade", "Upgrading below will reactivate the account & safeguard the WEB data.", LanguageHelper.CurrentLangId);
        public static string Thanks => Translation.Txt(CLASS_NAME, "Thanks", "Thank you for choosing ValvaRia WEB.", LanguageHelper.CurrentLangId);
    }
}
