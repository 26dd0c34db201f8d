/*
 * Describes a table's primary key as a constraint over one or more columns. It always reports
 * itself as unique.
 */
using System.Collections.Generic;
using Valvaria.Merger.Logging;

namespace Valvaria.Project.Database
{
    public class PrimaryKeyModel : IConstraint
    {
        public PrimaryKeyModel(string name, TableModel parentTable, IReadOnlyList<ColumnModel> columns)
        {
            Name = name;
            Columns = columns;
            // Falls back to the first column's name when no name is given, e.g. a null name with
            // columns [OBJ_PK] gives Name OBJ_PK. It becomes empty when the columns are null or
            // empty.
            if (string.IsNullOrEmpty(Name))
                Name = Columns != null && Columns.Count > 0 ? columns[0].Name : string.Empty;
            ParentTable = parentTable;
        }

        public string Name { get; }

        public IReadOnlyList<ColumnModel> Columns { get; }

        /// <summary>
        /// A primary key is unique by definition, so this value is fixed.
        /// </summary>
        public bool IsUnique => true;

        public TableModel ParentTable { get; }

        public override string ToString()
        {
            return $"PrimaryKeyModel: columns = {Columns.ToLoggable(c => c.Name)}";
        }
    }
}
