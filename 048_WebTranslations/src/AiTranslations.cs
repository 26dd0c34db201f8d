/*
 * Supplies the localized user-interface texts for the AI scan job features, such as grid headers,
 * job statuses and types, skip, error and warning messages, observation class names, threshold
 * settings and tooltips. Each static property makes one call to TORLATIX.Core.Translation.Txt. The
 * call passes the shared CLASS_NAME group, a key, the English wording and the language id that
 * LanguageHelper.CurrentLangId returns at that moment. The class keeps no state besides that
 * constant, so properties can be read in any order. Every read performs the lookup again, because
 * the properties are expression-bodied.
 */
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class AiTranslations
    {
        /// <summary>
        /// Group name passed as the first argument to every lookup in this class, so all entries
        /// below share it. It is a different string from this class's own namespace. Editing it
        /// would point every property at a different set of entries at once. Because it is a const,
        /// its value is fixed at compile time.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.AiTranslations";

        /// <summary>
        /// Every property follows this pattern: each read calls Txt with the group, a key, the
        /// English wording and the current language id, so nothing is cached here and a changed
        /// language id shows on the next read. This key is "TitleNew", not the property name.
        /// Lookups go by the key string alone, so renaming a property keeps its entry, while
        /// editing a key makes it read another one.
        /// </summary>
        public static string Title => TORLATIX.Core.Translation.Txt(CLASS_NAME, "TitleNew", "AI scan jobs browser", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The grid column headers run from here through CreditsBurnStatusGridHeader. Each one uses
        /// a key equal to its property name, so these entries can be found by searching for the
        /// property name.
        /// </summary>
        public static string StatusGridHeader => TORLATIX.Core.Translation.Txt(CLASS_NAME, "StatusGridHeader", "Status", LanguageHelper.CurrentLangId);
        public static string UserNameGridHeader => TORLATIX.Core.Translation.Txt(CLASS_NAME, "UserNameGridHeader", "User name", LanguageHelper.CurrentLangId);
        public static string SewerElementGridHeader => TORLATIX.Core.Translation.Txt(CLASS_NAME, "SewerElementGridHeader", "Element name", LanguageHelper.CurrentLangId);
        public static string StartDateGridHeader => TORLATIX.Core.Translation.Txt(CLASS_NAME, "StartDateGridHeader", "Start date", LanguageHelper.CurrentLangId);
        public static string EndDateGridHeader => TORLATIX.Core.Translation.Txt(CLASS_NAME, "EndDateGridHeader", "End date", LanguageHelper.CurrentLangId);
        public static string EngineGridHeader => TORLATIX.Core.Translation.Txt(CLASS_NAME, "EngineGridHeader", "Engine", LanguageHelper.CurrentLangId);
        public static string MediaNameGridHeader => TORLATIX.Core.Translation.Txt(CLASS_NAME, "MediaNameGridHeader", "Media name", LanguageHelper.CurrentLangId);
        public static string MediaSizeGridHeader => TORLATIX.Core.Translation.Txt(CLASS_NAME, "MediaSizeGridHeader", "Media size", LanguageHelper.CurrentLangId);
        public static string DistanceScannedGridHeader => TORLATIX.Core.Translation.Txt(CLASS_NAME, "DistanceScannedGridHeader", "Distance scanned", LanguageHelper.CurrentLangId);
        public static string CreditsBurnStatusGridHeader => TORLATIX.Core.Translation.Txt(CLASS_NAME, "CreditsBurnStatusGridHeader", "Credits burn status", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The browser command and filter labels begin here. AllScanJobs reads key "AllScanJobs"
        /// but its English wording is the single word "All", so the translated entry holds only
        /// that word.
        /// </summary>
        public static string ClearJobsHistory => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ClearJobsHistory", "Clear history", LanguageHelper.CurrentLangId);
        public static string Refresh => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Refresh", "Refresh", LanguageHelper.CurrentLangId);
        public static string AllScanJobs => TORLATIX.Core.Translation.Txt(CLASS_NAME, "AllScanJobs", "All", LanguageHelper.CurrentLangId);
        public static string CloseJobBrowser => TORLATIX.Core.Translation.Txt(CLASS_NAME, "CloseJobBrowser", "Close", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The key is "ScanJobTypePicker", without the Title suffix that the property name has.
        /// AiScanJobTypeTitle further down has the same English wording under a separate key, so
        /// the two entries are translated independently and can differ.
        /// </summary>
        public static string ScanJobTypePickerTitle => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ScanJobTypePicker", "Scan job type", LanguageHelper.CurrentLangId);
        public static string IncludeExpiredScanJobs => TORLATIX.Core.Translation.Txt(CLASS_NAME, "IncludeExpiredScanJobs", "Include expired", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The English wording ties the unavailability to missing meta codes in the current
        /// standard. The class does not check this condition itself; it only returns the text.
        /// </summary>
        public static string FeatureNotAvailable => TORLATIX.Core.Translation.Txt(CLASS_NAME, "FeatureNotAvailable", "This feature is not supported in this standard due to the absence of meta codes", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The four re-add texts cover a tooltip and three outcomes. This entry's key matches its
        /// property name, but the next one does not.
        /// </summary>
        public static string ReaddAIResultsTitle => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ReaddAIResultsTitle", "Click to readd AI inspection", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Reads key "ReaddAIResultsUnavailable2", so the entry that is shown is the one stored
        /// under the suffixed key and not under the plain property name.
        /// </summary>
        public static string ReaddAIResultsUnavailable => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ReaddAIResultsUnavailable2", "Scan results are no longer available", LanguageHelper.CurrentLangId);
        public static string ReaddAIResultsJobNoLongerAvailable => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ReaddAIResultsJobNoLongerAvailable", "Source inspection is no longer available", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Reads the suffixed key "ReaddAIResultsSuccess2", following the same rule as
        /// ReaddAIResultsUnavailable above.
        /// </summary>
        public static string ReaddAIResultsSuccess => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ReaddAIResultsSuccess2", "Inspection has been readded", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The three enqueue result texts contain the literal token [count], and nothing in this
        /// class replaces it. For example, Replace("[count]", "3") on the English result gives
        /// "...enqueued successfully for 3 items". If a translated entry drops or alters the token,
        /// there is nothing left to replace.
        /// </summary>
        public static string ScanJobEnqueuedSuccessfully => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ScanJobEnqueuedSuccessfully", "AI scan job has been enqueued successfully for [count] items", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Reads key "ScanJobEnqueueSkipped2", not the property name, and also carries the [count]
        /// token. The English text invites a click for details.
        /// </summary>
        public static string ScanJobEnqueueSkipped => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ScanJobEnqueueSkipped2", "AI scan job has been skipped for [count] items. Click here to show details", LanguageHelper.CurrentLangId);
        public static string ScanJobEnqueueFailed => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ScanJobEnqueueFailed", "AI scan job has failed for [count] items", LanguageHelper.CurrentLangId);
        public static string ScanJobSucceeded => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ScanJobSucceeded", "AI scan job has succeeded", LanguageHelper.CurrentLangId);
        public static string ScanJobFailed => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ScanJobFailed", "AI scan job has failed", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Holds the whole multi-sentence credit message in a single entry, including the "Click
        /// here" prompt, so the complete message is translated as one unit.
        /// </summary>
        public static string ScanJobFailedCreditBurn => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ScanJobFailedCreditBurn", "You do not have enough AI credits to view the AI Fast Scan results. Click here to buy more credits. Your AI scan data is stored for two weeks, after this time, it will be deleted.", LanguageHelper.CurrentLangId);
        public static string ScanJobNoClassesProvided => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ScanJobNoClassesProvided", "No observation class selected, enqued jobs have been skipped", LanguageHelper.CurrentLangId);	
        /// <summary>
        /// Eight job status labels run from here through ScanJobStatusStarting. This property reads
        /// key "ScanJobStatusInQueue" with the wording "In queue", so its translation lives under
        /// that key and not under "ScanJobStatusNew".
        /// </summary>
        public static string ScanJobStatusNew => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ScanJobStatusInQueue", "In queue", LanguageHelper.CurrentLangId);
        public static string ScanJobStatusProcessing => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ScanJobStatusProcessing", "Processing", LanguageHelper.CurrentLangId);
        public static string ScanJobStatusCompleted => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ScanJobStatusCompleted", "Completed", LanguageHelper.CurrentLangId);
        public static string ScanJobStatusFailed => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ScanJobStatusFailed", "Failed", LanguageHelper.CurrentLangId);
        public static string ScanJobStatusCancelled => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ScanJobStatusCancelled", "Cancelled", LanguageHelper.CurrentLangId);
        public static string ScanJobStatusRunnable => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ScanJobStatusRunnable", "Runnable", LanguageHelper.CurrentLangId);
        public static string ScanJobStatusPending => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ScanJobStatusPending", "Pending", LanguageHelper.CurrentLangId);
        public static string ScanJobStatusStarting => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ScanJobStatusStarting", "Starting", LanguageHelper.CurrentLangId);
        /// <summary>
        /// There are two inspection origin labels, one general and one specific to AI Fast Scan.
        /// They are separate keys, so each can be worded on its own.
        /// </summary>
        public static string InspectionGeneratedByAI => TORLATIX.Core.Translation.Txt(CLASS_NAME, "InspectionGeneratedByAI", "AI-generated inspection", LanguageHelper.CurrentLangId);
        public static string InspectionGeneratedByAIFastScan => TORLATIX.Core.Translation.Txt(CLASS_NAME, "InspectionGeneratedByAIFastScan", "Inspection automatically generated by AI Fast Scan", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The English wording ends with a colon, so whatever follows it on screen has to be
        /// appended to the returned string.
        /// </summary>
        public static string AiScanJobStatus => TORLATIX.Core.Translation.Txt(CLASS_NAME, "AiScanJobStatus", "AI scan job status:", LanguageHelper.CurrentLangId);
        public static string AiScanJobIsRunning => TORLATIX.Core.Translation.Txt(CLASS_NAME, "AiScanJobIsRunning", "AI scan job is running", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The job type names start here. FullScanAiSJobType and FastScanAiSJobType use keys that
        /// repeat the AiS part of their property names. Since the lookup matches the key string, a
        /// change made only to a property name leaves the entry it reads unchanged.
        /// </summary>
        public static string AiScanJobTypeTitle => TORLATIX.Core.Translation.Txt(CLASS_NAME, "AiScanJobTypeTitle", "Scan job type", LanguageHelper.CurrentLangId);
        public static string FullScanAiSJobType => TORLATIX.Core.Translation.Txt(CLASS_NAME, "FullScanAiSJobType", "AI Full Scan", LanguageHelper.CurrentLangId);
        public static string FastScanAiSJobType => TORLATIX.Core.Translation.Txt(CLASS_NAME, "FastScanAiSJobType", "AI Fast Scan", LanguageHelper.CurrentLangId);		
        public static string ReconstructionJobType => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ReconstructionJobType", "Reconstruction", LanguageHelper.CurrentLangId);
        public static string PartsDetectionJobType => TORLATIX.Core.Translation.Txt(CLASS_NAME, "PartsDetectionJobType", "Parts detection", LanguageHelper.CurrentLangId);
        public static string PanoramoJobType => TORLATIX.Core.Translation.Txt(CLASS_NAME, "PanoramoJobType", "Panoramo", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Error heading, followed by the error texts from ScanJobUnknownRuntimeError through
        /// ScanJobWebProcessingError. The generic words None, Success and Fail sit between them and
        /// share the same group.
        /// </summary>
        public static string ScanJobErrorTitle => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ScanJobErrorTitle", "Error", LanguageHelper.CurrentLangId);
        public static string None => TORLATIX.Core.Translation.Txt(CLASS_NAME, "None", "None", LanguageHelper.CurrentLangId);
        public static string Success => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Success", "Success", LanguageHelper.CurrentLangId);
        public static string Fail => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Fail", "Fail", LanguageHelper.CurrentLangId);
        public static string ScanJobUnknownRuntimeError => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ScanJobUnknownRuntimeError", "Unknown runtime error", LanguageHelper.CurrentLangId);
        public static string ScanJobDownloadInputError => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ScanJobDownloadInputError", "Download input error", LanguageHelper.CurrentLangId);
        public static string ScanJobDistanceDetectionFailed => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ScanJobDistanceDetectionFailed", "Distance detection failed", LanguageHelper.CurrentLangId);
        public static string ScanJobInvalidSourceFile => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ScanJobInvalidSourceFile", "Invalid source file", LanguageHelper.CurrentLangId);
        public static string ScanJobInvalidIndexFile => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ScanJobInvalidIndexFile", "Invalid index file", LanguageHelper.CurrentLangId);
        public static string ScanJobProcessingError => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ScanJobProcessingError", "Processing error occurred", LanguageHelper.CurrentLangId);
        public static string ScanJobWebProcessingError => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ScanJobWebProcessingError", "Failed to add job results to project", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The warning heading and four warning texts follow. ScanJobPoorQualityVideo reads key
        /// "ScanJobPoorQualityVideo2", unlike its neighbours whose keys equal their property names.
        /// </summary>
        public static string ScanJobWarningTitle => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ScanJobWarningTitle", "Warning", LanguageHelper.CurrentLangId);
        public static string ScanJobHighInvalidFramesRatio => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ScanJobHighInvalidFramesRatio", "Some parts of the video may not look like pipe", LanguageHelper.CurrentLangId);
        public static string ScanJobPoorQualityDistanceDetection => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ScanJobPoorQualityDistanceDetection", "Poor quality distance detection", LanguageHelper.CurrentLangId);
        public static string ScanJobVideoTooShort => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ScanJobVideoTooShort", "Video is too short", LanguageHelper.CurrentLangId);
        public static string ScanJobPoorQualityVideo => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ScanJobPoorQualityVideo2", "Low video resolution may affect results", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The column title is just "AI". The two tooltips that follow are separate for sections
        /// and laterals, so each element kind has its own entry.
        /// </summary>
        public static string ElementHasAiInspectionColumnTitle => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ElementHasAiInspectionColumnTitle", "AI", LanguageHelper.CurrentLangId);
        public static string SectionHasAiInspectionTooltip => TORLATIX.Core.Translation.Txt(CLASS_NAME, "SectionHasAiInspectionTooltip", "This section has an inspection made by AI", LanguageHelper.CurrentLangId);
        public static string LateralHasAiInspectionTooltip => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LateralHasAiInspectionTooltip", "This lateral has an inspection made by AI", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The three action button labels for an AI observation have ordinary keys equal to their
        /// property names.
        /// </summary>
        public static string AiObservationConfirmBtn => TORLATIX.Core.Translation.Txt(CLASS_NAME, "AiObservationConfirmBtn", "Ok", LanguageHelper.CurrentLangId);
        public static string AiObservationModifyBtn => TORLATIX.Core.Translation.Txt(CLASS_NAME, "AiObservationModifyBtn", "Modify", LanguageHelper.CurrentLangId);
        public static string AiObservationDeleteBtn => TORLATIX.Core.Translation.Txt(CLASS_NAME, "AiObservationDeleteBtn", "Delete", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The skip reason texts begin here. InvalidDiameter and DiameterTooSmall are distinct
        /// entries with different wording, so each can be shown for its own reason.
        /// </summary>
        public static string AiJobSkippedUnknown => TORLATIX.Core.Translation.Txt(CLASS_NAME, "AiJobSkippedUnknown", "Unknown reason", LanguageHelper.CurrentLangId);
        public static string AiJobSkippedInvalidDiameter => TORLATIX.Core.Translation.Txt(CLASS_NAME, "AiJobSkippedInvalidDiameter", "Pipe diameter is incorrect", LanguageHelper.CurrentLangId);
        public static string AiJobSkippedNoMedia => TORLATIX.Core.Translation.Txt(CLASS_NAME, "AiJobSkippedNoMedia", "No video or ScanEx available", LanguageHelper.CurrentLangId);
        public static string AiJobSkippedNoInspection => TORLATIX.Core.Translation.Txt(CLASS_NAME, "AiJobSkippedNoInspection", "No valid inspection", LanguageHelper.CurrentLangId);
        public static string AiJobSkippedDiameterTooSmall => TORLATIX.Core.Translation.Txt(CLASS_NAME, "AiJobSkippedDiameterTooSmall", "Pipe diameter cannot be empty or lesser or equal to 0", LanguageHelper.CurrentLangId);
        public static string AiJobSkippedNoLicense => TORLATIX.Core.Translation.Txt(CLASS_NAME, "AiJobSkippedNoLicense", "No AI license", LanguageHelper.CurrentLangId);
        public static string AiJobSkippedInvalidSectionLength => TORLATIX.Core.Translation.Txt(CLASS_NAME, "AiJobSkippedInvalidSectionLength", "To run AI Fast Scan you need to enter correct total length of the section", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The credits reason is split across two keys: a statement and a separate "Click here"
        /// sentence. Each part is therefore looked up and translated on its own.
        /// AiJobSkippedScanExNotConverted and its "2" partner below are split the same way.
        /// </summary>
        public static string AiJobSkippedNotEnoughCredits => TORLATIX.Core.Translation.Txt(CLASS_NAME, "AiJobSkippedNotEnoughCredits", "You do not have enough credits to run this scan.", LanguageHelper.CurrentLangId);
        public static string AiJobSkippedNotEnoughCredits2 => TORLATIX.Core.Translation.Txt(CLASS_NAME, "AiJobSkippedNotEnoughCredits2", "Click here to buy more credits.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This is the statement half of the ScanEx conversion reason. Its "Click here" half is
        /// stored under the separate key "AiJobSkippedScanExNotConverted2".
        /// </summary>
        public static string AiJobSkippedScanExNotConverted => TORLATIX.Core.Translation.Txt(CLASS_NAME, "AiJobSkippedScanExNotConverted", "ScanEx has not been converted for web usage or lacks needed files.", LanguageHelper.CurrentLangId);
        public static string AiJobSkippedScanExNotConverted2 => TORLATIX.Core.Translation.Txt(CLASS_NAME, "AiJobSkippedScanExNotConverted2", "Click here to convert all of this project's ScanEx data.", LanguageHelper.CurrentLangId);
        public static string AiJobSkippedNoScanExLicense => TORLATIX.Core.Translation.Txt(CLASS_NAME, "AiJobSkippedNoScanExLicense", "No available video, scan could be ran on the ScanEx files, but additional ScanEx license is required", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The title and two column headers of the skipped jobs details browser each read their own
        /// key.
        /// </summary>
        public static string AiJobSkippedBrowserTitle => TORLATIX.Core.Translation.Txt(CLASS_NAME, "AiJobSkippedBrowserTitle", "Skipped AI scan jobs details", LanguageHelper.CurrentLangId);
        public static string AiJobSkippedBrowserElementHeader => TORLATIX.Core.Translation.Txt(CLASS_NAME, "AiJobSkippedBrowserElementHeader", "Sewer Element", LanguageHelper.CurrentLangId);
        public static string AiJobSkippedBrowserReasonHeader => TORLATIX.Core.Translation.Txt(CLASS_NAME, "AiJobSkippedBrowserReasonHeader", "Reason", LanguageHelper.CurrentLangId);
        public static string ViewDetails => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ViewDetails", "View details", LanguageHelper.CurrentLangId);       
        /// <summary>
        /// Defect severity, contour settings and contour opacity labels follow, each under a key
        /// equal to its property name.
        /// </summary>
        public static string DefectSeverity => TORLATIX.Core.Translation.Txt(CLASS_NAME, "DefectSeverity", "Defect severity", LanguageHelper.CurrentLangId);
        public static string ContourSettingsTitle => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ContourSettingsTitle", "Options", LanguageHelper.CurrentLangId);
        public static string ContourOpacity => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ContourOpacity", "Contour opacity", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The score label and its tooltip are two separate entries. The tooltip describes the
        /// score as the assistant's confidence that a defect is detected correctly.
        /// </summary>
        public static string AIScore => TORLATIX.Core.Translation.Txt(CLASS_NAME, "AIScore", "AI Score", LanguageHelper.CurrentLangId);
        public static string AIScoreTooltip => TORLATIX.Core.Translation.Txt(CLASS_NAME, "AIScoreTooltip", "The confidence level of our AI Assistant that the defect is detected correctly", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The property names here carry the same "2" suffix as their keys, unlike the re-add and
        /// threshold entries, where only the key is suffixed.
        /// </summary>
        public static string SendInspectionToAI2 => TORLATIX.Core.Translation.Txt(CLASS_NAME, "SendInspectionToAI2", "Send to AI Training Portal", LanguageHelper.CurrentLangId);
        public static string InspectionSentToAiSuccess2 => TORLATIX.Core.Translation.Txt(CLASS_NAME, "InspectionSentToAiSuccess2", "Inspection has been sent to the AI Training Portal", LanguageHelper.CurrentLangId);
        public static string InspectionNotSentToAi => TORLATIX.Core.Translation.Txt(CLASS_NAME, "InspectionNotSentToAi", "Inspection has been rejected", LanguageHelper.CurrentLangId);
        public static string InspectionSentToAiFail => TORLATIX.Core.Translation.Txt(CLASS_NAME, "InspectionSentToAiFail", "Unexpected error, could not send the inspection", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The sensitivity and threshold texts start here. The three description properties below
        /// have no suffix, but they read keys ending in "2" or "3".
        /// </summary>
        public static string ThresholdSensitivityTitle => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ThresholdSensitivityTitle", "Sensitivity", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Reads key "ThresholdSensitivityDescription2". The wording says that higher values make
        /// adding an observation more likely.
        /// </summary>
        public static string ThresholdSensitivityDescription => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ThresholdSensitivityDescription2", "Adjust the probability levels of adding Al detections in main defect classes. The higher the value, the more likely an observation will be added.", LanguageHelper.CurrentLangId);
        public static string ThresholdCameraFacingPipeTitle => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ThresholdCameraFacingPipeTitle", "Threshold (camera facing pipe)", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Reads key "ThresholdCameraFacingPipeDescription3". The wording also says the setting can
        /// be switched off to hide that class.
        /// </summary>
        public static string ThresholdCameraFacingPipeDescription => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ThresholdCameraFacingPipeDescription3", "Adjust the frequency — the higher value, the more observations of that class will be added. Switch off to stop displaying observations of that type.", LanguageHelper.CurrentLangId);
        public static string ThresholdCameraFacingWallTitle => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ThresholdCameraFacingWallTitle", "Threshold (camera facing wall)", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Reads key "ThresholdCameraFacingWallDescription3". Its English wording is a separate
        /// string from the pipe-facing one, so the two can diverge.
        /// </summary>
        public static string ThresholdCameraFacingWallDescription => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ThresholdCameraFacingWallDescription3", "AdJust the frequency - the higher value, the more observations of that class will be added. Switch off to stop displaying observations of that type.", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Fourteen observation class names run from here through ObservationClassSurfaceDamage.
        /// Each uses a key equal to its property name.
        /// </summary>
        public static string ObservationClassCrack => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ObservationClassCrack", "Crack", LanguageHelper.CurrentLangId);
        public static string ObservationClassFracture => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ObservationClassFracture", "Fracture", LanguageHelper.CurrentLangId);
        public static string ObservationClassHole => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ObservationClassHole", "Hole", LanguageHelper.CurrentLangId);
        public static string ObservationClassBroken => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ObservationClassBroken", "Broken", LanguageHelper.CurrentLangId);
        public static string ObservationClassDeformed => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ObservationClassDeformed", "Deformed", LanguageHelper.CurrentLangId);
        public static string ObservationClassJoint => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ObservationClassJoint", "Joint", LanguageHelper.CurrentLangId);
        public static string ObservationClassRoots => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ObservationClassRoots", "Roots", LanguageHelper.CurrentLangId);
        public static string ObservationClassAttachedDeposits => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ObservationClassAttachedDeposits", "Attached Deposits", LanguageHelper.CurrentLangId);
        public static string ObservationClassSettledDeposits => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ObservationClassSettledDeposits", "Settled Deposits", LanguageHelper.CurrentLangId);
        public static string ObservationClassObstruction => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ObservationClassObstruction", "Obstruction", LanguageHelper.CurrentLangId);
        public static string ObservationClassBend => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ObservationClassBend", "Bend", LanguageHelper.CurrentLangId);
        public static string ObservationClassTap => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ObservationClassTap", "Tap", LanguageHelper.CurrentLangId);
        public static string ObservationClassInfiltration => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ObservationClassInfiltration", "Infiltration", LanguageHelper.CurrentLangId);
        public static string ObservationClassSurfaceDamage => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ObservationClassSurfaceDamage", "Surface Damage", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Less, More and Display are short generic words kept in this group under keys equal to
        /// their property names.
        /// </summary>
        public static string Less => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Less", "Less", LanguageHelper.CurrentLangId);
        public static string More => TORLATIX.Core.Translation.Txt(CLASS_NAME, "More", "More", LanguageHelper.CurrentLangId);
        public static string Display => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Display", "Display", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The property name and its key share the same spelling, while the English wording reads
        /// "Successfully". The lookup matches the key, so that is the spelling the translation
        /// entry is stored under.
        /// </summary>
        public static string SuccesfullySavedAISettings => TORLATIX.Core.Translation.Txt(CLASS_NAME, "SuccesfullySavedAISettings", "Successfully saved AI settings", LanguageHelper.CurrentLangId);
        public static string ResetToDefault => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ResetToDefault", "Reset to default", LanguageHelper.CurrentLangId);
        /// <summary>
        /// There are three scan state tooltips. The keys repeat the TootTip spelling of the
        /// property names, so renaming only the properties would leave the entries that are read
        /// unchanged.
        /// </summary>
        public static string TootTipScanProcessing => TORLATIX.Core.Translation.Txt(CLASS_NAME, "TootTipScanProcessing", "AI Scan in progress", LanguageHelper.CurrentLangId);
        public static string TootTipScanFailed => TORLATIX.Core.Translation.Txt(CLASS_NAME, "TootTipScanFailed", "AI Scan failed", LanguageHelper.CurrentLangId);
        public static string TootTipScanCompleted => TORLATIX.Core.Translation.Txt(CLASS_NAME, "TootTipScanCompleted", "AI Scan completed", LanguageHelper.CurrentLangId);
    }
}
