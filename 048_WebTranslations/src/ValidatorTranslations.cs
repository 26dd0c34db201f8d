using TORLATIX.Core;
using Web.Translations.Helpers;

namespace Web.Translations
{
	/// <summary>
	/// Validation message texts.
	/// </summary>
	public class ValidatorTranslations
	{
		#region CONSTANTS & MEMBERS
		/// <summary>
		/// Unlike the other classes, this group name follows the project namespace pattern. It
		/// still has to match the stored entries, so leave it as it is.
		/// </summary>
		private const string CLASS_NAME = "Web.Translations.Common.Validator";
		#endregion

		#region PROPERTIES

		/// <summary>
		/// {0} is required.
		/// </summary>
		public static string Required => Translation.Txt(CLASS_NAME, "Required", "{0} is required", LanguageHelper.CurrentLangId);

		/// <summary>
		/// {0} minimum length is {1} characters.
		/// </summary>
		public static string MinLength => Translation.Txt(CLASS_NAME, "MinLength", "{0} minimum length is {1} characters", LanguageHelper.CurrentLangId);

		/// <summary>
		/// {0} maximum length is {1} characters.
		/// </summary>
		public static string MaxLength => Translation.Txt(CLASS_NAME, "MaxLength", "{0} maximum length is {1} characters", LanguageHelper.CurrentLangId);

		/// <summary>
		/// {0} should be greater than or equal to {1}.
		/// </summary>
		public static string Min => Translation.Txt(CLASS_NAME, "Min", "{0} should be greater than or equal to {1}", LanguageHelper.CurrentLangId);

		/// <summary>
		/// {0} should be less than or equal to {1}.
		/// </summary>
		public static string Max => Translation.Txt(CLASS_NAME, "Max", "{0} should be less than or equal to {1}", LanguageHelper.CurrentLangId);

		/// <summary>
		/// Provided value is not an correct email,
		/// </summary>
		public static string Email => Translation.Txt(CLASS_NAME, "Email", "Provided value is not an correct email", LanguageHelper.CurrentLangId);
		/// <summary>
		/// {0} must be less than or equal to {1}
		/// </summary>
		public static string LowerThanOrEqual => Translation.Txt(CLASS_NAME, "LowerThanOrEqual", "{0} must be less than or equal to {1}", LanguageHelper.CurrentLangId);

		/// <summary>
		/// {0} must be less than {1}
		/// </summary>
		public static string LowerThan => Translation.Txt(CLASS_NAME, "LowerThan", "{0} must be less than {1}", LanguageHelper.CurrentLangId);

		/// <summary>
		/// {0} must be greater than or equal to {1}
		/// </summary>
		public static string GreaterThanOrEqual => Translation.Txt(CLASS_NAME, "GreaterThanOrEqual", "{0} must be greater than or equal to {1}", LanguageHelper.CurrentLangId);

		/// <summary>
		/// {0} must be greater than {1}
		/// </summary>
		public static string GreaterThan => Translation.Txt(CLASS_NAME, "GreaterThan", "{0} must be greater than {1}", LanguageHelper.CurrentLangId);

		/// <summary>
		/// {0} must be equal to {1}
		/// </summary>
		public static string EqualTo => Translation.Txt(CLASS_NAME, "EqualTo", "{0} must be equal to {1}", LanguageHelper.CurrentLangId);

		/// <summary>
		/// {0} contains illegal characters
		/// </summary>
		public static string IllegalCharacters => Translation.Txt(CLASS_NAME, "IllegalCharacters", "{0} contains illegal characters", LanguageHelper.CurrentLangId);

		#endregion
	}
}
