/*
 * Fails a row whose field value is null or empty, after first confirming that the configured field
 * exists; a missing field ends validation with the level of the newest output entry.
 */
using System.Collections.Generic;
using System.Linq;

using TORLATIX.GISValidator.Model;

namespace TORLATIX.GISValidator.RuleHandlers
{
    /// <summary>
    /// Handler para validar se o campo não possui valores nulos ou vazios.
    /// </summary>
    class NotEmptyRuleHandler : BaseRuleHandler
    {
        /// <inheritdoc />
        protected override ValidationResultFlags ValidateRule(ValidationContext validationContext, List<ValidationResultRow> output, List<object> currentRow)
        {
            if (!ValidateFieldExists(validationContext, output))
                return output.Last().Level;

            // Whitespace-only text counts as filled, because IsNullOrEmpty does not trim.
            if (string.IsNullOrEmpty(GetFieldValueFromRow(validationContext, currentRow)))
            {
                return OnValidationFailed(validationContext, output, currentRow);
            }

            return ValidationResultFlags.Ok;
        }
    }
}
