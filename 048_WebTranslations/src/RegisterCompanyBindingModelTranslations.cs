/*
 * Supplies validation messages for company registration input. These cover required, maximum
 * length and email format checks for company name and email, a terms acceptance message and a
 * voucher code length message. Each getter calls Translation.Txt with the class key, its entry
 * key, English text and the current language id.
 */
using Web.Translations.Helpers;
using TORLATIX.Core;

namespace Web.Translations
{
    public class RegisterCompanyBindingModelTranslations
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.RegisterCompanyBindingModelTranslations";

        public static string CompanyNameRequired
        {
            get { return Translation.Txt(CLASS_NAME, "CompanyNameRequired", "Company Name is required", LanguageHelper.CurrentLangId); }
        }

        public static string CompanyNameStringLength
        {
            // Uses format item {1} with no {0}, so formatting needs at least two arguments or
            // string.Format throws FormatException. With arguments ("CompanyName", 100) the result
            // is 'Company Name maximum length is 100 characters.'
            get { return Translation.Txt(CLASS_NAME, "CompanyNameStringLength", "Company Name maximum length is {1} characters.", LanguageHelper.CurrentLangId); }
        }

        public static string CompanyEmailRequired
        {
            get { return Translation.Txt(CLASS_NAME, "CompanyEmailRequired", "Company Email is required", LanguageHelper.CurrentLangId); }
        }

        public static string CompanyEmailStringLength
        {
            // Same {1} rule as CompanyNameStringLength: the second format argument supplies the
            // maximum length.
            get { return Translation.Txt(CLASS_NAME, "CompanyEmailStringLength", "Company Email maximum length is {1} characters.", LanguageHelper.CurrentLangId); }
        }

        public static string CompanyEmailEmailAddress
        {
            get { return Translation.Txt(CLASS_NAME, "CompanyEmailEmailAddress", "Company Email must be a valid email address.", LanguageHelper.CurrentLangId); }
        }

        public static string IsTermsAndConditionsAcceptedRequired
        {
            get { return Translation.Txt(CLASS_NAME, "IsTermsAndConditionsAcceptedRequired", "Terms and conditions must be accepted", LanguageHelper.CurrentLangId); }
        }

        public static string VoucherCodeStringLength
        {
            // Also uses {1}. Formatting with ("VoucherCode", 20) gives 'Voucher code maximum
            // length is 20 characters.'
            get { return Translation.Txt(CLASS_NAME, "VoucherCodeStringLength", "Voucher code maximum length is {1} characters.", LanguageHelper.CurrentLangId); }
        }
    }
}
