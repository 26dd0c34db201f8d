/*
 * Names a table and a set of its columns. TableEquals accepts a table model when the database and
 * table names match, ignoring case, and every listed column exists in it. With no columns listed,
 * All is vacuously true, so only the names decide.
 */
using Valvaria.Project.Database;

namespace Valvaria.Merger.ProjectMerge;

internal class CustomUnique
{
    private readonly string _database;
    private readonly string _table;
    public CustomUnique(string database, string table, params string[] columns)
    {
        _database = database;
        _table = table;
        Columns = columns;
    }

    public IEnumerable<string> Columns { get; }

    public bool TableEquals(TableModel table)
    {
        return table.ParentDatabase.Name.Equals(_database, StringComparison.InvariantCultureIgnoreCase) &&
            table.Name.Equals(_table, StringComparison.InvariantCultureIgnoreCase) &&
            Columns.All(column => table.Columns.Any(c =>
                c.Name.Equals(column, StringComparison.InvariantCultureIgnoreCase)));
    }
}
