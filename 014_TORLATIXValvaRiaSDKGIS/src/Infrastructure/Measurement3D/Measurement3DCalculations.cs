/*
 * Fits a measured 3D polyline of a section between its end nodes and hands the result, as WKT, to
 * a callback supplied by the caller. The data overload of Calculate3DMeasurement checks its input
 * and deep-copies the measured LineStringShape. CalculateApAndRapPoints then orients that copy so
 * its first point is the downstream end and its last point the upstream end, and derives AP, RAP
 * and offset values for each end. The copy is then simplified, optionally smoothed, and
 * CalculateMeasurementShape translates, rotates, scales or extends it onto those points. Every
 * step mutates the same copy in place, so the order of the calls matters.
 */
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using TORLATIX.ValvaRia.SDK.GIS.Logging;
using TORLATIX.ValvaRia.SDK.GIS.Model;

namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Measurement3D;

/// <summary>
/// Apart from one settable property, all members are static; the only state passed between steps is
/// the shape copy and the MeasurementApRapData.
/// </summary>
internal class Measurement3DCalculations
{
    private static readonly ILogger logger = Logger.Get<Measurement3DCalculations>();
    /// <summary>
    /// Tolerance for treating two points as coincident and a horizontal direction as having zero
    /// length.
    /// </summary>
    private const double DOUBLE_DELTA = 1e-6;

    public bool IgnoreInspectionAbandonment { get; set; }

    /// <summary>
    /// Fits the upstream end of a shape whose first point the caller has already placed on the
    /// downstream RAP or AP. With both an upstream RAP and an upstream AP, the shape is fitted onto
    /// the RAP, the AP is appended and the downstream AP is prepended, and the method returns.
    /// Otherwise an upstream offset first appends a horizontal extension, and the shape is then
    /// fitted onto the upstream AP if one exists. With no upstream AP, the shape stays as the
    /// caller moved it, plus any extension.
    /// </summary>
    private static void RotateAndScaleToUpstreamNode(LineStringShape upstreamMeasurementShapeCopy, MeasurementApRapData measurementApRapData, I3dMeasurementOptions measurementOptions)
    {
        var upstreamOffset = measurementApRapData.UpstreamOffset;
        var upstreamRAP = measurementApRapData.UpstreamRAP;
        var upstreamAP = measurementApRapData.UpstreamAP;
        var downstreamAP = measurementApRapData.DownstreamAP;
        // This local logger shadows the static one, so the debug messages below are written under
        // the ShapeGenerator category.
        var logger = Logger.Get<ShapeGenerator>();
        if (upstreamRAP != null && upstreamAP != null)
        {
            // Vertical parts are cut out before rotating and scaling and put back afterwards, so
            // the fit applies to the rest of the shape; the Height values of the returned parts
            // are summed below.
            var verticalParts = upstreamMeasurementShapeCopy.CutOutVerticalParts();
            var firstUpstreamShapePoint = upstreamMeasurementShapeCopy.Points.First();
            // The rotation pivots on the first point, which stays on the downstream anchor set by
            // the caller, and turns the shape toward the upstream RAP.
            upstreamMeasurementShapeCopy.Rotate(firstUpstreamShapePoint, true, upstreamRAP.Value);
            upstreamMeasurementShapeCopy.ScaleXYToPoint(false, upstreamRAP.Value);
            // The target Z is lowered by the total height of the cut-out parts, because putting
            // those parts back adds that height again. Example: a RAP at Z 100 and parts of height
            // 1.5 and 0.5 give a scale point at Z 98.
            var upstreamScalePoint = new Point3D(upstreamRAP.Value.X, upstreamRAP.Value.Y, upstreamRAP.Value.Z - verticalParts.Sum(x => x.Height));
            // A null option counts as false, so Z is recalculated by default.
            upstreamMeasurementShapeCopy.RotateAndScale(true, upstreamScalePoint, measurementOptions.DoNotModifyZWhenRecalculating ?? false);
            if (verticalParts.Count > 0)
            {
                upstreamMeasurementShapeCopy.PutVerticalPartsBack(verticalParts);
            }

            logger.Debug($"Rotated and scaled shape to {upstreamRAP.Value.X} {upstreamRAP.Value.Y} {upstreamRAP.Value.Z} around {upstreamMeasurementShapeCopy.Points.First().X} {upstreamMeasurementShapeCopy.Points.First().Y} {upstreamMeasurementShapeCopy.Points.First().Z}");
            // The upstream AP becomes the new last point, joined to the RAP by a straight segment.
            upstreamMeasurementShapeCopy.AddPoint(upstreamAP.Value);
            logger.Debug($"Added upstream AP point {upstreamAP.Value.X} {upstreamAP.Value.Y} {upstreamAP.Value.Z}");

            // The downstream AP is put first only when there is one and the first point is not
            // already on it.
            if (downstreamAP != null && (upstreamMeasurementShapeCopy.Points.First() - downstreamAP.Value).Length > DOUBLE_DELTA)
            {
                // Index 0 makes the downstream AP the new first point, joined straight to the
                // point where the shape started.
                upstreamMeasurementShapeCopy.InsertPoint(downstreamAP.Value, 0);
                logger.Debug($"Inserted downstream AP point {downstreamAP.Value.X} {downstreamAP.Value.Y} {downstreamAP.Value.Z}");
            }
            // Returning here skips the upstream AP fit below, which would otherwise rotate and
            // scale the shape again with the appended AP as its end.
            return;
        }
        else if (upstreamOffset != null)
        {
            // The direction is read from a reversed deep copy so that the shape itself keeps its
            // order; in the copy, the upstream end is the first point.
            var extendedLinestring = upstreamMeasurementShapeCopy.DeepCopy();
            extendedLinestring.ReverseShape();

            // This is the direction from the upstream end toward the next distinct point, that is,
            // into the pipe. Distinct skips repeated end points, and First needs at least two
            // distinct points.
            var directionVector = extendedLinestring.Points.Distinct().Skip(1).First() - extendedLinestring.Points.First();
            // Zeroing Z makes the extension horizontal, and the negative offset turns it outward.
            // Example: end (10,0,5) and next point (8,0,4) give (-2,0,-1), which becomes (-1,0,0);
            // times -0.5 this is (0.5,0,0), so the new point is (10.5,0,5).
            directionVector.Z = 0;
            directionVector.Normalize();
            directionVector *= -(upstreamOffset).Value;

            var newPoint = extendedLinestring.Points.First() + directionVector;
            upstreamMeasurementShapeCopy.AddPoint(newPoint);
            logger.Debug($"Added point with offset {newPoint.X} {newPoint.Y} {newPoint.Z}");
        }

        // This block does work only when there is an upstream AP without an upstream RAP. If an
        // offset point was appended, that point is the end fitted onto the AP.
        if (upstreamAP != null)
        {
            // This is the same fit as in the RAP branch, targeting the upstream AP; no point is
            // added afterwards.
            var verticalParts = upstreamMeasurementShapeCopy.CutOutVerticalParts();
            var firstUpstreamShapePoint = upstreamMeasurementShapeCopy.Points.First();
            upstreamMeasurementShapeCopy.Rotate(firstUpstreamShapePoint, true, upstreamAP.Value);
            upstreamMeasurementShapeCopy.ScaleXYToPoint(false, upstreamAP.Value);
            var upstreamScalePoint = new Point3D(upstreamAP.Value.X, upstreamAP.Value.Y, upstreamAP.Value.Z - verticalParts.Sum(x => x.Height));
            upstreamMeasurementShapeCopy.RotateAndScale(true, upstreamScalePoint, measurementOptions.DoNotModifyZWhenRecalculating ?? false);
            if (verticalParts.Count > 0)
            {
                upstreamMeasurementShapeCopy.PutVerticalPartsBack(verticalParts);
            }

            logger.Debug($"Rotated and scaled shape to {upstreamAP.Value.X} {upstreamAP.Value.Y} {upstreamAP.Value.Z} around {upstreamMeasurementShapeCopy.Points.First().X} {upstreamMeasurementShapeCopy.Points.First().Y} {upstreamMeasurementShapeCopy.Points.First().Z}");
        }
    }

