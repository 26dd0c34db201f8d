/*
 * Finds a meta database next to a project database by a naming convention. If one is found, it
 * rewrites the project's stored meta settings to point at it. FindAndUpdateClosestMetaDatabase
 * reads the current settings row and dispatches on its type. For SQL Server it tries the catalog
 * "<project database>_Meta" on the same server; for SQLite it looks for a "_Meta" file in the
 * project file's folder. The returned connection string is the project connection string with only
 * the database or file swapped, so other options carry over. A failure at any step, including
 * saving the settings row, gives null.
 */
using System;
using System.Data.Common;
using System.IO;
using ValvaRia.API.Data.DataModel;
using ValvaRia.API.Shared;

namespace ValvaRia.API.Data.ProjectDatabase.Helpers
{
    internal class MetaFinder
    {
        public static ValvaRiaDbConnectionInfo FindAndUpdateClosestMetaDatabase(ValvaRiaDbConnectionInfo projectConnectionInfo)
        {
            ProjectData metaInfo = ConnectionExecutionHelper.GetProjectDataMetaInfo(projectConnectionInfo.ValvaRiaDataProvider);
            if (metaInfo == null)
            {
                return null;
            }
            // The branch follows the type already stored in the settings row, not the kind of the
            // project connection.
            if (metaInfo.PRJ_MetaDatabaseType == "MSSQL")
            {
                return FindAndUpdateClosestMetaDatabaseSqlServer(projectConnectionInfo.ValvaRiaDataProvider, metaInfo);
            }
            else
            {
                return FindAndUpdateClosestMetaDatabaseSQLite(projectConnectionInfo.ValvaRiaDataProvider, metaInfo);
            }
        }

        private static ValvaRiaDbConnectionInfo FindAndUpdateClosestMetaDatabaseSqlServer(IValvaRiaDataProvider projectDbProvider, ProjectData projectDataMetaInfo)
        {
            string projectDbConnString = projectDbProvider.ConnectionString;

            DbConnectionStringBuilder b = new DbConnectionStringBuilder();
            b.ConnectionString = projectDbConnString;
            string databaseKey = "Initial Catalog";

            // The catalog can be named by "Initial Catalog" or by "Database". databaseKey
            // remembers which key was found so that the same key is overwritten later.
            bool foundKey = true;
            object projectDatabaseNameInConnectionString;
            if (!b.TryGetValue(databaseKey, out projectDatabaseNameInConnectionString))
            {
                databaseKey = "Database";
                if (!b.TryGetValue(databaseKey, out projectDatabaseNameInConnectionString))
                {
                    foundKey = false;
                }
            }

            if (foundKey)
            {
                // Example: project catalog "Plant" gives the candidate "Plant_Meta", which is used
                // only if a connection to it succeeds.
                string metaDatabaseName = Convert.ToString(projectDatabaseNameInConnectionString) + "_Meta";
                IValvaRiaDataProvider metaDbProvider = projectDbProvider.CloneWithDifferentDatabaseName(metaDatabaseName);
                bool isMetaConnectable;
                // Both the call's success and its returned flag must be true. A reachable server
                // without that catalog ends in null.
                if (metaDbProvider.IsConnectable().IsSuccess(out isMetaConnectable) && isMetaConnectable)
                {
                    // So we can connect to the meta database, let's update the data and saver the connection data
                    // to the meta database.

                    // update the connection info from the project database connection string to the meta database connection string
                    b[databaseKey] = metaDatabaseName;

                    // and get the connection info
                    ValvaRiaDbConnectionInfo metaDbConnInfo;
                    // The cloned provider's connection info supplies every value stored below:
                    // server, instance, credentials and database name.
                    metaDbProvider.GetConnectionInfo().IsSuccess(out metaDbConnInfo);

                    // now update the connection data in the project database
                    projectDataMetaInfo.PRJ_MetaServerOrPath = metaDbConnInfo.GetDbServerName();
                    // Server and instance are stored separately, the same split that
                    // CreateSqlServerConnectionInfo joins again with a backslash. No port is
                    // written here.
                    projectDataMetaInfo.PRJ_MetaService = metaDbConnInfo.GetDbServerInstanceName();
                    projectDataMetaInfo.PRJ_MetaDatabaseType = "MSSQL";
                    // The authentication mode follows the cloned connection. Integrated mode
                    // clears the user, the password and the encrypted flag.
                    projectDataMetaInfo.PRJ_MetaAuthentication = (int)(metaDbConnInfo.UseIntegratedSecurity ? ConnectionAuthenticationModi.Integrated : ConnectionAuthenticationModi.UserAndPassword);
                    if (metaDbConnInfo.UseIntegratedSecurity)
                    {
                        projectDataMetaInfo.PRJ_MetaUser = null;
                        projectDataMetaInfo.PRJ_MetaPassword = null;
                        projectDataMetaInfo.PRJ_MetaEncrypted = false;
                    }
                    else
                    {
                        projectDataMetaInfo.PRJ_MetaUser = metaDbConnInfo.UserName;
                        // The row's existing encrypted flag decides whether the new password is
                        // stored encrypted, so a row that held plain text keeps plain text.
                        projectDataMetaInfo.PRJ_MetaPassword = projectDataMetaInfo.PRJ_MetaEncrypted == true
                                ? ValvaRiaAPIShared.EncryptDbAuthentication(metaDbConnInfo.Password)
                                : metaDbConnInfo.Password;
                    }
                    projectDataMetaInfo.PRJ_MetaDatabase = metaDbConnInfo.DatabaseName;

                    bool success;
                    // The settings row is written back through the project provider. If that save
                    // does not succeed, the found database is not returned.
                    if (projectDbProvider.Update(projectDataMetaInfo).IsSuccess(out success) && success)
                    {
                        return new ValvaRiaDbConnectionInfo($"{b}");
                    }

                    return null;
                }
            }

            return null;
        }

