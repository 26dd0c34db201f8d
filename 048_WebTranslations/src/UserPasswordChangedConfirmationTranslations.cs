/*
 * Supplies the subject and two body lines of the password-changed confirmation, each looked up by
 * its own key under one class-name constant with the current thread's language id.
 */
using TORLATIX.Core;
using Web.Translations.Helpers;

namespace Web.Translations
{
    /// <summary>
    /// Public class that contains the message body for the password changed confirmation
    /// </summary>
    public class UserPasswordChangedConfirmationTranslations
    {
        #region CONSTANTS
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.UserPasswordChangedConfirmationTranslations";
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Uses a full get block rather than an expression body; it still calls the lookup again on
        /// each read, so the result follows the thread's culture at that moment.
        /// </summary>
        public static string Subject
        {
            get
            {
                return Translation.Txt(CLASS_NAME, "Subject", "Your ValvaRia WEB password has been changed", LanguageHelper.CurrentLangId);
            }
        }

        public static string MessageBodyLine1
        {
            get
            {
                return Translation.Txt(CLASS_NAME, "MessageBodyLine1", "The password for your account has been successfully changed.", LanguageHelper.CurrentLangId);
            }
        }

        public static string MessageBodyLine2
        {
            get
            {
                return Translation.Txt(CLASS_NAME, "MessageBodyLine2", "If you did not make this change or you believe an unauthorised person has accessed your account, immediately contact our support.", LanguageHelper.CurrentLangId);
            }
        }

        #endregion

    }
}
