/*
 * Supplies the localized texts for the email sent when a subscription is completed. Each public
 * static property calls Translation.Txt with the fixed CLASS_NAME string, its own key and an
 * English text, and passes LanguageHelper.CurrentLangId as it stands at that moment. Nothing is
 * cached, so every read follows whatever language is current. The two private mappings reuse the
 * payment and VAT properties, and PaymentTypeText and VatTreatmentText turn enum values into
 * display text through them. PeriodInMonthsText chooses between the singular and plural month
 * words.
 */
using System.Collections.Generic;
using TORLATIX.Core;
using TORLATIX.Licensing.WebModels.Enums;
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class LicenseSubscriptionCompletedEmailTranslations
    {
        /// <summary>
        /// Every lookup in this class passes this string first. It differs from this class's own
        /// name and equals the one LicenseSubscriptionOrderCreatedEmailTranslations passes, so both
        /// classes request keys such as Subject or LabelTotal with the same two arguments. Changing
        /// it changes which stored texts every property here reads.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.LicenseOrderCompletedEmailTranslations";

        public static string Subject => Translation.Txt(CLASS_NAME, "Subject", "ValvaRia WEB subscription", 
            languageId: LanguageHelper.CurrentLangId);

        public static string MessageThankYou => Translation.Txt(CLASS_NAME, "MessageThankYou", "Thank you for subscribing to ValvaRia WEB, below you can find your subscription details.",
            languageId: LanguageHelper.CurrentLangId);

        public static string MessageMonth => Translation.Txt(CLASS_NAME, "MessageMonth", "Month", 
            languageId: LanguageHelper.CurrentLangId);

        public static string MessagesMonths => Translation.Txt(CLASS_NAME, "MessagesMonths", "Months", 
            languageId: LanguageHelper.CurrentLangId);

        public static string LabelCompanyName => Translation.Txt(CLASS_NAME, "LabelCompanyName", "Company Name",
            languageId: LanguageHelper.CurrentLangId);

        public static string LabelLicenseType => Translation.Txt(CLASS_NAME, "LabelLicenseType", "License type",
            languageId: LanguageHelper.CurrentLangId);

        public static string LabelPeriodInMonths => Translation.Txt(CLASS_NAME, "LabelPeriodInMonths", "Period",
            languageId: LanguageHelper.CurrentLangId);

        public static string LabelStartDate => Translation.Txt(CLASS_NAME, "LabelStartDate", "Subscription start date",
            languageId: LanguageHelper.CurrentLangId);

        public static string LabelPaymentType => Translation.Txt(CLASS_NAME, "LabelPaymentType", "Payment Method",
            languageId: LanguageHelper.CurrentLangId);

        public static string LabelVatTreatment => Translation.Txt(CLASS_NAME, "LabelVatTreatment", "Vat Treatment",
            languageId: LanguageHelper.CurrentLangId);

        public static string LabelSubtotal => Translation.Txt(CLASS_NAME, "LabelSubtotal", "Subtotal", 
            languageId: LanguageHelper.CurrentLangId);

        public static string LabelVatTotal => Translation.Txt(CLASS_NAME, "LabelVatTotal", "Vat Total", 
            languageId: LanguageHelper.CurrentLangId);

        public static string LabelTotal => Translation.Txt(CLASS_NAME, "LabelTotal", "Total",
            languageId: LanguageHelper.CurrentLangId);

        public static string PaymentTypePayPal => Translation.Txt(CLASS_NAME, "PaymentTypePayPal", "PayPal", 
            languageId: LanguageHelper.CurrentLangId);

        public static string PaymentTypeCreditCard => Translation.Txt(CLASS_NAME, "PaymentTypeCreditCard", "Credit Card", 
            languageId: LanguageHelper.CurrentLangId);

        public static string VatTreatmentUk => Translation.Txt(CLASS_NAME, "VatTreatmentUk", "United Kingdom", 
            languageId: LanguageHelper.CurrentLangId);

        /// <summary>
        /// The key passed is VatTreatmentEuAll, not the property name, so renaming the property
        /// leaves the lookup unchanged.
        /// </summary>
        public static string VatTreatmentEu => Translation.Txt(CLASS_NAME, "VatTreatmentEuAll", "European Union", 
            languageId: LanguageHelper.CurrentLangId);

        public static string VatTreatmentNonEu => Translation.Txt(CLASS_NAME, "VatTreatmentNonEu", "Non European Union", 
            languageId: LanguageHelper.CurrentLangId);

        public static string EmailErrorOccurred => Translation.Txt(CLASS_NAME, "EmailErrorOccurred", 
            "An error occurred while sending email", languageId: LanguageHelper.CurrentLangId);

        /// <summary>
        /// Built on each read: each value is looked up in the language current at that moment.
        /// </summary>
        private static IDictionary<WebPaymentType, string> m_paymentTypeMapping => new Dictionary<WebPaymentType, string>
        {
            {WebPaymentType.PayPal, PaymentTypePayPal},
            {WebPaymentType.CreditCard, PaymentTypeCreditCard}
        };

        /// <summary>
        /// Built on each read, like the payment mapping. The enum member name
        /// UnitedKingdomt must stay as declared in the enum.
        /// </summary>
        private static IDictionary<VatTreatmentType, string> m_vatTreatmentMapping => 
            new Dictionary<VatTreatmentType, string>
        {
            {VatTreatmentType.UnitedKingdomt, VatTreatmentUk},
            {VatTreatmentType.EuropeanUnion, VatTreatmentEu},
            {VatTreatmentType.NonEuropeanUnion, VatTreatmentNonEu}
        };

        /// <summary>
        /// Each read of m_paymentTypeMapping builds a new dictionary and translates both entries.
        /// One call reads it twice, once for ContainsKey and once for the indexer.
        /// WebPaymentType.CreditCard yields the CreditCard text, and a member without an entry
        /// comes back untranslated as its enum name from ToString.
        /// </summary>
        public static string PaymentTypeText(WebPaymentType paymentType)
            => m_paymentTypeMapping.ContainsKey(paymentType)
                ? m_paymentTypeMapping[paymentType]
                : paymentType.ToString();

        /// <summary>
        /// Works like PaymentTypeText over the three VAT entries. VatTreatmentType.EuropeanUnion
        /// yields the VatTreatmentEu text, and any value with no entry is returned through
        /// ToString.
        /// </summary>
        public static string VatTreatmentText(VatTreatmentType vatTreatment)
            => m_vatTreatmentMapping.ContainsKey(vatTreatment)
                ? m_vatTreatmentMapping[vatTreatment]
                : vatTreatment.ToString();

        /// <summary>
        /// Only exactly 1 takes the singular word: 1 gives "1 Month" and 12 gives "12 Months". Zero
        /// and negative values also take the plural, as in "0 Months". The number is formatted by
        /// string interpolation in the current culture.
        /// </summary>
        public static string PeriodInMonthsText(int value)
        {
            var label = value == 1 ? MessageMonth : MessagesMonths;
            return $"{value} {label}";
        }
    }
}
