/*
 * Supplies the four text parts of a notice that a non-subscription license is about to expire: a
 * subject, a line with the expiry, a request to get in touch, and a thank-you. Each getter calls
 * Translation.Txt with the key below and reads the current language id on every access.
 */
using TORLATIX.Core;
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class NoneSubscriptionLicenseAboutExpireTranslations
    {
        /// <summary>
        /// Unlike the other classes, this key does not match this class's namespace, so entries are
        /// stored under this literal; changing it to match would change the key used for all four
        /// entries.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.NoneSubscriptionLicenseAboutExpireTranslations";


        public static string NoneSubscriptionLicenseAboutExpireSubject
        {
            get { return Translation.Txt(CLASS_NAME, "NoneSubscriptionLicenseAboutExpireSubject", "Your license is about to expire.", LanguageHelper.CurrentLangId); }
        }

        public static string NoneSubscriptionLicenseAboutExpireOn
        {
            // The English text holds a {0} format item for the expiry value. It is returned
            // unfilled, so the caller must supply that value, for example through string.Format.
            get { return Translation.Txt(CLASS_NAME, "NoneSubscriptionLicenseAboutExpireOn", "The bulk subscription purchased for ValvaRia WEB expires {0}.", LanguageHelper.CurrentLangId); }
        }

        public static string NoneSubscriptionLicenseAboutExpirePleaseContact
        {
            get { return Translation.Txt(CLASS_NAME, "NoneSubscriptionLicenseAboutExpirePleaseContact", "Please contact your ValvaRia representative to renew or upgrade to ensure uninterrupted account access.", LanguageHelper.CurrentLangId); }
        }

        public static string NoneSubscriptionLicenseAboutExpireThanks
        {
            get { return Translation.Txt(CLASS_NAME, "NoneSubscriptionLicenseAboutExpireThanks", "Thank you for choosing ValvaRia WEB.", LanguageHelper.CurrentLangId); }
        }

    }
}
