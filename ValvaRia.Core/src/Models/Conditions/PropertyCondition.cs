using System.Xml.Serialization;

namespace ValvaRia.Core.Models.Conditions
{
  /// <summary>
  /// A condition on the value of one bound property, e.g. NODE.NOD_Type = 2.
  /// </summary>
  public class PropertyCondition
  {
    public BoundProperty BoundProperty { get; set; } = new BoundProperty();

    public ConditionCompare Compare { get; set; } = new ConditionCompare();

    /// <summary>
    /// Tests the current value of the bound property against the comparison.
    /// </summary>
    public bool IsFulfilled(object value) => Compare != null && Compare.Test(value);

    public override string ToString() => $"{BoundProperty} {Compare}";
  }
}
