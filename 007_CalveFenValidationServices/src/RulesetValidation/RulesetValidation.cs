/*
 * Validates records from a data provider against a ruleset file. The static Validate builds an
 * instance from the configured path and then loads the ruleset with the requested translation
 * language. For each scope it builds the scope variables and a ScopeContext, fetches records of
 * the geometry type that matches the scope name, and yields every result tagged with that scope
 * name and its source record. Results come from iterators, so the ruleset is not loaded and no
 * record is read until the caller starts enumerating.
 */
using System.Collections.Generic;
using CalveFen.Validation.Interfaces;
using CalveFen.Validation.Ruleset;

namespace CalveFen.Validation.Services.RulesetValidation
{
  /// <summary>
  /// Validation service using Ruleset 
  /// </summary>
  /// <example>
  /// var config = new RulesetValidationConfig
  /// {
  ///   RulesetFilePath = "path/to/rulesetfile.rset",
  ///   TranslationLanguageAndCountry = "de-DE",
  /// };
  /// var validationResults = RulesetValidation.Validate(config, dataProvider, wktProvider);
  /// </example>
  internal class RulesetValidation
  {
    public static IEnumerable<ValidationResult> Validate(
      RulesetValidationConfig validationConfig,
      IValidationDataProvider validationDataProvider,
      IShapeWktProvider shapeWktProvider)
    {
      // Only the construction of this instance runs at call time; everything in ExecuteValidation
      // waits for enumeration.
      var validator = new RulesetValidation(validationConfig.RulesetFilePath);
      return validator.ExecuteValidation(validationConfig, validationDataProvider, shapeWktProvider);
    }

    public RulesetValidation(string rulesetFilePath)
    {
      RulesetFilePath = rulesetFilePath;
    }

    public string RulesetFilePath { get; }

    private IEnumerable<ValidationResult> ExecuteValidation(
      RulesetValidationConfig validationConfig,
      IValidationDataProvider validationDataProvider,
      IShapeWktProvider shapeWktProvider)
    {
      var ruleset = new Ruleset.Ruleset(RulesetFilePath, validationConfig.TranslationLanguageAndCountry);
      // One CalculationProvider, wrapping the WKT provider, is shared by every scope's variables
      // and context.
      var calculationProvider = new CalculationProvider(shapeWktProvider);

      foreach (var scope in ruleset.Scopes)
      {
        foreach (var validationResult in ValidateScope(scope, validationDataProvider, calculationProvider))
        {
          yield return validationResult;
        }
      }
    }

    private IEnumerable<ValidationResult> ValidateScope(
      Scope scope,
      IValidationDataProvider validationDataProvider,
      CalculationProvider calculationProvider)
    {
      // A null Name falls back to the string form of NamedScope. The comparisons below are exact
      // and case-sensitive, and any other name yields no results.
      var scopeName = scope.Name ?? scope.NamedScope.ToString();
      var scopeVariables = new ScopeVariables(scope.Variables, calculationProvider);
      // The storage provider is passed as null, which ScopeContext accepts; only the scope,
      // variables and calculation provider are required there.
      var scopeContext = new ScopeContext(scope, scopeVariables, calculationProvider.ShapeWktProvider, null, calculationProvider);

      if (scopeName == "PipelineGeometry")
      {
        foreach (var data in validationDataProvider.GetData<Validation.Models.Geometry.PipelineGeometry>())
        {
          // The property names are queried again for each record, and the record is reduced to a
          // value array for those names.
          var validationValues = data.ToValidationData(scopeContext.GetScopePropertyNames());
          foreach (var validationResult in ValidateScopeData(scopeContext, validationValues))
          {
            // The source record is attached to each result under the scope name so a caller can
            // trace the result back to it.
            validationResult.Data.Add(scopeName, data);
            yield return validationResult;
          }
        }
      }
      else if (scopeName == "MeasurementGeometry")
      {
        foreach (var data in validationDataProvider.GetData<Validation.Models.Geometry.MeasurementGeometry>())
        {
          var validationValues = data.ToValidationData(scopeContext.GetScopePropertyNames());
          foreach (var validationResult in ValidateScopeData(scopeContext, validationValues))
          {
            validationResult.Data.Add(scopeName, data);
            yield return validationResult;
          }
        }
      }
    }

    private static IEnumerable<ValidationResult> ValidateScopeData(ScopeContext scopeContext, object[] values)
    {
      // Each call passes a single array, which the single-array overload wraps in a new list, so
      // the context treats every record as a first record and recalculates the initial variables
      // for it.
      var validationResults = scopeContext.ValidateData(values);
      foreach (var validationResult in validationResults)
      {
        yield return validationResult;
      }
    }
  }
}
