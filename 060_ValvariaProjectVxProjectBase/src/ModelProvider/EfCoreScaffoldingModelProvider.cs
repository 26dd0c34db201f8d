/*
 * Converts an EF Core scaffolding DatabaseModel into the project's own DatabaseModel. A first pass
 * creates every table together with its columns. A second pass then adds foreign keys, primary
 * keys and indexes, which resolve columns by name against those tables. The two passes are needed
 * because a foreign key can point at a table that appears later in the EF list. The store-type
 * converter passed in by the caller decides the ColumnDataType of each column.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore.Scaffolding.Metadata;
using Valvaria.Project.Database;

namespace Valvaria.Project.VxProjectBase.ModelProvider
{
    public class EfCoreScaffoldingModelProvider
    {
        public Database.DatabaseModel ToValvariaDatabaseModel(string databaseName, Microsoft.EntityFrameworkCore.Scaffolding.Metadata.DatabaseModel efDatabaseModel, System.Func<string?, ColumnDataType> storeTypeToColumnType)
        {
            // Keyed by table name; the second pass and the foreign-key lookups depend on it.
            var tables = new Dictionary<string, TableModel>();
            var db = new Database.DatabaseModel(databaseName);
            foreach (var efTable in efDatabaseModel.Tables)
            {
                var table = db.AddOrGetTable(efTable.Name);
                // Dictionary.Add throws if two EF tables share a name, so table names must be
                // unique within the model.
                tables.Add(table.Name, FromEfTableModel(table, efTable, storeTypeToColumnType));
            }

            // By this point every table and column exists, so lookups by name for keys and indexes
            // can find tables in any order.
            foreach (var efTable in efDatabaseModel.Tables)
            {
                var tableModel = tables[efTable.Name];
                // Foreign keys are attached to tableModel through AddForeignKey inside the call.
                GetTableForeignKeys(tableModel, efTable, tables);
                tableModel.PrimaryKey = GetPrimaryKey(efTable, tableModel);
                tableModel.Indexes = GetIndexes(efTable, tableModel);
            }
            // The returned model is built from the tables dictionary, which holds the tables
            // completed by both passes.
            return new Database.DatabaseModel(databaseName, tables);
        }

        private PrimaryKeyModel? GetPrimaryKey(DatabaseTable efTable, TableModel table)
        {
            // A table without a primary key gets null rather than an empty key.
            if (efTable.PrimaryKey is null)
            {
                return null;
            }

            var primaryColumns = new List<ColumnModel>();
            // The key columns keep the order in which EF lists them, so a composite key (A, B)
            // stays (A, B).
            foreach (var pcol in efTable.PrimaryKey.Columns)
            {
                primaryColumns.Add(table[pcol.Name]);
            }
            return new PrimaryKeyModel(efTable.PrimaryKey.Name, table, primaryColumns);
        }

        private TableModel FromEfTableModel(
            TableModel table,
            DatabaseTable efTable,
            System.Func<string?, ColumnDataType>
                storeTypeToColumnType
        )
        {
            foreach (var column in efTable.Columns)
            {
                // StoreType can be null, so the converter must handle a null store type.
                var type = storeTypeToColumnType(column.StoreType);

                table.AddOrGetColumn(
                    columnName: column.Name,
                    isNullable: column.IsNullable,
                    dataType: type
                );
            }

            return table;
        }

        private List<ForeignKeyModel> GetTableForeignKeys(TableModel parentTable, DatabaseTable efTable, Dictionary<string, TableModel> tables)
        {
            var fks = new List<ForeignKeyModel>();
            foreach (var efFk in efTable.ForeignKeys)
            {
                // The foreign key's own columns are resolved in the table named by efFk.Table,
                // through the dictionary.
                var columns =
                    efFk.Columns
                    .Select(c => tables[efFk.Table.Name][c.Name])
                    .ToList();

                // The principal table must be one of efDatabaseModel.Tables; otherwise the
                // dictionary lookup throws KeyNotFoundException.
                var principalTable = tables[efFk.PrincipalTable.Name];

                var principalColumns =
                    efFk.PrincipalColumns
                    .Select(c => principalTable[c.Name])
                    .ToList();

                var fk = new ForeignKeyModel(parentTable, columns, principalTable, principalColumns);
                parentTable.AddForeignKey(fk);
            }
            return fks;
        }

        private List<IndexModel> GetIndexes(DatabaseTable efTable, TableModel table)
        {
            // Indexes come first with their own uniqueness flag, and then unique constraints, all
            // marked unique. For example, a table with one non-unique index and one unique
            // constraint yields two IndexModels, false then true.
            var indexes = new List<IndexModel>();
            foreach (var i in efTable.Indexes)
            {
                var columns = i.Columns.Select(c => table[c.Name]).ToList();
                indexes.Add(new Database.IndexModel(table, i.Name, columns, i.IsUnique));
            }

            foreach (var u in efTable.UniqueConstraints)
            {
                var columns = u.Columns.Select(c => table[c.Name]).ToList();
                indexes.Add(new Database.IndexModel(table, u.Name, columns, true));
            }
            return indexes;
        }
    }
}
