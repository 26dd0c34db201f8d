/*
 * Fails a row when the referenced layer already holds a row related to the row's field value. This
 * is the inverse of the exists check. Here the field is checked before the referenced layer, then
 * the layer field. Each failed check ends validation with the level of the newest output entry. An
 * empty field value fails on its own only when the relation field is required.
 */
using System.Collections.Generic;
using System.Linq;

using TORLATIX.GISValidator.Model;

namespace TORLATIX.GISValidator.RuleHandlers
{
    /// <summary>
    /// Handler para validar se não existe uma área com valor de referência.
    /// </summary>
    /// <seealso cref="TORLATIX.GISValidator.RuleHandlers.BaseRuleHandler" />
    class FieldValueRelatedShapeNotExistsHandler : BaseRuleHandler
    {
        /// <inheritdoc />
        protected override ValidationResultFlags ValidateRule(ValidationContext validationContext, List<ValidationResultRow> output, List<object> currentRow)
        {
            var result = ValidationResultFlags.Ok;
            var testLayer = validationContext.TestLayer;

            if (!ValidateFieldIsCorrect(validationContext, output))
                return output.Last().Level;

            if (!ValidateMissingLayer(validationContext, output, validationContext.Rule.Check.Layer))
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

            // Any related row at all, even one, fails the row. Only a count of zero passes.
            if (GetRelatedRowsCount(validationContext, currentRow) > 0)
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
