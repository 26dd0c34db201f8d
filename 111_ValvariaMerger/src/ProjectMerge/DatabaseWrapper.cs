/*
 * Bundles a database model with the handler and open connection used to run statements against
 * that database, so they travel together.
 */
using System.Data.Common;
using Valvaria.Project;
using Valvaria.Project.Database;

namespace Valvaria.Merger.ProjectMerge;

public class DatabaseWrapper
{
    public DatabaseWrapper(IDatabaseHandler handler, DatabaseModel model, DbConnection connection)
    {
        Handler = handler;
        Model = model;
        Connection = connection;
    }

    public IDatabaseHandler Handler { get; }
    public DatabaseModel Model { get; }
    public DbConnection Connection { get; }
}
