/*
 * Wraps one raw value of a parsed record together with its named attributes, and turns into a
 * string through the wrapped value's own text form.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Entities
{
    public class MiraculixObjectValue
    {
        public object Value { get; set; }
        public Dictionary<string, string> Attributes;

        /// <summary>
        /// Lets a value be used wherever a string is expected; a null wrapper and a null Value both
        /// yield null.
        /// </summary>
        public static implicit operator string(MiraculixObjectValue val)
        {
            if (val == null) { return null; }
            return val.ToString();
        }

        public MiraculixObjectValue()
        {
            Attributes = new Dictionary<string, string>();
        }

        public override string ToString()
        {
            return Value?.ToString();
        }

        public void AddAttribute(string name, string value)
        {
            // Names are lower-cased before storing, so a later attribute whose name differs only
            // in case is ignored and the first value is kept; name must not be null.
            var key = name.ToLower();
            if (Attributes.ContainsKey(key))
            {
                return;
            }

            Attributes.Add(key, value);
        }
    }
}
