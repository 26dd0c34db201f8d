/*
 * Provides the sign-in page's localized texts: labels, buttons and links, plus the validation
 * messages shown when a login is refused. Each static property asks TORLATIX.Core.Translation.Txt
 * for its entry under the shared CLASS_NAME key, passing the entry key and the English text. Most
 * properties also pass LanguageHelper.CurrentLangId, which is read fresh on every access. Four
 * validation properties near the end call Txt with only three arguments.
 */
using Web.Translations.Helpers;

namespace Web.Translations
{
    public static class LoginTranslations
    {
        /// <summary>
        /// Class key for every lookup below. When the calls reach Txt, this argument is the only
        /// thing separating this class's "Header" from the "Header" keys in
        /// ManageAccountTranslations and ManageProfileCompanyTranslations.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.LoginTranslations";
        public static string Header
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "Header", "Sign in", LanguageHelper.CurrentLangId); }
        }
        public static string User
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "User", "User name", LanguageHelper.CurrentLangId); }
        }
        public static string Password
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "Password", "Password", LanguageHelper.CurrentLangId); }
        }
        public static string RememberMe
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "RememberMe", "Remember me", LanguageHelper.CurrentLangId); }
        }
        public static string SubmitButton
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "SubmitButton", "Log in", LanguageHelper.CurrentLangId); }
        }
        public static string NoAccount
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "NoAccount", "No account?", LanguageHelper.CurrentLangId); }
        }
        public static string CreateNow
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "CreateNow", "Create now!", LanguageHelper.CurrentLangId); }
        }
        public static string ForgotPassword
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ForgotPassword", "Forgot Password", LanguageHelper.CurrentLangId); }
        }
        public static string LaunchDemoProject
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "LaunchDemoProject", "Launch demo project", LanguageHelper.CurrentLangId); }
        }
        public static string GoogleActivatorCode
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "GoogleActivatorCode", "Google activator code", LanguageHelper.CurrentLangId); }
        }
        public static string ValidationUserNameRequired
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ValidationUserNameRequired", "Username is required.", LanguageHelper.CurrentLangId); }
        }
        public static string ValidationPasswordRequired
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ValidationPasswordRequired", "Password is required.", LanguageHelper.CurrentLangId); }
        }
        public static string ValidationGoogleActivatorCodeNotCorrect
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ValidationGoogleActivatorCodeNotCorrect", "Google activator code are not correct. Please try again.", LanguageHelper.CurrentLangId); }
        }
        public static string ValidationUserNameOrPasswordIsNotCorrect
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ValidationUserNameOrPasswordIsNotCorrect", "The Username or Password is incorrect.", LanguageHelper.CurrentLangId); }
        }
        public static string ValidationLoginFailed
        {
            // {0} is the block length in minutes and {1} is the number of failed logins, in that
            // order. Formatting with 15 and 5 gives "The account has been blocked for 15 minutes,
            // due to 5 unsuccessful logins."
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ValidationLoginFailed", "The account has been blocked for {0} minutes, due to {1} unsuccessful logins.", LanguageHelper.CurrentLangId); }
        }
        public static string ValidationUserAgentRestrictionsFailed
        {
            // This property and the next three call Txt without a language id, so the language for
            // them is left to that three-argument overload rather than taken from
            // LanguageHelper.CurrentLangId. The \n escape puts a real line break between the two
            // sentences of the text.
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ValidationUserAgentRestrictionsFailed", "ValvaRia WEB connection blocked due to outdated software version.\nPlease update from www.vendor.example"); }
        }
        public static string ValidationScopeCheckFailed
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ValidationScopeCheckFailed", "Your ValvaRia account doesn't have access to ValvaRia WEB."); }
        }
        public static string ValidationLicenseCheckFailed
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ValidationLicenseCheckFailed", "License not found."); }
        }
        public static string ValidationUnknownError
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ValidationUnknownError", "Failed to login - unknown error. Please try again later."); }
        }
        public static string LoginPage
        {
            // From here on the properties pass LanguageHelper.CurrentLangId again, like those
            // above the four three-argument calls.
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "LoginPage", "Login page", LanguageHelper.CurrentLangId); }
        }
        public static string LogOffFailed
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "LogOffFailed", "Log off failed.", LanguageHelper.CurrentLangId); }
        }
    }
}
