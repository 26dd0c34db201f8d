using System.Collections.Generic;
using Valvaria.Merger.Logging;

namespace Valvaria.Project.Database
{
    /// <summary>
    /// A column in a TableModel; it keeps a reference back to its table.
    /// </summary>
    public class ColumnModel
    {
        public ColumnModel(TableModel table, string name, bool isNullable, ColumnDataType type)
        {
            Table = table;
            Name = name;
            IsNullable = isNullable;
            Type = type;
        }

        /// <summary>
        /// Name of the column.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Bool determining if the column allows `NULL` values.
        /// </summary>
        public bool IsNullable { get; }

        /// <summary>
        /// Type of the column.
        /// </summary>
        public ColumnDataType Type { get; }

        public TableModel Table { get; }
        
        /// <summary>
        /// Returns the foreign keys in the database that point at this column.
        /// </summary>
        public IReadOnlyList<ForeignKeyModel> GetReferencingForeignKeys()
        {
            return Table.GetReferencingForeignKeys(this);
        }

        public override string ToString()
        {
            return $"ColumnModel: {Name}";
        }
    }
}
