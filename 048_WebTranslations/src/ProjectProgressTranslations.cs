/*
 * Provides the labels of project progress steps as static properties, each repeating a
 * TORLATIX.Core.Translation.Txt lookup with this class key, an entry key, the English text and
 * LanguageHelper.CurrentLangId on every read. Every key is a literal string, so renaming a
 * property leaves its entry untouched. No property depends on another, and they can be read in any
 * order.
 */
using Web.Translations.Helpers;

namespace Web.Translations
{
    public static class ProjectProgressTranslations
    {
        /// <summary>
        /// Class key passed first to every lookup in this file, keeping the step labels apart from
        /// the entries of the other translation classes.
        /// </summary>
        const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.ProjectProgressTranslations";
        public static string ProjectProgressParticipantsAssigned => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectProgressParticipantsAssigned", "Participants assigned", LanguageHelper.CurrentLangId);
        public static string ProjectProgressDrawingDone => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectProgressDrawingDone", "Drawing created", LanguageHelper.CurrentLangId);
        public static string ProjectProgressSectionsAdded => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectProgressSectionsAdded", "Added sections", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The count of 3 lives only in the text; no number of observations is checked here.
        /// </summary>
        public static string ProjectProgressSectionObservationsAdded => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectProgressSectionObservationsAdded", "At least 3 observations in section inspections", LanguageHelper.CurrentLangId);
        public static string ProjectProgressSectionVideosAdded => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectProgressSectionVideosAdded", "Added section videos", LanguageHelper.CurrentLangId);
        public static string ProjectProgressValidationPassed => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectProgressValidationPassed", "Validation passed", LanguageHelper.CurrentLangId);
        public static string ProjectProgressReportCreated => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectProgressReportCreated", "PDF report created", LanguageHelper.CurrentLangId);
        public static string ProjectProgressExportCreated => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectProgressExportCreated", "Export created", LanguageHelper.CurrentLangId);
        public static string ProjectProgressJobsAdded => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectProgressJobsAdded", "Jobs added", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Unlike its neighbours, this entry's key drops the ProjectProgress prefix, so the entry
        /// is looked up as CreatedShareLink.
        /// </summary>
        public static string ProjectProgressCreatedShareLink => TORLATIX.Core.Translation.Txt(CLASS_NAME, "CreatedShareLink", "Created share link", LanguageHelper.CurrentLangId);
        public static string ProjectProgressNodesAdded => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectProgressNodesAdded", "Added nodes", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Node and lateral observation steps repeat the same at-least-3 wording under their own
        /// keys, so each is translated separately.
        /// </summary>
        public static string ProjectProgressNodeObservationsAdded => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectProgressNodeObservationsAdded", "At least 3 observations in node inspections", LanguageHelper.CurrentLangId);
        public static string ProjectProgressNodeVideosAdded => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectProgressNodeVideosAdded", "Added node videos", LanguageHelper.CurrentLangId);
        public static string ProjectProgressLateralsAdded => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectProgressLateralsAdded", "Added laterals", LanguageHelper.CurrentLangId);
        public static string ProjectProgressLateralObservationsAdded => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectProgressLateralObservationsAdded", "At least 3 observations in lateral inspections", LanguageHelper.CurrentLangId);
        public static string ProjectProgressLateralVideosAdded => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectProgressLateralVideosAdded", "Added lateral videos", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The three scoring labels use distinct keys; the nodes one is plural in its key while the
        /// section and lateral ones are singular.
        /// </summary>
        public static string ProjectProgressSectionScoringDone => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectProgressSectionScoringDone", "Section scoring done", LanguageHelper.CurrentLangId);
        public static string ProjectProgressLateralScoringDone => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectProgressLateralScoringDone", "Lateral scoring done", LanguageHelper.CurrentLangId);
        public static string ProjectProgressNodesScoringDone => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectProgressNodesScoringDone", "Nodes scoring done", LanguageHelper.CurrentLangId);
        /// <summary>
        /// Last step label; a new step needs its own property with a fresh key, since entries are
        /// looked up by the key string.
        /// </summary>
        public static string ProjectProgressAiFullScanReviewCompleted => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ProjectProgressAiFullScanReviewCompleted", "AI Full Scan review completed", LanguageHelper.CurrentLangId);
    }
}
