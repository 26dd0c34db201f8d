/*
 * Holds the texts shared across the web interface: dialog buttons and titles, general and
 * connection error messages, footer links, an outdated-browser notice, upgrade notices and table
 * paging labels. The class is static. Each property forwards CLASS_NAME, a key and an English text
 * to Core.Translation, and in almost every case this is Txt with LanguageHelper.CurrentLangId.
 * There are two exceptions: Message_LicenseIsNotValid uses a three-argument Txt without a language
 * id, and SystemIsUpgrading calls Tip instead of Txt. Nothing is cached, so each read reflects the
 * language that is current then.
 */
using Web.Translations.Helpers;
using Core = TORLATIX.Core;

namespace Web.Translations
{
	/// <summary>
	/// Declared static, so it cannot be instantiated and may hold only static members.
	/// </summary>
	public static class CommonTranslations
	{
		/// <summary>
		/// Group name passed first to every lookup here. It is paired with each key string, so
		/// altering it changes the arguments of every property in this class.
		/// </summary>
		private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.CommonTranslations";

		#region --- Translations ---

		// Buttons
		public static string Button_Yes { get { return Core.Translation.Txt(CLASS_NAME, "Button_Yes", "Yes", LanguageHelper.CurrentLangId); } }
		public static string Button_No { get { return Core.Translation.Txt(CLASS_NAME, "Button_No", "No", LanguageHelper.CurrentLangId); } }
		public static string Button_Ok { get { return Core.Translation.Txt(CLASS_NAME, "Button_Ok", "Ok", LanguageHelper.CurrentLangId); } }
		public static string Button_Accept { get { return Core.Translation.Txt(CLASS_NAME, "Button_Accept", "Accept", LanguageHelper.CurrentLangId); } }
		public static string Button_Cancel { get { return Core.Translation.Txt(CLASS_NAME, "Button_Cancel", "Cancel", LanguageHelper.CurrentLangId); } }
		public static string Button_Edit { get { return Core.Translation.Txt(CLASS_NAME, "Button_Edit", "Edit", LanguageHelper.CurrentLangId); } }
		public static string Button_Delete { get { return Core.Translation.Txt(CLASS_NAME, "Button_Delete", "Delete", LanguageHelper.CurrentLangId); } }
		public static string Button_DeletePermanently { get { return Core.Translation.Txt(CLASS_NAME, "Button_DeletePermanently", "Delete permanently", LanguageHelper.CurrentLangId); } }
		/// <summary>
		/// The key passed is Button_Delete_SelectedNew, not the property name. Callers use
		/// Button_DeleteSelected while the lookup uses that key, so either can be renamed without
		/// touching the other.
		/// </summary>
		public static string Button_DeleteSelected { get { return Core.Translation.Txt(CLASS_NAME, "Button_Delete_SelectedNew", "Delete selected", LanguageHelper.CurrentLangId); } }
		public static string Button_Save { get { return Core.Translation.Txt(CLASS_NAME, "Button_Save", "Save", LanguageHelper.CurrentLangId); } }
		public static string Button_Back { get { return Core.Translation.Txt(CLASS_NAME, "Button_Back", "Go back", LanguageHelper.CurrentLangId); } }
		public static string Button_Upload { get { return Core.Translation.Txt(CLASS_NAME, "Button_Upload", "Upload", LanguageHelper.CurrentLangId); } }
		public static string Button_Open { get { return Core.Translation.Txt(CLASS_NAME, "Button_Open", "Open", LanguageHelper.CurrentLangId); } }

		// Titles
		public static string Title_Confirm { get { return Core.Translation.Txt(CLASS_NAME, "Title_Confirm", "Confirm", LanguageHelper.CurrentLangId); } }
		public static string Title_Error { get { return Core.Translation.Txt(CLASS_NAME, "Title_Error", "Error", LanguageHelper.CurrentLangId); } }
		public static string Title_Warning { get { return Core.Translation.Txt(CLASS_NAME, "Title_Warning", "Warning", LanguageHelper.CurrentLangId); } }

