/*
 * Supplies the display text for a multi-step single sign-on setup screen: step titles, input
 * labels, validation messages, a reset warning and the shareable-link note. Each static property
 * passes the shared CLASS_NAME, its own entry key, its English wording and
 * LanguageHelper.CurrentLangId to Translation.Txt, and returns the result of that call. The
 * properties are expression-bodied, so nothing is cached. Every read repeats the lookup with the
 * language id current at that moment, and there is no call order to keep.
 */
using System;
using TORLATIX.Core;
using Web.Translations.Helpers;

namespace Web.Translations
{
    /// <summary>
    /// Static, so callers read ManageSystemSsoTranslations.SsoTitle directly and no instance ever
    /// exists.
    /// </summary>
    public static class ManageSystemSsoTranslations
    {
        /// <summary>
        /// This group key is shared by every entry below and is not the type's own name
        /// (Web.Translations.ManageSystemSsoTranslations). Moving or renaming the class leaves the
        /// lookups unchanged, but editing this string changes the key for all entries at once.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.ManageSystemSsoTranslations";

        /// <summary>
        /// Here and throughout this class, the entry key matches the property name. Txt receives
        /// the key string, not the property name, so a property can be renamed only if its key
        /// string is left as written.
        /// </summary>
        public static string SsoTitle => Translation.Txt(CLASS_NAME, "SsoTitle", "Single Sign-On", LanguageHelper.CurrentLangId);

        public static string NextButtonLabel => Translation.Txt(CLASS_NAME, "NextButtonLabel", "Next", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The bracketed [SSO] token is passed to Txt exactly as written, and this class replaces
        /// nothing in it. The same token recurs in the step, reset, link and onboarding texts.
        /// </summary>
        public static string EnableSsoInputLabel => Translation.Txt(CLASS_NAME, "EnableSsoInputLabel", "Enable [SSO]", LanguageHelper.CurrentLangId);

        public static string UniqueNameInputLabel => Translation.Txt(CLASS_NAME, "UniqueNameInputLabel", "Unique Name", LanguageHelper.CurrentLangId);

        public static string NameStepLabel => Translation.Txt(CLASS_NAME, "NameStepLabel", "Fill out an identifiable unique name", LanguageHelper.CurrentLangId);

        public static string ApplicationDataStepLabel => Translation.Txt(CLASS_NAME, "ApplicationDataStepLabel", "Configure ValvaRia Web in your [SSO] provider", LanguageHelper.CurrentLangId);

        public static string ProviderDataStepLabel => Translation.Txt(CLASS_NAME, "ProviderDataStepLabel", "Fill out data from your [SSO] provider", LanguageHelper.CurrentLangId);

        public static string TemplateStepLabel => Translation.Txt(CLASS_NAME, "TemplateStepLabel", "Select your [SSO] provider", LanguageHelper.CurrentLangId);

        public static string DomainInputLabel => Translation.Txt(CLASS_NAME, "DomainInputLabel", "Domain", LanguageHelper.CurrentLangId);

        public static string ClientIdInputLabel => Translation.Txt(CLASS_NAME, "ClientIdInputLabel", "Client ID", LanguageHelper.CurrentLangId);

        /// <summary>
        /// This is only the caption for the secret field; no secret value passes through this
        /// class.
        /// </summary>
        public static string ClientSecretInputLabel => Translation.Txt(CLASS_NAME, "ClientSecretInputLabel", "Client Secret", LanguageHelper.CurrentLangId);

        public static string TrustedOriginLabel => Translation.Txt(CLASS_NAME, "TrustedOriginLabel", "Trusted Origin", LanguageHelper.CurrentLangId);

        public static string SignInRedirectLabel => Translation.Txt(CLASS_NAME, "SignInRedirectLabel", "Sign-In Redirect", LanguageHelper.CurrentLangId);

        public static string SignOutRedirectLabel => Translation.Txt(CLASS_NAME, "SignOutRedirectLabel", "Sign-Out Redirect", LanguageHelper.CurrentLangId);

        public static string YourSsoUrlLabel => Translation.Txt(CLASS_NAME, "YourSsoUrlLabel", "This is your automatic [SSO] login link. You can share it with your users.", LanguageHelper.CurrentLangId);

        /// <summary>
        /// This class only supplies the wording for this message and for DomainValidationError and
        /// MicrosoftTenantIdValidationError; it performs no check itself.
        /// </summary>
        public static string UniqueNameValidationError => Translation.Txt(CLASS_NAME, "UniqueNameValidationError", "Name is taken. Please use another name.", LanguageHelper.CurrentLangId);

        public static string DomainValidationError => Translation.Txt(CLASS_NAME, "DomainValidationError", "Domain is incorrect. Please check again.", LanguageHelper.CurrentLangId);

        public static string ResetSettingsButton => Translation.Txt(CLASS_NAME, "ResetSettingsButton", "Reset [SSO] settings", LanguageHelper.CurrentLangId);

        public static string ResetDataWarningLabel => Translation.Txt(CLASS_NAME, "ResetDataWarningLabel", "This data may have changed, please update it in your [SSO] provider.", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The allowed characters (letters, numbers, hyphen) are stated here in prose only. This
        /// property enforces nothing and returns the same text whatever name is entered.
        /// </summary>
        public static string NameStepDescriptionLabel => Translation.Txt(CLASS_NAME, "NameStepDescriptionLabel", "This name should uniquely identify your organization. Allowed characters include letters, numbers, and hyphen.", LanguageHelper.CurrentLangId);

        public static string CustomTemplateLabel => Translation.Txt(CLASS_NAME, "CustomTemplateLabel", "Other / Custom", LanguageHelper.CurrentLangId);

        public static string TemplateSelectLabel => Translation.Txt(CLASS_NAME, "TemplateSelectLabel", "Provider", LanguageHelper.CurrentLangId);

        public static string MicrosoftTenantIdValidationError => Translation.Txt(CLASS_NAME, "MicrosoftTenantIdValidationError", "Tenant ID is incorrect. Please check again.", LanguageHelper.CurrentLangId);

        public static string YourSsoNameLabel => Translation.Txt(CLASS_NAME, "YourSsoNameLabel", "Your [SSO] unique name", LanguageHelper.CurrentLangId);

        public static string ConnectionTypeLabel => Translation.Txt(CLASS_NAME, "ConnectionTypeLabel", "Connection Type", LanguageHelper.CurrentLangId);

        public static string NewToSsoLabel => Translation.Txt(CLASS_NAME, "NewToSsoLabel", "New to [SSO]?", LanguageHelper.CurrentLangId);

        /// <summary>
        /// A new entry follows the same pattern. If two properties reuse a key, both request the
        /// same entry from Txt, differing only in their English wording.
        /// </summary>
        public static string SsoOnboardingGuideLabel => Translation.Txt(CLASS_NAME, "SsoOnboardingGuideLabel", "Onboarding guide", LanguageHelper.CurrentLangId);
    }
}
