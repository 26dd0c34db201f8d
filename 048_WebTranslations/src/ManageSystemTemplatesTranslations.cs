/*
 * Provides the captions, confirmations and success messages for a screen that lists, downloads,
 * deletes and assigns custom templates to projects. As in the SSO class, each static property
 * forwards CLASS_NAME, an entry key, the English wording and LanguageHelper.CurrentLangId to
 * Translation.Txt on every read. No caching and no shared mutable state are involved.
 */
using TORLATIX.Core;
using Web.Translations.Helpers;

namespace Web.Translations
{
    public static class ManageSystemTemplatesTranslations
    {
        /// <summary>
        /// Unlike the SSO group key, this one equals the class's namespace-qualified name. It is
        /// still only a string, so renaming the class or namespace does not update it.
        /// </summary>
        private const string CLASS_NAME = "Web.Translations.ManageSystemTemplatesTranslations";

        public static string ManageTemplatesButtonTitle => Translation.Txt(CLASS_NAME, "ManageTemplatesButtonTitle", "Manage templates", LanguageHelper.CurrentLangId);

        public static string TemplatesList => Translation.Txt(CLASS_NAME, "TemplatesList", "Templates list", LanguageHelper.CurrentLangId);

        public static string AddTemplate => Translation.Txt(CLASS_NAME, "AddTemplate", "Add template", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The property name and key differ: Alias is requested under "TemplateAlias", so searching
        /// for an "Alias" key will not find this entry.
        /// </summary>
        public static string Alias => Translation.Txt(CLASS_NAME, "TemplateAlias", "Alias", LanguageHelper.CurrentLangId);

        public static string TemplateExists => Translation.Txt(CLASS_NAME, "TemplateExists", "Template with such name already exists", LanguageHelper.CurrentLangId);

        public static string Template => Translation.Txt(CLASS_NAME, "Template", "Template", LanguageHelper.CurrentLangId);

        public static string Date => Translation.Txt(CLASS_NAME, "Date", "Date", LanguageHelper.CurrentLangId);

        public static string Actions => Translation.Txt(CLASS_NAME, "Actions", "Actions", LanguageHelper.CurrentLangId);

        public static string DeleteTemplateHeader => Translation.Txt(CLASS_NAME, "DeleteTemplateHeader", "Delete template?", LanguageHelper.CurrentLangId);

        public static string DeleteTemplateMessage => Translation.Txt(CLASS_NAME, "DeleteTemplateMessage", "Are you sure you want to delete template?", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The key is short but the text is long: the returned string is a full sentence saying
        /// that projects using the template are not affected, not a one-word caption. Download
        /// below works the same way.
        /// </summary>
        public static string Delete => Translation.Txt(CLASS_NAME, "Delete", "Delete custom template. Project using this template will not be affected", LanguageHelper.CurrentLangId);

        public static string Download => Translation.Txt(CLASS_NAME, "Download", "Download template file", LanguageHelper.CurrentLangId);

        public static string AssignToProject => Translation.Txt(CLASS_NAME, "AssignToProject", "Assign template to existing project", LanguageHelper.CurrentLangId);

        public static string AssignTemplatePopupHeader => Translation.Txt(CLASS_NAME, "AssignTemplatePopupHeader", "Assign template", LanguageHelper.CurrentLangId);

        public static string Projects => Translation.Txt(CLASS_NAME, "Projects", "Projects", LanguageHelper.CurrentLangId);

        public static string SelectedProjects => Translation.Txt(CLASS_NAME, "SelectedProjects", "Selected projects", LanguageHelper.CurrentLangId);

        public static string SelectedTemplate => Translation.Txt(CLASS_NAME, "SelectedTemplate", "Selected template", LanguageHelper.CurrentLangId);

        /// <summary>
        /// AssignToAll and AssignToSelected are separate entries, so each can be translated
        /// independently.
        /// </summary>
        public static string AssignToAll => Translation.Txt(CLASS_NAME, "AssignToAll", "Assign to all projects", LanguageHelper.CurrentLangId);

        public static string AssignToSelected => Translation.Txt(CLASS_NAME, "AssignToSelected", "Assign to selected projects", LanguageHelper.CurrentLangId);

        public static string AssignSuccess => Translation.Txt(CLASS_NAME, "AssignSuccess", "Template successfully assigned", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The key is spelled exactly like the property. If the property is renamed, keep this key
        /// string, since Txt is given the key and not the property name.
        /// </summary>
        public static string UnassignTempate => Translation.Txt(CLASS_NAME, "UnassignTempate", "Remove custom template", LanguageHelper.CurrentLangId);

        public static string UnassignSuccess => Translation.Txt(CLASS_NAME, "UnassignSuccess", "Custom template successfully removed from project", LanguageHelper.CurrentLangId);

        public static string UnassignTemplateHeader => Translation.Txt(CLASS_NAME, "UnassignTemplateHeader", "Remove template?", LanguageHelper.CurrentLangId);

        public static string UnassignTemplateMessage => Translation.Txt(CLASS_NAME, "UnassignTemplateMessage", "Are you sure you want to remove template?", LanguageHelper.CurrentLangId);
    }
}
