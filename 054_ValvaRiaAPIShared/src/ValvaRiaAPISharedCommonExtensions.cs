using System;

namespace ValvaRia.API.Shared
{
    /// <summary>
    /// Common value converting extensions.
    /// </summary>
    public static class ValvaRiaAPISharedCommonExtensions
    {
        /// <summary>
        /// Convert a nullable decimal value to long ignoring decimal place values.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="longValue">If successfull the converted value.</param>
        /// <returns>True if successfull converted or no value given, false otherwise.</returns>
        public static bool TryConvertToInt64(this decimal? value, out long longValue)
        {
            // A missing value counts as success with 0, so callers cannot tell null from zero by
            // the result.
            if (value.HasValue)
                return TryConvertToInt64(value.Value, out longValue);
            longValue = 0;
            return true;
        }

        /// <summary>
        /// Convert a decimal value to long ignoring decimal place values.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="longValue">If successfull the converted value.</param>
        /// <returns>True if successfull converted, false otherwise.</returns>
        public static bool TryConvertToInt64(this decimal value, out long longValue)
        {
            // The range check comes first so out-of-range values return false without relying on
            // the exception.
            if (value < long.MinValue || value > long.MaxValue)
            {
                longValue = 0;
                return false;
            }

            try
            {
                // Convert.ToInt64 rounds to the nearest even integer, e.g. 2.5 gives 2; the
                // equality check then rejects any fractional input.
                longValue = Convert.ToInt64(value);
                return ((decimal)longValue == value);
            }
            catch
            {
                longValue = 0;
                return false;
            }
        }

        /// <summary>
        /// Convert a nullable double value to long ignoring decimal place values.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="longValue">If successfull the converted value.</param>
        /// <returns>True if successfull converted or no value given, false otherwise.</returns>
        public static bool TryConvertToInt64(this double? value, out long longValue)
        {
            // As with the decimal overload, null yields true and 0.
            if (value.HasValue)
                return TryConvertToInt64(value.Value, out longValue);
            longValue = 0;
            return true;

        }

        /// <summary>
        /// Convert a double value to long ignoring decimal place values.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="longValue">If successfull the converted value.</param>
        /// <returns>True if successfull converted, false otherwise.</returns>
        public static bool TryConvertToInt64(this double value, out long longValue)
        {
            // NaN fails every comparison, so it must be tested explicitly or it would slip past
            // the range check.
            if (double.IsNaN(value) || value < long.MinValue || value > long.MaxValue)
            {
                longValue = 0;
                return false;
            }

            try
            {
                // Rounding then comparing rejects fractions, e.g. 3.7 rounds to 4 and 4 != 3.7
                // gives false.
                longValue = Convert.ToInt64(value);
                return (longValue == value);
            }
            catch
            {
                longValue = 0;
                return false;
            }
        }
    }
}