    /// <summary>
    /// Entry point for raw calculation data. If the section, the shape or either node is missing,
    /// or the shape is not a LineStringShape, it logs an error and returns without calling
    /// ModifySectionShape. upperNodeConfirmed is passed on to CalculateApAndRapPoints, where an
    /// explicit false suppresses the computed upstream AP.
    /// </summary>
    public static void Calculate3DMeasurement(MeasurementCalculationData measurementCalculationData, Action<Section, string>? ModifySectionShape, bool? upperNodeConfirmed, I3dMeasurementOptions measurementOptions)
    {
        if (measurementCalculationData == null)
        {
            logger.Error("Cannot calculate 3D measurement. Measurement calculation data is null.");
            return;
        }

        Section? section = measurementCalculationData.Section;
        SectionMeasurement? measurement = measurementCalculationData.Measurement;

        // The copy is taken before the null checks, using null-conditional access, and all later
        // steps mutate it. The as-cast gives null for any other shape type, which is caught below.
        LineStringShape? upstreamMeasurementShapeCopy = measurement?.Shape?.DeepCopy() as LineStringShape;

        if (section == null || measurement?.Shape == null || measurementCalculationData.EndNode == null || measurementCalculationData.StartNode == null)
        {
            logger.Error($"Cannot calculate 3D measurement. One of following is null: section={section}, shape={measurement?.Shape}, inspEndNode={measurementCalculationData?.EndNode}, inspStartNode={measurementCalculationData?.StartNode}");
            return;
        }

        if (upstreamMeasurementShapeCopy == null)
        {
            logger.Error("Cannot calculate 3D measurement. Shape is not a LineString");
            return;
        }

        // This call may reverse the copy in place so that its first point is the downstream end.
        // It must run before simplification and fitting, because both rely on that orientation.
        var measurementApRapData = CalculateApAndRapPoints(measurementCalculationData, upstreamMeasurementShapeCopy!, upperNodeConfirmed);
        logger.Debug("Downstream RAP: " + (measurementApRapData.DownstreamRAP.HasValue ? (measurementApRapData.DownstreamRAP.Value.X.ToString() + " " + measurementApRapData.DownstreamRAP.Value.Y.ToString() + " " + measurementApRapData.DownstreamRAP.Value.Z.ToString()) : "null"));

        // Simplification runs after the AP and RAP points were derived, so the offset directions
        // used above came from the unsimplified points.
        upstreamMeasurementShapeCopy = LineStringShape.Create(Calculations.Simplify2(upstreamMeasurementShapeCopy.Points.ToList(), 2));
        Calculate3DMeasurement(section, ModifySectionShape, upstreamMeasurementShapeCopy, measurementApRapData, measurementOptions);
    }

