/*
 * Adds implicit conversions between a property name string and a bound property; converting a null
 * instance back to string yields null.
 */
using ValvaRia.Core.Models.Conditions;

namespace TORLATIX.ValvaRia.Template
{
  public class TemplateBoundProperty : BoundProperty
  {
    public static implicit operator TemplateBoundProperty(string propertyName) => new TemplateBoundProperty { PropertyName = propertyName };

    public static implicit operator string(TemplateBoundProperty boundProperty) => boundProperty?.PropertyName;
  }
}
