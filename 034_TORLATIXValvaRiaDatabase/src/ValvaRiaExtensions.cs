/*
 * Extension methods that move data between object sequences and ADO.NET DataTables and turn
 * objects into AdvancedItem lists. The copy-to-table methods pick a cloning helper by type:
 * DataObjectCloning for types derived from either of its two base types, DataObjectCloning_v2 for
 * all others. The copy back from a table, the DataSet merge and the item-list conversion all match
 * public properties by name through reflection. Find returns the first element that matches a
 * predicate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

using TORLATIX.Core;
using TORLATIX.ValvaRia.Data;

namespace TORLATIX.ValvaRia.Database
{
    public static class ValvaRiaExtensions
    {
        /// <summary>
        /// Passed unchanged to the cloning helper's constructor.
        /// </summary>
        public enum ExportContext
        {
            None = 0,
            ReportGenerator = 1,
            DataExchange = 2,
        }

        /// <summary>
        /// IsSubclassOf is false when T is exactly one of the base types, so those types themselves
        /// take the v2 path. The first path needs a List, so the source is enumerated once up
        /// front.
        /// </summary>
        public static DataTable CopyEntityObjectToDataTable<T>(this IEnumerable<T> source, string tableName = "NewTable", ExportContext exportContext = ExportContext.None, params string[] prefixes)
        {
            var type = typeof(T);
            if (type.IsSubclassOf(DataObjectCloning<T>.m_entObjType) || type.IsSubclassOf(DataObjectCloning<T>.m_wcEntObjType))
            {
                return new DataObjectCloning<T>(exportContext: exportContext).Clone(source.ToList(), tableName, prefixes);
            }
            else 
            {
                return new DataObjectCloning_v2<T>(exportContext: exportContext).Clone(source, tableName, prefixes);
            }
        }

        /// <summary>
        /// Same choice of helper as CopyEntityObjectToDataTable, with propertiesExpectedInResultSet
        /// also passed to either helper's constructor.
        /// </summary>
        public static DataTable CopyEntityObjectToDataTable2<T>(this IEnumerable<T> source, string tableName = "NewTable", List<string> propertiesExpectedInResultSet = null, ExportContext exportContext = ExportContext.None, params string[] prefixes)
        {
            var type = typeof(T);
            if (type.IsSubclassOf(DataObjectCloning<T>.m_entObjType) || type.IsSubclassOf(DataObjectCloning<T>.m_wcEntObjType))
            {
                return new DataObjectCloning<T>(propertiesExpectedInResultSet, exportContext).Clone(source.ToList(), tableName, prefixes);
            }
            else 
            {
                return new DataObjectCloning_v2<T>(propertiesExpectedInResultSet, exportContext).Clone(source, tableName, prefixes);
            }
        }

        public static DataTable CopyEntityObjectToDataTable_v2<T>(this IEnumerable<T> source, string tableName = "NewTable", params string[] prefixes)
        {
            return new DataObjectCloning_v2<T>().Clone(source, tableName, prefixes);
        }

        /// <summary>
        /// Creates one T per row, in row order, and sets each public instance property whose name
        /// passes StartsIn for the prefixes; a null prefixes argument becomes an empty array. A
        /// chosen property needs a column of the same name, or the DataRow indexer throws
        /// ArgumentException. DBNull is turned into null before SetValue.
        /// </summary>
        public static T[] CopyDataTableToEntityObject<T>(this DataTable source, string tableName = "NewTable", string[] prefixes = null)
            where T : new()
        {
            if (prefixes == null)
                prefixes = new string[] { };
            T[] target = new T[source.Rows.Count];
            PropertyInfo[] properties = typeof(T).GetProperties(BindingFlags.Instance | BindingFlags.Public);
            int i = 0;
            object value;
            foreach (var row in source.Rows)
            {
                T item = new T();
                foreach (var c in properties)
                {
                    if (c.Name.StartsIn(prefixes))
                    {
                        value = ((DataRow)row)[c.Name];
                        if (value == DBNull.Value)
                            value = null;
                        c.SetValue(item, value, null);
                    }
                }
                target[i++] = item;
            }
            return target;
        }

        /// <summary>
        /// Acts only when target already has a table with this name: the objects are copied into a
        /// new table and merged into it, so rows are added, or updated where primary keys match.
        /// Returns the target table, or null when no such table exists.
        /// </summary>
        public static DataTable FillDataTableFromEntityObject<T>(this IEnumerable<T> source, DataSet target, string tableName, string[] prefixes = null)
        {
            if (target.Tables.Contains(tableName))
            {
                var newTable = CopyEntityObjectToDataTable<T>(source, tableName, prefixes: prefixes);
                target.Tables[tableName].Merge(newTable);
                return target.Tables[tableName];
            }
            return null;
        }

        public static System.Data.Entity.Core.Objects.DataClasses.EntityObject FillEntityObjectFromDataTable<T>(this IEnumerable<T> source, string tableName = "NewTable", string[] prefixes = null)
        {
            return null;
        }

        /// <summary>
        /// Uses the properties "Value" and "Display".
        /// </summary>
        public static List<AdvancedItem> ToAdvancedItemList<T>(this IEnumerable<T> source)
        {
            return source.ToAdvancedItemList("Value", "Display");
        }

        /// <summary>
        /// Properties are looked up once on T by name; a missing name leaves its PropertyInfo null,
        /// so the first element throws. A null property value becomes an empty string, and the
        /// display text goes in a one-element array.
        /// </summary>
        public static List<AdvancedItem> ToAdvancedItemList<T>(this IEnumerable<T> source, string valueName, string displayName)
        {
            List<AdvancedItem> items = new List<AdvancedItem>();
            PropertyInfo valueInfo = typeof(T).GetProperty(valueName);
            PropertyInfo displayInfo = typeof(T).GetProperty(displayName);
            foreach (T item in source)
            {
                items.Add(new AdvancedItem(new string[] { (displayInfo.GetValue(item, null)?.ToString() ?? "") }, valueInfo.GetValue(item, null)?.ToString() ?? ""));
            }
            return items;
        }

        /// <summary>
        /// Returns default(T) when nothing matches, so for reference types a miss can't be told
        /// apart from a matching null element.
        /// </summary>
        public static T Find<T>(this IEnumerable<T> source, Predicate<T> predicate)
        {
            foreach (var item in source)
            {
                if (predicate(item))
                {
                    return item;
                }
            }
            return default(T);
        }

    }
}
