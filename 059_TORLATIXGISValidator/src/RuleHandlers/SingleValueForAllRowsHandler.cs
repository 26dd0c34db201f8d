/*
 * Requires every row checked by one handler instance to carry the same field value as the first
 * row it saw. The first row sets the reference value and always passes.
 */
using System.Collections.Generic;
using System.Linq;

using TORLATIX.GISValidator.Model;

namespace TORLATIX.GISValidator.RuleHandlers
{
    /// <summary>
    /// Handler para validar se todas as linhas possui o mesmo valor em um campo.
    /// </summary>
    class SingleValueForAllRowsHandler : BaseRuleHandler
    {
        private string _firstValue;
        /// <summary>
        /// Both fields persist across calls on this instance, so the reference value lasts as long
        /// as the handler object does.
        /// </summary>
        private bool _isFirstShape = true;

        /// <inheritdoc />
        protected override ValidationResultFlags ValidateRule(ValidationContext validationContext, List<ValidationResultRow> output, List<object> currentRow)
        {
            if (!ValidateFieldExists(validationContext, output))
                return output.Last().Level;

            var value = GetFieldValueFromRow(validationContext, currentRow);


            if (_isFirstShape)
            {
                _firstValue = value;
                _isFirstShape = false;
                return ValidationResultFlags.Ok;
            }

            // The comparison is ordinal and case-sensitive. A null first value means every later
            // row must also be null, and an empty string does not equal null.
            if (_firstValue != value)
            {
                // The failure is reported without passing the current row.
                return OnValidationFailed(validationContext, output);
            }

            return ValidationResultFlags.Ok;
        }
    }
}
