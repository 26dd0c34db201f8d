/*
 * Supplies every user-facing string of the media renaming utility as read-only static properties,
 * one property per message. Each getter makes one call to TORLATIX.Core.Translation.Txt, passing
 * the shared CLASS_NAME, its own key string, an English wording and LanguageHelper.CurrentLangId,
 * and returns that call's result unchanged. Nothing is stored in the class, so every read repeats
 * the lookup with the language id current at that moment, and the order in which properties are
 * read does not matter. The strings cover screen titles and buttons, per-asset pattern titles,
 * result-table labels, messages about a whole run and messages about a single file.
 */
using Web.Translations.Helpers;

namespace Web.Translations
{
    /// <summary>
    /// Declared static, so it cannot be instantiated and callers read each property through the
    /// type name.
    /// </summary>
    public static class MediaRenamingTranslations
    {
        /// <summary>
        /// First argument of every Txt call below. It is a fixed literal, not taken from the type,
        /// and it differs from this class's own namespace, so moving or renaming the C# class does
        /// not change it. Editing it changes the first argument of all calls in this class at once.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.MediaRenamingTranslations";

        public static string MediaRenamingTitle
        {
            get
            {
                // The key passed is the property name exactly. CurrentLangId is read on every
                // access rather than captured once, so two reads under different language ids make
                // two different requests.
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "MediaRenamingTitle", "Media Renaming Utility", LanguageHelper.CurrentLangId);
            }
        }

