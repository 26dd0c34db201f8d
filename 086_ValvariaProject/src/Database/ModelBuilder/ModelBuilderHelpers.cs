using System;
using System.Linq.Expressions;

namespace Valvaria.Project.Database.ModelBuilder
{
    internal class ModelBuilderHelpers
    {
        public static string GetPropertyName<T>(Expression<T> expression)
        {
            // The expression body must be a MemberExpression, otherwise the cast throws.
            return ((MemberExpression)expression.Body).Member.Name;
        }

        //
        // Summary:
        //     Gets a value that indicates whether the type is nullable.
        //
        // Parameters:
        //   type:
        //     The type to test.
        //
        // Returns:
        //     true if the type parameter is a nullable value type; false if it is not a nullable
        //     value type, or if it is a reference type.
        public static bool IsNullable(Type type)
        {
            // Only Nullable<T> counts, so reference types such as string are reported as not
            // nullable.
            return Nullable.GetUnderlyingType(type) != (Type) null;
        }

        /// <summary>
        /// Strict form of GetColumnDataType: throws for an unmapped type instead of returning null.
        /// </summary>
        public static ColumnDataType ToColumnDataType(Type propertyType)
        {
            var result = GetColumnDataType(propertyType);
            if (result == null)
                throw new Exception($"Failed to convert clr type {propertyType} to {nameof(ColumnDataType)}");

            return result.Value;
        }

        /// <summary>
        /// Nullable&lt;T&gt; maps to the same type as T; nullability is tracked on the column
        /// separately. Returns null for any CLR type outside this list.
        /// </summary>
        public static ColumnDataType? GetColumnDataType(Type propertyType)
        {       
            var underlyingType = Nullable.GetUnderlyingType(propertyType);
            if (underlyingType != null)
                propertyType = underlyingType;

            if (propertyType == typeof(bool)) return ColumnDataType.Bool;
            if (propertyType == typeof(int)) return ColumnDataType.Integer;
            if (propertyType == typeof(Guid)) return ColumnDataType.Guid;
            if (propertyType == typeof(string)) return ColumnDataType.String;
            if (propertyType == typeof(long)) return ColumnDataType.Long;
            if (propertyType == typeof(byte[])) return ColumnDataType.Binary;
            if (propertyType == typeof(DateTime)) return ColumnDataType.DateTime;
            if (propertyType == typeof(decimal)) return ColumnDataType.Decimal;

            return null;
        }
    }
}
