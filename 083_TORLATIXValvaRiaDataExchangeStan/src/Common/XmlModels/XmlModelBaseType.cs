/*
 * Base for XML model types whose properties store their values in a per-instance dictionary keyed
 * by property name. CallerMemberName supplies the name when a property getter or setter calls
 * these helpers. That lets the model tell which properties were ever given a non-null value.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Common.XmlModels
{
    public abstract class XmlModelBaseType
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        internal void SetPropValue<T>(T value, [CallerMemberName] string propertyName = null)
        {
            if (_values.ContainsKey(propertyName))
            {
                _values[propertyName] = value;
            }
            else
            {
                _values.Add(propertyName, value);
            }
        }

        /// <summary>
        /// An unset property returns default(T). A stored value of a different type makes the cast
        /// throw.
        /// </summary>
        internal T GetPropValue<T>([CallerMemberName] string propertyName = null)
        {
            if (_values.TryGetValue(propertyName, out object value))
            {
                return (T)value;
            }

            return default;
        }

        internal bool IsPropValueNull([CallerMemberName] string propertyName = null)
        {
            return GetPropValue<object>(propertyName) == null;
        }

        internal bool HasValues()
        {
            // A property explicitly set to null does not count as a value.
            return _values.Any(t => t.Value != null);
        }
    }
}
