namespace Web.Translations
{
  using TORLATIX.Core;
  using Web.Translations.Helpers;

  /// <summary>
  /// A file containing translations strings for manage profile system page
  /// </summary>
  public static class ManageProfileSystemTranslations
  {
    /// <summary>
    /// Key prefix under which every text of this class is stored and looked up. It is matched as a
    /// plain string, not against the C# namespace, so it must stay exactly as stored. If it is
    /// renamed, every existing translation becomes unreachable and each property silently returns
    /// its English text. Each property is evaluated again on every access, so the language is taken
    /// from LanguageHelper.CurrentLangId at the moment of reading, never cached. The second
    /// argument is the entry key within this prefix. The third is the English text returned when no
    /// entry exists for the current language. The key, not the property name, identifies the stored
    /// entry. Renaming a property is therefore harmless, while changing a key string drops its
    /// existing translations.
    /// </summary>
    private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.ManageProfileSystemTranslations";

    /// <summary>
    /// Gets part for "System Profile"
    /// </summary>
    public static string Header => Translation.Txt(CLASS_NAME, "Header", "System Profile", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "Logo"
    /// </summary>
    public static string LabelLogo => Translation.Txt(CLASS_NAME, "LabelLogo", "Logo", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "Background"
    /// </summary>
    public static string LabelBackground => Translation.Txt(CLASS_NAME, "LabelBackground", "Background", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "Edit"
    /// </summary>
    public static string LabelEdit => Translation.Txt(CLASS_NAME, "LabelEdit", "Edit", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "Delete"
    /// </summary>
    public static string LabelDelete => Translation.Txt(CLASS_NAME, "LabelDelete", "Delete", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "Select a file"
    /// </summary>
    public static string LabelSelectFile => Translation.Txt(CLASS_NAME, "LabelSelectFile", "Select a file", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "Save"
    /// </summary>
    public static string LabelSave => Translation.Txt(CLASS_NAME, "LabelSave", "Save", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "Cancel"
    /// </summary>
    public static string LabelCancel => Translation.Txt(CLASS_NAME, "LabelCancel", "Cancel", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "Logo for not logged users"
    /// </summary>
    public static string NotLoggedUserLogoSubTitle => Translation.Txt(CLASS_NAME, "NotLoggedUserLogoSubTitle", "Logo for not logged users", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "Logo for ValvaRia WEB branding (Replaces default)"
    /// </summary>
    public static string LoggedUserLogoSubTitle => Translation.Txt(CLASS_NAME, "LoggedUserLogoSubTitle", "Logo for ValvaRia WEB branding (Replaces default)", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "Background image on login page"
    /// </summary>
    public static string LoginPageBackground => Translation.Txt(CLASS_NAME, "LoginPageBackground", "Background image on login page", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "Logo change successful, if previous logo is still visible please clear browser cache. Cache is refreshed automatically after 5 days."
    /// </summary>
    public static string UploadLogoSaveSuccessful => Translation.Txt(CLASS_NAME, "UploadLogoSaveSuccessful", "Logo change successful, if previous logo is still visible please clear browser cache. Cache is refreshed automatically after 5 days.", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "Logo were deleted successfully."
    /// </summary>
    public static string DeleteLogoDataSuccessful => Translation.Txt(CLASS_NAME, "DeleteLogoDataSuccessful", "Logo were deleted successfully.", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "Delete the logo?"
    /// </summary>
    public static string ConfirmDeleteLogoTitle => Translation.Txt(CLASS_NAME, "ConfirmDeleteLogoTitle", "Delete the logo?", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "Are you sure to delete the logo?"
    /// </summary>
    public static string ConfirmDeleteLogoMessage => Translation.Txt(CLASS_NAME, "ConfirmDeleteLogoMessage", "Are you sure to delete the logo?", LanguageHelper.CurrentLangId);
  }
}
