/*
 * Passes each row whose configured field exists on the test layer. Otherwise the per-row check
 * returns the level of the configuration error rows that ValidateFieldIsCorrect appended for that
 * row.
 */
using System.Collections.Generic;
using System.Linq;

using TORLATIX.GISValidator.Helpers;
using TORLATIX.GISValidator.Model;

namespace TORLATIX.GISValidator.RuleHandlers;

internal class FieldExistsHandler : BaseRuleHandler
{
    protected override ValidationResultFlags ValidateRule(ValidationContext validationContext, List<ValidationResultRow> output, List<dynamic> currentRow)
    {
        if(!ValidateFieldIsCorrect(validationContext, output))
        {
            return output.Last().Level;
        }
        
        return ValidationResultFlags.Ok;
    }
}
