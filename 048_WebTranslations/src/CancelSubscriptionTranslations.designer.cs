namespace Web.Translations
{
    using TORLATIX.Licensing.WebModels.Constants;
    using TORLATIX.Licensing.WebModels.Enums;


    public class CancelSubscriptionTranslations
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.CancelSubscriptionTranslations";

        public static string Header => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Header", "Cancel current license subscription", Helpers.LanguageHelper.CurrentLangId);
        public static string LabelCancellationNote => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelCancellationNote", "Why do you cancel the subscription (optional)?", Helpers.LanguageHelper.CurrentLangId);
        public static string ButtonConfirmCancelSubscription => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ButtonConfirmCancelSubscription", "Confirm Cancel Subscription", Helpers.LanguageHelper.CurrentLangId);
        public static string ButtonBackToManageAccount => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ButtonBackToManageAccount", "Back to Manage Account", Helpers.LanguageHelper.CurrentLangId);
        public static string MessageDataSavedSucessful => TORLATIX.Core.Translation.Txt(CLASS_NAME, "MessageDataSavedSucessful", "The cancellation of the current license subscription was successful.", Helpers.LanguageHelper.CurrentLangId);

    }
}
