using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.UniDataProvider.DataCollection;
using TORLATIX.UniDataProvider.RDB;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.UniDataProvider.UniDbTypeMapping;

namespace TORLATIX.UniDataProvider
{
    /// <summary>
    /// Represents a general exception raised during an action performed by <see cref="UniDataProvider"/>
    /// </summary>
    public class GeneralUniDataProviderException : Exception
    {
        /// <summary>
        /// Creates and returns an instance of <see cref="GeneralUniDataProviderException"/> initialized with a
        /// general description text
        /// </summary>
        /// <param name="inner">Specific exception raised as root event.</param>
        /// <returns>Newly created instance of <see cref="GeneralUniDataProviderException"/>.</returns>
        public static GeneralUniDataProviderException Create(Exception inner)
        {
            return new GeneralUniDataProviderException("General exception occured. Check inner exception for details",inner);
        }

        /// <summary>
        /// Prepares a new instance of <see cref="GeneralUniDataProviderException"/> from a message indication and
        /// a root event exception.
        /// </summary>
        /// <param name="message">Brief description of error situation.</param>
        /// <param name="inner">Specific root event exception.</param>
        public GeneralUniDataProviderException(string message, Exception inner) :
            base(message,inner)
        {
        }
    }

    /// <summary>
    /// Represents error situation when login to a physical database fails.
    /// </summary>
    public class OpenProviderFailureException : Exception
    {
        /// <summary>
        /// Creates and returns an instance of <see cref="OpenProviderFailureException"/>
        /// with a general description text.
        /// </summary>
        /// <returns>Newly created instance of <see cref="OpenProviderFailureException"/>.</returns>
        public static OpenProviderFailureException Create()
        {
            return new OpenProviderFailureException("Can't connect to provider or login failed");
        }

        /// <summary>
        /// Prepares a new instance of <see cref="OpenProviderFailureException"/> from a custom message.
        /// </summary>
        /// <param name="message">Explanation of exception situation for further diagnostics.</param>
        public OpenProviderFailureException(string message) :
            base(message)
        {
        }
    }

    /// <summary>
    /// Represents exception for situation when not enough privileges to complete requested action.
    /// </summary>
    public class MissingPrivilegeException : Exception
    {
        /// <summary>
        /// Creates and returns an instance of <see cref="MissingPrivilegeException"/> indicating
        /// the particular privilege which is missing for requested action.
        /// </summary>
        /// <param name="privilege">Privilege identification.</param>
        public static MissingPrivilegeException Create(string privilege)
        {
            return new MissingPrivilegeException($"Missing {privilege} privilege to execute method");
        }

        /// <summary>
        /// Prepares a new instance of <see cref="MissingPrivilegeException"/> from a custom message.
        /// </summary>
        /// <param name="message">Explanation of exception situation for further diagnostics.</param>
        public MissingPrivilegeException(string message) :
            base(message)
        {
        }
    }

    /// <summary>
    /// Represents exception for situation when related database definition is missing.
    /// </summary>
    public class DatabaseDefinitionMissingException : Exception
    {
        /// <summary>
        /// Creates and returns en instance of <see cref="DatabaseDefinitionMissingException"/> indicating
        /// the particular <paramref name="providerType"/> which is missing.
        /// </summary>
        /// <param name="providerType">Specification of the particular <see cref="UniDataProviderType"/> identifier.</param>
        /// <returns>Newly created instance of <see cref="DatabaseDefinitionMissingException"/>.</returns>
        public static DatabaseDefinitionMissingException Create(UniDataProviderType providerType)
        {
            return new DatabaseDefinitionMissingException($"Database definition for {providerType} missing");
        }

        /// <summary>
        /// Creates and returns an instance of <see cref="DatabaseDefinitionMissingException"/>. This custom instance
        /// stores in its inner <see cref="Exception"/> property the specific providing exception. 
        /// </summary>
        /// <param name="inner">Specific exception provided by a <see cref="UniDataProvider"/> invoked.</param>
        public static DatabaseDefinitionMissingException Create(Exception inner)
        {
            // The message is general; the cause is found in the inner exception.
            return new DatabaseDefinitionMissingException("General exception occured. Check inner exception for details",
                inner);
        }

        /// <summary>
        /// Prepares a new instance of <see cref="DatabaseDefinitionMissingException"/> from a custom message.
        /// </summary>
        /// <param name="message">Explanation of exception situation for further diagnostics.</param>
        public DatabaseDefinitionMissingException(string message) :
            base(message)
        {
        }

