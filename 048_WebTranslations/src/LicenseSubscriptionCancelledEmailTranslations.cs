/*
 * Gives the subject and body of the e-mail sent when a license subscription is cancelled. Each is
 * looked up through Translation.Txt under this class's CLASS_NAME, with the property name as key,
 * in the language current when the property is read.
 */
namespace Web.Translations
{
    using Web.Translations.Helpers;

    public class LicenseSubscriptionCancelledEmailTranslations
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.LicenseSubscriptionCancelledEmailTranslations";

        public static string Subject
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(Subject), "ValvaRia WEB subscription", LanguageHelper.CurrentLangId); }
        }

        public static string MessageBody
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(MessageBody), "Your current license subscription has been cancelled. If this was not intended, please contact support.", LanguageHelper.CurrentLangId); }
        }
    }
}
