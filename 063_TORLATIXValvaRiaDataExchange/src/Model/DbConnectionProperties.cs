/*
 * Holds connection settings for four databases, grouped by region as Sys, User, Meta and Catalogs,
 * with the same eight settings in each group: a key, database name, path, server, user name,
 * password, database type and authentication type. The parameterless constructor fills every group
 * with empty strings and the same SQL Server and Active Directory password defaults. The full
 * constructor copies its 32 arguments straight into the properties. Both constructors set every
 * property, and the class does no validation or connection building of its own.
 */
using System;
using TORLATIX.ValvaRia.Database;
using TORLATIX.Data;

namespace TORLATIX.ValvaRia.DataExchange.Model
{
    /// <summary>
    /// Runtime serializers that honour this attribute write out the compiler-generated backing
    /// field of each auto-property, so renaming a property also renames its field and can stop data
    /// written earlier from being read back.
    /// </summary>
    [Serializable]
    public class DbConnectionProperties
    {

        #region Properties

        #region Sys
        //Keys
        public string WcsysKey { get; set; }
        //Default data
        public string WcsysDatabase { get; set; }
        /// <summary>
        /// The User, Meta and Catalogs groups below repeat this Sys layout property for property,
        /// so a setting added to one group needs matching properties in the others and matching
        /// assignments in both constructors.
        /// </summary>
        public string WcsysPath { get; set; }
        public string WcsysServer { get; set; }
        public string WcsysUsername { get; set; }
        public string WcsysPassword { get; set; }
        public DatabaseType WcsysDbType { get; set; }
        public AuthenticationType WcsysAutentication { get; set; }
        #endregion

        #region User
        //Keys
        public string WcuserKey { get; set; }
        //Default data
        public string WcuserDatabase { get; set; }
        public string WcuserPath { get; set; }
        public string WcuserServer { get; set; }
        public string WcuserUsername { get; set; }
        public string WcuserPassword { get; set; }
        public DatabaseType WcuserDbType { get; set; }
        public AuthenticationType WcuserAutentication { get; set; }
        #endregion

        #region Meta
        //Keys
        public string WcmetaKey { get; set; }
        //Default data
        public string WcmetaDatabase { get; set; }
        public string WcmetaPath { get; set; }
        public string WcmetaServer { get; set; }
        public string WcmetaUsername { get; set; }
        public string WcmetaPassword { get; set; }
        public DatabaseType WcmetaDbType { get; set; }
        public AuthenticationType WcmetaAutentication { get; set; }
        #endregion

        #region Catalogs
        //Keys
        public string WccatKey { get; set; }
        //Default data
        public string WccatDatabase { get; set; }
        public string WccatPath { get; set; }
        public string WccatServer { get; set; }
        public string WccatUsername { get; set; }
        public string WccatPassword { get; set; }
        public DatabaseType WccatDbType { get; set; }
        public AuthenticationType WccatAutentication { get; set; }
        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves no string property null, so callers can read, compare or concatenate any of them
        /// without null checks.
        /// </summary>
        public DbConnectionProperties()
        {
            WcsysKey = string.Empty;
            WcsysDatabase = string.Empty;
            WcsysPath = string.Empty;
            WcsysServer = string.Empty;
            WcsysUsername = string.Empty;
            WcsysPassword = string.Empty;
            // Set explicitly rather than left to the enum's zero value, so the default database
            // type does not depend on how the members of DatabaseType are numbered.
            WcsysDbType = DatabaseType.MicrosoftSqlServer;
            // Every group gets this same pair of defaults, so a default-constructed object
            // describes four identical SQL Server connections with no server, database or
            // credentials set.
            WcsysAutentication = AuthenticationType.ActiveDirectory_Password;

            WcuserKey = string.Empty;
            WcuserDatabase = string.Empty;
            WcuserPath = string.Empty;
            WcuserServer = string.Empty;
            WcuserUsername = string.Empty;
            WcuserPassword = string.Empty;
            WcuserDbType = DatabaseType.MicrosoftSqlServer;
            WcuserAutentication = AuthenticationType.ActiveDirectory_Password;

            WcmetaKey = string.Empty;
            WcmetaDatabase = string.Empty;
            WcmetaPath = string.Empty;
            WcmetaServer = string.Empty;
            WcmetaUsername = string.Empty;
            WcmetaPassword = string.Empty;
            WcmetaDbType = DatabaseType.MicrosoftSqlServer;
            WcmetaAutentication = AuthenticationType.ActiveDirectory_Password;

            WccatKey = string.Empty;
            WccatDatabase = string.Empty;
            WccatPath = string.Empty;
            WccatServer = string.Empty;
            WccatUsername = string.Empty;
            WccatPassword = string.Empty;
            WccatDbType = DatabaseType.MicrosoftSqlServer;
            WccatAutentication = AuthenticationType.ActiveDirectory_Password;
        }

