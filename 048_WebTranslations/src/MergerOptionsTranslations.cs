/*
 * Supplies the text of the merger options form: three subtitles, option labels, longer explanatory
 * texts and a save button. Most labels have a matching explanation whose property name shares the
 * stem and ends in Text instead of Label, such as CheckKeysAreUniqueLabel and
 * CheckKeysAreUniqueText. Each of the two is a separate Txt call, so the pairing exists only in
 * the names. Every getter calls TORLATIX.Core.Translation.Txt with CLASS_NAME, its own key, an
 * English wording and LanguageHelper.CurrentLangId, and returns the result with nothing cached.
 */
using Web.Translations.Helpers;

namespace Web.Translations
{
    /// <summary>
    /// Every member is static although the class itself is not, so the properties are read through
    /// the type name.
    /// </summary>
    public class MergerOptionsTranslations
    {
        /// <summary>
        /// The group string sent with every key in this class. It is a literal equal to the type's
        /// full name, so it does not follow a rename of the class.
        /// </summary>
        private const string CLASS_NAME = "Web.Translations.MergerOptionsTranslations";

        // Subtitles
        public static string MergingProcessOptionsSubtitle
        {
            get
            {
                // The three subtitles name the groups of the form: merging process options,
                // validation, and post-processing options.
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "MergingProcessOptionsSubtitle", "The merging process options", LanguageHelper.CurrentLangId);
            }
        }

