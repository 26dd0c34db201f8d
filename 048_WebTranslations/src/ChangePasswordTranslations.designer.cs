namespace Web.Translations
{
    using System;
    using System.Collections.Generic;
    using System.Linq;


    public class ChangePasswordTranslations
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.ChangePasswordTranslations";
        private const string IDENTITY_RESULT_ERROR_INCORRECT_PASSWORD = "Incorrect password.";

        public static string Header => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Header", "Change password", Helpers.LanguageHelper.CurrentLangId);
        public static string LabelCurrentPassword => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelCurrentPassword2", "Type your password to authorize operation", Helpers.LanguageHelper.CurrentLangId);
        public static string LabelNewPassword => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelNewPassword", "New Password", Helpers.LanguageHelper.CurrentLangId);
        public static string LabelConfirmPassword => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelConfirmPassword", "Confirm Password", Helpers.LanguageHelper.CurrentLangId);
        public static string LabelSave => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelSave", "Save", Helpers.LanguageHelper.CurrentLangId);
        public static string LabelCancel => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelCancel", "Cancel", Helpers.LanguageHelper.CurrentLangId);
        public static string ValidationCurrentPasswordRequired => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ValidationCurrentPasswordRequired", "Current Password is required.", Helpers.LanguageHelper.CurrentLangId);
        public static string ValidationNewPasswordRequired => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ValidationNewPasswordRequired", "New Password is required.", Helpers.LanguageHelper.CurrentLangId);
        public static string ValidationConfirmPasswordRequired => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ValidationConfirmPasswordRequired", "Confirm Password is required.", Helpers.LanguageHelper.CurrentLangId);
        public static string ValidationNewPasswordStringLength => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ValidationNewPasswordStringLength", "New Password must be at least {2} characters long.", Helpers.LanguageHelper.CurrentLangId);
        public static string ValidationNewPasswordMinLength => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ValidationNewPasswordMinLength", "New Password must be at least {0} characters long.", Helpers.LanguageHelper.CurrentLangId);
        public static string ValidationNewPasswordMaxLength => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ValidationNewPasswordMaxLength", "New Password must be maximum {0} characters long.", Helpers.LanguageHelper.CurrentLangId);
        public static string ValidationNewPasswordStrength => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ValidationNewPasswordStrength", "Password has to contain at least one lower case letter, upper case letter, digit and special character.", Helpers.LanguageHelper.CurrentLangId);
        public static string ValidationConfirmPasswordEqualNewPassword => TORLATIX.Core.Translation.Txt(CLASS_NAME, "validationConfirmPasswordEqualNewPassword", "Confirm Password must be the same as New Password", Helpers.LanguageHelper.CurrentLangId);
        public static string MessageChangePasswordSuccessful => TORLATIX.Core.Translation.Txt(CLASS_NAME, "MessageChangePasswordSuccessful", "Password was changed successfully.", Helpers.LanguageHelper.CurrentLangId);
        public static string MessageChangePasswordFailed => TORLATIX.Core.Translation.Txt(CLASS_NAME, "MessageChangePasswordFailed", "Password could not be changed. If the problem persist, contact the company administrator please.", Helpers.LanguageHelper.CurrentLangId);
        public static string MessageIncorrectPassword => TORLATIX.Core.Translation.Txt(CLASS_NAME, "MessageIncorrectPassword", "Incorrect Current Password. Please provide a valid password and try again.", Helpers.LanguageHelper.CurrentLangId);
        public static string PageTitle => TORLATIX.Core.Translation.Txt(CLASS_NAME, "PageTitle", "Change password", Helpers.LanguageHelper.CurrentLangId);

        public static string FromIdentityErrors(IEnumerable<string> errors)
        {
            if (errors.FirstOrDefault() == IDENTITY_RESULT_ERROR_INCORRECT_PASSWORD)
            {
                return MessageIncorrectPassword;
            }

            return MessageChangePasswordFailed;
        }
    }
}
