/*
 * Supplies the localized texts of the company profile form. These include field labels for contact
 * and address data, labels for the logos used in the email header, email footer and report cover,
 * and the edit, save, cancel and delete actions. They also cover two project link options and the
 * logo deletion confirmation. Every property calls TORLATIX.Core.Translation.Txt with CLASS_NAME,
 * an entry key equal to the property name, the English text, and LanguageHelper.CurrentLangId,
 * read anew on each access, so the language can change from one read to the next.
 */
using Web.Translations.Helpers;

namespace Web.Translations
{
    public static class ManageProfileCompanyTranslations
    {
        /// <summary>
        /// Class key sent with every lookup here. It is what keeps this class's "Header" entry
        /// apart from the same key in LoginTranslations and ManageAccountTranslations.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.ManageProfileCompanyTranslations";
        public static string Header
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "Header", "Company Profile", LanguageHelper.CurrentLangId); }
        }
        public static string LabelName
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelName", "Name", LanguageHelper.CurrentLangId); }
        }
        /// <summary>
        /// LabelAddress sits beside the separate LabelStreet, LabelZipCode, LabelLocation and
        /// LabelCountry entries. Each has its own key, so the combined address label and its parts
        /// are translated independently.
        /// </summary>
        public static string LabelAddress
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelAddress", "Address", LanguageHelper.CurrentLangId); }
        }
        public static string LabelPhone
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelPhone", "Phone", LanguageHelper.CurrentLangId); }
        }
        public static string LabelEmail
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelEmail", "Email", LanguageHelper.CurrentLangId); }
        }
        public static string LabelWebsite
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelWebsite", "Website", LanguageHelper.CurrentLangId); }
        }
        public static string LabelAiScanEngine
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelAiScanEngine", "AI Scan Engine", LanguageHelper.CurrentLangId); }
        }
        public static string LabelSlogan
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelSlogan", "Slogan", LanguageHelper.CurrentLangId); }
        }
        public static string LabelLogoForEmailHeader
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelLogoForEmailHeader", "Logo used in email header", LanguageHelper.CurrentLangId); }
        }
        public static string LabelLogoDefaultReportingCoverHeader
        {
            // "(UK only)" is part of the English text, so translations carry it as words; nothing
            // in this getter limits the logo by country.
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelLogoDefaultReportingCoverHeader", "Default reporting cover logo (UK only)", LanguageHelper.CurrentLangId); }
        }
        public static string LabelLogoForEmailFooter
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelLogoForEmailFooter", "Logo used in email footer", LanguageHelper.CurrentLangId); }
        }
        public static string LabelStreet
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelStreet", "Street", LanguageHelper.CurrentLangId); }
        }
        public static string LabelZipCode
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelZipCode", "Zip code", LanguageHelper.CurrentLangId); }
        }
        public static string LabelLocation
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelLocation", "Location", LanguageHelper.CurrentLangId); }
        }
        public static string LabelCountry
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelCountry", "Country", LanguageHelper.CurrentLangId); }
        }
        public static string LabelEdit
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelEdit", "Edit", LanguageHelper.CurrentLangId); }
        }
        public static string LabelDelete
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelDelete", "Delete", LanguageHelper.CurrentLangId); }
        }
        public static string LabelSave
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelSave", "Save", LanguageHelper.CurrentLangId); }
        }
        public static string LabelCancel
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelCancel", "Cancel", LanguageHelper.CurrentLangId); }
        }
        public static string LabelSelectFile
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelSelectFile", "Select a file", LanguageHelper.CurrentLangId); }
        }
        public static string LabelLinkCreatedAfterUploading
        {
            // The two project link options are separate entries. The second, "Make link
            // downloadable", names no subject, so its text depends on being read together with
            // this one.
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelLinkCreatedAfterUploading", "Create project link after uploading project", LanguageHelper.CurrentLangId); }
        }
        public static string LabelLinkDownloadableAfterUploading
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelLinkDownloadableAfterUploading", "Make link downloadable", LanguageHelper.CurrentLangId); }
        }
        public static string ConfirmDeleteLogoTitle
        {
            // The title and message of the logo deletion confirmation are separate entries with
            // their own keys, so each can be translated on its own.
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ConfirmDeleteLogoTitle", "Delete the logo?", LanguageHelper.CurrentLangId); }
        }
        public static string ConfirmDeleteLogoMessage
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ConfirmDeleteLogoMessage", "Are you sure to delete the logo?", LanguageHelper.CurrentLangId); }
        }
    }
}
