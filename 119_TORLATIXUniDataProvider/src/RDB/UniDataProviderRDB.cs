/*
 * Implements the provider contract for relational databases by delegating to an RDBHelper chosen
 * per engine: Oracle, SQL Server Compact, SQLite or SQL Server. The static New factories log in
 * and demand an account that may create databases, create users and grant roles, then move it to
 * AdminDbUser. The Open factories only log in, either from explicit credentials or from an
 * existing connection. Schema work brackets connection use with StartUsing and FinishUsing, and
 * the read schema is cached in Schema and loaded lazily before updates and imports. Collections
 * are read through the helper, either whole or handed on in fixed-size blocks.
 */
using TORLATIX.UniDataProvider.DataCollection;
using TORLATIX.UniDataProvider.RDB;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.UniDataProvider.UniDbTypeMapping;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace TORLATIX.UniDataProvider.RDB
{
    public class UniDataProviderRDB : UniDataProvider
    {
        #region Fields

        /// <summary>
        /// Engine-specific helper that does all the SQL work; only the internal constructor sets
        /// it, so the public one leaves it null.
        /// </summary>
        private RDBHelper m_rdbHelper;
        #endregion Fields
        #region Properties

        internal override DbUserInfo DbUser { get; set; }
        internal override DbUserInfo AdminDbUser { get; set; }

        #endregion Properties
        #region Constructors

        /// <summary>
        /// Succeeds only for a user holding all three privileges; DbUser is then cleared, so the
        /// login is kept only as AdminDbUser.
        /// </summary>
        internal static UniDataProviderRDB NewOracle(UniDbDefinition uniDbDef, string tns, string user, string password, string database = null, params string[] driverOptions)
        {
            UniDataProviderRDB provider = new UniDataProviderRDB(new RDBHelperOracle(uniDbDef));
            if (provider.Login(tns, user, password, database, driverOptions))
            {
                // All three rights are required; missing any one raises MissingPrivilegeException
                // naming CreateDatabase.
                if (provider.DbUser.CanCreateDatabase && provider.DbUser.CanCreateUser && provider.DbUser.CanGrantRole)
                {
                    provider.AdminDbUser = provider.DbUser;
                    provider.DbUser = null;
                }
                else
                {
                    throw MissingPrivilegeException.Create("CreateDatabase");

                }
            }
            else
            {
                // A failed login is reported as an exception, never as a null provider.
                throw OpenProviderFailureException.Create();
            }

            return provider;
        }
        /// <summary>
        /// Opens an existing database without any privilege check.
        /// </summary>
        internal static UniDataProviderRDB OpenOracle(UniDbDefinition uniDbDef, string tns, string user, string password, string database = null, params string[] driverOptions)
        {
            UniDataProviderRDB provider = new UniDataProviderRDB(new RDBHelperOracle(uniDbDef));
            if (!provider.Login(tns, user, password, database, driverOptions))
            {
                throw OpenProviderFailureException.Create();
            }
            return provider;
        }
        internal static UniDataProviderRDB OpenOracle(UniDbDefinition uniDbDef, DbConnection con)
        {
            // The helper is built around the given connection and exposes the connection string
            // parts, which are then passed to Login.
            var helper = new RDBHelperOracle(uniDbDef, con);
            UniDataProviderRDB provider = new UniDataProviderRDB(helper);
            if (!provider.Login(helper.ConStringDatasource, helper.ConStringUser, helper.ConStringPassword, helper.ConStringDatabase, helper.ConStringOptions))
            {
                throw OpenProviderFailureException.Create();
            }
            return provider;
        }

        internal static UniDataProviderRDB NewSqlCe(UniDbDefinition uniDbDef, string dbFile, params string[] options)
        {
            UniDataProviderRDB provider = new UniDataProviderRDB(new RDBHelperSqlCe(uniDbDef));
            // For this file-based engine no user or password is given, so Login takes the trusted
            // path.
            if (provider.Login(dbFile, null, null, null, options))
            {
                if (provider.DbUser.CanCreateDatabase && provider.DbUser.CanCreateUser && provider.DbUser.CanGrantRole)
                {
                    provider.AdminDbUser = provider.DbUser;
                    provider.DbUser = null;
                }
                else
                {
                    throw MissingPrivilegeException.Create("CreateDatabase");

                }
            }
            else
            {
                throw OpenProviderFailureException.Create();
            }
            return provider;
        }
        /// <summary>
        /// Same trusted login on the file, but without the privilege check.
        /// </summary>
        internal static UniDataProviderRDB OpenSqlCe(UniDbDefinition uniDbDef, string dbFile, params string[] options)
        {
            UniDataProviderRDB provider = new UniDataProviderRDB(new RDBHelperSqlCe(uniDbDef));
            if (!provider.Login(dbFile, null, null, null, options))
            {
                throw OpenProviderFailureException.Create();
            }
            return provider;
        }
        internal static UniDataProviderRDB OpenSqlCe(UniDbDefinition uniDbDef, DbConnection con)
        {
            var helper = new RDBHelperSqlCe(uniDbDef, con);
            UniDataProviderRDB provider = new UniDataProviderRDB(helper);
            if (!provider.Login(helper.ConStringDatasource, helper.ConStringUser, helper.ConStringPassword, helper.ConStringDatabase, helper.ConStringOptions))
            {
                throw OpenProviderFailureException.Create();
            }
            return provider;
        }

        internal static UniDataProviderRDB NewSQLite(UniDbDefinition uniDbDef, string dbFile, params string[] options)
        {
            // Same rules as NewSqlCe: a trusted login on the file, then the privilege check.
            UniDataProviderRDB provider = new UniDataProviderRDB(new RDBHelperSQLite(uniDbDef));
            if (provider.Login(dbFile, null, null, null, options))
            {
                if (provider.DbUser.CanCreateDatabase && provider.DbUser.CanCreateUser && provider.DbUser.CanGrantRole)
                {
                    provider.AdminDbUser = provider.DbUser;
                    provider.DbUser = null;
                }
                else
                {
                    throw MissingPrivilegeException.Create("CreateDatabase");

                }
            }
            else
            {
                throw OpenProviderFailureException.Create();
            }
            return provider;
        }

        internal static UniDataProviderRDB OpenSQLite(UniDbDefinition uniDbDef, string dbFile, params string[] options)
        {
            UniDataProviderRDB provider = new UniDataProviderRDB(new RDBHelperSQLite(uniDbDef));
            if (!provider.Login(dbFile, null, null, null, options))
            {
                throw OpenProviderFailureException.Create();
            }
            return provider;
        }
        internal static UniDataProviderRDB OpenSQLite(UniDbDefinition uniDbDef, DbConnection con)
        {
            var helper = new RDBHelperSQLite(uniDbDef, con);
            UniDataProviderRDB provider = new UniDataProviderRDB(helper);
            if (!provider.Login(helper.ConStringDatasource, helper.ConStringUser, helper.ConStringPassword, helper.ConStringDatabase, helper.ConStringOptions))
            {
                throw OpenProviderFailureException.Create();
            }
            return provider;
        }

        /// <summary>
        /// The login is made with a null database name, unlike OpenSqlServer.
        /// </summary>
        internal static UniDataProviderRDB NewSqlServer(UniDbDefinition uniDbDef, string server, string user, string password, params string[] options)
        {
            UniDataProviderRDB provider = new UniDataProviderRDB(new RDBHelperSqlServer(uniDbDef));
            if (provider.Login(server, user, password, null, options))
            {
                if (provider.DbUser.CanCreateDatabase && provider.DbUser.CanCreateUser && provider.DbUser.CanGrantRole)
                {
                    provider.AdminDbUser = provider.DbUser;
                    provider.DbUser = null;
                }
                else
                {
                    throw MissingPrivilegeException.Create("CreateDatabase");
                }
            }
            else
            {
                throw OpenProviderFailureException.Create();
            }
            return provider;
        }
        /// <summary>
        /// A database name is passed here, and no privilege check is made.
        /// </summary>
        internal static UniDataProviderRDB OpenSqlServer(UniDbDefinition uniDbDef, string server, string user, string password, string database, params string[] options)
        {
            UniDataProviderRDB provider = new UniDataProviderRDB(new RDBHelperSqlServer(uniDbDef));
            if (!provider.Login(server, user, password, database, options))
            {
                throw OpenProviderFailureException.Create();
            }
            return provider;
        }
        internal static UniDataProviderRDB OpenSqlServer(UniDbDefinition uniDbDef, DbConnection con)
        {
            var helper = new RDBHelperSqlServer(uniDbDef, con);
            UniDataProviderRDB provider = new UniDataProviderRDB(helper);
            if (!provider.Login(helper.ConStringDatasource, helper.ConStringUser, helper.ConStringPassword, helper.ConStringDatabase, helper.ConStringOptions))
            {
                throw OpenProviderFailureException.Create();
            }
            return provider;
        }

        /// <summary>
        /// Leaves the helper unset; only the factories produce a provider that has one.
        /// </summary>
        public UniDataProviderRDB()
        {

        }
        internal UniDataProviderRDB(RDBHelper rdbHelper)
        {
            m_rdbHelper = rdbHelper;
        }
        #endregion Constructors
        #region Login

        /// <summary>
        /// Uses the trusted login only when user and password are both null or empty; a user or
        /// password given alone goes to the normal login. DbUser is set only on success and
        /// otherwise keeps its previous value.
        /// </summary>
        public override bool Login(string datasource, string user, string password, string database, params string[] options)
        {
            bool connected = false;
            if (string.IsNullOrEmpty(user) && string.IsNullOrEmpty(password))
            {
                // The assignment inside the condition records the outcome for the return value.
                if (connected = m_rdbHelper.LoginTrusted(datasource, database, options))
                {
                    // Here user is null or empty and is passed on as is.
                    DbUser = m_rdbHelper.GetUserInfo(user);
                }
            }
            else
            {
                if (connected = m_rdbHelper.Login(datasource, user, password, database, options))
                {
                    DbUser = m_rdbHelper.GetUserInfo(user);
                }
            }
            return connected;
        }
        #endregion Login
        #region Database

        public override bool CreateNewDatabase(string dbName)
        {
            return m_rdbHelper.CreateDatabase(dbName);
        }
        public override bool CreateNewDbUser(string user, string password)
        {
            return m_rdbHelper.CreateDbUser(user, password);
        }
        /// <summary>
        /// Grants admin rights on dbName, then switches the session to that user. It returns false
        /// if either step fails, and the switch is not tried after a failed grant.
        /// </summary>
        public override bool AssignDbAdminUser(string user, string password, string dbName)
        {
            bool assigned = false;
            if (assigned = m_rdbHelper.AssignDbAdminUser(user, password, dbName))
            {
                assigned = m_rdbHelper.ChangeUser(user, password);
            }
            return assigned;
        }
        #endregion Database
        #region Schema

        public override bool CreateSchema(UniSchema schema)
        {
            // The usage token must be handed back to FinishUsing, which the finally block does.
            var conUsage = m_rdbHelper.StartUsing();
            try
            {
            using (var cmd = m_rdbHelper.Connection.CreateCommand())
            {
                // Tables are created in ascending CreationOrder, and each table's indexes are
                // created right after it.
                foreach (var obj in schema.SchemaObjects.OrderBy(t => t.CreationOrder).ToList())
                {
                    // One command object is reused for every statement, with false passed as the
                    // third argument each time.
                    m_rdbHelper.ExecuteNonQuery(m_rdbHelper.GetCreateTable(obj), cmd, false);

                    foreach (var index in obj.SchemaIndexes)
                    {
                        m_rdbHelper.ExecuteNonQuery(m_rdbHelper.GetCreateIndex(index), cmd, false);
                    }
                }
            }
            }
            finally
            {
                // Also reached if a statement throws, so the usage started above is always finished.
                m_rdbHelper.FinishUsing(conUsage);
            }
            // Reached only when no statement threw, so failure shows up as an exception rather
            // than in the return value.
            return true;
        }
        public override UniSchema GetUniSchema()
        {
            // Stores the read schema in Schema so later calls reuse it.
            return Schema = m_rdbHelper.GetSchema();
        }
        public override bool UpdateSchema(UniSchema newSchema, bool deleteKnowObsoleteObjects = false)
        {
            var conUsage = m_rdbHelper.StartUsing();
            try
            {

            // The current schema is read only when none is cached.
            if (Schema == null)
            {
                GetUniSchema();
            }

            if (deleteKnowObsoleteObjects)
            {
                // Only tables in the current schema whose names appear in
                // newSchema.ObsoleteObjects are passed on for deletion.
                m_rdbHelper.DeleteKnownObsoleteTables(Schema.SchemaObjects.Where(t => newSchema.ObsoleteObjects.Contains(t.Name)));
            }

            // The helper receives both the cached current schema and the new one.
            return m_rdbHelper.UpdateSchema(Schema, newSchema);
            }
            finally
            {
                // Runs even when an update step throws.
                m_rdbHelper.FinishUsing(conUsage);
            }
        }

        #endregion Schema
        #region Import

        public override bool ImportCollection(UniCollection<UniObject> foreignCollection)
        {
            // Schema is loaded first if absent, since the helper takes it together with the
            // foreign collection.
            if (Schema == null)
            {
                GetUniSchema();
            }

            return m_rdbHelper.ImportCollection(Schema, foreignCollection);
        }

        #endregion Import
        #region Objects

        public override int GetObjectCount<TUniObject>(UniCollection<TUniObject> collection)
        {
            // BatchLoad uses this count as the total before any rows arrive.
            return m_rdbHelper.GetObjectCount(collection);
        }
        internal override IEnumerable<TUniObject> GetCollectionObjects<TUniObject>(UniCollection collection, Func<TUniObject, bool> predicate = null)
        {
            // The predicate is handed to the helper unchanged; null means no filter.
            return m_rdbHelper.GetCollectionObjects(collection, predicate);
        }
        public override void GetObjectsInBlocks<TUniObject>(UniCollection<TUniObject> collection, int blockSize, ReceiveBlockHandler<TUniObject> receiveBlockHandler)
        {
            // The rows are handed on in blocks of blockSize; the last call carries the rest and finished = true.
            var block = new List<TUniObject>(blockSize);
            // For example, 25 rows with blockSize 10 give calls of 10, 10 and then 5 with finished
            // true, while 20 rows end with an empty final block. A blockSize of 0 sends every row
            // on its own, and a negative one makes the List constructor throw.
            foreach (TUniObject item in m_rdbHelper.GetCollectionObjects<TUniObject>(collection))
            {
                block.Add(item);
                if (block.Count >= blockSize)
                {
                    receiveBlockHandler(block, false);
                    // A new list is started so the block already handed on is not modified
                    // afterwards.
                    block = new List<TUniObject>(blockSize);
                }
            }
            // Always called exactly once at the end, even for no rows, so the receiver can mark
            // loading complete.
            receiveBlockHandler(block, true);
        }
        #endregion Objects
    }
}
