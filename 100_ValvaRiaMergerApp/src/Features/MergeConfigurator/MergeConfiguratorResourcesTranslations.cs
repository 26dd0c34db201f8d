/*
 * Supplies the translated labels for the merge configurator screen. Each static field is filled
 * once, when the class is first used, by Translation.Txt with this class's full name, a key and
 * English text.
 */
using TORLATIX.Core;

namespace Valvaria.Merger.App.Features.MergeConfigurator 
{
    public class MergeConfiguratorResourcesTranslations
    {
        private const string CLASS_NAME = "Valvaria.Merger.App.Features.MergeConfigurator.MergeConfiguratorResourcesTranslations";
        #region PRESETS_TEMPLATE
        public static readonly string ProvidePresetNameText = Translation.Txt(CLASS_NAME, "ProvidePresetNameText", "Provide preset name");
        #endregion

        /// <summary>
        /// This key carries a class-name prefix that the other keys in this class lack.
        /// </summary>
        public static readonly string ProjectsToMergeText = Translation.Txt(CLASS_NAME, "MergeConfiguratorResourcesProjectsToMergeText", "1. Projects to merge");
        public static readonly string TargetText = Translation.Txt(CLASS_NAME, "TargetText", "2. Target");
        public static readonly string OptionsText = Translation.Txt(CLASS_NAME, "OptionsText", "3. Options");
        public static readonly string MergeProjectsText= Translation.Txt(CLASS_NAME, "MergeProjectsText", "Merge projects");
    }

  
}
