/*
 * Supplies every label and message on the license upgrade confirmation page: PayPal redirect
 * notices, section headings, order item and total labels, invoice address and card fields, AI
 * credit labels and a privacy note. Each property calls Translation.Txt with CLASS_NAME, a key, an
 * English text and the current language id whenever it is read. PeriodInMonths is the only method;
 * it formats a month count through the FormatPeriodMonths text and passes null through unchanged.
 */
using TORLATIX.Core;
using System;
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class ConfirmUpgradeAccountTranslations
    {
        /// <summary>
        /// Shared first argument of every lookup in this class; changing it changes which stored
        /// entries are requested.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.ConfirmUpgradeAccountTranslations";

        /// <summary>
        /// This sentence and the next one are separate keys, so the two parts of the redirect
        /// notice can be shown or translated separately.
        /// </summary>
        public static string MessageRedirectingToPayPal => Translation.Txt(CLASS_NAME, "MessageRedirectingToPayPal", "You are now being redirected from the ValvaRia WEB payments page to PayPal.", LanguageHelper.CurrentLangId);
        public static string MessageRedirectingToPayPalYouWillBeReturned => Translation.Txt(CLASS_NAME, "MessageRedirectingToPayPalYouWillBeReturned", "You will be returned following completion of the PayPal process.", LanguageHelper.CurrentLangId);

        public static string Header => Translation.Txt(CLASS_NAME, "Header", "License upgrade confirmation", LanguageHelper.CurrentLangId);

        public static string Items => Translation.Txt(CLASS_NAME, "Items", "Items", LanguageHelper.CurrentLangId);
        public static string InvoiceAddress => Translation.Txt(CLASS_NAME, "InvoiceAddress", "Invoice address", LanguageHelper.CurrentLangId);
        public static string PaymentMethod => Translation.Txt(CLASS_NAME, "PaymentMethod", "Payment method", LanguageHelper.CurrentLangId);
        public static string OrderSummary => Translation.Txt(CLASS_NAME, "OrderSummary", "Order summary", LanguageHelper.CurrentLangId);
        public static string BuyLicense => Translation.Txt(CLASS_NAME, "BuyLicense", "Buy license", LanguageHelper.CurrentLangId);
        public static string BackToUpgradeAccount => Translation.Txt(CLASS_NAME, "BackToUpgradeAccount", "Back to upgrade account", LanguageHelper.CurrentLangId);

        /// <summary>
        /// Card type names are also routed through translation, so each language can supply its own
        /// wording.
        /// </summary>
        public static string CardTypeMasterCard => Translation.Txt(CLASS_NAME, "CardTypeMasterCard", "MasterCard", LanguageHelper.CurrentLangId);
        public static string CardTypeVisa => Translation.Txt(CLASS_NAME, "CardTypeVisa", "Visa", LanguageHelper.CurrentLangId);
        public static string VatTreatmentUk => Translation.Txt(CLASS_NAME, "VatTreatmentUk", "United Kingdom", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The lookup key is "VatTreatmentEuAll", not the property name, so renaming the property
        /// does not change which entry is read.
        /// </summary>
        public static string VatTreatmentEu => Translation.Txt(CLASS_NAME, "VatTreatmentEuAll", "European Union", LanguageHelper.CurrentLangId);
        public static string VatTreatmentNonEu => Translation.Txt(CLASS_NAME, "VatTreatmentNonEu", "Non European Union", LanguageHelper.CurrentLangId);

        /// <summary>
        /// Has no placeholder and can be shown without formatting.
        /// </summary>
        public static string AccountUpgradedSuccessful => Translation.Txt(CLASS_NAME, "AccountUpgradedSuccessful", "Account has been upgraded successful", LanguageHelper.CurrentLangId);

        //Ordered Items
        public static string LabelName => Translation.Txt(CLASS_NAME, "LabelName", "Item", LanguageHelper.CurrentLangId);
        /// <summary>
        /// LabelName above and these three form the column headings for each ordered item; the
        /// three totals below cover the whole order.
        /// </summary>
        public static string LabelPrice => Translation.Txt(CLASS_NAME, "LabelPrice", "Price", LanguageHelper.CurrentLangId);
        public static string LabelQuantity => Translation.Txt(CLASS_NAME, "LabelQuantity", "Quantity", LanguageHelper.CurrentLangId);
        public static string LabelAmount => Translation.Txt(CLASS_NAME, "LabelAmount", "Amount", LanguageHelper.CurrentLangId);

        public static string LabelSubtotal => Translation.Txt(CLASS_NAME, "LabelSubtotal", "Subtotal", LanguageHelper.CurrentLangId);
        public static string LabelVatTotal => Translation.Txt(CLASS_NAME, "LabelVatTotal", "VAT Total", LanguageHelper.CurrentLangId);
        public static string LabelTotal => Translation.Txt(CLASS_NAME, "LabelTotal", "Total", LanguageHelper.CurrentLangId);

        //Invoice Address
        public static string LabelPeriod => Translation.Txt(CLASS_NAME, "LabelPeriod", "Period", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Period and Space are grouped with the invoice address labels, though they name order
        /// details rather than address fields.
        /// </summary>
        public static string LabelSpace => Translation.Txt(CLASS_NAME, "LabelSpace", "Space", LanguageHelper.CurrentLangId);

        public static string LabelVatTreatment => Translation.Txt(CLASS_NAME, "LabelVatTreatment", "Vat Treatment", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The address labels that follow are plain captions with no placeholders.
        /// </summary>
        public static string LabelVatId => Translation.Txt(CLASS_NAME, "LabelVatId", "VAT ID", LanguageHelper.CurrentLangId);
        public static string LabelCompanyName => Translation.Txt(CLASS_NAME, "LabelCompanyName", "Company Name", LanguageHelper.CurrentLangId);
        public static string LabelStreet => Translation.Txt(CLASS_NAME, "LabelStreet", "Street", LanguageHelper.CurrentLangId);
        public static string LabelZipCode => Translation.Txt(CLASS_NAME, "LabelZipCode", "Zip code", LanguageHelper.CurrentLangId);
        public static string LabelLocation => Translation.Txt(CLASS_NAME, "LabelLocation", "Location", LanguageHelper.CurrentLangId);
        public static string LabelCountry => Translation.Txt(CLASS_NAME, "LabelCountry", "Country", LanguageHelper.CurrentLangId);
        public static string LabelPhone => Translation.Txt(CLASS_NAME, "LabelPhone", "Phone", LanguageHelper.CurrentLangId);
        public static string LabelEmail => Translation.Txt(CLASS_NAME, "LabelEmail", "Email", LanguageHelper.CurrentLangId);

        //Payment Method
        public static string LabelCardType => Translation.Txt(CLASS_NAME, "LabelCardType", "Card Type", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Expiration month and year labels show the expected formats MM and YYYY in the text
        /// itself, so a translation must keep them for users to know the input shape.
        /// </summary>
        public static string LabelCardNumber => Translation.Txt(CLASS_NAME, "LabelCardNumber", "Card Number", LanguageHelper.CurrentLangId);
        public static string LabelExpirationMonth => Translation.Txt(CLASS_NAME, "LabelExpirationMonth", "Expiration month (MM)", LanguageHelper.CurrentLangId);
        public static string LabelExpirationYear => Translation.Txt(CLASS_NAME, "LabelExpirationYear", "Expiration year (YYYY)", LanguageHelper.CurrentLangId);
        public static string LabelSecurityCode => Translation.Txt(CLASS_NAME, "LabelSecurityCode", "Security code", LanguageHelper.CurrentLangId);
        public static string LabelOwnerFirstName => Translation.Txt(CLASS_NAME, "LabelOwnerFirstName", "First Name", LanguageHelper.CurrentLangId);
        public static string LabelOwnerLastName => Translation.Txt(CLASS_NAME, "LabelOwnerLastName", "Last Name", LanguageHelper.CurrentLangId);

        //AiCredits
        public static string AICreditsHeader => Translation.Txt(CLASS_NAME, "AICreditsHeader", "AI Credits", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Distance is grouped with the AI credits header.
        /// </summary>
        public static string LabelDistance => Translation.Txt(CLASS_NAME, "LabelDistance", "Distance", LanguageHelper.CurrentLangId);

        //Period from int
        public static string FormatPeriodMonths => Translation.Txt(CLASS_NAME, "FormatPeriodMonths", "{0} Months", LanguageHelper.CurrentLangId);

        /// <summary>
        /// Builds the period label shown for a month count by formatting FormatPeriodMonths with
        /// the number.
        /// </summary>
        public static string PeriodInMonths(int? periodInMonths)
        {
            // A missing period yields null rather than an empty string, so callers must handle
            // null.
            if (periodInMonths == null) return null;

            // With the format text "{0} Months" and a value of 12 this returns "12 Months"; a
            // translated text without {0} would drop the number, and a malformed placeholder makes
            // string.Format throw FormatException.
            return string.Format(FormatPeriodMonths, periodInMonths.Value);

        }

        /// <summary>
        /// Shown as a fixed statement; it has no placeholders.
        /// </summary>
        public static string PrivacyPolicyInfo => Translation.Txt(CLASS_NAME, "PrivacyPolicyInfo", "We do not store personal or financial information in the payment process, nor do we share this information with 3rd Parties.", LanguageHelper.CurrentLangId);
    }
}
