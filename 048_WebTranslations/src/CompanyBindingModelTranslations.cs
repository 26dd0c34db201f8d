/*
 * Supplies the validation messages for the company form's fields: name, email, phone, address
 * parts, website, slogan and logo. Each read calls Translation.Txt with CLASS_NAME, a per-message
 * key, an English text and LanguageHelper.CurrentLangId, so the language is resolved at access
 * time rather than cached. Most fields come in pairs: a StringLength text that puts the limit at
 * placeholder {1} and a LengthJs text that puts it at {0}. Callers must therefore format each text
 * with the limit in the matching argument position.
 */
using TORLATIX.Core;
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class CompanyBindingModelTranslations
    {
        /// <summary>
        /// First argument of every lookup below; together with the key string it selects the stored
        /// entry.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.CompanyBindingModelTranslations";

        /// <summary>
        /// Id and Name have Required messages; Email also has one. Phone and the address fields
        /// below have only length and format messages.
        /// </summary>
        public static string Id_Required => Translation.Txt(CLASS_NAME, "Id_Required", "Company Id is required", LanguageHelper.CurrentLangId);

        public static string Name_Required => Translation.Txt(CLASS_NAME, "Name_Required", "Company Name is required", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The limit sits at {1}, not {0}: string.Format with arguments ("Name", 100) yields
        /// "Company Name maximum length is 100 characters."
        /// </summary>
        public static string Name_StringLength => Translation.Txt(CLASS_NAME, "Name_StringLength", "Company Name maximum length is {1} characters.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Same sentence as Name_StringLength but with the limit at {0}, so formatting with the
        /// single argument 100 gives "...is 100 characters."; passing ("Name", 100) here would show
        /// "Name" instead.
        /// </summary>
        public static string Name_LengthJs => Translation.Txt(CLASS_NAME, "Name_LengthJs", "Company Name maximum length is {0} characters.", LanguageHelper.CurrentLangId);
        public static string Email_Required => Translation.Txt(CLASS_NAME, "Email_Required", "Company Email is required", LanguageHelper.CurrentLangId);
        public static string Email_StringLength => Translation.Txt(CLASS_NAME, "Email_StringLength", "Company Email maximum length is {1} characters.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Has no placeholder, so it can be shown as is without formatting.
        /// </summary>
        public static string Email_EmailAddress => Translation.Txt(CLASS_NAME, "Email_EmailAddress", "Company Email must be a valid email address.", LanguageHelper.CurrentLangId);
        public static string Email_LengthJs => Translation.Txt(CLASS_NAME, "Email_LengthJs", "Company Email maximum length is {0} characters.", LanguageHelper.CurrentLangId);

        public static string Phone_StringLength => Translation.Txt(CLASS_NAME, "Phone_StringLength", "Company Phone maximum length is {1} characters.", LanguageHelper.CurrentLangId);
        public static string Phone_LengthJs => Translation.Txt(CLASS_NAME, "Phone_LengthJs", "Company Phone maximum length is {0} characters.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Phone_Validation and Phone_ValidationJs carry the same English text under separate keys,
        /// so each can be translated independently.
        /// </summary>
        public static string Phone_Validation => Translation.Txt(CLASS_NAME, "Phone_Validation", "Company Phone must be a valid phone number.", LanguageHelper.CurrentLangId);
        public static string Phone_ValidationJs => Translation.Txt(CLASS_NAME, "Phone_ValidationJs", "Company Phone must be a valid phone number.", LanguageHelper.CurrentLangId);

        public static string Location_StringLength => Translation.Txt(CLASS_NAME, "Location_StringLength", "Company Location maximum length is {1} characters.", LanguageHelper.CurrentLangId);
        public static string Location_LengthJs => Translation.Txt(CLASS_NAME, "Location_LengthJs", "Company Location maximum length is {0} characters.", LanguageHelper.CurrentLangId);

        public static string Country_StringLength => Translation.Txt(CLASS_NAME, "Country_StringLength", "Company Country maximum length is {1} characters.", LanguageHelper.CurrentLangId);
        public static string Country_LengthJs => Translation.Txt(CLASS_NAME, "Country_LengthJs", "Company Country maximum length is {0} characters.", LanguageHelper.CurrentLangId);

        public static string Street_StringLength => Translation.Txt(CLASS_NAME, "Street_StringLength", "Company Street maximum length is {1} characters.", LanguageHelper.CurrentLangId);
        public static string Street_LengthJs => Translation.Txt(CLASS_NAME, "Street_LengthJs", "Company Street maximum length is {0} characters.", LanguageHelper.CurrentLangId);

        public static string ZipCode_StringLength => Translation.Txt(CLASS_NAME, "ZipCode_StringLength", "Company Zip Code maximum length is {1} characters.", LanguageHelper.CurrentLangId);
        public static string ZipCode_LengthJs => Translation.Txt(CLASS_NAME, "ZipCode_LengthJs", "Company Zip Code maximum length is {0} characters.", LanguageHelper.CurrentLangId);

        public static string Website_StringLength => Translation.Txt(CLASS_NAME, "Website_StringLength", "Company Website maximum length is {1} characters.", LanguageHelper.CurrentLangId);
        public static string Website_LengthJs => Translation.Txt(CLASS_NAME, "Website_LengthJs", "Company Website maximum length is {0} characters.", LanguageHelper.CurrentLangId);

        public static string Slogan_StringLength => Translation.Txt(CLASS_NAME, "Slogan_StringLength", "Company Slogan maximum length is {1} characters.", LanguageHelper.CurrentLangId);
        public static string Slogan_LengthJs => Translation.Txt(CLASS_NAME, "Slogan_LengthJs", "Company Slogan maximum length is {0} characters.", LanguageHelper.CurrentLangId);

        /// <summary>
        /// Logo limits the stored value's length; the two Js texts below cover the uploaded file
        /// itself.
        /// </summary>
        public static string Logo_StringLength => Translation.Txt(CLASS_NAME, "Logo_StringLength", "Company Logo maximum length is {1} characters.", LanguageHelper.CurrentLangId);
        public static string Logo_LengthJs => Translation.Txt(CLASS_NAME, "Logo_LengthJs", "Company Logo maximum length is {0} characters.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// {0} receives the list of allowed file types, inserted before the closing period.
        /// </summary>
        public static string Logo_WrongFileTypeJs => Translation.Txt(CLASS_NAME, "Logo_WrongFileTypeJs", "File type not supported. Allowed file types are following: {0}.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// {0} receives the size limit, and the text already appends "kB", so the value must be
        /// given in that unit.
        /// </summary>
        public static string Logo_FileTooBigJs => Translation.Txt(CLASS_NAME, "Logo_FileTooBigJs", "File is too big. Maximum file size is: {0} kB.", LanguageHelper.CurrentLangId);

    }
}
