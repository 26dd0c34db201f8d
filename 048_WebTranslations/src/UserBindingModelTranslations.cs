/*
 * Supplies the localized validation and error messages for user data: required fields, maximum and
 * minimum lengths, phone, email, photo file checks, password rules, an incorrect current password
 * and the two-factor code. Each property calls Txt with CLASS_NAME, its key, English wording and
 * the current language id on every read, with nothing cached. Eight fields come as pairs: a
 * "_StringLength" text with its limit at placeholder {1}, and a "_LengthJs" text with its limit at
 * {0}. The two forms of a pair must therefore be formatted with different argument lists.
 */
namespace Web.Translations
{
    public class UserBindingModelTranslations
    {
        /// <summary>
        /// Every Txt call in this class uses this string to group its keys. It is independent of
        /// the class's own namespace, so renaming the class does not change which entries are read.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.UserBindingModelTranslations";

        public static string Id_Required => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Id_Required", "User Id is required", Helpers.LanguageHelper.CurrentLangId);
        public static string UserName_Required => TORLATIX.Core.Translation.Txt(CLASS_NAME, "UserName_Required", "User Name is required", Helpers.LanguageHelper.CurrentLangId);
        public static string UserName_InvalidCharacters => TORLATIX.Core.Translation.Txt(CLASS_NAME, "UserName_InvalidCharacters", "User Name can't contain special characters except hyphen (-), underscore (_) and plus (+) sign.", Helpers.LanguageHelper.CurrentLangId);
        /// <summary>
        /// {1} means the limit must be the second format argument. For example,
        /// string.Format(UserName_StringLength, "UserName", 50) yields "User Name maximum length is
        /// 50 characters." Passing only 50 leaves no value for {1}, and string.Format then throws a
        /// FormatException.
        /// </summary>
        public static string UserName_StringLength => TORLATIX.Core.Translation.Txt(CLASS_NAME, "UserName_StringLength", "User Name maximum length is {1} characters.", Helpers.LanguageHelper.CurrentLangId);
        /// <summary>
        /// The minimum length also sits at {1}, so formatting with ("UserName", 3) yields "User
        /// Name minimum length is 3 characters."
        /// </summary>
        public static string UserName_StringMinLength => TORLATIX.Core.Translation.Txt(CLASS_NAME, "UserName_StringMinLength", "User Name minimum length is {1} characters.", Helpers.LanguageHelper.CurrentLangId);
        /// <summary>
        /// The Js form puts the limit at {0}. string.Format(UserName_LengthJs, 50) gives the same
        /// sentence as the _StringLength example with ("UserName", 50).
        /// </summary>
        public static string UserName_LengthJs => TORLATIX.Core.Translation.Txt(CLASS_NAME, "UserName_LengthJs", "User Name maximum length is {0} characters.", Helpers.LanguageHelper.CurrentLangId);
        public static string FirstName_Required => TORLATIX.Core.Translation.Txt(CLASS_NAME, "FirstName_Required", "User First Name is required", Helpers.LanguageHelper.CurrentLangId);
        public static string FirstName_StringLength => TORLATIX.Core.Translation.Txt(CLASS_NAME, "FirstName_StringLength", "User First Name maximum length is {1} characters.", Helpers.LanguageHelper.CurrentLangId);
        public static string FirstName_LengthJs => TORLATIX.Core.Translation.Txt(CLASS_NAME, "FirstName_LengthJs", "User First Name maximum length is {0} characters.", Helpers.LanguageHelper.CurrentLangId);
        public static string LastName_Required => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LastName_Required", "User Last Name is required", Helpers.LanguageHelper.CurrentLangId);
        /// <summary>
        /// The English text speaks of an un-attach time, while the key names a project activity
        /// period. Only the key matters to the lookup.
        /// </summary>
        public static string ProjectActivityPeriod_Required => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectActivityPeriod_Required", "Un-attach time is required", Helpers.LanguageHelper.CurrentLangId);
        public static string LastName_StringLength => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LastName_StringLength", "User Last Name maximum length is {1} characters.", Helpers.LanguageHelper.CurrentLangId);
        public static string LastName_LengthJs => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LastName_LengthJs", "User Last Name maximum length is {0} characters.", Helpers.LanguageHelper.CurrentLangId);
        public static string Phone_StringLength => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Phone_StringLength", "User Phone maximum length is {1} characters.", Helpers.LanguageHelper.CurrentLangId);
        public static string Phone_LengthJs => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Phone_LengthJs", "User Phone maximum length is {0} characters.", Helpers.LanguageHelper.CurrentLangId);
        /// <summary>
        /// Phone_Validation and Phone_ValidationJs share the same English text but use separate
        /// keys. Their translations can therefore differ.
        /// </summary>
        public static string Phone_Validation => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Phone_Validation", "User Phone must be a valid phone number.", Helpers.LanguageHelper.CurrentLangId);
        public static string Phone_ValidationJs => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Phone_ValidationJs", "User Phone must be a valid phone number.", Helpers.LanguageHelper.CurrentLangId);
        public static string Position_StringLength => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Position_StringLength", "User Position maximum length is {1} characters.", Helpers.LanguageHelper.CurrentLangId);
        public static string Position_LengthJs => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Position_LengthJs", "User Position maximum length is {0} characters.", Helpers.LanguageHelper.CurrentLangId);
        public static string Department_StringLength => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Department_StringLength", "User Department maximum length is {1} characters.", Helpers.LanguageHelper.CurrentLangId);
        public static string Department_LengthJs => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Department_LengthJs", "User Department maximum length is {0} characters.", Helpers.LanguageHelper.CurrentLangId);
        public static string Photo_StringLength => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Photo_StringLength", "User Photo maximum length is {1} characters.", Helpers.LanguageHelper.CurrentLangId);
        public static string Photo_LengthJs => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Photo_LengthJs", "User Photo maximum length is {0} characters.", Helpers.LanguageHelper.CurrentLangId);
        /// <summary>
        /// {0} takes the list of allowed file types as one already-joined string, because this text
        /// holds no separators of its own.
        /// </summary>
        public static string Photo_WrongFileTypeJs => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Photo_WrongFileTypeJs", "File type not supported. Allowed file types are following: {0}.", Helpers.LanguageHelper.CurrentLangId);
        /// <summary>
        /// {0} is read as kilobytes. A limit of 2,097,152 bytes would be passed as 2048 to read
        /// "Maximum file size is: 2048 kB."
        /// </summary>
        public static string Photo_FileTooBigJs => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Photo_FileTooBigJs", "File is too big. Maximum file size is: {0} kB.", Helpers.LanguageHelper.CurrentLangId);
        public static string Email_Required => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Email_Required", "User Email is required", Helpers.LanguageHelper.CurrentLangId);
        public static string Email_StringLength => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Email_StringLength", "User Email maximum length is {1} characters.", Helpers.LanguageHelper.CurrentLangId);
        public static string Email_LengthJs => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Email_LengthJs", "User Email maximum length is {0} characters.", Helpers.LanguageHelper.CurrentLangId);
        public static string Email_Valid => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Email_Valid", "Please enter a proper email address", Helpers.LanguageHelper.CurrentLangId);
        /// <summary>
        /// The password texts have no Js forms. Both maximum and minimum length put the limit at
        /// {1}, so string.Format(PasswordStringMinLength, "Password", 8) yields "Password minimum
        /// length is 8 characters."
        /// </summary>
        public static string PasswordRequired => TORLATIX.Core.Translation.Txt(CLASS_NAME, "PasswordRequired", "Password is required", Helpers.LanguageHelper.CurrentLangId);
        public static string PasswordStringLength => TORLATIX.Core.Translation.Txt(CLASS_NAME, "PasswordStringLength", "Password maximum length is {1} characters.", Helpers.LanguageHelper.CurrentLangId);

