/*
 * Bundles the node, inspection, observation and scan folder name for an open scan. Null is
 * rejected for each of them, and both depth units are resolved once at construction.
 */
using TORLATIX.Core.Units;
using TORLATIX.ValvaRia.Data.EF;
using System;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
    public class CleverScanContext
    {
        public CleverScanContext(NODE node, NODINSP inspection, NODOBS observation, string scanDirectoryName)
        {
            Node = node ?? throw new ArgumentNullException("node");
            Inspection = inspection ?? throw new ArgumentNullException("inspection");
            Observation = observation ?? throw new ArgumentNullException("observation");
            ScanDirectoryName = scanDirectoryName ?? throw new ArgumentNullException("scanDirectoryName");
            // Both units come from the node, the current template and the project at this moment.
            // They are not re-read later if those change.
            NodeDepthUnit = CleverScanHelpers.GetNodeDepthUnit(Node);
            ObsDepthUnit = CleverScanHelpers.GetObsDepthUnit(Node);
        }

        public NODE Node { get; }
        public NODINSP Inspection { get; }
        public NODOBS Observation { get; }
        public string ScanDirectoryName { get; }
        public LengthUnit NodeDepthUnit { get; }
        public LengthUnit ObsDepthUnit { get; }

        /// <summary>
        /// Takes the node and inspection from the observation's own navigation properties, so only
        /// the observation and folder name are needed.
        /// </summary>
        public static CleverScanContext FromObservation(NODOBS observation, string scanDirectoryName)
        {
            var inspection = observation.NODINSP;
            return new CleverScanContext(inspection.NODE, inspection, observation, scanDirectoryName);
        }
    }
}
