/*
 * Extension methods that append GisObjectValidationItem entries describing a shape or a lateral
 * connection angle. ValidateMeasurement and ValidateCoordinates each add at most one item, chosen
 * by checks ordered by priority with early returns. SetPassedValidationIfEmpty adds an Ok item
 * only while the list is still empty, so calling it after the other checks marks a result with no
 * findings.
 */
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
// ReSharper disable CommentTypo

namespace TORLATIX.ValvaRia.SDK.GIS.Model;

public static class ValidationItemListExtensions
{
    public static void ValidateMeasurement(this List<GisObjectValidationItem> list, ShapeWKT? shape)
    {
        // A null shape adds nothing here, unlike ValidateCoordinates, which reports it as missing
        // coordinates.
        if (shape == null) return;

        // Measurement flags can combine, and the early returns make the first match win. For
        // example, Manual|GPS yields only ShapeModifiedManualy, and Geosensor|CAD yields only
        // Shape3dgsMeasurement.
        if (shape.Measurement.HasFlag(MeasurementType.Manual))
        {
            list.Add(new(Severity.Info, ValidationFlag.ShapeModifiedManualy));
            return;
        }

        if (shape.Measurement.HasFlag(MeasurementType.Geosensor))
        {
            list.Add(new(Severity.Info, ValidationFlag.Shape3dgsMeasurement));
            return;
        }

        if (shape.Measurement.HasFlag(MeasurementType.CAD) || 
            shape.Measurement.HasFlag(MeasurementType.GIS) || 
            shape.Measurement.HasFlag(MeasurementType.GPS))
        {
            list.Add(new(Severity.Info, ValidationFlag.ShapeFromExtenalSource));
            return;
        }

        if (shape.Measurement.HasFlag(MeasurementType.Observations))
        {
            list.Add(new(Severity.Info, ValidationFlag.ShapeFromCalculation));
            return;
        }
    }

    public static void SetPassedValidationIfEmpty(this List<GisObjectValidationItem> list)
    {
        if (list.Count == 0)
        {
            list.Add(new GisObjectValidationItem(Severity.Ok, ValidationFlag.PassedValidation));
        }
    }

    public static void ValidateCoordinates(this List<GisObjectValidationItem> list, ShapeWKT? shape)
    {
        // A null shape, null points or an empty point set is an Error and stops further coordinate
        // checks.
        if (shape?.Points == null || shape.Points.Count() == 0)
        {
            list.Add(new (Severity.Error, ValidationFlag.MissingCoordinates));
            return;
        }

        // Invalid and Incomplete states are errors that end the check. MissingZ below only adds a
        // Warning.
        if (shape?.ShapeState is ShapeState.Invalid or ShapeState.Incomplete)
        {
            list.Add(new (Severity.Error, ValidationFlag.InvalidCoordinates));
            return;
        }

        if (shape?.ShapeState is ShapeState.MissingZ)
        {
            list.Add(new (Severity.Warning, ValidationFlag.MissingZCoordinage));
        }
    }

    public static void ValidateConnection(this List<GisObjectValidationItem> list, SectionInspection inspection, Observation observation)
    {
        // Observations that are not connections produce no items.
        if (observation.IsConnection == false)
        {
            return;
        }

        // A JointAngle of -999 is treated as 0, which fails both the upstream and downstream
        // ranges below.
        double angle = observation.JointAngle == -999 ? 0 : observation.JointAngle;

        if (inspection.IsUpstream)
        {
            // Upstream    180-360 (270=fehlt)	90-179,9	90 - 179
            if (angle is < 90 or >= 180)
            {
                // The accepted upstream range is [90, 180): 179.9 passes and 180 fails. The
                // offending angle is reported rounded by F0, so 45.4 appears as "45".
                observation.ValidationResult.Add(new (Severity.Error, ValidationFlag.LateralInvalidConnectionAngle, angle.ToString("F0"), "90 - 179"));
            }

            return;
        }

        // Downstream  0-360 (270=fehlt)	0,1-90	0,1 - 90
        if (angle is <= 0 or > 90)
        {
            // The accepted downstream range is (0, 90]: 90 passes, while 0 or 90.5 adds the error.
            observation.ValidationResult.Add(new (Severity.Error, ValidationFlag.LateralInvalidConnectionAngle, angle.ToString("F0"), "1 - 90"));
        }
    }
}
