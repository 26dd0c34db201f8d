/*
 * Flattens objects into table rows by reflection, building on DataObjectCloning.
 * LoopOverProperties sorts each property of a type into one of three cases and hands it to a
 * callback. ExtendTable and GetRow pass matching callbacks, so the column layout and the row
 * values follow the same walk. Properties whose names start with the replace prefix are expanded:
 * every property of their type is used under a name with one text fragment swapped for another.
 * Row values are placed at ordinals looked up in m_ordinalMap.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using TORLATIX.Data;

namespace TORLATIX.ValvaRia.Database
{
    public class DataObjectCloning_v2<T> : DataObjectCloning<T>
    {
        /// <summary>
        /// Marker for properties whose nested properties are renamed; it is stripped before the
        /// rest of the name is split on underscores.
        /// </summary>
        private static string m_replPrefix = "__REPLACE_";

        public DataObjectCloning_v2(
            List<string> propertiesExpectedInResultSet = null,
            ValvaRiaExtensions.ExportContext exportContext = ValvaRiaExtensions.ExportContext.None)
            : base(propertiesExpectedInResultSet, exportContext)
        {
        }

        protected void LoopOverProperties(
            Type type,
            Action<PropertyInfo, string, PropertyInfo> isEntObjRename,
            Action<PropertyInfo> isEntObjNoRename,
            Func<PropertyInfo, bool> isNoEntityObject)
        {
            // This method iterates over all the properties of the given type.
            // For each property, it checks the name. If the property name starts with 
            // __REPLACE_ the properties of its type are passed on with renamed names.
            LoopOverProperties(
                type,
                p =>
                {
                    // We have a custom object...
                    if (p.Name.StartsWith(m_replPrefix))
                    {
                        // For "__REPLACE_Old_New" this yields ["Old", "New"]; with no underscore
                        // after the prefix only one element remains and the index [1] below
                        // throws.
                        var splitPropertyName = p.Name.Replace(m_replPrefix, "").Split('_');
                        var propPropInfos = p.PropertyType.GetProperties();
                        foreach (var propPropInfo in propPropInfos)
                        {
                            // Every occurrence of the first part is replaced, e.g. nested "OldId"
                            // becomes "NewId"; nested properties not containing it keep their
                            // names.
                            isEntObjRename(p, propPropInfo.Name.Replace(splitPropertyName[0], splitPropertyName[1]), propPropInfo);
                        }
                    }
                    else
                    {
                        isEntObjNoRename(p);
                    }
                },
                isNoEntityObject);
        }


        protected override void ExtendTable(Type type, string[] prefixes)
        {
            LoopOverProperties(
                type,
                (propInfo, propPropRename, propPropInfo) =>
                {
                    ExtendTable(propPropRename, propPropInfo.PropertyType, prefixes);
                },
                (propInfo) =>
                {
                    // A custom object without the prefix goes through the base version with the
                    // same prefixes, so no renaming applies inside it.
                    base.ExtendTable(propInfo.PropertyType, prefixes);
                },
                (propInfo) =>
                {
                    ExtendTable(propInfo.Name, propInfo.PropertyType, prefixes);
                    return false;
                }
            );
        }


        protected override Type getColumnType(string propertyName, Type propertyType)
        {
            var propType = propertyType;
            // Unwraps Nullable<T>, so an int? property gives int; any other type is returned as
            // is.
            if ((propertyType.IsGenericType && (propertyType.GetGenericTypeDefinition() == typeof(Nullable<>))))
            {
                propType = propertyType.GetGenericArguments()[0];
            }
            return propType;
        }


        protected override void GetRow(Type type, Object instance, string[] prefixes, Object[] values)
        {
            LoopOverProperties(
                type,
                (propInfo, propPropRename, propPropInfo) =>
                {
                    var nested = propInfo.GetValue(instance);
                    // A null nested object contributes no values and leaves its slots in values
                    // untouched.
                    if (nested != null)
                    {
                        SetRowValue(propPropRename, propPropInfo, nested, values);
                    }
                },
                (propInfo) =>
                {
                    var nested = propInfo.GetValue(instance);
                    if (nested != null)
                    {
                        base.GetRow(propInfo.PropertyType, nested, prefixes, values);
                    }
                },
                (propInfo) =>
                {
                    // Here the value is read from instance itself, not from a nested object.
                    SetRowValue(propInfo.Name, propInfo, instance, values);
                    return false;
                });
        }


        protected override void SetRowValue(string propertyName, PropertyInfo p, Object instance, Object[] values)
        {
            int ordinal;
            // Properties with no ordinal in the map are skipped silently instead of failing.
            if ((m_ordinalMap.TryGetValue(propertyName, out ordinal)))
            {
                values[ordinal] = p.GetValue(instance);
            }
        }
    }
}
