/*
 * Supplies the localized texts of the account management page. These cover storage and expiration
 * labels, upgrade, prolong and cancel buttons, theme editing, the backup hosting region notice,
 * and voucher entry. Each property calls TORLATIX.Core.Translation.Txt with the shared CLASS_NAME,
 * its own key, the English text, and the language id read from LanguageHelper.CurrentLangId on
 * every access. Nothing is cached, so the texts follow the current language each time they are
 * read.
 */
using Web.Translations.Helpers;

namespace Web.Translations
{
    public static class ManageAccountTranslations
    {
        /// <summary>
        /// Class key passed first to every Txt call in this class. Changing it moves all of the
        /// class's lookups to other stored entries at once.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.ManageAccountTranslations";
        /// <summary>
        /// The key "Header" is also used in LoginTranslations and ManageProfileCompanyTranslations.
        /// Only the CLASS_NAME argument tells these lookups apart.
        /// </summary>
        public static string Header
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "Header", "Manage account", LanguageHelper.CurrentLangId); }
        }
        public static string UsedSpace
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UsedSpace", "Used space", LanguageHelper.CurrentLangId); }
        }
        public static string ExpirationDate
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ExpirationDate", "Expiration date", LanguageHelper.CurrentLangId); }
        }
        public static string ExpirationDateInformation
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ExpirationDateInformation", "Expiration date will be extended after automatic renewal process", LanguageHelper.CurrentLangId); }
        }
        public static string EnterpriseAccountsAvailableUponRequest
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "EnterpriseAccountsAvailableUponRequest", "Enterprise accounts available upon request", LanguageHelper.CurrentLangId); }
        }
        public static string UpgradeBtn
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UpgradeBtn", "Upgrade", LanguageHelper.CurrentLangId); }
        }
        public static string ProlongBtn
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProlongBtn", "Prolong", LanguageHelper.CurrentLangId); }
        }
        public static string UpdateBtn
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UpdateBtn", "Update", LanguageHelper.CurrentLangId); }
        }
        public static string EditThemeHeader
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "EditThemeHeader", "Edit theme", LanguageHelper.CurrentLangId); }
        }
        public static string ResetThemeBtn
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ResetThemeBtn", "Reset theme", LanguageHelper.CurrentLangId); }
        }
        public static string CancelSubscriptionBtn
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "CancelSubscriptionBtn", "Cancel Subscription", LanguageHelper.CurrentLangId); }
        }
        public static string BackToManageAccount
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "BackToManageAccount", "Back to manage account", LanguageHelper.CurrentLangId); }
        }
        /// <summary>
        /// The key "AmazonGDPR" differs from the property name AmazonGdpr1. Txt only sees the key,
        /// so stored translations must be under "AmazonGDPR", and the property can be renamed
        /// without touching them.
        /// </summary>
        public static string AmazonGdpr1
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "AmazonGDPR", "ValvaRia uses Amazon servers for external encrypted backup. The region (location) of this backup is automated.", LanguageHelper.CurrentLangId); }
        }
        /// <summary>
        /// The key is "AmazonGDPR2" with GDPR in capitals, following the pair's first key rather
        /// than the property name.
        /// </summary>
        public static string AmazonGdpr2
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "AmazonGDPR2", "For GDPR compliance EU & UK companies data must reside within these areas. If regional location is incorrect please contact support@vendor.example immediatly.", LanguageHelper.CurrentLangId); }
        }
        public static string AmazonHostingRegion
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "AmazonHostingRegion", "Amazon S3 Hosting region", LanguageHelper.CurrentLangId); }
        }
        public static string HostingRegionHeader
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "HostingRegionHeader", "Hosting region", LanguageHelper.CurrentLangId); }
        }
        public static string MoreSpacePromo
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "MoreSpacePromo", "Need more space?", LanguageHelper.CurrentLangId); }
        }
        public static string VoucherCode
        {
            // The five voucher texts from here down use keys equal to their property names, unlike
            // the two Amazon GDPR entries above.
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "VoucherCode", "Voucher code", LanguageHelper.CurrentLangId); }
        }
        public static string VoucherQuestion
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "VoucherQuestion", "Do you have a voucher?", LanguageHelper.CurrentLangId); }
        }
        public static string VoucherCodeIsInvalid
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "VoucherCodeIsInvalid", "Voucher code is invalid", LanguageHelper.CurrentLangId); }
        }
        public static string VoucherCodeApplied
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "VoucherCodeApplied", "Voucher code applied, please login again.", LanguageHelper.CurrentLangId); }
        }
        public static string VoucherApply
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "VoucherApply", "Apply voucher", LanguageHelper.CurrentLangId); }
        }
    }
}
