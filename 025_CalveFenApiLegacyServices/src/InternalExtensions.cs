/*
 * Helpers that convert API-level types into what the TORLATIX data libraries use, and check them
 * before use. GetFilePath resolves a file reference to a full path through the file system
 * provider. The CheckPrerequisites overloads report problems through an out exception instead of
 * throwing. GetDbFilePath, ToConnectionString and ToLegacyConnectionInfo build SQLite file paths
 * and connection strings from DataConnectionInfo. ToConnectionString relies on GetDbFilePath for
 * SQLite, and ToLegacyConnectionInfo relies on ToConnectionString.
 */
using System;
using System.IO;
using System.Data.Common;
using System.Linq;
using System.Text;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.UniDataProvider;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.ValvaRia.Data;
using CalveFen.Api.Common.Interfaces;
using CalveFen.Api.FeatureInterfaces.Types;
using DatabaseType = CalveFen.Api.FeatureInterfaces.Types.DatabaseType;

namespace CalveFen.Api.LegacyServices
{
    internal static class InternalExtensions
    {
        /// <summary>
        /// Resolves a VxFileReference under the Program or AppData root and returns the second item
        /// of the provider's first match. The null-conditional chain returns null when the provider
        /// returns null.
        /// </summary>
        public static string GetFilePath(this IApiFileSystemProvider fileSystemProvider, VxFileReference fileRequest)
        {
            if (fileSystemProvider == null)
            {
                throw new ArgumentNullException(nameof(fileSystemProvider));
            }

            if (fileRequest == null)
            {
                throw new ArgumentNullException(nameof(fileRequest));
            }

            if (fileRequest.RootFolder == RootFolderType.Program)
            {
                return fileSystemProvider.GetProgramFiles(fileRequest.RelativePath, fileRequest.FileName, false)?.FirstOrDefault().Item2;
            }
            if (fileRequest.RootFolder == RootFolderType.AppData)
            {
                return fileSystemProvider.GetAppDataFiles(fileRequest.RelativePath, fileRequest.FileName, false)?.FirstOrDefault().Item2;
            }
            // Any other root folder yields null, which callers treat as an unresolved path: the
            // prerequisite checks reject it, and File.Exists returns false for it.
            return null;
        }

