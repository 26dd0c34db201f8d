/*
 * Turns a database address into a SQLite connection: a local address gets a new file connection to
 * its path, an in-memory address gets one connection cached on that address, and any other address
 * throws ArgumentException.
 */
using System;
using System.Data.Common;
using Microsoft.Data.Sqlite;
using Valvaria.Project.Connection;
using Valvaria.Project.VxProjectBase.Factories;

namespace Valvaria.Project.VxSqLite
{
    internal class DbConnectionFactory : IValvariaDbConnectionFactory
    {
        public DbConnection CreateConnection(IDatabaseAddress databaseAddress)
        {
            if (databaseAddress is LocalDatabaseAddress localDatabase)
            {
                var connectionString = $"Data Source={localDatabase.DatabasePath};";
                return new SqliteConnection(connectionString);
            }

            if (databaseAddress is InMemoryDatabaseAddress inMemoryDatabaseAddress)
            {
                // Reusing the address's cached connection keeps every caller on the same in-memory
                // database, since each new :memory: connection would open an empty one.
                return inMemoryDatabaseAddress.GetOrAddConnection(() => new NeverDisposedInMemoryConnection());
            }

            throw new ArgumentException(nameof(databaseAddress));
        }

        // Sqlite drops the in-memory database once there are no connections
        // Keep this one open until the app is closed
        internal class NeverDisposedInMemoryConnection : SqliteConnection
        {
            public NeverDisposedInMemoryConnection()
                : base("Data Source=:memory:")
            {
            }

            public override void Close()
            {
            }
        }
    }
}
