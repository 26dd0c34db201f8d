/*
 * Fails a row whose numeric field value is above the rule's Value limit. Both the limit and the
 * field text are parsed as double. The rule's empty and zero flags can let a row pass before any
 * comparison is made.
 */
using System.Collections.Generic;

using TORLATIX.GISValidator.Model;

namespace TORLATIX.GISValidator.RuleHandlers
{
    /// <summary>
    /// Handler para validar se um valor ultrapassa um determinado valor.
    /// </summary>
    class MaxValueRuleHandler : BaseRuleHandler
    {
        // <inheritdoc />
        protected override ValidationResultFlags ValidateRule(ValidationContext validationContext, List<ValidationResultRow> output, List<object> currentRow)
        {
            var fieldValue = GetFieldValueFromRow(validationContext, currentRow);
            var result = ValidationResultFlags.Ok;

            if (CheckIfEmptyAreAllowed(validationContext, fieldValue))
            {
                return result;
            }

            // If the configured limit does not parse as a number, no check is made and the row
            // passes.
            if (double.TryParse(validationContext.Rule.Check.Value, out double maxValue))
            {
                if (double.TryParse(fieldValue, out double value))
                {
                    if (CheckIfZeroAreAllowed(validationContext, value))
                    {
                        return result;
                    }

                    // The comparison is strict: with limit "100", a value of 100 passes and 100.5
                    // fails.
                    if (value > maxValue)
                    {
                        result |= OnValidationFailed(validationContext, output, currentRow);
                    }

                    if (value == 0 && !validationContext.Rule.Check.AllowZero)
                    {
                        result |= OnValidationFailed(validationContext, output, currentRow);
                    }
                }
                else
                {
                    // Field text that does not parse fails, including an empty value that was not
                    // let through above.
                    result |= OnValidationFailed(validationContext, output, currentRow);
                }
            }

            return result;
        }
    }
}
