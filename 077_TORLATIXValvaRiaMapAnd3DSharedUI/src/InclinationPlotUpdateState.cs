using TORLATIX.ValvaRia.SDK.GIS.Model;

namespace TORLATIX.ValvaRia.MapAnd3DSharedUI
{
    /// <summary>
    /// Stores the state of an inclination plot update.
    /// </summary>
    public class InclinationPlotUpdateState
    {
        /// <summary>
        /// Gets or sets whether the section is reversed
        /// </summary>
        public bool ReverseOrder { get; set; }

        /// <summary>
        /// Gets or sets the name of the first point
        /// </summary>
        public string FirstPointLabel { get; set; }

        /// <summary>
        /// Gets or sets the name of the last point
        /// </summary>
        public string LastPointLabel { get; set; }

        /// <summary>
        /// Gets or sets the node table entry of the first point
        /// </summary>
        public Node FromNode { get; set; }

        /// <summary>
        /// Gets or sets the node table entry of the last point
        /// </summary>
        public Node ToNode { get; set; }

        /// <summary>
        /// Gets or sets the cover depth of the first point
        /// </summary>
        public double FromNodeCoverZ { get; set; }

        /// <summary>
        /// Gets or sets the cover depth of the last point
        /// </summary>
        public double ToNodeCoverZ { get; set; }

        /// <summary>
        /// Gets or sets the pipe diameter (if applicable)
        /// </summary>
        public double PipeDiameter { get; set; }

        /// <summary>
        /// Initialize a new instance of <see cref="InclinationPlotUpdateState"/>
        /// </summary>
        public InclinationPlotUpdateState(bool reverseOrder = false, string firstPointLabel = null, string lastPointLabel = null, Node fromNode = null, Node toNode = null, double fromNodeCoverZ = 0, double toNodeCoverZ = 0, double pipeDiameter = 0)
        {
            // Every argument is optional, so a default instance describes an unreversed section
            // with no labels, no nodes, zero cover depths and no pipe diameter.
            ReverseOrder = reverseOrder;
            FirstPointLabel = firstPointLabel;
            LastPointLabel = lastPointLabel;
            FromNode = fromNode;
            ToNode = toNode;
            FromNodeCoverZ = fromNodeCoverZ;
            ToNodeCoverZ = toNodeCoverZ;
            // A pipe diameter of 0 means none applies, which is the value the updater passes for
            // anything other than a lateral section.
            PipeDiameter = pipeDiameter;
        }
    }
}
