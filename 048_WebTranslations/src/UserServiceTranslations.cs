using TORLATIX.Core;
using Web.Translations.Helpers;

namespace Web.Translations
{
	/// <summary>
	/// Error texts returned by the user service. Callers show them as they are; none of them takes
	/// format arguments.
	/// </summary>
	public static class UserServiceTranslations
	{
		#region CONSTANTS & MEMBERS

		/// <summary>
		/// The lookup group for these keys. Changing it orphans the existing translations.
		/// </summary>
		private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.UserServiceTranslations";

		#endregion

		#region PROPERTIES

		/// <summary>
		/// Account to delete not found
		/// </summary>
		public static string AccountToDeleteNotFound =>
			Translation.Txt(CLASS_NAME, "AccountToDeleteNotFound", "Account to delete not found", LanguageHelper.CurrentLangId);

		/// <summary>
		/// Operation failed. Can't delete last company admin.
		/// </summary>
		public static string CantDeleteLastAdmin =>
			Translation.Txt(CLASS_NAME, "CantDeleteLastAdmin", "Operation failed. Can't delete last company admin", LanguageHelper.CurrentLangId);

		/// <summary>
		/// Password cannot be set.
		/// </summary>
		public static string PasswordCannotBeSet =>
			Translation.Txt(CLASS_NAME, "PasswordCannotBeSet", "Password cannot be set", LanguageHelper.CurrentLangId);

        /// <summary>
        /// User does not have any role
        /// </summary>
        public static string UserWithoutAnyRole =>
			Translation.Txt(CLASS_NAME, "UserWithoutAnyRole", "User does not have any role.", LanguageHelper.CurrentLangId);

		/// <summary>
		/// New role not exists
		/// </summary>
		public static string NewRoleNotExists =>
			Translation.Txt(CLASS_NAME, "NewRoleNotExists", "The new role does not exist.", LanguageHelper.CurrentLangId);

		/// <summary>
		/// User not exists
		/// </summary>
		public static string UserNotExists =>
			Translation.Txt(CLASS_NAME, "UserNotExists", "User does not exist.", LanguageHelper.CurrentLangId);

		/// <summary>
		/// User Name is already taken. Please choose another one.
		/// </summary>
		public static string UserNameTaken =>
			Translation.Txt(CLASS_NAME, "UserNameTaken", "User Name is already taken. Please choose another one.", LanguageHelper.CurrentLangId);

		/// <summary>
		/// We are sorry, if you want to use an email address as a User Name then it must match your registration Email.
		/// </summary>
		public static string UserNameEmailDontMatch =>
			Translation.Txt(CLASS_NAME, "UserNameEmailDontMatch", "We are sorry, if you want to use an email address as a User Name then it must match your registration Email.", LanguageHelper.CurrentLangId);

		#endregion
	}
}
