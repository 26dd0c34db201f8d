/*
 * Checks that a row's shape lies within the rule's tolerance of every referenced row linked to it
 * by key. The key is read from the rule's Field and matched exactly against LayerRelationField in
 * the referenced layer. Each match is measured either by a distance callback on the validation
 * context or, without one, from the row's end points to the vertices of the matching row's WKT
 * shape. The first match that is too far fails the row. The row passes when every match is close
 * enough or skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TORLATIX.GISValidator.Helpers;
using TORLATIX.GISValidator.Model;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;

namespace TORLATIX.GISValidator.RuleHandlers
{
    class NearestDistanceBetweenShapesRuleHandler : BaseRuleHandler
    {
        protected override ValidationResultFlags ValidateRule(ValidationContext validationContext, List<ValidationResultRow> output, List<object> currentRow)
        {
            var result = ValidationResultFlags.Ok;
            var layer = validationContext.TestLayer;

            if (!ValidateFieldIsCorrect(validationContext, output))
                return output.Last().Level;

            if (!ValidateMissingLayer(validationContext, output, validationContext.Rule.Check.Layer))
                return output.Last().Level;

            if (!ValidateLayerRelationFieldIsCorrect(validationContext, output))
                return output.Last().Level;

            // The key may join several columns, so "A^B" concatenates the values of A and B. A
            // blank key fails the row at once.
            var idField = layer.GetValueFromField(validationContext.Rule.Check.Field, currentRow)?.ToString();
            if (string.IsNullOrWhiteSpace(idField))
                return OnValidationFailed(validationContext, output, currentRow);

            var layerReferenced = GetReferencedLayer(validationContext);
            // Keeps referenced rows whose relation value, joined the same way, equals the key
            // exactly. With no match the loop does nothing and the row passes.
            var matchingRows = layerReferenced.GetMatchingRows(validationContext.Rule.Check.LayerRelationField,
                idField);

            foreach (var row in matchingRows)
            {
                // When the callback is present it replaces the geometric measurement below for
                // every matching row.
                if (validationContext.CalculateNearestDistanceBetweenShapes != null)
                {
                    var distanceBetweenShapes = validationContext.CalculateNearestDistanceBetweenShapes(layer, currentRow, layerReferenced, row);

                    if (distanceBetweenShapes <= validationContext.Rule.Check.Tolerance)
                        continue;

                    return OnValidationFailed(
                        validationContext,
                        output,
                        currentRow);
                }

                Point3D firstPoint;
                Point3D lastPoint;
                try
                {
                    // Missing or unparsable end coordinates raise ArgumentException, and its
                    // message becomes the failure text.
                    firstPoint = DataRows.GetFirstPoint(currentRow, layer.Columns);
                    lastPoint = DataRows.GetLastPoint(currentRow, layer.Columns);
                }
                catch (Exception ex)
                {
                    return OnValidationFailed(validationContext, output, currentRow, ex.Message);
                }

                var relatedShape = DataRows.GetShapeWkt(row, layerReferenced.Columns);

                // A matching row without WKT text is skipped rather than failed.
                if (string.IsNullOrWhiteSpace(relatedShape))
                    continue;

                var shape = ShapeWKT.Parse(relatedShape);

                // When the two ends compare equal, the shape is treated as a single point and
                // measured from that point alone.
                if (firstPoint == lastPoint)
                {
                    // Distances are measured to vertices only, not to the segments between them. A
                    // point beside the middle of a long edge can therefore still be out of
                    // tolerance.
                    var minDistStart = shape.Points
                        .Select(p => p - firstPoint)
                        .Min(v => v.Length);

                    if (minDistStart <= validationContext.Rule.Check.Tolerance)
                        continue;

                    return OnValidationFailed(
                        validationContext,
                        output,
                        currentRow);
                }
                else
                {
                    // Each end is compared with every point of the related shape and the smallest
                    // distance is used. For example, ends (0,0) and (10,0) with points (1,0),
                    // (9,0), (50,0) give a nearest distance of 1.
                    var minDist = new[] { firstPoint, lastPoint }.SelectMany(e => shape.Points, (p1, p2) => p1 - p2).Min(v => v.Length);

                    // The comparison is inclusive, so a nearest distance equal to the tolerance
                    // passes.
                    if (minDist <= validationContext.Rule.Check.Tolerance)
                        continue;

                    return OnValidationFailed(
                        validationContext,
                        output,
                        currentRow);
                }
            }

            // Reached when every matching row was within tolerance or was skipped for lacking WKT.
            return result;
        }
    }
}
