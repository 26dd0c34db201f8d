namespace Web.Translations
{
  using TORLATIX.Core;
  using System.Linq;
  using Web.Translations.Helpers;

  /// <summary>
  /// SMTP server translations
  /// </summary>
  public static class ManageSystemSmtpServerTranslations
  {
    /// <summary>
    /// Name of class
    /// </summary>
    private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.ManageSystemSmtpServerTranslations";

    /// <summary>
    /// Gets"Enable custom SMTP email server" label
    /// </summary>
    public static string EnableSmtpCustomServer => Translation.Txt(CLASS_NAME, "EnableSmtpCustomServer", "Enable custom SMTP email server", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets "Sender display text" label
    /// </summary>
    public static string SenderDisplayText => Translation.Txt(CLASS_NAME, "SenderDisplayText", "Sender display text", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets "Sender email address" label
    /// </summary>
    public static string SenderEmailAddress => Translation.Txt(CLASS_NAME, "SenderEmailAddress", "Sender email address", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets "Host" label
    /// </summary>
    public static string Host => Translation.Txt(CLASS_NAME, "Host", "Host", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets "Username" label
    /// </summary>
    public static string Username => Translation.Txt(CLASS_NAME, "Username", "Username", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets "Password" label
    /// </summary>
    public static string Password => Translation.Txt(CLASS_NAME, "Password", "Password", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets "Port" label
    /// </summary>
    public static string Port => Translation.Txt(CLASS_NAME, "Port", "Port", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Gets "Enable ssl" label
    /// </summary>
    public static string EnableSsl => Translation.Txt(CLASS_NAME, "EnableSsl", "Enable ssl", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Shown after the company mail server settings are stored; falls back to this English text
    /// when the current language has no entry.
    /// </summary>
    public static string CompanySmtpSettingsSaved => Translation.Txt(CLASS_NAME, "CompanySmtpSettingsSaved", "Company SMTP server settings was saved successfully", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Shown when a test email was handed off without error; looked up under the key
    /// "SendTestEmailSucceeded".
    /// </summary>
    public static string SendTestEmailSucceeded => Translation.Txt(CLASS_NAME, "SendTestEmailSucceeded", "Test email were sent successfully", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Shown when sending the test email fails. The text carries no placeholder, so no error detail
    /// reaches the user through this message.
    /// </summary>
    public static string SendTestEmailFailed => Translation.Txt(CLASS_NAME, "SendTestEmailFailed", "An error occurred on sending test email", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Caption of the test email button. The key "Button_SentTestEmail" must stay spelled as
    /// stored, even though the English text reads "Send".
    /// </summary>
    public static string Button_SentTestEmail => Translation.Txt(CLASS_NAME, "Button_SentTestEmail", "Send test email", LanguageHelper.CurrentLangId);

    /// <summary>
    /// Port numbers listed in Port_OutOfRange, in this order. Changing the array changes the listed
    /// ports on the next read of that message, since the message is rebuilt each time.
    /// </summary>
    public static int[] PortAllowedValues = new[] { 465, 587 };

    /// <summary>
    /// Only the prefix is translated. The port list is appended untranslated with ", " separators,
    /// giving "Port number must be one of: 465, 587" in English. Translations of the prefix should
    /// therefore end in a way that reads naturally before the numbers. If the array is empty, only
    /// the prefix is shown.
    /// </summary>
    public static string Port_OutOfRange => Translation.Txt(CLASS_NAME, "Port_OutOfRange", "Port number must be one of: ", LanguageHelper.CurrentLangId) + string.Join(", ", PortAllowedValues);
  }
}
