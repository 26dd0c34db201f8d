/*
 * Builds, per table name, the columns that merging needs: the deleted-flag column, primary-key and
 * unique-index columns, both ends of every foreign key touching the table, every column of
 * singleton tables, and the columns named by custom merge strategies. All database models are
 * scanned together, so foreign keys that span databases are included. Entries are gathered through
 * AddEntry into one wrapper, which the data managers use to pick the columns they select and copy.
 */
using System.Collections.Generic;
using System.Linq;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.ProjectMerge;
using Valvaria.Project.Database;

namespace Valvaria.Merger
{
    internal static class RelevantTablesProvider
    {
        public static RelevantTableModelWrapper GetRelevantTables(IReadOnlyList<DatabaseModel> databaseModels, MergerOptions options)
        {
            var result = new RelevantTableModelWrapper();
            foreach (var databaseModel in databaseModels)
            {
                foreach (var table in databaseModel.Tables)
                {
                    if (table.IsDeletedColumn != null)
                    {
                        AddEntry(result, table.Name, table.IsDeletedColumn.Name);
                    }

                    if (table.PrimaryKey?.Columns.Count > 0)
                    {
                        foreach (var col in table.PrimaryKey.Columns)
                        {
                            AddEntry(result, table.Name, col.Name);
                        }
                    }

                    foreach (var index in ReferencesProvider.GetUniqueIndexes(table, false))
                    {
                        foreach (var column in index.Columns)
                        {
                            AddEntry(result, table.Name, column.Name);
                        }
                    }

                    // The models are wrapped with a null handler and connection only so that
                    // references can be looked up across all databases; both ends of each key are
                    // recorded, so a table can gain columns while another table is being scanned.
                    var referencedByForeignKeys = ReferencesProvider.GetReferencingForeignKeys(table, databaseModels.Select(d => new DatabaseWrapper(null, d, null)).ToList()).Select(f => f.Model);
                    foreach (var foreignKey in table.ForeignKeys.Concat(referencedByForeignKeys))
                    {
                        AddEntry(result, foreignKey.Table.Name, foreignKey.Column.Name);
                        AddEntry(result, foreignKey.PrincipalTable.Name, foreignKey.PrincipalColumn.Name);
                    }
                }

                // Singleton tables contribute every column, matching the whole-table copy done for
                // them.
                var singletonTables = ReferencesProvider.GetSingletonTables(databaseModel);
                foreach (var table in singletonTables)
                {
                    foreach (var column in table.Columns)
                    {
                        AddEntry(result, table.Name, column.Name);
                    }
                }
            }

            // Strategy columns are added after all models, and AddEntry creates an entry for any
            // table not seen above.
            foreach (var mergeStrategy in options.CustomMergeStrategies)
            {
                foreach (var relevantTable in mergeStrategy.RelevantTables)
                {
                    foreach (var columnName in relevantTable.ColumnNames)
                    {
                        AddEntry(result, relevantTable.Name, columnName);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Creates the table's entry on first use and appends the column to it afterwards.
        /// </summary>
        private static void AddEntry(RelevantTableModelWrapper data, string tableName, string columnName)
        {
            if (!data.ContainsKey(tableName))
            {
                data[tableName] = new RelevantTableModel(tableName, new string[] { columnName });
            }
            else
            {
                data[tableName].ColumnNames.Add(columnName);
            }
        }

    }
}
