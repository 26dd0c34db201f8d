/*
 * Supplies notification texts, each read through Translation.Txt with a class-name constant, a
 * key, an English sentence and the language id of the calling thread's culture. The properties are
 * expression-bodied, so the lookup runs again on every read and follows whatever culture the
 * thread has at that time; nothing is cached here.
 */
using TORLATIX.Core;
using Web.Translations.Helpers;

namespace Web.Translations
{
	public static class UserNotificationsTranslations
	{
		#region CONSTANTS & MEMBERS

		/// <summary>
		/// Passed as the first argument of every lookup in this class; the string is used as
		/// written, so changing it changes every lookup made here.
		/// </summary>
		private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.UserNotificationsTranslations";

		#endregion

		#region PROPERTIES

		/// <summary>
		/// The key does not match the property name (ManageNotification, singular), and only the
		/// key string reaches the lookup, so renaming the property leaves the lookup unchanged
		/// while editing the key changes it.
		/// </summary>
		public static string ManageNotificationsHeader =>
			Translation.Txt(CLASS_NAME, "UserNotification_ManageNotification", "Manage notifications",
				LanguageHelper.CurrentLangId);

		public static string ProjectAssignedToUserNotification =>
			Translation.Txt(CLASS_NAME, "UserNotification_ProjectAssignedToUserNotification",
				"Project assigned to user notification", LanguageHelper.CurrentLangId);

		public static string ProjectDetachedFromUserNotification =>
			Translation.Txt(CLASS_NAME, "UserNotification_ProjectDetachedFromUserNotification",
				"Project detached from user notification", LanguageHelper.CurrentLangId);

		/// <summary>
		/// Keys here use the plural forms ProjectsUploaded and ProjectsDeleted while the properties
		/// are singular; the key strings are what the lookup receives.
		/// </summary>
		public static string ProjectUploadedNotification =>
			Translation.Txt(CLASS_NAME, "UserNotification_ProjectsUploaded",
				"Project uploaded notification", LanguageHelper.CurrentLangId);

		public static string ProjectDeletedNotification =>
			Translation.Txt(CLASS_NAME, "UserNotification_ProjectsDeleted",
				"Project deleted notification", LanguageHelper.CurrentLangId);

		public static string ProjectUploadFailNotification =>
			Translation.Txt(CLASS_NAME, "UserNotification_ProjectUploadFailNotification",
				"Project upload failed notification", LanguageHelper.CurrentLangId);

		public static string StorageLowSpace =>
			Translation.Txt(CLASS_NAME, "UserNotification_StorageLowSpace",
				"Storage low space notification", LanguageHelper.CurrentLangId);

		public static string TrialLicenseAboutExpire =>
			Translation.Txt(CLASS_NAME, "UserNotification_TrialLicenseAboutExpire",
				"Trial license about expire notification", LanguageHelper.CurrentLangId);

		public static string CompanyAccountWillBeDeleted =>
			Translation.Txt(CLASS_NAME, "UserNotification_CompanyAccountWillBeDeleted",
				"Company account will be deleted notification", LanguageHelper.CurrentLangId);

		public static string CompanyAccountDeleted =>
			Translation.Txt(CLASS_NAME, "UserNotification_CompanyAccountDeleted",
				"Company deleted notification", LanguageHelper.CurrentLangId);

		public static string SubscriptionCompleted =>
			Translation.Txt(CLASS_NAME, "UserNotification_SubscriptionCompleted",
				"Subscription completed notification", LanguageHelper.CurrentLangId);

		public static string SubscriptionCancelled =>
			Translation.Txt(CLASS_NAME, "UserNotification_SubscriptionCancelled",
				"Subscription cancelled notification", LanguageHelper.CurrentLangId);

		public static string SubscriptionPaymentTaken =>
			Translation.Txt(CLASS_NAME, "UserNotification_SubscriptionPaymentTaken",
				"Subscription payment taken notification", LanguageHelper.CurrentLangId);

		public static string SubscriptionPaymentNotTaken =>
			Translation.Txt(CLASS_NAME, "UserNotification_SubscriptionPaymentNotTaken",
				"Subscription payment not taken notification", LanguageHelper.CurrentLangId);

		/// <summary>
		/// The English text carries the detail that payment failed two times; the property and key
		/// do not.
		/// </summary>
		public static string SubscriptionNotProlonged =>
			Translation.Txt(CLASS_NAME, "UserNotification_SubscriptionNotProlonged",
				"Subscription not prolonged notification (payment failed two times)", LanguageHelper.CurrentLangId);

		public static string BulkSubscriptionLicenseAboutExpire =>
			Translation.Txt(CLASS_NAME, "UserNotification_BulkSubscriptionLicenseAboutExpire",
				"Bulk subscription license about expire notification", LanguageHelper.CurrentLangId);

		/// <summary>
		/// Written on a single line but built the same way as the others: same class constant, its
		/// own key, and the current language id.
		/// </summary>
		public static string ProjectCopied =>
			Translation.Txt(CLASS_NAME, "UserNotification_ProjectCopied", "Project copied to another account notification", LanguageHelper.CurrentLangId);

		#endregion
	}
}
