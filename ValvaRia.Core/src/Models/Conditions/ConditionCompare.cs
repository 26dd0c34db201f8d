using System;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;

namespace ValvaRia.Core.Models.Conditions
{
  public enum ConditionCompareType
  {
    Equal,
    NotEqual,
    Greater,
    GreaterOrEqual,
    Less,
    LessOrEqual,
    Range,
    NotRange,
    Contains,
    NotContains
  }

  /// <summary>
  /// The comparison of a condition: an operator and the value to compare with. Range values hold
  /// the two bounds and Contains values the list items, separated by ';'. The value NULL stands
  /// for an empty value.
  /// </summary>
  public class ConditionCompare
  {
    public const char Separator = ';';

    [XmlAttribute]
    public ConditionCompareType Type { get; set; }

    [XmlAttribute]
    public string Value { get; set; }

    /// <summary>
    /// Creates a comparison from an operator: =, NOTEQUALS, &gt;, &gt;=, &lt;, &lt;=, RANGE, NOTRANGE,
    /// IN, NOTIN, or the name of a <see cref="ConditionCompareType"/>.
    /// </summary>
    public static ConditionCompare Create(string compareOperator)
    {
      switch (compareOperator?.Trim().ToUpperInvariant())
      {
        case "=": return new ConditionCompare { Type = ConditionCompareType.Equal };
        case "NOTEQUALS": case "<>": case "!=": return new ConditionCompare { Type = ConditionCompareType.NotEqual };
        case ">": return new ConditionCompare { Type = ConditionCompareType.Greater };
        case ">=": return new ConditionCompare { Type = ConditionCompareType.GreaterOrEqual };
        case "<": return new ConditionCompare { Type = ConditionCompareType.Less };
        case "<=": return new ConditionCompare { Type = ConditionCompareType.LessOrEqual };
        case "RANGE": return new ConditionCompare { Type = ConditionCompareType.Range };
        case "NOTRANGE": return new ConditionCompare { Type = ConditionCompareType.NotRange };
        case "IN": return new ConditionCompare { Type = ConditionCompareType.Contains };
        case "NOTIN": return new ConditionCompare { Type = ConditionCompareType.NotContains };
      }
      if (Enum.TryParse(compareOperator, true, out ConditionCompareType type) && Enum.IsDefined(typeof(ConditionCompareType), type))
        return new ConditionCompare { Type = type };
      throw new ArgumentException($"Unknown compare operator '{compareOperator}'.", nameof(compareOperator));
    }

    /// <summary>
    /// Tests a property value against this comparison. Numbers compare as numbers, anything else
    /// as text ignoring case.
    /// </summary>
    public bool Test(object value)
    {
      string text = ToText(value);
      string[] items = (Value ?? string.Empty).Split(Separator).Select(t => t.Trim()).ToArray();
      switch (Type)
      {
        case ConditionCompareType.Equal: return CompareTo(text, Value) == 0;
        case ConditionCompareType.NotEqual: return CompareTo(text, Value) != 0;
        case ConditionCompareType.Greater: return text != null && CompareTo(text, Value) > 0;
        case ConditionCompareType.GreaterOrEqual: return text != null && CompareTo(text, Value) >= 0;
        case ConditionCompareType.Less: return text != null && CompareTo(text, Value) < 0;
        case ConditionCompareType.LessOrEqual: return text != null && CompareTo(text, Value) <= 0;
        case ConditionCompareType.Range: return IsInRange(text, items);
        case ConditionCompareType.NotRange: return !IsInRange(text, items);
        case ConditionCompareType.Contains: return items.Any(t => CompareTo(text, t) == 0);
        case ConditionCompareType.NotContains: return !items.Any(t => CompareTo(text, t) == 0);
      }
      return false;
    }

    private static bool IsInRange(string text, string[] bounds)
    {
      if (text == null || bounds.Length != 2)
        return false;
      return CompareTo(text, bounds[0]) >= 0 && CompareTo(text, bounds[1]) <= 0;
    }

    /// <summary>
    /// Compares a value (null when empty) with a condition value; NULL or an empty condition value
    /// stands for no value.
    /// </summary>
    private static int CompareTo(string text, string conditionValue)
    {
      if (string.IsNullOrWhiteSpace(conditionValue) || conditionValue.Trim().Equals("NULL", StringComparison.OrdinalIgnoreCase))
        conditionValue = null;
      else
        conditionValue = conditionValue.Trim();

      if (text == null || conditionValue == null)
        return (text == null ? 0 : 1) - (conditionValue == null ? 0 : 1);

      if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double number) &&
          double.TryParse(conditionValue, NumberStyles.Float, CultureInfo.InvariantCulture, out double conditionNumber))
        return number.CompareTo(conditionNumber);

      if (bool.TryParse(text, out bool flag))
      {
        if (conditionValue == "1" || conditionValue == "0")
          return flag == (conditionValue == "1") ? 0 : 1;
        if (bool.TryParse(conditionValue, out bool conditionFlag))
          return flag.CompareTo(conditionFlag);
      }

      return string.Compare(text, conditionValue, StringComparison.OrdinalIgnoreCase);
    }

    private static string ToText(object value)
    {
      if (value == null || value is DBNull)
        return null;
      string text = Convert.ToString(value, CultureInfo.InvariantCulture)?.Trim();
      return string.IsNullOrEmpty(text) ? null : text;
    }

    public override string ToString() => $"{Type} {Value}";
  }
}