    /// <summary>
    /// Second stage, which can also be called with precomputed AP/RAP data: it optionally smooths
    /// the shape, fits it, and passes its WKT to ModifySectionShape. A null measurementApRapData
    /// leaves the shape smoothed only; a null callback means the result is computed and logged but
    /// not applied.
    /// </summary>
    public static void Calculate3DMeasurement(Section section, Action<Section, string>? ModifySectionShape, LineStringShape? upstreamMeasurementShapeCopy, MeasurementApRapData? measurementApRapData, I3dMeasurementOptions measurementOptions)
    {
        if (section == null)
        {
            logger.Error("Cannot calculate 3D measurement. Section is null");
            return;
        }

        if (upstreamMeasurementShapeCopy == null)
        {
            logger.Error("Cannot calculate 3D measurement. Shape is not a LineString");
            return;
        }

        // Only an explicit true enables smoothing. Item2 is the reduced set of bend points, not
        // the full deduplicated list.
        if (measurementOptions.Smooth3DMeasurementShapes == true)
        {
            upstreamMeasurementShapeCopy = LineStringShape.Create(SmoothShape(upstreamMeasurementShapeCopy.Points.ToList()).Item2);
        }

        CalculateMeasurementShape(upstreamMeasurementShapeCopy, measurementApRapData, measurementOptions);

        var modifiedMeasurementShape = upstreamMeasurementShapeCopy.ToWKTString(MeasurementType.Unknown);
        logger.Debug("Section shape modified to " + modifiedMeasurementShape);

        // The section is changed only through this callback.
        ModifySectionShape?.Invoke(section, modifiedMeasurementShape);
    }

    /// <summary>
    /// Chooses one fitting strategy by priority: an abandoned downstream end, then an abandoned
    /// upstream end, then a downstream RAP, then the downstream AP or the offsets. The shape's
    /// first point is treated as the downstream end and its last point as the upstream end.
    /// </summary>
    private static void CalculateMeasurementShape(LineStringShape upstreamMeasurementShapeCopy, MeasurementApRapData? measurementApRapData, I3dMeasurementOptions measurementOptions)
    {
        if (measurementApRapData == null)
        {
            return;
        }

        // The abandonment flags win over any RAP, so for an abandoned inspection the shape is only
        // translated and extended, never rotated or scaled.
        if (measurementApRapData.DownstreamAbandoned)
        {
            ExtendAbandonedEndWithStraightLine(upstreamMeasurementShapeCopy, measurementApRapData, true);
        }
        else if (measurementApRapData.UpstreamAbandoned)
        {
            ExtendAbandonedEndWithStraightLine(upstreamMeasurementShapeCopy, measurementApRapData, false);
        }
        else if (measurementApRapData.DownstreamRAP != null)
        {
            // This is a pure translation: the shape keeps its form, and its first point lands
            // exactly on the downstream RAP.
            upstreamMeasurementShapeCopy.Move(measurementApRapData.DownstreamRAP.Value - upstreamMeasurementShapeCopy.Points.First());
            logger.Debug($"Shape moved to downstream RAP: {upstreamMeasurementShapeCopy.Points.First().X} {upstreamMeasurementShapeCopy.Points.First().Y} {upstreamMeasurementShapeCopy.Points.First().Z}");

            RotateAndScaleToUpstreamNode(upstreamMeasurementShapeCopy, measurementApRapData, measurementOptions);
            // When both the upstream RAP and AP are set, RotateAndScaleToUpstreamNode has already
            // prepended the downstream AP; the distance check stops it from being added twice.
            if (measurementApRapData.DownstreamAP != null && (upstreamMeasurementShapeCopy.Points.First() - measurementApRapData.DownstreamAP.Value).Length > DOUBLE_DELTA)
            {
                upstreamMeasurementShapeCopy.InsertPoint(measurementApRapData.DownstreamAP.Value, 0);
                logger.Debug($"Downstream AP added to shape {measurementApRapData.DownstreamAP.Value.X} {measurementApRapData.DownstreamAP.Value.Y} {measurementApRapData.DownstreamAP.Value.Z}");
            }
        }
        else
        {
            // GetOffsetPoint on the unreversed shape yields a horizontal point before the first
            // point, which extends the downstream end by the offset.
            var downstreamOffsetPoint = GetOffsetPoint(measurementApRapData.DownstreamOffset, logger, upstreamMeasurementShapeCopy);
            if (downstreamOffsetPoint != null)
            {
                upstreamMeasurementShapeCopy.InsertPoint(downstreamOffsetPoint.Value, 0);
            }

            if (measurementApRapData.DownstreamAP != null)
            {
                // Because the offset point was inserted first, it is the offset point, not the
                // original first point, that lands on the downstream AP.
                upstreamMeasurementShapeCopy.Move(measurementApRapData.DownstreamAP.Value - upstreamMeasurementShapeCopy.Points.First());
                logger.Debug($"Shape moved to downstream AP: {upstreamMeasurementShapeCopy.Points.First().X} {upstreamMeasurementShapeCopy.Points.First().Y} {upstreamMeasurementShapeCopy.Points.First().Z}");
                RotateAndScaleToUpstreamNode(upstreamMeasurementShapeCopy, measurementApRapData, measurementOptions);
            }
            else if (measurementApRapData.UpstreamRAP != null && measurementApRapData.UpstreamAP != null)
            {
                // Without a downstream anchor, the shape is hung from its upstream end: it is
                // translated so its last point sits on the upstream RAP, the AP is appended, and
                // nothing is rotated or scaled.
                upstreamMeasurementShapeCopy.Move(measurementApRapData.UpstreamRAP.Value - upstreamMeasurementShapeCopy.Points.Last());
                logger.Debug($"Shape moved to upstream RAP: {upstreamMeasurementShapeCopy.Points.Last().X} {upstreamMeasurementShapeCopy.Points.Last().Y} {upstreamMeasurementShapeCopy.Points.Last().Z}");
                upstreamMeasurementShapeCopy.AddPoint(measurementApRapData.UpstreamAP.Value);
                logger.Debug($"Upstream AP added to shape {measurementApRapData.UpstreamAP.Value.X} {measurementApRapData.UpstreamAP.Value.Y} {measurementApRapData.UpstreamAP.Value.Z}");
            }
            else
            {
                // A reversed copy makes GetOffsetPoint extend beyond the last point, which is the
                // upstream end, without reversing the shape itself.
                var upstreamOffsetPoint = GetOffsetPoint(measurementApRapData.UpstreamOffset, logger, upstreamMeasurementShapeCopy.GetReversedCopy() as LineStringShape);
                if (upstreamOffsetPoint != null)
                {
                    upstreamMeasurementShapeCopy.AddPoint(upstreamOffsetPoint.Value);
                }

                // With no upstream AP either, the shape keeps its measured position and gains only
                // the offset extensions.
                if (measurementApRapData.UpstreamAP != null)
                {
                    upstreamMeasurementShapeCopy.Move(measurementApRapData.UpstreamAP.Value - upstreamMeasurementShapeCopy.Points.Last());
                    logger.Debug($"Shape moved to upstream AP: {upstreamMeasurementShapeCopy.Points.Last().X} {upstreamMeasurementShapeCopy.Points.Last().Y} {upstreamMeasurementShapeCopy.Points.Last().Z}");
                }
            }
        }
    }

