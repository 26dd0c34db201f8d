/*
 * Supplies the subject and two body paragraphs of a notice that a trial license is about to
 * expire, asking the reader to upgrade. Each getter calls Txt on every read with this class's name
 * string, a key equal to the property name, the English wording and the current language id.
 */
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class TrialLicenseAboutExpireTranslations
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.TrialLicenseAboutExpireTranslations";

        public static string TrialLicenseAboutExpireSubject
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "TrialLicenseAboutExpireSubject", "Your license is about to expire.", LanguageHelper.CurrentLangId); }
        }

        public static string TrialLicenseAboutExpireBody1
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "TrialLicenseAboutExpireBody1", "Thank you for registering with ValvaRia WEB.", LanguageHelper.CurrentLangId); }
        }

        public static string TrialLicenseAboutExpireBody2
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "TrialLicenseAboutExpireBody2", "Your free trial period will expire shortly, if you wish to continue using the ValvaRia WEB service please upgrade your account.", LanguageHelper.CurrentLangId); }
        }
    }
}
