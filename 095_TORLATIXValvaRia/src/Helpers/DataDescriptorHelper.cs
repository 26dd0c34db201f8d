/*
 * Maps .NET types to short column type codes and builds AdvancedItem lists from the entity objects
 * and schema properties known to DataDescriptor.Instance, sorting them for display.
 */
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.ValvaRia.Data.Descriptor;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;

namespace TORLATIX.ValvaRia.Helpers
{
    public static class DataDescriptorHelper
    {
        /// <summary>
        /// The checks run in order. Byte is grouped with bool as "BIT", byte[] with Guid as
        /// "REC_GUID", and any other type, or null, falls through to "TXT".
        /// </summary>
        public static string ConvertSchemaPropertyTypeToVXType(Type type)
        {
            if (type == typeof(bool) || type == typeof(byte))
                return "BIT";
            if (type == typeof(DateTime))
                return "DAT";
            if (type == typeof(short) || type == typeof(int))
                return "INT";
            if (type == typeof(long))
                return "BIGINT";
            if (type == typeof(float) || type == typeof(double) || type == typeof(decimal))
                return "DEC";
            if (type == typeof(Guid) || type == typeof(byte[]))
                return "REC_GUID";
            if (type == typeof(string))
                return "TXT";
            else
                return "TXT";
        }

        public static List<AdvancedItem> GetAdvancedItemsTableDirectory()
        {
            // With no ordering given, tables are sorted by Name.
            return GetAdvancedItemsTableDirectory(t => t.Name);
        }

        public static List<AdvancedItem> GetAdvancedItemsTableDirectory<T>(Func<EntityObjectItem, T> orderBy)
        {
            // Each item shows the entity name and carries its CompatibleObjectId as the value.
            return DataDescriptor.Instance.EntityObjects.OrderBy(orderBy).Select(t => new AdvancedItem(new string[] { t.Name }, t.CompatibleObjectId, 0, null, null, false)).ToList();
        }

        public static List<AdvancedItem> GetAdvancedItemsTableColumns(string tableName)
        {
            List<UniSchemaProperty> properties = DataDescriptor.Instance.GetSchemaProperties(tableName);
            // An unknown table gives an empty list, not null.
            if (properties == null)
                return new List<AdvancedItem>();

            // Here both the text and the value are the column name.
            return properties.OrderBy(t => t.Name).Select(t => new AdvancedItem(new string[] { t.Name }, t.Name, 0, null, null, false)).ToList();
        }
    }
}
