/*
 * Turns the meta database settings stored as a row in a project database into a connection string
 * for that meta database. GetProjectMetaInfo reads that row through GetProjectDataMetaInfo and
 * GetData. If the type column is exactly "MSSQL" it builds a SQL Server connection string; any
 * other value, including null, gets a SQLite file connection string. A missing row returns null,
 * not an error.
 */
using System;
using System.Data.Common;
using System.IO;
using System.Linq;
using ValvaRia.API.Data.DataModel;
using ValvaRia.API.Data.DataQuery;
using ValvaRia.API.Data.DataSet;
using ValvaRia.API.Shared;

namespace ValvaRia.API.Data.ProjectDatabase.Helpers
{
    internal class ConnectionExecutionHelper
    {
        public static ValvaRiaDbConnectionInfo GetProjectMetaInfo(IValvaRiaDataProvider provider)
        {
            ProjectData projectMetaData = GetProjectDataMetaInfo(provider);
            if (projectMetaData == null)
            {
                return null;
            }

            // The comparison is ordinal and case-sensitive, so "mssql" falls through to the SQLite
            // branch.
            if (projectMetaData.PRJ_MetaDatabaseType == "MSSQL")
            {
                return CreateSqlServerConnectionInfo(projectMetaData);
            }
            else
            {
                return CreateSQLiteConnectionInfo(projectMetaData);
            }
        }

        public static ProjectData GetProjectDataMetaInfo(IValvaRiaDataProvider provider)
        {
            ValvaRiaQuery query = ProjectData.CreateQueryForMetaDbData();

            // Uses only the first settings row; a failed query leaves the data set null, which
            // then yields null.
            return GetData<ProjectData>(provider, query)?.FirstOrDefault();
        }

        private static ValvaRiaDbConnectionInfo CreateSQLiteConnectionInfo(ProjectData projectMetaData)
        {
            DbConnectionStringBuilder b = new DbConnectionStringBuilder();
            // Null parts become empty strings so Path.Combine does not throw. For example, folder
            // "C:\data" and name "meta.db" give "C:\data\meta.db". A rooted database value
            // replaces the folder entirely.
            b.Add("Data source", Path.Combine(projectMetaData.PRJ_MetaServerOrPath ?? String.Empty, projectMetaData.PRJ_MetaDatabase ?? String.Empty));

            // Interpolating the builder calls its ToString, which yields the assembled connection
            // string.
            return new ValvaRiaDbConnectionInfo($"{b}");
        }

        private static ValvaRiaDbConnectionInfo CreateSqlServerConnectionInfo(ProjectData projectMetaData)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();

            // FORMAT server\\instance

            string datasource = projectMetaData.PRJ_MetaServerOrPath.Trim('\\');
            if (!String.IsNullOrEmpty(projectMetaData.PRJ_MetaService))
            {
                // Example: server "srv\" with service "inst" and port "1433" gives
                // "srv\inst,1433"; trailing backslashes are trimmed first so the separator is not
                // doubled.
                datasource += "\\" + projectMetaData.PRJ_MetaService;
            }
            if (!String.IsNullOrEmpty(projectMetaData.PRJ_MetaPort))
            {
                datasource += "," + projectMetaData.PRJ_MetaPort;
            }
            string databaseName = projectMetaData.PRJ_MetaDatabase;

            builder.Add("Data source", datasource);
            builder.Add("Initial Catalog", databaseName);
            // Integrated security adds only the trusted flag, so any stored user and password are
            // ignored in that mode.
            if (projectMetaData.PRJ_MetaAuthentication == (int)ConnectionAuthenticationModi.Integrated)
            {
                builder.Add("Trusted_Connection", "Yes");
            }
            else
            {
                // Only an explicit true on the encrypted flag decrypts. Otherwise the stored
                // password is used as plain text.
                string password = projectMetaData.PRJ_MetaEncrypted == true
                    ? ValvaRiaAPIShared.DecryptDbAuthentication(projectMetaData.PRJ_MetaPassword)
                    : projectMetaData.PRJ_MetaPassword;

                builder.Add("User ID", projectMetaData.PRJ_MetaUser);
                builder.Add("Password", password);
            }

            return new ValvaRiaDbConnectionInfo($"{builder}");
        }

        public static ValvaRiaDataSet<T> GetData<T>(IValvaRiaDataProvider provider, ValvaRiaQuery query) where T : ValvaRiaDataRow
        {
            ValvaRiaDataSet<T> result;
            // The flag returned by IsSuccess is discarded, so callers see only what the out
            // parameter holds and must test it for null themselves.
            provider.ExecuteQuery<T>(query).IsSuccess(out result);

            return result;
        }
    }
}
