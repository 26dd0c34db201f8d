/*
 * Places a section measurement's shape along its pipe, starting at one end node with an offset,
 * and returns the fields for sending it as a modified measurement. The inspection's direction
 * decides which node is the start; the shape is translated there, rotated toward the other node
 * and reversed for inspections that are not upstream. The measurement's shape is changed in place.
 */
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.SDK.GIS.Features
{
    internal class NodeOffset
    {
        private GisData _gisData;
        public NodeOffset(GisData gisData)
        {
            _gisData = gisData;
        }
        public Dictionary<string, object> Calculate(SectionMeasurement measurement, double offset)
        {
            var result = new Dictionary<string, object>();
            var inspectionId = measurement.InspectionId;

            //get everything needed for calculation
            GetOffsetCalculationData(inspectionId, out var section, out var inspection,
                out var fromNode, out var toNode);

            // Returns an empty dictionary if the inspection, its pipe or either end node cannot be
            // found.
            if (inspection == null || section == null || fromNode == null || toNode == null)
            {
                return result;
            }

            // For a downstream inspection the measurement starts at the from-node; any other
            // direction starts at the to-node. Example: an upstream inspection of a pipe from A to
            // B starts at B and points toward A.
            var isForward = inspection.Direction == InspectionDirection.DownStream;
            var startNode = isForward ? fromNode : toNode;
            var endNode = isForward ? toNode : fromNode;

            // A node without cover-level coordinates falls back to a default Point3D.
            var startNodeCoords = startNode.ChamberAtCoverLevelDirty ?? new Point3D();
            var endNodeCoords = endNode.ChamberAtCoverLevelDirty ?? new Point3D();

            measurement.Shape.GetApproximate();
            measurement.Shape.TranslateShapeToPointWithOffset(startNodeCoords, offset);
            // Only the start is pinned to startNodeCoords; rotating toward the end node sets the
            // direction, with rotateAllPoints false passed through.
            measurement.Shape.RotateShapeToEndNode(startNodeCoords, endNodeCoords, rotateAllPoints: false);

            // This check uses IsUpstream, separate from the Direction comparison that chose the
            // start node.
            if (!inspection.IsUpstream)
            {
                measurement.Shape.ReverseShape();
            }

            // The result is keyed by the measurement's own primary key and shape field.
            result["MES_PK"] = measurement.Id;
            result["MES_TxtValues"] = measurement.Shape.ToWKTString();

            return result;
        }
        /// <summary>
        /// gets everything needed to move measurement
        /// </summary>
        /// <param name="inspectionId"></param>
        /// <param name="section"></param>
        /// <param name="inspection"></param>
        /// <param name="fromNode"></param>
        /// <param name="toNode"></param>
        private void GetOffsetCalculationData(Guid inspectionId,
            out Section section, out SectionInspection inspection,
            out Node fromNode, out Node toNode)
        {
            // Out parameters must be assigned on every path, so all are set to null before the
            // early returns.
            section = null;
            fromNode = toNode = null;

            inspection = _gisData.GetInspection(inspectionId);
            if (inspection == null)
            {
                return;
            }

            section = _gisData.GetPipe(inspection.SectionId);
            if (section == null)
            {
                return;
            }

            // Reached only when both inspection and pipe exist; the end nodes come from the pipe.
            _gisData.GetPipeNodes(section, out fromNode, out toNode);
        }
    }
}