    /// <summary>
    /// Handles an abandoned inspection by translating the shape only. When downstreamAbandoned is
    /// true, the upstream RAP, AP and offset anchor the shape's last point and the downstream AP is
    /// prepended. When it is false, the downstream values anchor the first point and the upstream
    /// AP is appended. That added AP forms a straight segment to the shape end.
    /// </summary>
    private static void ExtendAbandonedEndWithStraightLine(LineStringShape upstreamMeasurementShapeCopy, MeasurementApRapData measurementApRapData, bool downstreamAbandoned)
    {
        Point3D? abandonedEndRap = downstreamAbandoned ? measurementApRapData.UpstreamRAP : measurementApRapData.DownstreamRAP;
        Point3D? abandonedEndAp = downstreamAbandoned ? measurementApRapData.UpstreamAP : measurementApRapData.DownstreamAP;
        double? abandonedEndOffset = downstreamAbandoned ? measurementApRapData.UpstreamOffset : measurementApRapData.DownstreamOffset;
        Point3D? otherEndAp = downstreamAbandoned ? measurementApRapData.DownstreamAP : measurementApRapData.UpstreamAP;
        string endName = downstreamAbandoned ? "upstream" : "downstream";

        // With a RAP, the shape end is placed on it and the AP is attached beyond it. Without one,
        // an offset extension is attached first, and that new end is moved onto the AP.
        if (abandonedEndRap != null)
        {
            MoveShapeEndTo(upstreamMeasurementShapeCopy, downstreamAbandoned, abandonedEndRap.Value);
            logger.Debug($"Shape moved to {endName} RAP: {abandonedEndRap.Value.X} {abandonedEndRap.Value.Y} {abandonedEndRap.Value.Z}");
            if (abandonedEndAp != null)
            {
                AddPointAtShapeEnd(upstreamMeasurementShapeCopy, downstreamAbandoned, abandonedEndAp.Value);
                logger.Debug($"{endName} AP added to shape {abandonedEndAp.Value.X} {abandonedEndAp.Value.Y} {abandonedEndAp.Value.Z}");
            }
        }
        else
        {
            // Reversing the copy for the last-point end makes GetOffsetPoint extend beyond the
            // last point instead of before the first.
            var lineForExtending = downstreamAbandoned ? upstreamMeasurementShapeCopy.GetReversedCopy() as LineStringShape : upstreamMeasurementShapeCopy;
            var offsetPoint = GetOffsetPoint(abandonedEndOffset, logger, lineForExtending);
            if (offsetPoint != null)
            {
                AddPointAtShapeEnd(upstreamMeasurementShapeCopy, downstreamAbandoned, offsetPoint.Value);
            }

            if (abandonedEndAp != null)
            {
                MoveShapeEndTo(upstreamMeasurementShapeCopy, downstreamAbandoned, abandonedEndAp.Value);
                logger.Debug($"Shape moved to {endName} AP: {abandonedEndAp.Value.X} {abandonedEndAp.Value.Y} {abandonedEndAp.Value.Z}");
            }
        }

        // This point is added after the anchoring above, so it connects to the end that was just
        // translated.
        if (otherEndAp != null)
        {
            AddPointAtShapeEnd(upstreamMeasurementShapeCopy, !downstreamAbandoned, otherEndAp.Value);
            logger.Debug($"{(downstreamAbandoned ? "Downstream" : "Upstream")} AP added to shape as straight line to abandoned FarNode {otherEndAp.Value.X} {otherEndAp.Value.Y} {otherEndAp.Value.Z}");
        }
    }

