using System;
using System.Collections.Generic;
using TORLATIX.Data;

namespace TORLATIX.ValvaRia.Converter
{
    /// <summary>
    /// The converter's parts call BaseReader.PrepareMapping with the error as an out argument; the
    /// reader takes it by reference.
    /// </summary>
    internal static class BaseReaderExtensions
    {
        public static bool PrepareMapping(this BaseReader reader, string tableName, string selectSql, Dictionary<string, BaseReader.FieldProperty> fields, out Exception exception)
        {
            exception = null;
            return reader.PrepareMapping(tableName, selectSql, fields, ref exception);
        }
    }
}
