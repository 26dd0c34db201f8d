/*
 * Holds the localized texts for the email sent when a subscription is not prolonged after a
 * repeated payment failure. Every property calls Translation.Txt with CLASS_NAME, its key and an
 * English text, in the language LanguageHelper.CurrentLangId returns at the moment of reading.
 * Values are therefore fetched afresh on each access.
 */
using TORLATIX.Core;
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class LicenseSubscriptionNotProlongedEmailTranslations
    {
        /// <summary>
        /// This string matches this class's own name. Its keys, such as Subject, are therefore
        /// requested under a different name than the same keys in the completed-subscription texts.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.LicenseSubscriptionNotProlongedEmailTranslations";

        public static string Subject => Translation.Txt(CLASS_NAME, "Subject", "ValvaRia WEB subscription", 
            languageId: LanguageHelper.CurrentLangId);

        public static string MessagePaymentFailed => Translation.Txt(CLASS_NAME, "MessagePaymentFailed", "The payment method used in your ValvaRia WEB subscription has unfortunatly failed a second time. The account is now suspended pending updated payment details.",
            languageId: LanguageHelper.CurrentLangId);

        public static string MessagePleaseUseTheOptions => Translation.Txt(CLASS_NAME, "MessagePleaseUseTheOptions", "Please use the options below to update or upgrade you account.",
            languageId: LanguageHelper.CurrentLangId);

        public static string MessageThank => Translation.Txt(CLASS_NAME, "MessageThank", "Thank you for choosing ValvaRia WEB.", 
            languageId: LanguageHelper.CurrentLangId);

        public static string MessageValvaRiaWeb => Translation.Txt(CLASS_NAME, "MessageValvaRiaWeb", "ValvaRia Web", 
            languageId: LanguageHelper.CurrentLangId);

        public static string EmailErrorOccurred => Translation.Txt(CLASS_NAME, "EmailErrorOccurred", 
            "An error occurred while sending email", languageId: LanguageHelper.CurrentLangId);
    }
}
