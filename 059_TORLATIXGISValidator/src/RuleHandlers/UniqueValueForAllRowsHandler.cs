/*
 * Fails a row whose field value is empty or was already seen earlier in the same test layer under
 * the same rule. Seen values are kept per test layer name in a dictionary held on the handler
 * instance. That dictionary is replaced whenever the rule Id changes.
 */
using System.Collections.Generic;

using TORLATIX.GISValidator.Model;

namespace TORLATIX.GISValidator.RuleHandlers
{
    /// <summary>
    /// Handler para validar a existência de valores únicos.
    /// </summary>
    class UniqueValueForAllRowsHandler : BaseRuleHandler
    {
        private Dictionary<string, HashSet<string>> _values = new Dictionary<string, HashSet<string>>();

        private int _currentRule;

        /// <inheritdoc />
        protected override ValidationResultFlags ValidateRule(ValidationContext validationContext, List<ValidationResultRow> output, List<object> currentRow)
        {
            // Only a change of Id resets the sets. Returning to an earlier rule after another one
            // has run starts that rule with no remembered values.
            if (_currentRule != validationContext.Rule.Id)
            {
                _values = new Dictionary<string, HashSet<string>>();
                _currentRule = validationContext.Rule.Id;
            }

            var value = GetFieldValueFromRow(validationContext, currentRow);

            // Empty values fail and are never recorded, so two empty rows are reported as empty,
            // not as duplicates.
            if (string.IsNullOrEmpty(value))
            {
                return OnValidationFailed(validationContext, output, currentRow);
            }

            if (!_values.ContainsKey(validationContext.TestLayerName))
            {
                _values[validationContext.TestLayerName] = new HashSet<string> { value };
            }
            else
            {
                // HashSet.Add returns false for a value already present. For the values "X", "Y",
                // "X", only the third row fails.
                var result = _values[validationContext.TestLayerName].Add(value);

                if (result == false)
                {
                    return OnValidationFailed(validationContext, output, currentRow);
                }
            }

            return ValidationResultFlags.Ok;
        }
    }
}
