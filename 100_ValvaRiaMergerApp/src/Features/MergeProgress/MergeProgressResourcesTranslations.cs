/*
 * Holds the translated progress screen texts, each fetched once at type initialization through
 * Translation.Txt under this class's key with an English fallback.
 */
using TORLATIX.Core;

namespace Valvaria.Merger.App.Features.MergeProgress
{
    public class MergeProgressResourcesTranslations
    {
        private const string CLASS_NAME = "Valvaria.Merger.App.Features.MergeProgress.MergeProgressResourcesTranslations";

        public readonly static string MergingProjectsText = Translation.Txt(CLASS_NAME, nameof(MergingProjectsText), "Merging projects...");
        public readonly static string AbortAndGoBackTxt = Translation.Txt(CLASS_NAME, nameof(AbortAndGoBackTxt), "Abort and go back");
    }
}
