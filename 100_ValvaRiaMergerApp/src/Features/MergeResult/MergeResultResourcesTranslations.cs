/*
 * Holds the translated texts of the merge result screen, each resolved once when the type is first
 * used, through Translation.Txt with the member name as key and an English fallback.
 */
using TORLATIX.Core;

namespace Valvaria.Merger.App.Features.MergeResult
{
    public class MergeResultResourcesTranslations
    {
        /// <summary>
        /// Prefix shared by every key below; changing it changes the lookup key of every text in
        /// this class.
        /// </summary>
        private const string CLASS_NAME = "Valvaria.Merger.App.Features.MergeResult.MergeResultResourcesTranslations";

        public readonly static string GoBackText = Translation.Txt(CLASS_NAME, nameof(GoBackText), "Go back");

        public readonly static string ProjectMergeFinishedText = Translation.Txt(CLASS_NAME, nameof(ProjectMergeFinishedText), "Project merge finished");
        public readonly static string PleaseReviewTargetProjectText = Translation.Txt(CLASS_NAME, nameof(PleaseReviewTargetProjectText), "Please review your target project");
        public readonly static string ShowMergeLogButton = Translation.Txt(CLASS_NAME, nameof(ShowMergeLogButton), "Show merge log");

        /// <summary>
        /// Header texts for the source, result and info sections.
        /// </summary>
        public readonly static string SourceProjectsHeader = Translation.Txt(CLASS_NAME, nameof(SourceProjectsHeader), "Source projects");
        public readonly static string ResultProjectHeader = Translation.Txt(CLASS_NAME, nameof(ResultProjectHeader), "Result project");
        public readonly static string InfoHeader = Translation.Txt(CLASS_NAME, nameof(InfoHeader), "Info");
    }
}
