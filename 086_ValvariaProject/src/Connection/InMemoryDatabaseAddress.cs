/*
 * Describes a database that lives only in memory, with `":memory:"` as the default SQLite path.
 * Equality and hashing go by `ShortName` alone, and `FullName` is the same text.
 * `GetOrAddConnection` creates a connection on its first call and hands back that same object
 * afterwards. `GetMetaDatabasePath` returns this instance, so the user and meta roles share one
 * address and one cached connection.
 */
using System;
using System.Data.Common;

namespace Valvaria.Project.Connection
{
    public class InMemoryDatabaseAddress : IDatabaseAddress,IEquatable<IDatabaseAddress>
    {
        private DbConnection _connection;

        public InMemoryDatabaseAddress(DatabaseType type, string shortName, string databasePath = ":memory:")
        {
            DatabasePath = databasePath;
            Type = type;
            ShortName = shortName;
        }

        public string DatabasePath { get; }

        public DatabaseType Type { get; }
        public string ShortName { get; }
        public string FullName => ShortName;
        public string CaseInsensitiveExpression =>
            Type == DatabaseType.SqLite ? " COLLATE NOCASE" : string.Empty;
        public bool IsValid => true;

        public override bool Equals(object obj) => Equals(obj as IDatabaseAddress);
        public override int GetHashCode() => ShortName.GetHashCode();

        public bool Equals(IDatabaseAddress other)
        {
            return other is InMemoryDatabaseAddress && ShortName == other.ShortName;
        }

        /// <summary>
        /// The factory runs only while no connection is cached; later calls ignore the factory
        /// passed in.
        /// </summary>
        public DbConnection GetOrAddConnection(Func<DbConnection> connectionFactory)
        {
            if (_connection == null)
                _connection = connectionFactory();
            return _connection;
        }

        public IDatabaseAddress GetMetaDatabasePath()
        {
            return this;
        }
    }
}
