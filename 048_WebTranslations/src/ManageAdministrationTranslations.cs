/*
 * Supplies the localized texts of administration tools. These include the confirmation for
 * deleting a maintenance entry, date range messages measured against 'Date From', and the options
 * and confirmations for scheduling a metadata sync job. Each getter calls
 * TORLATIX.Core.Translation.Txt with CLASS_NAME, its key, the English text, and
 * LanguageHelper.CurrentLangId as read at access time.
 */
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class ManageAdministrationTranslations
    {
        /// <summary>
        /// Class key sent with every lookup in this class. Editing it changes which stored entries
        /// all the properties below resolve to.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.ManageAdministrationTranslations";
        public static string RemoveMaintenanceConfirmationTitle
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "RemoveMaintenanceConfirmationTitle", "Delete maintenance", LanguageHelper.CurrentLangId); }
        }
        public static string RemoveMaintenanceConfirmationMessage
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "RemoveMaintenanceConfirmationMessage", "Are you sure to delete the maintenance?", LanguageHelper.CurrentLangId); }
        }
        public static string FieldRequired
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "FieldRequired", "Field can not be empty", LanguageHelper.CurrentLangId); }
        }
        /// <summary>
        /// Both date messages name the other field by its quoted label 'Date From'. They only
        /// return text; the comparison itself is not made here.
        /// </summary>
        public static string MustBeLesserOrEqualToFromDate
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "MustBeLesserOrEqualToFromDate", "Must be lesser or equal to 'Date From'", LanguageHelper.CurrentLangId); }
        }
        public static string MustBeGreaterOrEqualToFromDate
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "MustBeGreaterOrEqualToFromDate", "Must be greater or equal to 'Date From'", LanguageHelper.CurrentLangId); }
        }
        public static string SyncMetaData
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "SyncMetaData", "Sync metadata", LanguageHelper.CurrentLangId); }
        }
        public static string OnlyNotSynced
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "OnlyNotSynced", "Only not synced", LanguageHelper.CurrentLangId); }
        }
        /// <summary>
        /// The property Company returns "Only for company:" with a trailing colon, and its key is
        /// "Company" rather than a longer name.
        /// </summary>
        public static string Company
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "Company", "Only for company:", LanguageHelper.CurrentLangId); }
        }
        public static string OnlyEnterpriseProjects
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "OnlyEnterpriseProjects", "Only Enterprise projects", LanguageHelper.CurrentLangId); }
        }
        /// <summary>
        /// The title below looks up "SyncMetaDataConfirmationTitle" and the message looks up
        /// "SyncMetaDataConfirm", so each text has its own stored translation.
        /// </summary>
        public static string SyncMetaDataConfirmationTitle
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "SyncMetaDataConfirmationTitle", "Schedule sync job?", LanguageHelper.CurrentLangId); }
        }
        public static string SyncMetaDataConfirmationMessage
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "SyncMetaDataConfirm", "This process may take multiple hours. Are you sure you want to schedule sync job?", LanguageHelper.CurrentLangId); }
        }
        public static string SyncMetaDataScheduled
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "SyncMetaDataScheduled", "Sync job was successfully scheduled, it will take hours to complete operation. Don't press button multiple times", LanguageHelper.CurrentLangId); }
        }
    }
}
