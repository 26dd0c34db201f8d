using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.MacpInfor.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure
{
    public static class Extensions
    {
        /// <summary>
        /// Returns the input itself when no row matches. A null value throws, because Equals is
        /// called on each row's Value.
        /// </summary>
        public static string GetAbbreviationValue(this List<InforValidTable> items, string value)
        {
            var match = items.FirstOrDefault(t => t.Value.Equals(value, StringComparison.OrdinalIgnoreCase));
            if (match != null)
            {
                return match.Abbreviation;
            }

            return value;
        }

        /// <summary>
        /// Returns defaultValue, not the input, when nothing matches. A call with two arguments
        /// binds to the overload above, so this one is reached only with a third argument.
        /// </summary>
        public static string GetAbbreviationValue(this List<InforValidTable> items, string value, string defaultValue = "")
        {
            var match = items.FirstOrDefault(t => t.Value.Equals(value, StringComparison.OrdinalIgnoreCase));
            if (match != null)
            {
                return match.Abbreviation;
            }

            return defaultValue;
        }
    }
}
