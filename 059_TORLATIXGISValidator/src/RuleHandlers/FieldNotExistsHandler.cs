/*
 * Fails each row when the configured field exists on the test layer, recording the rule's
 * FailMessage. A blank field name instead adds a configuration error row and returns its level,
 * for every row.
 */
using System.Collections.Generic;
using System.Linq;

using TORLATIX.GISValidator.Model;

namespace TORLATIX.GISValidator.RuleHandlers;

internal class FieldNotExistsHandler : BaseRuleHandler
{
    protected override ValidationResultFlags ValidateRule(ValidationContext validationContext, List<ValidationResultRow> output, List<dynamic> currentRow)
    {
        if (!ValidateFieldNullOrEmpty(validationContext, output))
        {
            return output.Last().Level;
        }

        if (CheckIfFieldExists(validationContext))
        {
            return OnValidationFailed(validationContext, output, currentRow);
        }
        return ValidationResultFlags.Ok;
    }
}
