/*
 * Converts a measured, relative pipe shape into absolute coordinates by moving it onto a node or
 * connection point and rotating it toward the other end. ToAbsolute sends laterals to
 * LateralToAbsolute and all other sections to SectionToAbsolute. Both read node and observation
 * positions from the GisData of the VxConnector, lower cover-level points to pipe altitude where a
 * node is the anchor, and reverse the result for inspections that are not upstream. When no anchor
 * can be found, they return an empty list rather than the input.
 */
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure;

internal static class RelativeShapeHandler
{
    public static List<Point3D> ToAbsolute(
        VxConnector vxConnector,
        List<Point3D> points,
        Section section,
        SectionInspection inspection)
    {
        if (section.IsLateralType)
        {
            return LateralToAbsolute(vxConnector, points, section, inspection);
        }

        return SectionToAbsolute(vxConnector, points, section, inspection);
    }

    private static List<Point3D> SectionToAbsolute(
        VxConnector vxConnector,
        List<Point3D> points,
        Section section,
        SectionInspection inspection)
    {
        // The start node is the up node for a downstream inspection and the down node otherwise;
        // the end node is the other one.
        vxConnector.GisData.GetPipeNodes(section, out var upNode, out var downNode);

        var startNode = section.IsDownstreamInspection ? upNode : downNode;
        var endNode = section.IsDownstreamInspection ? downNode : upNode;

        // if we have no start node, we should not perform translation
        if (startNode?.ShapeDirty is null || startNode.ShapeDirty.Points.Count() == 0)
        {
            return new List<Point3D>();
        }

        // The anchor starts at the start node's cover point. Its Z is then replaced by a pipe
        // altitude computed from the depth, invert and node height on the start side, read from
        // the From fields for a downstream inspection and from the To fields otherwise.
        var point = startNode.ChamberAtCoverLevelDirty!.Value;
        var sectionAltitudes = new SectionNodeAltitudes()
        {
            NodeCoverAltitude = (decimal)point.Z,
            NodeCoverToPipeDepth = (decimal?)section.GetValue(section.IsDownstreamInspection ? "OBJ_FromNodeDepth" : "OBJ_ToNodeDepth"),
            SectionAltitude = (decimal?)section.GetValue(section.IsDownstreamInspection ? "OBJ_FromNodeInvert" : "OBJ_ToNodeInvert"),
            NodeHeight = (decimal)Tools.GetNodeHeight(startNode)
        };
        point.Z = Tools.GetSectionAltitude(sectionAltitudes, point.Z);

        // translate to start node
        var offset = 0d;
        // The section's own offset wins. Otherwise NodeOffset from the generator options is parsed
        // with the invariant culture. Example: "0.5" gives 0.5, while "0,5" or any unparsable text
        // leaves the offset at 0.
        if (section.Offset.HasValue)
        {
            offset = section.Offset.Value;
        }
        else
        {
            var sOffset = vxConnector.GeneratorOptions.NodeOffset;
            if (sOffset is not null)
            {
                _ = double.TryParse(sOffset.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out offset);
            }
        }

        // The direction of the last measured segment is taken before translation. At least two
        // points are needed, or the indexing throws.
        var endPointTrend = points[points.Count - 1] - points[points.Count - 2];
        points = Calculations.TranslateShapeToPointWithOffset(points, point, offset);

        // rotate the shape to align on end node (if there is shape)
        if (endNode?.Shape is not null && endNode.Shape.Points.Count() > 0)
        {
            var endNodePoint = endNode.ChamberAtCoverLevelDirty!.Value;
            var endSectionAltitudes = new SectionNodeAltitudes()
            {
                NodeCoverAltitude = (decimal)endNodePoint.Z,
                NodeCoverToPipeDepth = (decimal?)section.GetValue(section.IsDownstreamInspection ? "OBJ_ToNodeDepth" : "OBJ_FromNodeDepth"),
                SectionAltitude = (decimal?)section.GetValue(section.IsDownstreamInspection ? "OBJ_ToNodeInvert" : "OBJ_FromNodeInvert"),
                NodeHeight = (decimal)Tools.GetNodeHeight(endNode)
            };
            endNodePoint.Z = Tools.GetSectionAltitude(endSectionAltitudes, endNodePoint.Z);
            points = Calculations.RotateSectionToEndNode(point, endNodePoint, points, points.Last(), endPointTrend);
        }

        if (!inspection.IsUpstream)
        {
            points.Reverse();
        }

        return points;
    }

    /// <summary>
    /// Transforms measured shape to a lateral shape connected to node and observation.
    /// </summary>
    /// <returns>Lateral transformed shape.</returns>
    private static List<Point3D> LateralToAbsolute(
        VxConnector vxConnector,
        List<Point3D> points,
        Section lateral,
        SectionInspection inspection)
    {
        var gisData = vxConnector.GisData;

        Point3D? endNodePoint = default;
        Point3D? fromNodePoint = default;
        Vector3D? obsvTrend = default;

        // A connection observation with points takes priority as the join point. Its lateral
        // direction is used only when its length is above zero.
        var connectionObsv = gisData.GetLateralConnectionObservation(lateral);

        // if there is a connection observation with coordinates, use it as a join node
        if (connectionObsv?.ShapeDirty is not null && connectionObsv.ShapeDirty.Points.Count() > 0)
        {
            endNodePoint = connectionObsv.ShapeDirty.Points.First();
            obsvTrend = connectionObsv.LateralDirection.GetValueOrDefault().Length > 0 ? connectionObsv.LateralDirection : null;
        }
        else
        {
            // Without such an observation, the to node's cover point, lowered to pipe altitude
            // with the To fields, becomes the join point, and the from node's cover point sets the
            // aim.
            gisData.GetPipeNodes(lateral, out var fromNode, out var toNode);

            // otherwise use the lateral's end node as a join node
            endNodePoint = toNode?.ChamberAtCoverLevelDirty;

            if (endNodePoint.HasValue)
            {
                var point = endNodePoint.Value;
                var sectionAltitudes = new SectionNodeAltitudes()
                {
                    NodeCoverAltitude = (decimal)point.Z,
                    NodeCoverToPipeDepth = (decimal?)lateral.GetValue("OBJ_ToNodeDepth"),
                    SectionAltitude = (decimal?)lateral.GetValue("OBJ_ToNodeInvert"),
                    NodeHeight = (decimal)Tools.GetNodeHeight(toNode)
                };
                point.Z = Tools.GetSectionAltitude(sectionAltitudes, point.Z);
                endNodePoint = point;
            }

            fromNodePoint = fromNode?.ChamberAtCoverLevelDirty;
        }

        // if we have no position, we should not perform translation
        if (!endNodePoint.HasValue || (!fromNodePoint.HasValue && !obsvTrend.HasValue))
        {
            return new List<Point3D>();
        }

        var endPointTrend = points[points.Count - 1] - points[points.Count - 2];
        // Laterals are moved onto the join point with no node offset argument, unlike sections.
        points = Calculations.TranslateShapeToPointWithOffset(points, endNodePoint.Value);
        // Aims at the from node when it is known, otherwise along the connection's lateral direction.
        points = fromNodePoint.HasValue
            ? Calculations.RotateSectionToEndNode(endNodePoint.Value, fromNodePoint.Value, points, points.Last(), endPointTrend)
            : Calculations.RotateShapeToStartDirection(points, obsvTrend.Value);

        if (!inspection.IsUpstream)
        {
            points.Reverse();
        }

        return points;
    }
}