        public static string ValidationSubtitle
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ValidationSubtitle", "Validation", LanguageHelper.CurrentLangId);
            }
        }

        public static string PostProcessingOptionsSubtitle
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "PostProcessingOptionsSubtitle", "The post-processing options", LanguageHelper.CurrentLangId);
            }
        }

        // Labels
        public static string DoNotLookForDuplicatesLabel
        {
            get
            {
                // This label has no ...Text counterpart in this class, unlike the three
                // merging-style labels after it.
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "DoNotLookForDuplicatesLabel", "Don't look for duplicates when converting single project", LanguageHelper.CurrentLangId);
            }
        }

        public static string CopyOnlyDuplicatedTargetLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "CopyOnlyDuplicatedTargetLabel", "When merging to existing project, copy only duplicated target data to temporary database", LanguageHelper.CurrentLangId);
            }
        }

        public static string UseAddOnlyMergingLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UseAddOnlyMergingLabel", "Use 'add only' merging style for jobs", LanguageHelper.CurrentLangId);
            }
        }

        public static string UseDifferentialMergingLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UseDifferentialMergingLabel", "Use 'differential' merging style for nodes and sections", LanguageHelper.CurrentLangId);
            }
        }

        public static string CopyOnlyDuplicatedTargetText
        {
            get
            {
                // Explanation paired with CopyOnlyDuplicatedTargetLabel. Its wording limits the
                // setting to small source projects because every source row is checked.
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "CopyOnlyDuplicatedTargetText", "If the target project is huge, then we do not copy all data into temporary database, but only the one which can be duplicated or corrupted. Every source row is checked, so this setting should be used only for small source projects.", LanguageHelper.CurrentLangId);
            }
        }

        public static string UseAddOnlyMergingText
        {
            get
            {
                // The wording describes giving a clashing JOB_Key a numeric suffix, so that 'Job
                // ABC' becomes 'Job ABC.1'. The square brackets are plain characters, not {n}
                // format items, so the text has no placeholder for a caller to fill.
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UseAddOnlyMergingText", "If the source project has a job with the same JOB_Key as the target project, then we add the entire job record and edit the JOB_Key from the source project to a concatenation of [JobName] and [,] and # where # is an integer starting at 1, for example 'Job ABC' becomes 'Job ABC.1'.", LanguageHelper.CurrentLangId);
            }
        }

        public static string UseDifferentialMergingText
        {
            get
            {
                // The longest help text here. Its parentheses and the sample precision 0.01 are
                // plain text, and it contains no format placeholders.
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UseDifferentialMergingText", "Node and Section tables are differentially merged(per cell - always not null value, source wins), if two rows have same OBJ_Key value. NODPART and NODENTRY are compared with a 'dimension tolerance'(some given precision, e.g. 0.01), based on template units. For SECINSP and NODINSP during merge we check whether row has any child(data in the referencing tables).", LanguageHelper.CurrentLangId);
            }
        }

        public static string CheckCatalogueAndTemplateLabel
        {
            get
            {
                // Six Check... labels start here, and the six Check...Text explanations further
                // down follow in the same order: catalogue and template, coordinate systems,
                // unique keys, section references, type match, inspection parents.
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "CheckCatalogueAndTemplateLabel", "Check catalogue and template", LanguageHelper.CurrentLangId);
            }
        }

        public static string CheckCoordinateSystemsLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "CheckCoordinateSystemsLabel", "Check coordinate systems", LanguageHelper.CurrentLangId);
            }
        }

        public static string CheckKeysAreUniqueLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "CheckKeysAreUniqueLabel", "Check if keys are unique for sections and nodes", LanguageHelper.CurrentLangId);
            }
        }

        public static string CheckSectionUSAndDSReferencesLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "CheckSectionUSAndDSReferencesLabel", "Check section upstream and downstream references", LanguageHelper.CurrentLangId);
            }
        }

        public static string CheckTypesMatchLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "CheckTypesMatchLabel", "Check if types match for sections and nodes", LanguageHelper.CurrentLangId);
            }
        }

        public static string CheckInspectionRecordsParentsLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "CheckInspectionRecordsParentsLabel", "Check inspection records' parents", LanguageHelper.CurrentLangId);
            }
        }

        public static string CheckCatalogueAndTemplateText
        {
            get
            {
                // The first of the six explanations. Each one states the rule that its same-stem
                // label checks.
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "CheckCatalogueAndTemplateText", "Every project has to have the same catalogue and template for section, lateral, node.", LanguageHelper.CurrentLangId);
            }
        }

        public static string CheckCoordinateSystemsText
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "CheckCoordinateSystemsText", "There could not be two different coordinate systems.", LanguageHelper.CurrentLangId);
            }
        }

        public static string CheckKeysAreUniqueText
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "CheckKeysAreUniqueText", "Keys cannot be duplicated within one project.", LanguageHelper.CurrentLangId);
            }
        }

        public static string CheckSectionUSAndDSReferencesText
        {
            get
            {
                // The wording requires the upstream and downstream IDs to match whenever a section
                // key appears in two or more projects.
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "CheckSectionUSAndDSReferencesText", "If the section key matches in two or more projects, then the upstream ID and the downstream ID have to match too.", LanguageHelper.CurrentLangId);
            }
        }

        public static string CheckTypesMatchText
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "CheckTypesMatchText", "If the section or node key matches in two or more projects, then the OBJ_Type has to match too.", LanguageHelper.CurrentLangId);
            }
        }

        public static string CheckInspectionRecordsParentsText
        {
            get
            {
                // The last validation explanation. The two labels after it return to the Label
                // form without a Text partner.
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "CheckInspectionRecordsParentsText", "If inspection records have the same ID, then they are linked to the same parent object ID.", LanguageHelper.CurrentLangId);
            }
        }

        public static string CopyMediaFilesLabel
        {
            get
            {
                // CopyMediaFilesLabel and RegenerateSortOrderLabel have no ...Text explanations in
                // this class. Their wording fits the post-processing subtitle.
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "CopyMediaFilesLabel", "Copy media files", LanguageHelper.CurrentLangId);
            }
        }

        public static string RegenerateSortOrderLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "RegenerateSortOrderLabel", "Regenerate sort order after merge", LanguageHelper.CurrentLangId);
            }
        }

        // Button text

        public static string SaveOptionsButton
        {
            get
            {
                // The only button text in the class. Like the labels, it has no placeholder and is
                // fetched through the same call shape.
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "SaveOptionsButton", "Save options", LanguageHelper.CurrentLangId);
            }
        }
    }
}
