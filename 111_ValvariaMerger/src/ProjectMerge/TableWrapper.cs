/*
 * Ties a table model to the database wrapper that holds it.
 */
using Valvaria.Project.Database;

namespace Valvaria.Merger.ProjectMerge;

internal class TableWrapper
{
    public TableWrapper(TableModel model, DatabaseWrapper database)
    {
        Model = model;
        Database = database;
    }

    public TableModel Model { get; }
    public DatabaseWrapper Database { get; }
}
