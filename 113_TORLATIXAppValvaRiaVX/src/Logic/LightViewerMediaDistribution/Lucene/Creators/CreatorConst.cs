/*
 * Holds the string codes the creators share: media kinds, grid and detail view names for nodes,
 * sections and laterals, and a section object type. Keeping them here means every creator compares
 * against the same literals.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.LightViewerMediaDistribution.Lucene.Creators
{
    public class CreatorConst
    {
        public const string MediaPhoto = "PIC";
        public const string MediaVideo = "VIDEO";
        public const string MediaReport = "REPORT";

        public const string MediaCleverScan = "CLEVERSCAN";

        public const string NodeViewName = "grid_n";
        public const string NodeDetailsViewName = "detail_n";
        public const string NodeObservationViewName = "grid_no";
        public const string NodeInspectionDetailsViewName = "detail_n_inspection";
        public const string NodePartsViewName = "grid_n_part";

        public const string SectionViewName = "grid_s";
        public const string LateralViewName = "grid_l";

        public const string SectionDetailsViewName = "detail_s";
        public const string LateralDetailsViewName = "detail_l";
        public const string SectionInspectionDetailsViewName = "detail_s_inspection";

        public const string SectionObservationViewName = "grid_so";

        /// <summary>
        /// An object type code rather than a view name, kept apart from the view constants.
        /// </summary>
        public const string SectionObjType = "SEC";

    }
}
