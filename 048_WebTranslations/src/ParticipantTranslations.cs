/*
 * Supplies participant and contractor text for the interface as static string properties. Each
 * property is resolved through Translation.Txt with this class's CLASS_NAME, a key, English text
 * and LanguageHelper.CurrentLangId. Every read repeats the lookup, so the returned text tracks the
 * current language id and nothing is cached here.
 */
using TORLATIX.Core;
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class ParticipantTranslations
    {
        /// <summary>
        /// String literal passed first to every lookup below. It is independent of the class name,
        /// so renaming the class leaves the lookups unchanged.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.ParticipantTranslations";

        public static string AddParticipant => Translation.Txt(CLASS_NAME, "AddParticipant", "Add participant", LanguageHelper.CurrentLangId);
        public static string AssignedColumn => Translation.Txt(CLASS_NAME, "AssignedColumn", "Assigned", LanguageHelper.CurrentLangId);
        public static string DefaultContractorColumn => Translation.Txt(CLASS_NAME, "DefaultContractorColumn", "Default", LanguageHelper.CurrentLangId);
        public static string AssignParticipant => Translation.Txt(CLASS_NAME, "AssignParticipant", "Assign participant to project", LanguageHelper.CurrentLangId);
        public static string RemoveParticipant => Translation.Txt(CLASS_NAME, "RemoveParticipant", "Remove participant from project", LanguageHelper.CurrentLangId);
        public static string DeleteParticipant => Translation.Txt(CLASS_NAME, "DeleteParticipant", "Delete contact", LanguageHelper.CurrentLangId);
        public static string SearchParticipant => Translation.Txt(CLASS_NAME, "SearchParticipant", "Search in participants", LanguageHelper.CurrentLangId);
        public static string ExportParticipants => Translation.Txt(CLASS_NAME, "ExportParticipants", "Export participants", LanguageHelper.CurrentLangId);
        public static string ImportParticipants => Translation.Txt(CLASS_NAME, "ImportParticipants", "Import participants", LanguageHelper.CurrentLangId);
        public static string ImportParticipantsDropzone => Translation.Txt(CLASS_NAME, "ImportParticipantsDropzone", "Drop database file here or click to select database for import", LanguageHelper.CurrentLangId);
        public static string JobFilterText => Translation.Txt(CLASS_NAME, "JobFilterText", "Job filter", LanguageHelper.CurrentLangId);
        public static string Import => Translation.Txt(CLASS_NAME, "Import", "Import", LanguageHelper.CurrentLangId);
        public static string IncompatibleDatabase => Translation.Txt(CLASS_NAME, "IncompatibleDatabase", "Incompatible database selected or no data to import", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The English text holds the token [participantsCount]. This property passes no count, so
        /// any replacement of that token has to happen after the string is returned, and a
        /// translation that drops the token leaves nothing for that replacement to act on.
        /// </summary>
        public static string ParticipantsToImport => Translation.Txt(CLASS_NAME, "ParticipantsToImport", "Found [participantsCount] participants for import", LanguageHelper.CurrentLangId);
        public static string CloneParticipant => Translation.Txt(CLASS_NAME, "CloneParticipant", "Clone to a new type", LanguageHelper.CurrentLangId);
        public static string CloneParticipantTitle => Translation.Txt(CLASS_NAME, "CloneParticipantTitle", "Clone participant", LanguageHelper.CurrentLangId);
        public static string Clone => Translation.Txt(CLASS_NAME, "Clone", "Clone", LanguageHelper.CurrentLangId);
        public static string ParticipantType => Translation.Txt(CLASS_NAME, "ParticipantType", "Participant type", LanguageHelper.CurrentLangId);
        public static string SetDefaultContractor => Translation.Txt(CLASS_NAME, "SetDefaultContractor", "Set as default", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The parentheses are part of the English text, so they are translated with the word
        /// rather than added in code.
        /// </summary>
        public static string DefaultJob => Translation.Txt(CLASS_NAME, "DefaultJob", "(Default)", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This class holds no check for valid jobs; it returns only the message.
        /// </summary>
        public static string NoValidJob => Translation.Txt(CLASS_NAME, "NoValidJob", "To perform this action at least one valid job is required", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Title and message are separate keys, so building a dialog from them takes two
        /// independent lookups, each using the language id current at its read.
        /// </summary>
        public static string SetDefaultReportingCoverPhotoTitle => Translation.Txt(CLASS_NAME, "SetDefaultReportingCoverPhotoTitle", "Save as default Cover Page Logo", LanguageHelper.CurrentLangId);
        public static string SetDefaultReportingCoverPhotoMessage => Translation.Txt(CLASS_NAME, "SetDefaultReportingCoverPhotoMessage", "Would you like this logo to be used as a default Cover Page Logo in reports", LanguageHelper.CurrentLangId);
    }
}
