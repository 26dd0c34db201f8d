/*
 * Holds the validation messages for user settings input, each fetched on read with the calling
 * thread's language id.
 */
using TORLATIX.Core;
using Web.Translations.Helpers;

namespace Web.Translations
{
	public static class UserSettingsBindingTranslations
	{
		#region CONSTANTS & MEMBERS

		private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.UserSettingsBindingTranslations";

		#endregion

		#region PROPERTIES

		public static string Language_Required =>
			Translation.Txt(CLASS_NAME, "Language_Required", "Language is required", LanguageHelper.CurrentLangId);

		public static string Currency_Required =>
			Translation.Txt(CLASS_NAME, "Currency_Required", "Currency is required", LanguageHelper.CurrentLangId);

		public static string DateFormat_Required =>
			Translation.Txt(CLASS_NAME, "DateFormat_Required", "Date format is required", LanguageHelper.CurrentLangId);

		/// <summary>
		/// The text keeps {0} and {1} as placeholders; if passed to string.Format with 1 and 30 it
		/// becomes "The value must be between 1 and 30 days".
		/// </summary>
		public static string Days_OutOfRange =>
			Translation.Txt(CLASS_NAME, "Days_OutOfRange", "The value must be between {0} and {1} days",
				LanguageHelper.CurrentLangId);

		#endregion
	}
}
