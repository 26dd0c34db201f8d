/*
 * Provides the three localized texts for the page shown once an account upgrade is completed: a
 * header, a thank-you message and a back button label. Each getter calls
 * TORLATIX.Core.Translation.Txt on every read with this class's CLASS_NAME, its key, the English
 * wording and LanguageHelper.CurrentLangId.
 */
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class UpgradeCompletedTranslations
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.UpgradeCompletedTranslations";

        public static string Header
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "Header", "Upgrade account completed", LanguageHelper.CurrentLangId);
            }
        }

        public static string MessageUpgradeCompleted
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "MessageUpgradeCompleted", "Thank you for purchasing the license! The account was successfully upgraded.", LanguageHelper.CurrentLangId);
            }
        }

        public static string ButtonBackToManageAccount
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ButtonBackToManageAccount", "Back to manage account", LanguageHelper.CurrentLangId);
            }
        }
    }
}
