/*
 * Fills in the user and meta database fields of a DbConnectionProperties object for a project.
 * Both public methods start from SQLite defaults. The folder comes from SetPathOrServerConnection,
 * and the user name and password are copied from the Wcsys fields. The global UISettings.Current
 * database preset (SQLCE, ORACLE or MSSQL) then overrides some of these values.
 * CheckIfContainsExtension adds a file extension to the database name based on that preset. The
 * meta method can also take its key, database, server and credentials from a preset meta database
 * looked up by GUID, and these replace the preset-specific overrides.
 */
using System;
using System.Collections.Generic;

using TORLATIX.ValvaRia.DataExchange.Base;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base.Database;
using TORLATIX.Data;
using TORLATIX.Data.DataExchange;
using System.IO;
using TORLATIX.ValvaRia.DataExchange.Base.Database;



namespace TORLATIX.ValvaRia.DataExchange.Database
{
    /// <summary>
    /// Database helper class
    /// </summary>
    public class DatabaseHelper : BaseDatabaseHelper
    {
        /// <summary>
        /// Sets the user database properties.
        /// </summary>
        /// <param name="connectionProperties">The connection properties.</param>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="configInfo">The configuration information.</param>
        /// <param name="authenticationType">Type of the authentication.</param>
        /// <param name="serverOrPath">The server or path.</param>
        /// <param name="serverUserName">Name of the server user.</param>
        /// <param name="serverUserPassword">The server user password.</param>
        public void SetUserDbProperties(DbConnectionProperties connectionProperties, FileName fileName, ConfigInfo configInfo, AuthenticationType authenticationType, string serverOrPath, string serverUserName, string serverUserPassword)
        {
            String databaseType = String.Empty;
            // databaseType is fixed to SQLITE before any branch, so the SQLCE test below and the
            // extension that CheckIfContainsExtension chooses depend only on the preset in
            // UISettings.
            connectionProperties.WcuserDbType = DatabaseType.SQLITE;
            databaseType = "SQLITE";
            // With SQLITE the helper ignores WcsysServer and returns ProjectsRoot\DatabaseName\DB
            // when a projects root preset exists, otherwise ProjectPath\DB.
            connectionProperties.WcuserServer = SetPathOrServerConnection(connectionProperties.WcsysServer, databaseType, configInfo.ProjectPath, fileName.DatabaseName);
            connectionProperties.WcuserUsername = connectionProperties.WcsysUsername;
            connectionProperties.WcuserPassword = connectionProperties.WcsysPassword;
            // The path mirrors the server folder unless a branch below replaces it.
            connectionProperties.WcuserPath = connectionProperties.WcuserServer;

            // Only the preset decides here, since databaseType is SQLITE; an unrecognised preset
            // keeps the SQLite defaults set above.
            if (UISettings.Current.Presets_Database.Equals("SQLCE") || databaseType.Equals("SQLCE"))
            {
                connectionProperties.WcuserUsername = String.Empty;
                connectionProperties.WcuserPassword = String.Empty;
                // SQLCE uses no user name or password; the authentication type is whatever
                // TypeConverter maps from the code "3".
                connectionProperties.WcuserAutentication = TypeConverter.GetAuthenticationType("3");
                // Recomputes the same folder as above, because databaseType is still SQLITE.
                connectionProperties.WcuserServer = SetPathOrServerConnection(connectionProperties.WcsysServer, databaseType, configInfo.ProjectPath, fileName.DatabaseName);

                // Unlike the server folder, the path points at a DatabaseName entry directly under
                // the projects root, or under ProjectPathSuperior when no root is set; for
                // example, root Root and name Main give Root\Main, while the server is
                // Root\Main\DB.
                if (String.IsNullOrEmpty(UISettings.Current.Presets_ProjectsRoot))
                {
                    connectionProperties.WcuserPath = Path.Combine(configInfo.ProjectPathSuperior, fileName.DatabaseName);
                }
                else
                {
                    connectionProperties.WcuserPath = Path.Combine(UISettings.Current.Presets_ProjectsRoot, fileName.DatabaseName);
                }

            }
            else
                if (UISettings.Current.Presets_Database.Equals("ORACLE"))
            {
                // Oracle keeps the system credentials copied above and also takes the system
                // authentication type.
                connectionProperties.WcuserAutentication = connectionProperties.WcsysAutentication;
            }
            else
                    if (UISettings.Current.Presets_Database.Equals("MSSQL"))
            {

                // MSSQL takes the server, credentials and authentication from the arguments, and
                // the path equals the server name rather than a folder.
                connectionProperties.WcuserAutentication = authenticationType;
                connectionProperties.WcuserServer = serverOrPath;
                connectionProperties.WcuserUsername = serverUserName;
                connectionProperties.WcuserPassword = serverUserPassword;
                connectionProperties.WcuserPath = connectionProperties.WcuserServer;

            }

            // These assignments run for every preset. The database name gets .sdf under the SQLCE
            // preset and .db3 otherwise, so Main becomes Main.db3.
            connectionProperties.WcuserKey = fileName.ProjectName;
            connectionProperties.WcuserDatabase = CheckIfContainsExtension(fileName.DatabaseName, databaseType);
            connectionProperties.WcuserOptions = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.Options;

        }


