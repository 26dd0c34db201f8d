/*
 * Provides the title, messages and retry button text shown when a license check does not succeed.
 * There is one message per outcome: no license, disabled, expired and license server not
 * reachable. Each text is looked up through Translation.Txt under this class's CLASS_NAME, with
 * the property name as key and the language id read at access time. Only the server-unreachable
 * message asks the user to try again, which pairs with ButtonTryAgain.
 */
namespace Web.Translations
{
    using Web.Translations.Helpers;

    public class InvalidLicenseTranslations
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.InvalidLicenseTranslations";

        public static string Header
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(Header), "Invalid license", LanguageHelper.CurrentLangId); }
        }

        public static string MessageLicenseNotExisting
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(MessageLicenseNotExisting), "There is no valid license. Please contact the company administrator.", LanguageHelper.CurrentLangId); }
        }

        public static string MessageLicenseDisabled
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(MessageLicenseDisabled), "The license is disabled. Please contact the company administrator.", LanguageHelper.CurrentLangId); }
        }

        public static string MessageLicenseExpired
        {
            // Expired is the only outcome whose message points to upgrading the account rather
            // than only contacting the administrator.
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(MessageLicenseExpired), "The license is expired. Please upgrade the account to reactivate or contact the administrator.", LanguageHelper.CurrentLangId); }
        }
        
        public static string MessageLicenseServerUnreachable
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(MessageLicenseServerUnreachable), "We could not check your license. Please try again in a few minutes. If problem persists please contact the administrator.", LanguageHelper.CurrentLangId); }
        }

        public static string ButtonTryAgain
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(ButtonTryAgain), "Try again", LanguageHelper.CurrentLangId); }
        }
    }
}
