/*
 * Shared string and integer constants: view names, fixed GUID identifiers, tab indexes, media
 * content-type codes, column bindings with their display symbols, and project subfolder paths.
 * Section, lateral and node appear in matching groups across the enum and the constants.
 */
namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture
{
    public class WellKnownConst
    {
        /// <summary>
        /// The members take the default values Section=0, Lateral=1 and Node=2, the same numbers as
        /// the TabType constants.
        /// </summary>
        public enum DataType
        {
            Section,
            Lateral,
            Node
        }

        public const string ProjectSectionTabViewName = "grid_s";
        public const string ProjectLateralTabViewName = "grid_l";
        public const string ProjectNodeTabViewName = "grid_n";
        public const string SectionInspectionDetailsViewName = "detail_s_inspection";
        public const string NodeInspectionDetailsViewName = "detail_n_inspection";
        public const string NodeDetailsViewName = "detail_n";
        public const string SectionDetailsViewName = "detail_s";
        public const string ObservationSectionViewName = "grid_so";
        public const string ObservationNodeViewName = "grid_no";

        /// <summary>
        /// These GUIDs are held as strings, so comparing them with the uppercase TableGuid values
        /// below by ordinal means the case must match.
        /// </summary>
        public const string GridSGuid = "0b8b0f64-1d5d-4fba-8eae-115e8cec891b";
        public const string DetailsSGuid = "a8fa2b53-cc69-4695-a027-b7236c075f2b";
        public const string DetailsSInspectionGuid = "46ddd25b-a5c4-40cc-8731-f3f7007ce02b";
        public const string GridSOGuid = "a9b0e058-a67e-410b-b594-ac667f787531";

        public const string GridNGuid = "ee6b6543-4738-4033-b167-b7a5f1818763";
        public const string DetailsNGuid = "2a59451d-5d92-4ec6-9c56-389fcfbac89d";
        public const string DetailsNInspectionGuid = "3a014f67-1bc3-487e-9fce-41b2b1171085";
        public const string GridNOGuid = "283ffc64-1b5b-4e11-ab43-7b4184dc3f39";

        public const string PojectDirectoryName = "Projects";


        /// <summary>
        /// Zero-based tab indexes, presumably matching the int used by ProjectItemDTO.SelectedTab.
        /// </summary>
        public static class TabType
        {
            public const int SectionTab = 0;
            public const int LateralTab = 1;
            public const int NodeTab = 2;
        }

        public class ContentType
        {
            /// <summary>
            /// Code strings identifying the kind of media content.
            /// </summary>
            public const string MediaPhoto = "PIC";
            public const string MediaVideo = "VIDEO";
            public const string MediaReport = "REPORT";
            public const string MediaCleverScan = "CLEVERSCAN";
        }

        public class TableGuid
        {
            public const string SECINSP = "9A02C9D3-D23D-4335-B0C9-745115B73D09";
            public const string NODINSP = "484D74EF-8253-441B-986D-482D227DC080";
            public const string SECOBS = "ECC78DFF-9638-49F1-8793-6E3C9308082B";
            public const string NODOBS = "0F55C029-66AA-4118-A64E-F247FDC5F469";

        }

        public const string CleverScanCaption = "CleverScan";
        public const string CleverScanBoundColumn = "OBJ_CleverScan";
        /// <summary>
        /// Symbol displayed for the OBJ_CleverScan bound column.
        /// </summary>
        public const string CleverScanSymbol = "√";

        public const string FlowDirectionBoundColumn = "OBJ_FlowDir";
        /// <summary>
        /// A stored "1" maps to the right arrow and a "2" to the left arrow. Any other value
        /// matches neither constant.
        /// </summary>
        public const string FlowDirectionRightValue = "1";
        public const string FlowDirectionLeftValue = "2";
        public const string FlowDirectionRightSymbol = "⇛";
        public const string FlowDirectionLeftSymbol = "⇚";

        /// <summary>
        /// The folder paths are relative and contain Windows backslashes, so they are meant to be
        /// combined with a project root path.
        /// </summary>
        public const string PROJECT_FOLDER_DOCU = @"Misc\Docu";
        public const string PROJECT_FOLDER_PICTURE = "Picture";
        public const string PROJECT_FOLDER_VIDEO = "Video";
        public const string SECTION_FOLDER_VIDEO = @"Video\Sec";
        public const string NODE_FOLDER_VIDEO = @"Video\Nod";
    }
}
