/*
 * Supplies the subject, header, description and closing thanks for the email confirming that a
 * company account and its data have been deleted. Each property reads its text through
 * Translation.Txt for the current language on every access.
 */
using TORLATIX.Core;
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class CompanyDeletedTranslations
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.CompanyDeletedTranslations";

        public static string Subject => Translation.Txt(CLASS_NAME, "Subject", "ValvaRia WEB Account & data now deleted", LanguageHelper.CurrentLangId);
        /// <summary>
        /// None of these texts has a placeholder, so they can be used without string.Format.
        /// </summary>
        public static string Header => Translation.Txt(CLASS_NAME, "Header", "Your ValvaRia WEB account & all associated data has now been permanently deleted.", LanguageHelper.CurrentLangId);
        public static string Description => Translation.Txt(CLASS_NAME, "Description", "If you wish to trial the service again please register for a new account.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Same key and English text as the Thanks entry of the pending-deletion email, but it is
        /// looked up under this class's own CLASS_NAME.
        /// </summary>
        public static string Thanks => Translation.Txt(CLASS_NAME, "Thanks", "Thank you for choosing ValvaRia WEB.", LanguageHelper.CurrentLangId);
    }
}
