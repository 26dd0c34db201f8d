/*
 * Builds a renderable Node3d from a GIS node. Each public method picks which stored point of the
 * node (cover, chamber, chamber at cover level, or its imported variant) becomes the position,
 * using the origin when that point is null. The shared private builder sets the size, loads the
 * node's parts through the connector, keeps only supported part types and rescales their heights
 * to fit the node. As a side effect every call replaces node.NodeParts, and
 * CoverAndChamberToNode3d fetches the parts twice.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Core3d.TorlaTixMesh;
using TORLATIX.ValvaRia.Core3d.Model;
using TORLATIX.ValvaRia.MQ;

namespace TORLATIX.ValvaRia.SDK.GIS.Model
{
    public static class NodeExtensions
    {
        public const double DefaultHeight = 1;
        public const double DefaultHeightConNode = 0.1;

        public static Node3d CoverToNode3d(this Node node, VxConnector connector)
        {
            return node.FromNodePointToNode3D(node.Cover ?? new Infrastructure.Dimension.Point3D(0, 0, 0), connector);
        }

        public static Node3d[] CoverAndChamberToNode3d(this Node node, VxConnector connector)
        {
            var coverNode = node.FromNodePointToNode3D(node.Cover ?? new Infrastructure.Dimension.Point3D(0, 0, 0), connector);
            var chamberNode = node.FromNodePointToNode3D(node.Chamber ?? new Infrastructure.Dimension.Point3D(0, 0, 0), connector);

            return new[] { coverNode, chamberNode };
        }

        public static Node3d CombineChamberAndCoverToSingleNode(this Node node, VxConnector connector)
        {
            return node.FromNodePointToNode3D(node.ChamberAtCoverLevel ?? new Infrastructure.Dimension.Point3D(0, 0, 0), connector);
        }

        public static Node3d CombineChamberAndCoverImportedToSingleNode(this Node node, VxConnector connector)
        {
            return node.FromNodePointToNode3D(node.ChamberAtCoverLevelImported ?? new Infrastructure.Dimension.Point3D(0, 0, 0), connector);
        }

        private static Node3d FromNodePointToNode3D(this Node node, Infrastructure.Dimension.Point3D point3D, VxConnector connector)
        {
            // Zero template sizes fall back to DefaultHeight, and the depth is taken from
            // SizeHeightTemplateUnit.
            Node3d node3d = new Node3d
            {
                Height = node.HeightTemplateUnit == 0 ? DefaultHeight : node.HeightTemplateUnit,
                SizeDepth = node.SizeHeightTemplateUnit == 0 ? DefaultHeight : node.SizeHeightTemplateUnit,
                SizeWidth = node.SizeWidthTemplateUnit == 0 ? DefaultHeight : node.SizeWidthTemplateUnit,
                PositionX = point3D.X,
                PositionY = point3D.Y,
                PositionZ = point3D.Z
            };

            // Parts are queried from the connector on every call, by the node's Id.
            var allParts = connector.GetGisObjects(EntityType.NodePart, node.Id) as IEnumerable<NodePart>;
            // Overwrites the node's own part list with only the supported parts, so callers see
            // the filtered list afterwards.
            node.NodeParts = allParts.Where(t => NodeMesh.IsSupportedPart(t.PartType)).ToList();

            // Part heights are rescaled so that they add up to node3d.Height; for example, parts of
            // 1 and 3 on a node 2 high become 0.5 and 1.5.
            double totalHeighOfParts = node.NodeParts.Sum(p => p.HeightTemplateUnit);
            // With no supported parts the sum is 0, but the ratio then goes unused because the
            // part list is empty.
            var partHeightDividedHeightNode = node3d.Height / totalHeighOfParts;

            // A missing ClockPosition becomes 0, and shape enums are converted by numeric value.
            // The projection is lazy and runs when AddRange enumerates it.
            var partList = node.NodeParts.Select(x => new NodePart3d
            {
                Id = x.Id,
                ClockPosition = x.ClockPosition ?? default(int),
                Height = x.HeightTemplateUnit * partHeightDividedHeightNode,
                HoleShape = (TORLATIX.ValvaRia.Core3d.Infrastructure.ShapeType)x.HoleShape,
                HoleSizeDepth = x.HoleSizeHeightTemplateUnit,
                HoleSizeWidth = x.HoleSizeWidthTemplateUnit,
                Shape = (TORLATIX.ValvaRia.Core3d.Infrastructure.ShapeType)x.ShapeType,
                PartType = x.PartType,
                SizeDepth = x.SizeHeightTemplateUnit,
                SizeWidth = x.SizeWidthTemplateUnit,
                SortOrder = x.SortOrder,
                IsTopOnCenter = x.IsOnCenter
            });

            node3d.Parts.AddRange(partList);

            return node3d;
        }
    }
}
