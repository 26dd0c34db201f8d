/*
 * Computes named variable values for a scope from record value arrays and stores them in a
 * dictionary keyed by variable name. Calculate walks the variables in list order, so a variable
 * whose Parameters names another variable sees the value set earlier in the same pass or kept from
 * an earlier pass. Each variable's Method string selects the computation. The INITIAL and
 * NUMERICTEXT prefixes are stripped first, and a CALCULATEABS prefix becomes CALCULATE plus a
 * final absolute-value step. Null or DBNull inputs and results are replaced with the variable's
 * EmptyValue unless that value is NaN.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using CalveFen.Validation.Models.Geometry;
using CalveFen.Validation.Ruleset;

namespace CalveFen.Validation.Services.RulesetValidation
{
  /// <summary>
  /// Information about variables in scope
  /// </summary>
  internal class ScopeVariables
  {
    /// <summary>
    /// This dictionary uses the default case-sensitive string comparer, while IsVariableDefined and
    /// HasData match names ignoring case.
    /// </summary>
    private readonly Dictionary<string, object> _values = new Dictionary<string, object>();
    private readonly List<ScopeVariable> _variables;
    private readonly CalculationProvider _calculationProvider;

    public ScopeVariables(
      IEnumerable<ScopeVariable> scopeVariables,
      CalculationProvider calculationProvider)
    {
      _variables = scopeVariables.ToList();
      _calculationProvider = calculationProvider;
    }

    /// <summary>
    /// Checks if variable defined
    /// </summary>
    public bool IsVariableDefined(string variableName)
    {
      return _variables.Any(v => v.Name.Equals(variableName, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Checks if variable contains value
    /// </summary>
    public bool HasData(string variableName)
    {
      // Returns false for an unknown name; NoData is set by the public Calculate.
      return _variables.FirstOrDefault(v => v.Name.Equals(variableName, StringComparison.OrdinalIgnoreCase))?.NoData == false;
    }

    /// <summary>
    /// Calculates all variables
    /// </summary>
    public void Calculate(object[] currentValues, bool isInitial)
    {
      // A null or empty array marks every variable as NoData and leaves stored values as they are.
      var noDataAtAll = currentValues == null || currentValues.Length == 0;
      foreach (var variable in _variables)
      {
        if (noDataAtAll)
        {
          variable.NoData = true;
        }
        else
        {
          variable.NoData = false;
          Calculate(variable, currentValues, isInitial);
        }
      }
    }

    /// <summary>
    /// Gets value of variable
    /// </summary>
    public object GetVariableValue(string variableName)
    {
      return _values.TryGetValue(variableName, out object value) ? value : (object)null;
    }

    /// <summary>
    /// Sets value of variable
    /// </summary>
    public void SetVariableValue(string variableName, object value)
    {
      _values[variableName] = value;
    }

    /// <summary>
    /// Calculates variable
    /// </summary>
    private void Calculate(ScopeVariable scopeVariable, object[] currentValues, bool isInitial)
    {
      // The previously stored value is reused as the field value when FieldId is negative on later
      // passes. It also survives as the result when no case below assigns one.
      var variableValue = GetVariableValue(scopeVariable.Name);

      // determine method type
      bool isNumericReq = false;
      bool isAbsoluteReq = false;
      var methodType = scopeVariable.Method;
      // On non-initial passes an INITIAL variable is skipped entirely and keeps its stored value.
      // Substring(7) strips the seven letters, so "INITIALVALUEOF" becomes "VALUEOF".
      if (methodType.StartsWith("INITIAL"))
      {
        if (!isInitial) return;
        methodType = methodType.Substring(7);
      }
      if (methodType.StartsWith("NUMERICTEXT"))
      {
        isNumericReq = true;
        // Only the seven letters of "NUMERIC" are removed, so "NUMERICTEXTLEFT" becomes "TEXTLEFT"
        // and still reaches the text cases.
        methodType = methodType.Substring(7);
      }

      object fieldValue = null;
      if (scopeVariable.FieldId >= 0)
      {
        // FieldId is a direct index into the record, and an index past the end throws.
        fieldValue = currentValues[scopeVariable.FieldId];
      }
      else if (!isInitial)
      {
        fieldValue = variableValue;
      }

      // calculate parameter 
      object parameters = null;
      // A failed TryParse below overwrites this NaN with 0, so NaN survives only when Parameters
      // resolved to a stored variable value.
      double parameterNumeric = Double.NaN;
      // Parameters are first resolved as a variable name, then as a number. For example, "2.5"
      // becomes 2.5 when no variable is named "2.5". TryParse uses the invariant culture.
      if ((parameters == null) && !string.IsNullOrEmpty(scopeVariable.Parameters))
      {
        parameters = GetVariableValue(scopeVariable.Parameters);
      }
      if ((parameters == null) && Double.TryParse(scopeVariable.Parameters, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out parameterNumeric))
      {
        parameters = parameterNumeric;
      }

      // EmptyValue is applied before the method runs; with an EmptyValue of 0, a null field is
      // computed on as 0.
      fieldValue = FieldOrEmptyValue(scopeVariable, fieldValue);

      // absolute value options
      if (methodType.StartsWith("CALCULATEABS"))
      {
        // For example, "CALCULATEABSADD" runs as "CALCULATEADD", and the absolute value is taken
        // from the result afterwards.
        methodType = methodType.Replace("CALCULATEABS", "CALCULATE");
        isAbsoluteReq = true;
      }

      // calculate variable
      switch (methodType)
      {
        case "TEXTSUBSTR":
        case "TEXTLEFT":
        case "TEXTRIGHT":
          var textValue = _calculationProvider?.CalculateTextValue(methodType, Convert.ToString(fieldValue), scopeVariable.Parameters) as string;
          // The numeric parse uses the current culture, unlike the invariant parse of Parameters.
          // When it fails, the break keeps the previous value.
          if (isNumericReq && Double.TryParse(textValue, out parameterNumeric))
            variableValue = parameterNumeric;
          else
          if (isNumericReq)
            break;
          else
            variableValue = textValue;
          break;

        case "WKT":
          variableValue = _calculationProvider?.CalculateWKTValue(fieldValue, scopeVariable.Parameters);
          break;

        case "VALUE":
          // Ignores the field and takes the resolved parameter: a variable's value or a parsed
          // number.
          variableValue = parameters;
          break;

        case "VALUEOF":
          // Uses the field and falls back to the parameter only when the field is null.
          variableValue = fieldValue ?? parameters;
          break;

        case "YEAROF":
          variableValue = _calculationProvider?.Calculate_YearOf(fieldValue);
          break;

        case "MONTHOF":
          variableValue = _calculationProvider?.Calculate_MonthOf(fieldValue);
          break;

        case "DAYOF":
          variableValue = _calculationProvider?.Calculate_DayOf(fieldValue);
          break;

        case "DATEOF":
          variableValue = _calculationProvider?.Calculate_DateOf(fieldValue);
          break;

        case "TIMEOF":
          variableValue = _calculationProvider?.Calculate_TimeOf(fieldValue);
          break;

        case "HOUROF":
          variableValue = _calculationProvider?.Calculate_HourOf(fieldValue);
          break;

        case "MINUTEOF":
          variableValue = _calculationProvider?.Calculate_MinuteOf(fieldValue);
          break;

        case "NUMERICVALUEOF":
          variableValue = _calculationProvider?.Calculate_NumericValueOf(fieldValue);
          break;

        case "CALCULATEADD":
          // The parameter is handed over as invariant-culture text, and a null parameter becomes
          // an empty string.
          variableValue = _calculationProvider?.Calculate_AddSubtract(fieldValue, true, Convert.ToString(parameters, CultureInfo.InvariantCulture));
          break;

        case "CALCULATESUBTRACT":
          variableValue = _calculationProvider?.Calculate_AddSubtract(fieldValue, false, Convert.ToString(parameters, CultureInfo.InvariantCulture));
          break;

        case "CALCULATEMULTIPLY":
          variableValue = _calculationProvider?.Calculate_MultiplyDivide(fieldValue, true, Convert.ToString(parameters, CultureInfo.InvariantCulture));
          break;

        case "CALCULATEDIVIDE":
          variableValue = _calculationProvider?.Calculate_MultiplyDivide(fieldValue, false, Convert.ToString(parameters, CultureInfo.InvariantCulture));
          break;

        case "CURRENTDATE":
          // These read the local clock, so results depend on when and where validation runs.
          variableValue = DateTime.Now.Date;
          break;

        case "CURRENTYEAR":
          variableValue = DateTime.Now.Year;
          break;

        case "CURRENTMONTH":
          variableValue = DateTime.Now.Month;
          break;

        case "CURRENTDAY":
          variableValue = DateTime.Now.Day;
          break;

        case "DISTANCE3D":
          var point3dParam = parameters as PointData3D;
          var point3dField = fieldValue as PointData3D;
          // Both the field and the parameter must be PointData3D; otherwise the result is null,
          // which EmptyValue may then replace.
          if ((point3dParam is PointData3D) && (point3dField is PointData3D))
            variableValue = _calculationProvider?.Calculate_Distance3D(point3dField, point3dParam);
          else
            variableValue = null;
          break;

        case "DISTANCE2D":
          var pointParam = parameters as PointData2D;
          var pointField = fieldValue as PointData2D;
          if ((pointParam != null) && (pointField != null))
            variableValue = _calculationProvider?.Calculate_Distance2D(pointField, pointParam);
          else
            variableValue = null;
          break;

        case "MIN":
        case "MAX":
        case "FIRST":
        case "LAST":
          {
            variableValue = null;
            // A field that is not enumerable yields null. A string is enumerable, so FIRST on
            // "abc" gives 'a'.
            if (!(fieldValue is IEnumerable fieldCollection)) break;
            var collection = fieldCollection.Cast<object>();
            if (!collection.Any()) break;
            if (methodType == "FIRST")
            {
              variableValue = collection.FirstOrDefault();
            }
            else
              if (methodType == "LAST")
            {
              variableValue = collection.LastOrDefault();
            }
            else
              if (methodType == "MIN")
            {
              // Min and Max skip nulls and compare the elements through their IComparable, so
              // mixed element types such as int and double throw.
              variableValue = collection.Min();
            }
            else
              if (methodType == "MAX")
            {
              variableValue = collection.Max();
            }
          }
          break;
        default:
          // Unrecognised methods keep the earlier stored value unless Parameters is non-empty and
          // parameterNumeric is not NaN.
          if (!string.IsNullOrEmpty(scopeVariable.Parameters) && !Double.IsNaN(parameterNumeric))
          {
            variableValue = parameterNumeric;
          }
          break;
      }

      // absolute value options
      if (isAbsoluteReq && (variableValue != null))
      {
        // The absolute value is taken only for a non-null result of a CALCULATEABS method.
        variableValue = GetAbsoluteValue(variableValue);
      }

      // check calculation results for empty values
      if ((variableValue == null) || (variableValue == DBNull.Value))
      {
        // The replacement is stored as a double whatever the method's result type would have been.
        if (!double.IsNaN(scopeVariable.EmptyValue))
          variableValue = scopeVariable.EmptyValue;
      }

      // This overwrites any value from an earlier pass or record.
      SetVariableValue(scopeVariable.Name, variableValue);
    }

    /// <summary>
    /// Calculating absolute value, currently only for numeric values
    /// </summary>
    private static object GetAbsoluteValue(object value)
    {
      // Only negative float, double, decimal, int and long values change; every other value is
      // returned as is.
      if (value is float)
      {
        var floatValue = (float)value;
        if (floatValue < 0)
          return Math.Abs(floatValue);
      }
      if (value is double)
      {
        var floatValue = (double)value;
        if (floatValue < 0)
          return Math.Abs(floatValue);
      }
      if (value is decimal)
      {
        var floatValue = (decimal)value;
        if (floatValue < 0)
          return Math.Abs(floatValue);
      }
      if (value is int)
      {
        var intValue = (int)value;
        // Math.Abs throws OverflowException for int.MinValue, and the same holds for long.MinValue
        // below.
        if (intValue < 0)
          return Math.Abs(intValue);
      }
      if (value is long)
      {
        var intValue = (long)value;
        if (intValue < 0)
          return Math.Abs(intValue);
      }

      return value;
    }

    private static object FieldOrEmptyValue(ScopeVariable variable, object fieldValue)
    {
      // A NaN EmptyValue turns substitution off, so nulls pass through unchanged.
      if (!Double.IsNaN(variable.EmptyValue))
      {
        if ((fieldValue == null) || (fieldValue == DBNull.Value))
        {
          return variable.EmptyValue;
        }
      }

      return fieldValue;
    }
  }
}
