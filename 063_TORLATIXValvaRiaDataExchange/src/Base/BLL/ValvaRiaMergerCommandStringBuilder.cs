/*
 * Assembles a merger argument string from name/value pairs in call order; Add silently skips blank
 * names and null values and returns the builder for chaining, and ToString joins the pairs with
 * spaces.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Base.BLL
{
    public class ValvaRiaMergerCommandStringBuilder
    {
        readonly List<string> _args = new List<string>();
        public ValvaRiaMergerCommandStringBuilder Add(string name, object value)
        {
            if (string.IsNullOrWhiteSpace(name) || value == null)
                return this;

            // The merger reads its switches as 1 or 0.
            var strValue = value is bool flag ? (flag ? "1" : "0") : value.ToString();

            // A value with a space gets quotes unless it already starts with one: C:\My Data
            // becomes "C:\My Data".
            if (strValue.Contains(" ") && !strValue.StartsWith("\""))
            {
                strValue = "\"" + strValue + "\"";
            }
            _args.Add(name + " " + strValue);
            return this;
        }
        public override string ToString()
        {
            return string.Join(" ", _args);
        }
    }
}
