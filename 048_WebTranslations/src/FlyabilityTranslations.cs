/*
 * Exposes the captions, column headers, progress steps and error messages of an import flow as
 * static string properties, covering a login form, an asset selection table, import progress and a
 * license notice. Every property is expression-bodied, so each read calls the statically imported
 * Txt again. Each call passes the shared scope string, a key, an English default and the
 * LanguageHelper.CurrentLangId read at that moment. Nothing is cached in this class, so a language
 * change shows up on the next read, and the properties can be read in any order.
 */
using Web.Translations.Helpers;
using static TORLATIX.Core.Translation;

namespace Web.Translations
{
    /// <summary>
    /// Declared as an ordinary class, but every member is static, so callers reach the texts
    /// through the type name.
    /// </summary>
    public class FlyabilityTranslations
    {
        /// <summary>
        /// Scope string passed first to every Txt call here. It matches this type's namespace and
        /// name, but because it is a literal, moving or renaming the class leaves it unchanged.
        /// Editing it changes the scope of every entry below at once.
        /// </summary>
        private const string CLASS_NAME = "Web.Translations.FlyabilityTranslations";

        /// <summary>
        /// Passes the literal key "ImportButton2" rather than the property name, so the key stays
        /// fixed if the property is renamed. LoginHeader below does the same with "LoginHeader2".
        /// The braces in the default text reach Txt unchanged from this class.
        /// </summary>
        public static string ImportButton   => Txt(CLASS_NAME, "ImportButton2", "{Flyability} import", LanguageHelper.CurrentLangId);
        public static string LoginHeader    => Txt(CLASS_NAME, "LoginHeader2", "Log in to {FlyabilityCloud}", LanguageHelper.CurrentLangId);
        /// <summary>
        /// From here on the keys come from nameof, so renaming a property also changes the key sent
        /// to Txt.
        /// </summary>
        public static string LoginSubmitButton => Txt(CLASS_NAME, nameof(LoginSubmitButton), "Log in", LanguageHelper.CurrentLangId);
        public static string LoginUsername => Txt(CLASS_NAME, nameof(LoginUsername), "Username or email", LanguageHelper.CurrentLangId);
        public static string LoginPassword => Txt(CLASS_NAME, nameof(LoginPassword), "Password", LanguageHelper.CurrentLangId);
        public static string InvalidLoginError => Txt(CLASS_NAME, nameof(InvalidLoginError), "Invalid username and/or password", LanguageHelper.CurrentLangId);

        public static string ImportAssetsHeader => Txt(CLASS_NAME, nameof(ImportAssetsHeader), "Asset list", LanguageHelper.CurrentLangId);
        public static string ImportAssetsSubmitButton => Txt(CLASS_NAME, nameof(ImportAssetsSubmitButton), "Import", LanguageHelper.CurrentLangId);
        public static string ImportAssetsNameColumn => Txt(CLASS_NAME, nameof(ImportAssetsNameColumn), "Asset name", LanguageHelper.CurrentLangId);
        public static string ImportAssetsVideoCountColumn => Txt(CLASS_NAME, nameof(ImportAssetsVideoCountColumn), "Video files", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Same default text as ImportAssetsSubmitButton, but a separate key, so the two can be
        /// translated differently.
        /// </summary>
        public static string ImportAssetsConfirmColumn => Txt(CLASS_NAME, nameof(ImportAssetsConfirmColumn), "Import", LanguageHelper.CurrentLangId);
        public static string ImportAssetsOrganizationColumn => Txt(CLASS_NAME, nameof(ImportAssetsOrganizationColumn), "Organization", LanguageHelper.CurrentLangId);
        public static string ImportAssetsSkipped => Txt(CLASS_NAME, nameof(ImportAssetsSkipped), "Skipped", LanguageHelper.CurrentLangId);
        public static string ImportAssetsSkippedAlreadyImported => Txt(CLASS_NAME, nameof(ImportAssetsSkippedAlreadyImported), "Will not be imported as it has already been imported before.", LanguageHelper.CurrentLangId);
        public static string ImportAssetsSkippedNoPoi => Txt(CLASS_NAME, nameof(ImportAssetsSkippedNoPoi), "Will not be imported because of missing POIs", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The six progress and outcome texts are independent entries, and nothing here ties them
        /// to an order of steps.
        /// </summary>
        public static string ImportAssetsInProgress => Txt(CLASS_NAME, nameof(ImportAssetsInProgress), "Import in progress", LanguageHelper.CurrentLangId);
        public static string ImportAssetsGatheringData => Txt(CLASS_NAME, nameof(ImportAssetsGatheringData), "Gathering data", LanguageHelper.CurrentLangId);
        public static string ImportAssetsCopyingMediaFiles => Txt(CLASS_NAME, nameof(ImportAssetsCopyingMediaFiles), "Copying media files", LanguageHelper.CurrentLangId);
        public static string ImportAssetsImportingAssets => Txt(CLASS_NAME, nameof(ImportAssetsImportingAssets), "Importing assets", LanguageHelper.CurrentLangId);
        public static string ImportAssetsFailed => Txt(CLASS_NAME, nameof(ImportAssetsFailed), "Failed to import assets", LanguageHelper.CurrentLangId);
        public static string ImportAssetsSuccess => Txt(CLASS_NAME, nameof(ImportAssetsSuccess), "Assets imported", LanguageHelper.CurrentLangId);

        public static string ImportAssetsNoSpace => Txt(CLASS_NAME, nameof(ImportAssetsNoSpace), "Import aborted - not enough space", LanguageHelper.CurrentLangId);

        public static string LicenseMissingHeader => Txt(CLASS_NAME, nameof(LicenseMissingHeader), "License required", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The default text ends with a trailing space after "at", and that space is kept in the
        /// string passed to Txt.
        /// </summary>
        public static string LicenseMissingError => Txt(CLASS_NAME, nameof(LicenseMissingError), "Additional license purchase required. Please contact our sales department at ", LanguageHelper.CurrentLangId);
    }
}
