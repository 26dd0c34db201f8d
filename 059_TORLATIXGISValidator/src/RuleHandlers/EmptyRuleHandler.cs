/*
 * Passes a row only when the rule's field value is null or empty; any other value, whitespace
 * included, fails the row with the rule's FailMessage.
 */
using System.Collections.Generic;

using TORLATIX.GISValidator.Helpers;
using TORLATIX.GISValidator.Model;

namespace TORLATIX.GISValidator.RuleHandlers;

internal class EmptyRuleHandler : BaseRuleHandler
{
    protected override ValidationResultFlags ValidateRule(ValidationContext validationContext, List<ValidationResultRow> output, List<dynamic> currentRow)
    {
        string fieldValue = GetFieldValueFromRow(validationContext, currentRow);

        if (!string.IsNullOrEmpty(fieldValue))
        {
            return OnValidationFailed(validationContext, output, currentRow);
        }

        return ValidationResultFlags.Ok;
    }
}
