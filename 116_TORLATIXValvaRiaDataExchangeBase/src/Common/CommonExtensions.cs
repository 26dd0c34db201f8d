/*
 * Extension helpers for the data-exchange layer: null-tolerant trimming and cutting of strings,
 * padding or cutting text to a fixed width, nullable and specified-flag conversions,
 * reflection-based property setting, and filling attribute-mapped models from an IDataReader row.
 * SetValueToObject converts a value whose type does not match the target property by turning it
 * into text and passing one of the TryParse methods, as a delegate, to the private GetParsedValue
 * or GetParsedNumberValue helpers. SetModelFromReader reads each mapped column through
 * GetValueFromDataReader and then ChangeType. The class keeps no state beyond one constant.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common
{
    public static class CommonExtensions
    {

        #region Private Delegates
        /// <summary>
        /// Matches the shape of the plain TryParse methods for DateTime and Boolean, so
        /// GetParsedValue can take them as method groups.
        /// </summary>
        private delegate Boolean TryParseHandler<T>(String value, out T result);
        /// <summary>
        /// Matches the number TryParse overloads. A method that takes IFormatProvider binds here
        /// because the CultureInfo argument passed to it is an IFormatProvider.
        /// </summary>
        private delegate Boolean TryParseNumberHandler<T>(String value, System.Globalization.NumberStyles style, CultureInfo culture, out T result);
        #endregion
        /// <summary>
        /// The only character RemoveAllWhiteSpaces strips. Tabs and line breaks do not match it.
        /// </summary>
        private const String WHITESPACE_STRING = " ";

        public static T[] Merge<T>(this T[] sourceArray, IEnumerable<T> collection)
        {
            if (sourceArray == null)
            {
                // With no source array, the collection alone is turned into an array. If both are
                // null, the result is null.
                return collection == null ? null : collection.ToArray();
            }

            T[] collectionArray = collection == null ? null : collection.ToArray();

            if (collectionArray == null || collectionArray.Length == 0)
            {
                // ToArray returns a copy, so the caller never gets its own sourceArray instance
                // back from this method.
                return sourceArray.ToArray();
            }

            // Source items come first. For example, [1, 2] merged with {3} gives the length-3
            // array [1, 2, 3].
            var dataToMerge = new T[sourceArray.Length + collectionArray.Length];
            sourceArray.CopyTo(dataToMerge, 0);
            collectionArray.CopyTo(dataToMerge, sourceArray.Length);
            return dataToMerge;
        }

        public static String SurroundByChar(this String source, char textSeroundCharacter)
        {
            // The text is not trimmed: abc with * gives *abc*, and " a " keeps its spaces inside
            // the stars. Null, empty or whitespace-only input gives an empty string, not two bare
            // characters.
            if (!String.IsNullOrWhiteSpace(source)) return String.Format("{1}{0}{1}", source, textSeroundCharacter);
            return String.Empty;
        }

        /// <summary>
        /// Substring Save function.
        /// </summary>
        /// <param name="value">Text to Substring</param>
        /// <param name="startIndex">start index</param>
        /// <param name="length">length</param>
        /// <returns>
        /// Substring
        /// Empty if null.
        /// Empty if not exist data or startIndex > textLength
        /// Substring(startIndex, textLength - startIndex) if lenght > text.Length
        /// tring.Substring(startIndex, length)
        /// </returns>
        public static String SubstringSafe(this String value, int startIndex, int length)
        {
            // All positions count from the trimmed text, not from the original.
            if (String.IsNullOrWhiteSpace(value)) return String.Empty;
            String source = value.Trim();

            if (source.Length <= startIndex)
                return String.Empty;

            // For example, "  Hello World " trims to length 11. A startIndex of 6 with length 10
            // runs past the end, so the remaining "World" is returned.
            if (source.Length < (startIndex + length))
                return source.Substring(startIndex, source.Length - startIndex);

            // This path trims the piece again. "Hello World" with start 0 and length 6 cuts "Hello
            // " and returns "Hello".
            return source.Substring(startIndex, length).Trim();
        }

        public static String SubstringSafe(this String value, int startIndex)
        {
            if (String.IsNullOrWhiteSpace(value)) return String.Empty;
            String source = value.Trim();

            // The tail from startIndex is trimmed again. A startIndex at or past the end of the
            // trimmed text gives an empty string.
            return source.Length <= startIndex ? String.Empty : source.Substring(startIndex).Trim();
        }

        public static bool StartWithSafe(this String value, String text)
        {
            // A null value gives false instead of throwing. The comparison is
            // string.StartsWith(string), which is culture-sensitive.
            return value == null ? false : value.StartsWith(text);
        }

        /// <summary>
        /// Remove Substring from startindex to end.
        /// </summary>
        /// <param name="value">Text to Remove</param>
        /// <param name="startIndex">startIndex</param>
        /// <returns></returns>
        public static String RemoveSafe(this String value, int startIndex)
        {
            if (String.IsNullOrWhiteSpace(value)) return String.Empty;

            var source = value.Trim();

            // Keeps the first startIndex characters of the trimmed text: "  abcdef " with 3 gives
            // "abc". A startIndex at or past the end returns the whole trimmed text.
            return source.Length <= startIndex ? source : source.Remove(startIndex);
        }

        public static String TrimSafe(this String value, params char[] trimChars)
        {
            // Unlike the Substring and Remove helpers, null stays null here instead of becoming
            // empty.
            return value == null ? null : value.Trim(trimChars);
        }

        public static String TrimSafe(this String value)
        {
            return value == null ? null : value.Trim();
        }

        #region " __ Special Number Format __ "

        public static String ToSpecifiedString<T>(this T value, bool specified)
            where T: struct
        {
            // Formats with the current culture. When specified is false the result is null,
            // whatever the value.
            return specified ? value.ToString() : null;
        }

        public static String ToSpecifiedString(this Decimal value, bool specified)
        {
            // Chosen over the generic overload for decimals. The invariant format always prints
            // 1.5 as "1.5", whatever the current culture.
            return specified ? value.ToString(CultureInfo.InvariantCulture.NumberFormat) : null;
        }
        #endregion

        #region " __ Special String Format __ "
        /// <summary>
        /// Left puts the text first and pads on the right. Right pads on the left.
        /// </summary>
        public enum Align
        {
            Left=0,
            Right=1
        }
        /// <summary>
        /// Auf Blanks trimmen
        /// </summary>
        /// <param name="value">Wert</param>
        /// <param name="size">Größe</param>
        /// <param name="paddingCharaster">Pading Character</param>
        /// <param name="align">Ausrichtung</param>
        /// <returns></returns>
        public static String ToStringWithSpecificSize(this String value, Int32 size, Char paddingCharaster = ' ', Align align = Align.Left)
        {
            if (value == null)
                return String.Empty.PadRight(size);

            if (value.Trim().Length > size)
                return value.Trim().Substring(0, size);

            // Example: "abc" with size 5 and '0' gives "00abc" when Right and "abc00" when Left.
            return align == CommonExtensions.Align.Right ? value.Trim().PadLeft(size, paddingCharaster) : value.Trim().PadRight(size, paddingCharaster);
        }

        /// <summary>
        ///  Generic round function for nullable values.
        /// </summary>
        /// <param name="value">Nullable value</param>
        /// <param name="decimals">round count</param>
        /// <returns>Rounded nullable valuse.</returns>
        public static Decimal? Round(this Nullable<Decimal> value, int decimals)
        {
            // Math.Round on decimal rounds midpoints to even: 2.345 to 2 decimals gives 2.34, and
            // 2.355 gives 2.36.
            return value == null ? null : (Decimal?)Math.Round((Decimal)value, decimals);
        }
        public static String ToStringWithSpecificSize(this Int32? value, Int32 size, Align align = Align.Left)
        {
            // A null Int32? becomes empty text, which turns into size spaces.
            return ToStringWithSpecificSize(value.ToString(), size, align: align);
        }

        public static String ToStringWithSpecificSize(this Decimal? value, Int32 size, Align align = Align.Right)
        {
            // Formats with the current culture, unlike the overloads below that take a format
            // string. Right alignment is the default here.
            return ToStringWithSpecificSize(value.ToString(), size, align: align);
        }

        public static String ToStringWithSpecificSize(this Decimal value, Int32 size, Align align = Align.Right)
        {
            // Forwards to the nullable overload and keeps right alignment as the default.
            return ToStringWithSpecificSize((Decimal?) value, size, align);
        }

        public static String ToStringWithSpecificSize(this Decimal? value, Int32 size, String format, Align align = Align.Left)
        {
            // The format is applied with the invariant culture. Example: 12.5 with "0.00" and size
            // 8 gives "12.50" followed by three spaces, since this overload defaults to left
            // alignment.
            String numberAsString = value == null ? "" : ((Decimal)value).ToString(format, CultureInfo.InvariantCulture);
            return ToStringWithSpecificSize(numberAsString, size, align: align);
        }

        public static String ToStringWithSpecificSize(this Decimal value, Int32 size, String format, Align align = Align.Left)
        {
            return ToStringWithSpecificSize((Decimal?)value, size, format, align);
        }

        public static String ToStringWithSpecificSize(this Int64? value, Int32 size)
        {
            // Always left-aligned and padded with spaces.
            return ToStringWithSpecificSize(value.ToString(), size);
        }

        public static String ToStringWithSpecificSize(this DateTime? value, Int32 size, String format)
        {
            // A null date becomes size spaces. Otherwise the format is applied with the invariant
            // culture before the text is cut or padded, left-aligned.
            String dateAsString = value == null ? "" : ((DateTime)value).ToString(format, CultureInfo.InvariantCulture);
            return ToStringWithSpecificSize(dateAsString, size);
        }
        
        /// <summary>
        /// Converts source nullable int to nullable decimal
        /// </summary>
        /// <param name="value">source nullable int</param>
        /// <returns>Nullable decimal</returns>
        public static Decimal? ToDecimal(this Nullable<Int32> value)
        {
            if (value == null)
                return null;

            return Convert.ToDecimal(value.Value);
        }

        /// <summary>
        /// ToString Nullable type.
        /// </summary>
        /// <typeparam name="T">Nullable Type</typeparam>
        /// <param name="value">Source object.</param>
        /// <returns>if null null sonors ToString()</returns>
        public static String ToNullableString<T>(this Nullable<T> value)
            where T : struct
        {
            // Uses the current-culture ToString of the underlying value. Null stays null rather
            // than becoming "".
            return value == null ? null : value.ToString();
        }

        /// <summary>
        ///  ToString Nullable decimal with CultureInfo.InvariantCulture NumberFormat.
        /// </summary>
        /// <param name="value">Source object.</param>
        /// <returns>if null null sonors ToString(CultureInfo.InvariantCulture.NumberFormat).</returns>
        public static String ToNullableString(this Nullable<Decimal> value)
        {
            return value == null ? null : ((Decimal)value).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// ToString Nullable decimal with CultureInfo.InvariantCulture NumberFormat.
        /// </summary>
        /// <param name="value">Source object.</param>
       /// <param name="format">format</param>
        /// <returns>if null null sonors ToString(format).</returns>
        public static String ToNullableString(this Nullable<Decimal> value, String format)
        {
            // Unlike the overload above, the format here is applied with the current culture.
            return value == null ? null : ((Decimal)value).ToString(format);
        }

        #endregion " __ Special String Format __ "

        #region " __ StringBuilder __ "
        public static StringBuilder AppendWithSymbol(this StringBuilder builder, String value, String symbol)
        {
            // The symbol is written before the value: value x with symbol ; appends ";x".
            return builder.Append(symbol + value);
        }
        #endregion " __ StringBuilder __ "

        #region " __ String __ "
        public static String RemoveAllWhiteSpaces(this String value)
        {
            // A null string throws NullReferenceException.
            return value.Replace(WHITESPACE_STRING, String.Empty);
        }

        public static DateTime? ToNullableDateTime(this DateTime value)
        {
            // The default DateTime (DateTime.MinValue) becomes null. Any other value passes
            // through.
            return value == default(DateTime) ? (DateTime?) null : value;
        }

        public static DateTime? ToSpecifiedDateTime(this DateTime value, bool specified)
        {
            // Null is returned both when specified is false and when the value is the default
            // DateTime.
            return specified && value!= default(DateTime) ? value : (DateTime?) null;
        }
        public static DateTime? ToNullableSpecifiedTime(this DateTime value, bool specified)
        {
            // Keeps only the time of day and puts it on today's local date: a value at 14:30 gives
            // today at 14:30.
            return specified && value!= default(DateTime) ? 
                (DateTime?) DateTime.Today.AddTicks(value.TimeOfDay.Ticks) : (DateTime?) null;
        }
        /// <summary>
        /// Sets a public instance property found by name. If fieldValue's runtime type does not
        /// match the property type, the value is converted first. An unknown property name is
        /// ignored.
        /// </summary>
        public static void SetValueToObject(this Object obj, String propertyName, Object fieldValue)
        {
            PropertyInfo pInfo = obj.GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.Public);

            if (pInfo == null)
                return;

            #region // __ Incomplete type __ //

            if (pInfo.PropertyType == typeof (Decimal) || pInfo.PropertyType == typeof (Decimal?))
            {
                // Decimal and Double values are turned into text with the invariant culture, then
                // parsed by GetParsedNumberValue.
                if (fieldValue is Decimal == false)
                    fieldValue = Convert.ToString(fieldValue, CultureInfo.InvariantCulture).GetParsedNumberValue<Decimal>(Decimal.TryParse, pInfo);
            }
            else if (pInfo.PropertyType == typeof (Double) || pInfo.PropertyType == typeof (Double?))
            {
                if (fieldValue is Double == false)
                    fieldValue = Convert.ToString(fieldValue, CultureInfo.InvariantCulture).GetParsedNumberValue<Double>(Double.TryParse, pInfo);
            }
            else if (pInfo.PropertyType == typeof (String))
            {
                if (fieldValue is String == false)
                {
                    fieldValue = Convert.ToString(fieldValue);

                    if (String.IsNullOrEmpty((String) fieldValue))
                    {
                        // Searches the named arguments of every attribute on the property for the
                        // first one called IsNullable. When its value is true, empty text is
                        // stored as null instead of "".
                        var nullable = pInfo.CustomAttributes.SelectMany(x => x.NamedArguments).FirstOrDefault(x => x.MemberName.Equals("IsNullable"));
                        if ((Boolean) nullable.TypedValue.Value)
                            fieldValue = null;
                    }
                }
                    

            }
            else if (pInfo.PropertyType == typeof (Int32) || pInfo.PropertyType == typeof (Int32?))
            {
                // Int32, DateTime and Boolean values are turned into text with the current
                // culture. DateTime.TryParse also reads that text with the current culture.
                if (fieldValue is Int32 == false)
                    fieldValue = Convert.ToString(fieldValue).GetParsedNumberValue<Int32>(Int32.TryParse, pInfo);
            }
            else if (pInfo.PropertyType == typeof (DateTime) || pInfo.PropertyType == typeof (DateTime?))
            {
                if (fieldValue is DateTime == false)
                    fieldValue = Convert.ToString(fieldValue).GetParsedValue<DateTime>(DateTime.TryParse, pInfo);
            }
            else if (pInfo.PropertyType == typeof (Boolean) || pInfo.PropertyType == typeof (Boolean?))
            {
                if (fieldValue is Boolean == false)
                    fieldValue = Convert.ToString(fieldValue).GetParsedValue<Boolean>(Boolean.TryParse, pInfo);
            }

            #endregion // __ Incomplete type __ //

            TimeSpan spanValue;
            // Only for the property named OBS_TimeCtr: text that parses as a TimeSpan is rewritten
            // as hh:mm:ss, so "1:05" becomes "01:05:00".
            if (propertyName == "OBS_TimeCtr" && fieldValue != null && TimeSpan.TryParse(fieldValue.ToString(), out spanValue))
            {
                fieldValue = spanValue.ToString(@"hh\:mm\:ss");
            }

            // SetValue throws ArgumentException if the value still cannot be assigned to the
            // property type.
            pInfo.SetValue(obj, fieldValue, null);
        }

        public static Object GetValueFromObject(this Object src, String propName)
        {
            // Only public properties are found. An unknown name makes GetProperty return null, so
            // the following GetValue call throws NullReferenceException.
            return src.GetType().GetProperty(propName).GetValue(src, null);
        }
        private static Object GetParsedValue<T>(this String value, TryParseHandler<T> handler, PropertyInfo propertyInfo)
        {
            T parsedValue;
            Type valueType = propertyInfo.PropertyType;

            if (handler(value, out parsedValue))
                return parsedValue;

            // When parsing fails, a property type that is generic but not Nullable<> gets
            // default(T). Nullable<T> properties and non-generic property types get null.
            return valueType.IsGenericType && valueType.GetGenericTypeDefinition() != typeof (Nullable<>)
                ? (Object) parsedValue
                : null;
        }

            public static DateTime? ToDateTime(this String value, String dateTimeFormat)
        {
            if (String.IsNullOrEmpty(value)) return null;

            var tType = DateTime.Now;

            // The text must match the format exactly under the invariant culture. The initial
            // DateTime.Now is always overwritten by TryParseExact.
            return DateTime.TryParseExact(value, dateTimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out tType) ? tType : (DateTime?)null;
        }
        
        public static DateTime? ToDateTimeSafeSql(this String value, String dateTimeFormat)
        {
            // The text is parsed up to three times. Text that does not parse, or any year up to
            // and including 1753, gives null.
            return ToDateTime(value, dateTimeFormat)==null || ((DateTime)ToDateTime(value, dateTimeFormat)).Year<=1753? null: ToDateTime(value, dateTimeFormat);
        }

        private static Object GetParsedNumberValue<T>(this String value, TryParseNumberHandler<T> handler, PropertyInfo propertyInfo)
        {
            T parsedValue;
            Type valueType = propertyInfo.PropertyType;

            // NumberStyles.Any allows thousands separators, currency symbols, parentheses and
            // exponents: "1,234.5" gives 1234.5, and "(5)" gives -5.
            if (handler(value, NumberStyles.Any, CultureInfo.InvariantCulture, out parsedValue))
                return parsedValue;

            return valueType.IsGenericType && valueType.GetGenericTypeDefinition() != typeof(Nullable<>)
                ? (Object)parsedValue
                : null;
        }
        #endregion " __ String __ "

        #region " __ Enum __ "
        /// <summary>
        /// Get enum description defined by System.ComponentModel.Description attribute.
        /// If the attribute is not set, the enums name is returned.
        /// </summary>
        /// <param name="value">enum value</param>
        /// <returns>Description attribute</returns>
        public static String Description(this Enum value)
        {
            Object[] customAttributes = value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
            // Finds the enum field named by ToString() and returns the text of its
            // DescriptionAttribute, or that name when the attribute is missing.
            return customAttributes.Length > 0 ? ((System.ComponentModel.DescriptionAttribute)customAttributes[0]).Description : value.ToString();
        }

        /// <summary>
        /// converts trimmed filed name to enum value.
        /// if cannot convert value will return enum default value
        /// </summary>
        /// <typeparam name="T">target enum type</typeparam>
        /// <param name="value">field value as string </param>
        /// <returns></returns>
        public static T ToEnum<T>(this String value)
            where T : struct
        {
            T result;
            // Matching ignores case, and numeric text such as "5" is accepted even if no member
            // has that value. The returned flag is ignored, so a failed parse returns default(T).
            Enum.TryParse(value, true, out result);
            return result;
        }
        #endregion " __ Enum __ "

        #region " __ DataReader __ "

        public static T SetModelFromReader<T>(this IDataReader reader)
            where T:BaseAccessDataExchangeModel, new()
        {
            // The model is filled from the reader's current row, so the caller must have moved the
            // reader onto a row with Read(). Only public instance properties that carry
            // DataExchangeName are mapped, using that name.
            var model = new T();
            var properties = model.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);

            // The schema is read once per call. It is used to skip properties whose column the
            // reader does not return.
            DataTable schemaTable = reader.GetSchemaTable();

            foreach (var property in properties)
            {
                var attributes = property.GetCustomAttributes(typeof(DataExchangeName), false);

                if (attributes.Length < 1)
                continue;

                var field = ((DataExchangeName)attributes[0]).Name;

                if (!schemaTable.ColumnExists(field))
                {
                    continue;
                }

                Object data = reader.GetValueFromDataReader(field);

                // DBNull arrives here as null; ChangeType keeps it for nullable properties, while
                // non-nullable value types keep their default value.
                if (data == null && property.PropertyType.IsValueType && Nullable.GetUnderlyingType(property.PropertyType) == null)
                    continue;

                // The converted value replaces whatever the new model's constructor set for that
                // property.
                property.SetValue(model, data.ChangeType(property.PropertyType), null);
            }

            return model;
        }

        private static Object GetValueFromDataReader(this IDataReader reader, String fieldName)
        {
            // DBNull becomes null. The column is read twice by name.
            Object value = reader[fieldName] != DBNull.Value ? reader[fieldName] : null; 
            // Double and Single values are widened to decimal so decimal properties can accept
            // them. NaN or infinity makes Convert.ToDecimal throw OverflowException.
            if (value is Double || value is Single)
            {
                return Convert.ToDecimal(value);
            }

            return value;
        }

        private static Object ChangeType(this Object value, Type conversion)
        {
            var t = conversion;

            // For Nullable<T> targets, null passes through and a non-null value is converted to T:
            // an Int64 7 for an int? property becomes the int 7.
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                if (value == null)
                {
                    return null;
                }

                t = Nullable.GetUnderlyingType(t);
            }

            // Convert.ChangeType throws when the value cannot be converted, for example
            // non-numeric text for an Int32 property.
            return Convert.ChangeType(value, t);
        }
        #endregion " __ DataReader __ "
    }
}