    /// <summary>
    /// Translates the whole shape so that its last point (when useLastPoint is true) or its first
    /// point lands exactly on target.
    /// </summary>
    private static void MoveShapeEndTo(LineStringShape shape, bool useLastPoint, Point3D target)
    {
        if (useLastPoint)
        {
            shape.Move(target - shape.Points.Last());
        }
        else
        {
            shape.Move(target - shape.Points.First());
        }
    }

    /// <summary>
    /// Appends the point when atEnd is true; otherwise the point becomes the new first point.
    /// </summary>
    private static void AddPointAtShapeEnd(LineStringShape shape, bool atEnd, Point3D point)
    {
        if (atEnd)
        {
            shape.AddPoint(point);
        }
        else
        {
            shape.InsertPoint(point, 0);
        }
    }

    /// <summary>
    /// Returns the start node when it is the section's From node, otherwise the end node, which may
    /// be null. A null section or start node gives null.
    /// </summary>
    public static Node? GetUpstreamNode(MeasurementCalculationData measurementCalculationData)
    {
        Section? section = measurementCalculationData?.Section;
        Node? inspectionStartNode = measurementCalculationData?.StartNode;

        if (section == null || inspectionStartNode == null)
        {
            return null;
        }

        // decide which one is upstream node
        return inspectionStartNode.Id == section.FromNodeReference ? inspectionStartNode : measurementCalculationData!.EndNode;
    }

