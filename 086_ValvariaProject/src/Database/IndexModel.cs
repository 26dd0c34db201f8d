/*
 * Describes one table index: its name, the ordered columns it covers, whether it is unique, and
 * its owning table. All values are fixed at construction.
 */
using System.Collections.Generic;
using Valvaria.Merger.Logging;

namespace Valvaria.Project.Database
{
    public class IndexModel : IConstraint
    {
        public IndexModel(TableModel parentTable, string name, IReadOnlyList<ColumnModel> columns, bool isUnique)
        {
            Name = name;
            Columns = columns;
            IsUnique = isUnique;
            ParentTable = parentTable;
        }


        public string Name { get; }

        public IReadOnlyList<ColumnModel> Columns { get; }

        public bool IsUnique { get; }

        public TableModel ParentTable { get; }

        public override string ToString()
        {
            // Lists the columns by Name through ToLoggable, followed by the unique flag.
            return $"{nameof(IndexModel)} {Name}, columns: {Columns.ToLoggable(c => c.Name)}, isUnique = {IsUnique}";
        }
    }
}
