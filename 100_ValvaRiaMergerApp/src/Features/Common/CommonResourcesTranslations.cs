/*
 * Holds the translated labels shared by merger screens: database statistics labels, template
 * labels and the choices for which inspections to merge. Each field is computed once, when the
 * type is initialized, through Translation.Txt. The call is given this class's full name, a key
 * and an English default text.
 */
namespace Valvaria.Merger.App.Features.Common
{
    using TORLATIX.Core;
    using System;
    using System.Resources;

    public static class CommonResourcesTranslations
    {
        /// <summary>
        /// Passed as the scope of every key; it spells out the full type name, but it is a plain
        /// string and does not follow a rename or move of the class.
        /// </summary>
        private const string CLASS_NAME = "Valvaria.Merger.App.Features.Common.CommonResourcesTranslations";

        public static readonly string TypeText = Translation.Txt(CLASS_NAME, "TypeText", "Type:");
        public static readonly string CommonResourcesSchemaText = Translation.Txt(CLASS_NAME, "CommonResourcesSchemaText", "Schema:");
        public static readonly string SectionsCountText = Translation.Txt(CLASS_NAME, "SectionsCountText", "Sections count:");
        public static readonly string LateralsCountText = Translation.Txt(CLASS_NAME, "LateralsCountText", "Laterals count:");
        public static readonly string NodesCountText = Translation.Txt(CLASS_NAME, "NodesCountText", "Nodes count:");
        public static readonly string TotalRecordsText = Translation.Txt(CLASS_NAME, "TotalRecordsText", "Total records:");
        public static readonly string SizeText = Translation.Txt(CLASS_NAME, "SizeText", "Size:");
        public static readonly string TemplateText = Translation.Txt(CLASS_NAME, "TemplateText", "Template:");
        public static readonly string TemplateUnitsText = Translation.Txt(CLASS_NAME, "TemplateUnitsText", "Template Units:");
        public static readonly string TemplateUnitsToolTip = Translation.Txt(CLASS_NAME, "TemplateUnitsToolTip", "Template Units (NOE_Drop/NOP_Size1/Project):");
        /// <summary>
        /// From here on the field names drop the Text suffix but the keys keep it; for example,
        /// MergeInspectionsAll uses the key MergeInspectionsAllText. The lookup uses the key, not
        /// the field name.
        /// </summary>
        public static readonly string MergeInspectionsAll = Translation.Txt(CLASS_NAME, "MergeInspectionsAllText", "Merge all inspections");
        public static readonly string MergeInspectionsMostRecent = Translation.Txt(CLASS_NAME, "MergeInspectionsMostRecentText", "Merge only most recent inspection");
        public static readonly string MergeInspectionsMostRecentCompleted = Translation.Txt(CLASS_NAME, "MergeInspectionsMostRecentCompletedText", "Merge only most recent complete inspection");
        public static readonly string MergeInspectionsCustomText = Translation.Txt(CLASS_NAME, "MergeInspectionsCustomText", "Custom");
        public static readonly string MergeSelectedInspectionsText = Translation.Txt(CLASS_NAME, "MergeSelectedInspectionsText", "Selected inspections");
    }
}
