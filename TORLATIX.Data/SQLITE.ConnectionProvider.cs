/*
 * Builds SQLite connection strings and connections, and finds and rewrites Guid columns whose
 * values are stored as 16-byte blobs into their text form. GuidColumns lists every (table, column)
 * pair whose declared type is GUID or UNIQUEIDENTIFIER. IsConvertVC500DbRequired opens the file
 * read-only and probes those columns for any blob value. ConvertVC500Db opens it writable and
 * rewrites the blobs column by column inside one transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;

namespace TORLATIX.Data.SQLITE
{
    /// <summary>
    /// SQLite files: connection strings, connections, and the conversion of files written by
    /// older versions, which kept Guid columns as 16-byte blobs, to the text Guids used now.
    /// </summary>
    public static partial class ConnectionProvider
    {
        public static string CreateConnectionString(string fileName, bool readOnly = false)
        {
            // The path is split in two; for example "C:\scans\a.db" gives DataSource "C:\scans"
            // and DatabaseName "a.db".
            return new ConnectionInfo(DatabaseType.SQLite) { DataSource = System.IO.Path.GetDirectoryName(fileName), DatabaseName = System.IO.Path.GetFileName(fileName), ReadOnly = readOnly }.ToConnectionString();
        }

        public static DbConnection CreateConnection(string connectionString)
        {
            return new SQLiteConnection(connectionString);
        }

        /// <summary>True when a Guid column of the file still holds a value stored as a blob.</summary>
        public static bool IsConvertVC500DbRequired(string fileName)
        {
            // A missing file needs no conversion, so it is never opened.
            if (!System.IO.File.Exists(fileName)) return false;
            // The probe only reads, so the connection is opened read-only.
            using (var connection = new SQLiteConnection(CreateConnectionString(fileName, true)))
            {
                connection.Open();
                foreach (KeyValuePair<string, string> column in GuidColumns(connection))
                {
                    using (var command = connection.CreateCommand())
                    {
                        // LIMIT 1 stops at the first blob, and ExecuteScalar gives null when no
                        // row matches.
                        command.CommandText = "SELECT 1 FROM [" + column.Key + "] WHERE typeof([" + column.Value + "]) = 'blob' LIMIT 1";
                        // The first column holding a blob decides, and the remaining columns are
                        // not probed.
                        if (command.ExecuteScalar() != null) return true;
                    }
                }
            }
            return false;
        }

        /// <summary>Rewrites every blob Guid of the file as text; <paramref name="progress"/> gets the name of each table converted.</summary>
        public static void ConvertVC500Db(string fileName, Action<string> progress)
        {
            // No readOnly argument is passed, so the connection can write.
            using (var connection = new SQLiteConnection(CreateConnectionString(fileName)))
            {
                connection.Open();
                List<KeyValuePair<string, string>> columns = GuidColumns(connection);
                // Every update runs in this transaction and is committed only after all columns;
                // an exception leaves it uncommitted, and disposing it rolls back.
                using (SQLiteTransaction transaction = connection.BeginTransaction())
                {
                    foreach (KeyValuePair<string, string> column in columns)
                    {
                        // The callback runs once per Guid column, so a table with two such columns
                        // is reported twice.
                        progress?.Invoke(column.Key);
                        // Distinct blobs are read in full and the reader is closed before any
                        // update runs on the same connection.
                        var values = new List<byte[]>();
                        using (var select = connection.CreateCommand())
                        {
                            select.CommandText = "SELECT DISTINCT [" + column.Value + "] FROM [" + column.Key + "] WHERE typeof([" + column.Value + "]) = 'blob'";
                            using (var reader = select.ExecuteReader())
                            {
                                while (reader.Read()) values.Add((byte[])reader.GetValue(0));
                            }
                        }
                        foreach (byte[] blob in values)
                        {
                            // Guid(byte[]) needs exactly 16 bytes, so blobs of any other length
                            // are left as they are.
                            if (blob.Length != 16) continue;
                            using (var update = connection.CreateCommand())
                            {
                                // One UPDATE per distinct value rewrites every row that holds it.
                                update.CommandText = "UPDATE [" + column.Key + "] SET [" + column.Value + "] = @text WHERE [" + column.Value + "] = @blob";
                                update.Parameters.AddWithValue("@text", new Guid(blob).ToString());
                                // The blob parameter is typed Binary so it compares equal to the
                                // stored blob and not to a text value.
                                update.Parameters.Add(new SQLiteParameter("@blob", DbType.Binary) { Value = blob });
                                update.ExecuteNonQuery();
                            }
                        }
                    }
                    transaction.Commit();
                }
            }
        }

        private static List<KeyValuePair<string, string>> GuidColumns(SQLiteConnection connection)
        {
            var tables = new List<string>();
            using (var command = connection.CreateCommand())
            {
                // SQLite's own tables, whose names start with sqlite_, are left out.
                command.CommandText = "SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite_%'";
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read()) tables.Add(reader.GetString(0));
                }
            }
            var result = new List<KeyValuePair<string, string>>();
            foreach (string table in tables)
            {
                using (var command = connection.CreateCommand())
                {
                    // table_info returns one row per column, with its name and declared type.
                    command.CommandText = "PRAGMA table_info([" + table + "])";
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Declared types are compared case-insensitively and must match
                            // exactly, so "guid" matches but "GUID(16)" does not.
                            string type = Convert.ToString(reader["type"]).ToUpperInvariant();
                            if (type == "GUID" || type == "UNIQUEIDENTIFIER") result.Add(new KeyValuePair<string, string>(table, Convert.ToString(reader["name"])));
                        }
                    }
                }
            }
            return result;
        }
    }
}
