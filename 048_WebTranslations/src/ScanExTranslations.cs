/*
 * Supplies the ScanEx and Panoramo job texts of the web UI as static read-only properties. Each
 * property calls Translation.Txt with the same CLASS_NAME, its own key, an English wording and
 * LanguageHelper.CurrentLangId. Because the properties are expression-bodied, every read repeats
 * the lookup, and the text follows whatever language id is current at that moment. No state is
 * held here.
 */
using TORLATIX.Core;
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class ScanExTranslations
    {
        /// <summary>
        /// Scope string handed to every lookup below. It does not follow this file's namespace, so
        /// moving or renaming the class leaves the translation keys untouched, while editing this
        /// value would detach every entry below from its stored texts.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.ScanExTranslations";

        public static string ScanExTitle => Translation.Txt(CLASS_NAME, "ScanExTitle", "ScanEx", LanguageHelper.CurrentLangId);
        public static string ConfirmPanoramoJobTitle => Translation.Txt(CLASS_NAME, "ConfirmPanoramoJobTitle", "ScanEx Web Conversion", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The key ends in 2 while the property name does not; the lookup uses the key, so renaming
        /// the property is harmless but changing the key is not. The [creditAmount] token is
        /// returned as written, since this property does not fill it in.
        /// </summary>
        public static string ConfirmPanoramoJobMessage => Translation.Txt(CLASS_NAME, "ConfirmPanoramoJobMessage2", "You have [creditAmount] ScanEx credits left. Confirm ScanEx data preparation for the web", LanguageHelper.CurrentLangId);
        public static string ConfirmConvertAllPanoramoMenu => Translation.Txt(CLASS_NAME, "ConfirmConvertAllPanoramoMenu", "Convert all ScanEx files for web usage", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The property says Overwrite while the key says Override; keep the key as it is, because
        /// the lookup matches on the key.
        /// </summary>
        public static string ConfirmConvertAllPanoramoOverwriteMenu => Translation.Txt(CLASS_NAME, "ConfirmConvertAllPanoramoOverrideMenu", "Convert all ScanEx files for web usage (overwrite all)", LanguageHelper.CurrentLangId);
        public static string PanoramoJobEnqueuedSuccessfully => Translation.Txt(CLASS_NAME, "PanoramoJobEnqueuedSuccessfully", "ScanEx Web preparation has started", LanguageHelper.CurrentLangId);
        public static string PanoramoJobFailed => Translation.Txt(CLASS_NAME, "PanoramoJobFailed", "ScanEx Web preparation has failed", LanguageHelper.CurrentLangId);
        public static string PanoramoJobIsRunning => Translation.Txt(CLASS_NAME, "PanoramoJobIsRunning", "ScanEx is being prepared for the Web", LanguageHelper.CurrentLangId);
        public static string PanoramoJobIsBeingAddedToProject => Translation.Txt(CLASS_NAME, "PanoramoJobIsBeingAddedToProject", "ScanEx files are being added to project", LanguageHelper.CurrentLangId);
        public static string PanoramoJobFinished => Translation.Txt(CLASS_NAME, "PanoramoJobFinished", "ScanEx data preparation has finished", LanguageHelper.CurrentLangId);
        public static string NoPanoramoLicense => Translation.Txt(CLASS_NAME, "NoPanoramoLicense", "This ScanEx observation has not yet been converted and you do not have appropriate license to perform it", LanguageHelper.CurrentLangId);
        public static string Distance => Translation.Txt(CLASS_NAME, "Distance", "Distance", LanguageHelper.CurrentLangId);
        public static string Skip => Translation.Txt(CLASS_NAME, "Skip", "Skip", LanguageHelper.CurrentLangId);
        public static string Angles => Translation.Txt(CLASS_NAME, "Angles", "Angles", LanguageHelper.CurrentLangId);
        public static string Position => Translation.Txt(CLASS_NAME, "Position", "Position", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The Skipped texts give one reason each for a conversion that was not run: no license, a
        /// missing IPF file, a job still running, an earlier completed job, too few credits, or a
        /// rejected submission.
        /// </summary>
        public static string SkippedNoLicense => Translation.Txt(CLASS_NAME, "SkippedNoLicense", "ScanEx conversion has been aborted due to insufficient license", LanguageHelper.CurrentLangId);
        public static string SkippedNoIpfFile => Translation.Txt(CLASS_NAME, "SkippedNoIpfFile", "ScanEx conversion has been aborted due to missing IPF file", LanguageHelper.CurrentLangId);
        public static string SkippedJobInProgress => Translation.Txt(CLASS_NAME, "SkippedJobInProgress", "Could not submit ScanEx Conversion job, please wait for the ongoing job to finish", LanguageHelper.CurrentLangId);
        public static string SkippedFilesAlreadyProcessed => Translation.Txt(CLASS_NAME, "SkippedFilesAlreadyProcessed", "Could not submit conversion job, one was already successfully completed", LanguageHelper.CurrentLangId);
        public static string SkippedNoCredits => Translation.Txt(CLASS_NAME, "SkippedNoCredits", "ScanEx conversion has been aborted due to not enough credits available", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The key is SkippedJobSubmissionFailed, not the property name, and the lookup uses that
        /// key.
        /// </summary>
        public static string JobSubmissionFailed => Translation.Txt(CLASS_NAME, "SkippedJobSubmissionFailed", "ScanEx Conversion was rejected. Please try again after some time or contact support if the problem persists", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The counter texts hold [COUNT] and [TOTAL] tokens that come back unfilled; with 3 and 5
        /// substituted, this line reads Submitted 3 / 5 ScanEx observations.
        /// </summary>
        public static string CountSuccessRate => Translation.Txt(CLASS_NAME, "CountSuccessRate", "Submitted [COUNT] / [TOTAL] ScanEx observations.", LanguageHelper.CurrentLangId);
        public static string CountSkipped => Translation.Txt(CLASS_NAME, "CountSkipped", "[COUNT] files have been skipped.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// These four dash lines match the Skipped reasons one for one, as counts; for example, 2
        /// substituted for [COUNT] gives 2 - no credits.
        /// </summary>
        public static string CountNoFile => Translation.Txt(CLASS_NAME, "CountNoFile", "[COUNT] - missing IPF", LanguageHelper.CurrentLangId);
        public static string CountJobInProgress => Translation.Txt(CLASS_NAME, "CountJobInProgress", "[COUNT] - already being converted", LanguageHelper.CurrentLangId);
        public static string CountNoCredits => Translation.Txt(CLASS_NAME, "CountNoCredits", "[COUNT] - no credits", LanguageHelper.CurrentLangId);
        public static string CountFilesAlreadyProcessed => Translation.Txt(CLASS_NAME, "CountFilesAlreadyProcessed", "[COUNT] - already processed", LanguageHelper.CurrentLangId);
        public static string CountFailed => Translation.Txt(CLASS_NAME, "CountFailed", "[COUNT] failed for unknown reason.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Here [COUNT] stands for a number of credits rather than a number of files.
        /// </summary>
        public static string ConvertAllNotEnoughCredits => Translation.Txt(CLASS_NAME, "ConvertAllNotEnoughCredits", "To run convert all you'll need additional [COUNT] credits", LanguageHelper.CurrentLangId);
    }
}
