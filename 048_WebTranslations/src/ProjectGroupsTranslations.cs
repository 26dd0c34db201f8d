/*
 * Exposes the project-group UI and message texts as static read-only properties, each calling
 * TORLATIX.Core.Translation.Txt with a shared class key, an entry key, the English text and
 * LanguageHelper.CurrentLangId. Being expression-bodied, every property repeats that lookup on
 * each read, so the language id in effect at the moment of access is the one passed, and nothing
 * is cached in this class.
 */
using System;
using System.Linq;
using Web.Translations.Helpers;

namespace Web.Translations
{
    public static class ProjectGroupsTranslations
    {
        /// <summary>
        /// First argument of every lookup below; editing it changes the key under which all entries
        /// of this class are requested.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.ProjectGroupsTranslations";

        /// <summary>
        /// Keys built with nameof follow the property name, so renaming such a property also
        /// renames its entry key, unlike the properties that pass a literal key.
        /// </summary>
        public static string All => TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(All), "All", LanguageHelper.CurrentLangId);

        public static string SaveProjectGroup => TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(SaveProjectGroup), "Save project group", LanguageHelper.CurrentLangId);

        /// <summary>
        /// Literal key equal to the property name; renaming the property leaves this key unchanged.
        /// </summary>
        public static string ProjectGroup => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectGroup", "Project group", LanguageHelper.CurrentLangId);

        public static string GroupName => TORLATIX.Core.Translation.Txt(CLASS_NAME, "GroupName", "Group name", LanguageHelper.CurrentLangId);

        public static string ProjectInfo => TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(ProjectInfo), "Type name of group you wish to set up", LanguageHelper.CurrentLangId);

        public static string GroupNameIsRequired => TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(GroupNameIsRequired), "Project group name is required", LanguageHelper.CurrentLangId);

        public static string GroupNameInvalid => TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(GroupNameInvalid), "Project group name contains illegal characters", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The 255 is only part of the wording; no length is checked here.
        /// </summary>
        public static string GroupNameMax => TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(GroupNameMax), "Project group name maximum length is 255 characters.", LanguageHelper.CurrentLangId);

        public static string ProjectWasAddedToGroup => TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(ProjectWasAddedToGroup), "Project was successfully added to group.", LanguageHelper.CurrentLangId);

        public static string ProjectGroupExists => TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(ProjectGroupExists), "Project group with that name exists.", LanguageHelper.CurrentLangId);

        public static string ProjectGroupSaved => TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(ProjectGroupSaved), "Project group was saved.", LanguageHelper.CurrentLangId);

        public static string ProjectGroupRemoved => TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(ProjectGroupRemoved), "Project group removed.", LanguageHelper.CurrentLangId);

        public static string ProjectWasRemovedFromGroup => TORLATIX.Core.Translation.Txt(CLASS_NAME, nameof(ProjectWasRemovedFromGroup), "Project was removed from group.", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The [projectGroup] token stays in the text as given; nothing in this class fills it in.
        /// </summary>
        public static string ProjectGroupRemoveConfirm => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectGroupRemoveConfirm", "Are you sure you want to delete project group [projectGroup] ?", LanguageHelper.CurrentLangId);

        public static string ProjectGroupRemoveHeader => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectGroupRemoveHeader", "Delete project group [projectGroup] ", LanguageHelper.CurrentLangId);

        /// <summary>
        /// Same English text as All but under its own key, so the two entries are requested and
        /// translated separately.
        /// </summary>
        public static string ButtonAll => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ButtonAll", "All", LanguageHelper.CurrentLangId);

        public static string RemoveFromCurrentGroup => TORLATIX.Core.Translation.Txt(CLASS_NAME, "RemoveFromCurrentGroup", "Remove from current group", LanguageHelper.CurrentLangId);
    }
}
