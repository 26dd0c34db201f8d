/*
 * Supplies the localized texts for the project import and export screens as static read-only
 * properties. Each property calls Translation.Txt with the shared CLASS_NAME scope, its own key,
 * an English text and LanguageHelper.CurrentLangId. The properties are expression-bodied, so the
 * class stores no text of its own. Every read makes a new lookup with the language id current at
 * that moment, so one request can see English and another German from the same property. The
 * properties do not depend on each other, and they can be read in any order.
 */
namespace Web.Translations
{
    using TORLATIX.Core;
    using Web.Translations.Helpers;

    /// <summary>
    /// Holds only static members, so callers read the texts through the type name and never need an
    /// instance.
    /// </summary>
    public class ExchangeTranslations
    {
        /// <summary>
        /// This scope string is the first argument of every lookup below, so each key in the class
        /// is resolved under this one value. Editing it changes the scope of every entry at once,
        /// not just one entry.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.ChangeBillingAddressTranslations";

        /// <summary>
        /// The key (second argument) is what the lookup uses, not the property name, so renaming
        /// the property leaves the lookup unchanged. ImportProjectTitle shares this English text
        /// but has its own key, so the two can be translated differently.
        /// </summary>
        public static string ImportProjectBtn => Translation.Txt(CLASS_NAME, "ImportProjectBtn", "Import project", LanguageHelper.CurrentLangId);
        public static string ImportProjectTitle => Translation.Txt(CLASS_NAME, "ImportProjectTitle", "Import project", LanguageHelper.CurrentLangId);
        /// <summary>
        /// A shorter variant of ImportProjectTitle under a separate key, so a translation can give
        /// a brief label where space is tight while the full title stays as it is.
        /// </summary>
        public static string ImportProjectTitleShort => Translation.Txt(CLASS_NAME, "ImportProjectTitleShort", "Import", LanguageHelper.CurrentLangId);
        public static string ImportProjectStartImport => Translation.Txt(CLASS_NAME, "ImportProjectStartImport", "Start import", LanguageHelper.CurrentLangId);
        public static string ImportProjectName => Translation.Txt(CLASS_NAME, "ImportProjectName", "Project name", LanguageHelper.CurrentLangId);
        public static string ImportProjectOpen => Translation.Txt(CLASS_NAME, "ImportProjectOpen", "Open project", LanguageHelper.CurrentLangId);
        public static string ImportFilesToUpload => Translation.Txt(CLASS_NAME, "ImportFilesToUpload", "Files to upload", LanguageHelper.CurrentLangId);
        public static string ImportCurrentFile => Translation.Txt(CLASS_NAME, "ImportCurrentFile", "Current file", LanguageHelper.CurrentLangId);
        public static string ImportCurrentStatus => Translation.Txt(CLASS_NAME, "ImportCurrentStatus", "Current status", LanguageHelper.CurrentLangId);
        public static string TotalProgress => Translation.Txt(CLASS_NAME, "TotalProgress", "Total progress", LanguageHelper.CurrentLangId);
        public static string ImportDropFilesHere => Translation.Txt(CLASS_NAME, "ImportDropFilesHere", "Drop files here", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The English text ends with a space, so text appended directly after it stays separated.
        /// For example, appending "Roads" gives "Error occured during importing project Roads".
        /// </summary>
        public static string ImportProjectError => Translation.Txt(CLASS_NAME, "ImportProjectError", "Error occured during importing project ", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Each import stage from here to ImportProjectFinished has its own key, so every stage
        /// label can be translated on its own.
        /// </summary>
        public static string ImportProjectUploading => Translation.Txt(CLASS_NAME, "ImportProjectUploading", "Uploading", LanguageHelper.CurrentLangId);
        public static string ImportVXProjectImporting => Translation.Txt(CLASS_NAME, "ImportVXProjectImporting", "Importing VX project", LanguageHelper.CurrentLangId);
        public static string ImportProjectImporting => Translation.Txt(CLASS_NAME, "ImportProjectImporting", "Importing", LanguageHelper.CurrentLangId);
        public static string ImportProjectSetProjectReadyJob => Translation.Txt(CLASS_NAME, "ImportProjectSetProjectReadyJob", "Finishing", LanguageHelper.CurrentLangId);
        public static string ImportProjectQeued => Translation.Txt(CLASS_NAME, "ImportProjectQeued", "In queue", LanguageHelper.CurrentLangId);
        public static string ImportProjectFinished => Translation.Txt(CLASS_NAME, "ImportProjectFinished", "Completed", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Starts in lowercase and has no subject, so it reads as the end of a sentence. Placing a
        /// project name before it gives, for example, "Roads successfully imported".
        /// </summary>
        public static string ImportProjectSuccessfullyImported => Translation.Txt(CLASS_NAME, "ImportProjectSuccessfullyImported", "successfully imported", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The two confirmation texts differ: this one says the import will be stopped, while
        /// ImportProjectBackground says it cannot be stopped and will go on. Each has its own key,
        /// so both wordings can be kept apart in every language.
        /// </summary>
        public static string ImportProjectStopped => Translation.Txt(CLASS_NAME, "ImportProjectStopped", "Import process will be stopped. Are you sure?", LanguageHelper.CurrentLangId);
        public static string ImportProjectBackground => Translation.Txt(CLASS_NAME, "ImportProjectBackground", "Import process cannot be stopped and will continue in the background. You will not be notified about progress. Are you sure?", LanguageHelper.CurrentLangId);
        public static string ImportProjectCloseConfirm => Translation.Txt(CLASS_NAME, "ImportProjectCloseConfirm", "Close import?", LanguageHelper.CurrentLangId);
        public static string ImportProjectFailedNoEnoughSpace => Translation.Txt(CLASS_NAME, "ImportProjectFailedNoEnoughSpace", "There is no enough space to import project.", LanguageHelper.CurrentLangId);
        public static string ProjectNameRequired => Translation.Txt(CLASS_NAME, "ProjectNameRequired", "Project name is required", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Contains a {0} placeholder that the caller must fill with string.Format. With 3 the text
        /// becomes "Project name minimum length is 3 characters." A translation needs to keep {0};
        /// without it, string.Format ignores the argument and the number never shows.
        /// </summary>
        public static string ProjectNameLengthMin => Translation.Txt(CLASS_NAME, "ProjectNameLengthMin", "Project name minimum length is {0} characters.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Uses the same {0} rule as ProjectNameLengthMin. For example, formatting with 50 gives
        /// "Project name maximum length is 50 characters."
        /// </summary>
        public static string ProjectNameLengthMax => Translation.Txt(CLASS_NAME, "ProjectNameLengthMax", "Project name maximum length is {0} characters.", LanguageHelper.CurrentLangId);
        public static string ProjectNameInvalid => Translation.Txt(CLASS_NAME, "ProjectNameInvalid", "Project name contains illegal characters", LanguageHelper.CurrentLangId);
        public static string ProjectSupportedStandards => Translation.Txt(CLASS_NAME, "ProjectSupportedStandards", "Supported standards", LanguageHelper.CurrentLangId);
        public static string ImportQueueIsFull => Translation.Txt(CLASS_NAME, "ImportQueueIsFull", "Too many projects in queue, please finish previous import process before adding new.", LanguageHelper.CurrentLangId);
        public static string PublishProjectExistsTitle => Translation.Txt(CLASS_NAME, "PublishProjectExistsTitle", "Project exists", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Pairs with PublishProjectExistsTitle as the title and body of one prompt, but each is
        /// looked up separately under its own key.
        /// </summary>
        public static string PublishProjectExistsOverwrite => Translation.Txt(CLASS_NAME, "PublishProjectExistsOverwrite", "The project already exists, continuing will overwrite existing data", LanguageHelper.CurrentLangId);

        public static string Export => Translation.Txt(CLASS_NAME, "Export", "Export", LanguageHelper.CurrentLangId);
        public static string ExportProject => Translation.Txt(CLASS_NAME, "ExportProject", "Export project", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Refers to the standard of the current project, yet the property takes no argument.
        /// Whatever standard is meant comes from where the caller shows the text, not from this
        /// lookup.
        /// </summary>
        public static string NoExportsAvailable => Translation.Txt(CLASS_NAME, "NoExportsAvailable", "No exports available for current project standard", LanguageHelper.CurrentLangId);
        public static string Standard => Translation.Txt(CLASS_NAME, "Standard", "Standard", LanguageHelper.CurrentLangId);
        public static string AdvancedSettings => Translation.Txt(CLASS_NAME, "AdvancedSettings", "Advanced Settings", LanguageHelper.CurrentLangId);
        public static string ExportFailed => Translation.Txt(CLASS_NAME, "ExportFailed", "Export failed", LanguageHelper.CurrentLangId);

        public static string ExportMediaFilesCaption => Translation.Txt(CLASS_NAME, "ExportMediaFilesCaption", "Export media files", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Has the same English text as LimitExportedDataAll ("Export all") but a different key, so
        /// the media option and the data-limit option can be translated apart.
        /// </summary>
        public static string ExportMediaFilesAll => Translation.Txt(CLASS_NAME, "ExportMediaFilesAll", "Export all", LanguageHelper.CurrentLangId);
        public static string ExportMediaFilesExclude => Translation.Txt(CLASS_NAME, "ExportMediaFilesExclude", "Exclude media files", LanguageHelper.CurrentLangId);

        public static string InspectionExportTypeCaption => Translation.Txt(CLASS_NAME, "InspectionExportTypeCaption", "Inspection export type", LanguageHelper.CurrentLangId);
        public static string InspectionExportTypeDirect => Translation.Txt(CLASS_NAME, "InspectionExportTypeDirect", "Direct section inspections", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Together with InspectionExportTypeDirect, this is an option under the
        /// InspectionExportTypeCaption heading. The caption and its options are separate entries,
        /// so their grouping exists only in how callers use them.
        /// </summary>
        public static string InspectionExportTypeManhole => Translation.Txt(CLASS_NAME, "InspectionExportTypeManhole", "Manhole inspections", LanguageHelper.CurrentLangId);

        public static string ExportWithoutRtLists => Translation.Txt(CLASS_NAME, "ExportWithoutRtLists", "Export without RT lists", LanguageHelper.CurrentLangId);
        public static string SeparateSectionAndNode => Translation.Txt(CLASS_NAME, "SeparateSectionAndNode", "Create separate files for sections and manholes", LanguageHelper.CurrentLangId);
        public static string ValvariaExtensions => Translation.Txt(CLASS_NAME, "ValvariaExtensions", "ValvaRia extensions", LanguageHelper.CurrentLangId);
        public static string ExportObservationText => Translation.Txt(CLASS_NAME, "ExportObservationText", "Export observation text as remark", LanguageHelper.CurrentLangId);
        /// <summary>
        /// A plain label for an export option. The swapping it describes is done elsewhere, not by
        /// this property.
        /// </summary>
        public static string TurnInspectionAgainstFlow => Translation.Txt(CLASS_NAME, "TurnInspectionAgainstFlow", "Swap start and end nodes for inspections against the flow", LanguageHelper.CurrentLangId);
        public static string ExportOnlyInspectedObjects => Translation.Txt(CLASS_NAME, "ExportOnlyInspectedObjects", "Export only inspected sections and laterals", LanguageHelper.CurrentLangId);
        public static string DownloadImmediately => Translation.Txt(CLASS_NAME, "DownloadImmediately", "Download after finished", LanguageHelper.CurrentLangId);
        public static string SplitCombinedInspections => Translation.Txt(CLASS_NAME, "SplitCombinedInspections", "Split combined inspections", LanguageHelper.CurrentLangId);

        /// <summary>
        /// A separate key from SplitCombinedInspections, so the two option labels are translated
        /// independently even though both deal with combined inspections.
        /// </summary>
        public static string ExportCombinedInspections => Translation.Txt(CLASS_NAME, "ExportCombinedInspections", "Export combined inspections", LanguageHelper.CurrentLangId);


        public static string ExportWithoutRating => Translation.Txt(CLASS_NAME, "ExportWithoutRating", "Export without rating", LanguageHelper.CurrentLangId);
        public static string ExportTypes => Translation.Txt(CLASS_NAME, "ExportTypes", "Export types", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The short codes PACP, LACP and MACP go through the lookup like any other entry, so a
        /// translation can still replace or expand them for a given language.
        /// </summary>
        public static string ExportPacp => Translation.Txt(CLASS_NAME, "ExportPacp", "PACP", LanguageHelper.CurrentLangId);
        public static string ExportLacp => Translation.Txt(CLASS_NAME, "ExportLacp", "LACP", LanguageHelper.CurrentLangId);
        public static string ExportMacp => Translation.Txt(CLASS_NAME, "ExportMacp", "MACP", LanguageHelper.CurrentLangId);

        public static string LimitExportedDataCaption => Translation.Txt(CLASS_NAME, "LimitExportedDataCaption", "Limit exported data to", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Heads the "Limit exported data to" group together with the section, lateral and node
        /// entries that follow. It is distinct from ExportMediaFilesAll despite the same English
        /// text.
        /// </summary>
        public static string LimitExportedDataAll => Translation.Txt(CLASS_NAME, "LimitExportedDataAll", "Export all", LanguageHelper.CurrentLangId);
        public static string LimitExportedDataSections => Translation.Txt(CLASS_NAME, "LimitExportedDataSections", "Export sections", LanguageHelper.CurrentLangId);
        public static string LimitExportedDataLaterals => Translation.Txt(CLASS_NAME, "LimitExportedDataLaterals", "Export laterals", LanguageHelper.CurrentLangId);
        public static string LimitExportedDataNodes => Translation.Txt(CLASS_NAME, "LimitExportedDataNodes", "Export nodes", LanguageHelper.CurrentLangId);

        public static string ExportIntoSeparateData => Translation.Txt(CLASS_NAME, "ExportIntoSeparateData", "Export to separate file", LanguageHelper.CurrentLangId);

        public static string ValidateBeforeExport => Translation.Txt(CLASS_NAME, "ValidateBeforeExport", "Validate data before export", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Applies to import, while ValidateBeforeExport applies to export. Each has its own key,
        /// so the wording for each direction can differ.
        /// </summary>
        public static string ValidateImportedProject => Translation.Txt(CLASS_NAME, "ValidateImportedProject", "Validate imported project", LanguageHelper.CurrentLangId);
        public static string ValidationFailedTitle => Translation.Txt(CLASS_NAME, "ValidationFailedTitle", "Validation failed", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Asks a yes/no question with no placeholder, so it can be shown as it is, unlike
        /// ImportValidationFailedText.
        /// </summary>
        public static string ExportValidationFailedText => Translation.Txt(CLASS_NAME, "ExportValidationFailedText", "Project contains invalid data, do you want to export it anyway?", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Uses a [projectName] token, not a {0} placeholder, so string.Format leaves it untouched.
        /// The caller has to replace the token text itself; replacing it with "Roads" gives
        /// "Project Roads contains invalid data, do you want to import it anyway?". A translation
        /// must keep the token spelled exactly, or the replacement finds nothing.
        /// </summary>
        public static string ImportValidationFailedText => Translation.Txt(CLASS_NAME, "ImportValidationFailedText", "Project [projectName] contains invalid data, do you want to import it anyway?", LanguageHelper.CurrentLangId);
        public static string ShowValidationErrors => Translation.Txt(CLASS_NAME, "ShowValidationErrors", "Show errors", LanguageHelper.CurrentLangId);

        public static string UseFilter => Translation.Txt(CLASS_NAME, "UseFilter", "Use filter during export", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Offered next to UseFilter and the three per-type filter labels that follow. Each is its
        /// own entry, so choosing among them happens in the caller.
        /// </summary>
        public static string DontUseFilter => Translation.Txt(CLASS_NAME, "DontUseFilter", "Do not use filter", LanguageHelper.CurrentLangId);
        public static string UseSectionFilter => Translation.Txt(CLASS_NAME, "UseSectionFilter", "Apply section filter", LanguageHelper.CurrentLangId);
        public static string UseLateralFilter => Translation.Txt(CLASS_NAME, "UseLateralFilter", "Apply lateral filter", LanguageHelper.CurrentLangId);
        public static string UseNodeFilter => Translation.Txt(CLASS_NAME, "UseNodeFilter", "Apply node filter", LanguageHelper.CurrentLangId);

        public static string ExportFormat => Translation.Txt(CLASS_NAME, "ExportFormat", "Export format", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Format names such as XML and TXT are looked up too, so a language can change how they
        /// are displayed.
        /// </summary>
        public static string ExportFormatXml => Translation.Txt(CLASS_NAME, "ExportFormatXml", "XML", LanguageHelper.CurrentLangId);
        public static string ExportFormatTxt => Translation.Txt(CLASS_NAME, "ExportFormatTxt", "TXT", LanguageHelper.CurrentLangId);

        /// <summary>
        /// These plain nouns are separate from the LimitExportedData and Use*Filter labels, so the
        /// same word can be translated differently as a heading and as an option.
        /// </summary>
        public static string Sections => Translation.Txt(CLASS_NAME, "Sections", "Sections", LanguageHelper.CurrentLangId);
        public static string Laterals => Translation.Txt(CLASS_NAME, "Laterals", "Laterals", LanguageHelper.CurrentLangId);
        public static string Nodes => Translation.Txt(CLASS_NAME, "Nodes", "Nodes", LanguageHelper.CurrentLangId);
        public static string Exporting => Translation.Txt(CLASS_NAME, "Exporting", "Exporting", LanguageHelper.CurrentLangId);
        public static string ZipNotSupported => Translation.Txt(CLASS_NAME, "ZipNotSupported", "Import of zip files is not supported", LanguageHelper.CurrentLangId);
        public static string VxProjectInvalidStructure => Translation.Txt(CLASS_NAME, "VxProjectInvalidStructure", "Invalid VX project structure", LanguageHelper.CurrentLangId);
        /// <summary>
        /// MetaDbNotFound, MetaNameDoesNotMatch, DbFileNotFound and MultipleDbFilesAreNotSupported
        /// are distinct messages for different failures. Which one applies is decided by the
        /// caller, not here.
        /// </summary>
        public static string MetaDbNotFound => Translation.Txt(CLASS_NAME, "MetaDbNotFound", "Couldn't find VX project meta database", LanguageHelper.CurrentLangId);
        public static string MetaNameDoesNotMatch => Translation.Txt(CLASS_NAME, "MetaNameDoesNotMatch", "Project and meta database filenames do not match", LanguageHelper.CurrentLangId);
        public static string DbFileNotFound => Translation.Txt(CLASS_NAME, "DbFileNotFound", "Project or meta database is missing. Please check if DB folder contains required files", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The English text allows exactly two database files in the DB folder, one project and one
        /// meta database. Any translation needs to keep that count to match the message.
        /// </summary>
        public static string MultipleDbFilesAreNotSupported => Translation.Txt(CLASS_NAME, "MultipleDbFilesAreNotSupported", "DB folder contains more than 2 database files, only project and meta database files should be present", LanguageHelper.CurrentLangId);
        public static string UploadFailedDueToConnectivityIssues => Translation.Txt(CLASS_NAME, "UploadFailedDueToConnectivityIssues", "Upload failed due to internet connectivity issues", LanguageHelper.CurrentLangId);
        public static string NoSupportedFilesError => Translation.Txt(CLASS_NAME, "NoSupportedFilesError", "Provided files are unsupported", LanguageHelper.CurrentLangId);
        public static string NoStandardFoundError => Translation.Txt(CLASS_NAME, "NoStandardFoundError", "Could not detect import standard", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Has no placeholder, so the long text is shown in full and does not name the path that
        /// was too long.
        /// </summary>
        public static string PathIsTooLong => Translation.Txt(CLASS_NAME, "PathIsTooLong", "The path to a project is too long. Due to limitations of the operating system, some files might not be uploaded. Please move the project to a folder with a shorter name and try again.", LanguageHelper.CurrentLangId);

        public static string UpdatingGisData => Translation.Txt(CLASS_NAME, "UpdatingGisData", "Updating GIS data", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The three file-name labels match the Sections, Laterals and Nodes split used for the
        /// separate-file export option. Each is its own key.
        /// </summary>
        public static string SectionsFileName => Translation.Txt(CLASS_NAME, "SectionsFileName", "Sections file name", LanguageHelper.CurrentLangId);
        public static string LateralsFileName => Translation.Txt(CLASS_NAME, "LateralsFileName", "Laterals file name", LanguageHelper.CurrentLangId);
        public static string NodesFileName => Translation.Txt(CLASS_NAME, "NodesFileName", "Nodes file name", LanguageHelper.CurrentLangId);
        public static string SelectMapping => Translation.Txt(CLASS_NAME, "SelectMapping", "Select mapping", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The English text claims more than one mapping is available, but the property checks no
        /// count. It returns the same text however many mappings exist.
        /// </summary>
        public static string Mapping => Translation.Txt(CLASS_NAME, "Mapping", "Mapping (more then one available)", LanguageHelper.CurrentLangId);
    }
}
