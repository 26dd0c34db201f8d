namespace TORLATIX.Data
{
    /// <summary>
    /// The database engine a <see cref="ConnectionInfo"/> points at. The callers name the same
    /// engine in several spellings; those stand here as aliases of one value.
    /// </summary>
    public enum DatabaseType
    {
        Unknown = 0,
        SQLite = 1,
        SqlCe = 2,
        MSSQL = 3,
        MSACCESS = 4,
        Oracle = 5,
        Postgres = 6,
        FireBird = 7,
        MySql = 8,
        /// <summary>No engine: the folder of the engine-neutral model files (CSDL).</summary>
        iFM = 9,
        /// <summary>The mobile UltraLite engine, which has no batched updates (the location migration).</summary>
        UltraLite = 10,
        /// <summary>The Pervasive (PSQL) engine and an Esri geodatabase, sources of the data exchange imports.</summary>
        Pervasive = 11,
        Esri = 12,
        /// <summary>A database behind a web service (the login dialog's web service choice); no engine of its own here.</summary>
        MicrosoftWEBService = 13,
        /// <summary>A database reached through an ODBC data source address (a project copy clears its meta service, as for SQLite); no engine of its own here.</summary>
        ODBC_Address = 14,

        // aliases used by the callers
        None = Unknown, NONE = Unknown, UNKNOWN = Unknown, Empty = Unknown, MicrosoftSQLCompact = SqlCe,
        SQLITE = SQLite, Sqlite = SQLite, SqLite = SQLite, SQLITE3 = SQLite, SQLLITE = SQLite, LocalSQLite = SQLite, dbSQLite = SQLite, IsSQLite = SQLite,
        SQLCE = SqlCe, MS_SQL_Compact = SqlCe, SqlCE = SqlCe, SQLCe = SqlCe, MsSqlCe = SqlCe, SqlCe40 = SqlCe, SQLCe40 = SqlCe, SqlCE_4 = SqlCe, SQLCE3 = SqlCe, SqlServerCe = SqlCe, SQLServerCE = SqlCe, SQLSERVERCE = SqlCe, SqlCe35 = SqlCe, SQLCE35 = SqlCe, MSCE = SqlCe, IsSqlCe = SqlCe, sqlce = SqlCe,
        SqlServer = MSSQL, SQLServer = MSSQL, MSSql2000 = MSSQL, MS_SQL_Server = MSSQL, MsSql = MSSQL, MSSql = MSSQL, MsSQL = MSSQL, Mssql = MSSQL, MicrosoftSqlServer = MSSQL, MicrosoftSQLServer = MSSQL, SqlClient = MSSQL, MsSqlServer = MSSQL, MSSQLSERVER = MSSQL, MSSQLServer2012 = MSSQL, SqlServer2000 = MSSQL, SqlServer2005 = MSSQL, SqlServer2012 = MSSQL, SqlServer2014 = MSSQL, MsSQLExpress = MSSQL,
        MSAccess = MSACCESS, AccessDb = MSACCESS, OLEDB = MSACCESS, OleDB = MSACCESS, OleDb = MSACCESS, Access = MSACCESS, ACCESS = MSACCESS, MsAccess = MSACCESS, dbAccess = MSACCESS, MicrosoftAccess = MSACCESS, AccessDB4 = MSACCESS, AccessDB = MSACCESS, Access_2008 = MSACCESS,
        ORACLE = Oracle,
        ULTRALITE = UltraLite,
        PostgreSQL = Postgres,
        CompactDBase = SqlCe, MSSQL_CE = SqlCe,
        // the engine of the delivered project and meta databases (.db3)
        VistaDBTable = SQLite,
        SqliteEf6 = SQLite, MSqlServer = MSSQL, MSSQLSERVER2005 = MSSQL, SqlAzure = MSSQL,
        // no engine could be told (the connection check's failed type)
        ERROR = Unknown,
        // the start value of an export target no database was chosen for yet
        NOTSUPPORTED = Unknown, _Null = Unknown,
    }

    /// <summary>How a connection signs in to its server.</summary>
    public enum AuthenticationType
    {
        None = 0, AuthenticationNone = None,
        Integrated = 1,
        Provider = 2,
        InputNeeded = 3,
        ActiveDirectory = 4,
        FileAccess = 5,
        // a service account and the schema owner's account (the service host's merger jobs)
        SERVICE = 6,
        SCHEMA = 7,
        // the data exchange's sign-ins to external databases
        Username = 8,
        NTLM = 9,
        DistributedNetworkWorkstation = 10,
        Host = 11,

        Unknown = None, NoAuthentication = None, Trusted = Integrated, SQLServer = Provider, SQLServerAccount = Provider, SimplePassword = FileAccess, Windows = Integrated, WindowsSSPI = Integrated, TrustedConnection = Integrated,
        UserAndPassword = Provider, ServerUserAndPassword = Provider, Database = Provider, SQL = Provider, Mixed = Provider, SqlServer = Provider,
        System = Integrated, WinNT = Integrated, NT = Integrated, ActiveDirectory_Password = ActiveDirectory,
        Server = Provider, NONSECURE = None,
        // a project database file under its own password (the file cipher RC2), as VX writes for a new file project
        RC2 = FileAccess,
    }

    /// <summary>The outcome of <see cref="DataConnector.TryConnect"/>.</summary>
    public enum CheckStateType
    {
        NotChecked = 0,
        Success = 1,
        Failed = 2,
        FileNotFound = 3,
        /// <summary>The server answers, but the database cannot be read.</summary>
        Can_Connect_But_NoRead = 4,

        SUCCESS = Success, Succeeded = Success, Connected = Success, CONNECTED = Success, oConnectSucceeded = Success, OpenOk = Success, SucessfulConnected = Success, OK = Success, Ok = Success,
        CannotConnect = Failed,
        NOT_CHECKED = NotChecked,
        // the other versions' names for a database that opens (the file exists and holds its tables)
        Filled = Success, FileExists = Success, Correct = Success, AreOK = Success, CanConnect = Success, Open = Success, Working = Success,
        CheckStateTypeDone = Success, Match = Success, Done = Success, ConnectedOK = Success,
    }

    /// <summary>How a <see cref="DataConnector"/> takes over another connector.</summary>
    public enum CreateMode
    {
        NewConnection = 0,
        UseExistingConnection = 1,
    }
}
