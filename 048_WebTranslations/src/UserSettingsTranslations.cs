/*
 * Provides the labels, buttons and messages of the settings page, each property calling
 * Translation.Txt on every read with a fixed class-name constant, its own key and the language id
 * taken from the calling thread's culture. Key strings mostly repeat the property names, including
 * their spelling, and the lookup receives them exactly as written.
 */
using TORLATIX.Core;
using Web.Translations.Helpers;

namespace Web.Translations
{
    public static class UserSettingsTranslations
	{
		#region CONSTANTS & MEMBERS

		private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.UserSettingsTranslations";

	    #endregion

		#region PROPERTIES

		/// <summary>
		/// EditMode ("Edit Mode") and LabelEdit ("Edit") are separate keys, so they can carry
		/// different translations.
		/// </summary>
		public static string EditMode =>
			Translation.Txt(CLASS_NAME, "EditMode", "Edit Mode", LanguageHelper.CurrentLangId);

        public static string PageTitle =>
            Translation.Txt(CLASS_NAME, "PageTitle", "Settings", LanguageHelper.CurrentLangId);

		public static string LabelEdit =>
			Translation.Txt(CLASS_NAME, "LabelEdit", "Edit", LanguageHelper.CurrentLangId);

		/// <summary>
		/// The key keeps the spelling Heigth; changing it would pass a different key to the lookup,
		/// even though the English text already reads "page size".
		/// </summary>
		public static string AdjustObservationGridToPageHeigth =>
			Translation.Txt(CLASS_NAME, "AdjustObservationGridToPageHeigth", "Adjust observations grid to page size",
				LanguageHelper.CurrentLangId);

		public static string NotifiedAboutLowSpace =>
			Translation.Txt(CLASS_NAME, "NotifiedAboutLowSpace", "Notify me about low space amount left", LanguageHelper.CurrentLangId);

		public static string HideSectionsWithoutObservations =>
			Translation.Txt(CLASS_NAME, "HideSectionsWithoutObservations", "Hide sections & laterals without observations for all projects",
				LanguageHelper.CurrentLangId);

		public static string HideNodesWithoutObservations =>
			Translation.Txt(CLASS_NAME, "HideNodesWithoutObservations", "Hide nodes without observations and parts for all projects",
				LanguageHelper.CurrentLangId);

		public static string Language =>
			Translation.Txt(CLASS_NAME, "Language", "Language", LanguageHelper.CurrentLangId);

		public static string DateFormat =>
			Translation.Txt(CLASS_NAME, "DateFormat", "Date format", LanguageHelper.CurrentLangId);

		public static string Currency =>
			Translation.Txt(CLASS_NAME, "Currency", "Currency", LanguageHelper.CurrentLangId);

		public static string DirectLinksPeriod =>
			Translation.Txt(CLASS_NAME, "DirectLinksPeriod", "Days for default creation date of direct links", LanguageHelper.CurrentLangId);

		public static string SaveBtn =>
			Translation.Txt(CLASS_NAME, "SaveBtn", "Save", LanguageHelper.CurrentLangId);

		public static string CancelBtn =>
			Translation.Txt(CLASS_NAME, "CancelBtn", "Cancel", LanguageHelper.CurrentLangId);

		/// <summary>
		/// The key spells Successs with three s, matching the property name; both are passed on
		/// unchanged.
		/// </summary>
		public static string SaveSettingsSuccesss =>
			Translation.Txt(CLASS_NAME, "SaveSettingsSuccesss", "Saving settings process success.", LanguageHelper.CurrentLangId);

		public static string UploadExchangeFolder =>
			Translation.Txt(CLASS_NAME, "UploadExchangeFolder", "Upload Exchange folder", LanguageHelper.CurrentLangId);

		public static string UploadExchangeMedia =>
			Translation.Txt(CLASS_NAME, "UploadExchangeMedia", "Upload Exchange media files", LanguageHelper.CurrentLangId);

		public static string StartPipeFromNodeCenter =>
			Translation.Txt(CLASS_NAME, "StartPipeFromNodeCenter", "Start inspection measurement from node center", LanguageHelper.CurrentLangId);

		/// <summary>
		/// This key and the next two end with a space, unlike the property names; the lookup
		/// receives the trailing space, so trimming it would pass a different key.
		/// </summary>
		public static string ConfigureProgressIndicators =>
			Translation.Txt(CLASS_NAME, "ConfigureProgressIndicators ", "Configure progress indicators", LanguageHelper.CurrentLangId);

		public static string HideProgressIndicators =>
			Translation.Txt(CLASS_NAME, "HideProgressIndicators ", "Hide progress indicators", LanguageHelper.CurrentLangId);

		/// <summary>
		/// Same trailing space in the key as the two properties above.
		/// </summary>
		public static string AtLeastOneIndicatorRequired =>
			Translation.Txt(CLASS_NAME, "AtLeastOneIndicatorRequired ", "Select at least one indicator", LanguageHelper.CurrentLangId);

		#endregion
	}
}
