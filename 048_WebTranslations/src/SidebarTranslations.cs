/*
 * Supplies the sidebar's display strings, one read-only static property per label. Each getter
 * makes a fresh call to TORLATIX.Core.Translation.Txt with the same class-name string, a key equal
 * to the property's own name, the English wording and LanguageHelper.CurrentLangId. Nothing is
 * cached here, so the result follows whatever language id is current at the moment of the read.
 * Adding a label means copying that pattern with a new key; the class keeps no state of its own.
 */
using Web.Translations.Helpers;

namespace Web.Translations
{
    public static class SidebarTranslations
    {
        /// <summary>
        /// Passed as the first argument of every Txt call in this class. It names a type in a
        /// namespace other than this one, so renaming or moving the type does not change what Txt
        /// receives. Editing this string changes the first argument of all eighteen lookups at
        /// once.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.SidebarTranslations";

        /// <summary>
        /// A property rather than a constant: the getter runs on every read, so text read after the
        /// current language id changes is looked up with the new id.
        /// </summary>
        public static string Dashboard
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "Dashboard", "Dashboard", LanguageHelper.CurrentLangId); }
        }

        public static string ProjectsList
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectsList", "Projects list", LanguageHelper.CurrentLangId); }
        }

        public static string AccountSettings
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "AccountSettings", "Account settings", LanguageHelper.CurrentLangId); }
        }

        public static string UpgradeAccount
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UpgradeAccount", "Upgrade account", LanguageHelper.CurrentLangId); }
        }

        public static string ChangePassword
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ChangePassword", "Change password", LanguageHelper.CurrentLangId); }
        }

        public static string ConfirmUpgradeAccount
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ConfirmUpgradeAccount", "Confirm account upgrade", LanguageHelper.CurrentLangId); }
        }

        public static string UpgradeCompleted
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UpgradeCompleted", "Upgrade completed", LanguageHelper.CurrentLangId); }
        }

        public static string InvalidLicense
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "InvalidLicense", "Invalid license", LanguageHelper.CurrentLangId); }
        }

        public static string CancelSubscription
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "CancelSubscription", "Cancel subscription", LanguageHelper.CurrentLangId); }
        }

        public static string ChangeBillingAddress
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ChangeBillingAddress", "Change billing address", LanguageHelper.CurrentLangId); }
        }

        public static string AdminTools
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "AdminTools", "Admin tools", LanguageHelper.CurrentLangId); }
        }

        public static string CloudCode
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "CloudCode", "Cloud code", LanguageHelper.CurrentLangId); }
        }

        public static string InspectionMarking
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "InspectionMarking", "Inspection marking", LanguageHelper.CurrentLangId); }
        }

        public static string RestoreSelected
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "RestoreSelected", "Restore selected", LanguageHelper.CurrentLangId); }
        }

        public static string InspectionComparison
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "InspectionComparison", "Inspection comparison", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// Key and English wording differ here: the key is InspectionComparisonList while the
        /// wording is the shorter "Inspection list", so searching by the displayed text will not
        /// turn up the key.
        /// </summary>
        public static string InspectionComparisonList
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "InspectionComparisonList", "Inspection list", LanguageHelper.CurrentLangId); }
        }

        public static string InspectionComparisonResult
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "InspectionComparisonResult", "Inspection comparison result", LanguageHelper.CurrentLangId); }
        }

        public static string CopyProject
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "CopyProject", "Copy project", LanguageHelper.CurrentLangId); }
        }
    }
}
