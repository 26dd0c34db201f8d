/*
 * Compares two fields of the same row using a configured operator. For each row it checks that
 * Field and FieldToCompare exist and that the operator is one of _validOperators, then reads both
 * values and applies the AllowEmpty rule. It compares numerically when both values parse as
 * doubles and by ordinal string order otherwise, and a false comparison records the rule's
 * failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TORLATIX.GISValidator.Helpers;
using TORLATIX.GISValidator.Model;

namespace TORLATIX.GISValidator.RuleHandlers;

internal class FieldCompareToOtherFieldRuleHandler : BaseRuleHandler
{
    /// <summary>
    /// These are the only accepted operators, and CompareNumerical and CompareStrings handle
    /// exactly these.
    /// </summary>
    private List<string> _validOperators = ["=", "!=", "<", "<=", ">", ">="];
    protected override ValidationResultFlags ValidateRule(ValidationContext validationContext, List<ValidationResultRow> output, List<dynamic> currentRow)
    {
        ValidationResultFlags result = ValidationResultFlags.Ok;

        // Validate both fields exist
        if (!ValidateFieldIsCorrect(validationContext, output))
        {
            return output.Last().Level;
        }

        // A missing FieldToCompare fails the row with the rule's FailMessage rather than a
        // configuration error, and this repeats for every row.
        if (!CheckIfFieldToCompareExists(validationContext))
        {
            return OnValidationFailed(validationContext, output, currentRow);
        }

        // CheckIfOperatorIsValid returns true when the operator is blank or not in the list, so
        // this branch handles the invalid case.
        if (CheckIfOperatorIsValid(validationContext))
        {
            return OnValidationFailed(validationContext, output, currentRow, "Invalid operator '" + validationContext.Rule.Check.Operator + "' for field comparison. " +
                    "Valid operators are: " + string.Join(", ", _validOperators));
        }

        var testLayer = validationContext.AllData.GetLayer(validationContext.TestLayerName);
        var value1 = GetValueFromRow(validationContext.Rule.Check.Field, testLayer, currentRow);
        var value2 = GetValueFromRow(validationContext.Rule.Check.FieldToCompare, testLayer, currentRow);


        // Check for empty values
        if (string.IsNullOrEmpty(value1) || string.IsNullOrEmpty(value2))
        {

            // With AllowEmpty the row passes without a comparison; otherwise it fails.
            if (!validationContext.Rule.Check.AllowEmpty)
            {
                return OnValidationFailed(validationContext, output, currentRow);
            }

            return result;
        }

        // Try to parse as numbers
        bool isNumeric1 = double.TryParse(value1, out double num1);
        bool isNumeric2 = double.TryParse(value2, out double num2);

        bool comparisonResult = false;
        var comparisonOperator = validationContext.Rule.Check.Operator;

        if (isNumeric1 && isNumeric2)
        {
            // Numeric comparison
            comparisonResult = CompareNumerical(num1, num2, comparisonOperator);
        }
        else
        {
            // String comparison
            comparisonResult = CompareStrings(value1, value2, comparisonOperator);
        }

        if (!comparisonResult)
        {
            return OnValidationFailed(validationContext, output, currentRow);
        }

        return result;
    }

    /// <summary>
    /// True means the operator is unusable. Whitespace counts as blank and matching is exact, so
    /// "==" or "&lt; " are rejected.
    /// </summary>
    private bool CheckIfOperatorIsValid(ValidationContext validationContext)
    {
        return string.IsNullOrWhiteSpace(validationContext.Rule.Check.Operator) ||
            !_validOperators.Contains(validationContext.Rule.Check.Operator);
    }

    private bool CompareNumerical(double value1, double value2, string op)
    {
        switch (op)
        {
            case "=": return value1 == value2;
            case "!=": return value1 != value2;
            case "<": return value1 < value2;
            case "<=": return value1 <= value2;
            case ">": return value1 > value2;
            case ">=": return value1 >= value2;
            default: return false;
        }
    }

    private bool CompareStrings(string value1, string value2, string op)
    {
        // Ordinal comparison is case-sensitive and goes by character code, so "B" sorts before
        // "a".
        int comparison = string.Compare(value1, value2, StringComparison.Ordinal);

        switch (op)
        {
            case "=": return comparison == 0;
            case "!=": return comparison != 0;
            case "<": return comparison < 0;
            case "<=": return comparison <= 0;
            case ">": return comparison > 0;
            case ">=": return comparison >= 0;
            default: return false;
        }
    }
}
