/*
 * Holds the labels of the system-administrator setup form: the header, captions for company and
 * administrator details, the submit button and the two-factor code caption. Each static property
 * calls Translation.Txt with CLASS_NAME, its own name as the key, the English text and
 * LanguageHelper.CurrentLangId, so the text follows the language current at the time of the read.
 * The caption names largely mirror the field part of the keys in
 * InstallationBindingModelTranslations. The two classes pass different CLASS_NAME values, so an
 * equal key is still sent with a different group name.
 */
namespace Web.Translations
{
    using Web.Translations.Helpers;

    public static class InstallationTranslations
    {
        /// <summary>
        /// Group name sent with every lookup in this class.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.InstallationTranslations";

        /// <summary>
        /// Header is also a key in InvalidLicenseTranslations; the two lookups differ only by the
        /// CLASS_NAME group sent with them.
        /// </summary>
        public static string Header
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(Header), "Create system administrator", LanguageHelper.CurrentLangId); }
        }

        public static string CompanyName
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(CompanyName), "Company Name", LanguageHelper.CurrentLangId); }
        }

        public static string CompanyEmail
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(CompanyEmail), "Company Email", LanguageHelper.CurrentLangId); }
        }
        
        public static string AdminFirstName
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(AdminFirstName), "System Administrator First Name", LanguageHelper.CurrentLangId); }
        }
        
        public static string AdminLastName
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(AdminLastName), "System Administrator Last Name", LanguageHelper.CurrentLangId); }
        }

        public static string AdminEmail
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(AdminEmail), "System Administrator Email", LanguageHelper.CurrentLangId); }
        }

        public static string AdminUserName
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(AdminUserName), "System Administrator User Name", LanguageHelper.CurrentLangId); }
        }

        public static string AdminPassword
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(AdminPassword), "System Administrator Password", LanguageHelper.CurrentLangId); }
        }

        public static string AdminPasswordConfirm
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(AdminPasswordConfirm), "System Administrator Password Confirm", LanguageHelper.CurrentLangId); }
        }

        public static string SubmitButton
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(SubmitButton), "Submit", LanguageHelper.CurrentLangId); }
        }

        public static string TwoFactorCode
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(TwoFactorCode), "Two factor authentication code", LanguageHelper.CurrentLangId); }
        }

    }
}