        public static string RunRenamingBtnText
        {
            get
            {
                // The key and the property share the name RunRenamingBtnText. Renaming only the
                // property leaves the requested key as it is, while editing the key string
                // requests a different entry.
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "RunRenamingBtnText", "Run Renaming", LanguageHelper.CurrentLangId);
            }
        }

        public static string RenamingLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "RenamingLabel", "Renaming", LanguageHelper.CurrentLangId);
            }
        }

        public static string PreparingResourcesLabel
        {
            get
            {
                // The third argument is the English wording sent along with the key. Editing it
                // does not touch the key, so it is a separate change from editing the key string.
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "PreparingResourcesLabel", "Preparing Resources", LanguageHelper.CurrentLangId);
            }
        }

        /// <summary>
        /// This property and the next two share one wording form and differ only in the asset word:
        /// section, lateral or node.
        /// </summary>
        public static string RenameSectionMedia
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "RenameSectionMedia", "Rename section media", LanguageHelper.CurrentLangId);
            }
        }

        public static string RenameLateralMedia
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "RenameLateralMedia", "Rename lateral media", LanguageHelper.CurrentLangId);
            }
        }

        public static string RenameNodeMedia
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "RenameNodeMedia", "Rename node media", LanguageHelper.CurrentLangId);
            }
        }

        public static string Pattern
        {
            get
            {
                // Both the key and the English wording are the single word Pattern. The key is
                // generic, but like every key here it is always sent together with CLASS_NAME.
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "Pattern", "Pattern", LanguageHelper.CurrentLangId);
            }
        }

        /// <summary>
        /// The pattern titles form a grid of asset type (section, lateral, node) by media kind
        /// (photo, video, PDF, inspection PDF), plus one Panoramo entry. Each combination has its
        /// own key, so a new media kind needs one new property per asset type.
        /// </summary>
        public static string SectionPhotoPatternTitle
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "SectionPhotoPatternTitle", "Section Photo pattern", LanguageHelper.CurrentLangId);
            }
        }

        public static string SectionVideoPatternTitle
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "SectionVideoPatternTitle", "Section Video pattern", LanguageHelper.CurrentLangId);
            }
        }

        public static string LateralPhotoPatternTitle
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "LateralPhotoPatternTitle", "Lateral Photo pattern", LanguageHelper.CurrentLangId);
            }
        }

        public static string LateralVideoPatternTitle
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "LateralVideoPatternTitle", "Lateral Video pattern", LanguageHelper.CurrentLangId);
            }
        }

        public static string NodeVideoPatternTitle
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "NodeVideoPatternTitle", "Node Video pattern", LanguageHelper.CurrentLangId);
            }
        }

        public static string NodePhotoPatternTitle
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "NodePhotoPatternTitle", "Node Photo pattern", LanguageHelper.CurrentLangId);
            }
        }

        public static string PanoramoPatternTitle
        {
            get
            {
                // The key and the English wording both use the spelling Panoramo. Editing the key
                // string requests a different entry from the one requested now.
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "PanoramoPatternTitle", "Panoramo pattern", LanguageHelper.CurrentLangId);
            }
        }

        public static string SectionPDFPatternTitle
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "SectionPDFPatternTitle", "Section PDF pattern", LanguageHelper.CurrentLangId);
            }
        }

        public static string LateralPDFPatternTitle
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "LateralPDFPatternTitle", "Lateral PDF pattern", LanguageHelper.CurrentLangId);
            }
        }

        public static string NodePDFPatternTitle
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "NodePDFPatternTitle", "Node PDF pattern", LanguageHelper.CurrentLangId);
            }
        }

        public static string SectionInspectionPDFPatternTitle
        {
            get
            {
                // The inspection PDF titles follow the order section, node, lateral, while the
                // plain PDF titles above follow section, lateral, node. Each title is a separate
                // property, so this order has no effect on lookup.
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "SectionInspectionPDFPatternTitle", "Section Inspection PDF pattern", LanguageHelper.CurrentLangId);
            }
        }

        public static string NodeInspectionPDFPatternTitle
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "NodeInspectionPDFPatternTitle", "Node Inspection PDF pattern", LanguageHelper.CurrentLangId);
            }
        }

        public static string LateralInspectionPDFPatternTitle
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "LateralInspectionPDFPatternTitle", "Lateral Inspection PDF pattern", LanguageHelper.CurrentLangId);
            }
        }

        /// <summary>
        /// This label, TargetMediaName and Reason return plain phrases with no format placeholders,
        /// so callers can use them as they are.
        /// </summary>
        public static string MediaName
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "MediaName", "Media Name", LanguageHelper.CurrentLangId);
            }
        }

        public static string TargetMediaName
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "TargetMediaName", "Target Media Name", LanguageHelper.CurrentLangId);
            }
        }

        public static string Reason
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "Reason", "Reason", LanguageHelper.CurrentLangId);
            }
        }

        public static string MediaRenamingSucceeded
        {
            get
            {
                // Describes a run in which the selected files were renamed. The failure messages
                // further down describe runs that stopped.
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "MediaRenamingSucceeded", "Selected project media files have been successfully renamed", LanguageHelper.CurrentLangId);
            }
        }

        public static string ViewRenamingCorrectResult
        {
            get
            {
                // This property and the next two give one label for each result list: renamed
                // files, duplicated files and files with errors.
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ViewRenamingCorrectResult", "Show renamed files", LanguageHelper.CurrentLangId);
            }
        }

        public static string ViewRenamingDuplicateResult
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ViewRenamingDuplicateResult", "Show duplicated files", LanguageHelper.CurrentLangId);
            }
        }

        public static string ViewRenamingMediaErrorResult
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ViewRenamingMediaErrorResult", "Show media file errors", LanguageHelper.CurrentLangId);
            }
        }

        public static string OldMediaNameHeader
        {
            get
            {
                // The key sent here is OldMedianameHeader, with a lower-case n, so it differs in
                // case from the property name. The call requests the key exactly as it is spelled
                // in the string.
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "OldMedianameHeader", "Old Media Name", LanguageHelper.CurrentLangId);
            }
        }

        public static string NewMediaNameHeader
        {
            get
            {
                // Same case difference as the property above: the key is NewMedianameHeader.
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "NewMedianameHeader", "New Media Name", LanguageHelper.CurrentLangId);
            }
        }

        public static string NoFilesFound
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "NoFilesFound", "No files have been found", LanguageHelper.CurrentLangId);
            }
        }

        public static string PartialErrorsEncounterd
        {
            get
            {
                // The key and the property share the spelling PartialErrorsEncounterd. Respelling
                // either one is a separate change, and only a change to the string alters which
                // key is requested.
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "PartialErrorsEncounterd", "Some files could not be renamed", LanguageHelper.CurrentLangId);
            }
        }

        /// <summary>
        /// The messages from here through MediaRenamingFailedUnknownError describe a run that
        /// stopped. The wording of the project, template and pattern messages also says that
        /// nothing was renamed.
        /// </summary>
        public static string MediaRenamingFailedProjectNotFound
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "MediaRenamingFailedProjectNotFound", "Error while renaming project media files: Invalid Project, no files have been renamed", LanguageHelper.CurrentLangId);
            }
        }

        public static string MediaRenamingFailedTemplateIdInvalid
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "MediaRenamingFailedTemplateIdInvalid", "Template Id invalid: no assets have been renamed", LanguageHelper.CurrentLangId);
            }
        }

        public static string MediaRenamingFailedSpecifiedPatternNotFound
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "MediaRenamingFailedSpecifiedPatternNotFound", "Error while renaming project media files: Selected pattern is unavailable, no files have been renamed", LanguageHelper.CurrentLangId);
            }
        }

        public static string MediaRenamingFailedUnknownError
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "MediaRenamingFailedUnknownError", "Unknown error while renaming project media files", LanguageHelper.CurrentLangId);
            }
        }

        /// <summary>
        /// Unlike the failure messages above, this wording refers the user to results shown below.
        /// It fits a run that produced result lists but renamed no file.
        /// </summary>
        public static string MediaRenamingNoFilesRenamed
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "MediaRenamingNoFilesRenamed", "No files have been renamed. View results below.", LanguageHelper.CurrentLangId);
            }
        }

        /// <summary>
        /// Uses a different key from ProjectBeingRenamed at the end of the class, though both
        /// wordings say that renaming is in progress. They are two separate lookups.
        /// </summary>
        public static string MediaRenamingInProgress
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "MediaRenamingInProgress", "Media renaming is already in progress", LanguageHelper.CurrentLangId);
            }
        }

        public static string TranscodingInProgress
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "TranscodingInProgress", "Please wait for transcoding to finish before using media renaming utility", LanguageHelper.CurrentLangId);
            }
        }

        /// <summary>
        /// Same English text as MediaRenamingFailedUnknownError but under a different key, so the
        /// two remain independent lookups even though their wording is identical.
        /// </summary>
        public static string FileUnknownError
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "FileUnknownError", "Unknown error while renaming project media files", LanguageHelper.CurrentLangId);
            }
        }

        /// <summary>
        /// The messages from here to FailedToRenameS3Media each describe why a single file failed:
        /// no database record, an empty path, no file in storage, an empty target name, or a failed
        /// remote rename.
        /// </summary>
        public static string MediaFileNotFound
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "MediaFileNotFound", "Could not retrive media file record from database", LanguageHelper.CurrentLangId);
            }
        }

        public static string FilePathIsEmpty
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "FilePathIsEmpty", "Unable to find requested file, file path is empty", LanguageHelper.CurrentLangId);
            }
        }

        public static string S3MediaNotFound
        {
            get
            {
                // The key contains S3, while the English wording says only storage. Keys here are
                // not built from the displayed text.
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "S3MediaNotFound", "Could not retrive media file from storage", LanguageHelper.CurrentLangId);
            }
        }

        public static string NewMediaNameIsEmpty
        {
            get
            {
                // The wording refers to the target name that renaming would produce, which is
                // empty, as opposed to the source path checked by FilePathIsEmpty.
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "NewMediaNameIsEmpty", "Target media name would be empty", LanguageHelper.CurrentLangId);
            }
        }

        public static string FailedToRenameS3Media
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "FailedToRenameS3Media", "Failed to rename remote resource", LanguageHelper.CurrentLangId);
            }
        }

        public static string ProjectBeingRenamed
        {
            get
            {
                // Last entry of the class. It is looked up through the same CLASS_NAME and
                // CurrentLangId call as every other property.
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectBeingRenamed", "Media renaming is in progress. Please wait.", LanguageHelper.CurrentLangId);
            }
        }
    }
}