        public static string PasswordStringMinLength => TORLATIX.Core.Translation.Txt(CLASS_NAME, "PasswordStringMinLength", "Password minimum length is {1} characters.", Helpers.LanguageHelper.CurrentLangId);
        /// <summary>
        /// The wording names four required character kinds, but no check is made here. If the rule
        /// changes, this text and its translations must be updated to match it.
        /// </summary>
        public static string PasswordStrength => TORLATIX.Core.Translation.Txt(CLASS_NAME, "PasswordStrength", "Password has to contain at least one lower case letter, upper case letter, digit and special character.", Helpers.LanguageHelper.CurrentLangId);
        public static string PasswordConfirmRequired => TORLATIX.Core.Translation.Txt(CLASS_NAME, "PasswordConfirmRequired", "Password Confirm is required", Helpers.LanguageHelper.CurrentLangId);
        public static string PasswordConfirmStringLength => TORLATIX.Core.Translation.Txt(CLASS_NAME, "PasswordConfirmStringLength", "Password Confirm maximum length is {1} characters.", Helpers.LanguageHelper.CurrentLangId);
        /// <summary>
        /// This message has no placeholder, so it is used as returned, without formatting.
        /// </summary>
        public static string PasswordConfirmCompare => TORLATIX.Core.Translation.Txt(CLASS_NAME, "PasswordConfirmCompare", "Password and Password Confirm must be the same.", Helpers.LanguageHelper.CurrentLangId);
        public static string PasswordConfirmStringMinLength => TORLATIX.Core.Translation.Txt(CLASS_NAME, "PasswordConfirmStringMinLength", "Password Confirm minimum length is {1} characters.", Helpers.LanguageHelper.CurrentLangId);

        public static string CurrentPasswordIncorrect => TORLATIX.Core.Translation.Txt(CLASS_NAME, "CurrentPasswordIncorrect", "User password is incorrect.", Helpers.LanguageHelper.CurrentLangId);
        /// <summary>
        /// The digit count 6 is written into the wording rather than passed as a placeholder. A
        /// different code length would need this text and every translation of it changed.
        /// </summary>
        public static string TwoFactorCodeInvalid => TORLATIX.Core.Translation.Txt(CLASS_NAME, "TwoFactorCodeInvalid", "Please enter 6 digits code", Helpers.LanguageHelper.CurrentLangId);
    }
}
