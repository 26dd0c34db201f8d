/*
 * Supplies the localized texts for the project screens. Each static property asks Translation for
 * one entry, passing a fixed scope string, its own key, an English text and the current language
 * id. The properties are expression-bodied, so the lookup runs again on every read and uses
 * whatever LanguageHelper.CurrentLangId holds at that moment; this class keeps no result. Most
 * entries go through Translation.Txt and a few go through Translation.Tip, with the same argument
 * order. The scope constant is the only shared state, and no property reads another, so they can
 * be used in any order.
 */
using System;
using Web.Translations.Helpers;
using TORLATIX.Core;

namespace Web.Translations
{
    /// <summary>
    /// Has no instance members; everything is static. A new entry is one more property in the same
    /// four-argument pattern. Its key should not already be used in this class, because two
    /// properties sharing a key would send Translation the same scope and key and differ only in
    /// the English text.
    /// </summary>
    public class ProjectTranslations
    {
        /// <summary>
        /// Every property passes this string as its first argument, so editing it changes the
        /// lookup of all entries at once. It is not this class's own full name,
        /// Web.Translations.ProjectTranslations, so replacing it with typeof or nameof would change
        /// what is passed.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.ProjectTranslations";

        /// <summary>
        /// The key equals the property name and the English text follows it; most properties below
        /// keep this pattern. Because the getter runs Translation.Txt on each read, copying the
        /// result into a static field or a long-lived variable would freeze the language that was
        /// current at the time of copying.
        /// </summary>
        public static string PlaceholderSearch => Translation.Txt(CLASS_NAME, "PlaceholderSearch", "SEARCH", LanguageHelper.CurrentLangId);

        public static string VideoStillProcessing => Translation.Txt(CLASS_NAME, "VideoStillProcessing", "Video is still processing", LanguageHelper.CurrentLangId);

        public static string MenuItemDocumentsBrowser => Translation.Txt(CLASS_NAME, "MenuItemDocumentsBrowser", "Documents", LanguageHelper.CurrentLangId);

