/*
 * Fails a row whose field text is longer than the rule's Tolerance, which serves here as a maximum
 * character count.
 */
using System.Collections.Generic;

using TORLATIX.GISValidator.Model;

namespace TORLATIX.GISValidator.RuleHandlers
{
    /// <summary>
    /// Handler para validar se um valor ultrapassa um determinado tamanho.
    /// </summary>
    class ValueLengthRuleHandler : BaseRuleHandler
    {
        /// <inheritdoc />
        protected override ValidationResultFlags ValidateRule(ValidationContext validationContext, List<ValidationResultRow> output, List<object> currentRow)
        {
            double tolerance = validationContext.Rule.Check.Tolerance;

            // A null value makes the lifted comparison false, so the row passes. With Tolerance 5,
            // "abcdef" (6 characters) fails and "abcde" passes.
            if (GetFieldValueFromRow(validationContext, currentRow)?.Length > tolerance)
            {
                return OnValidationFailed(validationContext, output, currentRow);
            }

            return ValidationResultFlags.Ok;
        }
    }
}