        /// <summary>
        /// Sets the meta database properties.
        /// </summary>
        /// <param name="connectionProperties">The connection properties.</param>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="configInfo">The configuration information.</param>
        /// <param name="authenticationType">Type of the authentication.</param>
        /// <param name="serverOrPath">The server or path.</param>
        /// <param name="serverUserName">Name of the server user.</param>
        /// <param name="serverUserPassword">The server user password.</param>
        public void SetMetaDbProperties(DbConnectionProperties connectionProperties, FileName fileName, ConfigInfo configInfo, AuthenticationType authenticationType, string serverOrPath, string serverUserName, string serverUserPassword)
        {

            String databaseType = String.Empty;
            List<String> presetMetaDataBaseProperties = new List<String>();

            // An empty preset leaves the list empty, so the file-based defaults and the preset
            // branches below apply; a non-empty value must parse as a GUID or the Guid constructor
            // throws.
            if (!string.IsNullOrEmpty(UISettings.Current.Presets_MetaDatabase))
            {
                presetMetaDataBaseProperties = new CreateDatabase().GetPresetMetaDatabaseProperties(new Guid(UISettings.Current.Presets_MetaDatabase));
            }

            connectionProperties.WcmetaDbType = DatabaseType.SQLITE;
            databaseType = "SQLITE";

            // The meta database shares the user database folder, because both are derived from
            // fileName.DatabaseName.
            connectionProperties.WcmetaServer = this.SetPathOrServerConnection(connectionProperties.WcsysServer, databaseType, configInfo.ProjectPath, fileName.DatabaseName);
            connectionProperties.WcmetaUsername = connectionProperties.WcsysUsername;
            connectionProperties.WcmetaPassword = connectionProperties.WcsysPassword;
            connectionProperties.WcmetaPath = connectionProperties.WcmetaServer;
            // Key and file name both carry the meta extension; CheckIfContainsExtension then adds
            // .db3 or .sdf unless the last extension already matches, so with an extension such as
            // .meta the name Main becomes Main.meta.db3.
            connectionProperties.WcmetaKey = fileName.ProjectName + configInfo.DefaultMetaDatabaseExtension;
            connectionProperties.WcmetaDatabase = CheckIfContainsExtension(fileName.DatabaseName + configInfo.DefaultMetaDatabaseExtension, databaseType);



            if (UISettings.Current.Presets_Database.Equals("SQLCE") || databaseType.Equals("SQLCE"))
            {
                // Each preset branch applies only when no preset meta database was found;
                // otherwise the block at the end supplies the values.
                if (presetMetaDataBaseProperties.Count.Equals(0))
                {

                    connectionProperties.WcmetaUsername = String.Empty;
                    connectionProperties.WcmetaPassword = String.Empty;
                    connectionProperties.WcmetaAutentication = TypeConverter.GetAuthenticationType("3");
                    connectionProperties.WcmetaServer = this.SetPathOrServerConnection(connectionProperties.WcsysServer, databaseType, configInfo.ProjectPath, fileName.DatabaseName);
                    connectionProperties.WcmetaPath = Path.Combine(String.IsNullOrEmpty(UISettings.Current.Presets_ProjectsRoot) ? configInfo.ProjectPathSuperior : UISettings.Current.Presets_ProjectsRoot, fileName.DatabaseName);

                }
            }
            else if (UISettings.Current.Presets_Database.Equals("ORACLE"))
            {
                if (presetMetaDataBaseProperties.Count.Equals(0))
                {
                    connectionProperties.WcmetaAutentication = connectionProperties.WcsysAutentication;
                }
            }
            else if (UISettings.Current.Presets_Database.Equals("MSSQL"))
            {
                if (presetMetaDataBaseProperties.Count.Equals(0))
                {
                    connectionProperties.WcmetaAutentication = authenticationType;
                    connectionProperties.WcmetaServer = serverOrPath;
                    connectionProperties.WcmetaUsername = serverUserName;
                    connectionProperties.WcmetaPassword = serverUserPassword;

                    connectionProperties.WcmetaPath = connectionProperties.WcmetaServer;
                }
            }


            // The preset list is read by position and must hold at least five entries: key,
            // database, server, user name and password. Authentication is not set from it, and the
            // path is cleared.
            if (!presetMetaDataBaseProperties.Count.Equals(0))
            {
                connectionProperties.WcmetaKey = presetMetaDataBaseProperties[0];
                connectionProperties.WcmetaDatabase = presetMetaDataBaseProperties[1];
                connectionProperties.WcmetaServer = presetMetaDataBaseProperties[2];
                connectionProperties.WcmetaUsername = presetMetaDataBaseProperties[3];
                connectionProperties.WcmetaPassword = presetMetaDataBaseProperties[4];
                connectionProperties.WcmetaPath = string.Empty;
            }

            // Options are set for every preset, whether or not a preset meta database exists.
            connectionProperties.WcmetaOptions = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.SystemConnector.InformationEx.Options;

        }

