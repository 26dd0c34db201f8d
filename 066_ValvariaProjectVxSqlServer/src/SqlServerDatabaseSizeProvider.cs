/*
 * Reports a SQL Server database's size by running sp_spaceused on a fresh connection and parsing
 * its database_size column.
 */
using System;
using System.Data.Common;
using System.Globalization;
using Valvaria.Project.Connection;
using Valvaria.Project.Database;
using Valvaria.Project.VxProjectBase.Factories;

namespace Valvaria.Project.VxSqlServer
{
    internal class SqlServerDatabaseSizeProvider : IDatabaseSizeProvider
    {
        private readonly IValvariaDbConnectionFactory _dbConnectionFactory;

        public SqlServerDatabaseSizeProvider(IValvariaDbConnectionFactory dbConnectionFactory)
        {
            _dbConnectionFactory = dbConnectionFactory;
        }

        public double GetDatabaseSizeInMegabytes(IDatabaseAddress address)
        {
            using (DbConnection connection = _dbConnectionFactory.CreateConnection(address))
            {
                connection.Open();

                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "sp_spaceused;";

                    var reader = command.ExecuteReader();

                    // The first result row carries database_size as text such as "16.00 MB";
                    // removing "MB" and trimming leaves "16.00", which parses with the invariant
                    // culture to 16.0. A missing row or unparsable text yields -1.
                    if (reader.HasRows && reader.Read())
                    {
                        var size = ((string)reader["database_size"]).Replace("MB", "").Trim();

                        if (double.TryParse(size, NumberStyles.Number, CultureInfo.InvariantCulture, out var sizeDouble))
                        {
                            return sizeDouble;
                        }

                        return -1;
                    }

                    return -1;
                }
            }
        }
    }
}