        /// <summary>
        /// Prepares a new instance of <see cref="DatabaseDefinitionMissingException"/> from a custom message and
        /// setting value to its inner <see cref="Exception"/> property.
        /// </summary>
        /// <param name="message">Explanation of exception situation for further diagnostics.</param>
        /// <param name="inner">Specific examination to be set as inner</param>
        public DatabaseDefinitionMissingException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    /// <summary>
    /// Represents exception for situation when within the same system database service instance a
    /// database with the same name was already created before.
    /// </summary>
    public class DatabaseAlreadyExistingException : Exception
    {
        /// <summary>
        /// Creates and returns an instance of <see cref="DatabaseAlreadyExistingException"/>.
        /// </summary>
        /// <returns>Newly created instance of <see cref="DatabaseAlreadyExistingException"/>.</returns>
        public static DatabaseAlreadyExistingException Create()
        {
            return new DatabaseAlreadyExistingException();
        }
    }

    /// <summary>
    /// Represents the abstract class providing access to a database according the information stored in
    /// a <see cref="UniSchema"/> object.
    /// </summary>
    public abstract class UniDataProvider
    {
        /// <summary>
        /// Represents a handler method that will accept a reference to blocked items received.
        /// </summary>
        /// <typeparam name="TUniObject">Type of items delivered.</typeparam>
        /// <param name="items">List of received itmes.</param>
        /// <param name="finished">Indicates whether reception of itmes finished.</param>
        public delegate void ReceiveBlockHandler<TUniObject>(List<TUniObject> items, bool finished)
            where TUniObject : UniObject;

        /// <summary>
        /// Implementations are expected to set DbUser and AdminDbUser after a successful login,
        /// because later requests use those users.
        /// </summary>
        public abstract bool Login(string datasource, string user, string password, string database, params string[] options);

        /// <summary>
        /// After a successful login this attribute shall be set to give access to the actual database user
        /// which subsequent requests to query or update data shal make use of.
        /// </summary>
        internal abstract DbUserInfo DbUser { get; set; }

        /// <summary>
        /// After a successfull login this attribute shall be set to give access to a database user of privileged
        /// authorization level to perform tasks like adding new users to the system or just by passing raw database requests.
        /// </summary>
        internal abstract DbUserInfo AdminDbUser { get; set; }

        /// <summary>
        /// On a <see cref="UniDataProvider"/> being successfully logged in to an available db instance this method can
        /// be used to create a new database within the db instance. The login-in user shall have the corresponding
        /// privilege to perform such task.
        /// </summary>
        /// <param name="dbName">Identification of the new database to create.</param>
        /// <returns>If the new database could be successfully created.</returns>
        public abstract bool CreateNewDatabase(string dbName);

        /// <summary>
        /// On a <see cref="UniDataProvider"/> being logged in to a database successfully this method can be used to
        /// add new database users within the database connected.
        /// </summary>
        /// <param name="user">Textual identification of the user new to create.</param>
        /// <param name="password">Textual password to be assigned to the new user.</param>
        /// <returns>Indicates whether the database user was successfully created.</returns>
        public abstract bool CreateNewDbUser(string user, string password);

        /// <summary>
        /// On a <see cref="UniDataProvider"/> being logged in to a database successfuly this method can be used to
        /// declare the value of all privileges for a database user such that this user can act with admin privileges.
        /// </summary>
        /// <param name="user">Textual identification of the user.</param>
        /// <param name="password">Textual password to be used to identify user on any further provider access.</param>
        /// <param name="dbName">Textual indication of a database which the privileges shall be assigned for.</param>
        /// <returns>Indication of the privileges assignment was successful.</returns>
        public abstract bool AssignDbAdminUser(string user, string password, string dbName);

        /// <summary>
        /// On a <see cref="UniDataProvider"/> being logged in to a database successfully this method can be used to
        /// create various physical tables within the database connected to which in turn correspond to the relational
        /// notation of logical tables described within the <paramref name="schema"/> parameter.
        /// </summary>
        /// <param name="schema">Object containing definitions of logical relational tables with their bindings to each
        /// other.</param>
        /// <returns>Indication whether to database access logged in the creation of physical tables.</returns>
        public abstract bool CreateSchema(UniSchema schema);

        /// <summary>
        /// On a <see cref="UniDataProvider"/> being logged in to a database successfully this method can be used to
        /// locate the logical schema which the physical database referred to is based on. The entity existing as
        /// relational tables within the database shall be mapped to <see cref="UniSchema"/> entries.
        /// </summary>
        /// <returns>A farily new definition of the logical model of data objects stored in the database.</returns>
        public abstract UniSchema GetUniSchema();

