/*
 * Reads a public static property by name through reflection, returning default when the property
 * is missing or its value isn't a T.
 */
using System;
using System.Reflection;

namespace Web.CommonModels.Extensions
{
    public static class TypeExtensions
    {
        public static T GetStaticPropertyValue<T>(this Type type, string propertyName)
        {
            var property = type.GetProperty(propertyName);
            if (property == null)
                return default;
            var value = property.GetValue(null, null);
            if (!(value is T))
                return default;
            return (T)value;
        }
    }
}
