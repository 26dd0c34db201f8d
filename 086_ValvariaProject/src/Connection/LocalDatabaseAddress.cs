/*
 * Addresses a file database by its full path. `ShortName` is the file name and `FullName` is the
 * path. The address is valid whenever the path is non-empty. Equality and hashing compare only the
 * path text, ordinally, so the same file written with different casing or separators counts as two
 * addresses. The meta database sits beside the user file with `"_Meta"` inserted before the
 * extension.
 */
using System;
using System.IO;

namespace Valvaria.Project.Connection
{
    /// <summary>
    /// Represents data necessary to connect to a file (SqLite or SqlCe) database
    /// </summary>
    public class LocalDatabaseAddress : IDatabaseAddress
    {
        public LocalDatabaseAddress(DatabaseType type, string databasePath)
        {
            Type = type;
            DatabasePath = databasePath;
        }

        /// <summary>
        /// Type of the database
        /// </summary>
        public DatabaseType Type { get; set; }

        /// <summary>
        /// Full path to a database file
        /// </summary>
        public string DatabasePath { get; }

        public string ShortName => Path.GetFileName(DatabasePath);
        public string FullName => DatabasePath;

        public string CaseInsensitiveExpression =>
            Type == DatabaseType.SqLite ? " COLLATE NOCASE" : string.Empty;

        public bool IsValid => !String.IsNullOrEmpty(FullName);

        public override bool Equals(object obj) => Equals(obj as LocalDatabaseAddress);
        public override int GetHashCode() => DatabasePath.GetHashCode();

        public bool Equals(IDatabaseAddress other)
        {
            return other is LocalDatabaseAddress address &&
                   DatabasePath == address.DatabasePath;
        }

        /// <summary>
        /// For example, `C:\data\proj.db` splits into `proj` and `.db`, becomes `proj_Meta.db`, and
        /// is combined back to `C:\data\proj_Meta.db`. The result keeps the same `Type`.
        /// </summary>
        public IDatabaseAddress GetMetaDatabasePath()
        {
            var path = DatabasePath;
            var metaDatabaseFileName =
                Path.GetFileNameWithoutExtension(path) + "_Meta" + Path.GetExtension(path);
            var target = Path.Combine(
                Path.GetDirectoryName(path),
                metaDatabaseFileName);

            return new LocalDatabaseAddress(Type, target);
        }
    }
}
