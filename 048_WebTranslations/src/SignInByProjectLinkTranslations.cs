/*
 * Supplies the texts for signing in through a project or project-group access link: a guest name,
 * page titles, and messages for links that are invalid or expired. Every getter calls Txt on each
 * read with this class's fixed name string, a key equal to the property name, the English wording
 * and the current language id.
 */
using Web.Translations.Helpers;

namespace Web.Translations
{
    /// <summary>
    /// Not declared static, yet every member is static, so callers go through the type name and an
    /// instance would expose nothing.
    /// </summary>
    public class SignInByProjectLinkTranslations
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.SignInByProjectLinkTranslations";
        public static string GuestName
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "GuestName", "Guest", LanguageHelper.CurrentLangId); }
        }
        public static string PageTitle
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "PageTitle", "Project - cannot access", LanguageHelper.CurrentLangId); }
        }
        public static string PageTitleProjectGroup
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "PageTitleProjectGroup", "Project group - cannot access", LanguageHelper.CurrentLangId); }
        }
        public static string ProjectLinkNotExists
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectLinkNotExists", "Cannot access the project. Access link is not valid. Please contact the company administrator.", LanguageHelper.CurrentLangId); }
        }
        /// <summary>
        /// The English wording carries composite-format placeholders {0} and {1}. Nothing here
        /// formats the result, so callers must fill them after the lookup.
        /// </summary>
        public static string ProjectLinkExpired
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectLinkExpired", "Cannot access the project {0}. Access link expired {1}. Please contact the company administrator.", LanguageHelper.CurrentLangId); }
        }
        public static string ProjectGroupLinkNotExists
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectGroupLinkNotExists", "Cannot access the project group. Access link is not valid. Please contact the company administrator.", LanguageHelper.CurrentLangId); }
        }
        /// <summary>
        /// Only {0} here: this group variant has no slot for a name, so it takes one argument fewer
        /// than ProjectLinkExpired.
        /// </summary>
        public static string ProjectGroupLinkExpired
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectGroupLinkExpired", "Cannot access the project group. Access link expired {0}. Please contact the company administrator.", LanguageHelper.CurrentLangId); }
        }
    }
}