		// Messages
		public static string Message_InvalidEmail { get { return Core.Translation.Txt(CLASS_NAME, "Message_InvalidEmail", "Please enter a proper email address", LanguageHelper.CurrentLangId); } }
		/// <summary>
		/// General fallback message for a failed action; its counterpart for success follows.
		/// </summary>
		public static string Message_RequestError { get { return Core.Translation.Txt(CLASS_NAME, "Message_RequestError", "Error occurred while processing action. If problem persist contact administrator.", LanguageHelper.CurrentLangId); } }
		public static string Message_RequestSuccess { get { return Core.Translation.Txt(CLASS_NAME, "Message_RequestSuccess", "Operation completed successfully", LanguageHelper.CurrentLangId); } }
		public static string Message_CouldNotConnectToServer { get { return Core.Translation.Txt(CLASS_NAME, "Message_CouldNotConnectToServer", "Could not connect to the server", LanguageHelper.CurrentLangId); } }
		/// <summary>
		/// This is the only call here with three arguments. LanguageHelper.CurrentLangId is not
		/// passed, so whatever language this overload of Txt uses does not come from that helper.
		/// </summary>
		public static string Message_LicenseIsNotValid { get { return Core.Translation.Txt(CLASS_NAME, "Message_LicenseIsNotValid", "The license is not valid."); } }
		public static string NoDataAvailable { get { return Core.Translation.Txt(CLASS_NAME, "NoDataAvailable", "No data available", LanguageHelper.CurrentLangId); } }
		public static string ShareMessage { get { return Core.Translation.Txt(CLASS_NAME, "ShareMessage", "Share", LanguageHelper.CurrentLangId); } }
		public static string BreadcrumbHome { get { return Core.Translation.Txt(CLASS_NAME, "BreadcrumbHome", "Home", LanguageHelper.CurrentLangId); } }

		#region Hub error messages
		/// <summary>
		/// Messages for failures of hub operations: missing permission, unknown error, print
		/// failure and expired login.
		/// </summary>
		public static string Message_HubForbidden { get { return Core.Translation.Txt(CLASS_NAME, "Message_HubForbidden", "You don't have sufficient permissions to perform the operation.", LanguageHelper.CurrentLangId); } }
		public static string Message_HubUknownError { get { return Core.Translation.Txt(CLASS_NAME, "Message_HubUknownError", "Uknown error while performing the operation.", LanguageHelper.CurrentLangId); } }
		public static string Message_HubPrintError { get { return Core.Translation.Txt(CLASS_NAME, "Message_HubPrintError", "There was an error while printing document. Try again, please.", LanguageHelper.CurrentLangId); } }
		public static string Message_SessionExpired { get { return Core.Translation.Txt(CLASS_NAME, "Message_SessionExpired", "Your session has expired. To continue work, you have to log in again.", LanguageHelper.CurrentLangId); } }

		public static string Message_MissingFlexSeat { get { return Core.Translation.Txt(CLASS_NAME, "Message_MissingFlexSeat", "No access to Flex", LanguageHelper.CurrentLangId); } }
		#endregion
		#endregion
		/// <summary>
		/// The second #endregion above closes the outer Translations region, so this property and
		/// all that follow sit outside any region, although they are built the same way.
		/// </summary>
		public static string Button_LogIn { get { return Core.Translation.Txt(CLASS_NAME, "Button_LogIn", "Log in", LanguageHelper.CurrentLangId); } }

		/// <summary>
		/// Labels for footer links, from About Us to Contact us.
		/// </summary>
		public static string FooterAboutUs { get { return Core.Translation.Txt(CLASS_NAME, "FooterAboutUs", "About Us", LanguageHelper.CurrentLangId); } }
		public static string FooterSupport { get { return Core.Translation.Txt(CLASS_NAME, "FooterSupport", "Support", LanguageHelper.CurrentLangId); } }
		public static string FooterCompany { get { return Core.Translation.Txt(CLASS_NAME, "FooterCompany", "Company", LanguageHelper.CurrentLangId); } }
		public static string FooterBlog { get { return Core.Translation.Txt(CLASS_NAME, "FooterBlog", "Blog", LanguageHelper.CurrentLangId); } }
		public static string FooterHelp { get { return Core.Translation.Txt(CLASS_NAME, "FooterHelp", "Help", LanguageHelper.CurrentLangId); } }
		public static string FooterPolicies { get { return Core.Translation.Txt(CLASS_NAME, "FooterPolicies", "Policies", LanguageHelper.CurrentLangId); } }
		public static string FooterPrivacyPolicy { get { return Core.Translation.Txt(CLASS_NAME, "FooterPrivacyPolicy", "Privacy policy", LanguageHelper.CurrentLangId); } }
		public static string FooterDeliveryPolicy { get { return Core.Translation.Txt(CLASS_NAME, "FooterDeliveryPolicy", "Delivery policy", LanguageHelper.CurrentLangId); } }
		public static string FooterRefundCancellationPolicy { get { return Core.Translation.Txt(CLASS_NAME, "FooterRefundCancellationPolicy", "Refund / Cancellation policy", LanguageHelper.CurrentLangId); } }
		public static string FooterCookiePolicy { get { return Core.Translation.Txt(CLASS_NAME, "FooterCookiePolicy", "Cookie policy", LanguageHelper.CurrentLangId); } }
		public static string FooterContactUs { get { return Core.Translation.Txt(CLASS_NAME, "FooterContactUs", "Contact us", LanguageHelper.CurrentLangId); } }

