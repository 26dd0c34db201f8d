using devDept.Geometry;
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.Viewer3d.Model
{
    class Node
    {
            public double SizeWidthMeters { get; set; }
            public double SizeHeightMeters { get; set; }
            public double HeightMeters { get; set; }
            public string Type { get; set; }
            public double MaxWidth { get; set; }
            public string ShapeWKT { get; set; }
            public Point3D Centroid { get; set; }
            public List<Point3D> Vertices { get; set; }
            /// <summary>
            /// Set by the renderer. Items left without it are skipped for display and selection.
            /// </summary>
            public GisObjectEntites ExternalItem { get; set; }
            public string Key { get; set; }
            /// <summary>
            /// Key in VxLayers.Nodes, and matched against the selected item's ContentDocumentId.
            /// </summary>
            public Guid Id { get; set; }
        public string Shape { get; set; }
        public List<NodePart> NodeParts { get; set; }
    }

    public class NodePart
    {
        /// <summary>
        /// Type of node part E = elbow, I= inspectin pipe, J = junction, O = other, L = low inspection pipe, D= drop inspection pipe
        /// </summary>
        public string Type { get; set; }
        public double Size1 { get; set; }
        public double Size2 { get; set; }
        public double Height { get; set; }
        public string Shape { get; set; }
    }
}