        /// <summary>
        /// Arguments run group by group in the order Sys, User, Meta, Catalogs, and within each
        /// group as key, database, path, server, user name, password, database type,
        /// authentication. Six of every eight are strings, so two swapped string arguments still
        /// compile and their values land in the wrong properties without any error.
        /// </summary>
        public DbConnectionProperties(string wcSysKey,
                                      string wcSysDatabase,
                                      string wcSysPath,
                                      string wcSysServer,
                                      string wcSysUsername,
                                      string wcSysPassword,
                                      DatabaseType wcSysDbType,
                                      AuthenticationType wcSysAutentication,
                                      string wcUserKey,
                                      string wcUserDatabase,
                                      string wcUserPath,
                                      string wcUserServer,
                                      string wcUserUsername,
                                      string wcUserPassword,
                                      DatabaseType wcUserDbType,
                                      AuthenticationType wcUserAutentication,
                                      string wcMetaKey,
                                      string wcMetaDatabase,
                                      string wcMetaPath,
                                      string wcMetaServer,
                                      string wcMetaUsername,
                                      string wcMetaPassword,
                                      DatabaseType wcMetaDbType,
                                      AuthenticationType wcMetaAutentication,
                                      string wcCatKey, 
                                      string wcCatDatabase,
                                      string wcCatPath,
                                      string wcCatServer,
                                      string wcCatUsername,
                                      string wcCatPassword,
                                      DatabaseType wcCatDbType,
                                      AuthenticationType wcCatAutentication)
        {
            // Values are stored exactly as passed, with no checks, so unlike the parameterless
            // constructor this one leaves a string property null or empty whenever the caller
            // passes null or empty.
            WcsysKey = wcSysKey;
            WcsysDatabase = wcSysDatabase;
            WcsysPath = wcSysPath;
            WcsysServer = wcSysServer;
            WcsysUsername = wcSysUsername;
            WcsysPassword = wcSysPassword;
            WcsysDbType = wcSysDbType;
            WcsysAutentication = wcSysAutentication;

            WcuserKey = wcUserKey;
            WcuserDatabase = wcUserDatabase;
            WcuserPath = wcUserPath;
            WcuserServer = wcUserServer;
            WcuserUsername = wcUserUsername;
            WcuserPassword = wcUserPassword;
            WcuserDbType = wcUserDbType;
            WcuserAutentication = wcUserAutentication;

            WcmetaKey = wcMetaKey;
            WcmetaDatabase = wcMetaDatabase;
            WcmetaPath = wcMetaPath;
            WcmetaServer = wcMetaServer;
            WcmetaUsername = wcMetaUsername;
            WcmetaPassword = wcMetaPassword;
            WcmetaDbType = wcMetaDbType;
            WcmetaAutentication = wcMetaAutentication;

            // All 32 parameters are required, so a call that supplies only three groups fails to
            // compile instead of shifting values into the wrong group.
            WccatKey = wcCatKey;
            WccatDatabase = wcCatDatabase;
            WccatPath = wcCatPath;
            WccatServer = wcCatServer;
            WccatUsername = wcCatUsername;
            WccatPassword = wcCatPassword;
            WccatDbType = wcCatDbType;
            WccatAutentication = wcCatAutentication;
        }

        #endregion

    }
}
