/*
 * Supplies the texts for an email asking the user to retry a payment that did not complete. Each
 * text is fetched through Translation.Txt in the language current when it is read.
 */
using TORLATIX.Core;
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class LicenseSubscriptionPaymentRetryEmailTranslations
    {
        /// <summary>
        /// This string names a different class than this one, and every key here is requested under
        /// that name.
        /// </summary>
        private const string CLASS_NAME = "Web.Translations.LicenseSubscriptionCancelledEmailTranslations";

        public static string Subject => Translation.Txt(CLASS_NAME, "Subject", "The payment was not completed correctly",
            languageId: LanguageHelper.CurrentLangId);

        public static string ClickToRetry => Translation.Txt(CLASS_NAME, "ClickToRetry", "Click the button below to try again",
            languageId: LanguageHelper.CurrentLangId);

        public static string PayNow => Translation.Txt(CLASS_NAME, "PayNow", "Pay now", 
            languageId: LanguageHelper.CurrentLangId);

        public static string SubscriptionDetails => Translation.Txt(CLASS_NAME, "SubscriptionDetails", "Subscription details", 
            languageId: LanguageHelper.CurrentLangId);
    }
}
