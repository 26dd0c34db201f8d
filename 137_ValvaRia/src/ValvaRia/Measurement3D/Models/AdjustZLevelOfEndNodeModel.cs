/*
 * Plain data holder that pairs a section, a node and a 3D measurement with optional new cover and
 * chamber levels and a measured altitude for display.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;

namespace ValvaRia.Measurement3D.Models
{
    public class AdjustZLevelOfEndNodeModel
    {
        // Properties
        public Models.Section Section { get; set; }
        public Node Node { get; set; }

        public TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D Measurement3D { get; set; }
        public double? NewNodeCoverLevel { get; set; }
        public double? NewNodeChamberLevel { get; set; }
        public double MeasuredAltitudeToPrint { get; set; }
    }
}