        private static ValvaRiaDbConnectionInfo FindAndUpdateClosestMetaDatabaseSQLite(IValvaRiaDataProvider projectDbProvider, ProjectData projectDataMetaInfo)
        {
            string projectDbConnString = projectDbProvider.ConnectionString;

            DbConnectionStringBuilder b = new DbConnectionStringBuilder();
            b.ConnectionString = projectDbConnString;

            object projectDatabaseFileInConnectionString;
            // Only the "Data source" key is read. A connection string that names the file under
            // any other key ends in null.
            if (b.TryGetValue("Data source", out projectDatabaseFileInConnectionString))
            {
                string projectDbFile = projectDatabaseFileInConnectionString as string;
                if (projectDbFile != null)
                {
                    // Example: "C:\p\plant.db" splits into folder "C:\p", name "plant" and
                    // extension ".db".
                    string projectFolder = Path.GetDirectoryName(projectDbFile);
                    string projectDbFileExt = Path.GetExtension(projectDbFile);
                    string projectDbFileNameWithoutExt = Path.GetFileNameWithoutExtension(projectDbFile);

                    string metaDbFile;
                    if (TryToFindSQLiteMetaDatabase(projectFolder, projectDbFileNameWithoutExt, projectDbFileExt, out metaDbFile))
                    {
                        // So we can connect to the meta database, let's update the data and saver the connection data
                        // to the meta database.

                        // update the connection info from the project database connection string to the meta database connection string
                        b["Data source"] = metaDbFile;

                        // now update the connection data in the project database
                        projectDataMetaInfo.PRJ_MetaServerOrPath = Path.GetDirectoryName(metaDbFile);
                        // Folder and file name are stored separately, matching how
                        // CreateSQLiteConnectionInfo combines them again.
                        projectDataMetaInfo.PRJ_MetaDatabase = Path.GetFileName(metaDbFile);

                        bool success;
                        if (projectDbProvider.Update(projectDataMetaInfo).IsSuccess(out success) && success)
                        {
                            return new ValvaRiaDbConnectionInfo($"{b}");
                        }

                        // error case, we found the meta file, but couldn't save the data. Whatever, in this case we indicate that wh don't
                        // have a valid and correct configured connection info.
                        return null;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Searches in two steps. First it checks the exact name "&lt;project&gt;_Meta&lt;ext&gt;",
        /// then any file in the same folder ending in "_Meta&lt;ext&gt;".
        /// </summary>
        private static bool TryToFindSQLiteMetaDatabase(string projectDirectory, string projectDbFileNameWithoutExt, string fileExt, out string metaDbFile)
        {
            metaDbFile = null;
            string testFilenameSameNamePlusMeta = Path.Combine(projectDirectory, projectDbFileNameWithoutExt + "_Meta" + fileExt);
            if (File.Exists(testFilenameSameNamePlusMeta))
            {
                metaDbFile = testFilenameSameNamePlusMeta;
                return true;
            }

            // A bare file name gives an empty folder, and then the wildcard search is skipped.
            // Directory.GetFiles does not guarantee an order, so with several matches the file
            // taken first is not predictable.
            string[] files = projectDirectory.Length == 0 ? new string[0] : Directory.GetFiles(Path.Combine(projectDirectory, ""), "*_Meta" + fileExt);
            if (files.Length >= 1)
            {
                metaDbFile = files[0];
                return true;
            }


            return false;
        }
    }
}
