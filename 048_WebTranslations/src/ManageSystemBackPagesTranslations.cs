namespace Web.Translations
{
  using TORLATIX.Core;
  using Web.Translations.Helpers;

  /// <summary>
  /// A file containing translations strings for back pages page
  /// </summary>
  public static class ManageSystemBackPagesTranslations
  {
    /// <summary>
    /// Key prefix for the back page template texts; renaming it makes all lookups return the
    /// English text. Two texts carry placeholders that callers fill in after lookup.
    /// DeleteTemplateConfirmMessage contains "[templateName]" and NameStringLengthMessage contains
    /// "{0}". Every translation must keep these tokens unchanged. If one drops the token, the name
    /// or length never appears in that language. A "{0}" text fed to string.Format with a stray or
    /// extra brace throws a FormatException. The maximum name length is not stored here, so the
    /// limit shown in the message always comes from whatever value the caller passes in.
    /// </summary>
    private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.ManageSystemBackPagesTranslations";

    /// <summary>
    /// Gets a part for "Back Page"
    /// </summary>
    public static string BackPagesButtonTitle => Translation.Txt(CLASS_NAME, "BackPagesButtonTitle", "Back Page", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets a part for "Back Page Templates"
    /// </summary>
    public static string BackPagesHeaderTitle => Translation.Txt(CLASS_NAME, "BackPagesHeaderTitle", "Back Page Templates", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets a part for "Name"
    /// </summary>
    public static string NameGridHeader => Translation.Txt(CLASS_NAME, "NameGridHeader", "Name", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets a part for "Template"
    /// </summary>
    public static string TemplateGridHeader => Translation.Txt(CLASS_NAME, "TemplateGridHeader", "Template", LanguageHelper.CurrentLangId);

   /// <summary>
    /// Gets a part for "Are you sure you want to delete template [templateName]?"
   /// </summary>
    public static string DeleteTemplateConfirmMessage => Translation.Txt(CLASS_NAME, "DeleteTemplateConfirmMessage", "Are you sure you want to delete template [templateName]?", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets a part for "Search template"
    /// </summary>
    public static string SearchTemplateLabel => Translation.Txt(CLASS_NAME, "SearchTemplateLabel", "Search template", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets a part for "Add template"
    /// </summary>
    public static string AddTemplateButton => Translation.Txt(CLASS_NAME, "AddTemplateButton", "Add template", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets a part for "Creating template"
    /// </summary>
    public static string AddTemplateHeaderTitle => Translation.Txt(CLASS_NAME, "AddTemplateHeaderTitle", "Creating template", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets a part for "Editing template"
    /// </summary>
    public static string EditTemplateHeaderTitle => Translation.Txt(CLASS_NAME, "EditTemplateHeaderTitle", "Editing template", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets a part for "Template name maximum length is {0} characters."
    /// </summary>
    public static string NameStringLengthMessage => Translation.Txt(CLASS_NAME, "NameStringLengthMessage", "Template name maximum length is {0} characters.", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets a part for "Template name is required."
    /// </summary>
    public static string NameRequiredMessage => Translation.Txt(CLASS_NAME, "NameRequiredMessage", "Template name is required.", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets a part for "Template cannot be empty."
    /// </summary>
    public static string ValueRequiredMessage => Translation.Txt(CLASS_NAME, "ValueRequiredMessage", "Template cannot be empty.", LanguageHelper.CurrentLangId);
  }
}