        /// <summary>
        /// On a <see cref="UniDataProvider"/> being logged in to a databse successfully this method can be used to
        /// extend or replace the <paramref name="newSchema"/> in use with data objects represented by collections
        /// within a <see cref="UniDataProvider"/> using physical tables. In contrast to the <see cref="GetUniSchema"/>
        /// method which would generate a <see cref="UniSchema"/> of checked supporting privileges the methods allows
        /// defining a new schema with <see cref="UniSchema"/> objects and then pass this schema for the provider to
        /// maintain its database.
        /// </summary>
        /// <param name="newSchema">Schema of collections which shall replace the former in use.</param>
        /// <returns>Indication whether maintaining the schema into the <see cref="UniDataProvider"/> completed successfully.</returns>
        public abstract bool UpdateSchema(UniSchema newSchema, bool deleteKnowObsoleteObjects = false);
        public abstract bool ImportCollection(UniCollection<UniObject> foreignCollection);

        /// <summary>
        /// receiveBlockHandler is given lists of up to blockSize objects. The finished argument
        /// tells the handler whether reception of items has ended.
        /// </summary>
        public abstract void GetObjectsInBlocks<TUniObject>(UniCollection<TUniObject> collection, int blockSize,
            ReceiveBlockHandler<TUniObject> receiveBlockHandler) where TUniObject : UniObject;

        public abstract int GetObjectCount<TUniObject>(UniCollection<TUniObject> collection) where TUniObject : UniObject;

        /// <summary>
        /// predicate is optional; when it is null, no filter is passed on.
        /// </summary>
        internal abstract IEnumerable<TUniObject> GetCollectionObjects<TUniObject>(UniCollection collection,
            Func<TUniObject, bool> predicate = null) where TUniObject : UniObject;

        /// <summary>
        /// Definitions of all types of provider types and their mapping to CLR types
        /// </summary>
        public static UniDbDefinitions DatabaseDefinitions { get; set; }

        private static UniDbDefinition GetDbDefinition(UniDataProviderType providerType)
        {
            // If DatabaseDefinitions is null, the null-conditional operator gives null, so the
            // same exception is thrown as for a missing provider type. When several definitions
            // share a provider type, only the first one in list order is used.
            UniDbDefinition result = DatabaseDefinitions?.DatabaseDefinitions.FirstOrDefault(t => t.ProviderType == providerType);
            if (result == null)
            {
                // Callers may rely on this throw: GetDbDefinition never returns null, so the null
                // checks that follow each call only repeat this guard.
                throw DatabaseDefinitionMissingException.Create(providerType);
            }

            return result;
        }

        /// <summary>
        /// Creates a new instance of <see cref="UniDataProvider"/> using a specified database connection.
        /// Following connection type is supported:
        /// [Oracle] Oracle.DataAccess.Client.OracleConnection
        /// [MS SQL Server] System.Data.SqlClient.SqlConnection
        /// </summary>
        /// <param name="connection">Database connection.</param>
        /// <returns>A <see cref="UniDataProvider"/> using the specified database connection.</returns>
        public static UniDataProvider OpenDb(System.Data.Common.DbConnection connection)
        {
            // Matching uses the upper-cased full type name of the connection, so the casing of the
            // namespace does not matter. SQL Server Compact is tested first because its connection
            // type name may also contain "SQLSERVER". Any connection type that matches none of the
            // three tests is opened as SQL Server.
            string connectionName = connection.GetType().FullName.ToUpperInvariant();
            if (connectionName.Contains("SQLCE"))
            {
                return
                    UniDataProviderRDB.OpenSqlCe(GetDbDefinition(UniDataProviderType.SqlCe), connection);
            }

            if (connectionName.Contains("SQLITE"))
            {
                return UniDataProviderRDB.OpenSQLite(GetDbDefinition(UniDataProviderType.SQLite), connection);
            }

            if (connectionName.Contains("ORACLE"))
            {
                return
                    UniDataProviderRDB.OpenOracle(GetDbDefinition(UniDataProviderType.Oracle), connection);
            }

            // SQL Server is the default case, so it is used for every connection type that is not
            // recognised above.
            return
                UniDataProviderRDB.OpenSqlServer(GetDbDefinition(UniDataProviderType.SqlServer), connection);
        }

