/*
 * Holds the cover, chamber and invert levels of the upper and lower nodes and the section's end
 * depths. Each Update method copies one source. A null source sets its fields to null instead of
 * throwing, because the reads use null-conditional access.
 */
namespace ValvaRia.Measurement3D.Models {
    internal class NodesDepths {
        public double? UpperNodeCoverZ { get; set; }
        public double? UpperNodeChamberZ { get; set; }
        public double? LowerNodeCoverZ { get; set; }
        public double? LowerNodeChamberZ { get; set; }
        public double? UpperNodeInvertLevel { get; set; }
        public double? LowerNodeInvertLevel { get; set; }
        public double? SectionFromNodeDepth { get; set; }
        public double? SectionToNodeDepth { get; set; }

        public void UpdateUpperNode(Node node) {
            UpperNodeCoverZ = node?.CoverZ;
            UpperNodeChamberZ = node?.ChamberZ;
            UpperNodeInvertLevel = node?.InvertLevel;
        }

        public void UpdateLowerNode(Node node) {
            LowerNodeCoverZ = node?.CoverZ;
            LowerNodeChamberZ = node?.ChamberZ;
            LowerNodeInvertLevel = node?.InvertLevel;
        }

        public void UpdateSection(Section section) {
            SectionFromNodeDepth = section?.FromNodeDepth;
            SectionToNodeDepth = section?.ToNodeDepth;
        }
    }
}