        /// <summary>
        /// Checks if contains extension.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="databaseType">Type of the database.</param>
        /// <returns>
        /// Name with extension
        /// </returns>
        private String CheckIfContainsExtension(String name, String databaseType)
        {
            // The comparison is case-sensitive and looks only at the last extension, so Main.meta
            // becomes Main.meta.sdf. A name with no extension gets an empty string from
            // Path.GetExtension and therefore receives the suffix.
            if (UISettings.Current.Presets_Database.Equals("SQLCE") || databaseType.Equals("SQLCE"))
            {
                string extension = Path.GetExtension(name);
                if (extension != null && !extension.Equals(".sdf"))
                {
                    name = name + ".sdf";
                }

            }
            else
                if (UISettings.Current.Presets_Database.Equals("SQLITE") || databaseType.Equals("SQLITE"))
                {
                    // Reached whenever the preset is not SQLCE, because both callers pass SQLITE;
                    // this includes the ORACLE and MSSQL presets.
                    string extension = Path.GetExtension(name);
                    if (extension != null && !extension.Equals(".db3"))
                    {
                        name = name + ".db3";
                    }

                }

            // For any other combination of preset and type, the name is returned unchanged.
            return name;
        }

        /// <summary>
        /// Sets the path or server connection.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="dbType">Type of the database.</param>
        /// <param name="projectPath">The project path.</param>
        /// <param name="databaseName">Name of the database.</param>
        /// <returns></returns>
        private String SetPathOrServerConnection(String path, String dbType, String projectPath, String databaseName)
        {
            // Only file-based types are rewritten; for any other type the incoming server value is
            // returned as it is. The root check and its else branch cover both cases, so for SQLCE
            // or SQLITE the result is always a DB subfolder.
            if (dbType.Equals("SQLCE") || dbType.Equals("SQLITE"))
            {
                if (!String.IsNullOrEmpty(UISettings.Current.Presets_ProjectsRoot))
                {
                    // For example, root Root and database Main give Root\Main\DB, while without a
                    // root a ProjectPath of P gives P\DB and the database name is not used.
                    path = Path.Combine(UISettings.Current.Presets_ProjectsRoot, databaseName, "DB");
                }
                else if (String.IsNullOrEmpty(UISettings.Current.Presets_ProjectsRoot))
                {
                    path = Path.Combine(projectPath, "DB");
                }
            }
            return path;
        }
    }

}
