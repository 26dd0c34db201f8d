/*
 * Supplies the localized text for a payment history view. Each static property asks
 * TORLATIX.Core.Translation.Txt for one entry, passing this class's key prefix, an item key, an
 * English default and LanguageHelper.CurrentLangId. The text is looked up again on every read,
 * never stored. Two helper methods turn LicenseType and WebPaymentType values into display text by
 * picking the matching property, and they fall back to the enum member's name for any value they
 * do not map.
 */
using TORLATIX.Licensing.WebModels.Enums;
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class PaymentHistoryTranslations
    {
        /// <summary>
        /// Every lookup in this class passes this string as its first argument, so all entries
        /// below share one group. The string does not match the class's actual namespace,
        /// Web.Translations.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.PaymentHistoryTranslations";

        /// <summary>
        /// Each property is an expression body, so the language is read from
        /// LanguageHelper.CurrentLangId at the moment of access. A value read under one language
        /// stays in that language if a caller holds on to it.
        /// </summary>
        public static string Header => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Header", "Payment History", LanguageHelper.CurrentLangId);
        public static string NoPayments => TORLATIX.Core.Translation.Txt(CLASS_NAME, "NoPayments", "There is no payment yet.", LanguageHelper.CurrentLangId);
        public static string ChangeBillingAddress => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ChangeBillingAddress", "Change Billing Address", LanguageHelper.CurrentLangId);

        public static string CreatedDate => TORLATIX.Core.Translation.Txt(CLASS_NAME, "CreatedDate", "Creation date", LanguageHelper.CurrentLangId);
        public static string TransactionDate => TORLATIX.Core.Translation.Txt(CLASS_NAME, "TransactionDate", "Transaction date", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The lookup key is "PaymentType", not the property name. Renaming the property leaves the
        /// stored entry untouched, but editing the key string changes which entry is fetched.
        /// </summary>
        public static string PaymentTypeToDisplay => TORLATIX.Core.Translation.Txt(CLASS_NAME, "PaymentType", "Payment type", LanguageHelper.CurrentLangId);
        public static string LicenseTypeToDisplay => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LicenseType", "License type", LanguageHelper.CurrentLangId);
        public static string PeriodInMonths => TORLATIX.Core.Translation.Txt(CLASS_NAME, "PeriodInMonths", "Period in months", LanguageHelper.CurrentLangId);
        public static string Currency => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Currency", "Currency", LanguageHelper.CurrentLangId);
        public static string TotalPrice => TORLATIX.Core.Translation.Txt(CLASS_NAME, "TotalPrice", "Total price", LanguageHelper.CurrentLangId);
        public static string InvoiceNumber => TORLATIX.Core.Translation.Txt(CLASS_NAME, "InvoiceNumber", "Invoice Number", LanguageHelper.CurrentLangId);
        public static string Download => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Download", "Download", LanguageHelper.CurrentLangId);

        public static string DownloadInvoiceFailed => TORLATIX.Core.Translation.Txt(CLASS_NAME, "DownloadInvoiceFailed", "Download invoice failed", LanguageHelper.CurrentLangId);
        public static string PaymentHistoryLoadFailed => TORLATIX.Core.Translation.Txt(CLASS_NAME, "PaymentHistoryLoadFailed", "Loading payments failed", LanguageHelper.CurrentLangId);

        /// <summary>
        /// These two entries are only reached through LicenseTypeText, which picks one by enum
        /// value.
        /// </summary>
        public static string LicenseTypeBasic => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LicenseTypeBasic", "Basic", LanguageHelper.CurrentLangId);
        public static string LicenseTypeTrial => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LicenseTypeTrial", "Trial", LanguageHelper.CurrentLangId);

        public static string PaymentTypePayPal => TORLATIX.Core.Translation.Txt(CLASS_NAME, "PaymentTypePayPal", "PayPal", LanguageHelper.CurrentLangId);
        public static string PaymentTypeCreditCard => TORLATIX.Core.Translation.Txt(CLASS_NAME, "PaymentTypeCreditCard", "Credit Card", LanguageHelper.CurrentLangId);

        /// <summary>
        /// Maps Basic and Trial to their translated text. Every other LicenseType value is returned
        /// untranslated.
        /// </summary>
        public static string LicenseTypeText(LicenseType licenseType)
        {
            switch (licenseType)
            {
                case LicenseType.Basic:
                    return LicenseTypeBasic;
                case LicenseType.Trial:
                    return LicenseTypeTrial;
                default:
                    // Enum ToString gives the member name for a defined value, and the number as
                    // digits for an undefined one, such as a cast 99.
                    return licenseType.ToString();
            }
        }

        /// <summary>
        /// Works like LicenseTypeText: PayPal and CreditCard map to their entries, and every other
        /// value falls through to its enum name.
        /// </summary>
        public static string PaymentTypeText(WebPaymentType paymentType)
        {
            switch (paymentType)
            {
                case WebPaymentType.PayPal:
                    return PaymentTypePayPal;
                case WebPaymentType.CreditCard:
                    return PaymentTypeCreditCard;
                default:
                    return paymentType.ToString();
            }
        }
    }
}
