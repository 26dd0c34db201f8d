/*
 * Provides the validation messages for the installation form fields: company, administrator,
 * password and confirmation, user name and two-factor code. Each message is a static property that
 * looks up its text through Translation.Txt. The key is the property name, built as Field_Rule,
 * and the group is the CLASS_NAME constant, passed exactly as written rather than derived from the
 * type. Texts are resolved on each read using LanguageHelper.CurrentLangId, so they appear in the
 * language current when the message is read. Several messages carry a {1} placeholder that the
 * caller must fill.
 */
namespace Web.Translations
{
    using Web.Translations.Helpers;

    public static class InstallationBindingModelTranslations
    {
        /// <summary>
        /// Group name sent with every message of this class; no property passes its own group, so
        /// changing this value moves all of them at once.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.InstallationBindingModelTranslations";

        public static string CompanyName_Required
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(CompanyName_Required), "Company Name is required", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// {1} is a composite-format index, so filling it with string.Format needs at least two
        /// arguments, the second being the limit. With ("Company Name", 100) the text reads
        /// "Company Name maximum length is 100 characters."; passing only one argument makes
        /// string.Format throw a FormatException.
        /// </summary>
        public static string CompanyName_StringLength
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(CompanyName_StringLength), "Company Name maximum length is {1} characters.", LanguageHelper.CurrentLangId); }
        }

        public static string CompanyEmail_Required
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(CompanyEmail_Required), "Company Email is required", LanguageHelper.CurrentLangId); }
        }

        public static string CompanyEmail_StringLength
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(CompanyEmail_StringLength), "Company Email maximum length is {1} characters.", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// No placeholder: the message is complete as it stands and needs no formatting call.
        /// </summary>
        public static string CompanyEmail_EmailAddress
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(CompanyEmail_EmailAddress), "Company Email must be a valid email address.", LanguageHelper.CurrentLangId); }
        }

        public static string AdminFirstName_Required
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(AdminFirstName_Required), "First Name is required", LanguageHelper.CurrentLangId); }
        }

        public static string AdminFirstName_StringLength
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(AdminFirstName_StringLength), "First Name maximum length is {1} characters.", LanguageHelper.CurrentLangId); }
        }

        public static string AdminLastName_Required
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(AdminLastName_Required), "Last Name is required", LanguageHelper.CurrentLangId); }
        }
        public static string AdminLastName_StringLength
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(AdminLastName_StringLength), "Last Name maximum length is {1} characters.", LanguageHelper.CurrentLangId); }
        }

        public static string AdminEmail_Required
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(AdminEmail_Required), "Admin Email is required", LanguageHelper.CurrentLangId); }
        }

        public static string AdminEmail_StringLength
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(AdminEmail_StringLength), "Admin Email maximum length is {1} characters.", LanguageHelper.CurrentLangId); }
        }

        public static string AdminEmail_EmailAddress
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(AdminEmail_EmailAddress), "Admin Email must be a valid email address.", LanguageHelper.CurrentLangId); }
        }

        public static string Password_Required
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(Password_Required), "Password is required", LanguageHelper.CurrentLangId); }
        }

        public static string Password_StringLength
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(Password_StringLength), "Password maximum length is {1} characters.", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// Uses {1} for the minimum, the same index the maximum-length messages use for their
        /// limit, so it needs the same two-argument formatting.
        /// </summary>
        public static string Password_StringMinLength
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(Password_StringMinLength), "Password minimum length is {1} characters.", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// Names four character classes in one message with no placeholder, so the "at least one"
        /// of each is fixed in the wording.
        /// </summary>
        public static string Password_Strength
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(Password_Strength), "Password has to contain at least one lower case letter, upper case letter, digit and special character.", LanguageHelper.CurrentLangId); }
        }

        public static string PasswordConfirm_Required
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(PasswordConfirm_Required), "Password Confirm is required", LanguageHelper.CurrentLangId); }
        }

        public static string PasswordConfirm_StringLength
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(PasswordConfirm_StringLength), "Password Confirm maximum length is {1} characters.", LanguageHelper.CurrentLangId); }
        }
        
        public static string PasswordConfirm_Compare
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(PasswordConfirm_Compare), "Password and Password Confirm must be the same.", LanguageHelper.CurrentLangId); }
        }

        public static string UserName_Required
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(UserName_Required), "User name can't be empty.", LanguageHelper.CurrentLangId); }
        }
        
        /// <summary>
        /// The three permitted special characters are spelled out only in the text. This class
        /// performs no check, so any change to the accepted characters needs this message edited by
        /// hand in every language.
        /// </summary>
        public static string UserName_InvalidCharacters
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(UserName_InvalidCharacters), "User Name can't contain special characters except hyphen (-), underscore (_) and plus (+) sign.", LanguageHelper.CurrentLangId); }
        }

        public static string UserName_StringLength
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(UserName_StringLength), "User Name maximum length is {1} characters.", LanguageHelper.CurrentLangId); }
        }

        public static string UserName_StringMinLength
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(UserName_StringMinLength), "User Name minimum length is {1} characters.", LanguageHelper.CurrentLangId); }
        }

        public static string CurrentPassword_Incorrect
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(CurrentPassword_Incorrect), "Password for given e-mail is incorrect.", LanguageHelper.CurrentLangId); }
        }

        public static string TwoFactorCode_Incorrect
        {
            // The digit count 6 is written into the wording, not passed as a placeholder, so a
            // different code length means editing this text and its translations.
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(TwoFactorCode_Incorrect), "Please enter 6 digits code", LanguageHelper.CurrentLangId); }
        }

    }
}
