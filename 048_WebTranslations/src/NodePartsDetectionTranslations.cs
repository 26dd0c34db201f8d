/*
 * Supplies the texts for starting node part detection: the action name, an overwrite warning, the
 * three enqueue outcome messages and an empty result note. Each getter calls Translation.Txt with
 * the class key, an entry key, the English text and the current language id.
 */
using TORLATIX.Core;
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class NodePartsDetectionTranslations
    {
        private const string CLASS_NAME = "Web.Translations.NodePartsDetectionTranslations";

        public static string RunDetection
        {
            get { return Translation.Txt(CLASS_NAME, "RunDetection", "Parts detection", LanguageHelper.CurrentLangId); }
        }
        
        public static string RunPartsDetectionConfirmation
        {
            get { return Translation.Txt(CLASS_NAME, "RunPartsDetectionConfirmation", "The existing node parts can be overwritten by detection results. Are you sure you want to proceed?", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// The [count] token is returned as part of the text; nothing here replaces it, and the two
        /// messages below use the same token.
        /// </summary>
        public static string DetectionJobEnqueuedSuccessfully
        {
            get { return Translation.Txt(CLASS_NAME, "DetectionJobEnqueuedSuccessfully", "Detection job has been started successfully for [count] items", LanguageHelper.CurrentLangId); }
        }

        public static string DetectionJobEnqueueSkipped
        {
            get { return Translation.Txt(CLASS_NAME, "DetectionJobEnqueueSkipped", "Detection job has been skipped for [count] items", LanguageHelper.CurrentLangId); }
        }
        
        public static string DetectionJobEnqueueFailed
        {
            get { return Translation.Txt(CLASS_NAME, "DetectionJobEnqueueFailed", "Detection job has failed for [count] items", LanguageHelper.CurrentLangId); }
        }
        
        public static string EmptyDetection
        {
            get { return Translation.Txt(CLASS_NAME, "EmptyDetection", "No parts detected", LanguageHelper.CurrentLangId); }
        }
    }
}
