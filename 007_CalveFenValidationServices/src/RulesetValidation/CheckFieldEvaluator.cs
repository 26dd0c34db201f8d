/*
 * Decides whether one field value passes one ruleset check. The public Evaluate stores the scope
 * and rule contexts and records the optional value to test against. The private Evaluate then
 * converts the field value, resolves range bounds and switches on CompareType, where most branches
 * call SetValueFromValueText to build the comparison value from ValueText, a variable or the value
 * to test against. Negate is applied after the comparison, and OR values are then tried with fresh
 * evaluators. Exceptions inside the comparison are caught and reported once through
 * EvaluateException instead of being thrown.
 */
namespace CalveFen.Validation.Services.RulesetValidation
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using CalveFen.Validation.Ruleset;

    using Ruleset = CalveFen.Validation.Ruleset;

    /// <summary>
    /// Each instance keeps the state of its last evaluation in fields, and RuleContext builds a new
    /// one for every check of every record, so m_ValueType, m_Value and both lists start empty for
    /// each evaluation there.
    /// </summary>
    internal class CheckFieldEvaluator
    {
        /// <summary>
        /// The sender is the CheckField being evaluated, the message names the field, value and
        /// rule id, and ex is the caught exception.
        /// </summary>
        public delegate void EvaluateExceptionHandler(Ruleset.CheckField sender, string message, Exception ex);
        /// <summary>
        /// Raised at most once per instance; RuleContext creates its evaluators without subscribing
        /// to it.
        /// </summary>
        public event EvaluateExceptionHandler EvaluateException;

        private readonly Ruleset.CheckField _check;
        private ScopeContext _currentScopeContext;
        private RuleContext _currentRuleContext;
        /// <summary>
        /// Name of the conversion applied to the field value before comparing, dispatched in
        /// EvaluateConvertValue.
        /// </summary>
        private string m_convertTo = "";
        /// <summary>
        /// If an evaluation fails, a message is raised once, then no more.
        /// </summary>
        private bool m_evaluateExceptionRaisedAlready;
        /// <summary>
        /// Comparison value: the value to test against when one was given, otherwise the value
        /// parsed from ValueText or read from a variable.
        /// </summary>
        private object m_Value;
        private Guid m_ValueGuid = Guid.Empty;
        private string m_projectSubFolder = "";
        /// <summary>
        /// Lists for IN, NOTIN and comma-separated STARTSWITH, CONTAINS, ENDSWITH and BITON texts;
        /// numeric fields fill m_InValuesSingle, other fields fill m_InValues.
        /// </summary>
        private IEnumerable<string> m_InValues = new List<string>();
        private List<float> m_InValuesSingle = new List<float>();
        /// <summary>
        /// Replaced in the constructor by an invariant-culture comparison chosen by CaseSensitive.
        /// </summary>
        private StringComparison m_stringComparison = StringComparison.CurrentCultureIgnoreCase;
        /// <summary>
        /// Typed copies of the comparison value; EQUALS, NOT and the ordered checks try the float
        /// copy first, then the date, then the Guid, using the first one that is set.
        /// </summary>
        private float? m_ValueSingle;
        private DateTime? m_ValueDateTime;
        /// <summary>
        /// Type that ValueText and variable values are converted to; taken from the value to test
        /// against, or from the field value when none was given.
        /// </summary>
        private Type m_ValueType;
        /// <summary>
        /// Inclusive bounds and step for RANGE, also used as length bounds by LEN; when the
        /// variable names are set, they replace the RANGE bounds on each evaluation.
        /// </summary>
        private decimal m_RangeFrom;
        private decimal m_RangeTo;
        private decimal m_RangeSteps;
        private string m_RangeFromVariableName;
        private string m_RangeToVariableName;

        /// <summary>
        /// Copies the check settings into fields, while ValueText is read from _check on each use,
        /// so a rewrite of it (as BITON does for '~' texts) takes effect at once.
        /// </summary>
        public CheckFieldEvaluator(Ruleset.CheckField check)
        {
            _check = check ?? throw new ArgumentNullException("check");
            m_convertTo = check.ConvertTo;
            m_projectSubFolder = check.ProjectSubFolder;
            m_RangeFrom = check.RangeFrom;
            m_RangeTo = check.RangeTo;
            m_RangeSteps = check.RangeSteps;
            m_RangeFromVariableName = check.RangeFromVariableName;
            m_RangeToVariableName = check.RangeToVariableName;
            // The ignore-case setting is what CONTAINS tests for when it chooses OrdinalIgnoreCase
            // matching.
            m_stringComparison = check.CaseSensitive ? StringComparison.InvariantCulture : StringComparison.InvariantCultureIgnoreCase;
        }

        /// <summary>
        /// Entry point for RuleContext: value is the field value, and valueToTestAgainst is an
        /// optional other value (another field, or the same field of the previous or next record)
        /// that takes the place of ValueText in most comparisons.
        /// </summary>
        internal bool Evaluate(ScopeContext scopeContext, RuleContext ruleContext, object value, object valueToTestAgainst)
        {
            // Both contexts are kept in fields because the variable lookups, the conversion
            // provider and the exception message all read them.
            _currentScopeContext = scopeContext;
            _currentRuleContext = ruleContext;
            return Evaluate(value, valueToTestAgainst);
        }

        private bool Evaluate(object value, object valueToTestAgainst)
        {
            // Must run first: it sets m_Value and m_ValueType, and SetValueFromValueText parses
            // literal ValueText only while m_Value is still null.
            SetValueToTest(valueToTestAgainst);
            return Evaluate(value);
        }

        /// <summary>
        /// Turns a RANGE value into a decimal, accepting either '.' or ',' as the decimal mark in
        /// text.
        /// </summary>
        private decimal? GetDecimalValue(object val)
        {
            decimal? iValue = null;

            // Null, DBNull and blank text give null, which makes a RANGE check fail.
            if (val == null || val == DBNull.Value || String.IsNullOrWhiteSpace(Convert.ToString(val)))
                return null;

            iValue = null;

            if (val.GetType() == typeof(String))
            {
                // Get the active decimal separator
                var iDecSep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                // Whichever of '.' and ',' is not the culture's separator is replaced by it: with
                // a ',' culture "1.5" becomes "1,5" and parses to 1.5, and with a '.' culture
                // "1,5" becomes "1.5".
                if (Decimal.TryParse(iDecSep.Equals(",") ? ((string)val).Replace(".", iDecSep) : ((string)val).Replace(",", iDecSep), out decimal d))
                    iValue = d;
            }
            else
            {
                try
                {
                    // Any conversion failure is swallowed and yields null, so a bad value fails
                    // the RANGE check instead of raising the evaluate event.
                    iValue = Convert.ToDecimal(val);
                }
                catch (Exception)
                {
                }
            }

            return iValue;
        }

        /// <summary>
        /// Variable bounds are read on every evaluation, so a RANGE follows variable values that
        /// change between records; fixed bounds stay as they are.
        /// </summary>
        private void SetCurrentRange()
        {
            // Only RANGE reads variable bounds; LEN keeps the fixed bounds set in the constructor.
            if (_check.CompareType == CompareTypes.RANGE)
            {
                if (m_RangeFromVariableName != null)
                {
                    // This runs before the try block in Evaluate, so a variable value that
                    // Convert.ToDecimal cannot handle throws to the caller instead of raising
                    // EvaluateException.
                    m_RangeFrom = Convert.ToDecimal(_currentScopeContext.Variables.GetVariableValue(m_RangeFromVariableName));
                }
                if (m_RangeToVariableName != null)
                {
                    m_RangeTo = Convert.ToDecimal(_currentScopeContext.Variables.GetVariableValue(m_RangeToVariableName));
                }
            }
        }

        /// <summary>
        /// Builds the comparison value for field value val, from a variable named by ValueText or
        /// from ValueText itself, or leaves the value to test against in place when m_Value is
        /// already set.
        /// </summary>
        private void SetValueFromValueText(object val)
        {
            // A DBNull field value clears the comparison value and stops here.
            if (val is DBNull)
            {
                m_Value = null;
                m_ValueSingle = null;
                return;
            }
            // BITON text starting with '~' is mapped item by item through
            // BitFlags.GetBitFlagNumber and written back to _check.ValueText, so later evaluators
            // of the same CheckField see the mapped numbers.
            if (_check.CompareType == CompareTypes.BITON && _check.ValueText.StartsWith("~"))
            {
                var numbers = _check.ValueText.Split(',');
                for (var i = 0; i < numbers.Length; i++)
                    numbers[i] = Convert.ToString(BitFlags.GetBitFlagNumber(_check.Field, numbers[i]));

                _check.ValueText = string.Join(",", numbers);
            }
            // A variable named by ValueText takes precedence over both the value to test against
            // and the literal text.
            if (_currentScopeContext.IsVariable(_check.ValueText))
            {
                // Without a type from the value to test against, the variable value is converted
                // to the field value's type.
                if (m_ValueType == null || m_ValueType == typeof(DBNull))
                    m_ValueType = val.GetType();

                var value = _currentScopeContext.Variables.GetVariableValue((string)_check.ValueText);

                if (value != null)
                {
                    // Convert.ChangeType throws when the variable value does not fit the type;
                    // this call sits inside the try in Evaluate, so it ends in EvaluateException.
                    m_Value = Convert.ChangeType(value, m_ValueType);

                    if (m_ValueType == typeof(int)
                        || m_ValueType == typeof(float)
                        || m_ValueType == typeof(float)
                        || m_ValueType == typeof(double)
                        || m_ValueType == typeof(decimal)
                        || m_ValueType == typeof(int)
                        || m_ValueType == typeof(long))
                    {
                        // The variable's float copy goes through ToString and the current culture,
                        // unlike literal ValueText, which is parsed with the invariant culture.
                        m_ValueSingle = Convert.ToSingle(m_Value.ToString());
                    }
                    else if (m_ValueType == typeof(DateTime))
                    {
                        m_ValueDateTime = Convert.ToDateTime(m_Value);
                    }
                    else if (m_ValueType == typeof(Guid))
                    {
                        m_ValueGuid = (Guid)m_Value;
                    }
                }
            }
            else
            {
                // Code-sequence checks compare against ValueText as text, even when a value to
                // test against was given.
                if (_check.IsCodeSequenceProperty)
                {
                    m_Value = Convert.ChangeType(_check.ValueText, typeof(string));
                }
                else
                {
                    // A value to test against leaves m_Value set, so literal ValueText is ignored
                    // in that case.
                    if (m_Value == null)
                    {
                        // The field value's type replaces any type set before, so ValueText is
                        // parsed to match the field.
                        m_ValueType = val.GetType();

                        // Comma-separated text becomes a list for list checks, and for STARTSWITH,
                        // CONTAINS, ENDSWITH and bit flags only when a comma is present; "A,B" on
                        // STARTSWITH matches values starting with A or B.
                        if (_check.CompareType == CompareTypes.IN || _check.CompareType == CompareTypes.NOTIN
                            || ((_check.CompareType == CompareTypes.STARTSWITH
                                || _check.CompareType == CompareTypes.CONTAINS
                                || _check.CompareType == CompareTypes.ENDSWITH
                                || _check.CompareType == CompareTypes.BITON)
                                && _check.ValueText.Contains(",")))
                        {
                            // Items are not trimmed, so "A, B" yields "A" and " B" with a leading
                            // space.
                            IEnumerable<string> inValues = ((string)_check.ValueText).Split(',');

                            if (m_ValueType == typeof(int)
                                || m_ValueType == typeof(float)
                                || m_ValueType == typeof(float)
                                || m_ValueType == typeof(double)
                                || m_ValueType == typeof(decimal)
                                || m_ValueType == typeof(int)
                                || m_ValueType == typeof(long))
                            {
                                // With an int field and ValueText "3,5", the list becomes [3, 5],
                                // and IN then matches a field value of 5 by float equality.
                                foreach (var s in inValues)
                                    m_InValuesSingle.Add(Convert.ToSingle(s, CultureInfo.InvariantCulture));
                            }
                            else
                                m_InValues = inValues.ToList();
                        }
                        else
                        {
                            // StringBuilder fields are compared as strings.
                            if (m_ValueType == typeof(string) || m_ValueType == typeof(System.Text.StringBuilder))
                                m_Value = Convert.ChangeType(_check.ValueText, typeof(string));
                            else if (m_ValueType == typeof(short))
                            {
                                var b = false;
                                // For short fields, "true" or "false" gives a bool, so EQUALS can
                                // compare flag fields stored as 0/1.
                                m_Value = bool.TryParse(_check.ValueText, out b) ? b : Convert.ChangeType(_check.ValueText, m_ValueType);
                            }
                            else
                                m_Value = Convert.ChangeType(_check.ValueText, m_ValueType, CultureInfo.InvariantCulture);

                            // short is not in this list, so a short field gets no float copy and
                            // the numeric comparisons cannot match it.
                            if (m_ValueType == typeof(int)
                                || m_ValueType == typeof(float)
                                || m_ValueType == typeof(float)
                                || m_ValueType == typeof(double)
                                || m_ValueType == typeof(decimal)
                                || m_ValueType == typeof(int)
                                || m_ValueType == typeof(long))
                            {
                                m_ValueSingle = Convert.ToSingle(_check.ValueText, CultureInfo.InvariantCulture);
                            }
                            else if (m_ValueType == typeof(DateTime))
                            {
                                // Literal dates are parsed with the current culture, while literal
                                // numbers use the invariant culture.
                                m_ValueDateTime = Convert.ToDateTime(_check.ValueText);
                            }
                            else if (m_ValueType == typeof(Guid))
                            {
                                // Text that is not a Guid leaves m_ValueGuid at Guid.Empty, and
                                // every Guid comparison then stays off.
                                Guid.TryParse(_check.ValueText, out m_ValueGuid);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Records the optional value to test against as the comparison value and fills its typed
        /// copy; null resets all of them so that SetValueFromValueText falls back to ValueText.
        /// </summary>
        private void SetValueToTest(object val)
        {
            m_Value = val;

            if (val == null)
            {
                m_ValueType = null;
                m_ValueSingle = null;
                m_ValueDateTime = null;
                m_ValueGuid = Guid.Empty;
            }
            else
            {
                // m_ValueType is kept once it is set; on a fresh evaluator it is null, so it takes
                // the type of this value.
                if (m_ValueType == null)
                    m_ValueType = val.GetType();

                // As in SetValueFromValueText, int and long are listed here, so an integer
                // value to test against sets m_ValueSingle.
                if (m_ValueType == typeof(float)
                    || m_ValueType == typeof(float)
                    || m_ValueType == typeof(double)
                    || m_ValueType == typeof(decimal)
                    || m_ValueType == typeof(int)
                    || m_ValueType == typeof(long))
                {
                    m_ValueSingle = Convert.ToSingle(val);
                }
                else if (m_ValueType == typeof(DateTime))
                {
                    m_ValueDateTime = Convert.ToDateTime(val);
                }
                else if (m_ValueType == typeof(Guid))
                {
                    Guid.TryParse(Convert.ToString(val), out m_ValueGuid);
                }
            }
        }

        /// <summary>
        /// Evaluate the value to convert to
        /// </summary>
        private object EvaluateConvertValue(object originalValue)
        {
            // A null ConvertTo and any name not listed return the value unchanged; each listed
            // name delegates to the scope's CalculationProvider.
            if (m_convertTo == null) { return originalValue; }
            switch (m_convertTo)
            {
                case "YEAROF":
                    return _currentScopeContext.CalculationProvider.Calculate_YearOf(originalValue);
                case "MONTHOF":
                    return _currentScopeContext.CalculationProvider.Calculate_MonthOf(originalValue);
                case "DAYOF":
                    return _currentScopeContext.CalculationProvider.Calculate_DayOf(originalValue);
                case "DATEOF":
                    return _currentScopeContext.CalculationProvider.Calculate_DateOf(originalValue);
                case "TIMEOF":
                    return _currentScopeContext.CalculationProvider.Calculate_TimeOf(originalValue);
                case "HOUROF":
                    return _currentScopeContext.CalculationProvider.Calculate_HourOf(originalValue);
                case "MINUTEOF":
                    return _currentScopeContext.CalculationProvider.Calculate_MinuteOf(originalValue);
                case "NUMERICVALUEOF":
                    return _currentScopeContext.CalculationProvider.Calculate_NumericValueOf(originalValue);
                default:
                    return originalValue;
            }
        }

        /// <summary>
        /// Runs the configured comparison of val against the prepared comparison value and returns
        /// whether the check passes.
        /// </summary>
        private bool Evaluate(object val)
        {
            var iOk = false;

            // After one reported exception, this instance fails every later call without
            // evaluating.
            if (m_evaluateExceptionRaisedAlready)
                return false;

            // If value to optimum check is the variable name (e.g. 'today_minus1y'), but value of variable has not been collected yet,
            // then pass check until we have a variable value.
            if (_currentScopeContext.IsVariable(_check.ValueText) && !_currentScopeContext.Variables.HasData(_check.ValueText))
                return true;

            // convert if neccessary
            val = EvaluateConvertValue(val);

            // Bounds must be resolved before the switch because RANGE and LEN read them.
            SetCurrentRange();

            // The variable check, the conversion and SetCurrentRange above run outside this try,
            // so their exceptions go to the caller.
            try
            {
                switch (_check.CompareType)
                {
                    case CompareTypes.BITON:
                        // A missing or empty value never has a bit on.
                        if (val == null || val == DBNull.Value || Convert.ToString(val) == "")
                            iOk = false;
                        else
                        {
                            SetValueFromValueText(val);
                            // Convert.ToInt64 throws on non-numeric text, which ends in
                            // EvaluateException.
                            var valInt64 = Convert.ToInt64(val);
                            // The list is filled only for numeric fields with a comma in
                            // ValueText; otherwise the whole ValueText goes to
                            // BitFlags.IsBitFlagOn.
                            iOk = m_InValuesSingle != null && m_InValuesSingle.Count > 0
                                ? m_InValuesSingle.Any(t => BitFlags.IsBitFlagOn(valInt64, _check.Field, Convert.ToString(t)))
                                : BitFlags.IsBitFlagOn(valInt64, _check.Field, _check.ValueText);
                        }
                        break;
                    case CompareTypes.FILEEXISTS:
                        // A missing file name passes; with no StorageProvider the check fails.
                        if (val == null)
                            iOk = true;
                        else
                        {
                            if (_currentScopeContext.StorageProvider != null)
                            {
                                var iProjectPath = _currentScopeContext.StorageProvider.ProjectRootPath;
                                // The file is looked up under the project root path and the
                                // check's ProjectSubFolder.
                                iOk = _currentScopeContext.StorageProvider.FileExists(iProjectPath, m_projectSubFolder, val.ToString());
                            }
                        }

                        break;
                    case CompareTypes.LEN:
                        // Convert.ToString turns null into an empty string, so null has length 0;
                        // with fixed bounds 2 and 5, "abcd" (length 4) passes and "abcdef" (length
                        // 6) fails.
                        var v = Convert.ToString(val);
                        if (v.Length >= m_RangeFrom && v.Length <= m_RangeTo)
                        {
                            iOk = true;
                        }
                        else
                        {
                            iOk = false;
                        }

                        break;
                    case CompareTypes.IN:
                    
                        // A missing or empty value is never in the list.
                        if (val == null || val == DBNull.Value || Convert.ToString(val) == "")
                            iOk = false;
                        else
                        {
                            SetValueFromValueText(val);
                            // String items are matched with the default ordinal equality of
                            // Contains, so CaseSensitive has no effect on IN and NOTIN.
                            if (m_InValuesSingle.Count > 0)
                            {
                                iOk = m_InValuesSingle.Contains(Convert.ToSingle(val));
                            }
                            else
                                iOk = m_InValues.Contains(Convert.ToString(val));
                        }

                        break;
                    case CompareTypes.NOTIN:
                        // A missing or empty value is never in the list, so NOTIN passes.
                        if (val == null || val == DBNull.Value || Convert.ToString(val) == "")
                            iOk = true;
                        else
                        {
                            SetValueFromValueText(val);
                            if (m_InValuesSingle.Count > 0)
                                iOk = !m_InValuesSingle.Contains(Convert.ToSingle(val));
                            else
                                iOk = !m_InValues.Contains(Convert.ToString(val));
                        }

                        break;
                    case CompareTypes.RANGE:
                        // GetDecimalValue returns null for missing or unparsable values, which
                        // fails the check.
                        var valNum = GetDecimalValue(val);

                        if (!valNum.HasValue)
                            iOk = false;
                        else
                        {
                            var dVal = valNum.Value;
                            if (dVal >= m_RangeFrom && dVal <= m_RangeTo)
                            {
                                // A step of 0 accepts every value in range; otherwise steps count
                                // from zero, not from RangeFrom: with bounds 1 to 10 and step 2, 4
                                // passes but 3 fails since 3 mod 2 is 1, and with step 2.5, 7.5
                                // passes.
                                if (m_RangeSteps == 0)
                                {
                                    iOk = true;
                                }
                                else
                                {
                                    //check if it is divisible by the steps
                                    iOk = Decimal.Remainder(dVal, m_RangeSteps) == 0;
                                }
                            }
                        }

                        break;
                    case CompareTypes.STARTSWITH:
                        if (val == null || val == DBNull.Value || Convert.ToString(val) == "")
                            iOk = false;
                        else
                        {
                            SetValueFromValueText(val);
                            // The list is filled only when ValueText has a comma; otherwise
                            // m_Value, which may be the value to test against, is the prefix.
                            if (m_InValues != null && m_InValues.Count() > 0)
                            {
                                // STARTSWITH is a prefix match: a ValueText of "AB" matches "ABC".
                                iOk = m_InValues.Any(t => val.ToString().StartsWith(t, m_stringComparison));
                            }
                            else if (val.ToString().StartsWith(m_Value.ToString(), m_stringComparison))
                                iOk = true;
                        }

                        break;
                    case CompareTypes.CONTAINS:
                        if (val == null || val == DBNull.Value || Convert.ToString(val) == "")
                            iOk = false;
                        else
                        {
                            SetValueFromValueText(val);
                            // Ignore-case matching here uses OrdinalIgnoreCase, unlike the culture
                            // comparison used by STARTSWITH and ENDSWITH.
                            if (m_InValues != null && m_InValues.Count() > 0)
                            {
                                // A case-sensitive check uses plain Contains.
                                if (m_stringComparison == StringComparison.InvariantCultureIgnoreCase)
                                    iOk = m_InValues.Any(t => val.ToString()?.IndexOf(t, StringComparison.OrdinalIgnoreCase) >= 0);
                                else
                                    iOk = m_InValues.Any(t => val.ToString()?.Contains(t) ?? false);
                            }
                            else if (m_stringComparison == StringComparison.InvariantCultureIgnoreCase)
                                iOk = val.ToString()?.IndexOf(m_Value.ToString() ?? string.Empty, StringComparison.OrdinalIgnoreCase) >= 0;
                            else
                                iOk = val.ToString().Contains(m_Value.ToString() ?? string.Empty);
                        }

                        break;
                    case CompareTypes.ENDSWITH:
                        if (val == null || val == DBNull.Value || Convert.ToString(val) == "")
                            iOk = false;
                        else
                        {
                            SetValueFromValueText(val);
                            if (m_InValues != null && m_InValues.Count() > 0)
                            {
                                // Suffix match that chooses between the list and the single value
                                // by the same rule as STARTSWITH.
                                iOk = m_InValues.Any(t => val.ToString().EndsWith(t, m_stringComparison));
                            }
                            else if (val.ToString().EndsWith(m_Value.ToString(), m_stringComparison))
                                iOk = true;
                        }

                        break;
                    case CompareTypes.EMPTY:
                        // EMPTY and NOTEMPTY ignore ValueText and the value to test against.
                        if (val == null || val == DBNull.Value || Convert.ToString(val) == "")
                            iOk = true;
                        break;
                    case CompareTypes.NOTEMPTY:
                        if (val != null && val != DBNull.Value && Convert.ToString(val) != "")
                            iOk = true;
                        break;
                    case CompareTypes.EQUALS:
                        if (val == null || val == DBNull.Value)
                            iOk = false;
                        else
                        {
                            // The branches below are tried in order: strings and bools as text,
                            // short flags as bool, then numbers as float, then dates, then Guids;
                            // Guid.Parse throws on a field value that is not a Guid, ending in
                            // EvaluateException.
                            SetValueFromValueText(val);
                            // No comparison value, for example a variable whose value is null and
                            // no value to test against, counts as a match.
                            if (m_Value == null)
                                iOk = true;
                            else if (m_ValueType == typeof(string))
                                iOk = val.ToString().Equals(m_Value.ToString(), m_stringComparison);
                            else if (m_ValueType == typeof(bool))
                                iOk = val.ToString().Equals(m_Value.ToString(), m_stringComparison);
                            else if (m_ValueType == typeof(short) && m_Value is bool)
                            {
                                // Any nonzero short converts to true, so a stored 1 equals
                                // ValueText "true" and a stored 0 equals "false".
                                bool boolValue = Convert.ToBoolean(val);
                                iOk = boolValue.Equals(m_Value);
                            }
                            else if (m_ValueSingle != null && Convert.ToSingle(val) == m_ValueSingle)
                                iOk = true;
                            else if (m_ValueDateTime != null && Convert.ToDateTime(val) == m_ValueDateTime)
                                iOk = true;
                            else if (m_ValueGuid != Guid.Empty && Guid.Parse(Convert.ToString(val)) == m_ValueGuid)
                                iOk = true;
                        }

                        break;
                    case CompareTypes.NOT:
                        // Unlike EQUALS, a null value is not checked first here, so it can throw and
                        // be reported through the event.
                        SetValueFromValueText(val);
                        // Only string, number, date and Guid comparison values can make NOT pass;
                        // with any other type it stays false.
                        if (m_ValueType == typeof(string))
                            iOk = !val.ToString().Equals(m_Value.ToString(), m_stringComparison);
                        else if (m_ValueSingle != null && Convert.ToSingle(val) != m_ValueSingle)
                            iOk = true;
                        else if (m_ValueDateTime != null && Convert.ToDateTime(val) != m_ValueDateTime)
                            iOk = true;
                        else if (m_ValueGuid != Guid.Empty && Guid.Parse(Convert.ToString(val)) != m_ValueGuid)
                            iOk = true;
                        break;
                    case CompareTypes.GRATER:
                        if (val == null || val == DBNull.Value)
                            iOk = false;
                        else
                        {
                            SetValueFromValueText(val);
                            // The ordered checks compare only numbers, as float, and dates; any
                            // other comparison type, including short, never passes.
                            if (m_ValueSingle != null && Convert.ToSingle(val) > m_ValueSingle)
                                iOk = true;
                            else if (m_ValueDateTime != null && Convert.ToDateTime(val) > m_ValueDateTime)
                                iOk = true;
                        }

                        break;
                    case CompareTypes.GRATEREQUALS:
                        if (val == null || val == DBNull.Value)
                            iOk = false;
                        else
                        {
                            SetValueFromValueText(val);
                            if (m_ValueSingle != null && Convert.ToSingle(val) >= m_ValueSingle)
                                iOk = true;
                            else if (m_ValueDateTime != null && Convert.ToDateTime(val) >= m_ValueDateTime)
                                iOk = true;
                        }

                        break;
                    case CompareTypes.LOWER:
                        if (val == null || val == DBNull.Value)
                            iOk = false;
                        else
                        {
                            SetValueFromValueText(val);
                            if (m_ValueSingle != null && Convert.ToSingle(val) < m_ValueSingle)
                                iOk = true;
                            else if (m_ValueDateTime != null && Convert.ToDateTime(val) < m_ValueDateTime)
                                iOk = true;
                        }

                        break;
                    case CompareTypes.LOWEREQUALS:
                        if (val == null || val == DBNull.Value)
                            iOk = false;
                        else
                        {
                            SetValueFromValueText(val);
                            if (m_ValueSingle != null && Convert.ToSingle(val) <= m_ValueSingle)
                                iOk = true;
                            else if (m_ValueDateTime != null && Convert.ToDateTime(val) <= m_ValueDateTime)
                                iOk = true;
                        }

                        break;
                }

                // Negation applies only to the comparison, before the OR values are tried, so an
                // OR value can still pass a negated check that failed.
                if (_check.Negate)
                    iOk = !iOk;

                // Special case: If check does not pass for Field and OR field is specified,
                // check if the OR field condition matches.
                if (!iOk && !_check.IsOrValue && _check.OrValues.Count > 0)
                {
                    // Each OR value gets its own evaluator with the already converted val and no
                    // value to test against, and nothing subscribes to its event, so an exception
                    // there only makes that OR value fail; checks marked IsOrValue skip this step,
                    // so OR values do not chain.
                    foreach (var checkField in _check.OrValues)
                    {
                        var checkEval = new CheckFieldEvaluator(checkField);
                        var result = checkEval.Evaluate(_currentScopeContext, _currentRuleContext, val, null);
                        if (result)
                        {
                            iOk = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // don't throw further exceptions in case the evaluator is set up incorrectly or runs into other issues
                // so that all validation will stop

                // Instead of throwing the error, raise an internal event only once (!) 
                if (!m_evaluateExceptionRaisedAlready)
                {
                    m_evaluateExceptionRaisedAlready = true;
                    var iMessage = $"Exception when testing field '{_check.Field}' against value '{val}' for validation rule #{_currentRuleContext.Rule.Id}.\r\nThis is most likely because of a misconfiguration of the validation ruleset file.\r\nSee inner exception for more details";
                    EvaluateException?.Invoke(_check, iMessage, ex);
                }
            }

            // After a caught exception, this is whatever iOk held when the exception hit.
            return iOk;
        }
    }
}
