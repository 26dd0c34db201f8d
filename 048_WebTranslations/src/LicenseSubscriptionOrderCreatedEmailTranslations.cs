/*
 * Provides the localized texts for the email sent when a subscription is renewed automatically and
 * an invoice is created. Each property looks its text up through Translation.Txt using CLASS_NAME,
 * a key and an English text, in the language LanguageHelper.CurrentLangId reports on each read.
 * The payment and VAT properties feed the two private mappings, which PaymentTypeText and
 * VatTreatmentText use to turn enum values into text. PeriodInMonthsText chooses between the month
 * words. These helpers have the same shape and results as those in
 * LicenseSubscriptionCompletedEmailTranslations.
 */
using System.Collections.Generic;
using TORLATIX.Core;
using TORLATIX.Licensing.WebModels.Enums;
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class LicenseSubscriptionOrderCreatedEmailTranslations
    {
        /// <summary>
        /// This string is identical to CLASS_NAME in LicenseSubscriptionCompletedEmailTranslations.
        /// Keys the two classes share, such as Subject, LabelCompanyName or PaymentTypePayPal, are
        /// therefore requested with the same two arguments in both classes. Keys used only here are
        /// requested under that name too.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.LicenseOrderCompletedEmailTranslations";

        public static string Subject => Translation.Txt(CLASS_NAME, "Subject", "ValvaRia WEB subscription", 
            languageId: LanguageHelper.CurrentLangId);

        public static string MessageLicenseWasProlongated => Translation.Txt(CLASS_NAME, "MessageLicenseWasProlongated", "Your license for ValvaRia WEB has been automatically renewed.",
            languageId: LanguageHelper.CurrentLangId);

        public static string MessagePaymentWasExecuted => Translation.Txt(CLASS_NAME, "MessagePaymentWasExecuted", "The payment was completed using the payment method chosen during account registration.",
            languageId: LanguageHelper.CurrentLangId);

        public static string MessageDetailsAreBelow => Translation.Txt(CLASS_NAME, "MessageDetailsAreBelow", "You can find details below and also print your invoice using the button below.",
            languageId: LanguageHelper.CurrentLangId);

        public static string MessageValvaRiaWeb => Translation.Txt(CLASS_NAME, "MessageValvaRiaWeb", "ValvaRia Web", 
            languageId: LanguageHelper.CurrentLangId);

        public static string MessageMonth => Translation.Txt(CLASS_NAME, "MessageMonth", "Month", 
            languageId: LanguageHelper.CurrentLangId);

        public static string MessagesMonths => Translation.Txt(CLASS_NAME, "MessagesMonths", "Months", 
            languageId: LanguageHelper.CurrentLangId);

        public static string LabelCompanyName => Translation.Txt(CLASS_NAME, "LabelCompanyName", "Company Name",
            languageId: LanguageHelper.CurrentLangId);

        /// <summary>
        /// LabelInvoiceNumber, LabelValidityPeriod, LabelCreationDate and LabelPaymentDate have no
        /// counterpart in the completed-subscription texts, though they are looked up under the
        /// same CLASS_NAME.
        /// </summary>
        public static string LabelInvoiceNumber => Translation.Txt(CLASS_NAME, "LabelInvoiceNumber", "Invoice Number",
            languageId: LanguageHelper.CurrentLangId);

        public static string LabelLicenseType => Translation.Txt(CLASS_NAME, "LabelLicenseType", "License type",
            languageId: LanguageHelper.CurrentLangId);

        public static string LabelValidityPeriod => Translation.Txt(CLASS_NAME, "LabelValidityPeriod", "License validity period",
            languageId: LanguageHelper.CurrentLangId);

        public static string LabelCreationDate => Translation.Txt(CLASS_NAME, "LabelCreationDate", "Creation date",
            languageId: LanguageHelper.CurrentLangId);

        public static string LabelPaymentDate => Translation.Txt(CLASS_NAME, "LabelPaymentDate", "Payment date",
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
        /// As in the completed-subscription texts, the key passed is VatTreatmentEuAll rather than
        /// the property name.
        /// </summary>
        public static string VatTreatmentEu => Translation.Txt(CLASS_NAME, "VatTreatmentEuAll", "European Union", 
            languageId: LanguageHelper.CurrentLangId);

        public static string VatTreatmentNonEu => Translation.Txt(CLASS_NAME, "VatTreatmentNonEu", "Non European Union", 
            languageId: LanguageHelper.CurrentLangId);

        public static string EmailErrorOccurred => Translation.Txt(CLASS_NAME, "EmailErrorOccurred", 
            "An error occurred while sending email", languageId: LanguageHelper.CurrentLangId);

        /// <summary>
        /// The texts are built on each access, in the language current then.
        /// Payment types without an entry fall back to their enum name.
        /// </summary>
        private static IDictionary<WebPaymentType, string> m_paymentTypeMapping => new Dictionary<WebPaymentType, string>
        {
            {WebPaymentType.PayPal, PaymentTypePayPal},
            {WebPaymentType.CreditCard, PaymentTypeCreditCard}
        };

        /// <summary>
        /// Built on each access. The enum member spelling UnitedKingdomt must match the
        /// enum.
        /// </summary>
        private static IDictionary<VatTreatmentType, string> m_vatTreatmentMapping => new Dictionary<VatTreatmentType, string>
        {
            {VatTreatmentType.UnitedKingdomt, VatTreatmentUk},
            {VatTreatmentType.EuropeanUnion, VatTreatmentEu},
            {VatTreatmentType.NonEuropeanUnion, VatTreatmentNonEu}
        };

        /// <summary>
        /// A new dictionary is built, with both texts translated, each time m_paymentTypeMapping is
        /// read. That happens once for ContainsKey and again for the indexer. PayPal and CreditCard
        /// map to their translated texts, and any other member is returned untranslated as its
        /// ToString name.
        /// </summary>
        public static string PaymentTypeText(WebPaymentType paymentType)
            => m_paymentTypeMapping.ContainsKey(paymentType)
                ? m_paymentTypeMapping[paymentType]
                : paymentType.ToString();

        /// <summary>
        /// Same lookup-or-ToString pattern over the three VAT entries. For example,
        /// VatTreatmentType.NonEuropeanUnion gives the VatTreatmentNonEu text in the current
        /// language.
        /// </summary>
        public static string VatTreatmentText(VatTreatmentType vatTreatment)
            => m_vatTreatmentMapping.ContainsKey(vatTreatment)
                ? m_vatTreatmentMapping[vatTreatment]
                : vatTreatment.ToString();

        /// <summary>
        /// Only exactly 1 takes the singular word: 1 gives "1 Month" and 3 gives "3 Months". A zero
        /// or negative count falls to the plural.
        /// </summary>
        public static string PeriodInMonthsText(int value)
        {
            var label = value == 1 ? MessageMonth : MessagesMonths;
            return $"{value} {label}";
        }
    }
}