        /// <summary>
        /// On a <see cref="UniDataProvider"/> being successfully logged in to an available db instance this method can
        /// be used to create a new database within the db instance. The login-in user shall have the corresponding
        /// privilege to perform such task. New user could be added easily by calling <see cref="CreateNewDbUser"/> and
        /// <see cref="AssignDbAdminUser"/>.
        /// </summary>
        /// <param name="tns">TNS name.</param>
        /// <param name="name">Name of the new database.</param>
        /// <param name="schema">Database schema.</param>
        /// <param name="adminUser">Username with administrative privileges.</param>
        /// <param name="adminPassword">Password for <paramref name="adminUser"/>.adminPassword</param>
        /// <param name="dbUser">Username for the new user identifying the database.</param>
        /// <param name="dbUserPassword">Password for <paramref name="dbUser"/>adminPassword</param>
        /// <param name="options">Additional login options depending on the type of databse service.</param>
        /// <returns>If the new database could be successfully created.</returns>
        public static UniDataProvider CreateOracleDb(string tns, string name, UniSchema schema, string adminUser, string adminPassword, string dbUser, string dbUserPassword, params string[] options)
        {
            UniDbDefinition oracleDbDefenition = GetDbDefinition(UniDataProviderType.Oracle);
            if (oracleDbDefenition == null)
            {
                throw DatabaseDefinitionMissingException.Create(UniDataProviderType.Oracle);
            }

            // The provider is logged in as the admin user. The steps below run in a fixed order:
            // the database must exist before a user can get rights on it, and the tables are
            // created last, once the admin rights are assigned.
            UniDataProviderRDB dataProvider =
                UniDataProviderRDB.NewOracle(oracleDbDefenition, tns, adminUser, adminPassword, driverOptions:options);
            // The bool results of these steps are not checked here.
            dataProvider.CreateNewDatabase(name);
            dataProvider.CreateNewDbUser(dbUser, dbUserPassword);
            dataProvider.AssignDbAdminUser(dbUser, dbUserPassword, name);
            dataProvider.CreateSchema(schema);
            return dataProvider;
        }

        /// <summary>
        /// Creates a new instance of <see cref="UniDataProvider"/> using a specified Oracle TNS connection.
        /// </summary>
        /// <param name="tns">TNS name.</param>
        /// <param name="user">Login username.</param>
        /// <param name="password">Login password.</param>
        /// <returns>A <see cref="UniDataProvider"/> using the with the Oracle TNS open database connection.</returns>
        public static UniDataProvider OpenOracleDb(string tns, string user, string password, params string[] options)
        {
            UniDbDefinition oracleDbDefenition = GetDbDefinition(UniDataProviderType.Oracle);
            if (oracleDbDefenition == null)
            {
                throw DatabaseDefinitionMissingException.Create(UniDataProviderType.Oracle);
            }
            return UniDataProviderRDB.OpenOracle(oracleDbDefenition, tns, user, password, driverOptions: options);
        }

        /// <summary>
        /// Creates a new instance of <see cref="UniDataProvider"/> using a specified Microsoft SQLCE connection.
        /// </summary>
        /// <param name="dbFile">Database file.</param>
        /// <param name="schema">Database schema.</param>
        /// <returns>Database connection.</returns>
        public static UniDataProvider CreateSqlCeDb(string dbFile, UniSchema schema, params string[] options)
        {
            UniDbDefinition sqlCeDbDefenition = GetDbDefinition(UniDataProviderType.SqlCe);
            if (sqlCeDbDefenition == null)
            {
                throw DatabaseDefinitionMissingException.Create(UniDataProviderType.SqlCe);
            }

            UniDataProviderRDB dataProvider = UniDataProviderRDB.NewSqlCe(sqlCeDbDefenition, dbFile, options);
            // File-based engines have no separate database name, so null is passed and the file
            // given to NewSqlCe identifies the database.
            dataProvider.CreateNewDatabase(null);
            dataProvider.CreateSchema(schema);
            return dataProvider;
        }

        /// <summary>
        /// Creates a new instance of <see cref="UniDataProvider"/> using a specified Microsoft SQLCE connection.
        /// </summary>
        /// <param name="dbFile">Database file.</param>
        /// <returns>Database connection.</returns>
        public static UniDataProvider OpenSqlCeDb(string dbFile, params string[] options)
        {
            UniDbDefinition sqlCeDbDefenition = GetDbDefinition(UniDataProviderType.SqlCe);
            if (sqlCeDbDefenition == null)
            {
                throw DatabaseDefinitionMissingException.Create(UniDataProviderType.Oracle);
            }
            return UniDataProviderRDB.OpenSqlCe(sqlCeDbDefenition, dbFile, options);
        }