    /// <summary>
    /// Builds the AP, RAP and offset data for each end and orients the shape. It expects non-null
    /// Section, Measurement, StartNode and EndNode. The section's From node is treated as upstream.
    /// When StartNode is that node, the start and end offsets map to upstream and downstream and
    /// the shape is reversed; otherwise the mapping is swapped. Afterwards the first point is the
    /// downstream end and the last point the upstream end.
    /// </summary>
    public static MeasurementApRapData CalculateApAndRapPoints(MeasurementCalculationData measurementCalculationData, LineStringShape upstreamMeasurementShapeCopy, bool? upperNodeConfirmed = null)
    {
        // inspEndNode holds StartNode and inspFarNode holds EndNode; inspectionStartNode and
        // inspectionEndNode below hold the upstream and downstream nodes.
        var inspEndNode = measurementCalculationData.StartNode;
        var inspFarNode = measurementCalculationData.EndNode;
        var upstreamLateralConnectionObservation = measurementCalculationData.UpstreamLateralConnectionObservation;
        var downstreamLateralConnectionObservation = measurementCalculationData.DownstreamLateralConnectionObservation;
        var section = measurementCalculationData.Section;
        var measurement = measurementCalculationData.Measurement;

        Node inspectionStartNode;
        Node inspectionEndNode;

        var measurementApRapData = new MeasurementApRapData
        {
            UpstreamParentInspectionDirection = measurementCalculationData.UpstreamParentInspectionDirection,
            DownstreamParentInspectionDirection = measurementCalculationData.DownstreamParentInspectionDirection
        };

        if (inspEndNode.Id == section!.FromNodeReference)
        {
            // A measurement offset overrides the section offset. Both may be null, which later
            // disables the offset extension for that end.
            measurementApRapData.UpstreamOffset = measurement.StartOffset ?? section.Offset;
            measurementApRapData.DownstreamOffset = measurement.EndOffset ?? section.Offset;
            // The reversal happens in place on the caller's copy, so the caller continues with the
            // reversed points.
            upstreamMeasurementShapeCopy.ReverseShape();
            inspectionStartNode = inspEndNode;
            inspectionEndNode = inspFarNode;
        }
        else
        {
            measurementApRapData.UpstreamOffset = measurement.EndOffset ?? section.Offset;
            measurementApRapData.DownstreamOffset = measurement.StartOffset ?? section.Offset;
            inspectionStartNode = inspFarNode;
            inspectionEndNode = inspEndNode;
        }

        if (measurementCalculationData.InspectionAbandoned == true)
        {
            // For a forward measurement, the upstream end counts as abandoned when it is EndNode;
            // for a backward one, when it is StartNode. Otherwise the downstream end is marked.
            var isUpstreamAbandoned = measurement.IsForward ? inspectionStartNode.Id == inspFarNode.Id : inspectionStartNode.Id == inspEndNode.Id;
            if (isUpstreamAbandoned)
            {
                measurementApRapData.UpstreamAbandoned = true;
                // The abandoned end's AP and RAP start at the measured end point. A known cover
                // point replaces the AP, and because the AP is then set, the general AP
                // calculation below skips this end.
                measurementApRapData.UpstreamAP = measurementApRapData.UpstreamRAP = upstreamMeasurementShapeCopy.Points.Last();
                if (inspectionStartNode.ChamberAtCoverLevel != null)
                {
                    measurementApRapData.UpstreamAP = inspectionStartNode.ChamberAtCoverLevel.Value;
                }
            }
            else
            {
                measurementApRapData.DownstreamAbandoned = true;
                measurementApRapData.DownstreamAP = measurementApRapData.DownstreamRAP = upstreamMeasurementShapeCopy.Points.First();
                if (inspectionEndNode.ChamberAtCoverLevel != null)
                {
                    measurementApRapData.DownstreamAP = inspectionEndNode.ChamberAtCoverLevel.Value;
                }
            }
        }

        // Zero heights and zero invert altitudes count as missing. Nodes of type "CON" get a
        // cover-to-pipe depth of 0; other nodes use the section depth, or 1 when it is null.
        var upstreamValues = new SectionNodeAltitudes
        {
            NodeHeight = inspectionStartNode.Height != 0 ? (decimal)inspectionStartNode.Height : null,
            NodeInvertAltitude = inspectionStartNode.InvertAltitude != 0 ? (decimal)inspectionStartNode.InvertAltitude : null,
            NodeCoverAltitude = (decimal?)(inspectionStartNode.ChamberAtCoverLevel?.Z),
            NodeCoverToPipeDepth = inspectionStartNode.Type == "CON" ? 0 : (section.FromNodeDepth ?? 1)
        };
        var downstreamValues = new SectionNodeAltitudes
        {
            NodeHeight = inspectionEndNode.Height != 0 ? (decimal)inspectionEndNode.Height : null,
            NodeInvertAltitude = inspectionEndNode.InvertAltitude != 0 ? (decimal)inspectionEndNode.InvertAltitude : null,
            NodeCoverAltitude = (decimal?)(inspectionEndNode.ChamberAtCoverLevel?.Z),
            NodeCoverToPipeDepth = inspectionEndNode.Type == "CON" ? 0 : (section.ToNodeDepth ?? 1)
        };

        // GetApPoint later reads SectionAltitude from these objects; without a SectionAltitude, no
        // AP is produced for that node.
        Tools.CalculateAltitudes(upstreamValues);
        Tools.CalculateAltitudes(downstreamValues);

        // A "CON" end can take its RAP from a lateral connection on the parent section, below.
        var skipsConnectionEnd = inspectionStartNode.Type == "CON";
        var skipsConnectionFar = inspectionEndNode.Type == "CON";

        // Only an explicit false suppresses the upstream AP; null behaves like true.
        if (upperNodeConfirmed != false && measurementApRapData.UpstreamAP == null)
        {
            // EndNode is passed as the reference node, so GetApPoint can fall back to the Z of the
            // shape's last point, here the upstream end, when that node's cover Z is 0.
            measurementApRapData.UpstreamAP = GetApPoint(inspFarNode, upstreamMeasurementShapeCopy, inspectionStartNode, upstreamValues);
        }

        if (measurementApRapData.DownstreamAP == null)
        {
            // The reversed copy makes the downstream end the last point, so any Z fallback in
            // GetApPoint uses that end.
            measurementApRapData.DownstreamAP = GetApPoint(inspFarNode, upstreamMeasurementShapeCopy.GetReversedCopy() as LineStringShape, inspectionEndNode, downstreamValues);
        }

        logger.Debug($"Upstream AP: {measurementApRapData.UpstreamAP?.X} {measurementApRapData.UpstreamAP?.Y} {measurementApRapData.UpstreamAP?.Z}");
        logger.Debug($"downstream AP: {measurementApRapData.DownstreamAP?.X} {measurementApRapData.DownstreamAP?.Y} {measurementApRapData.DownstreamAP?.Z}");


        // A RAP from a lateral connection replaces any RAP set by the abandonment step. A missing
        // parent direction becomes a zero vector, for which GetRap logs a warning and returns
        // null.
        if (skipsConnectionEnd && upstreamLateralConnectionObservation != null && section.ParentSection?.Shape != null)
        {
            measurementApRapData.UpstreamRAP = GetRap(section, upstreamLateralConnectionObservation, measurementApRapData.UpstreamParentInspectionDirection.GetValueOrDefault());
        }
        else if (measurementApRapData.UpstreamOffset > 0 && measurementApRapData.UpstreamAP != null)
        {
            // An offset RAP is derived only for a positive offset (a null offset compares false)
            // and only when no RAP exists yet.
            if (measurementApRapData.UpstreamRAP == null)
            {
                var lineString = upstreamMeasurementShapeCopy.DeepCopy();
                lineString.ReverseShape();
                // Horizontal unit direction from the upstream end into the pipe; the RAP lies the
                // offset distance inside the AP and keeps the AP's Z. Example: AP (0,0,2),
                // direction (1,0,0) and offset 0.8 give RAP (0.8,0,2).
                var directionVector = lineString.Points.Distinct().Skip(1).First() - lineString.Points.First();
                directionVector.Z = 0;
                directionVector.Normalize();
                measurementApRapData.UpstreamRAP = measurementApRapData.UpstreamAP + directionVector * measurementApRapData.UpstreamOffset;
            }
        }

        logger.Debug($"Upstream RAP: " + (measurementApRapData.UpstreamRAP.HasValue ? (measurementApRapData.UpstreamRAP.Value.X.ToString() + " " + measurementApRapData.UpstreamRAP.Value.Y.ToString() + " " + measurementApRapData.UpstreamRAP.Value.Z.ToString()) : "null"));



        if (skipsConnectionFar && downstreamLateralConnectionObservation != null && section.ParentSection?.Shape != null)
        {
            measurementApRapData.DownstreamRAP = GetRap(section, downstreamLateralConnectionObservation, measurementApRapData.DownstreamParentInspectionDirection.GetValueOrDefault());
        }
        else if (measurementApRapData.DownstreamOffset > 0 && measurementApRapData.DownstreamAP != null)
        {
            if (measurementApRapData.DownstreamRAP == null)
            {
                // No reversal is needed here, since the first point already is the downstream end;
                // this is the same reference, not a copy.
                var lineString = upstreamMeasurementShapeCopy;
                var directionVector = lineString.Points.Distinct().Skip(1).First() - lineString.Points.First();
                directionVector.Z = 0;
                directionVector.Normalize();
                measurementApRapData.DownstreamRAP = measurementApRapData.DownstreamAP + directionVector * measurementApRapData.DownstreamOffset;
            }
        }
        // Any of the points may still be null; CalculateMeasurementShape picks its strategy from
        // which ones are set.
        return measurementApRapData;
    }

