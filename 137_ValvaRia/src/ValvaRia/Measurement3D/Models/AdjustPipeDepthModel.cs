/*
 * Carries one end-node altitude comparison (section, node to change, expected and measured pipe
 * altitudes, their difference, nearest and farthest nodes, and display values) from the view model
 * that fills it into the pipe-depth adjustment command.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;

namespace ValvaRia.Measurement3D.Models
{
    public class AdjustPipeDepthModel
    {
        // Properties
        public Section Section { get; set; }
        public Node Node { get; set; }
        public double ExpectedPipeAltitude { get; set; }
        public double MeasuredAltitude { get; set; }  
        public double VarietyBetweenMeasuredAndExpected { get; set; }  
        public Node NearestNode { get; set; }  
        public Node FarthestNode { get; set; }  
        public double ExpectedPipeAltitudeToPrint { get; set; }
        public double MeasuredAltitudeToPrint { get; set; }
    }
}
