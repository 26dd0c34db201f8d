/*
 * Supplies the localized strings for a usage statistics page: the header, form labels, buttons, a
 * notice about used space data, and option texts for choices such as log type, date range, plot
 * type, space unit, application and sewer element type. Each member is a static read-only
 * property. Its getter calls TORLATIX.Core.Translation.Txt with the shared CLASS_NAME, its own
 * key, English wording and LanguageHelper.CurrentLangId. Because the properties are
 * expression-bodied, this class caches nothing, and each read makes a fresh call. The text
 * therefore follows whatever language id is current when it is read. The using directive lets
 * LanguageHelper be named without its namespace.
 */
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class UsageLogsTranslations
    {
        /// <summary>
        /// Passed as the first argument to every Txt call in this class, so all its keys are looked
        /// up under this one name. It is a plain string and does not follow the class's own
        /// namespace (Web.Translations). Renaming or moving the class leaves lookups unchanged, but
        /// editing this value changes the name under which every key below is asked for.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.UsageLogsTranslations";

        /// <summary>
        /// The second argument is the key and the third is the English wording. Editing the wording
        /// does not touch the key. Only the key string, not the property name, decides which entry
        /// Txt is asked for. Here they match, but several further down do not.
        /// </summary>
        public static string MessageOldDataNotAvailable => TORLATIX.Core.Translation.Txt(CLASS_NAME, "MessageOldDataNotAvailable", "Please note that used space statistics are only recently collected so they will not be displayed from distant past", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The key "Header" is also used by UserNotConfiguredForWebTranslations. The two lookups
        /// are told apart only by their different CLASS_NAME values.
        /// </summary>
        public static string Header => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Header", "Usage Statistics", LanguageHelper.CurrentLangId);
        public static string LabelDateFrom => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelDateFrom", "Date From", LanguageHelper.CurrentLangId);
        public static string LabelDateTo => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelDateTo", "Date To", LanguageHelper.CurrentLangId);
        public static string LabelLogType => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelLogType", "Log Type", LanguageHelper.CurrentLangId);
        public static string LabelDisplayRange => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelDisplayRange", "Display Range", LanguageHelper.CurrentLangId);
        public static string LabelSeriesCount => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelSeriesCount", "Series Count", LanguageHelper.CurrentLangId);
        public static string LabelApplication => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelApplication", "Application", LanguageHelper.CurrentLangId);
        public static string LabelNewProject => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelNewProject", "New Project", LanguageHelper.CurrentLangId);
        public static string LabelDataType => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelDataType", "Data Type", LanguageHelper.CurrentLangId);
        public static string LabelPlotType => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelPlotType", "Plot Type", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The key passed here begins with a lower-case "l", unlike the property name. Changing it
        /// to match the property would ask Txt for a different key.
        /// </summary>
        public static string LabelSpaceUnit => TORLATIX.Core.Translation.Txt(CLASS_NAME, "labelSpaceUnit", "Space Unit", LanguageHelper.CurrentLangId);
        public static string LabelNoResults => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelNoResults", "No results to display", LanguageHelper.CurrentLangId);
        public static string LabelUser => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelUser", "User", LanguageHelper.CurrentLangId);
        public static string LabelWeek => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelWeek", "Week", LanguageHelper.CurrentLangId);
        public static string LabelOthers => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LabelOthers", "Others", LanguageHelper.CurrentLangId);

        public static string ButtonDraw => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ButtonDraw", "Draw", LanguageHelper.CurrentLangId);
        public static string ButtonExportToCsv => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ButtonExportToCsv", "Export to CSV", LanguageHelper.CurrentLangId);
        /// <summary>
        /// UsageOptionAll, OptionNewProjectAll and OptionUserAll share the English "All" but use
        /// three keys. Each list's "All" can therefore carry its own translation.
        /// </summary>
        public static string UsageOptionAll => TORLATIX.Core.Translation.Txt(CLASS_NAME, "UsageOptionAll", "All", LanguageHelper.CurrentLangId);
        public static string OptionNewProjectAll => TORLATIX.Core.Translation.Txt(CLASS_NAME, "OptionNewProjectAll", "All", LanguageHelper.CurrentLangId);
        public static string OptionNewProjectOnlyNew => TORLATIX.Core.Translation.Txt(CLASS_NAME, "OptionNewProjectOnlyNew", "Only new", LanguageHelper.CurrentLangId);
        public static string OptionNewProjectOnlyUpdate => TORLATIX.Core.Translation.Txt(CLASS_NAME, "OptionNewProjectOnlyUpdate", "Only Update", LanguageHelper.CurrentLangId);
        public static string OptionPlotTypeLine => TORLATIX.Core.Translation.Txt(CLASS_NAME, "OptionPlotTypeLine", "Line", LanguageHelper.CurrentLangId);
        public static string OptionPlotTypeBar => TORLATIX.Core.Translation.Txt(CLASS_NAME, "OptionPlotTypeBar", "Bar", LanguageHelper.CurrentLangId);
        public static string OptionUserAll => TORLATIX.Core.Translation.Txt(CLASS_NAME, "OptionUserAll", "All", LanguageHelper.CurrentLangId);
        public static string OptionUserGuest => TORLATIX.Core.Translation.Txt(CLASS_NAME, "OptionUserGuest", "Guest", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The log type keys from here on mostly start with "OptionUsageLogType", while the
        /// property names start with "OptionLogType". Txt receives the key as written here.
        /// </summary>
        public static string OptionLogTypeProjectUploaded => TORLATIX.Core.Translation.Txt(CLASS_NAME, "OptionUsageLogTypeProjectUploaded", "Uploaded Projects", LanguageHelper.CurrentLangId);
        public static string OptionLogTypeDeletedPoject => TORLATIX.Core.Translation.Txt(CLASS_NAME, "OptionUsageLogTypeDeletedPoject", "Deleted Projects", LanguageHelper.CurrentLangId);
        public static string OptionLogTypeUserLogin => TORLATIX.Core.Translation.Txt(CLASS_NAME, "OptionUsageLogTypeUserLogin", "Users Logins", LanguageHelper.CurrentLangId);
        public static string OptionLogTypeOpenProject => TORLATIX.Core.Translation.Txt(CLASS_NAME, "OptionUsageLogTypeOpenProject", "Projects Opened", LanguageHelper.CurrentLangId);
        public static string OptionLogTypeLimitWarning => TORLATIX.Core.Translation.Txt(CLASS_NAME, "OptionUsageLogTypeLimitWarning", "Limit Warning", LanguageHelper.CurrentLangId);
        public static string OptionLogTypeUsedSpace => TORLATIX.Core.Translation.Txt(CLASS_NAME, "OptionUsageLogTypeUsedSpace", "Used Space", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The keys of this entry and the next two spell "AI" in capitals, while the property names
        /// use "Ai". The lookup uses the key as written.
        /// </summary>
        public static string OptionLogTypeAiScans => TORLATIX.Core.Translation.Txt(CLASS_NAME, "OptionLogTypeAIScans", "AI Inspections Processed", LanguageHelper.CurrentLangId);
        public static string OptionLogTypeAiCreditsUsed => TORLATIX.Core.Translation.Txt(CLASS_NAME, "OptionLogTypeAICreditsUsed", "AI Distance Processed", LanguageHelper.CurrentLangId);
        public static string OptionLogTypeTotalAiCreditsUsed => TORLATIX.Core.Translation.Txt(CLASS_NAME, "OptionLogTypeTotalAICreditsUsed", "Total AI Distance Processed", LanguageHelper.CurrentLangId);
        public static string OptionLogTypePureAi => TORLATIX.Core.Translation.Txt(CLASS_NAME, "OptionLogTypePureAi", "Number of photos generated by scan", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The approved, removed and modified HITL keys end in "2", so they are distinct keys from
        /// the same names without the suffix. The HITL missed entry below keeps its key without a
        /// suffix.
        /// </summary>
        public static string OptionLogTypeHITLApproved => TORLATIX.Core.Translation.Txt(CLASS_NAME, "OptionLogTypeHITLApproved2", "AI observations approved", LanguageHelper.CurrentLangId);
        public static string OptionLogTypeHITLRemoved => TORLATIX.Core.Translation.Txt(CLASS_NAME, "OptionLogTypeHITLRemoved2", "AI observations removed", LanguageHelper.CurrentLangId);
        public static string OptionLogTypeHITLModified => TORLATIX.Core.Translation.Txt(CLASS_NAME, "OptionLogTypeHITLModified2", "AI observations modified", LanguageHelper.CurrentLangId);
        public static string OptionLogTypeHITLMissed => TORLATIX.Core.Translation.Txt(CLASS_NAME, "OptionLogTypeHITLMissed", "Observations created after AI scan", LanguageHelper.CurrentLangId);
        public static string OptionDateRangeDay => TORLATIX.Core.Translation.Txt(CLASS_NAME, "OptionDateRangeDay", "Day", LanguageHelper.CurrentLangId);
        public static string OptionDateRangeWeek => TORLATIX.Core.Translation.Txt(CLASS_NAME, "OptionDateRangeWeek", "Week", LanguageHelper.CurrentLangId);
        public static string OptionDateRangeMonth => TORLATIX.Core.Translation.Txt(CLASS_NAME, "OptionDateRangeMonth", "Month", LanguageHelper.CurrentLangId);
        public static string OptionDateRangeYear => TORLATIX.Core.Translation.Txt(CLASS_NAME, "OptionDateRangeYear", "Year", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The space unit options carry only display wording. Any conversion between megabytes,
        /// gigabytes and terabytes is done elsewhere.
        /// </summary>
        public static string OptionSpaceUnitMegaBytes => TORLATIX.Core.Translation.Txt(CLASS_NAME, "OptionSpaceUnitMegaBytes", "Mega Bytes", LanguageHelper.CurrentLangId);
        public static string OptionSpaceUnitGigaBytes => TORLATIX.Core.Translation.Txt(CLASS_NAME, "OptionSpaceUnitGigaBytes", "Giga Bytes", LanguageHelper.CurrentLangId);
        public static string OptionSpaceUnitTeraBytes => TORLATIX.Core.Translation.Txt(CLASS_NAME, "OptionSpaceUnitTeraBytes", "Tera Bytes", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This key and the next one drop "ValvaRia" from the property name and end in "VX" and
        /// "WEB" respectively.
        /// </summary>
        public static string OptionAccessApplicationValvaRiaVX => TORLATIX.Core.Translation.Txt(CLASS_NAME, "OptionAccessApplicationVX", "ValvaRia VX", LanguageHelper.CurrentLangId);
        public static string OptionAccessApplicationValvaRiaWeb => TORLATIX.Core.Translation.Txt(CLASS_NAME, "OptionAccessApplicationWEB", "ValvaRia Web", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The three sewer element options use the codes SEC, NOD and LAT in both property name and
        /// key, with the full word as the English text.
        /// </summary>
        public static string OptionSewerElementTypeSEC => TORLATIX.Core.Translation.Txt(CLASS_NAME, "OptionSewerElementTypeSEC", "Section", LanguageHelper.CurrentLangId);
        public static string OptionSewerElementTypeNOD => TORLATIX.Core.Translation.Txt(CLASS_NAME, "OptionSewerElementTypeNOD", "Node", LanguageHelper.CurrentLangId);
        public static string OptionSewerElementTypeLAT => TORLATIX.Core.Translation.Txt(CLASS_NAME, "OptionSewerElementTypeLAT", "Lateral", LanguageHelper.CurrentLangId);
    }
}
