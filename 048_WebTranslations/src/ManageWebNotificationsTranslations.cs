/*
 * Supplies the localized labels, titles and confirmation texts for creating, editing and deleting
 * web notifications. Each static getter passes CLASS_NAME, a string-literal key spelled like its
 * property name, an English text and the current language id to the imported Txt, and it
 * recomputes the result on every read.
 */
namespace Web.Translations
{
    using static TORLATIX.Core.Translation;
    using Web.Translations.Helpers;

    /// <summary>
    /// Declared as an instantiable class but holds only static members, so an instance carries no
    /// state of its own.
    /// </summary>
    public class ManageWebNotificationsTranslations
    {

        #region Constants
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.ManageWebNotificationsTranslations";
        #endregion


        /// <summary>
        /// Keys are written as literals rather than with nameof, so renaming a property here leaves
        /// its key unchanged; editing a literal changes the key instead.
        /// </summary>
        public static string WebNotificationsTitle
        {
            get { return Txt(CLASS_NAME, "WebNotificationsTitle", "Web notifications", LanguageHelper.CurrentLangId); }
        }

        public static string DeleteWebNotificationConfirm
        {
            get { return Txt(CLASS_NAME, "DeleteWebNotificationConfirm", "Are you sure you want to delete selected web notification?", LanguageHelper.CurrentLangId); }
        }

        public static string DeleteWebNotificationHeader
        {
            get { return Txt(CLASS_NAME, "DeleteWebNotificationHeader", "Delete web notification?", LanguageHelper.CurrentLangId); }
        }
        public static string WebNotificationCreateTitle
        {
            get { return Txt(CLASS_NAME, "WebNotificationCreateTitle", "Create web notification", LanguageHelper.CurrentLangId); }
        }

        public static string WebNotificationEditTitle
        {
            get { return Txt(CLASS_NAME, "WebNotificationEditTitle", "Edit web notification", LanguageHelper.CurrentLangId); }
        }

        public static string WebNotificationCreateButtonTitle
        {
            get { return Txt(CLASS_NAME, "WebNotificationCreateButtonTitle", "Add notification", LanguageHelper.CurrentLangId); }
        }

        public static string WebNotificationDeviceType
        {
            get { return Txt(CLASS_NAME, "WebNotificationDeviceType", "Device type", LanguageHelper.CurrentLangId); }
        }

        public static string WebNotificationValidFrom
        {
            get { return Txt(CLASS_NAME, "WebNotificationValidFrom", "Valid from", LanguageHelper.CurrentLangId); }
        }

        public static string WebNotificationValidTo
        {
            get { return Txt(CLASS_NAME, "WebNotificationValidTo", "Valid to", LanguageHelper.CurrentLangId); }
        }

        public static string WebNotificationContent
        {
            get { return Txt(CLASS_NAME, "WebNotificationContent", "Content", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// The getter returns text only and performs no comparison of the Valid from and Valid to
        /// dates.
        /// </summary>
        public static string MustBeLesserOrEqualToValidToDate
        {
            get { return Txt(CLASS_NAME, "MustBeLesserOrEqualToValidToDate", "Must be lesser or equal to Valid to date", LanguageHelper.CurrentLangId); }
        }

    }
}
