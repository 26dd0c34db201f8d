using System;
using System.Collections.Generic;
using System.Data.Common;

namespace TORLATIX.Data
{
    /// <summary>
    /// Reads the rows of one table of a connector for a copy: the fields to read are given by
    /// name (the upper-cased column name is the key), <see cref="PrepareMapping"/> runs the
    /// select and finds each field's column, and the values come back with DBNull as null.
    /// </summary>
    public partial class BaseReader : IDisposable
    {
        /// <summary>A field to read: its column, type name and length; Index is its column in the reader, -1 when the table has none.</summary>
        public class FieldProperty
        {
            public string Name { get; set; }
            public string Type { get; set; }
            public int? Length { get; set; }
            public int Index { get; set; } = -1;
        }

        private readonly DataConnector m_connector;
        private DbDataReader m_reader;

        public BaseReader(DataConnector connector)
        {
            m_connector = connector;
        }

        public string TableName { get; private set; }

        public Dictionary<string, FieldProperty> Fields { get; private set; } = new Dictionary<string, FieldProperty>();

        /// <summary>Runs <paramref name="selectSql"/> (its "{0}" is the table) and maps each field to its column; false with the error in <paramref name="exception"/>.</summary>
        public bool PrepareMapping(string tableName, string selectSql, Dictionary<string, FieldProperty> fields, ref Exception exception)
        {
            try
            {
                Close();
                TableName = tableName;
                Fields = fields;
                m_reader = m_connector.CreateReader(string.Format(selectSql, tableName));
                var ordinals = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                for (int i = 0; i < m_reader.FieldCount; i++) ordinals[m_reader.GetName(i)] = i;
                foreach (FieldProperty field in fields.Values)
                {
                    int index;
                    field.Index = ordinals.TryGetValue(field.Name, out index) ? index : -1;
                }
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public bool Read()
        {
            return m_reader != null && m_reader.Read();
        }

        public object GetValue(int index)
        {
            if (m_reader == null || index < 0) return null;
            object value = m_reader.GetValue(index);
            return value == DBNull.Value ? null : value;
        }

        /// <summary>The value of the field with the key <paramref name="key"/>; null when the field is unknown or not in the table.</summary>
        public object GetValue(string key)
        {
            FieldProperty field;
            return Fields.TryGetValue(key, out field) ? GetValue(field.Index) : null;
        }

        /// <summary>The value of the field <paramref name="key"/> as <typeparamref name="T"/>; default when it is null or unknown.</summary>
        public T GetValue<T>(string key)
        {
            object value = GetValue(key);
            return value == null ? default(T) : value is T ? (T)value : (T)Convert.ChangeType(value, typeof(T));
        }

        public void Close()
        {
            if (m_reader != null)
            {
                m_reader.Dispose();
                m_reader = null;
            }
        }

        public void Dispose()
        {
            Close();
        }
    }

    public partial class DataConnector
    {
        /// <summary>A reader over this connector's database; its rows come with <see cref="BaseReader.PrepareMapping"/>.</summary>
        public BaseReader CreateReader()
        {
            return new BaseReader(this);
        }
    }
}
