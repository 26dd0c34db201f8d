/*
 * Checks that a field holding a coordinate agrees with the row's point geometry. For each row, the
 * per-row ValidateRule confirms the field is configured and reads the point from SHAPE_WKT. It
 * then parses the field as a number and compares it with X, Y or Z through CheckMathing, where
 * Tolerance gives the number of decimal places.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TORLATIX.GISValidator.Helpers;
using TORLATIX.GISValidator.Model;

namespace TORLATIX.GISValidator.RuleHandlers;

internal class CoordinateRuleHandler : BaseRuleHandler
{
    protected override ValidationResultFlags ValidateRule(ValidationContext validationContext, List<ValidationResultRow> output, List<dynamic> currentRow)
    {
        ValidationResultFlags result = ValidationResultFlags.Ok;
        var testLayer = validationContext.TestLayer;

        if (!ValidateFieldIsCorrect(validationContext, output))
        {
            return output.Last().Level;
        }

        var point = GetPoint(currentRow, testLayer);
        // A row without a point shape fails with its own message rather than the rule's
        // FailMessage.
        if (point == default)
        {
            return OnValidationFailed(validationContext, output, currentRow, "Shape should be a point or is not found");
        }

        var fieldValue = GetFieldValueFromRow(validationContext, currentRow);
        if (string.IsNullOrEmpty(fieldValue))
        {
            return OnValidationFailed(validationContext, output, currentRow, "Field '" + validationContext.Rule.Check.Field + "' is empty or not found in the current row.");
        }

        // Text that does not parse leaves NaN, so checkResult stays false and the row fails with
        // the FailMessage; parsing follows the current culture.
        double number = ConvertToDouble(fieldValue);
        bool checkResult = false;
        if (!double.IsNaN(number))
        {
            // CoordinateX uses X, CoordinateY uses Y, and any other type uses Z.
            if (validationContext.Rule.Check.Type == ValidationTypeEnum.CoordinateX)
            {
                checkResult = CheckMathing(number, point.X, validationContext.Rule.Check.Tolerance);
            }
            else if (validationContext.Rule.Check.Type == ValidationTypeEnum.CoordinateY)
            {
                checkResult = CheckMathing(number, point.Y, validationContext.Rule.Check.Tolerance);
            }
            else
            {
                checkResult = CheckMathing(number, point.Z, validationContext.Rule.Check.Tolerance);
            }
        }

        if (!checkResult)
        {
            return OnValidationFailed(validationContext, output, currentRow);
        }
        return result;
    }

    private static double ConvertToDouble(object value)
    {
        if (value == null)
            return double.NaN;

        if (value is double number)
            return number;

        string stringValue = Convert.ToString(value);
        if (!string.IsNullOrEmpty(stringValue) && double.TryParse(stringValue, out number))
            return number;

        return double.NaN;
    }

    /// <summary>
    /// Both values are rounded to (int)tolerance decimals with the default banker's rounding. A
    /// one-step difference is also accepted when the point's rounding error is below half a step.
    /// With tolerance 2, field 1.23 and X 1.2249 round to 1.23 and 1.22 and differ by 0.01. Since
    /// 1.22 − 1.2249 = −0.0049 is below 0.005, they count as a match.
    /// </summary>
    private bool CheckMathing(double value, double value2, double tolerance)
    {
        double roundedValue1 = Math.Round(value, (int)tolerance);
        double roundedValue2 = Math.Round(value2, (int)tolerance);

        var result = roundedValue1 == roundedValue2;

        // Address rounding issue
        if (!result
            && Math.Round(Math.Abs(roundedValue1 - roundedValue2), (int)tolerance) == Math.Pow(10, -(tolerance))
            && roundedValue2 - value2 < 5 * Math.Pow(10, -(tolerance + 1)))
        {
            result = true;
        }

        return result;
    }
}