    /// <summary>
    /// Returns a point offset horizontally before the shape's first point, continuing the line from
    /// the next distinct point through the first, at the first point's Z. It serves both ends;
    /// callers pass a reversed copy to extend past the last point. A null offset or a single-point
    /// shape gives null, and an offset of 0 gives a point equal to the first.
    /// </summary>
    private static Point3D? GetOffsetPoint(double? downstreamOffset, ILogger logger, LineStringShape upstreamMeasurementShapeCopy)
    {
        if (downstreamOffset != null && upstreamMeasurementShapeCopy.Points.Count() > 1)
        {
            var directionVector = upstreamMeasurementShapeCopy.Points.Distinct().Skip(1).First() - upstreamMeasurementShapeCopy.Points.First();
            directionVector.Z = 0;
            directionVector.Normalize();
            directionVector *= -(downstreamOffset).Value;

            var newPoint = upstreamMeasurementShapeCopy.Points.First() + directionVector;
            logger.Debug($"Added point with offset {newPoint.X} {newPoint.Y} {newPoint.Z}");

            return newPoint;
        }

        return null;
    }

    /// <summary>
    /// Places an AP at the node's cover XY with the section altitude as Z. It returns null when the
    /// cover or the section altitude is missing. When node equals inspectionEndNode and its cover Z
    /// is 0, the Z of the shape's last point is used instead; callers pass a shape whose last point
    /// is that node's end.
    /// </summary>
    private static Point3D? GetApPoint(Node inspectionEndNode, LineStringShape measurementShapeCopy, Node node, SectionNodeAltitudes sectionNodeAltitudes)
    {
        if (node.ChamberAtCoverLevel != null)
        {
            if (sectionNodeAltitudes.SectionAltitude != null)
            {
                double z = (inspectionEndNode == node && node != null && node.ChamberAtCoverLevel?.Z == 0) ? measurementShapeCopy.Points.Last().Z : (double)sectionNodeAltitudes.SectionAltitude!.Value;
                return new Point3D(node.ChamberAtCoverLevel!.Value.X, node.ChamberAtCoverLevel!.Value.Y, z);
            }
        }

        return null;
    }

    /// <summary>
    /// Derives a RAP for a connection end from a lateral-connection observation on the parent
    /// section. A parent direction whose horizontal length is under DOUBLE_DELTA gives no bearing,
    /// so a warning is logged and null returned. Otherwise the clock position, the parent size, the
    /// observation centroid and the full 3D direction go to Calculations.CalculateLateralRAP. A
    /// parent section and a centroid are assumed present.
    /// </summary>
    public static Point3D? GetRap(Section section, Observation lateralConnectionObservation, Vector3D parentInspectionDirection)
    {
        var horizontalParentDirection = new Vector3D(parentInspectionDirection.X, parentInspectionDirection.Y, 0);
        if (horizontalParentDirection.Length < DOUBLE_DELTA)
        {
            logger.Warning(
                $"Cannot calculate RAP for section {section.Id}: parent inspection direction at observation {lateralConnectionObservation.Id} " +
                $"(distance {lateralConnectionObservation.Distance}) has no horizontal component ({parentInspectionDirection.X} {parentInspectionDirection.Y} {parentInspectionDirection.Z}). " +
                $"RAP is skipped.");
            return null;
        }

        var rapCalculationData = new RapCalculationData();
        rapCalculationData.ClockPosition = lateralConnectionObservation.ClockPosition;
        rapCalculationData.ParentSectionHeight = section.ParentSection!.Size1;
        // A Size2 of 0 makes the width equal to Size1.
        rapCalculationData.ParentSectionWidth = section.ParentSection!.Size2 == 0 ? section.ParentSection!.Size1 : section.ParentSection!.Size2;
        rapCalculationData.ObservationPoint = lateralConnectionObservation.ShapeDirty.GetCentroid()!.Value;
        rapCalculationData.ParentSectionDirection = parentInspectionDirection;
        return Calculations.CalculateLateralRAP(rapCalculationData);
    }