        public static string MenuItemMediaBucket => Translation.Txt(CLASS_NAME, "MenuItemMediaBucket", "Media bucket", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The read-only variant has its own key and its own English text, separate from
        /// MenuItemMediaBucket. The two labels are therefore translated separately, rather than one
        /// being built by appending a suffix to the other. Drawing and participants follow the same
        /// pairing.
        /// </summary>
        public static string MenuItemMediaBucketReadonly => Translation.Txt(CLASS_NAME, "MenuItemMediaBucketReadonly", "Media bucket (Read-only)", LanguageHelper.CurrentLangId);

        /// <summary>
        /// MenuItemScoring and MenuScoring carry the same English text under different keys, so a
        /// language can word them differently. Merging them into one property would force both to
        /// share a single entry.
        /// </summary>
        public static string MenuItemScoring => Translation.Txt(CLASS_NAME, "MenuItemScoring", "Scoring", LanguageHelper.CurrentLangId);

        public static string MenuItemDrawing => Translation.Txt(CLASS_NAME, "MenuItemDrawing", "Drawing", LanguageHelper.CurrentLangId);

        public static string MenuItemDrawingReadonly => Translation.Txt(CLASS_NAME, "MenuItemDrawingReadonly", "Drawing (Read-only)", LanguageHelper.CurrentLangId);
        
        public static string MenuItemParticipants => Translation.Txt(CLASS_NAME, "MenuItemParticipants", "Participants", LanguageHelper.CurrentLangId);

        public static string MenuItemParticipantsReadonly => Translation.Txt(CLASS_NAME, "MenuItemParticipantsReadonly", "Participants (Read-only)", LanguageHelper.CurrentLangId);

        public static string MenuItemValidation => Translation.Txt(CLASS_NAME, "MenuItemValidation", "Validation", LanguageHelper.CurrentLangId);

        public static string MenuItemInclination => Translation.Txt(CLASS_NAME, "MenuItemInclination", "Inclination", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The key ends in New2 and so differs from the property name. The property can be renamed
        /// without affecting the lookup, but changing the key string changes what is requested from
        /// Translation.
        /// </summary>
        public static string MenuItemAiScanJobs => Translation.Txt(CLASS_NAME, "MenuItemAiScanJobsNew2", "AI scan jobs", LanguageHelper.CurrentLangId);

        public static string MenuScoring => Translation.Txt(CLASS_NAME, "MenuScoring", "Scoring", LanguageHelper.CurrentLangId);

        public static string MenuRenamingUtilty => Translation.Txt(CLASS_NAME, "MenuRenamingUtilty", "Renaming Utility", LanguageHelper.CurrentLangId);

        public static string MenuRegenerateSortOrder => Translation.Txt(CLASS_NAME, "MenuRegenerateSortOrder", "Regenerate sort order", LanguageHelper.CurrentLangId);

        public static string MenuExport => Translation.Txt(CLASS_NAME, "MenuExport", "Export", LanguageHelper.CurrentLangId);

        public static string MenuSearchAndReplace => Translation.Txt(CLASS_NAME, "MenuSearchAndReplace", " Search and replace", LanguageHelper.CurrentLangId);

        public static string MenuConvertSimpleProject => Translation.Txt(CLASS_NAME, "MenuConvertSimpleProject", "Convert to full project", LanguageHelper.CurrentLangId);

        public static string MenuConvertLFDProject => Translation.Txt(CLASS_NAME, "MenuConvertLFDProject", "Template control", LanguageHelper.CurrentLangId);

        public static string MenuConvertSewerLinkProject => Translation.Txt(CLASS_NAME, "MenuConvertSewerLinkProject", "Convert to ValvaRia project", LanguageHelper.CurrentLangId);

        public static string MenuNavigateToMainSection => Translation.Txt(CLASS_NAME, "MenuNavigateToMainSection", "Navigate to main section", LanguageHelper.CurrentLangId);

        /// <summary>
        /// As with the scan jobs label, the key carries a 2 suffix that the property name lacks, so
        /// searching keys for the property name will not match this entry.
        /// </summary>
        public static string MenuRunAiScan => Translation.Txt(CLASS_NAME, "MenuRunAiScan2", "AI Scan", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The full and fast scan labels are separate from the generic MenuRunAiScan entry above,
        /// each under its own key, so the three can be translated independently.
        /// </summary>
        public static string MenuRunAiFullScan => Translation.Txt(CLASS_NAME, "MenuRunAiFullScan", "AI Full Scan", LanguageHelper.CurrentLangId);

        public static string MenuRunAiFastScan => Translation.Txt(CLASS_NAME, "MenuRunAiFastScan", "AI Fast Scan", LanguageHelper.CurrentLangId);

        public static string MenuItemMap => Translation.Txt(CLASS_NAME, "MenuItemMap", "Map", LanguageHelper.CurrentLangId);
        
        public static string MenuSetJobAsDefault => Translation.Txt(CLASS_NAME, "MenuSetJobAsDefault", "Set as default", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The English text contains the literal token [projectKey]. Nothing in this class replaces
        /// it, so a caller that wants the project key shown has to substitute it. Each translation
        /// must keep the token spelled exactly the same, or that substitution will find nothing to
        /// replace.
        /// </summary>
        public static string ProjectDocumentBrowserPopupHeader => Translation.Txt(CLASS_NAME, "ProjectDocumentBrowserPopupHeader", "Project [projectKey] documents", LanguageHelper.CurrentLangId);

        public static string ProjectMediaBucketPopupHeader => Translation.Txt(CLASS_NAME, "ProjectMediaBucketPopupHeader", "Project media bucket", LanguageHelper.CurrentLangId);

        public static string ProjectMediaPickerPopupHeader => Translation.Txt(CLASS_NAME, "ProjectMediaPickerPopupHeader", "Pick media file to attach", LanguageHelper.CurrentLangId);

        public static string FilterActive => Translation.Txt(CLASS_NAME, "FilterActive", "Filter Active", LanguageHelper.CurrentLangId);

        public static string Sections => Translation.Txt(CLASS_NAME, "Sections", "Sections", LanguageHelper.CurrentLangId);

        public static string Laterals => Translation.Txt(CLASS_NAME, "Laterals", "Laterals", LanguageHelper.CurrentLangId);

        /// <summary>
        /// Unlike Sections and Laterals above, the singular Section and Lateral have lower-case
        /// English text, which fits use in the middle of a sentence. They are keys distinct from
        /// the plural forms, so singular and plural are translated separately.
        /// </summary>
        public static string Section => Translation.Txt(CLASS_NAME, "Section", "section", LanguageHelper.CurrentLangId);

        public static string Lateral => Translation.Txt(CLASS_NAME, "Lateral", "lateral", LanguageHelper.CurrentLangId);

        public static string Nodes => Translation.Txt(CLASS_NAME, "Nodes", "Nodes", LanguageHelper.CurrentLangId);

        public static string Jobs => Translation.Txt(CLASS_NAME, "Jobs", "Jobs", LanguageHelper.CurrentLangId);
        
        public static string SewerElements => Translation.Txt(CLASS_NAME, "SewerElements", "Sewer elements", LanguageHelper.CurrentLangId);

        public static string SewerElement => Translation.Txt(CLASS_NAME, "SewerElement", "Sewer element", LanguageHelper.CurrentLangId);

        /// <summary>
        /// DownloadProject and ProjectActionsDownload both read "Download" in English but use
        /// different keys, so each can be translated on its own without affecting the other.
        /// </summary>
        public static string DownloadProject => Translation.Txt(CLASS_NAME, "DownloadProject", "Download", LanguageHelper.CurrentLangId);
        
        public static string SwitchBetweenClassicAndAngularProjectView => Translation.Txt(CLASS_NAME, "SwitchBetweenClassicAndAngularProjectView", "We have been busy improving WEB, while we continue with this journey the existing interface and tools will remain available, you can easily switch if you encounter any issues.", LanguageHelper.CurrentLangId);

        public static string PicturesLink => Translation.Txt(CLASS_NAME, "PicturesLink", "Pictures", LanguageHelper.CurrentLangId);

        public static string From => Translation.Txt(CLASS_NAME, "From", "From", LanguageHelper.CurrentLangId);

        public static string Till => Translation.Txt(CLASS_NAME, "Till", "Till", LanguageHelper.CurrentLangId);
        
        /// <summary>
        /// The property name and the key differ here: ProjectIsUpgrading requests the key
        /// ProjectNotAvailable. It also calls Translation.Tip rather than Txt, with the same
        /// argument order of scope, key, English text and language id.
        /// </summary>
        public static string ProjectIsUpgrading => Translation.Tip(CLASS_NAME, "ProjectNotAvailable", "Project is not available because of upgrading the database. Please try open again later.", LanguageHelper.CurrentLangId);

        public static string ProjectActionsTools => Translation.Txt(CLASS_NAME, "ProjectActionsTools", "Tools", LanguageHelper.CurrentLangId);

        public static string ProjectActionsDownload => Translation.Txt(CLASS_NAME, "ProjectActionsDownload", "Download", LanguageHelper.CurrentLangId);

        /// <summary>
        /// These four download option labels use Txt. Their explanations further down
        /// (DownloadProjectZip, DownloadProjectTool, DownloadWithLightViewer and
        /// DownloadProjectDbOnly) use Tip, so a label and its explanation are always looked up
        /// under different keys.
        /// </summary>
        public static string DownloadProjectAsZip => Translation.Txt(CLASS_NAME, "DownloadProjectAsZip", "Download as ZIP", LanguageHelper.CurrentLangId);

        public static string DownloadDbOnly => Translation.Txt(CLASS_NAME, "DownloadDbOnly", "Download DB only", LanguageHelper.CurrentLangId);

        public static string DownloadProjectByTool => Translation.Txt(CLASS_NAME, "DownloadProjectByTool", "Download by Tool", LanguageHelper.CurrentLangId);

        public static string DownloadByZipWithLightViewer => Translation.Txt(CLASS_NAME, "DownloadByZipWithLightViewer", "Download LightViewer", LanguageHelper.CurrentLangId);

        public static string DownloadLightViewerProjectStarted => Translation.Txt(CLASS_NAME, "DownloadLightViewerProjectStarted", "Download of project with Light Viewer started", LanguageHelper.CurrentLangId);

        public static string DownloadToolLinkCopiedToClipboard => Translation.Txt(CLASS_NAME, "DownloadToolLinkCopiedToClipboard", "DownloadTool project data copied to clipboard. DownloadTool will automatically get project data from clipboard after launch", LanguageHelper.CurrentLangId);
        
        public static string GetDownloadTool => Translation.Txt(CLASS_NAME, "GetDownloadTool", "Get Download Tool", LanguageHelper.CurrentLangId);

        public static string DownloadToolMessage1 => Translation.Txt(CLASS_NAME, "DownloadToolMessage1", "You can use one WebDownloader to get any project from ValvaRia WEB, if you already have it then there is no need to download it again. Just run it.", LanguageHelper.CurrentLangId);

        public static string DownloadToolMessage2 => Translation.Txt(CLASS_NAME, "DownloadToolMessage2", "WebDownloader automatically get project data from clipboard", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The English text has a composite-format placeholder {0}. Formatted with string.Format
        /// and the value "Demo", it reads "Download of Demo project started". A translation must
        /// keep {0}: renumbering it to {1} while only one argument is supplied makes string.Format
        /// throw FormatException.
        /// </summary>
        public static string DownloadProjectStarted => Translation.Txt(CLASS_NAME, "DownloadProjectStarted", "Download of {0} project started", LanguageHelper.CurrentLangId);

        /// <summary>
        /// Every property from here through PleaseWait calls Translation.Tip instead of Txt. The
        /// scope and key handling is otherwise unchanged from the Txt entries.
        /// </summary>
        public static string DownloadProjectZip => Translation.Tip(CLASS_NAME, "DownloadProjectZip", "Zip will be created locally in browser downloads folder. If the download is interrupted it is not possible to resume. Recommended for smaller projects.", LanguageHelper.CurrentLangId);

        public static string DownloadProjectTool => Translation.Tip(CLASS_NAME, "DownloadProjectTool", "Project folder will be created in location specified in download tool. The download is a two part process, first an app is created that then downloads the project. The download will resume if interrupted with progress shown file by file. Recommended for large projects.", LanguageHelper.CurrentLangId);

        public static string DownloadWithLightViewer => Translation.Tip(CLASS_NAME, "DownloadWithLightViewer", "Zip with LigthViewer will be created locally in browser downloads folder. If the download is interrupted it is not possible to resume.", LanguageHelper.CurrentLangId);

        public static string DownloadProjectDbOnly => Translation.Tip(CLASS_NAME, "DownloadProjectDbOnly", "Download DB only. Do not use it if you are planning reupload project, otherwise media will be lost. For internal use only", LanguageHelper.CurrentLangId);

        public static string ProjectIsPreparingForDownload => Translation.Tip(CLASS_NAME, "ProjectIsPreparingForDownload", "Project is preparing for download", LanguageHelper.CurrentLangId);

        public static string ProjectPrepareFailed => Translation.Tip(CLASS_NAME, "ProjectPrepareFailed", "Failed to download project", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The token [$projectSize] uses a bracket-and-dollar form, unlike the {0} placeholders
        /// elsewhere in this class. string.Format does not replace such a token, so substituting it
        /// and keeping it intact in every translation are both needed for the size to appear.
        /// </summary>
        public static string DownloadWithToolRecommended => Translation.Tip(CLASS_NAME, "DownloadWithToolRecommended", "We recommend downloading the project ([$projectSize]) by Tool, as you can stop and resume the download", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The token sits directly before GB with no space, so whatever replaces it should be the
        /// bare number. A value of 2 gives "Max 2GB", while a value of "2 GB" would give "Max 2
        /// GBGB".
        /// </summary>
        public static string MaxZipSize => Translation.Tip(CLASS_NAME, "MaxZipSize", "Max [$maxSize]GB", LanguageHelper.CurrentLangId);

        public static string PleaseWait => Translation.Tip(CLASS_NAME, "PleaseWait", "Please wait...", LanguageHelper.CurrentLangId);

        public static string AddSectionTitle => Translation.Txt(CLASS_NAME, "AddSectionTitle", "Add section", LanguageHelper.CurrentLangId);

        public static string AddLateralTitle => Translation.Txt(CLASS_NAME, "AddLateralTitle", "Add lateral", LanguageHelper.CurrentLangId);

        public static string AddNodeTitle => Translation.Txt(CLASS_NAME, "AddNodeTitle", "Add node", LanguageHelper.CurrentLangId);
        
        public static string AddJobTitle => Translation.Txt(CLASS_NAME, "AddJobTitle", "Add job", LanguageHelper.CurrentLangId);
        
        /// <summary>
        /// DefaultJobDelete, LastJobDelete and UncheckDefaultJob state rules about jobs, but only
        /// as messages; this class performs no check. If those rules change, this wording and its
        /// translations have to be changed to match.
        /// </summary>
        public static string DefaultJobDelete => Translation.Txt(CLASS_NAME, "DefaultJobDelete", "Default job can't be deleted", LanguageHelper.CurrentLangId);
        
        public static string LastJobDelete => Translation.Txt(CLASS_NAME, "LastJobDelete", "Can't delete the only job in the project", LanguageHelper.CurrentLangId);
        
        public static string UncheckDefaultJob => Translation.Txt(CLASS_NAME, "UncheckDefaultJob", "Deselecting the default job flag is not allowed. To change the default job, select this flag in other job", LanguageHelper.CurrentLangId);


        public static string EditSectionTitle => Translation.Txt(CLASS_NAME, "EditSectionTitle", "Edit section", LanguageHelper.CurrentLangId);

        public static string EditLateralTitle => Translation.Txt(CLASS_NAME, "EditLateralTitle", "Edit lateral", LanguageHelper.CurrentLangId);

        public static string EditNodeTitle => Translation.Txt(CLASS_NAME, "EditNodeTitle", "Edit node", LanguageHelper.CurrentLangId);

        public static string DefaultNodeTitle => Translation.Txt(CLASS_NAME, "DefaultNodeTitle", "Default Node", LanguageHelper.CurrentLangId);

        public static string SimpleProjectNoData => Translation.Txt(CLASS_NAME, "SimpleProjectNoData", " Sections/Nodes are not available in Simple project", LanguageHelper.CurrentLangId);

        public static string AddInspectionTitle => Translation.Txt(CLASS_NAME, "AddInspectionTitle", "Add inspection", LanguageHelper.CurrentLangId);

        public static string CompareInspections => Translation.Txt(CLASS_NAME, "CompareInspections", "Compare inspections", LanguageHelper.CurrentLangId);

        public static string EditInspectionTitle => Translation.Txt(CLASS_NAME, "EditInspectionTitle", "Edit inspection", LanguageHelper.CurrentLangId);
        
        public static string EditJobTitle => Translation.Txt(CLASS_NAME, "EditJobTitle", "Edit job", LanguageHelper.CurrentLangId);

        public static string DeleteInspectionTitle => Translation.Txt(CLASS_NAME, "DeleteInspectionTitle", "Delete inspection", LanguageHelper.CurrentLangId);

        public static string InspectionSavedSuccessfully => Translation.Txt(CLASS_NAME, "InspectionSavedSuccessfully", "Inspection was saved successfully", LanguageHelper.CurrentLangId);

        public static string DeleteSectionConfirmation => Translation.Txt(CLASS_NAME, "DeleteSectionConfirmation", "Do you really want to delete selected section?", LanguageHelper.CurrentLangId);

        public static string DeleteLateralConfirmation => Translation.Txt(CLASS_NAME, "DeleteLateralConfirmation", "Do you really want to delete selected lateral?", LanguageHelper.CurrentLangId);

        public static string DeleteNodeConfirmation => Translation.Txt(CLASS_NAME, "DeleteNodeConfirmation", "Do you really want to delete selected node?", LanguageHelper.CurrentLangId);

        public static string DeleteJobConfirmation => Translation.Txt(CLASS_NAME, "DeleteJobConfirmation", "Do you really want to delete selected job?", LanguageHelper.CurrentLangId);

        public static string DeleteJobHeader => Translation.Txt(CLASS_NAME, "DeleteJobHeader", "Job deletion", LanguageHelper.CurrentLangId);

        /// <summary>
        /// Each part of the job deletion dialog that follows (header, explanation, merge and delete
        /// choices, search placeholder, target label) is a separate key, so each part is translated
        /// alone. The order of the properties in this class has no effect on lookup.
        /// </summary>
        public static string DeleteJobText => Translation.Txt(CLASS_NAME, "DeleteJobText", "This job is connected with several inspections. Please choose appropiate method below.", LanguageHelper.CurrentLangId);

        public static string DeleteJobMergeStrategy => Translation.Txt(CLASS_NAME, "DeleteJobMergeStrategy", "Merge inspections referring the job to be deleted, to the following job:", LanguageHelper.CurrentLangId);

        public static string DeleteJobDeleteStrategy => Translation.Txt(CLASS_NAME, "DeleteJobDeleteStrategy", "Delete all inspection data that is linked to the job selected for deletion", LanguageHelper.CurrentLangId);

        public static string DeleteJobSearchPlaceholder => Translation.Txt(CLASS_NAME, "DeleteJobSearchPlaceholder", "Find job...", LanguageHelper.CurrentLangId);

        public static string DeleteJobTargetJob => Translation.Txt(CLASS_NAME, "DeleteJobTargetJob", "Target job", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The parentheses are part of the English text, so each translation supplies its own
        /// brackets. A caller that adds brackets around this label would show them twice.
        /// </summary>
        public static string DeleteJobDefaultLabel => Translation.Txt(CLASS_NAME, "DeleteJobDefaultLabel", "(default job)", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The text describes what deleting a job does to inspections, but the property only
        /// returns text. If the deletion behaviour changes, this wording and its translations must
        /// be updated separately.
        /// </summary>
        public static string DeleteJobDeleteInfo => Translation.Txt(CLASS_NAME, "DeleteJobDeleteInfo", "This option will remove all inspections assigned to this job. For sewer elements with no other inspections, the most recent inspection will be kept and reassigned to the default job.", LanguageHelper.CurrentLangId);

        public static string DeleteJobAssignedLabel => Translation.Txt(CLASS_NAME, "DeleteJobAssignedLabel", "Inspections assigned to this job:", LanguageHelper.CurrentLangId);

        public static string DeleteSectionsConfirmation => Translation.Txt(CLASS_NAME, "DeleteSectionsConfirmation", "Do you really want to delete selected sections?", LanguageHelper.CurrentLangId);

        public static string DeleteLateralsConfirmation => Translation.Txt(CLASS_NAME, "DeleteLateralsConfirmation", "Do you really want to delete selected laterals?", LanguageHelper.CurrentLangId);

        public static string DeleteNodesConfirmation => Translation.Txt(CLASS_NAME, "DeleteNodesConfirmation", "Do you really want to delete selected nodes?", LanguageHelper.CurrentLangId);

        public static string DeleteJobsConfirmation => Translation.Txt(CLASS_NAME, "DeleteJobsConfirmation", "Do you really want to delete selected jobs?", LanguageHelper.CurrentLangId);

        public static string DeleteInspectionConfirmation => Translation.Txt(CLASS_NAME, "DeleteInspectionConfirmation", "Do you really want to delete selected inspection?", LanguageHelper.CurrentLangId);

        public static string MandatoryFieldsMissing => Translation.Txt(CLASS_NAME, "MandatoryFieldsMissing", "The following mandatory fields have invalid value:", LanguageHelper.CurrentLangId);

        /// <summary>
        /// Like DeleteJobDefaultLabel, the downstream and upstream labels include their parentheses
        /// in the text itself, so callers should show them as they are.
        /// </summary>
        public static string DownstreamLabel => Translation.Txt(CLASS_NAME, "DownstreamLabel", "(D/S)", LanguageHelper.CurrentLangId);

        public static string UpstreamLabel => Translation.Txt(CLASS_NAME, "UpstreamLabel", "(U/S)", LanguageHelper.CurrentLangId);

        public static string EditProject => Translation.Txt(CLASS_NAME, "EditProject", "Edit project", LanguageHelper.CurrentLangId);

        public static string CannotDeleteNodeMessage => Translation.Txt(CLASS_NAME, "CannotDeleteNodeMessage", "Cannot delete connected node.", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The text has three composite-format placeholders. Formatted with "N7", "section" and
        /// "S12", it reads "Node N7 is connected to section S12." A translation may reorder {0},
        /// {1} and {2} but must not refer to an index beyond the supplied arguments, or
        /// string.Format throws FormatException.
        /// </summary>
        public static string NodeConnectedToSection => Translation.Txt(CLASS_NAME, "NodeConnectedToSection", "Node {0} is connected to {1} {2}.", LanguageHelper.CurrentLangId);

        public static string RunAIScanAllElements => Translation.Txt(CLASS_NAME, "RunAIScanAllElements", "Scan all", LanguageHelper.CurrentLangId);

        public static string RunAIScanSelectedElements => Translation.Txt(CLASS_NAME, "RunAIScanSelectedElements", "Scan selected", LanguageHelper.CurrentLangId);

        public static string RunSectionAiScanConfirmation => Translation.Txt(CLASS_NAME, "RunSectionAiScanConfirmation", "Please select desired observation classes and confirm AI scan for selected sections.", LanguageHelper.CurrentLangId);

        public static string RunLateralAiScanConfirmation => Translation.Txt(CLASS_NAME, "RunLateralAiScanConfirmation", "Please select desired observation classes and confirm AI scan for selected laterals.", LanguageHelper.CurrentLangId);

        public static string RunSectionAiFastScanConfirmation => Translation.Txt(CLASS_NAME, "RunSectionAiFastScanConfirmation", "Please confirm running the AI Fast Scan for selected Sections.", LanguageHelper.CurrentLangId);

        public static string RunLateralAiFastScanConfirmation2 => Translation.Txt(CLASS_NAME, "RunLateralAiFastScanConfirmation2", "Please confirm running the AI Fast Scan for selected Laterals.", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The count of 20 exists only inside this English sentence; nothing in this class links it
        /// to a limit. If the number of items that triggers this confirmation changes, this text
        /// and every translation of it must be edited too.
        /// </summary>
        public static string ConfirmRunningMultipleScans => Translation.Txt(CLASS_NAME, "ConfirmRunningMultipleScans", "Are you sure you want to run AI scan for more than 20 items?", LanguageHelper.CurrentLangId);

        public static string ObservationClassesTitle => Translation.Txt(CLASS_NAME, "ObservationClassesTitle", "Observation Classes", LanguageHelper.CurrentLangId);

        public static string ChangesNotSavedTitle => Translation.Txt(CLASS_NAME, "ChangesNotSavedTitle", "Cancel edit?", LanguageHelper.CurrentLangId);

        /// <summary>
        /// Property and key differ here (ChangesNotSavedProceed), as they do for several other
        /// entries in this class. The key, not the property name, is what reaches Translation.
        /// </summary>
        public static string ChangesNotSavedConfirmation => Translation.Txt(CLASS_NAME, "ChangesNotSavedProceed", "Some changes are not saved. Do you want to close window anyway?", LanguageHelper.CurrentLangId);
        
        public static string SaveConfirmation => Translation.Txt(CLASS_NAME, "SaveConfirmation", "Do you really want to save changes?", LanguageHelper.CurrentLangId);

        public static string DiscardChangesTitle => Translation.Txt(CLASS_NAME, "DiscardChangesTitle", "Discard changes?", LanguageHelper.CurrentLangId);

        public static string DiscardChangesConfirmation => Translation.Txt(CLASS_NAME, "DiscardChangesConfirmation", "Some changes are not saved and will be lost. Do you want to proceed anyway?", LanguageHelper.CurrentLangId);

        public static string SaveAndAddObservation => Translation.Txt(CLASS_NAME, "SaveAndAddObservation", "Save & add observations", LanguageHelper.CurrentLangId);

        public static string UseDefaultNode => Translation.Txt(CLASS_NAME, "UseDefaultNode", "Use default", LanguageHelper.CurrentLangId);

        public static string ConfigureDefaultNode => Translation.Txt(CLASS_NAME, "ConfigureDefaultNode", "Configure default node", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The short duplicate warnings here and the longer explanations in PipeReferenceDuplicate
        /// and NodeReferenceDuplicate below are plain texts. Detecting duplicate names or
        /// references is not done in this class.
        /// </summary>
        public static string PipeKeyDuplicate => Translation.Txt(CLASS_NAME, "PipeKeyDuplicate", "Duplicate section/lateral name found.", LanguageHelper.CurrentLangId);

        public static string NodeKeyDuplicate => Translation.Txt(CLASS_NAME, "NodeKeyDuplicate", "Duplicate node name found.", LanguageHelper.CurrentLangId);

        public static string PipeReferenceDuplicate => Translation.Txt(CLASS_NAME, "PipeReferenceDuplicate", "It is not advisable to have a pipe reference used in more than one section.  The pipe reference identifies each length of pipe in the survey, and if you have two sections in a project with the same name, then it will be unclear which one is which.", LanguageHelper.CurrentLangId);

        public static string NodeReferenceDuplicate => Translation.Txt(CLASS_NAME, "NodeReferenceDuplicate", "It is not advisable to have a node reference used in more than one manhole. If you have two manholes in a project with the same name, then it will be unclear which one is which.", LanguageHelper.CurrentLangId);

        public static string NodeSaved => Translation.Txt(CLASS_NAME, "NodeSaved", "Node saved succesfully.", LanguageHelper.CurrentLangId);

        public static string CoverTypeRequired => Translation.Txt(CLASS_NAME, "ExportValidationResults", "At least one Cover Type must be entered", LanguageHelper.CurrentLangId);

        /// <summary>
        /// From here the property names drop a MacpPart prefix that their keys carry; for example,
        /// WidthNotAllowedForCircular requests MacpPartWidthNotAllowedForCircular. The seal
        /// messages and the clock-position message use keys without that prefix, so both naming
        /// forms occur in this block.
        /// </summary>
        public static string WidthNotAllowedForCircular => Translation.Txt(CLASS_NAME, "MacpPartWidthNotAllowedForCircular", "Width is not allowed for circular cover shape", LanguageHelper.CurrentLangId);

        public static string CoverConditionRequired => Translation.Txt(CLASS_NAME, "MacpPartCoverConditionRequired", "At least one Cover Condition must be entered", LanguageHelper.CurrentLangId);

        public static string CoverOnlySoundAllowed => Translation.Txt(CLASS_NAME, "MacpPartCoverOnlySoundAllowed", "No other conditions are allowed with Cover Condition sound", LanguageHelper.CurrentLangId);

        public static string CoverOnlyMissingAllowed => Translation.Txt(CLASS_NAME, "MacpPartCoverOnlyMissingAllowed", "No other conditions are allowed with Cover Condition missing", LanguageHelper.CurrentLangId);

        public static string InsertOnlySoundAllowed => Translation.Txt(CLASS_NAME, "MacpPartInsertOnlySoundAllowed", "No other conditions are allowed with Insert Condition sound", LanguageHelper.CurrentLangId);

        public static string InsertTypeRequired => Translation.Txt(CLASS_NAME, "MacpPartInsertTypeRequired", "No conditions are allowed with no Insert Type", LanguageHelper.CurrentLangId);

        public static string InsertConditionRequired => Translation.Txt(CLASS_NAME, "MacpPartInsertConditionRequired", "If Insert Type selected, at least one Insert Condition must be entered", LanguageHelper.CurrentLangId);

        public static string FrameConditionRequired => Translation.Txt(CLASS_NAME, "MacpPartFrameConditionRequired", "At least one Frame Condition must be entered", LanguageHelper.CurrentLangId);

        public static string FrameOnlySoundAllowed => Translation.Txt(CLASS_NAME, "MacpPartFrameOnlySoundAllowed", "No other conditions except Coated are allowed with Frame Condition sound", LanguageHelper.CurrentLangId);

        public static string SealOnlyMissingAllowed => Translation.Txt(CLASS_NAME, "SealOnlyMissingAllowed", "No other conditions are allowed with Seal Condition missing", LanguageHelper.CurrentLangId);

        public static string SealOnlySoundAllowed => Translation.Txt(CLASS_NAME, "SealOnlySoundAllowed", "No other conditions except Offset and Loose are allowed with Frame Condition sound", LanguageHelper.CurrentLangId);

        public static string SealConditionRequired => Translation.Txt(CLASS_NAME, "SealConditionRequired", "At least one seal condition must be entered", LanguageHelper.CurrentLangId);

        public static string FrameOnlyMissingAllowed => Translation.Txt(CLASS_NAME, "MacpPartFrameOnlyMissingAllowed", "No other conditions are allowed with Frame Condition missing", LanguageHelper.CurrentLangId);

        public static string RingConditionRequired => Translation.Txt(CLASS_NAME, "MacpPartRingConditionRequired", "At least one Ring Condition must be entered", LanguageHelper.CurrentLangId);

        public static string RingOnlySoundAllowed => Translation.Txt(CLASS_NAME, "MacpPartRingOnlySoundAllowed", "No other conditions are allowed with Ring Condition sound", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The ring type rule is split into two messages, one for material or condition and one for
        /// height, each with its own key. The two cases can therefore be reported with different
        /// text.
        /// </summary>
        public static string RingTypeRequiredForConditionAndMaterial => Translation.Txt(CLASS_NAME, "MacpPartRingTypeRequiredForConditionAndMaterial", "Adjustment Ring Material or any Ring Condition are not allowed with no Adjustment Ring Type", LanguageHelper.CurrentLangId);

        public static string RingTypeRequiredForHeight => Translation.Txt(CLASS_NAME, "MacpPartRingTypeRequiredForHeight", "Adjustment Ring Height is not allowed with no Adjustment Ring Type", LanguageHelper.CurrentLangId);

        public static string ChannelInstalledRequiredForMaterialAndExposure => Translation.Txt(CLASS_NAME, "MacpPartChannelInstalledRequiredForMaterialAndExposure", "If no channel installed, Channel Material and Exposure must be empty", LanguageHelper.CurrentLangId);

        public static string ChannelInstalledRequiredForType => Translation.Txt(CLASS_NAME, "MacpPartChannelInstalledRequiredForType", "If no channel installed, Channel Type must be none", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The digit 6 appears in the property name, the key and the text alike. The entry is only
        /// a message and enforces nothing about clock positions.
        /// </summary>
        public static string FirstEntryClockPositionMustBe6 => Translation.Txt(CLASS_NAME, "FirstEntryClockPositionMustBe6", "Clock position Pipe 1 must be 6", LanguageHelper.CurrentLangId);

        public static string CustomProjectionWillBeLost => Translation.Txt(CLASS_NAME, "CustomProjectionWillBeLost", "You had a custom projection selected. If changed, it will be lost upon reload.", LanguageHelper.CurrentLangId);

        public static string DDMSEditNotSupported => Translation.Txt(CLASS_NAME, "DDMSEditNotSupported", "DDMS project editing in WEB Flex currently not supported", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The key ProjectModified2 differs from the property name. ReloadProject below is a
        /// separate short label, so the longer prompt and the label are translated independently.
        /// </summary>
        public static string ProjectModified => Translation.Txt(CLASS_NAME, "ProjectModified2", "Project has been modified. Click here to reload project", LanguageHelper.CurrentLangId);

        public static string ReloadProject => Translation.Txt(CLASS_NAME, "ReloadProject", "Reload project", LanguageHelper.CurrentLangId);

        public static string JiraTaskUrlTitle => Translation.Txt(CLASS_NAME, "JiraTaskUrlTitle", "Jira", LanguageHelper.CurrentLangId);

        public static string ProjectPictureDescription => Translation.Txt(CLASS_NAME, "ProjectPictureDescription", "Description", LanguageHelper.CurrentLangId);

        public static string AddInspectionTVInspection => Translation.Txt(CLASS_NAME, "AddInspectionTVInspection", "Inspection", LanguageHelper.CurrentLangId);
        
        public static string AddInspectionCleaningInspection => Translation.Txt(CLASS_NAME, "AddInspectionCleaningInspection", "Cleaning inspection", LanguageHelper.CurrentLangId);
        
        public static string AddInspectionInspectionType => Translation.Txt(CLASS_NAME, "AddInspectionInspectionType ", "Inspection type", LanguageHelper.CurrentLangId);

        public static string ProjectStandard => Translation.Txt(CLASS_NAME, "ProjectStandard", "Standard", LanguageHelper.CurrentLangId);
        
        public static string ProjectLanguage => Translation.Txt(CLASS_NAME, "ProjectLanguage", "Language", LanguageHelper.CurrentLangId);

        public static string ProjectCountry => Translation.Txt(CLASS_NAME, "ProjectCountry", "Country", LanguageHelper.CurrentLangId);

        public static string SectionCatalogue => Translation.Txt(CLASS_NAME, "SectionCatalogue", "Section Catalogue ", LanguageHelper.CurrentLangId);

        public static string SectionTemplate => Translation.Txt(CLASS_NAME, "SectionTemplate", "Section Template ", LanguageHelper.CurrentLangId);

        public static string LateralCatalogue => Translation.Txt(CLASS_NAME, "LateralCatalogue", "Lateral Catalogue ", LanguageHelper.CurrentLangId);

        public static string LateralTemplate => Translation.Txt(CLASS_NAME, "LateralTemplate", "Lateral Template ", LanguageHelper.CurrentLangId);

        public static string NodeCatalogue => Translation.Txt(CLASS_NAME, "NodeCatalogue", "Node Catalogue ", LanguageHelper.CurrentLangId);

        public static string NodeTemplate => Translation.Txt(CLASS_NAME, "NodeTemplate", "Node Template ", LanguageHelper.CurrentLangId);

        /// <summary>
        /// CustomTemplate and the three element-specific variants after it are separate keys. The
        /// generic label and the section, lateral and node labels can therefore be worded
        /// differently in each language.
        /// </summary>
        public static string CustomTemplate => Translation.Txt(CLASS_NAME, "CustomTemplate", "Custom Template ", LanguageHelper.CurrentLangId);

        public static string SectionCustomTemplate => Translation.Txt(CLASS_NAME, "SectionCustomTemplate", "Section Custom Template ", LanguageHelper.CurrentLangId);

        public static string LateralCustomTemplate => Translation.Txt(CLASS_NAME, "LateralCustomTemplate", "Lateral Custom Template ", LanguageHelper.CurrentLangId);

        public static string NodeCustomTemplate => Translation.Txt(CLASS_NAME, "NodeCustomTemplate", "Node Custom Template ", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The English text is the single lower-case word "unknown" rather than a phrase naming
        /// templates, so it reads as a value to be shown in place of a template name. It is still
        /// looked up per language like every other entry.
        /// </summary>
        public static string MissingCustomTemplate => Translation.Txt(CLASS_NAME, "MissingCustomTemplate", "unknown", LanguageHelper.CurrentLangId);

        /// <summary>
        /// Like all the others, this entry reads LanguageHelper.CurrentLangId at the moment it is
        /// accessed. A language switch therefore shows up on the next read, with no reset of this
        /// class needed.
        /// </summary>
        public static string ProjectProjectionSystem => Translation.Txt(CLASS_NAME, "ProjectProjectionSystem", "Project projection system", LanguageHelper.CurrentLangId);
    }
}
