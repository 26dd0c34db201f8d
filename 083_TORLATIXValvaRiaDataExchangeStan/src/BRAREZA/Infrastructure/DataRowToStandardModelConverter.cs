/*
 * Builds a model object from one DataRow. Each public property of T is set from the column named
 * by its PacpNameAttribute, or by its own name, after conversion to the property's type.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;

// ReSharper disable StaticMemberInGenericType

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure
{
    internal class DataRowToStandardModelConverter
    {
        private readonly Type m_pacpNameType = typeof(PacpNameAttribute);

        /// <summary>
        /// Columns that are missing, empty strings and DBNull are skipped, so those properties keep
        /// the values new T() gave them.
        /// </summary>
        public T MapToPacpModel<T>(DataRow row) where T : class, new()
        {
            var ret = new T();

            foreach (var prop in typeof(T).GetProperties())
            {
                var name = GetNameForProperty(prop);

                if (!row.Table.Columns.Contains(name))
                {
                    continue;
                }

                var value = row[name];
                if (value is string strValue && string.IsNullOrEmpty(strValue))
                {
                    continue;
                }

                if (value == DBNull.Value)
                {
                    continue;
                }

                var convertedValue = ChangeType(value, prop.PropertyType);

                prop.SetValue(ret, convertedValue, null);
            }

            return ret;
        }

        /// <summary>
        /// Unwraps Nullable first, so a value of 5 bound for decimal? is converted to decimal.
        /// Convert.ChangeType throws for text that does not parse, such as "abc" to int.
        /// </summary>
        public static object ChangeType(object value, Type conversion)
        {
            var t = conversion;

            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                if (value == null)
                {
                    return null;
                }

                t = Nullable.GetUnderlyingType(t);
            }

            return Convert.ChangeType(value, t);
        }

        /// <summary>
        /// An attribute with an empty Name falls back to the property name.
        /// </summary>
        private string GetNameForProperty(PropertyInfo propertyInfo)
        {
            var pacpName = (PacpNameAttribute)propertyInfo.GetCustomAttributes(m_pacpNameType, true).FirstOrDefault();

            if (pacpName != null && !string.IsNullOrEmpty(pacpName.Name))
            {
                return pacpName.Name;
            }

            return propertyInfo.Name;
        }
    }
}