		/// <summary>
		/// The five numbered texts, read in order, form one sentence. Texts 3 and 5 start with a
		/// space and text 3 ends with one, while 1, 2 and 4 carry no edge spaces. Translations
		/// should keep those spaces wherever the pieces are joined.
		/// </summary>
		public static string HeaderUnsupportedBrowser1 { get { return Core.Translation.Txt(CLASS_NAME, "HeaderUnsupportedBrowser1", "You are using an", LanguageHelper.CurrentLangId); } }
		public static string HeaderUnsupportedBrowser2 { get { return Core.Translation.Txt(CLASS_NAME, "HeaderUnsupportedBrowser2", "outdated", LanguageHelper.CurrentLangId); } }
		public static string HeaderUnsupportedBrowser3 { get { return Core.Translation.Txt(CLASS_NAME, "HeaderUnsupportedBrowser3", " browser which is not supported anymore. Please ", LanguageHelper.CurrentLangId); } }
		public static string HeaderUnsupportedBrowser4 { get { return Core.Translation.Txt(CLASS_NAME, "HeaderUnsupportedBrowser4", "upgrade your browser", LanguageHelper.CurrentLangId); } }
		public static string HeaderUnsupportedBrowser5 { get { return Core.Translation.Txt(CLASS_NAME, "HeaderUnsupportedBrowser5", " to start using ValvaRia Web.", LanguageHelper.CurrentLangId); } }

		/// <summary>
		/// A full sentence for a single feature, unlike the site-wide notice built from the
		/// numbered pieces above.
		/// </summary>
		public static string BrowserNotSupported { get { return Core.Translation.Txt(CLASS_NAME, "BrowserNotSupported", "This feature is not fully supported on your browser. Please upgrade your browser to improve your expierence.", LanguageHelper.CurrentLangId); } }

		public static string ProjectUpgradingPleaseWait { get { return Core.Translation.Txt(CLASS_NAME, "ProjectUpgradingPleaseWait", "Project upgrading. Please wait.", LanguageHelper.CurrentLangId); } }
		/// <summary>
		/// Uses Core.Translation.Tip rather than Txt while passing the same four kinds of argument.
		/// </summary>
		public static string SystemIsUpgrading { get { return Core.Translation.Tip(CLASS_NAME, "SystemIsUpgrading", "System is upgrading. This process might take several minutes. Please try again later.", LanguageHelper.CurrentLangId); } }

		/// <summary>
		/// The key starts with a lowercase letter, unlike the property name. The key string is what
		/// gets passed, so its casing is kept as written.
		/// </summary>
		public static string ShowOnlyMandatoryFields { get { return Core.Translation.Txt(CLASS_NAME, "showOnlyMandatoryFields", "Show only mandatory fields", LanguageHelper.CurrentLangId); } }

		public static string CopiedToClipboard { get { return Core.Translation.Txt(CLASS_NAME, "CopiedToClipboard", "Copied to clipboard", LanguageHelper.CurrentLangId); } }
		public static string ClickToCopy { get { return Core.Translation.Txt(CLASS_NAME, "ClickToCopy", "Click to copy", LanguageHelper.CurrentLangId); } }

		public static string NoDataInTable { get { return Core.Translation.Txt(CLASS_NAME, "NoDataInTable", "No data available in the table", LanguageHelper.CurrentLangId); } }
		/// <summary>
		/// PageOf carries only the word "of" and PageSizeLabel a short label; both are pieces of
		/// paging controls rather than full sentences.
		/// </summary>
		public static string PageOf { get { return Core.Translation.Txt(CLASS_NAME, "PageOf", "of", LanguageHelper.CurrentLangId); } }
		public static string PageSizeLabel { get { return Core.Translation.Txt(CLASS_NAME, "PageSizeLabel", "Page size", LanguageHelper.CurrentLangId); } }
		/// <summary>
		/// Validation message for a field whose value is duplicated.
		/// </summary>
		public static string ValueMustBeUnique { get { return Core.Translation.Txt(CLASS_NAME, "ValueMustBeUnique", "Value must be unique", LanguageHelper.CurrentLangId); } }
	}
}
