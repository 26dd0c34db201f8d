/*
 * Supplies the localized validation messages for the credit card form of a license upgrade, one
 * read-only static property per message. Every getter calls TORLATIX.Core.Translation.Txt with the
 * same class key from CLASS_NAME, its own entry key, the English text, and the language id read
 * from LanguageHelper.CurrentLangId at that moment. Nothing is stored here, so two reads of one
 * property can return different languages if the current language changes in between. Most fields
 * have a message whose key ends in Js beside the others; the Js texts number their placeholder
 * from {0}, the rest from {1}.
 */
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class LicenseUpgradeCreditCardBindingModelTranslations
    {
        /// <summary>
        /// Txt receives this value as the first argument of every lookup in the class. It is a
        /// literal string, not taken from the type, so moving or renaming the C# class leaves the
        /// lookups unchanged, while editing it points every property at a different set of stored
        /// entries.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.LicenseUpgradeCreditCardBindingModelTranslations";
        /// <summary>
        /// Each entry key here matches its property name, but Txt only sees the key string, so
        /// renaming a property alone keeps its stored translations.
        /// </summary>
        public static string CardType_Required
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "CardType_Required", "Card Type is required.", LanguageHelper.CurrentLangId); }
        }
        public static string CardNumber_Required
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "CardNumber_Required", "Card Number is required.", LanguageHelper.CurrentLangId); }
        }
        public static string CardNumber_CreditCard
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "CardNumber_CreditCard", "Card Number must be a valid credit card number.", LanguageHelper.CurrentLangId); }
        }
        public static string CardNumber_InvalidJs
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "CardNumber_InvalidJs", "Card Number must be a valid credit card number. It must contain only digits.", LanguageHelper.CurrentLangId); }
        }
        public static string ExpirationMonth_Required
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ExpirationMonth_Required", "Expiration Month is required.", LanguageHelper.CurrentLangId); }
        }
        public static string ExpirationMonth_Range
        {
            // The limits sit in positions 1 and 2 and nothing uses position 0, so whoever formats
            // this must pass at least three arguments. For example, arguments ("Month", 1, 12)
            // give "Expiration Month must be between 1 and 12."
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ExpirationMonth_Range", "Expiration Month must be between {1} and {2}.", LanguageHelper.CurrentLangId); }
        }
        public static string ExpirationMonth_MinJs
        {
            // Uses {0}, so the bound is the first format argument; formatting with 0 gives
            // "Expiration Month must be greater than 0."
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ExpirationMonth_MinJs", "Expiration Month must be greater than {0}.", LanguageHelper.CurrentLangId); }
        }
        public static string ExpirationMonth_MaxJs
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ExpirationMonth_MaxJs", "Expiration Month must be less than {0}.", LanguageHelper.CurrentLangId); }
        }
        public static string ExpirationYear_Required
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ExpirationYear_Required", "Expiration Year is required.", LanguageHelper.CurrentLangId); }
        }
        public static string ExpirationYear_Range
        {
            // Same layout as the month range: the limits go in {1} and {2}, and {0} does not
            // appear in the text.
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ExpirationYear_Range", "Expiration Year must be between {1} and {2}.", LanguageHelper.CurrentLangId); }
        }
        public static string ExpirationYear_InvalidJs
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ExpirationYear_InvalidJs", "Expiration Year must be consists of 4 digits (YYYY).", LanguageHelper.CurrentLangId); }
        }
        public static string SecurityCode_Required
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "SecurityCode_Required", "Security Code is required.", LanguageHelper.CurrentLangId); }
        }
        public static string SecurityCode_Range
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "SecurityCode_Range", "Security Code must be between {1} and {2}.", LanguageHelper.CurrentLangId); }
        }
        public static string SecurityCode_InvalidJs
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "SecurityCode_InvalidJs", "Security Code must consists of 3 or 4 digits depending on the card type.", LanguageHelper.CurrentLangId); }
        }
        public static string OwnerFirstName_Required
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "OwnerFirstName_Required", "Owner First Name is required.", LanguageHelper.CurrentLangId); }
        }
        public static string OwnerFirstName_StringLength
        {
            // Only {1} appears, so the maximum length is the second format argument; arguments
            // ("Owner", 50) give "Owner First Name maximum length is 50 characters."
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "OwnerFirstName_StringLength", "Owner First Name maximum length is {1} characters.", LanguageHelper.CurrentLangId); }
        }
        public static string OwnerFirstName_LengthJs
        {
            // The Js counterpart takes the maximum as {0} instead, so it needs only one format
            // argument.
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "OwnerFirstName_LengthJs", "Company Owner First Name maximum length is {0} characters.", LanguageHelper.CurrentLangId); }
        }
        public static string OwnerLastName_Required
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "OwnerLastName_Required", "Owner Last Name is required", LanguageHelper.CurrentLangId); }
        }
        public static string OwnerLastName_StringLength
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "OwnerLastName_StringLength", "Owner Last Name maximum length is {1} characters.", LanguageHelper.CurrentLangId); }
        }
        public static string OwnerLastName_LengthJs
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "OwnerLastName_LengthJs", "Company Owner Last Name maximum length is {0} characters.", LanguageHelper.CurrentLangId); }
        }
    }
}
