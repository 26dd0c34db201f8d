/*
 * Supplies the texts of the direct project link mail through static properties, each of which
 * looks up an entry by class key, entry key, English text and current language id on every read.
 */
using Web.Translations.Helpers;

namespace Web.Translations
{
    public static class ProjectLinkMailTranslations
    {
        const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.ProjectLinkMailTranslations";

        /// <summary>
        /// Entry keys here do not match the property names in case or suffix, so the key string,
        /// not the property name, identifies the entry.
        /// </summary>
        public static string ProjectLinkSubject => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectLinkSubject", "ValvaRia WEB direct project link", LanguageHelper.CurrentLangId);

        public static string ProjectLinkBody1 => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectLinkBody1New", "Please click the link below to directly access the ValvaRia WEB project", LanguageHelper.CurrentLangId);

        public static string ProjectLinkBodyForGroup => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectLinkBodyForGroupNew", "Please click the link below to directly access the ValvaRia WEB projects group", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The {0} placeholder is in composite-format style, so one argument passed through
        /// string.Format fills it.
        /// </summary>
        public static string ProjectLinkBody3 => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectLinkBody3", "This link expires on {0}", LanguageHelper.CurrentLangId);

        public static string ProjectLinkBody4 => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectLinkBody4", "If you're having trouble viewing content above,", LanguageHelper.CurrentLangId);

        public static string ProjectLinkBody5 => TORLATIX.Core.Translation.Txt(CLASS_NAME, "projectLinkBody5", "click here to access the project", LanguageHelper.CurrentLangId);
    }
}
