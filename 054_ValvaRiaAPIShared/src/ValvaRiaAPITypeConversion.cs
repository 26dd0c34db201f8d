using System;
using System.Globalization;

namespace ValvaRia.API.Shared
{
    /// <summary>
    /// Static helper for value converting.
    /// </summary>
    public class ValvaRiaAPITypeConversion
    {
        /// <summary>
        /// Convert a string to a given native type defined by the generic parameter.
        /// If no value text is given:
        /// If the target type is nullable the value null would be set and the conversion would be successful
        /// If the targed type is not nullable the conversion would be false
        /// </summary>
        /// <typeparam name="T">The target type to convert the string to</typeparam>
        /// <param name="value">The value to convert</param>
        /// <param name="convertedValue">The convertedValue (just of the conversion was successful)</param>
        /// <returns>True if conversion was successful, otherwise false</returns>
        public static bool TryConvert<T>(object value, out T convertedValue)
        {
            // Set first so the out value is default(T) on every failing path.
            convertedValue = default(T);
            if (TryConvert(typeof(T), value, out object retValueWithType))
            {
                // This cast throws if the conversion returned null for a non-nullable T; null for
                // a nullable or string T unboxes fine.
                convertedValue = (T)retValueWithType;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Convert a string to a given target type.
        /// </summary>
        /// <param name="targetType">The target which should the value should be converted</param>
        /// <param name="value">The value to convert</param>
        /// <param name="convertedValue">The convertedValue (just of the conversion was successful)</param>
        /// <returns>True if conversion was successful, otherwise false</returns>
        public static bool TryConvert(Type targetType, object value, out object convertedValue)
        {
            convertedValue = null;
            var underlyingNullableType = Nullable.GetUnderlyingType(targetType);
            bool isNullableType = (underlyingNullableType != null);
            var activeType = underlyingNullableType ?? targetType;
            // Null only succeeds for nullable types and string; for value types it falls through
            // to ChangeType, which fails.
            if(isNullableType || activeType == typeof(string))
            {
                if (value == null)
                {
                    convertedValue = null;
                    return true;
                }
            }

            try
            {
                // Convert.ChangeType uses the current culture and needs the value to implement
                // IConvertible, otherwise it throws and false is returned.
                convertedValue = Convert.ChangeType(value, activeType);
                return true;
            }
            catch
            {
                //Ignore
            }

            return false;
        }

        /// <summary>
        /// Convert a string to a given target type.
        /// </summary>
        /// <param name="targetType">The target which should the value should be converted</param>
        /// <param name="valueText">The value to convert as string</param>
        /// <param name="convertedObject">The convertedValue (just of the conversion was successful)</param>
        /// <param name="valueIsInvariantCulture">Flag if the value should be interpreted as invariant culture value</param>
        /// <returns>True if conversion was successful, otherwise false</returns>
        public static bool TryConvert(Type targetType, string valueText, out object convertedObject, bool valueIsInvariantCulture = false)
        {
            convertedObject = null;
            var underlyingNullableType = Nullable.GetUnderlyingType(targetType);
            bool isNullableType = (underlyingNullableType != null);
            var activeType = underlyingNullableType ?? targetType;
            // An empty text succeeds as null only for nullable types and string; for other types
            // parsing goes on and fails.
            if (string.IsNullOrEmpty(valueText))
            {
                if (isNullableType || activeType == typeof(string))
                {
                    return true;
                }
            }

            // Invariant culture must be chosen for stored values, e.g. "1.5" reads as 15 under a
            // culture that uses comma decimals.
            IFormatProvider contextCulture = valueIsInvariantCulture ? CultureInfo.InvariantCulture : CultureInfo.CurrentCulture;
            if (activeType == typeof(string))
            {
                convertedObject = valueText;
                return true;
            }

            if (activeType == typeof(int))
            {
                // NumberStyles.Any accepts thousands separators, currency symbols and parentheses,
                // e.g. "(1,000)" parses as -1000.
                if (int.TryParse(valueText, NumberStyles.Any, contextCulture, out int result))
                {
                    convertedObject = result;
                    return true;
                }
            }
            else if (activeType == typeof(short))
            {
                if (short.TryParse(valueText, NumberStyles.Any, contextCulture, out short result))
                {
                    convertedObject = result;
                    return true;
                }
            }
            else if (activeType == typeof(long))
            {
                if (long.TryParse(valueText, NumberStyles.Any, contextCulture, out long result))
                {
                    convertedObject = result;
                    return true;
                }
            }
            else if (activeType == typeof(byte))
            {
                if (byte.TryParse(valueText, NumberStyles.Any, contextCulture, out byte result))
                {
                    convertedObject = result;
                    return true;
                }
            }
            else if (activeType == typeof(uint))
            {
                if (uint.TryParse(valueText, NumberStyles.Any, contextCulture, out uint result))
                {
                    convertedObject = result;
                    return true;
                }
            }
            else if (activeType == typeof(ushort))
            {
                if (ushort.TryParse(valueText, NumberStyles.Any, contextCulture, out ushort result))
                {
                    convertedObject = result;
                    return true;
                }
            }
            else if (activeType == typeof(ulong))
            {
                if (ulong.TryParse(valueText, NumberStyles.Any, contextCulture, out ulong result))
                {
                    convertedObject = result;
                    return true;
                }
            }
            else if (activeType == typeof(decimal))
            {
                if (decimal.TryParse(valueText, NumberStyles.Any, contextCulture, out decimal result))
                {
                    convertedObject = result;
                    return true;
                }
            }
            else if (activeType == typeof(float))
            {
                if (float.TryParse(valueText, NumberStyles.Any, contextCulture, out float result))
                {
                    convertedObject = result;
                    return true;
                }
            }
            else if (activeType == typeof(double))
            {
                if (double.TryParse(valueText, NumberStyles.Any, contextCulture, out double result))
                {
                    convertedObject = result;
                    return true;
                }
            }
            else if (activeType == typeof(bool))
            {
                // bool.TryParse accepts only "True" or "False" in any case; the integer fallback
                // maps 0 to false and any other number to true.
                if (bool.TryParse(valueText, out bool result))
                {
                    convertedObject = result;
                    return true;
                }

                if (int.TryParse(valueText, NumberStyles.Any, contextCulture, out int result2))
                {
                    convertedObject = result2 != 0;
                    return true;
                }
            }
            else if (activeType == typeof(DateTime))
            {
                // AssumeLocal treats text without a zone as local time.
                if (DateTime.TryParse(valueText, contextCulture, DateTimeStyles.AssumeLocal, out DateTime result))
                {
                    convertedObject = result;
                    return true;
                }
            }
            else if (activeType == typeof(Guid))
            {
                // Guid parsing ignores the culture.
                if (Guid.TryParse(valueText, out Guid result))
                {
                    convertedObject = result;
                    return true;
                }
            }

            // Reached for any other target type, e.g. char or enums, or when parsing fails.
            return false;
        }
    }
}
