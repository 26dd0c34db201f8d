/*
 * Fails a row whose field value is not one of the rule's comma-separated AllowedValues, unless the
 * value is empty and AllowEmpty is set.
 */
using System.Collections.Generic;
using System.Linq;

using TORLATIX.GISValidator.Model;

namespace TORLATIX.GISValidator.RuleHandlers
{
    class ValueInRuleHandler : BaseRuleHandler
    {
        protected override ValidationResultFlags ValidateRule(ValidationContext validationContext, List<ValidationResultRow> output, List<object> currentRow)
        {
            var fieldValue = GetFieldValueFromRow(validationContext, currentRow);

            if (validationContext.Rule.Check.AllowEmpty && string.IsNullOrEmpty(fieldValue))
            {
                return ValidationResultFlags.Ok;
            }

            var allowedValueString = validationContext.Rule.Check.AllowedValues;
            // Split keeps surrounding spaces, so "A, B" allows "A" and " B" but not "B". Matching
            // is exact and case-sensitive.
            var allowedValues = allowedValueString?.Split(',').ToArray();

            // With no AllowedValues configured, every value passes, empty or not.
            if (allowedValues != null && !allowedValues.Contains(fieldValue))
            {
                return OnValidationFailed(validationContext, output, currentRow);
            }

            return ValidationResultFlags.Ok;
        }
    }
}
