using System;
using System.Xml.Serialization;

namespace ValvaRia.Core.Models.Conditions
{
  /// <summary>
  /// Names a property of a bound object (a table and one of its columns). RefersTo leads on to the
  /// property of a related object that the value is taken from.
  /// </summary>
  public class BoundProperty
  {
    [XmlAttribute]
    public string ObjectName { get; set; }

    [XmlAttribute]
    public string PropertyName { get; set; }

    [XmlAttribute]
    public string DisplayPropertyName { get; set; }

    [XmlAttribute]
    public Guid CompatibleObjectId { get; set; }

    public BoundProperty RefersTo { get; set; }

    public bool ShouldSerializeCompatibleObjectId() => CompatibleObjectId != Guid.Empty;

    /// <summary>
    /// Two bindings are equal when they name the same property, ignoring case, of the same object.
    /// A binding without an object name (a template column takes its view's object) matches the
    /// property of any object.
    /// </summary>
    public override bool Equals(object obj)
    {
      return obj is BoundProperty other &&
             (string.IsNullOrEmpty(ObjectName) || string.IsNullOrEmpty(other.ObjectName) ||
              string.Equals(ObjectName, other.ObjectName, StringComparison.OrdinalIgnoreCase)) &&
             string.Equals(PropertyName, other.PropertyName, StringComparison.OrdinalIgnoreCase);
    }

    public override int GetHashCode() => (PropertyName ?? string.Empty).ToUpperInvariant().GetHashCode();

    public override string ToString() => (ObjectName ?? "{NoObject}") + "." + (PropertyName ?? "{NoProperty}");
  }
}
