/*
 * Checks that one end of a line row lies within the rule's tolerance of a related shape found
 * through the relation field. After the layer and relation-field checks, it gathers the related
 * rows, and having none is a failure with a fixed message. Each related row is then compared
 * either through a distance callback on the validation context or by measuring from the row's
 * first and last points to the centroid of the related row's WKT shape. A comparison within
 * tolerance returns Ok at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TORLATIX.GISValidator.Model;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;

namespace TORLATIX.GISValidator.RuleHandlers
{
    class LineEndsMatchPointShapeRuleHandler : BaseRuleHandler
    {
        protected override ValidationResultFlags ValidateRule(ValidationContext validationContext, List<ValidationResultRow> output, List<object> currentRow)
        {
            var result = ValidationResultFlags.Ok;
            var testLayer = validationContext.TestLayer;

            if (!ValidateMissingLayer(validationContext, output, validationContext.Rule.Check.Layer))
                return output.Last().Level;


            if (!ValidateRelationFieldIsCorrect(validationContext, output))
                return output.Last().Level;

            if (!ValidateLayerRelationFieldIsCorrect(validationContext, output))
                return output.Last().Level;


            // Both the referenced layer and the related rows are resolved once and reused for
            // every comparison in the loop.
            var layer = GetReferencedLayer(validationContext);
            var relatedRows = GetRelationRelatedRows(validationContext, currentRow);

            if (!relatedRows.Any())
            {
                var messageAssetNotExist = "The referenced asset could not be found. It either doesn't exist or is away from the validated one.";
                return OnValidationFailed(validationContext, output, currentRow, messageAssetNotExist);
            }

            LineEndsMatchPointShapeResult matchPointResult;

            foreach (var relatedRow in relatedRows)
            {
                if (validationContext.CalculateNearestDistanceBetweenShapes != null)
                {
                    matchPointResult = validationContext.CalculateLineEndsMatchPointShape(testLayer, currentRow, layer, relatedRow);

                    // Either end being within tolerance is enough for the row to pass, and the
                    // comparison is inclusive.
                    if (matchPointResult.DistanceToFirstPoint <= validationContext.Rule.Check.Tolerance)
                        return result;

                    if (matchPointResult.DistanceToLastPoint <= validationContext.Rule.Check.Tolerance)
                        return result;

                    return OnValidationFailed(validationContext, output, currentRow);
                }

                Point3D shapeFirstPoint;
                Point3D shapeLastPoint;
                try
                {
                    // Missing or unparsable end coordinates raise ArgumentException, and its
                    // message becomes the failure text.
                    shapeLastPoint = DataRows.GetLastPoint(currentRow, testLayer.Columns);
                    shapeFirstPoint = DataRows.GetFirstPoint(currentRow, testLayer.Columns);
                }
                catch (Exception ex)
                {
                    return OnValidationFailed(validationContext, output, currentRow, ex.Message);
                }
                var relatedShape = DataRows.GetShapeWkt(relatedRow, layer.Columns);

                // A related row without WKT text is skipped. If every related row is skipped, the
                // loop ends and the row passes.
                if (string.IsNullOrWhiteSpace(relatedShape))
                    continue;

                var shape = ShapeWKT.Parse(relatedShape);

                if (shape is null)
                    return OnValidationFailed(validationContext, output, currentRow, "Can not parse a shape");

                // Compares against the centroid of the related shape, not its outline. For
                // example, with centroid (3,4), first point (0,0) and tolerance 5, the distance is
                // exactly 5 and the row passes.
                var relatedShapeCentroid = shape.GetCentroid();

                if (relatedShapeCentroid is null)
                    return OnValidationFailed(validationContext, output, currentRow, "Can not get point to compare");

                if ((relatedShapeCentroid.Value - shapeFirstPoint).Length <= validationContext.Rule.Check.Tolerance)
                    return result;

                if ((relatedShapeCentroid.Value - shapeLastPoint).Length <= validationContext.Rule.Check.Tolerance)
                    return result;

                // Neither end is within tolerance, so the row fails at this related row and later
                // related rows are not examined.
                return OnValidationFailed(validationContext, output, currentRow);
            }

            return result;
        }
    }
}
