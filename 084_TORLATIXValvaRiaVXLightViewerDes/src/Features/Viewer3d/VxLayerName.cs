/*
 * Defines the layer names that tag rendered text by kind. The fields are public and static but not
 * readonly, so any code can reassign them.
 */
namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.Viewer3d
{
    /// <summary>
    /// Added to TextRenderData::Layer field
    /// Used in GIS for custom rendering
    /// </summary>
    class VxLayerName
    {
        /// <summary>
        /// Each value currently equals its field name, so code that compares layer strings depends
        /// on these exact spellings.
        /// </summary>
        public static string Node = "Node";
        public static string NodeObservationCode = "NodeObservationCode";
        public static string Section = "Section";
        public static string ObservationCode = "ObservationCode";
        public static string FlowArrows = "FlowArrows";
        public static string GroundLines = "GroundLines";
        public static string DropLines = "DropLines";
        public static string ValvaRiaPosition = "ValvaRiaPosition";
        public static string Node2dLabels = "Node2dLabels";
        public static string Section2dLabels = "Section2dLabels";
        public static string Point = "Point";
        public static string PathEdit = "PathEdit";
    }
}
