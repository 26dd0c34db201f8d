/*
 * Provides the text for payment outcome pages as static string properties. Each property is looked
 * up through Translation.Txt with this class's CLASS_NAME, a key, English text and the current
 * language id, and the lookup repeats on every read.
 */
using TORLATIX.Core;
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class PaymentAgreementTranslations
    {
        /// <summary>
        /// String literal passed first to every lookup below, independent of the class name.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.PaymentAgreementTranslations";

        public static string CancelPageTitle => Translation.Txt(CLASS_NAME, "CancelPageTitle", "The payment was cancelled", LanguageHelper.CurrentLangId);

        /// <summary>
        /// In English this differs from CancelPageTitle only by a trailing full stop, yet it has
        /// its own key, so the two can be worded differently in any language.
        /// </summary>
        public static string CancelPaymentMessage => Translation.Txt(CLASS_NAME, "CancelPaymentMessage", "The payment was cancelled.", LanguageHelper.CurrentLangId);

        public static string SuccessPageTitle => Translation.Txt(CLASS_NAME, "SuccessPageTitle", "The payment was completed", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The key ends in 2 and differs from the property name, so the lookup uses that key string
        /// whatever the property is called.
        /// </summary>
        public static string SuccessPaymentMessage => Translation.Txt(CLASS_NAME, "SuccessPaymentMessage2", "Please return to your account to proceed further.", LanguageHelper.CurrentLangId);

        public static string NavigateToHome => Translation.Txt(CLASS_NAME, "NavigateToHome", "Back to Home", LanguageHelper.CurrentLangId);

        public static string ErrorHeader => Translation.Txt(CLASS_NAME, "ErrorHeader", "Error", LanguageHelper.CurrentLangId);

        /// <summary>
        /// These error strings are text only; this class does not inspect payment types or
        /// statuses.
        /// </summary>
        public static string InvalidPaymentTypeError => Translation.Txt(CLASS_NAME, "InvalidPaymentTypeError", "Invalid payment type", LanguageHelper.CurrentLangId);

        public static string InvalidPaymentStatusError => Translation.Txt(CLASS_NAME, "InvalidPaymentStatusError", "Invalid payment status", LanguageHelper.CurrentLangId);

        public static string LicensingErrorPageTitle => Translation.Txt(CLASS_NAME, "LicensingErrorPageTitle", "Something went wrong", LanguageHelper.CurrentLangId);

        public static string LicensingErrorMessage => Translation.Txt(CLASS_NAME, "LicensingErrorMessage", "There was a problem processing your payment.", LanguageHelper.CurrentLangId);

        public static string ProcessingPageTitle => Translation.Txt(CLASS_NAME, "ProcessingPageTitle", "Processing payment...", LanguageHelper.CurrentLangId);
    }
}