    /// <summary>
    /// Returns the deduplicated input points and a reduced shape made of the start point, one point
    /// per run of sharp bends, and the end point. A bend at point i is found by comparing segment i
    /// to i+1 with the first segment that starts at least SMOOTHING_DISTANCE further along. An
    /// angle above ANGLE_LIMIT_FOR_END_OF_SMOOTHING degrees marks i. At least one point is needed;
    /// with no bends the result is a straight line from first to last.
    /// </summary>
    private static (List<Point3D>, List<Point3D>) SmoothShape(List<Point3D> measurementPoints)
    {
        #region configuration

        // distance along the measurement within which segments are skipped when comparing directions
        double SMOOTHING_DISTANCE = 0.1;
        // Minimum angle between two segments used to simplify the output shape.
        // If the angle is too small, the point is removed to simplify and "straighten" the line.
        // Larger values means smoother line. The smaller the value, more points will be left in the shape.
        int ANGLE_LIMIT_FOR_END_OF_SMOOTHING = 10;
        // just accumulated measurement values and points on tree
        List<(double distance, Point3D position3D)> measurementPointsWithDistanceAccumulated = new List<(double distance, Point3D position3D)>();

        #endregion

        #region start by removing duplicit points again

        // A point is dropped when it lies within DOUBLE_DELTA of the previous input point, whether
        // or not that point was kept.
        List<Point3D> measurementPointsWithoutDuplicates = new List<Point3D>();
        measurementPointsWithoutDuplicates.Add(measurementPoints.First());
        for (int i = 1; i < measurementPoints.Count; i++)
        {
            if ((measurementPoints[i] - measurementPoints[i - 1]).Length > DOUBLE_DELTA)
            {
                measurementPointsWithoutDuplicates.Add(measurementPoints[i]);
            }
        }

        #endregion

        #region get list of points with distance accumulated

        // Starting lastPoint at the first point makes the first accumulated distance 0; each entry
        // then holds the length along the shape up to that point.
        var lastPoint = measurementPointsWithoutDuplicates.First();
        double accumulatedLength = 0.0;
        for (int i = 0; i < measurementPointsWithoutDuplicates.Count; i++)
        {
            accumulatedLength += (lastPoint - measurementPointsWithoutDuplicates[i]).Length;
            measurementPointsWithDistanceAccumulated.Add((accumulatedLength, measurementPointsWithoutDuplicates[i]));
            lastPoint = measurementPointsWithoutDuplicates[i];
        }

        #endregion

        #region smooth the measurement shape

        var lengthMeasurement = measurementPointsWithDistanceAccumulated.Last().distance;
        List<Point3D> shapePoints = new List<Point3D>() { measurementPointsWithDistanceAccumulated.First().position3D };
        var indexesForReduce = new List<int>();
        // Points within SMOOTHING_DISTANCE of the end are not tested, because no segment exists
        // that far ahead of them.
        for (int i = 0; i < measurementPointsWithDistanceAccumulated.Count - 1 && measurementPointsWithDistanceAccumulated[i].distance < lengthMeasurement - SMOOTHING_DISTANCE; i++)
        {
            int j = i + 1;
            // Advances j to the first point at least SMOOTHING_DISTANCE beyond point i, stopping
            // at the last index. Example: distances 0, 0.04, 0.08 and 0.12 with i = 0 stop at j =
            // 3.
            for (; j < measurementPointsWithDistanceAccumulated.Count - 1 && measurementPointsWithDistanceAccumulated[j].distance < measurementPointsWithDistanceAccumulated[i].distance + SMOOTHING_DISTANCE; j++) { }

            // If j reached the last point, there is no segment from j to j+1, so no comparison is
            // made.
            if (j < measurementPointsWithDistanceAccumulated.Count - 1)
            {
                var vectorBefore = measurementPointsWithDistanceAccumulated[i + 1].position3D - measurementPointsWithDistanceAccumulated[i].position3D;
                var vectorAtDistance = measurementPointsWithDistanceAccumulated[j + 1].position3D - measurementPointsWithDistanceAccumulated[j].position3D;

                var dotProduct = Vector3D.DotProduct(vectorBefore, vectorAtDistance);
                var vectorBeforeLength = vectorBefore.Length;
                var vectorAtDistanceLength = vectorAtDistance.Length;

                if (vectorBeforeLength > 0 && vectorAtDistanceLength > 0)
                {
                    // This value is the cosine of the angle. Clamping keeps rounding errors from
                    // pushing it outside [-1, 1], where Math.Acos returns NaN.
                    var angleRadians = (dotProduct / (vectorBeforeLength * vectorAtDistanceLength));
                    angleRadians = Math.Max(-1, Math.Min(1, angleRadians));

                    // Example: segments (1,0,0) and (1,0.2,0) have a cosine of about 0.981, an
                    // angle of about 11.3 degrees, so point i is marked.
                    if (Math.Acos(angleRadians) * (180.0 / Math.PI) > ANGLE_LIMIT_FOR_END_OF_SMOOTHING)
                    {
                        shapePoints.Add(measurementPointsWithDistanceAccumulated[i].position3D);
                        indexesForReduce.Add(i);
                    }
                }
            }
        }
        shapePoints.Clear();

        // The reduced shape is rebuilt from the marked indexes alone, starting at the first point.
        shapePoints.Add(measurementPointsWithDistanceAccumulated.First().position3D);
        int previousIndex, nextIndex;
        for (int i = 0; i < indexesForReduce.Count;)
        {
            previousIndex = i;
            // The run grows while the indexes stay consecutive; the index at nextIndex minus the
            // index at i equals nextIndex minus i only for an unbroken sequence.
            for (nextIndex = i + 1; nextIndex < indexesForReduce.Count && ((indexesForReduce[nextIndex] - indexesForReduce[i]) == (nextIndex - i)); nextIndex++)
            {
                // just get to the end of the sequence
            }
            nextIndex--;
            // Only runs of two or more marked points add their middle point; an isolated marked
            // point adds nothing. Example: indexes 3,4,5,9,12,13 add points 4 and 12 (25 divided
            // by 2 in integer division), and 9 is dropped.
            if (nextIndex > previousIndex)
            {
                var middleIndex = (indexesForReduce[previousIndex] + indexesForReduce[nextIndex]) / 2;
                shapePoints.Add(measurementPointsWithDistanceAccumulated[middleIndex].position3D);
            }
            i = nextIndex + 1;
        }
        shapePoints.Add(measurementPointsWithDistanceAccumulated.Last().position3D);
        #endregion

        // Item1 is the full deduplicated point list; the caller in this class uses only Item2.
        return (measurementPointsWithDistanceAccumulated.Select(x => x.position3D).ToList(), shapePoints);
    }
}
