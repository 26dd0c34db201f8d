namespace Web.Translations
{
    using TORLATIX.Licensing.WebModels.Constants;
    using TORLATIX.Licensing.WebModels.Enums;
    using System;


    public class ChangeUserLoginEmailTranslations
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.ChangeUserLoginEmailTranslations";

        public static string HeaderEmail => TORLATIX.Core.Translation.Txt(CLASS_NAME, "HeaderEmail", "Change email", Helpers.LanguageHelper.CurrentLangId);
        public static string HeaderUserName => TORLATIX.Core.Translation.Txt(CLASS_NAME, "HeaderUsername", "Change username", Helpers.LanguageHelper.CurrentLangId);
        public static string UserNameChangeWarning => TORLATIX.Core.Translation.Txt(CLASS_NAME, "UserNameChangeWarning", "You will be logged-off immediately after changing username", Helpers.LanguageHelper.CurrentLangId);
        public static string LabelCurrentPassword => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelCurrentPassword", "Type your password to authorize operation", Helpers.LanguageHelper.CurrentLangId);
        public static string LabelNewUserName => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelNewEmail", "New username", Helpers.LanguageHelper.CurrentLangId);
        public static string LabelConfirmNewUserName => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelConfirmNewEmail", "Confirm new username", Helpers.LanguageHelper.CurrentLangId);
        public static string LabelNewEmail => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelNewEmail2", "New email", Helpers.LanguageHelper.CurrentLangId);
        public static string LabelSave => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelSave", "Save", Helpers.LanguageHelper.CurrentLangId);
        public static string LabelCancel => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelCancel", "Cancel", Helpers.LanguageHelper.CurrentLangId);
        public static string LabelGoLogin => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelGoLogin", "Go to login page", Helpers.LanguageHelper.CurrentLangId);
        public static string ValidationPasswordRequired => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ValidationPasswordRequired", "Password is required.", Helpers.LanguageHelper.CurrentLangId);
        public static string ValidationWrongPassword => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ValidationWrongPassword", "Password is not correct.", Helpers.LanguageHelper.CurrentLangId);
        public static string ValidationUserNameRequired => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ValidationUserNameRequired", "Username is required.", Helpers.LanguageHelper.CurrentLangId);
        public static string ConfirmationNotCreatedError => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ConfirmationNotCreatedError", "An error occurred while creating confirmation", Helpers.LanguageHelper.CurrentLangId);
        public static string EmailErrorOccurred => TORLATIX.Core.Translation.Txt(CLASS_NAME, "EmailErrorOccurred", "An error occurred while sending email", Helpers.LanguageHelper.CurrentLangId);
        public static string ConfirmationSent => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ConfirmationSent", "Confirmation mail was sent. Please check you inbox to confirm change of email adress", Helpers.LanguageHelper.CurrentLangId);
        public static string UserNameChangedSuccessfully => TORLATIX.Core.Translation.Txt(CLASS_NAME, "OperationSuccessMessage", "Username has been changed successfully", Helpers.LanguageHelper.CurrentLangId);
        public static string TwoFactorAuthCodeInvalidated => TORLATIX.Core.Translation.Txt(CLASS_NAME, "TwoFactorAuthCodeInvalidated", "Your two factor authentication code has been invalidated. Please install Google Authenticator and scan code below", Helpers.LanguageHelper.CurrentLangId);
        public static string EmailChangedSubject => TORLATIX.Core.Translation.Txt(CLASS_NAME, "EmailChangedSubject", "Your ValvaRia WEB email has been changed", Helpers.LanguageHelper.CurrentLangId);
        public static string EmailChangedMessageBodyLine1 => TORLATIX.Core.Translation.Txt(CLASS_NAME, "EmailChangedMessageBodyLine1", "The email for your account has been successfully changed to '{0}'.", Helpers.LanguageHelper.CurrentLangId);
        public static string EmailChangedMessageBodyLine2 => TORLATIX.Core.Translation.Txt(CLASS_NAME, "EmailChangedMessageBodyLine2", "If you did not make this change or you believe an unauthorised person has accessed your account, immediately contact our support.", Helpers.LanguageHelper.CurrentLangId);
        public static string LoginChangedSubject => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LoginChangedSubject", "Your ValvaRia WEB login has been changed", Helpers.LanguageHelper.CurrentLangId);
        public static string LoginChangedMessageBodyLine1 => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LoginChangedMessageBodyLine1", "The login for your account has been successfully changed to '{0}'.", Helpers.LanguageHelper.CurrentLangId);
        public static string ConfirmEmailChangeSubject => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ConfirmEmailChangeSubject", "ValvaRia WEB email change request", Helpers.LanguageHelper.CurrentLangId);
        public static string EmailChangeConfirmBody => TORLATIX.Core.Translation.Txt(CLASS_NAME, "EmailChangeConfirmBody", "A request for email change has been submitted. Press the button to confirm email change from '{0}' to '{1}'.", Helpers.LanguageHelper.CurrentLangId);
        public static string ConfirmButtonText => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ConfirmButtonText", "Confirm email change", Helpers.LanguageHelper.CurrentLangId);

    }
}
