/*
 * Holds the localized subject and body lines of an email telling the user that the account's
 * capacity has less than 10% remaining. Each line is read through TORLATIX.Core.Translation.Txt
 * under CLASS_NAME, using the LanguageHelper.CurrentLangId current at the time of access.
 */
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class LowSpaceNotificationEmailTranslations
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.LowSpaceNotificationEmailTranslations";
        public static string LowSpaceNotificationSubject
        {
            // The 10% figure is literal text in both the subject and the next line, not a
            // placeholder, so no value is substituted into it.
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "LowSpaceNotificationSubject", "ValvaRia WEB account has less than 10% remaining", LanguageHelper.CurrentLangId); }
        }
        public static string LowSpaceNotificationLessThen
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "LowSpaceNotificationLessThen", "The capacity of your ValvaRia WEB account has less than 10% remaining.", LanguageHelper.CurrentLangId); }
        }
        public static string LowSpaceNotificationPleaseReview
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "LowSpaceNotificationPleaseReview", "Please review & remove projects online to free up capacity or consider upgrading your account to the next tier.To upgrade simply log on to your WEB account.", LanguageHelper.CurrentLangId); }
        }
        public static string ToUpgrade
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ToUpgrade", "To upgrade simply click below.", LanguageHelper.CurrentLangId); }
        }
    }
}
