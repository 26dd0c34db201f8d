/*
 * Supplies the text of the screen for choosing among several candidates found while merging
 * projects: its headings, a confirm button, a warning about mismatched templates and catalogs, and
 * the labels used as table headers and validator names. Each property makes one
 * TORLATIX.Core.Translation.Txt call with CLASS_NAME, its own key, an English wording and
 * LanguageHelper.CurrentLangId, and returns the result. No state is kept between reads, so each
 * access makes a fresh lookup with the current language id.
 */
using Web.Translations.Helpers;

namespace Web.Translations
{
    /// <summary>
    /// The class is not marked static, but each member is static, so callers use the type name and
    /// never need an instance.
    /// </summary>
    public class MergeConflictsTranslations
    {
        /// <summary>
        /// The group string sent first in every Txt call here. It equals this type's full name as
        /// written, but it is a literal, so renaming the class without editing it leaves the calls
        /// under the old string.
        /// </summary>
        private const string CLASS_NAME = "Web.Translations.MergeConflictsTranslations";

        // Headings
        public static string ConflictTitle
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ConflictTitle", "Multiple items found", LanguageHelper.CurrentLangId);
            }
        }

        public static string ConflictSubtitle
        {
            get
            {
                // The English wording contains a {0} composite-format placeholder that this getter
                // does not fill. A caller has to substitute it, for example with
                // string.Format(ConflictSubtitle, label); otherwise the braces appear literally.
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ConflictSubtitle", "Please select {0} for project", LanguageHelper.CurrentLangId);
            }
        }

        // Buttons
        public static string ConfirmationButtonText
        {
            get
            {
                // A one-word button label with no placeholder. Its key has the same form as the
                // property name, like the other keys in this class.
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ConfirmationButtonText", "Select", LanguageHelper.CurrentLangId);
            }
        }

        // Errors
        public static string CatalogTemplateValidationWarning
        {
            get
            {
                // The only entry under the Errors heading. Its wording is a warning about possible
                // corruption rather than a statement that the merge failed.
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "CatalogTemplateValidationWarning", "Merging projects with different templates and catalogs may result in data corruption", LanguageHelper.CurrentLangId);
            }
        }

        // Table Headers
        public static string CatalogTemplateValidatorKey
        {
            // The properties from here to the end return short labels with no placeholders, and
            // each key ends in Key, matching its property name.
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "CatalogTemplateValidatorKey", "Template And Catalog", LanguageHelper.CurrentLangId);
            }
        }

        /// <summary>
        /// The six template and catalog labels form a grid of asset type (section, lateral, node)
        /// by setting (template, catalog), with a separate key for each cell.
        /// </summary>
        public static string SectionTemplateKey
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "SectionTemplateKey", "Section Template", LanguageHelper.CurrentLangId);
            }
        }

        public static string LateralTemplateKey
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "LateralTemplateKey", "Lateral Template", LanguageHelper.CurrentLangId);
            }
        }

        public static string NodeTemplateKey
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "NodeTemplateKey", "Node Template", LanguageHelper.CurrentLangId);
            }
        }

        public static string SectionCatalogKey
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "SectionCatalogKey", "Section Catalog", LanguageHelper.CurrentLangId);
            }
        }

        public static string LateralCatalogKey
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "LateralCatalogKey", "Lateral Catalog", LanguageHelper.CurrentLangId);
            }
        }

        public static string NodeCatalogKey
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "NodeCatalogKey", "Node Catalog", LanguageHelper.CurrentLangId);
            }
        }

        /// <summary>
        /// The validator labels for sections, nodes and their inspections each have their own key,
        /// apart from the template and catalog keys above.
        /// </summary>
        public static string SectionValidatorKey
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "SectionValidatorKey", "Section", LanguageHelper.CurrentLangId);
            }
        }

        public static string NodeValidatorKey
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "NodeValidatorKey", "Node", LanguageHelper.CurrentLangId);
            }
        }

        public static string SectionInspectionValidatorKey
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "SectionInspectionValidatorKey", "Section Inspection", LanguageHelper.CurrentLangId);
            }
        }

        public static string NodeInspectionValidatorKey
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "NodeInspectionValidatorKey", "Node Inspection", LanguageHelper.CurrentLangId);
            }
        }

        /// <summary>
        /// Returns the same English text, Coordinate System, as SystemCoordinateKey below, but
        /// under a different key. The two are looked up independently and can differ per language.
        /// </summary>
        public static string CoordinateSystemValidatorKey
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "CoordinateSystemValidatorKey", "Coordinate System", LanguageHelper.CurrentLangId);
            }
        }

        public static string ProjectNameKey
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectNameKey", "Project Name", LanguageHelper.CurrentLangId);
            }
        }

        public static string SystemCoordinateKey
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "SystemCoordinateKey", "Coordinate System", LanguageHelper.CurrentLangId);
            }
        }

        /// <summary>
        /// From here on, most labels come in pairs of a plain key and an Id key (AssetKey and
        /// AssetIdKey, SectionFromNodeKey and SectionFromNodeIdKey, InspectionKey and
        /// InspectionIdKey), giving separate labels for an item and for its identifier.
        /// </summary>
        public static string ProjectKey
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectKey", "Project Key", LanguageHelper.CurrentLangId);
            }
        }

        public static string AssetIdKey
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "AssetIdKey", "Asset Id", LanguageHelper.CurrentLangId);
            }
        }

        public static string AssetKey
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "AssetKey", "Asset", LanguageHelper.CurrentLangId);
            }
        }

        public static string AssetTypeKey
        {
            get
            {
                // A type label for assets. It has no Id partner, unlike the keys around it.
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "AssetTypeKey", "Asset Type", LanguageHelper.CurrentLangId);
            }
        }

        public static string SectionFromNodeKey
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "SectionFromNodeKey", "From Node", LanguageHelper.CurrentLangId);
            }
        }

        public static string SectionFromNodeIdKey
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "SectionFromNodeIdKey", "From Node Id", LanguageHelper.CurrentLangId);
            }
        }

        public static string SectionToNodeKey
        {
            get
            {
                // The From and To node labels mirror each other, and each of the four has its own
                // key.
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "SectionToNodeKey", "To Node", LanguageHelper.CurrentLangId);
            }
        }

        public static string SectionToNodeIdKey
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "SectionToNodeIdKey", "To Node Id", LanguageHelper.CurrentLangId);
            }
        }

        public static string InspectionKey
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "InspectionKey", "Inspection", LanguageHelper.CurrentLangId);
            }
        }

        public static string InspectionIdKey
        {
            get
            {
                // Final label of the class. Like every entry here, it is looked up through
                // CLASS_NAME and the current language id.
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "InspectionIdKey", "Inspection Id", LanguageHelper.CurrentLangId);
            }
        }
    }
}
