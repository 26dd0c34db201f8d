/*
 * Applies one rule to one record: every condition must pass before the checks run, and the checks
 * are combined with AND or OR according to the rule. Proceed stores the scope context for the run
 * and yields exactly one result when the conditions hold: an error or warning on failure, or a
 * success. Values come from the current record or, per field, the previous or next record, and a
 * field id below zero reads a named variable instead. After the result, the scope's variables are
 * recalculated from the current record.
 */
namespace CalveFen.Validation.Services.RulesetValidation
{
    using System;
    using System.Collections.Generic;
    using CalveFen.Validation.Ruleset;
    
    internal class RuleContext
    {
        private readonly IEnumerable<CheckField> _conditions;
        private readonly IEnumerable<CheckField> _checks;
        private ScopeContext _currentScopeContext;

        public Rule Rule { get; }

        public RuleContext(Rule rule, IEnumerable<CheckField> conditions, IEnumerable<CheckField> checks)
        {
            Rule = rule ?? throw new ArgumentNullException(nameof(rule));
            _conditions = conditions ?? throw new ArgumentNullException(nameof(conditions));
            _checks = checks ?? throw new ArgumentNullException(nameof(checks));
        }

        /// <summary>
        /// Runs lazily: the scope is set when enumeration starts and cleared only after it runs to
        /// the end, so a caller that stops early leaves it set.
        /// </summary>
        public IEnumerable<RulesetValidationResult> Proceed(ScopeContext scopeContext, object[] values,
            bool isFirst = false, bool isLast = false, object[] valuesNext = null, object[] valuesPrev = null)
        {
            _currentScopeContext = scopeContext;
            foreach (var result in Validate(values, isFirst, isLast, valuesNext, valuesPrev))
                yield return result;
            _currentScopeContext = null;
        }

        /// <summary>
        /// Maps a Record name to a row: "next" and "prev" give the neighbour rows, which may be
        /// null, and every other name, including "first" and "last", gives the current row.
        /// </summary>
        private static object[] GetEvaluationValues(string record, object[] values, bool isFirst, bool isLast, object[] valuesNext,
            object[] valuesPrev)
        {
            switch (record)
            {
                case "current":
                    return values;
                case "next":
                    return valuesNext;
                case "prev":
                    return valuesPrev;
                case "first":
                    return values;
                case "last":
                    return values;
                default:
                    return values;
            }
        }

        /// <summary>
        /// Conditions are combined with AND, so with none the rule applies to every record.
        /// </summary>
        private bool AreConditionsFulfilled(object[] values, bool isFirst, bool isLast, object[] valuesNext,
            object[] valuesPrev)
        {
            foreach (var condition in _conditions)
            {
                object valueToTestAgainst = null;
                var evalValues = GetEvaluationValues(condition.Record, values, isFirst, isLast, valuesNext, valuesPrev);
                // The value field is read only when the evaluated record exists.
                if (condition.ValueFieldId >= 0 && evalValues != null)
                    valueToTestAgainst = evalValues[condition.ValueFieldId];

                // A condition whose previous or next row is missing fails, so the rule is skipped
                // for this record.
                if (evalValues != null)
                {
                    // A negative FieldId means the condition tests the variable named by Field.
                    var value = condition.FieldId < 0
                        ? _currentScopeContext.Variables.GetVariableValue(condition.Field)
                        : evalValues[condition.FieldId];
                    var evaluator = new CheckFieldEvaluator(condition);
                    if (!evaluator.Evaluate(_currentScopeContext, this, value, valueToTestAgainst))
                        return false;
                }
                else
                    return false;
            }

            return true;
        }

        private IEnumerable<RulesetValidationResult> Validate(object[] values, bool isFirst = false, bool isLast = false,
            object[] valuesNext = null, object[] valuesPrev = null)
        {
            // A record that fails the conditions yields nothing and also skips the variable
            // recalculation at the end.
            if (!AreConditionsFulfilled(values, isFirst, isLast, valuesNext, valuesPrev))
                yield break;

            // An AND rule starts without an error and stops at the first failing check; an OR rule
            // starts in error and stops at the first passing one. With no checks, an AND rule
            // passes and an OR rule fails; with check A failing and check B passing, OR passes and
            // AND fails.
            var iErrorFound = Rule.IsCheckRelationOr;

            foreach (var check in _checks)
            {
                object valueToTestAgainst = null;
                var ok = true;
                var evalValues = GetEvaluationValues(check.Record, values, isFirst, isLast, valuesNext, valuesPrev);

                // Prev and next checks compare the field with the same field of the neighbour row;
                // without that row the check is skipped, counting neither as a pass nor as a fail.
                if (check.IsCheckPrevValue)
                {
                    if (valuesPrev == null)
                        ok = false;
                    else
                        valueToTestAgainst = valuesPrev[check.FieldId];
                }
                else if (check.IsCheckNextValue)
                {
                    if (valuesNext == null)
                        ok = false;
                    else
                        valueToTestAgainst = valuesNext[check.FieldId];
                }

                // A ValueFieldId replaces the neighbour value as the comparison value.
                if (check.ValueFieldId >= 0 && evalValues != null)
                    valueToTestAgainst = evalValues[check.ValueFieldId];

                // A check whose Record row is missing is skipped in the same way.
                if (ok && evalValues != null)
                {
                    var currentValue = check.FieldId < 0
                        ? _currentScopeContext.Variables.GetVariableValue(check.Field)
                        : evalValues[check.FieldId];
                    var evaluator = new CheckFieldEvaluator(check);
                    var contextOk =
                        evaluator.Evaluate(_currentScopeContext, this, currentValue, valueToTestAgainst);

                    if (!Rule.IsCheckRelationOr && !contextOk)
                    {
                        iErrorFound = true;
                        break;
                    }

                    if (Rule.IsCheckRelationOr && contextOk)
                    {
                        iErrorFound = false;
                        break;
                    }
                }
            }

            // Failures become errors or warnings according to IsFailureError, and Data carries the
            // rule and all rows for reporting.
            if (iErrorFound)
            {
                var iResult = new RulesetValidationResult()
                {
                    RuleId = Rule.Id,
                    RuleName = $"Ruleset#{Rule.Id}",
                    RuleDescription = Rule.Description,
                    Message = Rule.FailureText,
                    Severity = Rule.IsFailureError ? ValidationResultSeverity.Error : ValidationResultSeverity.Warning,
                    Data = new Dictionary<string, object>()
                    {
                        { "Rule", Rule },
                        { "values", values },
                        { "isFirst", isFirst },
                        { "isLast", isLast },
                        { "valuesNext", valuesNext },
                        { "valuesPrev", valuesPrev },
                    }
                };
                yield return iResult;
            }
            else
            {
                var iResult = new RulesetValidationResult()
                {
                    RuleId = Rule.Id,
                    RuleName = $"Ruleset#{Rule.Id}",
                    RuleDescription = Rule.Description,
                    Message = "Rule passed",
                    Severity = ValidationResultSeverity.Success,
                    Data = new Dictionary<string, object>()
                    {
                        { "Rule", Rule },
                        { "values", values },
                        { "isFirst", isFirst },
                        { "isLast", isLast },
                        { "valuesNext", valuesNext },
                        { "valuesPrev", valuesPrev },
                    }
                };
                yield return iResult;
            }

            // Because of the lazy yield, this runs only when the consumer asks for the item after
            // this result.
            _currentScopeContext.Variables.Calculate(values, false);
        }
    }
}
