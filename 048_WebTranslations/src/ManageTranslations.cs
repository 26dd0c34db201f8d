/*
 * Supplies the localized captions and messages for the settings pages. Each read-only static
 * property calls the imported Txt with the fixed CLASS_NAME, a per-property key, an English text
 * and LanguageHelper.CurrentLangId. No value is cached, so each read resolves against whatever
 * language id is current at that moment. The properties share no state beyond the constant.
 */
namespace Web.Translations
{
    using static TORLATIX.Core.Translation;

    using Web.Translations.Helpers;

    public static class ManageTranslations
    {
        #region Contants
        /// <summary>
        /// Every property here passes this as the first Txt argument. It is a fixed string, not
        /// derived from the type, so moving or renaming the class does not change it, while editing
        /// it changes the scope that all keys are looked up under.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.ManageTranslations";
        #endregion

        /// <summary>
        /// Keys built with nameof follow the property name, so renaming such a property also
        /// changes the key sent to Txt, unlike properties that pass a string literal.
        /// </summary>
        public static string PageTitle
        {
            get { return Txt(ManageTranslations.CLASS_NAME, nameof(PageTitle), "Settings", LanguageHelper.CurrentLangId); }
        }

        public static string Header
        {
            get { return Txt(ManageTranslations.CLASS_NAME, nameof(Header), "Settings", LanguageHelper.CurrentLangId); }
        }

        public static string TabProfileHeader
        {
            get { return Txt(ManageTranslations.CLASS_NAME, nameof(TabProfileHeader), "Profile", LanguageHelper.CurrentLangId); }
        }

        public static string TabAccountHeader
        {
            get { return Txt(ManageTranslations.CLASS_NAME, nameof(TabAccountHeader), "Account", LanguageHelper.CurrentLangId); }
        }
        public static string TabManagementHeader
        {
            get { return Txt(ManageTranslations.CLASS_NAME, nameof(TabManagementHeader), "Management", LanguageHelper.CurrentLangId); }
        }
        public static string TabPaymentHistoryHeader
        {
            get { return Txt(ManageTranslations.CLASS_NAME, nameof(TabPaymentHistoryHeader), "Payment history", LanguageHelper.CurrentLangId); }
        }
        public static string TabLogsHeader
        {
            get { return Txt(ManageTranslations.CLASS_NAME, nameof(TabLogsHeader), "Logs", LanguageHelper.CurrentLangId); }
        }
        public static string TabMaintenancesHeader
        {
            get { return Txt(ManageTranslations.CLASS_NAME, nameof(TabMaintenancesHeader), "Manage Maintenances", LanguageHelper.CurrentLangId); }
        }
        public static string TabUsageLogsHeader
        {
            get { return Txt(ManageTranslations.CLASS_NAME, nameof(TabUsageLogsHeader), "Usage statistics", LanguageHelper.CurrentLangId); }
        }
        /// <summary>
        /// The key here is the literal ValidationHeader, without the Tab prefix of the property
        /// name, so renaming the property leaves the key unchanged.
        /// </summary>
        public static string TabValidationHeader
        {
            get { return Txt(ManageTranslations.CLASS_NAME, "ValidationHeader", "Validation", LanguageHelper.CurrentLangId); }
        }

        public static string TabThemeHeader
        {
            get { return Txt(ManageTranslations.CLASS_NAME, nameof(TabThemeHeader), "Theme", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// The key literal TabVXBackupHeader differs from the property name, so this property does
        /// not look up a key called TabBackupHeader.
        /// </summary>
        public static string TabBackupHeader
        {
            get { return Txt(ManageTranslations.CLASS_NAME, "TabVXBackupHeader", "VX Backup", LanguageHelper.CurrentLangId); }
        }

        public static string TabUserNotificationsHeader
        {
            get { return Txt(ManageTranslations.CLASS_NAME, nameof(TabUserNotificationsHeader), "User notifications", LanguageHelper.CurrentLangId); }
        }

        public static string TabAdministrationHeader
        {
            get { return Txt(ManageTranslations.CLASS_NAME, nameof(TabAdministrationHeader), "Administration", LanguageHelper.CurrentLangId); }
        }

        public static string TabAIThresholdSettings
        {
            get { return Txt(ManageTranslations.CLASS_NAME, nameof(TabAIThresholdSettings), "AI Settings", LanguageHelper.CurrentLangId); }
        }

        public static string ManageThemeHeader
        {
            get { return Txt(ManageTranslations.CLASS_NAME, nameof(ManageThemeHeader), "Manage theme", LanguageHelper.CurrentLangId); }
        }

        public static string ManageBackupHeader
        {
            get { return Txt(ManageTranslations.CLASS_NAME, "ManageBackupHeader", "Manage VX UI backups", LanguageHelper.CurrentLangId); }
        }

        public static string CompanyDataSaveSuccessful
        {
            get { return Txt(ManageTranslations.CLASS_NAME, nameof(CompanyDataSaveSuccessful), "Company data were saved successfully.", LanguageHelper.CurrentLangId); }
        }

        public static string UserDataSaveSuccessful
        {
            get { return Txt(ManageTranslations.CLASS_NAME, nameof(UserDataSaveSuccessful), "User data were saved successfully.", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// The text carries a {0} placeholder that this getter leaves unfilled, so the caller has
        /// to format it; with string.Format and 500 it reads "Attachment maximum length is 500
        /// characters."
        /// </summary>
        public static string Attachment_LengthJs
        {
            get { return Txt(ManageTranslations.CLASS_NAME, nameof(Attachment_LengthJs), "Attachment maximum length is {0} characters.", LanguageHelper.CurrentLangId); }
        }

        public static string Attachment_WrongFileTypeJs
        {
            get { return Txt(ManageTranslations.CLASS_NAME, nameof(Attachment_WrongFileTypeJs), "File type not supported. Allowed file types are following: {0}.", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// As with the two properties above, {0} is returned unformatted. The text expects a size
        /// in kB, so a caller passing 2048 gets "File is too big. Maximum file size is: 2048 kB."
        /// </summary>
        public static string Attachment_FileTooBigJs
        {
            get { return Txt(ManageTranslations.CLASS_NAME, nameof(Attachment_FileTooBigJs), "File is too big. Maximum file size is: {0} kB.", LanguageHelper.CurrentLangId); }
        }
    }
}
