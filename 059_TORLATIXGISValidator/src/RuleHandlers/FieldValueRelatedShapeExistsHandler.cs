/*
 * Fails a row when the referenced layer holds no row related to the row's field value. The
 * configuration checks run first, in this order: referenced layer, field, then layer field. Each
 * failed check ends validation with the level of the newest output entry. An empty field value
 * fails on its own only when the rule marks the relation field as required; otherwise the count of
 * related rows decides.
 */
using System.Collections.Generic;
using System.Linq;

using TORLATIX.GISValidator.Model;

namespace TORLATIX.GISValidator.RuleHandlers
{
    /// <summary>
    /// Handler para validar se existe um área com valor de referência.
    /// </summary>
    /// <seealso cref="TORLATIX.GISValidator.RuleHandlers.BaseRuleHandler" />
    class FieldValueRelatedShapeExistsHandler : BaseRuleHandler
    {
        /// <inheritdoc />
        protected override ValidationResultFlags ValidateRule(ValidationContext validationContext, List<ValidationResultRow> output, List<object> currentRow)
        {
            var result = ValidationResultFlags.Ok;
            var testLayer = validationContext.TestLayer;

            if (!ValidateMissingLayer(validationContext, output, validationContext.Rule.Check.Layer))
                return output.Last().Level;

            if (!ValidateFieldIsCorrect(validationContext, output))
                return output.Last().Level;

            if (!ValidateLayerFieldIsCorrect(validationContext, output))
                return output.Last().Level;

            // When the relation field is not required, an empty value goes on to the count check.
            if (string.IsNullOrEmpty(GetFieldValueFromRow(validationContext, currentRow)) && validationContext.Rule.Check.RelationFieldRequired)
            {
                result = OnValidationFailed(
                    validationContext, 
                    output, 
                    currentRow, 
                    null);
                return result;
            }

            // Zero related rows is a failure, and any count of one or more passes, with no upper
            // limit. The failure carries no custom message.
            if (GetRelatedRowsCount(validationContext, currentRow) < 1)
            {
                result = OnValidationFailed(
                    validationContext, 
                    output, 
                    currentRow, 
                    null);

                return result;
            }

            return result;
        }
    }
}
