/*
 * Collects WHERE fragments in the order they are added and records the named parameter values
 * those fragments use. Every fragment after the first is prefixed with its joining operator. Build
 * then joins the non-empty fragments into one clause. Positional values are tied to parameter
 * names by scanning the fragment for @names in order, while dictionary values use their keys as
 * given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Valvaria.Merger.ProjectMerge.MergeCondition;
public class MergerConditionBuilder
{
    /// <summary>
    /// The operator constants already carry spaces, and AddCondition adds one more, so a joined
    /// fragment looks like " AND  B".
    /// </summary>
    private const string AND_OPERATOR = " AND ";

    private const string OR_OPERATOR = " OR ";

    private readonly List<string> _conditions = new();

    /// <summary>
    /// A plain Dictionary, so adding the same parameter name twice with non-null values throws an
    /// ArgumentException.
    /// </summary>
    private readonly Dictionary<string, object> _parameters = new();

    // Check if any valid conditions exist
    public bool HasValidConditions => this._conditions.Any(c => !string.IsNullOrEmpty(c));

    public IReadOnlyDictionary<string, object> Parameters => this._parameters;

    // Build the final WHERE clause
    public string Build()
    {
        if (!this.HasValidConditions)
        {
            return string.Empty;
        }

        // For the fragments "A" and " AND  B" this yields "WHERE A  AND  B ". The trailing space
        // lets the next clause be appended directly.
        return "WHERE " + string.Join(" ", this._conditions.Where(c => !string.IsNullOrEmpty(c))) + " ";
    }

    public MergerConditionBuilder Where(string condition, Dictionary<string, object> paramValues)
    {
        return this.AddConditionWithParams(AND_OPERATOR, condition, paramValues);
    }

    /// <summary>
    /// Where behaves exactly like And. It does not reset the clause or start a new one.
    /// </summary>
    public MergerConditionBuilder Where(string condition, params object[] paramValues)
    {
        return this.AddConditionWithParams(AND_OPERATOR, condition, paramValues);
    }

    public MergerConditionBuilder And(string condition, Dictionary<string, object> paramValues)
    {
        return this.AddConditionWithParams(AND_OPERATOR, condition, paramValues);
    }

    public MergerConditionBuilder And(string condition, params object[] paramValues)
    {
        return this.AddConditionWithParams(AND_OPERATOR, condition, paramValues);
    }

    public MergerConditionBuilder Or(string condition, Dictionary<string, object> paramValues)
    {
        return this.AddConditionWithParams(OR_OPERATOR, condition, paramValues);
    }

    public MergerConditionBuilder Or(string condition, params object[] paramValues)
    {
        return this.AddConditionWithParams(OR_OPERATOR, condition, paramValues);
    }

    private MergerConditionBuilder AddConditionWithParams(string conditionOperator, string condition, params object[] paramValues)
    {
        // An empty condition is ignored together with its values, so no parameter is recorded for
        // it.
        if (string.IsNullOrEmpty(condition)) { return this; }

        this.AddCondition(conditionOperator, condition);
        this.HandleParameter(condition, paramValues);
        return this;
    }

    private MergerConditionBuilder AddConditionWithParams(string conditionOperator, string condition, Dictionary<string, object> paramValues)
    {
        if (string.IsNullOrEmpty(condition)) { return this; }

        this.AddCondition(conditionOperator, condition);
        this.HandleParameter(condition, paramValues);
        return this;
    }

    private void AddCondition(string conditionOperator, string condition)
    {
        ArgumentNullException.ThrowIfNull(condition);

        if (this._conditions.Any())
        {
            // Only fragments after the first get an operator, so the clause never starts with AND
            // or OR.
            condition = conditionOperator + " " + condition;
        }

        this._conditions.Add(condition);
    }

    private void HandleParameter(string condition, params object[] paramValues)
    {
        if (paramValues == null || paramValues.Count() == 0) { return; }

        for (var i = 0; i < paramValues.Length; i++)
        {
            var paramValue = paramValues[i];
            // Null values are skipped, but the index still advances, so later values stay paired
            // with their own placeholders.
            if (paramValue is null) { continue; }

            // The i-th value maps to the i-th @name in the condition. For "INS_StartDate >=
            // @recentDate" with one date, the key is "recentDate" and the value is the date.
            var paramName = this.ExtractParameterName(condition, i);
            this._parameters.Add(paramName, paramValue);
        }
    }

    private void HandleParameter(string condition, Dictionary<string, object> paramValues)
    {
        if (paramValues == null || paramValues.Count() == 0) { return; }

        foreach (var paramValue in paramValues)
        {
            if (paramValue.Value is null) { continue; }
            // Keys are stored exactly as given and are not checked against the placeholders in the
            // condition.
            this._parameters.Add(paramValue.Key, paramValue.Value);
        }
    }

    private string ExtractParameterName(string condition, int index)
    {
        // Regular expression to match parameter names
        var matches = Regex.Matches(condition, "@\\w+");

        // Thrown when more positional values are supplied than there are @names in the condition.
        if (index < 0 || index >= matches.Count)
            throw new ArgumentException("Condition must contain a parameter.");

        // Return the parameter name without the leading '@'
        return matches[index].Value.TrimStart('@');
    }
}
