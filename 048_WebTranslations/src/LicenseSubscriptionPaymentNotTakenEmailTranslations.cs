/*
 * Holds the localized texts for the email sent when a subscription payment could not be taken and
 * will be retried. Each property calls Translation.Txt with CLASS_NAME, its key and an English
 * text, reading LanguageHelper.CurrentLangId at access time. The language can therefore differ
 * between reads.
 */
using TORLATIX.Core;
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class LicenseSubscriptionPaymentNotTakenEmailTranslations
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.LicenseSubscriptionPaymentNotTakenEmailTranslations";

        public static string Subject => Translation.Txt(CLASS_NAME, "Subject", "ValvaRia WEB subscription", 
            languageId: LanguageHelper.CurrentLangId);

        /// <summary>
        /// This English text and MessageAccountTemporarilyExtended both state a five-day period.
        /// The period is written into both strings, so a change to one should be matched in the
        /// other.
        /// </summary>
        public static string MessagePaymentFailed => Translation.Txt(CLASS_NAME, "MessagePaymentFailed", "The payment method used in your ValvaRia WEB subscription has unfortunately failed. We are unable to give further information about the failure but will try again in 5 days.",
            languageId: LanguageHelper.CurrentLangId);

        public static string MessagePleaseContact => Translation.Txt(CLASS_NAME, "MessagePleaseContact", "Please contact your issuing bank for further information.",
            languageId: LanguageHelper.CurrentLangId);

        public static string MessageCanUpdate => Translation.Txt(CLASS_NAME, "MessageCanUpdate", "You can update the payment method used anytime using the options below.",
            languageId: LanguageHelper.CurrentLangId);

        public static string MessageAccountTemporarilyExtended => Translation.Txt(CLASS_NAME, "MessageAccountTemporarilyExtended", "The account has been temporarily extended for 5 days.",
            languageId: LanguageHelper.CurrentLangId);

        public static string MessageThank => Translation.Txt(CLASS_NAME, "MessageThank", "Thank you for choosing ValvaRia WEB.", 
            languageId: LanguageHelper.CurrentLangId);

        public static string MessageValvaRiaWeb => Translation.Txt(CLASS_NAME, "MessageValvaRiaWeb", "ValvaRia Web", 
            languageId: LanguageHelper.CurrentLangId);

        /// <summary>
        /// This property repeats the key and English text found in the other email text classes,
        /// but it is looked up under this class's CLASS_NAME.
        /// </summary>
        public static string EmailErrorOccurred => Translation.Txt(CLASS_NAME, "EmailErrorOccurred", 
            "An error occurred while sending email", languageId: LanguageHelper.CurrentLangId);
    }
}
