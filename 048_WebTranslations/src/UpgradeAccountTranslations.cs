/*
 * Supplies the localized strings for the account upgrade and AI credits purchase screens as
 * read-only static properties. Every getter forwards to TORLATIX.Core.Translation.Txt with the
 * same CLASS_NAME, a per-string key, the English wording and LanguageHelper.CurrentLangId, so
 * nothing is stored here and each read asks for the language current at that moment. No getter
 * depends on another, and there is no required order of calls. Some texts carry bracketed tokens
 * such as [currency], [hostingSize] or [hostingPrice]; no getter here fills them in, so the code
 * reading them has to replace them.
 */
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class UpgradeAccountTranslations
    {
        /// <summary>
        /// Sent as the first argument of every Txt call in this class, alongside each key. The
        /// string does not match the Web.Translations namespace the class is declared in, so moving
        /// or renaming the class leaves every lookup unchanged. Editing this value changes the
        /// lookup for every property below at once.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.UpgradeAccountTranslations";

        /// <summary>
        /// Every property here has the same shape: a getter with no backing field that calls Txt on
        /// each read. Two reads can therefore give different text if LanguageHelper.CurrentLangId
        /// changes between them, and a copy kept by a caller will not follow a later language
        /// change.
        /// </summary>
        public static string UpgradeTitle
        {
            get
            {
                // The second argument is the lookup key and the third is the English wording. Here
                // that is key UpgradeTitle with the text Upgrade account, together with whatever
                // language id is current when the getter runs.
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UpgradeTitle", "Upgrade account", LanguageHelper.CurrentLangId);
            }
        }

        public static string CloudStorageHeader
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "CloudStorageHeader", "My cloud storage", LanguageHelper.CurrentLangId);
            }
        }

        public static string ChooseLicenseHeader
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ChooseLicenseHeader", "Choose license", LanguageHelper.CurrentLangId);
            }
        }

        public static string FlexSeatHeader
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "FlexSeatHeader", "Flex seat", LanguageHelper.CurrentLangId);
            }
        }

        public static string StorageHeader
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "StorageHeader", "Storage", LanguageHelper.CurrentLangId);
            }
        }

        /// <summary>
        /// StorageHeader2 is a key of its own, separate from StorageHeader above. Nothing in the
        /// code links the two, so each gets its own translation entry.
        /// </summary>
        public static string StorageHeader2
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "StorageHeader2", "Additional storage", LanguageHelper.CurrentLangId);
            }
        }

        public static string CurrencyLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "CurrencyLabel", "Currency", LanguageHelper.CurrentLangId);
            }
        }

        /// <summary>
        /// Returned in lower case exactly as given and without any number. Any count shown next to
        /// it has to come from the caller.
        /// </summary>
        public static string SeatsLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "SeatsLabel", "seats", LanguageHelper.CurrentLangId);
            }
        }

        /// <summary>
        /// Includes the per month wording, while VatOnlyLabel further down carries only the (+ VAT)
        /// part. Choosing between the two decides whether a price reads as monthly.
        /// </summary>
        public static string SummaryLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "SummaryLabel", "(+ VAT) per month", LanguageHelper.CurrentLangId);
            }
        }

        public static string UpgradeBlockedHeader
        {
            get
            {
                // The key passed is UpgradeBlockedHeader3, not the property name, and lookups
                // follow the key string. Renaming the property keeps existing translations, but
                // changing the key string points the lookup at a different entry. The sentence
                // stops at contact, leaving the contact detail for the caller to append.
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UpgradeBlockedHeader3", "To upgrade your account please contact", LanguageHelper.CurrentLangId);
            }
        }

        public static string AIShopBlockedHeader
        {
            get
            {
                // Same split as UpgradeBlockedHeader: the key ends in 2 while the property name
                // does not, and the sentence also ends before the contact detail.
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "AIShopBlockedHeader2", "To buy AI credits please contact", LanguageHelper.CurrentLangId);
            }
        }


        public static string MissingCurrencyMessage
        {
            get
            {
                // Contains the literal token [currency], which this getter returns unfilled. A
                // caller replacing it with EUR gets Could not load prices for currency EUR. Please
                // contact the administration.
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "MissingCurrencyMessage", "Could not load prices for currency [currency]. Please contact the administration.", LanguageHelper.CurrentLangId);
            }
        }

        public static string TabCreditsHeader
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "TabCreditsHeader", "AI Credits", LanguageHelper.CurrentLangId);
            }
        }

        public static string MyCreditsHeader
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "MyCreditsHeader", "My credits", LanguageHelper.CurrentLangId);
            }
        }

        public static string AICreditsHeader
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "AICreditsHeader", "Buy additional credits", LanguageHelper.CurrentLangId);
            }
        }

        public static string UnitLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UnitLabel", "Units", LanguageHelper.CurrentLangId);
            }
        }

        /// <summary>
        /// The shorter of the two VAT notes in this class, carrying no time period, unlike
        /// SummaryLabel.
        /// </summary>
        public static string VatOnlyLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "VatOnlyLabel", "(+ VAT)", LanguageHelper.CurrentLangId);
            }
        }

        public static string BuyBtn
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "BuyBtn", "Buy", LanguageHelper.CurrentLangId);
            }
        }

        /// <summary>
        /// MetersLabel and FeetLabel are separate properties with separate keys, and nothing in
        /// this class picks between them. Supporting another unit needs its own property and key.
        /// </summary>
        public static string MetersLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "MetersLabel", "meters", LanguageHelper.CurrentLangId);
            }
        }

        public static string FeetLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "FeetLabel", "feet", LanguageHelper.CurrentLangId);
            }
        }

        public static string GetFreeCreditsBtn
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "GetFreeCreditsBtn", "Try for free", LanguageHelper.CurrentLangId);
            }
        }

        public static string GetFreeCreditsSuccess2
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "GetFreeCreditsSuccess2", "Free credits have been assigned to your account. You can start using AI Scans right now.", LanguageHelper.CurrentLangId);
            }
        }

        /// <summary>
        /// Starts the UpgradeFeature labels, each a plain lookup like the others. Only
        /// UpgradeFeatureHostingLabel and UpgradeFeatureAdditionalStorageLabel below hold tokens
        /// that must be filled.
        /// </summary>
        public static string UpgradeFeaturePriceLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UpgradeFeaturePriceLabel", "Monthly subscription (per seat)", LanguageHelper.CurrentLangId);
            }
        }

        public static string UpgradeFeatureHostingLabel
        {
            get
            {
                // The token [hostingSize] is returned as is. A caller substituting 10 GB gets Data
                // hosting (10 GB).
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UpgradeFeatureHostingLabel", "Data hosting ([hostingSize])", LanguageHelper.CurrentLangId);
            }
        }

        public static string UpgradeFeatureDataSharingLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UpgradeFeatureDataSharingLabel", "Unlimited data sharing", LanguageHelper.CurrentLangId);
            }
        }

        public static string UpgradeFeatureWorkOrderLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UpgradeFeatureWorkOrderLabel", "Work Order Planning", LanguageHelper.CurrentLangId);
            }
        }

        public static string UpgradeFeatureNetworkViewLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UpgradeFeatureNetworkViewLabel", "Consolidated Network View", LanguageHelper.CurrentLangId);
            }
        }

        public static string UpgradeFeatureAccountBrandingLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UpgradeFeatureAccountBrandingLabel", "Account Branding", LanguageHelper.CurrentLangId);
            }
        }

        public static string UpgradeFeatureProjectCreationLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UpgradeFeatureProjectCreationLabel", "Project Creation", LanguageHelper.CurrentLangId);
            }
        }

        public static string UpgradeFeatureMediaBucketLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UpgradeFeatureMediaBucketLabel", "Media Bucket", LanguageHelper.CurrentLangId);
            }
        }

        public static string UpgradeFeatureProjectEditingLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UpgradeFeatureProjectEditingLabel", "Project Editing", LanguageHelper.CurrentLangId);
            }
        }

        public static string UpgradeFeatureDrawingLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UpgradeFeatureDrawingLabel", "Drawing Package", LanguageHelper.CurrentLangId);
            }
        }

        public static string UpgradeFeatureScoringLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UpgradeFeatureScoringLabel", "Scoring", LanguageHelper.CurrentLangId);
            }
        }

        public static string UpgradeFeaturePrintingLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UpgradeFeaturePrintingLabel", "Printing", LanguageHelper.CurrentLangId);
            }
        }

        public static string UpgradeFeatureDataExportLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UpgradeFeatureDataExportLabel", "Data Export (MSCC XML)", LanguageHelper.CurrentLangId);
            }
        }

        public static string UpgradeFeatureValidationLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UpgradeFeatureValidationLabel", "Validation", LanguageHelper.CurrentLangId);
            }
        }

        public static string UpgradeFeatureSearchReplaceLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UpgradeFeatureSearchReplaceLabel", "Search & replace", LanguageHelper.CurrentLangId);
            }
        }

        public static string UpgradeFeatureMediaRenamingLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UpgradeFeatureMediaRenamingLabel", "Media Renaming", LanguageHelper.CurrentLangId);
            }
        }

        public static string UpgradeFeatureMergerLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UpgradeFeatureMergerLabel", "Project Merger", LanguageHelper.CurrentLangId);
            }
        }

        public static string UpgradeFeatureAdditionalStorageLabel
        {
            get
            {
                // Holds two tokens, [hostingSize] and [hostingPrice], and the caller must replace
                // both. Filling them with 50 GB and 10 EUR gives Additional 50 GB (10 EUR). If
                // only one is replaced, the other stays in the text as written.
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UpgradeFeatureAdditionalStorageLabel", "Additional [hostingSize] ([hostingPrice])", LanguageHelper.CurrentLangId);
            }
        }

        /// <summary>
        /// UpgradeFeatureSelectBtn and UpgradeFeatureSelectedBtn are separate keys for the
        /// unselected and selected wording, so each state is translated on its own.
        /// </summary>
        public static string UpgradeFeatureSelectBtn
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UpgradeFeatureSelectBtn", "Select", LanguageHelper.CurrentLangId);
            }
        }

        public static string UpgradeFeatureSelectedBtn
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UpgradeFeatureSelectedBtn", "Selected", LanguageHelper.CurrentLangId);
            }
        }

        public static string UpgradeFeatureFunctionalityHeader
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UpgradeFeatureFunctionalityHeader", "Functionality", LanguageHelper.CurrentLangId);
            }
        }

        public static string UpgradeFeatureCustomThemeLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UpgradeFeatureCustomThemeLabel", "Custom theme", LanguageHelper.CurrentLangId);
            }
        }


        public static string UpgradeFeatureMobileAppLabel
        {
            get
            {
                // The key speaks of a mobile app while the English text names the Manhole App.
                // Translations are matched by the key string UpgradeFeatureMobileAppLabel, not by
                // the wording.
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UpgradeFeatureMobileAppLabel", "Manhole App", LanguageHelper.CurrentLangId);
            }
        }

        public static string UpgradeFeatureAdvancedFilterLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "UpgradeFeatureAdvancedFilterLabel", "Advanced filter and report generator", LanguageHelper.CurrentLangId);
            }
        }

        /// <summary>
        /// Starts the AIFeature labels. They differ from the UpgradeFeature ones only in key prefix
        /// and take the same lookup path.
        /// </summary>
        public static string AIFeatureComputerVisionLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "AIFeatureComputerVisionLabel", "AI computer vision", LanguageHelper.CurrentLangId);
            }
        }

        public static string AIFeatureScanEngineLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "AIFeatureScanEngineLabel", "Cloud scan engine", LanguageHelper.CurrentLangId);
            }
        }

        public static string AIFeatureIndividualVideoLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "AIFeatureIndividualVideoLabel", "Scan individual video", LanguageHelper.CurrentLangId);
            }
        }

        public static string AIFeatureEntireProjectLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "AIFeatureEntireProjectLabel", "Scan entire project", LanguageHelper.CurrentLangId);
            }
        }

        public static string AIFeatureMarkupFeatureLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "AIFeatureMarkupFeatureLabel", "Markup feature severity", LanguageHelper.CurrentLangId);
            }
        }

        public static string AIFeatureOcrLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "AIFeatureOcrLabel", "OCR distance detection", LanguageHelper.CurrentLangId);
            }
        }

        public static string AIFeatureQuickEditLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "AIFeatureQuickEditLabel", "Quick edit detected features", LanguageHelper.CurrentLangId);
            }
        }

        public static string AIFeatureCodeObservationsLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "AIFeatureCodeObservationsLabel", "Code observations", LanguageHelper.CurrentLangId);
            }
        }

        public static string AIFeatureGradeObservationsLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "AIFeatureGradeObservationsLabel", "Grade observations", LanguageHelper.CurrentLangId);
            }
        }

        public static string AIFeatureFeaturePolygonLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "AIFeatureFeaturePolygonLabel", "Photo including feature polygon", LanguageHelper.CurrentLangId);
            }
        }

        /// <summary>
        /// Last entry. A new string follows the same pattern and needs a key not already used under
        /// this CLASS_NAME, since two properties sharing a key would read the same entry.
        /// </summary>
        public static string AIFeaturePhotoLibraryLabel
        {
            get
            {
                return TORLATIX.Core.Translation.Txt(CLASS_NAME, "AIFeaturePhotoLibraryLabel", "QA from photo library", LanguageHelper.CurrentLangId);
            }
        }
    }
}
