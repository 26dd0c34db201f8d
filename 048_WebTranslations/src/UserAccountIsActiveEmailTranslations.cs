/*
 * Supplies the subject, body and log-in link text for an email announcing that a sub user account
 * has been confirmed and activated. Each text is looked up afresh through Txt on every read.
 */
namespace Web.Translations
{
    public class UserAccountIsActiveEmailTranslations
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.UserAccountIsActiveEmailTranslations";

        public static string Subject => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Subject", "The sub user account has now been confirmed and activated", Helpers.LanguageHelper.CurrentLangId);
        /// <summary>
        /// The body holds {0} where the account is named, so it must be formatted before use. For
        /// example, string.Format(MessageBody, "user1") puts "user1" into that place.
        /// </summary>
        public static string MessageBody => TORLATIX.Core.Translation.Txt(CLASS_NAME, "MessageBody", "The sub user account for {0} has now been confirmed and activated. Projects may now be assigned to the user allowing access.", Helpers.LanguageHelper.CurrentLangId);
        public static string LogInLink => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LogInLink", "Log in", Helpers.LanguageHelper.CurrentLangId);

    }
}
