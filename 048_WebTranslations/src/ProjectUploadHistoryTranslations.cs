/*
 * Supplies the labels for a project upload history list: a button text, the list title, seven
 * column headers and five upload state names. Every getter calls Translation.Txt with the class
 * key, an entry key equal to its own name, English text and LanguageHelper.CurrentLangId. The
 * language id is read again on each get and nothing is cached here, so the same property returns
 * text for whatever language is current at that moment.
 */
using Web.Translations.Helpers;
using TORLATIX.Core;

namespace Web.Translations
{
    public static class ProjectUploadHistoryTranslations
    {
        /// <summary>
        /// This class key sits under Web.Translations, while the other translation classes here use
        /// TORLATIX.ValvaRia.Web.Business.Translations keys. All fourteen properties pass it as the
        /// first lookup argument, so editing it changes every lookup in this class at once.
        /// </summary>
        private const string CLASS_NAME = "Web.Translations.ProjectUploadHistoryTranslations";

        public static string OpenHistoryListButton
        {
            get { return Translation.Txt(CLASS_NAME, "OpenHistoryListButton", "Upload history", LanguageHelper.CurrentLangId); }
        }

        public static string HistoryListTitle
        {
            get { return Translation.Txt(CLASS_NAME, "HistoryListTitle", "Project upload history", LanguageHelper.CurrentLangId); }
        }

            public static string HistoryListStartDateColumn
        {
            get { return Translation.Txt(CLASS_NAME, "HistoryListStartDateColumn", "Start Date", LanguageHelper.CurrentLangId); }
        }

            public static string HistoryListEndDateColumn
        {
            get { return Translation.Txt(CLASS_NAME, "HistoryListEndDateColumn", "End Date", LanguageHelper.CurrentLangId); }
        }

            public static string HistoryListStateColumn
        {
            get { return Translation.Txt(CLASS_NAME, "HistoryListStateColumn", "State", LanguageHelper.CurrentLangId); }
        }

            public static string HistoryListLastActivityColumn
        {
            get { return Translation.Txt(CLASS_NAME, "HistoryListLastActivityColumn", "Last Activity", LanguageHelper.CurrentLangId); }
        }

            public static string HistoryListUserColumn
        {
            get { return Translation.Txt(CLASS_NAME, "HistoryListUserColumn", "User", LanguageHelper.CurrentLangId); }
        }

            public static string HistoryListFailReasonColumn
        {
            get { return Translation.Txt(CLASS_NAME, "HistoryListFailReasonColumn", "Fail Reason", LanguageHelper.CurrentLangId); }
        }

            /// <summary>
            /// The header text is the short 'Source', while the entry key keeps the full name
            /// HistoryListSourceApplicationColumn.
            /// </summary>
            public static string HistoryListSourceApplicationColumn
        {
            get { return Translation.Txt(CLASS_NAME, "HistoryListSourceApplicationColumn", "Source", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// The five UploadState properties are display names only. Nothing in this class maps a
        /// state value to one of them, so that choice has to be made by whatever code reads them.
        /// </summary>
        public static string UploadStateStarted
        {
            get { return Translation.Txt(CLASS_NAME, "UploadStateStarted", "Started", LanguageHelper.CurrentLangId); }
        }

        public static string UploadStateSucceeded
        {
            get { return Translation.Txt(CLASS_NAME, "UploadStateSucceeded", "Succeeded", LanguageHelper.CurrentLangId); }
        }

            public static string UploadStateFailed
        {
            get { return Translation.Txt(CLASS_NAME, "UploadStateFailed", "Failed", LanguageHelper.CurrentLangId); }
        }

            public static string UploadStateCancelled
        {
            get { return Translation.Txt(CLASS_NAME, "UploadStateCancelled", "Cancelled", LanguageHelper.CurrentLangId); }
        }

            public static string UploadStateAbandoned
        {
            get { return Translation.Txt(CLASS_NAME, "UploadStateAbandoned", "Abandoned", LanguageHelper.CurrentLangId); }
        }
    }
}
