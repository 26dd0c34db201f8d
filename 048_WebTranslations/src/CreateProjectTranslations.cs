/*
 * Supplies the UI texts for creating, converting and opening projects as static read-only
 * properties. Each getter calls Translation.Txt with four arguments: one shared class key, its own
 * resource key, an English default text and LanguageHelper.CurrentLangId. The properties are
 * expression-bodied, so the lookup runs again on every read and is not cached. A read made after
 * the current language changes therefore passes the new language id.
 */
namespace Web.Translations
{
    using TORLATIX.Core;

    using Web.Translations.Helpers;

    /// <summary>
    /// Every member shown is static and no state is kept, so callers read the properties directly
    /// without creating an instance.
    /// </summary>
    public class CreateProjectTranslations
    {
        #region General

        /// <summary>
        /// Every lookup here passes this string as its first argument, so editing it moves all keys
        /// of this class to another scope at once.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.CreateProjectTranslations";



        #endregion

        /// <summary>
        /// The lookup uses the second argument as its key and passes the third along as the English
        /// default text. Renaming the property leaves both untouched, while editing the key changes
        /// which stored translation is read.
        /// </summary>
        public static string CreateProject => Translation.Txt(CLASS_NAME, "CreateProject", "Create Project", LanguageHelper.CurrentLangId);

        public static string NewProject => Translation.Txt(CLASS_NAME, "NewProject", "New Project", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The key here is "ConvertSimpleProject" while the property is ConvertProject, so a search
        /// for the stored translation must use the key string, not the property name.
        /// </summary>
        public static string ConvertProject => Translation.Txt(CLASS_NAME, "ConvertSimpleProject", "Convert", LanguageHelper.CurrentLangId);

        public static string SimpleProject => Translation.Txt(CLASS_NAME, "SimpleProject", "Simple Project", LanguageHelper.CurrentLangId);

        public static string ProjectName => Translation.Txt(CLASS_NAME, "ProjectName", "Project name", LanguageHelper.CurrentLangId);

        public static string Country => Translation.Txt(CLASS_NAME, "Country", "Country", LanguageHelper.CurrentLangId);

        public static string Language => Translation.Txt(CLASS_NAME, "Language", "Language", LanguageHelper.CurrentLangId);

        public static string Standard => Translation.Txt(CLASS_NAME, "Standard", "Standard", LanguageHelper.CurrentLangId);

        public static string SectionCatalog => Translation.Txt(CLASS_NAME, "SectionCatalog", "Section catalog", LanguageHelper.CurrentLangId);

        public static string LateralCatalog => Translation.Txt(CLASS_NAME, "LateralCatalog", "Lateral catalog", LanguageHelper.CurrentLangId);

        public static string NodeCatalog => Translation.Txt(CLASS_NAME, "NodeCatalog", "Node catalog", LanguageHelper.CurrentLangId);
        
        public static string Catalog => Translation.Txt(CLASS_NAME, "Catalog", "Catalog", LanguageHelper.CurrentLangId);

        public static string Template=> Translation.Txt(CLASS_NAME, "Template", "Template", LanguageHelper.CurrentLangId);

        public static string OpenProject => Translation.Txt(CLASS_NAME, "OpenProject", "Open project", LanguageHelper.CurrentLangId);

        public static string ReloadProject => Translation.Txt(CLASS_NAME, "ReloadProject", "Reload project", LanguageHelper.CurrentLangId);

        public static string ExpandProjectStandardDetails => Translation.Txt(CLASS_NAME, "ExpandProjectStandardDetails", "Expand project standard details", LanguageHelper.CurrentLangId);

        public static string ProjectCreationProgress => Translation.Txt(CLASS_NAME, "ProjectCreationProgress", "Project creation progress", LanguageHelper.CurrentLangId);

        /// <summary>
        /// This and the other result messages below contain a literal [projectName] token that this
        /// class does not fill in. The token has to stay in each translated text for any later
        /// replacement to find it.
        /// </summary>
        public static string ProjectCreationStarted => Translation.Txt(CLASS_NAME, "ProjectCreationStarted", "Project creation process has started for project '[projectName]'", LanguageHelper.CurrentLangId);

        public static string ProjectCreationSucceeded => Translation.Txt(CLASS_NAME, "ProjectCreationSucceeded", "Project creation process has succeeded for project '[projectName]'", LanguageHelper.CurrentLangId);

        public static string ProjectConversionSucceeded => Translation.Txt(CLASS_NAME, "ProjectConversionSucceeded", "Project conversion process has succeeded for project '[projectName]'", LanguageHelper.CurrentLangId);

        public static string ValidateProjectAfterConversion => Translation.Txt(CLASS_NAME, "ValidateProjectAfterConversion", "Please validate project after switching template to detect any database errors that may have been introduced by the switching", LanguageHelper.CurrentLangId);

        public static string ProjectCreationFailed => Translation.Txt(CLASS_NAME, "ProjectCreationFailed", "Project creation process has failed for project '[projectName]'", LanguageHelper.CurrentLangId);

        public static string ProjectConversionFailed => Translation.Txt(CLASS_NAME, "ProjectConversionFailed", "Project conversion process has failed for project '[projectName]'", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The key txtInspection1 does not match the property name, so the stored translation is
        /// found only by that exact string.
        /// </summary>
        public static string DefaultInspectionName => Translation.Txt(CLASS_NAME, "txtInspection1", "Inspection.1", LanguageHelper.CurrentLangId);

        public static string ConvertSimpleProjectTitle => Translation.Txt(CLASS_NAME, "ConvertSimpleProjectTitle", "Convert Simple Project", LanguageHelper.CurrentLangId);

        public static string ConvertSewerLinkProjectTitle => Translation.Txt(CLASS_NAME, "ConvertSewerLinkProjectTitle", "Convert SewerLink Project", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The default text is phrased as a question, while the key still follows the
        /// Convert…ProjectTitle pattern of the two titles above.
        /// </summary>
        public static string ConvertLFDProjectTitle => Translation.Txt(CLASS_NAME, "ConvertLFDProjectTitle", "Switch template to LFD?", LanguageHelper.CurrentLangId);

    }
}
