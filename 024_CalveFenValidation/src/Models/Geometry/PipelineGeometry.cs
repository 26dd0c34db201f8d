/*
 * Plain data classes describe a pipeline as a point collection between an upstream and a
 * downstream node connection, each with depth, invert level and a node, and the measured variant
 * adds pipeline id, method and timestamp. NodeGeometry alone has logic, keeping its point list and
 * its highest and lowest points in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CalveFen.Validation.Models.Geometry
{
    public class MeasurementGeometry : PipelineGeometry
    {
        public Guid PipelineId { get; set; }
        public string Method { get; set; }
        public DateTime Timestamp { get; set; }
    }

    public class NodeConnection
    {
        public object PipelineId { get; set; }
        public decimal? Depth { get; set; }
        public decimal? InvertLevel { get; set; }
        public NodeGeometry Node { get; set; } = new NodeGeometry();
    }

    public class NodeGeometry
    {
        public object Id { get; set; }
        public string Name { get; set; }
        public string NodeType { get; set; }
        public decimal? Depth { get; set; }
        public PointData3D? HighestPoint { get; set; }
        public PointData3D? LowestPoint { get; set; }
        public List<PointData3D> Points { get; } = new List<PointData3D>();
        /// <summary>
        /// Replaces the point list and sets both extreme points, taking given extremes as they are
        /// and deriving missing ones from Z.
        /// </summary>
        public void SetPoints(IEnumerable<PointData3D>? points, PointData3D? lowestPoint = null, PointData3D? highestPoint = null)
        {
            // A null sequence leaves the existing points and extremes untouched.
            if (points == null)
            {
                return;
            }

            Points.Clear();
            Points.AddRange(points);

            // Sorting descending by nullable Z puts points without Z last, so the first point has
            // the largest known Z; with no points FirstOrDefault yields the default value.
            HighestPoint = highestPoint ?? Points.OrderByDescending(p => p.Z).FirstOrDefault();
            // Ordering on Z == null first moves points without Z behind all others, since false
            // sorts before true; ascending Z then makes the first point the lowest known one.
            LowestPoint = lowestPoint ?? Points.OrderBy(p => p.Z == null).ThenBy(p => p.Z).FirstOrDefault();
        }
    }

    public class PipelineGeometry
    {
        public object Id { get; set; }
        public string Name { get; set; }
        public decimal? Diameter { get; set; }
        public string PipelineType { get; set; }
        public decimal? Length { get; set; }
        public string USNodeName { get; set; }
        public string DSNodeName { get; set; }
        public NodeConnection USNodeConnection { get; set; } = new NodeConnection();
        public NodeConnection DSNodeConnection { get; set; } = new NodeConnection();
        public PointCollection Points { get; set; } = new PointCollection();
        public PointData3D? PointMainlineConnection { get; set; }
    }
}
