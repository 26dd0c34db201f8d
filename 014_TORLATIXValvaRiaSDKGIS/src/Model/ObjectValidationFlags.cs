/*
 * Declares the severity levels and the validation codes used to classify GIS object checks.
 */
using System;

namespace TORLATIX.ValvaRia.SDK.GIS.Model;

[Flags]
public enum Severity
{
    Error,
    Warning,
    Info,
    Ok
}
[Flags]
public enum ValidationFlag
{
    /// <summary>
    /// Values run consecutively from zero rather than as powers of two, so each value names one
    /// validation outcome, with zero meaning validation passed.
    /// </summary>
    PassedValidation = 0,
    ShapeFromExtenalSource = 1,
    ShapeModifiedManualy = 2,
    ShapeFromCalculation = 3,
    Shape3dgsMeasurement = 4,
    MissingCoordinates = 5,
    InvalidCoordinates = 6,
    MissingZCoordinage = 7,
    InvalidHeight = 8,
    InvalidLength = 9,
    InvalidSize1 = 10,
    //Lateral beginning - lateral layer_______________
    LateralMissingSectionReference = 11,
    LateralMissingStartObservation = 12,
    LateralMissingStartDirection = 13,
    LateralInvalidConnectionAngle = 14,
    InvalidBendData = 15,
}
