/*
 * Ties a foreign key model to the database wrapper it belongs to.
 */
using Valvaria.Project.Database;

namespace Valvaria.Merger.ProjectMerge;

internal class ForeignKeyWrapper
{
    public ForeignKeyWrapper(ForeignKeyModel model, DatabaseWrapper database)
    {
        Model = model;
        Database = database;
    }

    public ForeignKeyModel Model { get; }
    public DatabaseWrapper Database { get; }
}
