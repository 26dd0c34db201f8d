/*
 * Accepts a grade field that is empty or an integer in 0–5, 9, 100–105 or 109, and fails every
 * other row with the rule's FailMessage.
 */
using System.Collections.Generic;

using TORLATIX.GISValidator.Helpers;
using TORLATIX.GISValidator.Model;

namespace TORLATIX.GISValidator.RuleHandlers;

internal class DdmsGradeRuleHandler : BaseRuleHandler
{
    protected override ValidationResultFlags ValidateRule(ValidationContext validationContext, List<ValidationResultRow> output, List<dynamic> currentRow)
    {
        var fieldValue =  GetFieldValueFromRow(validationContext, currentRow);
        if(string.IsNullOrEmpty(fieldValue))
            return ValidationResultFlags.Ok;

        // Text that is not a plain integer, such as "3.0" or "abc", fails. Values such as 6, 10
        // and negatives parse but fail the range check.
        var success = int.TryParse(fieldValue, out var parsedValue);
        if (success)
        {
            success = CheckGradeRanges(parsedValue);
        }

        if (success) return ValidationResultFlags.Ok;

        return OnValidationFailed(validationContext, output, currentRow);
    }

    private bool CheckGradeRanges(int value)
    {
        switch (value)
        {
            case 0:
            case 9:
            case 109:
                return true;
            default:
                {
                    if (value >= 0 && value <= 5)
                        return true;
                    if (value >= 100 && value <= 105)
                        return true;

                    break;
                }
        }
        return false;
    }
}
