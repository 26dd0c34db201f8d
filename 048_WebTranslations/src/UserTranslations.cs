/*
 * Supplies two user-related texts, each translated on read for the calling thread's culture.
 */
using TORLATIX.Core;
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class UserTranslations
    {
		#region CONSTANTS & MEMBERS
		private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.UserTranslations";
		#endregion

		#region PROPERTIES
		public static string SwitchBackgroundPhoto => Translation.Txt(CLASS_NAME, "SwitchBackgroundPhoto", "Switch background photo", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The {0} placeholder stays in the returned text; formatting it with "MyAccount" would
        /// give "New user will be attached to your account (MyAccount)."
        /// </summary>
        public static string UserAttachmentInfo => Translation.Txt(CLASS_NAME, "UserAttachmentInfo", "New user will be attached to your account ({0}).", LanguageHelper.CurrentLangId);
        #endregion
    }
}