        /// <summary>
        /// Creates a new instance of <see cref="UniDataProvider"/> using a specified SQLite connection.
        /// </summary>
        /// <param name="dbFile">Database file.</param>
        /// <param name="schema">Database schema.</param>
        /// <returns>Database connection.</returns>
        public static UniDataProvider CreateSQLiteDb(string dbFile, UniSchema schema, params string[] options)
        {
            UniDbDefinition sqLiteDbDefenition = GetDbDefinition(UniDataProviderType.SQLite);
            if (sqLiteDbDefenition == null)
            {
                throw DatabaseDefinitionMissingException.Create(UniDataProviderType.SQLite);
            }

            UniDataProviderRDB dataProvider = UniDataProviderRDB.NewSQLite(sqLiteDbDefenition, dbFile, options);
            // As with SQL Server Compact, the SQLite file itself is the database, so no name is
            // passed.
            dataProvider.CreateNewDatabase(null);
            dataProvider.CreateSchema(schema);
            return dataProvider;
        }

        /// <summary>
        /// Creates a new instance of <see cref="UniDataProvider"/> using a specified SQLite connection.
        /// </summary>
        /// <param name="dbFile">Database file.</param>
        /// <returns>Database connection.</returns>
        public static UniDataProvider OpenSQLiteDb(string dbFile, params string[] options)
        {
            UniDbDefinition sqLiteDbDefenition = GetDbDefinition(UniDataProviderType.SQLite);
            if (sqLiteDbDefenition == null)
            {
                throw DatabaseDefinitionMissingException.Create(UniDataProviderType.Oracle);
            }
            return UniDataProviderRDB.OpenSQLite(sqLiteDbDefenition, dbFile, options);
        }

        /// <summary>
        /// On a <see cref="UniDataProvider"/> being successfully logged in to an available db instance this method can
        /// be used to create a new database within the db instance. The login-in user shall have the corresponding
        /// privilege to perform such task.
        /// </summary>
        /// <param name="server">Server.</param>
        /// <param name="name">Name of the new database.</param>
        /// <param name="schema">Database schema.</param>
        /// <param name="adminUser">Username with administrative privileges.</param>
        /// <param name="adminPassword">Password for <paramref name="adminUser"/>.adminPassword</param>
        /// <param name="dbUser">Username for the new user identifying the database.</param>
        /// <param name="dbUserPassword">Password for <paramref name="dbUser"/>adminPassword</param>
        /// <returns>If the new database could be successfully created.</returns>
        public static UniDataProvider CreateSqlServerDb(string server, string name, UniSchema schema, string adminUser, string adminPassword, string dbUser, string dbUserPassword, params string[] options)
        {
            UniDbDefinition sqlServerDbDefenition = GetDbDefinition(UniDataProviderType.SqlServer);
            if (sqlServerDbDefenition == null)
            {
                throw DatabaseDefinitionMissingException.Create(UniDataProviderType.SqlServer);
            }

            // This follows the same order as the Oracle creation: database, then user, then admin
            // rights, then tables.
            UniDataProviderRDB dataProvider =
                UniDataProviderRDB.NewSqlServer(sqlServerDbDefenition, server, adminUser, adminPassword, options);
            dataProvider.CreateNewDatabase(name);
            dataProvider.CreateNewDbUser(dbUser, dbUserPassword);
            dataProvider.AssignDbAdminUser(dbUser, dbUserPassword, name);
            dataProvider.CreateSchema(schema);
            return dataProvider;
        }

        /// <summary>
        /// Creates a new instance of <see cref="UniDataProvider"/> using a specified SQL Server connection.
        /// </summary>
        /// <param name="server">Server.</param>
        /// <param name="user">Login username.</param>
        /// <param name="password">Login password.</param>
        /// <param name="database">Database.</param>
        /// <returns>A <see cref="UniDataProvider"/> using the specified database connection.</returns>
        public static UniDataProvider OpenSqlServerDb(string server, string user, string password, string database, params string[] options)
        {
            UniDbDefinition sqlServerDbDefenition = GetDbDefinition(UniDataProviderType.SqlServer);
            if (sqlServerDbDefenition == null)
            {
                throw DatabaseDefinitionMissingException.Create(UniDataProviderType.SqlServer);
            }
            return UniDataProviderRDB.OpenSqlServer(sqlServerDbDefenition, server, user, password, database, options);
        }

        /// <summary>
        /// This holds the logical schema of this provider instance.
        /// </summary>
        public UniSchema Schema { get; set; }
    }
}
