namespace Web.Translations
{
  using TORLATIX.Core;
  using Web.Translations.Helpers;

  /// <summary>
  /// A file containing translations strings for manage profile user page
  /// </summary>
  public class ManageProfileUserTranslations
  {
    /// <summary>
    /// Key prefix for the user profile texts; it must match the stored entries exactly, or every
    /// lookup falls back to English. The key passed to Translation.Txt does not always equal the
    /// property name: LabelUserName reads the entry "UserName". Keys must be kept as they are when
    /// properties are renamed or reordered. The same words as in other classes ("Edit", "Save",
    /// "Logo") are stored separately under this prefix. They can be translated differently per
    /// page, and changing one class does not affect the others. Each property reads
    /// LanguageHelper.CurrentLangId on every access, so a value held in a variable keeps the
    /// language that was current when it was read. The class is not static, but all members are
    /// static, so creating an instance gives no access to anything extra.
    /// TwoFactorAuthenticationRequired and IsTwoFactorAuthenticationForce are separate keys with
    /// separate texts. Each must be translated on its own even though the English wording overlaps.
    /// </summary>
    private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.ManageProfileUserTranslations";

    /// <summary>
    /// Gets part for "User Profile"
    /// </summary>
    public static string Header => Translation.Txt(CLASS_NAME, "Header", "User Profile", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "First Name"
    /// </summary>
    public static string LabelFirstName => Translation.Txt(CLASS_NAME, "LabelFirstName", "First Name", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "Last Name"
    /// </summary>
    public static string LabelLastName => Translation.Txt(CLASS_NAME, "LabelLastName", "Last Name", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "Phone"
    /// </summary>
    public static string LabelPhone => Translation.Txt(CLASS_NAME, "LabelPhone", "Phone", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "Username"
    /// </summary>
    public static string LabelUserName => Translation.Txt(CLASS_NAME, "UserName", "Username", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "Email"
    /// </summary>
    public static string LabelEmail => Translation.Txt(CLASS_NAME, "LabelEmail", "Email", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "Password"
    /// </summary>
    public static string LabelPassword => Translation.Txt(CLASS_NAME, "LabelPassword", "Password", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "Two factor authentication"
    /// </summary>
    public static string TwoFactorAuthentication => Translation.Txt(CLASS_NAME, "TwoFactorAuthentication", "Two factor authentication", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "Install Google Authenticator and scan code below."
    /// </summary>
    public static string TwoFactorAuthenticationHelp => Translation.Txt(CLASS_NAME, "TwoFactorAuthenticationHelp", "Install Google Authenticator and scan code below.", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "Show QR code"
    /// </summary>
    public static string TwoFactorAuthenticationCodeShow => Translation.Txt(CLASS_NAME, "TwoFactorAuthenticationCodeShow", "Show QR code", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "Google Authenticator code"
    /// </summary>
    public static string TwoFactorAuthenticationCode => Translation.Txt(CLASS_NAME, "TwoFactorAuthenticationCode", "Google Authenticator code", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "Position"
    /// </summary>
    public static string LabelPosition => Translation.Txt(CLASS_NAME, "LabelPosition", "Position", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "Department"
    /// </summary>
    public static string LabelDepartment => Translation.Txt(CLASS_NAME, "LabelDepartment", "Department", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "Logo for user branding in addition to main company branding"
    /// </summary>
    public static string LabelPhotoDescription => Translation.Txt(CLASS_NAME, "LabelPhotoDescription", "Logo for user branding in addition to main company branding", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "Logo"
    /// </summary>
    public static string LabelPhoto => Translation.Txt(CLASS_NAME, "LabelPhoto", "Logo", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "Two factor authentication is required by administrator"
    /// </summary>
    public static string TwoFactorAuthenticationRequired => Translation.Txt(CLASS_NAME, "TwoFactorAuthenticationRequired", "Two factor authentication is required by administrator", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "Two factor authentication is required"
    /// </summary>
    public static string IsTwoFactorAuthenticationForce => Translation.Txt(CLASS_NAME, "IsTwoFactorAuthenticationForce", "Two factor authentication is required", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "Flex mode"
    /// </summary>
    public static string IsFlexMode => Translation.Txt(CLASS_NAME, "IsFlexMode", "Flex mode", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "Enterprise mode"
    /// </summary>
    public static string IsEnterpriseMode => Translation.Txt(CLASS_NAME, "IsEnterpriseMode", "Enterprise mode", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "Mobile App mode"
    /// </summary>
    public static string IsMobileAppMode => Translation.Txt(CLASS_NAME, "IsMobileAppMode", "Mobile App mode", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "Mobile App admin"
    /// </summary>
    public static string IsMobileAppAdminMode => Translation.Txt(CLASS_NAME, "IsMobileAppAdminMode", "Mobile App admin", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "This mode is only active for users with an enterprise role other than VX operator"
    /// </summary>
    public static string EnterpriseModeTooltip => Translation.Txt(CLASS_NAME, "EnterpriseModeTooltip", "This mode is only active for users with an enterprise role other than VX operator", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "Edit"
    /// </summary>
    public static string LabelEdit => Translation.Txt(CLASS_NAME, "LabelEdit", "Edit", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "Delete"
    /// </summary>
    public static string LabelDelete => Translation.Txt(CLASS_NAME, "LabelDelete", "Delete", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "Save"
    /// </summary>
    public static string LabelSave => Translation.Txt(CLASS_NAME, "LabelSave", "Save", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "Cancel"
    /// </summary>
    public static string LabelCancel => Translation.Txt(CLASS_NAME, "LabelCancel", "Cancel", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "Change"
    /// </summary>
    public static string LabelChange => Translation.Txt(CLASS_NAME, "LabelChange", "Change", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "Select a file"
    /// </summary>
    public static string LabelSelectFile => Translation.Txt(CLASS_NAME, "LabelSelectFile", "Select a file", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "Delete the photo?"
    /// </summary>
    public static string ConfirmDeletePhotoTitle => Translation.Txt(CLASS_NAME, "ConfirmDeletePhotoTitle", "Delete the photo?", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets part for "Are you sure to delete the photo?"
    /// </summary>
    public static string ConfirmDeletePhotoMessage => Translation.Txt(CLASS_NAME, "ConfirmDeletePhotoMessage", "Are you sure to delete the photo?", LanguageHelper.CurrentLangId);
  }
}
