/*
 * Describes a single foreign-key-like reference by names: a column in a table of one database that
 * points to a table in a principal database. Equals checks a column model and a principal table
 * model against those five names, ignoring case under invariant culture. It is an overload, not an
 * override of object.Equals.
 */
using Valvaria.Project.Database;

namespace Valvaria.Merger.ProjectMerge;

internal class CustomReference
{
    private readonly string _database;
    private readonly string _table;
    private readonly string _column;
    private readonly string _principalDatabase;
    private readonly string _principalTable;

    public CustomReference(string database, string table, string column, string principalDatabase, string principalTable)
    {
        _database = database;
        _table = table;
        _column = column;
        _principalDatabase = principalDatabase;
        _principalTable = principalTable;
    }

    public bool Equals(ColumnModel column, TableModel principalTable)
    {
        return column.Table.ParentDatabase.Name.Equals(_database, StringComparison.InvariantCultureIgnoreCase) &&
            column.Table.Name.Equals(_table, StringComparison.InvariantCultureIgnoreCase) &&
            column.Name.Equals(_column, StringComparison.InvariantCultureIgnoreCase) &&
            principalTable.ParentDatabase.Name.Equals(_principalDatabase, StringComparison.InvariantCultureIgnoreCase) &&
            principalTable.Name.Equals(_principalTable, StringComparison.InvariantCultureIgnoreCase);
    }
}
