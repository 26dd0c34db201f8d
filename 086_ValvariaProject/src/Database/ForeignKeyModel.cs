using System;
using System.Collections.Generic;
using Valvaria.Merger.Logging;

namespace Valvaria.Project.Database
{
    /// <summary>
    /// A foreign key model that covers a single column only.
    /// </summary>
    public class ForeignKeyModel
    {
        public ForeignKeyModel(TableModel table, ColumnModel column, TableModel princpialTable, ColumnModel principalColumn)
        {
            Table = table;
            Column = column;
            PrincipalTable = princpialTable;
            PrincipalColumn = principalColumn;
        }

        public ForeignKeyModel(TableModel table, IReadOnlyList<ColumnModel> columns, TableModel princpialTable, IReadOnlyList<ColumnModel> principalColumns)
        {
            Table = table;
            // Composite keys are rejected, because Column and PrincipalColumn each hold a single
            // column.
            if (columns.Count != 1)
            {
                throw new ArgumentException($"multi column foreign keys not supported");
            }

            Column = columns[0];
            PrincipalTable = princpialTable;

            // The table and column are assigned before this check, but a throw discards the
            // object.
            if (principalColumns.Count != 1)
            {
                throw new ArgumentException($"multi column foreign keys not supported");
            }
            PrincipalColumn = principalColumns[0];
        }

        /// <summary>
        /// The table of the column the foreign key applies to.
        /// </summary>
        public TableModel Table { get; }

        /// <summary>
        /// The column for the foreign key.
        /// </summary>
        public ColumnModel Column { get; }

        /// <summary>
        /// The table being referenced by the foreign key.
        /// </summary>
        public TableModel PrincipalTable { get; }

        /// <summary>
        /// The column being referenced by the foreign key.
        /// </summary>
        public ColumnModel PrincipalColumn { get; }

        public override string ToString()
        {
            return $"ForeignKeyModel: {Column.Name} -> {PrincipalTable.Name}:{PrincipalColumn.Name}";
        }
    }
}
