/*
 * Holds the translated texts of the template selection dialog, each resolved once at type
 * initialization through Translation.Txt. Each text is keyed by this class name and the member
 * name, with an English fallback.
 */
using TORLATIX.Core;

namespace Valvaria.Merger.App.Features.ValidationErrorsHandler.CatalogAndTemplateErrorSolver
{
    public static class CatalogAndTemplateSelectorWindowTranslations
    {
        /// <summary>
        /// Key prefix for every text below; it matches the class's full name.
        /// </summary>
        private const string CLASS_NAME = "Valvaria.Merger.App.Features.ValidationErrorsHandler.CatalogAndTemplateErrorSolver.CatalogAndTemplateSelectorWindowTranslations";

        public readonly static string WindowTitle = Translation.Txt(CLASS_NAME, nameof(WindowTitle), "Multiple templates found");

        public readonly static string LabelChoseTemplate = Translation.Txt(CLASS_NAME, nameof(LabelChoseTemplate), "Please select template for project");

        /// <summary>
        /// Captions come in template and catalog pairs for section, lateral and node, matching the
        /// three id and text pairs of TemplateSelectorItem.
        /// </summary>
        public readonly static string CaptionSectionTemplate = Translation.Txt(CLASS_NAME, nameof(CaptionSectionTemplate), "Section Template:");
        public readonly static string CaptionSectionCatalog = Translation.Txt(CLASS_NAME, nameof(CaptionSectionCatalog), "Section Catalog:");

        public readonly static string CaptionLateralTemplate = Translation.Txt(CLASS_NAME, nameof(CaptionLateralTemplate), "Lateral Template:");
        public readonly static string CaptionLateralCatalog = Translation.Txt(CLASS_NAME, nameof(CaptionLateralCatalog), "Lateral Catalog:");

        public readonly static string CaptionNodeTemplate = Translation.Txt(CLASS_NAME, nameof(CaptionNodeTemplate), "Node Template:");
        public readonly static string CaptionNodeCatalog = Translation.Txt(CLASS_NAME, nameof(CaptionNodeCatalog), "Node Catalog:");

        /// <summary>
        /// Caption for the use count.
        /// </summary>
        public readonly static string CaptionCount = Translation.Txt(CLASS_NAME, nameof(CaptionCount), "Use count:");

        /// <summary>
        /// Labels for the two dialog buttons.
        /// </summary>
        public readonly static string BtnSelectText = Translation.Txt(CLASS_NAME, nameof(BtnSelectText), "Select");
        public readonly static string BtnCancelText = Translation.Txt(CLASS_NAME, nameof(BtnCancelText), "Cancel");
    }
}
