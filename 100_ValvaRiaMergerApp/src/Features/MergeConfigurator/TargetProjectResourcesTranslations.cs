/*
 * Holds the display texts for the target-project screens as static strings. Each is looked up once
 * through Translation.Txt with this class's full name, the field's name and an English default.
 * Because the fields are static readonly, their values are fixed when the type is first
 * initialized.
 */
using TORLATIX.Core;

namespace Valvaria.Merger.App.Features.MergeConfigurator
{
    public class TargetProjectResourcesTranslations
    {
        /// <summary>
        /// Passed as the first argument of every lookup; it is a literal, so renaming or moving the
        /// class does not change it.
        /// </summary>
        const string CLASS_NAME = "Valvaria.Merger.App.Features.MergeConfigurator.TargetProjectResourcesTranslations";

        /// <summary>
        /// nameof ties each lookup key to its field name, so renaming a field changes what is
        /// looked up and its existing translations no longer apply.
        /// </summary>
        public static readonly string ProjectNameText = Translation.Txt(CLASS_NAME, nameof(ProjectNameText), "Project name:");
        public static readonly string TargetPathText = Translation.Txt(CLASS_NAME, nameof(TargetPathText), "Target Path:");

        public static readonly string SelectToolTip = Translation.Txt(CLASS_NAME, nameof(SelectToolTip), "Select...");

        public static readonly string CreationText = Translation.Txt(CLASS_NAME, nameof(CreationText), "Target project will be created at:");

        /// <summary>
        /// Labels for the remote connection fields.
        /// </summary>
        public static readonly string ServerAddressText = Translation.Txt(CLASS_NAME, nameof(ServerAddressText), "Server address:");
        public static readonly string ServiceNameText = Translation.Txt(CLASS_NAME, nameof(ServiceNameText), "Service name:");
        public static readonly string UserNameText = Translation.Txt(CLASS_NAME, nameof(UserNameText), "Username:");
        public static readonly string PasswordText = Translation.Txt(CLASS_NAME, nameof(PasswordText), "Password:");
        public static readonly string DatabaseNameText = Translation.Txt(CLASS_NAME, nameof(DatabaseNameText), "Database name:");

        /// <summary>
        /// Captions for the two actions: merging into an existing target or creating a new project.
        /// </summary>
        public static readonly string MergeToTargetProjectButton = Translation.Txt(CLASS_NAME, nameof(MergeToTargetProjectButton), "Merge to target project");
        public static readonly string CreateNewProjectButton = Translation.Txt(CLASS_NAME, nameof(CreateNewProjectButton), "Create new project");

        public static readonly string ResourcesAddToolTip = Translation.Txt(CLASS_NAME, nameof(ResourcesAddToolTip), "Add");
        public static readonly string SaveToolTip = Translation.Txt(CLASS_NAME, nameof(SaveToolTip), "Save");
        public static readonly string DeleteToolTip = Translation.Txt(CLASS_NAME, nameof(DeleteToolTip), "Delete");

        public static readonly string DatabaseTypeText = Translation.Txt(CLASS_NAME, nameof(DatabaseTypeText), "Database Type:");

        public static readonly string TargetProjectResourcesPresetText = Translation.Txt(CLASS_NAME, nameof(TargetProjectResourcesPresetText), "Preset:");

        /// <summary>
        /// Has the same default text as TargetPathText but is looked up under its own name, so the
        /// two can be translated differently.
        /// </summary>
        public static readonly string TargetProjectPathText = Translation.Txt(CLASS_NAME, nameof(TargetProjectPathText), "Target Path:");
        /// <summary>
        /// Default English text for the warning about an existing database.
        /// </summary>
        public static readonly string DatabaseExistsWarningText = Translation.Txt(CLASS_NAME, nameof(DatabaseExistsWarningText), "Selected database exists! Check if you want overwrite");
    }
}
