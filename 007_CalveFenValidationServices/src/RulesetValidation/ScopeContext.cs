/*
 * Holds one scope's rules together with its variables and providers, and runs the active rules
 * over value arrays. For the first array of each call, ValidateData builds the scope info text and
 * calculates the initial variable values. It then passes every array to every rule that is not
 * deactivated and stamps each yielded result with that info. The single-array overload wraps its
 * input in a new list, so each call treats that array as the first record. The stored scope info
 * and the variable values are shared state, and every enumeration overwrites them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalveFen.Validation.Interfaces;
using CalveFen.Validation.Ruleset;

namespace CalveFen.Validation.Services.RulesetValidation
{
  internal class ScopeContext
  {
    private readonly Scope _scope;
    private string _scopeInfo;

    public ScopeContext(Scope scope, ScopeVariables scopeVariables, IShapeWktProvider shapeWktProvider, IStorageProvider storageProvider, CalculationProvider calculationProvider)
    {
      // Scope, variables and calculation provider are mandatory; storage and WKT providers may be
      // null.
      _scope = scope ?? throw new ArgumentNullException(nameof(scope));
      Variables = scopeVariables ?? throw new ArgumentNullException(nameof(scopeVariables));
      CalculationProvider = calculationProvider ?? throw new ArgumentNullException(nameof(calculationProvider));
      StorageProvider = storageProvider;
      ShapeWktProvider = shapeWktProvider;
    }

    #region Interface methods

    public ScopeVariables Variables { get; }
    public CalculationProvider CalculationProvider { get; }
    public IShapeWktProvider ShapeWktProvider { get; }

    public IStorageProvider StorageProvider { get; }

    public List<string> GetScopePropertyNames()
    {
      // Null or empty names from the scope are dropped.
      return _scope.GetRequiredPropertyNames().Where(t => !string.IsNullOrEmpty(t)).ToList();
    }

    public bool IsVariable(string name)
    {
      return Variables.IsVariableDefined(name);
    }

    #endregion

    #region Data processing

    internal IEnumerable<ValidationResult> ValidateData(
      object[] values)
    {
      return ValidateData(new List<object[]> { values });
    }

    /// <summary>
    /// Validate data using rules 
    /// </summary>
    internal IEnumerable<ValidationResult> ValidateData(
      IEnumerable<object[]> valuesCollection)
    {
      var isFirst = true;
      // This is a deferred query, so new RuleContext objects are created each time the inner loop
      // enumerates it, once per record.
      var ruleContexts = _scope.Rules.Where(t => !t.IsDeactivated).Select(t => new RuleContext(t, t.Conditions, t.Checks));

      foreach (var values in valuesCollection)
      {
        if (isFirst)
        {
          // Scope info comes from the first record of this call only and is reused for all later
          // records.
          _scopeInfo = _scope.GetRecordInfoText(values);

          // calculate variables if first record
          Variables.Calculate(values, true);
          isFirst = false;
        }

        foreach (var ruleContext in ruleContexts)
        {
          // Work runs only while the caller enumerates, and both flags passed to Proceed are false
          // here.
          foreach (var validationResult 
            in ruleContext.Proceed(this, values, false, false))
          {
            validationResult.ScopeInfo = _scopeInfo;
            yield return validationResult;
          }
        }
      }
    }

    #endregion
  }
}
