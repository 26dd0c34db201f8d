/*
 * Fills empty columns of an XML data file with schema defaults. SetDefaultValues reads the
 * defaults from the XSD given at construction, loads the data file into a DataSet, fills nulls
 * through SetValues and SetRow, and writes the DataSet back over the same path. When the schema
 * declares no defaults the data file is not read or rewritten.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace TORLATIX.ValvaRia.DataExchange.BLL
{
    class DefaultValuesSetter : IDefaulValuesSetter
    {
        private readonly string m_xsdFilePath;
        private Dictionary<string, Dictionary<string, string>> m_values;

        public DefaultValuesSetter(string xsdFilePath)
        {
            m_xsdFilePath = xsdFilePath;
        }

        public void SetDefaultValues(string path)
        {
            // Defaults are re-read from the schema on every call, so schema edits take effect
            // without a new setter.
            m_values = new DefaultValuesSchemaReader().ReadDefaultValues(m_xsdFilePath);
            if (m_values.Count > 0)
            {
                var database = new DataSet();
                database.ReadXml(path);

                SetValues(database);

                database.WriteXml(path);
            }
        }

        private void SetValues(DataSet database)
        {
            foreach (var defaultValues in m_values)
            {
                // Default groups whose name matches no table in the data are skipped.
                if (database.Tables.Contains(defaultValues.Key))
                {
                    foreach (DataRow row in database.Tables[defaultValues.Key].Rows)
                    {
                        SetRow(defaultValues.Value, row);
                    }
                }
            }

            // Commits the filled values so the rows are no longer marked as modified.
            database.AcceptChanges();
        }

        private void SetRow(Dictionary<string, string> values, DataRow row)
        {
            foreach (var defaultValue in values)
            {
                if (row.Table.Columns.Contains(defaultValue.Key))
                {
                    // Only DBNull cells are filled; existing values, including empty strings, are
                    // kept. Example: defaults {Status: "A"} on a row whose Status is null set it
                    // to "A".
                    if (row[defaultValue.Key].Equals(DBNull.Value))
                        row[defaultValue.Key] = defaultValue.Value;
                }
            }
        }
    }
}
