using System.Collections.Generic;

namespace ValvaRia.API.Shared
{
    /// <summary>
    /// Utilities for converting between type names in XML template and <see cref="ValvaRiaColumnDataTypes"/>.
    /// </summary>
    public class ValvaRiaAPINamedColumnDataTypes
    {
        /// <summary>
        /// Internal type name dictionary.
        /// </summary>
        private static readonly Dictionary<string, ValvaRiaColumnDataTypes> _dataTypes = new Dictionary<string, ValvaRiaColumnDataTypes>
        {
            {"TXT", ValvaRiaColumnDataTypes.Text},
            {"INT", ValvaRiaColumnDataTypes.Integer},
            {"DEC", ValvaRiaColumnDataTypes.Decimal},
            {"BOL", ValvaRiaColumnDataTypes.Boolean},
            {"DAT", ValvaRiaColumnDataTypes.Date},
            {"TIM", ValvaRiaColumnDataTypes.Time},
            {"SYS", ValvaRiaColumnDataTypes.Decimal}
        };

        /// <summary>
        /// Convert type names to standardized <see cref="ValvaRiaColumnDataTypes"/>.
        /// </summary>
        /// <param name="typeName">The type name to convert.</param>
        /// <returns><see cref="ValvaRiaColumnDataTypes.Unknown"/> if not matching type found.</returns>
        public static ValvaRiaColumnDataTypes TranslateType(string? typeName)
        {
            // Lookup is case sensitive, so "txt" maps to Unknown; "SYS" shares the Decimal type
            // with "DEC".
            return typeName != null && _dataTypes.TryGetValue(typeName, out var convertedType)
                ? convertedType
                : ValvaRiaColumnDataTypes.Unknown;
        }
    }
}