        /// <summary>
        /// With allowNull true a null config passes. Otherwise the definitions file and then the
        /// schema indexes file must each resolve to a non-blank path that exists.
        /// </summary>
        public static bool CheckPrerequisites(this UniDataProviderConfig uniDataProviderConfig,
            IApiFileSystemProvider fileSystemProvider, bool allowNull, out Exception exception)
        {
            exception = null;
            if (uniDataProviderConfig == null && allowNull == false)
            {
                exception = new ArgumentNullException(nameof(uniDataProviderConfig), "UniDataProviderConfig cannot be null.");
                return false;
            }

            if (uniDataProviderConfig != null)
            {
                // A null file reference inside the config makes GetFilePath throw
                // ArgumentNullException, which leaves this method as an exception rather than a
                // false result.
                var dbDefinitionsFile = fileSystemProvider.GetFilePath(uniDataProviderConfig.DbDefinitionsFile);
                var schemaIndexesFile = fileSystemProvider.GetFilePath(uniDataProviderConfig.SchemaIndexesFile);
                if (string.IsNullOrWhiteSpace(dbDefinitionsFile))
                {
                    exception = new ArgumentException("DbDefinitionsFilePath cannot be null or empty.", nameof(uniDataProviderConfig));
                    return false;
                }
                if (!File.Exists(dbDefinitionsFile))
                {
                    // The message shows the file reference, while the FileName property gets the
                    // resolved path.
                    exception = new FileNotFoundException($"The DbDefinitions file was not found at the specified path: {uniDataProviderConfig.DbDefinitionsFile}", dbDefinitionsFile);
                    return false;
                }
                if (string.IsNullOrWhiteSpace(schemaIndexesFile))
                {
                    exception = new ArgumentException("SchemaIndexesFilePath cannot be null or empty.", nameof(uniDataProviderConfig));
                    return false;
                }
                if (!File.Exists(schemaIndexesFile))
                {
                    exception = new FileNotFoundException($"The SchemaIndexes file was not found at the specified path: {uniDataProviderConfig.SchemaIndexesFile}", schemaIndexesFile);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Null info passes only when allowNull is true. Otherwise the library's IsValid check must
        /// pass, and for SQLite the folder of the database file must already exist.
        /// </summary>
        public static bool CheckPrerequisites(this DataConnectionInfo dbConnectionInfo, bool allowNull, out Exception exception)
        {
            exception = null;
            if (dbConnectionInfo == null && allowNull == false)
            {
                exception = new ArgumentNullException(nameof(dbConnectionInfo), "Database connection info cannot be null.");
                return false;
            }
            if (dbConnectionInfo != null) 
            {
                if(!dbConnectionInfo.IsValid(out var validationMessage))
                {
                    exception = new ArgumentException("Database connection info is not valid: " + validationMessage, nameof(dbConnectionInfo));
                    return false;
                }
                if (dbConnectionInfo.DatabaseType == DatabaseType.SQLite)
                {
                    var dbFilePath = dbConnectionInfo.GetDbFilePath();
                    // For Datasource data and DatabaseName app.db, the folder data must exist. A
                    // bare file name gives an empty directory name, which Directory.Exists
                    // rejects.
                    if (!Directory.Exists(Path.GetDirectoryName(dbFilePath)))
                    {
                        exception = new DirectoryNotFoundException("The directory for the SQLite database file does not exist: " + Path.GetDirectoryName(dbFilePath));
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Returns a path only for SQLite: Datasource combined with DatabaseName, or Datasource
        /// alone when the name is blank. Other engines and null info give null. Path.Combine
        /// returns DatabaseName by itself when it is a rooted path.
        /// </summary>
        public static string GetDbFilePath(this DataConnectionInfo dbConnectionInfo)
        {
            if(dbConnectionInfo != null && dbConnectionInfo.DatabaseType == DatabaseType.SQLite)
            {
                if(!string.IsNullOrWhiteSpace(dbConnectionInfo.DatabaseName))
                {
                    return Path.Combine(dbConnectionInfo.Datasource, dbConnectionInfo.DatabaseName);
                }
                else
                {
                    return dbConnectionInfo?.Datasource;
                }
            }
            return null;
        }

        public static ConnectionInfo ToLegacyConnectionInfo(this DataConnectionInfo dbConnectionInfo)
        {
            if (dbConnectionInfo != null)
            {
                // SQLite maps to the library's SQLite type and every other value to MSSQL.
                return new ConnectionInfo(dbConnectionInfo.DatabaseType == DatabaseType.SQLite ? TORLATIX.Data.DatabaseType.SQLite : TORLATIX.Data.DatabaseType.MSSQL)
                {
                    ConnectionString = dbConnectionInfo.ToConnectionString()
                };
            }
            return null;
        }

        /// <summary>
        /// Builds an ADO.NET connection string for SQLite or SQL Server; any other type, or null
        /// info, gives null.
        /// </summary>
        public static string ToConnectionString(this DataConnectionInfo dbConnectionInfo)
        {
            if (dbConnectionInfo != null)
            {
                if(dbConnectionInfo.DatabaseType == DatabaseType.SQLite)
                {
                    var dbFilePath = dbConnectionInfo.GetDbFilePath();
                    // The file path is quoted so that paths with spaces or semicolons stay one
                    // value.
                    return $"Data Source=\"{dbFilePath}\";Version=3;BinaryGuid=False;UseUTF16Encoding=True;BusyTimeout=2500;";
                }
                else if (dbConnectionInfo.DatabaseType == DatabaseType.SqlServer)
                {
                    string connectionString = $"Data Source={dbConnectionInfo.Datasource};" +
                                              $"Initial Catalog={dbConnectionInfo.DatabaseName};" +
                                              "Pooling=True;" +
                                              "MultipleActiveResultSets=True;" +
                                              "Connect Timeout=30;";
                    // Without integrated security the user name and password are placed into the
                    // string as quoted connection string values.
                    var credentials = new StringBuilder();
                    DbConnectionStringBuilder.AppendKeyValuePair(credentials, "User ID", dbConnectionInfo.UserName);
                    DbConnectionStringBuilder.AppendKeyValuePair(credentials, "Password", dbConnectionInfo.Password);
                    // The credentials are built in both cases but used only without integrated
                    // security. For user u and password p the string ends with Integrated
                    // Security=False;User ID=u;Password=p;
                    connectionString += dbConnectionInfo.UseIntegratedSecurity ? $"Integrated Security=True;" : $"Integrated Security=False;{credentials};";
                    return connectionString;
                }
            }
            return null;
        }
    }
}
