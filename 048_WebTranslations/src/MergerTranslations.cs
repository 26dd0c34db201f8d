/*
 * Supplies the user-facing strings for a project merge screen: buttons, titles, option labels,
 * progress states, and error and confirmation messages. Every property getter makes one call to
 * Translation.Txt with four arguments: the shared CLASS_NAME key, the property's own entry key,
 * the English text written here, and LanguageHelper.CurrentLangId. Nothing is cached in this
 * class, so each read of a property runs the call again and uses whatever language id is current
 * at that moment. The members share no state besides the constant, so they can be read in any
 * order and from any page.
 */
using TORLATIX.Core;
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class MergerTranslations
    {
        /// <summary>
        /// Groups every entry below under one key string. It matches the namespace and class name
        /// today, but it is a literal, so renaming the class leaves it unchanged, while editing it
        /// changes the key passed for all entries at once.
        /// </summary>
        private const string CLASS_NAME = "Web.Translations.MergerTranslations";

        /// <summary>
        /// The entry key is written by hand to match the property name. Renaming the property alone
        /// does not change the key sent to Translation.Txt, so both must be edited together to stay
        /// aligned.
        /// </summary>
        public static string OpenMergerButton
        {
            get { return Translation.Txt(CLASS_NAME, "OpenMergerButton", "Merge projects", LanguageHelper.CurrentLangId); }
        }
        
        /// <summary>
        /// MergeProjectsTitle and NewMergeProjectsTitle are separate entries with different keys,
        /// so changing the text of one leaves the other as it is.
        /// </summary>
        public static string MergeProjectsTitle
        {
            get { return Translation.Txt(CLASS_NAME, "MergeProjectsTitle", "Project Merger", LanguageHelper.CurrentLangId); }
        }

        public static string NewMergeProjectsTitle
        {
            get { return Translation.Txt(CLASS_NAME, "NewMergeProjectsTitle", "New Project Merger", LanguageHelper.CurrentLangId); }
        }

        public static string ProjectsSelectionSubtitle
        {
            get { return Translation.Txt(CLASS_NAME, "ProjectsSelectionSubtitle", "Projects to merge", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// ChosenProjectsSubtitle and ProjectsSelectionSubtitle are separate keys, so the heading
        /// for the chosen list can be worded differently from the heading of the list it is picked
        /// from.
        /// </summary>
        public static string ChosenProjectsSubtitle
        {
            get { return Translation.Txt(CLASS_NAME, "ChosenProjectsSubtitle", "Selected to merge", LanguageHelper.CurrentLangId); }
        }

        public static string TargetSelectionSubtitle
        {
            get { return Translation.Txt(CLASS_NAME, "TargetSelectionSubtitle", "Target", LanguageHelper.CurrentLangId); }
        }

        public static string SourceSelectionSubtitle
        {
            get { return Translation.Txt(CLASS_NAME, "SourceSelectionSubtitle", "Source", LanguageHelper.CurrentLangId); }
        }
        
        public static string OptionSelectionSubtitle
        {
            get { return Translation.Txt(CLASS_NAME, "OptionSelectionSubtitle", "Options", LanguageHelper.CurrentLangId); }
        }
        
        public static string MergeOptionSelectionTitle
        {
            get { return Translation.Txt(CLASS_NAME, "MergeOptionSelectionTitle", "Merge options", LanguageHelper.CurrentLangId); }
        }

        public static string MergeFromSubtitle
        {
            get { return Translation.Txt(CLASS_NAME, "MergeFromSubtitle", "Merge from", LanguageHelper.CurrentLangId); }
        }

        public static string MergeToSubtitle
        {
            get { return Translation.Txt(CLASS_NAME, "MergeToSubtitle", "Merge to", LanguageHelper.CurrentLangId); }
        }

        public static string SelectFilesSubtitle
        {
            get { return Translation.Txt(CLASS_NAME, "SelectFilesSubtitle", "Please select the files you want to merge", LanguageHelper.CurrentLangId); }
        }
        
        /// <summary>
        /// The English text carries its own parentheses. Callers that show it among real project
        /// names get the brackets from this string and need not add them.
        /// </summary>
        public static string NewProjectTarget
        {
            get { return Translation.Txt(CLASS_NAME, "NewProjectTarget", "(new project)", LanguageHelper.CurrentLangId); }
        }
        
        /// <summary>
        /// The count labels and SizeLabel contain no placeholder, so any number or size must be
        /// placed next to the label by the caller; the returned text is only the caption.
        /// </summary>
        public static string SectionsCountLabel
        {
            get { return Translation.Txt(CLASS_NAME, "SectionsCountLabel", "Sections count", LanguageHelper.CurrentLangId); }
        }

        public static string LateralsCountLabel
        {
            get { return Translation.Txt(CLASS_NAME, "LateralsCountLabel", "Laterals count", LanguageHelper.CurrentLangId); }
        }
        
        public static string NodesCountLabel
        {
            get { return Translation.Txt(CLASS_NAME, "NodesCountLabel", "Nodes count", LanguageHelper.CurrentLangId); }
        }
        
        public static string SizeLabel
        {
            get { return Translation.Txt(CLASS_NAME, "SizeLabel", "Size", LanguageHelper.CurrentLangId); }
        }

        public static string TemplateLabel
        {
            get { return Translation.Txt(CLASS_NAME, "TemplateLabel", "Template", LanguageHelper.CurrentLangId); }
        }
        
        public static string TemplateUnitsLabel
        {
            get { return Translation.Txt(CLASS_NAME, "TemplateUnitsLabel", "Template units", LanguageHelper.CurrentLangId); }
        }
        
        public static string SelectedInspectionsLabel
        {
            get { return Translation.Txt(CLASS_NAME, "SelectedInspectionsLabel", "Selected inspections", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// The three inspection choices are plain labels with distinct keys. Which choice is
        /// applied is not decided by anything in this class.
        /// </summary>
        public static string MergeAllInspectionsLabel
        {
            get { return Translation.Txt(CLASS_NAME, "MergeAllInspectionsLabel", "Merge all inspections", LanguageHelper.CurrentLangId); }
        } 
        
        public static string MergeMostRecentInspectionLabel
        {
            get { return Translation.Txt(CLASS_NAME, "MergeMostRecentInspectionLabel", "Merge only most recent inspection", LanguageHelper.CurrentLangId); }
        }
        
        public static string MergeMostRecentCompleteInspectionLabel
        {
            get { return Translation.Txt(CLASS_NAME, "MergeMostRecentCompleteInspectionLabel", "Merge only most recent complete inspection", LanguageHelper.CurrentLangId); }
        }
        
        /// <summary>
        /// The key says "existing" while the English text says "first selected project". Only the
        /// key is used for lookup, so rewording the text does not require renaming the key.
        /// </summary>
        public static string MergeIntoExistingLabel
        {
            get { return Translation.Txt(CLASS_NAME, "MergeIntoExistingLabel", "Merge into first selected project", LanguageHelper.CurrentLangId); }
        }
        
        public static string MergeIntoTargetLabel
        {
            get { return Translation.Txt(CLASS_NAME, "MergeIntoTargetLabel", "Merge to target project", LanguageHelper.CurrentLangId); }
        }
        
        public static string TargetProjectNameLabel
        {
            get { return Translation.Txt(CLASS_NAME, "TargetProjectNameLabel", "Target project", LanguageHelper.CurrentLangId); }
        }
        
        public static string MergeIntoNewLabel
        {
            get { return Translation.Txt(CLASS_NAME, "MergeIntoNewLabel", "Create new project", LanguageHelper.CurrentLangId); }
        }
        
        public static string NewProjectNameLabel
        {
            get { return Translation.Txt(CLASS_NAME, "NewProjectNameLabel", "Project name", LanguageHelper.CurrentLangId); }
        }

        public static string SelectSourceLabel
        {
            get { return Translation.Txt(CLASS_NAME, "SelectSourceLabel", "Select source projects", LanguageHelper.CurrentLangId); }
        }
        
        public static string SelectTargetLabel
        {
            get { return Translation.Txt(CLASS_NAME, "SelectTargetLabel", "Select target project", LanguageHelper.CurrentLangId); }
        }
        
        /// <summary>
        /// The style names 'add only' and 'differential' are quoted inside the English text, so the
        /// quotes are part of the string a translator receives and keeps.
        /// </summary>
        public static string UseAddOnlyMergingLabel
        {
            get { return Translation.Txt(CLASS_NAME, "UseAddOnlyMergingLabel", "Use 'add only' merging style for jobs", LanguageHelper.CurrentLangId); }
        }

        public static string UseDifferentialMergingLabel
        {
            get { return Translation.Txt(CLASS_NAME, "UseDifferentialMergingLabel", "Use 'differential' merging style for nodes and sections", LanguageHelper.CurrentLangId); }
        }
        
        public static string CopyMediaFilesLabel
        {
            get { return Translation.Txt(CLASS_NAME, "CopyMediaFilesLabel", "Copy media files", LanguageHelper.CurrentLangId); }
        }
        
        public static string RegenerateSortOrderLabel
        {
            get { return Translation.Txt(CLASS_NAME, "RegenerateSortOrderLabel", "Regenerate sort order after merge", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// This message and the two after it are complete sentences with their own punctuation and
        /// no placeholders. Each is returned as a single string that can be shown as is.
        /// </summary>
        public static string TargetMergeAlreadyOngoing
        {
            get { return Translation.Txt(CLASS_NAME, "TargetMergeAlreadyOngoing", "Merge operation is already ongoing for selected target project. Please wait until previous merge is finished.", LanguageHelper.CurrentLangId); }
        }
        
        public static string ProjectsStandardMismatch
        {
            get { return Translation.Txt(CLASS_NAME, "ProjectsStandardMismatch", "It is not possible to merge projects with different standards. Please ensure that all projects you intend to merge adhere to the same standard.", LanguageHelper.CurrentLangId); }
        }
        
        public static string NoInspectionToMerge
        {
            get { return Translation.Txt(CLASS_NAME, "NoInspectionToMerge", "There is nothing to merge, no inspection is selected.", LanguageHelper.CurrentLangId); }
        }
        
        public static string ProgressCurrentStatusLabel
        {
            get { return Translation.Txt(CLASS_NAME, "ProgressCurrentStatusLabel", "Current status", LanguageHelper.CurrentLangId); }
        }
        
        public static string ProgressTotalLabel
        {
            get { return Translation.Txt(CLASS_NAME, "ProgressTotalLabel", "Total progress", LanguageHelper.CurrentLangId); }
        }
        
        public static string StartMergerButton
        {
            get { return Translation.Txt(CLASS_NAME, "StartMergerButton", "Start merger", LanguageHelper.CurrentLangId); }
        }
        
        public static string CloseMergerButton
        {
            get { return Translation.Txt(CLASS_NAME, "CloseMergerButton", "Close", LanguageHelper.CurrentLangId); }
        }
        
        /// <summary>
        /// The four progress state labels (Starting, In progress, Finished, Failed) each have their
        /// own key, so each state can be translated separately.
        /// </summary>
        public static string MergerProgressStartingLabel
        {
            get { return Translation.Txt(CLASS_NAME, "MergerProgressStartingLabel", "Starting", LanguageHelper.CurrentLangId); }
        }
        
        public static string MergerProgressInProgressLabel
        {
            get { return Translation.Txt(CLASS_NAME, "MergerProgressInProgressLabel", "In progress", LanguageHelper.CurrentLangId); }
        }
        
        public static string MergerProgressFinishedLabel
        {
            get { return Translation.Txt(CLASS_NAME, "MergerProgressFinishedLabel", "Finished", LanguageHelper.CurrentLangId); }
        }
        
        public static string MergerProgressFailedLabel
        {
            get { return Translation.Txt(CLASS_NAME, "MergerProgressFailedLabel", "Failed", LanguageHelper.CurrentLangId); }
        }
        
        /// <summary>
        /// CancelConfirmTitle and CancelConfirmLabel are a title and body pair with separate keys;
        /// the question wording sits in both.
        /// </summary>
        public static string CancelConfirmTitle
        {
            get { return Translation.Txt(CLASS_NAME, "CancelConfirmTitle", "Cancel merging?", LanguageHelper.CurrentLangId); }
        }
        
        public static string CancelConfirmLabel
        {
            get { return Translation.Txt(CLASS_NAME, "CancelConfirmLabel", "Merging process will be stopped. Are you sure?", LanguageHelper.CurrentLangId); }
        }
        
        public static string ProgressLogTitle
        {
            get { return Translation.Txt(CLASS_NAME, "ProgressLogTitle", "Process output", LanguageHelper.CurrentLangId); }
        }
        
        public static string ConflictsValidationFailed
        {
            get { return Translation.Txt(CLASS_NAME, "ConflictsValidationFailed", "The conflict resolving process failed", LanguageHelper.CurrentLangId); }
        }
        
        public static string SolverResultTitle
        {
            get { return Translation.Txt(CLASS_NAME, "SolverResultTitle", "Conflicts found", LanguageHelper.CurrentLangId); }
        }
        
        /// <summary>
        /// The text ends in a question, so it fits a yes or no prompt under SolverResultTitle; the
        /// answer handling is not part of this class.
        /// </summary>
        public static string SolverResultMessage
        {
            get { return Translation.Txt(CLASS_NAME, "SolverResultMessage", "Projects to merge contains conflicts that can't be auto resolved. Do you wish to continue?", LanguageHelper.CurrentLangId); }
        }
    }
}
