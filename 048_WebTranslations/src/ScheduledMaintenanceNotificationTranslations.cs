/*
 * Holds the texts of the scheduled-maintenance notice and of the page that lists and edits
 * maintenances. The class is static, and each expression-bodied property calls Translation.Txt
 * with CLASS_NAME, a key equal to its own name, an English wording and
 * LanguageHelper.CurrentLangId. Nothing is cached, so a change of current language shows up on the
 * next read.
 */
using TORLATIX.Core;
using Web.Translations.Helpers;

namespace Web.Translations;

public static class ScheduledMaintenanceNotificationTranslations
{
    /// <summary>
    /// Scope shared by all keys below. It differs from this file's namespace, and the lookups pass
    /// this string, not the type's actual name.
    /// </summary>
    private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.ScheduledMaintenanceNotificationTranslations";

    public static string MaintenancesPageHeader => Translation.Txt(CLASS_NAME, "MaintenancesPageHeader", "Scheduled Maintenances", LanguageHelper.CurrentLangId);
    /// <summary>
    /// Subject and Title are separate keys, so a translation can word the notice's heading
    /// differently from its subject.
    /// </summary>
    public static string MaintenanceSubject => Translation.Txt(CLASS_NAME, "MaintenanceSubject", "Scheduled Maintenance", LanguageHelper.CurrentLangId);
    public static string MaintenanceTitle => Translation.Txt(CLASS_NAME, "MaintenanceTitle", "We will be performing scheduled maintenance", LanguageHelper.CurrentLangId);
    public static string MaintenanceServiceAffected => Translation.Txt(CLASS_NAME, "MaintenanceServiceAffected", "Services Affected", LanguageHelper.CurrentLangId);
    public static string MaintenanceSelectAttachment => Translation.Txt(CLASS_NAME, "MaintenanceSelectAttachment", "Select attachment", LanguageHelper.CurrentLangId);
    public static string MaintenanceServiceImpact => Translation.Txt(CLASS_NAME, "MaintenanceServiceImpact", "Service Impact", LanguageHelper.CurrentLangId);
    public static string MaintenanceDuration => Translation.Txt(CLASS_NAME, "MaintenanceDuration", "Estimated Overall Maintenance Duration", LanguageHelper.CurrentLangId);
    public static string MaintenanceReason => Translation.Txt(CLASS_NAME, "MaintenanceReason", "Reason for Maintenance", LanguageHelper.CurrentLangId);
    /// <summary>
    /// Message1 and Message2 are separate keys, each holding a whole sentence, and each is looked
    /// up on its own.
    /// </summary>
    public static string MaintenanceMessage1 => Translation.Txt(CLASS_NAME, "MaintenanceMessage1", "If the service is unreachable or offline a holding page will be displayed.", LanguageHelper.CurrentLangId);
    public static string MaintenanceMessage2 => Translation.Txt(CLASS_NAME, "MaintenanceMessage2", "We will restore the service as soon as possible & appreciate your patience during this essential maintenance period.", LanguageHelper.CurrentLangId);
    /// <summary>
    /// The MaintenanceUI keys hold short labels such as Save, From and Till, kept apart from the
    /// longer notice sentences above.
    /// </summary>
    public static string MaintenanceUIAddNew => Translation.Txt(CLASS_NAME, "MaintenanceUIAddNew", "Add New Maintenance", LanguageHelper.CurrentLangId);
    public static string MaintenanceUIReturnToList => Translation.Txt(CLASS_NAME, "MaintenanceUIReturnToList", "Return to list", LanguageHelper.CurrentLangId);
    public static string MaintenanceUISave => Translation.Txt(CLASS_NAME, "MaintenanceUISave", "Save", LanguageHelper.CurrentLangId);
    public static string MaintenanceUIUpdate => Translation.Txt(CLASS_NAME, "MaintenanceUIUpdate", "Update", LanguageHelper.CurrentLangId);
    public static string MaintenanceUIFrom => Translation.Txt(CLASS_NAME, "MaintenanceUIFrom", "From", LanguageHelper.CurrentLangId);
    public static string MaintenanceUITill => Translation.Txt(CLASS_NAME, "MaintenanceUITill", "Till", LanguageHelper.CurrentLangId);
    public static string MaintenanceUIReason => Translation.Txt(CLASS_NAME, "MaintenanceUIReason", "Reason", LanguageHelper.CurrentLangId);
    public static string MaintenanceUIDuration => Translation.Txt(CLASS_NAME, "MaintenanceUIDuration", "Duration", LanguageHelper.CurrentLangId);
    public static string MaintenanceUISendOn => Translation.Txt(CLASS_NAME, "MaintenanceUISendOn", "Send On", LanguageHelper.CurrentLangId);
    public static string MaintenanceUIActions => Translation.Txt(CLASS_NAME, "MaintenanceUIActions", "Actions", LanguageHelper.CurrentLangId);
    /// <summary>
    /// The English wording refers to the system time at login; this property only returns that
    /// label and computes no time.
    /// </summary>
    public static string MaintenanceCurrentTime => Translation.Txt(CLASS_NAME, "MaintenanceCurrentTime", "System Time at login", LanguageHelper.CurrentLangId);
}
