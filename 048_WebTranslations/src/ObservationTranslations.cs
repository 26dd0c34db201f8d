/*
 * Provides the observation text shown in the interface as static string properties. Each property
 * calls Translation.Txt with four things: the shared CLASS_NAME, its own key, an English string
 * and the language id read from LanguageHelper.CurrentLangId. Every property is expression-bodied,
 * so the lookup runs again on each read instead of once when the type loads. The result therefore
 * follows whichever language id is current at that moment. The class keeps no state besides the
 * constant, so the order in which properties are read does not matter.
 */
using TORLATIX.Core;
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class ObservationTranslations
    {
        /// <summary>
        /// String literal passed as the first argument to every lookup in this class, so changing
        /// it changes where all of the keys below are looked up, while the properties and keys
        /// themselves stay the same. Because it is a literal, renaming this class does not change
        /// it.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.CompanyBindingModelTranslations";

        /// <summary>
        /// The second argument is the lookup key and the third is the English text for it. Here the
        /// key equals the property name, which holds for every property in this class except
        /// ChangeObservationPhoto.
        /// </summary>
        public static string EditObservation => Translation.Txt(CLASS_NAME, "EditObservation", "Edit observation", LanguageHelper.CurrentLangId);

        public static string AddObservation => Translation.Txt(CLASS_NAME, "AddObservation", "Add observation", LanguageHelper.CurrentLangId);

        public static string DeleteObservation => Translation.Txt(CLASS_NAME, "DeleteObservation", "Delete observation", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The key ends in 1 and so differs from the property name. Only the key string reaches the
        /// lookup, so renaming the property leaves the lookup unchanged, while editing the key
        /// string changes it.
        /// </summary>
        public static string ChangeObservationPhoto => Translation.Txt(CLASS_NAME, "ChangeObservationPhoto1", "Change photo", LanguageHelper.CurrentLangId);

        public static string AddLateral => Translation.Txt(CLASS_NAME, "AddLateral", "Add new lateral", LanguageHelper.CurrentLangId);

        public static string AssignLateral => Translation.Txt(CLASS_NAME, "AssignLateral", "Assign lateral", LanguageHelper.CurrentLangId);

        public static string DeleteLateral => Translation.Txt(CLASS_NAME, "DeleteLateral", "Remove connected lateral", LanguageHelper.CurrentLangId);

        public static string DeleteVideo => Translation.Txt(CLASS_NAME, "DeleteVideo", "Remove video", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The three confirmation questions share a sentence shape but each has its own key, so
        /// each can be worded differently in every language.
        /// </summary>
        public static string DeleteObservationConfirmation => Translation.Txt(CLASS_NAME, "DeleteObservationConfirmation", "Do you really want to delete selected observation?", LanguageHelper.CurrentLangId);

        public static string DeleteObservationMediaConfirmation => Translation.Txt(CLASS_NAME, "DeleteObservationMediaConfirmation", "Do you really want to delete selected media?", LanguageHelper.CurrentLangId);

        public static string DeleteObservationLateralConfirmation => Translation.Txt(CLASS_NAME, "DeleteObservationLateralConfirmation", "Do you really want to delete connected lateral?", LanguageHelper.CurrentLangId);

        public static string CreateObservation => Translation.Txt(CLASS_NAME, "CreateObservation", "Create Observation", LanguageHelper.CurrentLangId);

        public static string CaptureObservationPhoto => Translation.Txt(CLASS_NAME, "CaptureObservationPhoto", "Capture Photo", LanguageHelper.CurrentLangId);

        public static string UpdateObservation => Translation.Txt(CLASS_NAME, "UpdateObservation", "Update Observation", LanguageHelper.CurrentLangId);

        public static string UpdateObservationWithPhoto => Translation.Txt(CLASS_NAME, "UpdateObservationWithPhoto", "Update Photo", LanguageHelper.CurrentLangId);

        public static string GoBack => Translation.Txt(CLASS_NAME, "GoBack", "Go back", LanguageHelper.CurrentLangId);

        public static string UpdateAndReturnToInspectionGallery => Translation.Txt(CLASS_NAME, "UpdateAndReturnToInspectionGallery", "Update and return to inspection gallery", LanguageHelper.CurrentLangId);

        public static string ReturnToInspectionGalleryNoUpdate => Translation.Txt(CLASS_NAME, "ReturnToInspectionGalleryNoUpdate", "Return to inspection gallery without updating", LanguageHelper.CurrentLangId);

        /// <summary>
        /// Short generic labels such as Reset, Next, Cancel and Save are looked up under this
        /// class's CLASS_NAME, not a shared one, so changing their text here affects only lookups
        /// made through this class.
        /// </summary>
        public static string Reset => Translation.Txt(CLASS_NAME, "Reset", "Reset", LanguageHelper.CurrentLangId);

        public static string Next => Translation.Txt(CLASS_NAME, "Next", "Next", LanguageHelper.CurrentLangId);

        public static string Cancel => Translation.Txt(CLASS_NAME, "Cancel", "Cancel", LanguageHelper.CurrentLangId);

        public static string Save => Translation.Txt(CLASS_NAME, "Save", "Save", LanguageHelper.CurrentLangId);

        public static string All => Translation.Txt(CLASS_NAME, "All", "All", LanguageHelper.CurrentLangId);

        public static string ContinuousDefect => Translation.Txt(CLASS_NAME, "ContinuousDefect", "Continuous Defect", LanguageHelper.CurrentLangId);

        public static string Distance => Translation.Txt(CLASS_NAME, "Distance", "Distance", LanguageHelper.CurrentLangId);

        public static string Depth => Translation.Txt(CLASS_NAME, "Depth", "Depth", LanguageHelper.CurrentLangId);

        public static string Search => Translation.Txt(CLASS_NAME, "Search", "Search", LanguageHelper.CurrentLangId);

        public static string OverwriteVideoTitle => Translation.Txt(CLASS_NAME, "OverwriteVideoTitle", "Overwrite an existing video?", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The English text is a complete question with no placeholder token, so callers can show
        /// the returned string as it is, without further formatting.
        /// </summary>
        public static string OverwriteVideoDescription => Translation.Txt(CLASS_NAME, "OverwriteVideoDescription", "Inspection video will be overwritten for first observation. Are you sure you want to continue?", LanguageHelper.CurrentLangId);

        public static string OverwriteVideoYes => Translation.Txt(CLASS_NAME, "OverwriteVideoYes", "Yes, overwrite the video", LanguageHelper.CurrentLangId);

        /// <summary>
        /// This and the Cancel property above both carry the English text Cancel but use different
        /// keys, so they are looked up separately and a language can give them different wording.
        /// </summary>
        public static string OverwriteVideoCancel => Translation.Txt(CLASS_NAME, "OverwriteVideoCancel", "Cancel", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The error strings are returned as text only. This class performs no validation and never
        /// decides when a message applies.
        /// </summary>
        public static string ErrorMissingCode => Translation.Txt(CLASS_NAME, "ErrorMissingCode", "Observation code is required", LanguageHelper.CurrentLangId);

        public static string ErrorMissingParameters => Translation.Txt(CLASS_NAME, "ErrorMissingParameters", "Please fill out all required parameters", LanguageHelper.CurrentLangId);

        public static string ErrorMissingVideo => Translation.Txt(CLASS_NAME, "ErrorMissingVideo", "Video does not exist", LanguageHelper.CurrentLangId);

        public static string PlayerPlayBtn => Translation.Txt(CLASS_NAME, "PlayerPlayBtn", "Play", LanguageHelper.CurrentLangId);

        public static string PlayerStopBtn => Translation.Txt(CLASS_NAME, "PlayerStopBtn", "Stop", LanguageHelper.CurrentLangId);

        public static string PlayerPauseBtn => Translation.Txt(CLASS_NAME, "PlayerPauseBtn", "Pause", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The format advice is part of the English text passed to the lookup, so it belongs to the
        /// translatable string and is not added in code.
        /// </summary>
        public static string PlayerUploadBtn => Translation.Txt(CLASS_NAME, "PlayerUploadBtn", "Upload video. H.264 format recommended.", LanguageHelper.CurrentLangId);

        public static string PlayerSkipSpeedBtn => Translation.Txt(CLASS_NAME, "PlayerSkipSpeedBtn", "Skip speed", LanguageHelper.CurrentLangId);

        public static string PlayerMuteBtn => Translation.Txt(CLASS_NAME, "PlayerMuteBtn", "Mute/Unmute", LanguageHelper.CurrentLangId);

        public static string PlayerSettingsBtn => Translation.Txt(CLASS_NAME, "PlayerSettingsBtn", "Settings", LanguageHelper.CurrentLangId);

        public static string PlayerBrightnessBtn => Translation.Txt(CLASS_NAME, "PlayerBrightnessBtn", "Brightness", LanguageHelper.CurrentLangId);

        public static string PlayerPolygonOpacityBtn => Translation.Txt(CLASS_NAME, "PlayerPolygonOpacityBtn", "Polygon opacity", LanguageHelper.CurrentLangId);

        public static string PlayerRotateBtn => Translation.Txt(CLASS_NAME, "PlayerRotateBtn", "Rotate video", LanguageHelper.CurrentLangId);

        public static string ObservationProblemAreaClock => Translation.Txt(CLASS_NAME, "ObservationProblemAreaClock", "Point problem area on clock or select it manually from dropdown", LanguageHelper.CurrentLangId);

        public static string ParameterSectionLength => Translation.Txt(CLASS_NAME, "ParameterSectionLength", "Section length", LanguageHelper.CurrentLangId);

        /// <summary>
        /// Both picture properties pass lowercase English text, and their keys differ only by the
        /// trailing digit, so each picture slot has its own entry.
        /// </summary>
        public static string ObservationPicture1 => Translation.Txt(CLASS_NAME, "ObservationPicture1", "picture1", LanguageHelper.CurrentLangId);

        public static string ObservationPicture2 => Translation.Txt(CLASS_NAME, "ObservationPicture2", "picture2", LanguageHelper.CurrentLangId);

        public static string UnloadObservation => Translation.Txt(CLASS_NAME, "UnloadObservation", "Unload", LanguageHelper.CurrentLangId);

        public static string PlayerPlaybackRateBtn => Translation.Txt(CLASS_NAME, "PlayerPlaybackRateBtn", "Playback rate", LanguageHelper.CurrentLangId);

        public static string PlayerAutoplayBtn => Translation.Txt(CLASS_NAME, "PlayerAutoplayBtn", "Autoplay", LanguageHelper.CurrentLangId);

        public static string Code => Translation.Txt(CLASS_NAME, "Code", "Code", LanguageHelper.CurrentLangId);

        public static string Video => Translation.Txt(CLASS_NAME, "Video", "Video", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The view labels from here to Cleverscan each have their own key, so each view name can
        /// be translated independently of the others.
        /// </summary>
        public static string Video360 => Translation.Txt(CLASS_NAME, "Video360", "360 Video", LanguageHelper.CurrentLangId);

        public static string Reconstruction => Translation.Txt(CLASS_NAME, "Reconstruction", "3D Reconstruction", LanguageHelper.CurrentLangId);

        public static string Unfolded => Translation.Txt(CLASS_NAME, "Unfolded", "Unfolded view", LanguageHelper.CurrentLangId);

        /// <summary>
        /// Cleverscan passes the same word as both key and English text.
        /// </summary>
        public static string Cleverscan => Translation.Txt(CLASS_NAME, "Cleverscan", "Cleverscan", LanguageHelper.CurrentLangId);


        /// <summary>
        /// One string covers two interactions, a click and a double click, so both are translated
        /// together under a single key.
        /// </summary>
        public static string QuickCaptureTooltip => Translation.Txt(CLASS_NAME, "QuickCaptureTooltip", "Click to import photo file, double click to capture photo from video", LanguageHelper.CurrentLangId);

        public static string MissingCatalog => Translation.Txt(CLASS_NAME, "MissingCatalog", "Current standard doesn't have a catalog for selected asset type", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The label and the three lateral type names below are separate keys, so the label can be
        /// reworded without affecting the type names, and the type names without affecting the
        /// label.
        /// </summary>
        public static string LateralTypeLabel => Translation.Txt(CLASS_NAME, "LateralTypeLabel", "Lateral type", LanguageHelper.CurrentLangId);
        public static string LateralTypeInlet => Translation.Txt(CLASS_NAME, "LateralTypeInlet", "Inlet", LanguageHelper.CurrentLangId);
        public static string LateralTypeOutlet => Translation.Txt(CLASS_NAME, "LateralTypeOutlet", "Outlet", LanguageHelper.CurrentLangId);
        public static string LateralTypeUnknown => Translation.Txt(CLASS_NAME, "LateralTypeUnknown", "Unknown", LanguageHelper.CurrentLangId);

        public static string RehabRecommendation => Translation.Txt(CLASS_NAME, "RehabRecommendation", "Rehab Recommendation", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The English text here is shorter than RehabRecommendation's, and the separate key lets
        /// the two lengths differ in every language.
        /// </summary>
        public static string RehabRecommendationColumn => Translation.Txt(CLASS_NAME, "RehabRecommendationColumn", "Rehab", LanguageHelper.CurrentLangId);

        public static string TopCodes => Translation.Txt(CLASS_NAME, "TopCodes", "Top codes", LanguageHelper.CurrentLangId);
        public static string TopCodeMenuChange => Translation.Txt(CLASS_NAME, "TopCodeMenuChange", "Assign different code", LanguageHelper.CurrentLangId);
        public static string TopCodeChangeTitle => Translation.Txt(CLASS_NAME, "TopCodeChangeTitle", "Assign top code", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The placeholder text is an ordinary lookup like the others, so it is re-read in the
        /// current language on every access, just as the labels are.
        /// </summary>
        public static string TopCodeChangePlaceholder => Translation.Txt(CLASS_NAME, "TopCodeChangePlaceholder", "Observation code", LanguageHelper.CurrentLangId);
        /// <summary>
        /// This property only holds the message. This class keeps no list of selected codes and
        /// does not detect duplicates.
        /// </summary>
        public static string TopCodeAlreadySelected => Translation.Txt(CLASS_NAME, "TopCodeAlreadySelected", "Code already added", LanguageHelper.CurrentLangId);

        public static string SewerElementWithoutInspectionSelected => Translation.Txt(CLASS_NAME, "SewerElementWithoutInspectionSelected", "Selected sewer element has no inspections to show", LanguageHelper.CurrentLangId);

        public static string PreloadReconstruction => Translation.Txt(CLASS_NAME, "PreloadReconstruction", "Preload reconstruction data", LanguageHelper.CurrentLangId);
        public static string UnloadReconstruction => Translation.Txt(CLASS_NAME, "UnloadReconstruction", "Unload reconstruction data", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The English text tells the user to unload earlier nodes; the label for that action is
        /// the separate UnloadReconstruction key above. This class neither counts preloaded nodes
        /// nor enforces any limit.
        /// </summary>
        public static string PreloadLimitReached => Translation.Txt(CLASS_NAME, "PreloadLimitReached", "Too many nodes preloaded. To preload this node, unload previously preloaded ones.", LanguageHelper.CurrentLangId);
    }
}
