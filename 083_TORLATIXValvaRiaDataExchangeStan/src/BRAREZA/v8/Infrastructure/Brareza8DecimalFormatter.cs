using System;
using System.Globalization;
using System.Linq;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Template.Conversion;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v8.Infrastructure
{
    /// <summary>
    /// Formatter for Brareza 8 specific decimal formatting with template support
    /// </summary>
    public static class Brareza8DecimalFormatter
    {
        /// <summary>
        /// Default decimal places if template is not available
        /// </summary>
        public const int DEFAULT_DECIMAL_PLACES = 3;

        /// <summary>
        /// Formats a decimal value according to template precision or default rules
        /// </summary>
        /// <param name="value">Value to format</param>
        /// <param name="decimalPlaces">Number of decimal places</param>
        /// <returns>Formatted decimal value</returns>
        public static decimal? Format(decimal? value, int decimalPlaces = DEFAULT_DECIMAL_PLACES)
        {
            if (!value.HasValue)
            {
                return null;
            }

            // Math.Round on decimal uses banker's rounding by default: 2.0005 at 3 places becomes
            // 2.000, not 2.001.
            var rounded = Math.Round(value.Value, decimalPlaces);
            return RemoveTrailingZeros(rounded);
        }

        /// <summary>
        /// Formats a decimal value using template configuration
        /// </summary>
        /// <param name="value">Value to format</param>
        /// <param name="template">Template containing decimal place configuration</param>
        /// <param name="viewName">Name of the view (e.g., "ConditionsSanitary")</param>
        /// <param name="boundColumn">Bound column name (e.g., "SizeWidth")</param>
        /// <returns>Formatted decimal value</returns>
        public static decimal? Format(decimal? value, WCTemplate template, string viewName, string boundColumn)
        {
            // A template, view or column that cannot be found, or a precision that is not above
            // zero, falls back to DEFAULT_DECIMAL_PLACES.
            var decimalPlaces = GetTemplateDecimalPlaces(template, viewName, boundColumn);

            return Format(value, decimalPlaces);
        }

        /// <summary>
        /// Formats a decimal value as string according to template precision or default rules
        /// </summary>
        /// <param name="value">Value to format</param>
        /// <param name="decimalPlaces">Number of decimal places</param>
        /// <returns>Formatted string value</returns>
        public static string? FormatToString(decimal? value, int decimalPlaces = DEFAULT_DECIMAL_PLACES)
        {
            var formatted = Format(value, decimalPlaces);

            // InvariantCulture always gives a dot as decimal separator, whatever the machine
            // locale.
            return formatted?.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Gets the decimal places configuration from template
        /// </summary>
        /// <param name="template">Template containing the configuration</param>
        /// <param name="viewName">Name of the view (e.g. "ConditionsSanitary")</param>
        /// <param name="boundColumn">Bound column name (e.g. "SizeWidth")</param>
        /// <returns>Number of decimal places from template or default value</returns>
        public static int GetTemplateDecimalPlaces(WCTemplate? template, string viewName, string boundColumn)
        {
            var user2View = template?.Views?.FirstOrDefault(view => view.Name == viewName);
            // When the column refers to another property, the match is on that property's display
            // name; otherwise the match is on the column's own property name.
            var column = user2View?.Columns?.FirstOrDefault(column => (column.BoundProperty.RefersTo?.DisplayPropertyName ?? column.BoundProperty.PropertyName) == boundColumn);
            var precision = column?.NumericRangeRestriction?.Precision;

            // A null precision compares as false here, so a missing precision also yields the
            // default.
            return precision > 0 ? precision.Value : DEFAULT_DECIMAL_PLACES;
        }

        /// <summary>
        /// Normalizes the decimal value to the smallest has decimal places count (max 27 places)
        /// </summary>
        /// <param name="value">Value to normalize</param>
        /// <returns>Decimal value without trailing zeros</returns>
        private static decimal RemoveTrailingZeros(decimal value)
        {
            // Dividing by 1 written with 27 zeros scales the result to the fewest decimals needed:
            // 1.500m becomes 1.5m and 2.000m becomes 2m.
            return value == decimal.Zero
                ? decimal.Zero
                : value / TRAILING_ZEROS_NORMALIZER;
        }

        private const decimal TRAILING_ZEROS_NORMALIZER = 1.000000000000000000000000000m;
    }
}
