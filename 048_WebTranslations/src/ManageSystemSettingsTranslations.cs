namespace Web.Translations
{
  using TORLATIX.Core;
  using Web.Translations.Helpers;

  /// <summary>
  /// A file containing translations strings for system settings page
  /// </summary>
  public class ManageSystemSettingsTranslations
  {
    /// <summary>
    /// Key prefix for the system settings texts, including the user agent login restrictions; it
    /// must match the stored entries, or English is returned. RestrictionCreateValueMax has the
    /// number 128 written into the text itself, not passed as a parameter. If the limit enforced
    /// elsewhere changes, this English text and every stored translation must be edited by hand.
    /// PatternIsWrong holds a message about versions containing only numbers and dots. The key name
    /// does not reflect that wording, so translators must work from the text, not the key.
    /// RestrictionsDescription states that a restriction blocks the named device at versions lower
    /// than or equal to the given one. The wording must change if that comparison changes.
    /// </summary>
    private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.ManageSystemSettingsTranslations";

    /// <summary>
    /// Gets a part for "System Settings"
    /// </summary>
    public static string SystemSettingsButtonTitle => Translation.Txt(CLASS_NAME, "SystemSettingsButtonTitle", "System Settings", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets "Delete restriction? title"
    /// </summary>
    public static string DeleteRestrictionHeader => Translation.Txt(CLASS_NAME, "DeleteRestrictionHeader", "Delete restriction?", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets "Are you sure you want to delete selected restriction?" message
    /// </summary>
    public static string DeleteRestrictionConfirm => Translation.Txt(CLASS_NAME, "DeleteRestrictionConfirm", "Are you sure you want to delete selected restriction?", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets "Add restriction" header
    /// </summary>
    public static string RestrictionCreateButtonTitle => Translation.Txt(CLASS_NAME, "RestrictionCreateButtonTitle", "Add restriction", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets "User agent name" label
    /// </summary>
    public static string RestrictionCreateName => Translation.Txt(CLASS_NAME, "RestrictionCreateName", "User agent name", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets "User Agent version" label
    /// </summary>
    public static string RestrictionCreateVersion => Translation.Txt(CLASS_NAME, "RestrictionCreateVersion", "User Agent version", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets "Create User Agent restriction" header
    /// </summary>
    public static string RestrictionCreateTitle => Translation.Txt(CLASS_NAME, "RestrictionCreateTitle", "Create User Agent restriction", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets "Edit User Agent restriction" header
    /// </summary>
    public static string RestrictionEditTitle => Translation.Txt(CLASS_NAME, "RestrictionEditTitle", "Edit User Agent restriction", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets "Field can not be empty"
    /// </summary>
    public static string FieldRequired => Translation.Txt(CLASS_NAME, "FieldRequired", "Field can not be empty", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets "Maximum length is 128 characters"
    /// </summary>
    public static string RestrictionCreateValueMax => Translation.Txt(CLASS_NAME, "RestrictionCreateValueMax", "Maximum length is 128 characters.", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets "Restriction" label
    /// </summary>
    public static string Restriction => Translation.Txt(CLASS_NAME, "Restriction", "Restriction", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets "Special symbols are not allowed"
    /// </summary>
    public static string SpecialSymbolsNotAllowed => Translation.Txt(CLASS_NAME, "SpecialSymbolsNotAllowed", "Special symbols are not allowed", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets "Validation restriction pattern error
    /// </summary>
    public static string PatternIsWrong => Translation.Txt(CLASS_NAME, "PatternIsWrong", "Version can only contain numbers and dots", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets "Restrictions prevents login..." description
    /// </summary>
    public static string RestrictionsDescription => Translation.Txt(CLASS_NAME, "RestrictionsDescription", "Restrictions prevents login to web by devices with specified name and with version lower or equal to specified in restriction", LanguageHelper.CurrentLangId);
  }
}
