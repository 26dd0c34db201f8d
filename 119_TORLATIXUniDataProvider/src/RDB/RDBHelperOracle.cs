/*
 * Oracle-specific helper that turns schema properties into column DDL, opens and checks
 * connections, reads the logged-in user's roles and privileges into a DbUserInfo, and creates
 * tablespaces and users. A ConWrapper around an OracleConnection is set by the connection
 * constructor, Login or ChangeUser, and later methods reach the connection only through it. Every
 * database method brackets its work with StartUsing and a FinishUsing in a finally block, so the
 * token is returned even when a command throws. Names and passwords are checked by
 * GetDdlIdentifier and GetDdlPassword before they are joined into DDL text, while query values go
 * in as bind parameters.
 */
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.UniDataProvider.UniDbTypeMapping;
using Oracle.DataAccess.Client;
using Oracle.DataAccess.Types;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace TORLATIX.UniDataProvider.RDB
{
    internal class RDBHelperOracle : RDBHelper
    {
        /// <summary>
        /// Static, so it is shared by all instances: the first definition passed to any constructor
        /// is kept and later definitions are ignored.
        /// </summary>
        private static UniDbDefinition _uniDbDefinition = null;
        /// <summary>
        /// Set by the two-argument constructor, Login or ChangeUser; the one-argument constructor
        /// leaves it null until one of the latter two runs.
        /// </summary>
        private ConWrapper<OracleConnection> m_con;

        public RDBHelperOracle(UniDbDefinition definition)
        {
            if (_uniDbDefinition == null)
            {
                _uniDbDefinition = definition;
            }
        }

        public RDBHelperOracle(UniDbDefinition definition, DbConnection con)
        {
            if (_uniDbDefinition == null)
            {
                _uniDbDefinition = definition;
            }

            // The incoming DbConnection must really be an OracleConnection, or this cast throws
            // InvalidCastException.
            m_con = new ConWrapper<OracleConnection>((OracleConnection) con, false);
        }

        public override string ParameterFormat => _uniDbDefinition.ParameterFormat;

        public override string IdentifierFormat => _uniDbDefinition.IdentifierFormat;

        /// <summary>
        /// Matches GetCreateColumnSpec, which writes PRIMARY KEY into the column clause itself.
        /// </summary>
        public override bool HasCreateInlinePrimaryKey => true;
        /// <summary>
        /// Builds one column clause as name, mapped type and nullability; for example a primary-key
        /// property Id mapped to NUMBER({0},{1}) with precision 10 and scale 0 gives the
        /// identifier, then NUMBER(10,0) PRIMARY KEY.
        /// </summary>
        public override string GetCreateColumnSpec(UniSchemaProperty property)
        {
            GetMappedDbType(property, out UniDbMapping mapping, out UniDbType dbType);

            // A property with no mapped database type yields null instead of a clause.
            if (dbType == null) return null;

            string nullable = "NULL";
            // A primary key gets no NULL or NOT NULL word; other columns get NOT NULL when not
            // nullable and NULL otherwise.
            if (property.IsPrimaryKey) { nullable = "PRIMARY KEY"; }
            else if (!property.IsNullable) { nullable = "NOT " + nullable; }
            return GetIdentifierString(property.Name) + " " + GetMappedDbTypeSpec(property, mapping, dbType) + " " + nullable;
        }

        public override void GetMappedDbType(UniSchemaProperty property, out UniDbMapping mapping, out UniDbType dbType)
        {
            // Delegates to the shared base lookup, using the definition held in the static field.
            RDBHelper.GetMappedDbType(_uniDbDefinition, property, out UniDbMapping _mapping, out UniDbType _dbType);
            mapping = _mapping;
            dbType = _dbType;
        }

        /// <summary>
        /// Fills the placeholders of DbSpecificationFormat in the order given by the
        /// comma-separated DbSpecificationParameters, so the parameter names and {0}, {1}… slots
        /// must line up.
        /// </summary>
        public override string GetMappedDbTypeSpec(UniSchemaProperty property, UniDbMapping mapping, UniDbType dbType)
        {
            // A type with no parameter list is used as the format text with no substitution.
            if (string.IsNullOrEmpty(dbType.DbSpecificationParameters))
                return dbType.DbSpecificationFormat;

            string[] specs = dbType.DbSpecificationParameters.Split(',');
            object[] values = new object[specs.Length];
            for (int i = 0; i < specs.Length; ++i)
            {
                // Names are trimmed and lower-cased first, so " Max Length" and "max length" both
                // match.
                switch (specs[i].Trim().ToLowerInvariant())
                {
                    case "max length":
                        values[i] = property.TextMaxLength;
                        break;
                    case "length":
                        values[i] = property.TextMaxLength;
                        break;
                    case "precision":
                        // A mapping precision of zero or more overrides the property's own value;
                        // a negative one falls back to the property.
                        values[i] = (mapping.NumPrecision >= 0) ? mapping.NumPrecision : property.NumPrecision;
                        break;
                    case "scale":
                        values[i] = (mapping.NumScale >= 0) ? mapping.NumScale : property.NumScale;
                        break;
                    case "size":
                        // Size prefers a positive mapping size, then a positive property max
                        // length, then the mapping's max length; with format VARCHAR2({0}),
                        // mapping size 0 and property length 200 the result is VARCHAR2(200).
                        values[i] = (mapping.Size > 0) ? mapping.Size :
                            ((property.TextMaxLength > 0) ? property.TextMaxLength : mapping.TextMaxLength);
                        break;
                    default:
                        // An unknown parameter name leaves its slot null, and string.Format writes
                        // null as an empty string.
                        break;
                }
            }
            return string.Format(dbType.DbSpecificationFormat, values);
        }

        public override ConUseToken StartUsing()
        {
            return m_con.StartUsing();
        }
        public override void FinishUsing(ConUseToken token)
        {
            m_con.FinishUsing(token);
        }

        public override DbConnection Connection => m_con.Connection;

        /// <summary>
        /// Integrated login is not offered for Oracle; callers must use Login with a user and
        /// password.
        /// </summary>
        public override bool LoginTrusted(string datasource, string database, params string[] options)
        {
            throw new NotSupportedException();
        }

        public override bool Login(string datasource, string user, string password, string database, params string[] options)
        {
            var builder = new OracleConnectionStringBuilder();
            builder.DataSource = datasource;
            builder.UserID = user;
            builder.Password = password;
            // Each option is a "key:value" string cut at its first colon, so "Pooling:false" adds
            // key Pooling with value false, and a value may itself contain colons.
            foreach (var item in options)
            {
                // Options whose value is empty (ending in a colon) or ending in -1 are left out of
                // the connection string.
                if (!item.EndsWith(":") && !item.EndsWith("-1"))
                {
                    int indexOfColon = item.IndexOf(":");
                    string key = item.Substring(0, indexOfColon);
                    string value = item.Substring(indexOfColon + 1);
                    builder.Add(key, value);
                }
            }
            var oracle = new OracleConnection(builder.ConnectionString);
            // The wrapper is replaced before the test open, so the new connection stays in place
            // even if Open throws.
            m_con = new ConWrapper<OracleConnection>(oracle, false);
            // Opening and closing at once checks the credentials; a failed open throws, so true is
            // returned only after a successful open.
            m_con.Connection.Open();
            m_con.Connection.Close();
            return true;
        }

        public override DbUserInfo GetUserInfo(string loggedInUser)
        {
            DbUserInfo userInfo = new DbUserInfo
            {
                Username = loggedInUser,
                IsWinLoginUser = string.IsNullOrEmpty(loggedInUser)
            };

            var roles = new List<string>();
            var sysPrivs = new List<string>();
            var objPrivs = new List<string[]>();
            var token = m_con.StartUsing();
            try
            {
            using (var cmd = m_con.Connection.CreateCommand())
            {
                cmd.CommandText = "SELECT GRANTED_ROLE FROM USER_ROLE_PRIVS WHERE USERNAME=:userName";
                // A null user name is sent as DBNull, since the parameter needs a value object.
                cmd.Parameters.Add(new OracleParameter("userName", (object)loggedInUser ?? DBNull.Value));
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        roles.Add(reader.GetString(0));
                    }
                }
                // Parameters are cleared after each query so the next statement's parameter names
                // start fresh on the same command.
                cmd.Parameters.Clear();

                // Role-based queries run only when the user has directly granted roles, since an
                // IN list cannot be empty.
                if (roles.Count > 0)
                {
                    cmd.CommandText = "SELECT GRANTED_ROLE FROM ROLE_ROLE_PRIVS WHERE ROLE IN ("
                                       + AddInListParameters(cmd, roles)
                                       + ")";
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Roles granted to those roles are appended to the same list, so one
                            // level of nested roles is also searched by the next two queries.
                            roles.Add(reader.GetString(0));
                        }
                    }
                    cmd.Parameters.Clear();

                    cmd.CommandText = "SELECT PRIVILEGE FROM ROLE_SYS_PRIVS WHERE ROLE IN ("
                                       + AddInListParameters(cmd, roles)
                                       + ")";
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            sysPrivs.Add(reader.GetString(0));
                        }
                    }
                    cmd.Parameters.Clear();
                    cmd.CommandText = "SELECT OWNER, TABLE_NAME, COLUMN_NAME, PRIVILEGE FROM ROLE_TAB_PRIVS WHERE ROLE IN ("
                                       + AddInListParameters(cmd, roles)
                                       + ")";
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var privInfo = new string[4];
                            for (int i = 0; i < 4; ++i)
                            {
                                // Only COLUMN_NAME (index 2) may be null; a null there marks a
                                // table-level privilege and is kept as null.
                                privInfo[i] = (i == 2 && reader.IsDBNull(i)) ? null : reader.GetString(i);
                            }
                            objPrivs.Add(privInfo);
                        }
                    }
                    cmd.Parameters.Clear();
                }

                // Privileges granted directly to the user are selected with COLUMN_NAME forced to
                // null, so they all count as table-level.
                cmd.CommandText = "SELECT OWNER, TABLE_NAME, null AS COLUMN_NAME, PRIVILEGE FROM USER_TAB_PRIVS";
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var privInfo = new string[4];
                        for (int i = 0; i < 4; ++i)
                        {
                            privInfo[i] = (i == 2 && reader.IsDBNull(i)) ? null : reader.GetString(i);
                        }
                        objPrivs.Add(privInfo);
                    }
                }
                cmd.CommandText = "SELECT PRIVILEGE FROM USER_SYS_PRIVS WHERE USERNAME=:userName";
                cmd.Parameters.Add(new OracleParameter("userName", (object)loggedInUser ?? DBNull.Value));
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        sysPrivs.Add(reader.GetString(0));
                    }
                }
                cmd.Parameters.Clear();
                // Rows are split by whether a column name is present, and only the table-level
                // rows go on to the per-table pass below.
                var colPrivs = objPrivs.Where(t => t[2] != null).ToList();
                objPrivs = objPrivs.Where(t => t[2] == null).ToList();

                // Each system privilege is split into words and matched by whole words; "CREATE
                // ANY TABLE" gives CREATE, ANY, TABLE and sets CanCreateTable, while "CREATE
                // TABLESPACE" has no TABLE word.
                var sysPrivSTs = sysPrivs.Select(t => t.Split(' ')).ToList();
                foreach (var item in sysPrivSTs)
                {
                    // Branches are tried in order and only the first object word found is used for
                    // a privilege.
                    if (item.Any(t => t == "TABLESPACE"))
                    {
                        if (item.Any(t => t == "CREATE")) userInfo.CanCreateDatabase = true;
                        if (item.Any(t => t == "ALTER")) userInfo.CanAlterDatabase = true;
                        if (item.Any(t => t == "DROP")) userInfo.CanDropDatabase = true;
                    }
                    else if (item.Any(t => t == "TABLE"))
                    {
                        if (item.Any(t => t == "CREATE")) userInfo.CanCreateTable = true;
                        if (item.Any(t => t == "ALTER")) userInfo.CanAlterTable = true;
                        if (item.Any(t => t == "DROP")) userInfo.CanDropTable = true;
                        if (item.Any(t => t == "SELECT")) userInfo.CanDoSelectAnyTable = true;
                        if (item.Any(t => t == "INSERT")) userInfo.CanDoInsertAnyTable = true;
                        if (item.Any(t => t == "UPDATE")) userInfo.CanDoUpdateAnyTable = true;
                        if (item.Any(t => t == "DELETE")) userInfo.CanDoDeleteAnyTable = true;
                    }
                    else if (item.Any(t => t == "VIEW"))
                    {
                        if (item.Any(t => t == "CREATE")) userInfo.CanCreateView = true;
                        if (item.Any(t => t == "ALTER")) userInfo.CanAlterView = true;
                        if (item.Any(t => t == "DROP")) userInfo.CanDropView = true;
                    }
                    else if (item.Any(t => t == "USER"))
                    {
                        if (item.Any(t => t == "CREATE")) userInfo.CanCreateUser = true;
                        if (item.Any(t => t == "ALTER")) userInfo.CanAlterUser = true;
                        if (item.Any(t => t == "DROP")) userInfo.CanDropUser = true;
                    }
                    else if (item.Any(t => t == "ROLE"))
                    {
                        if (item.Any(t => t == "GRANT")) userInfo.CanGrantRole = true;
                        if (item.Any(t => t == "CREATE")) userInfo.CanCreateRole = true;
                        if (item.Any(t => t == "ALTER")) userInfo.CanAlterRole = true;
                        if (item.Any(t => t == "DROP")) userInfo.CanDropRole = true;
                    }
                }

                // Table-level privileges are grouped by TABLE_NAME and merged into the entry that
                // userInfo's indexer returns for that name.
                var tablePrivs = objPrivs.GroupBy(t => t[1]);
                foreach (var item in tablePrivs)
                {
                    DbUserInfo.TableInfo ttInfo = userInfo[item.Key];
                    var privs = item.Select(t => t[3].Split(' ')).ToList();
                    // The owner is taken from the first row of the group.
                    ttInfo.Owner = item.First()[0];
                    foreach (var privSet in privs)
                    {
                        // Flags are only ever set to true, so any privilege row naming an action
                        // turns it on for the table.
                        if (privSet.Any(t => t == "ALTER")) ttInfo.CanAlter = true;
                        if (privSet.Any(t => t == "DROP")) ttInfo.CanDrop = true;
                        if (privSet.Any(t => t == "SELECT")) ttInfo.CanDoSelect = true;
                        if (privSet.Any(t => t == "INSERT")) ttInfo.CanDoInsert = true;
                        if (privSet.Any(t => t == "UPDATE")) ttInfo.CanDoUpdate = true;
                        if (privSet.Any(t => t == "DELETE")) ttInfo.CanDoDelete = true;
                    }
                }
            }
            }
            finally
            {
                // Runs whether or not a query failed, so the connection-use token is always
                // returned.
                m_con.FinishUsing(token);
            }

            return userInfo;
        }

        public override bool CreateDatabase(string dbName)
        {
            var token = m_con.StartUsing();
            try
            {
            using (var cmd = m_con.Connection.CreateCommand())
            {
                string tablespaceFolder = string.Empty;
                // The folder of the first data file reported is used as the folder for the new
                // tablespace file.
                cmd.CommandText = "SELECT FILE_NAME FROM dba_data_files";
                using (var reader = cmd.ExecuteReader())
                {
                    reader.Read();
                    tablespaceFolder = System.IO.Path.GetDirectoryName(Convert.ToString(reader[0]));
                }
                // Validates the name before it is placed in DDL; an invalid name throws
                // ArgumentException before anything is created.
                string tablespaceName = GetDdlIdentifier(dbName);
                string dbFileName = System.IO.Path.Combine(tablespaceFolder, dbName);
                // Single quotes in the path are doubled to stay inside the SQL string literal, and
                // the file gets a .dbf suffix; for a name APPDB the file is APPDB.dbf next to the
                // existing data file.
                string commText = "CREATE TABLESPACE " + tablespaceName + " DATAFILE '" + dbFileName.Replace("'", "''") + ".dbf' SIZE 50M EXTENT MANAGEMENT LOCAL AUTOALLOCATE";
                ExecuteNonQuery(commText, cmd, false);
            }
            }
            finally
            {
                m_con.FinishUsing(token);
            }

            return true;
        }

        public override bool CreateDbUser(string user, string password)
        {
            var token = m_con.StartUsing();
            try
            {
                using (var cmd = m_con.Connection.CreateCommand())
                {
                    // The user name must pass identifier checks and the password is double-quoted,
                    // both before the text reaches the server.
                    String User_Create = "CREATE USER " + GetDdlIdentifier(user) + " IDENTIFIED BY " + GetDdlPassword(password) + " ACCOUNT UNLOCK";
                    ExecuteNonQuery(User_Create, cmd, false);
                }
            }
            finally
            {
                m_con.FinishUsing(token);
            }

            return true;
        }

        public override bool AssignDbAdminUser(string user, string password, string dbName)
        {
            var token = m_con.StartUsing();
            try
            {
            using (var cmd = m_con.Connection.CreateCommand())
            {
                string userName = GetDdlIdentifier(user);
                // Sets the password and makes the named tablespace the user's default.
                ExecuteNonQuery("ALTER USER " + userName + " IDENTIFIED BY " + GetDdlPassword(password) + " DEFAULT TABLESPACE " + GetDdlIdentifier(dbName), cmd, false);
                ExecuteNonQuery("GRANT CONNECT TO " + userName, cmd, false);
                ExecuteNonQuery("GRANT DBA TO " + userName, cmd, false);
                ExecuteNonQuery("GRANT AQ_ADMINISTRATOR_ROLE TO " + userName, cmd, false);
                ExecuteNonQuery("GRANT UNLIMITED TABLESPACE TO " + userName, cmd, false);
                // Default roles are set only after CONNECT, DBA and AQ_ADMINISTRATOR_ROLE have
                // been granted, since Oracle accepts only roles already granted to the user here.
                ExecuteNonQuery("ALTER USER " + userName + " DEFAULT ROLE AQ_ADMINISTRATOR_ROLE, CONNECT, DBA", cmd, false);
                ExecuteNonQuery("GRANT CREATE TABLE TO " + userName, cmd, false);
            }
            }
            finally
            {
                m_con.FinishUsing(token);
            }
            return true;
        }

        public override bool ChangeUser(string user, string password)
        {
            // Starts from the current connection string so all other settings carry over, with
            // only the user and password changed.
            var conStrBuilder = new OracleConnectionStringBuilder(m_con.ConnectionString)
            {
                UserID = user,
                Password = password
            };
            var oracle = new OracleConnection(conStrBuilder.ConnectionString);

            // As in Login, the new wrapper is stored before Open, so a failed check still leaves
            // it in place.
            m_con = new ConWrapper<OracleConnection>(oracle, false);
            m_con.Connection.Open();
            m_con.Connection.Close();
            return true;
        }

        /// <summary>
        /// Adds one bind parameter per value and returns their placeholders joined by commas; roles
        /// A and B give ":role0,:role1" with role0 = A and role1 = B.
        /// </summary>
        private static string AddInListParameters(DbCommand cmd, IList<string> values)
        {
            var names = new string[values.Count];
            for (int i = 0; i < values.Count; ++i)
            {
                names[i] = ":role" + i;
                cmd.Parameters.Add(new OracleParameter("role" + i, values[i]));
            }
            return string.Join(",", names);
        }

        /// <summary>
        /// True only for text longer than two characters that begins and ends with a double quote,
        /// has no other double quote and no NUL; a bare pair of quotes, or a quote in the middle,
        /// fails.
        /// </summary>
        private static bool IsQuotedName(string value)
        {
            return value.Length > 2 && value[0] == '"' && value[value.Length - 1] == '"'
                   && value.IndexOf('"', 1) == value.Length - 1 && value.IndexOf('\0') < 0;
        }

        /// <summary>
        /// Accepts a quoted name unchanged, or an unquoted one that starts with a letter and has
        /// only letters, digits, _, $ and #; "APP_DB1" passes while "1DB" or "my-db" throw
        /// ArgumentException.
        /// </summary>
        private static string GetDdlIdentifier(string name)
        {
            if (!string.IsNullOrEmpty(name))
            {
                if (IsQuotedName(name))
                    return name;
                // char.IsLetter and IsLetterOrDigit accept any Unicode letter, not just ASCII.
                if (char.IsLetter(name[0]) && name.All(c => char.IsLetterOrDigit(c) || c == '_' || c == '$' || c == '#'))
                    return name;
            }
            throw new ArgumentException("Invalid Oracle identifier: " + name, nameof(name));
        }

        /// <summary>
        /// An already quoted password is returned as is; any other password without quotes or NUL
        /// is wrapped in double quotes, so abc1 becomes "abc1". Null or empty passwords throw.
        /// </summary>
        private static string GetDdlPassword(string password)
        {
            if (!string.IsNullOrEmpty(password))
            {
                if (IsQuotedName(password))
                    return password;
                if (password.IndexOf('"') < 0 && password.IndexOf('\0') < 0)
                    return "\"" + password + "\"";
            }
            throw new ArgumentException("Invalid Oracle password.", nameof(password));
        }

        public override UniSchema GetSchema()
        {
            UniSchema schema = new UniSchema();
            var token = m_con.StartUsing();
            try
            {
            // Passing three null restrictions asks the provider for the Columns collection with no
            // filter on owner, table or column.
            DataTable oraTable = m_con.Connection.GetSchema("Columns", new string[3]);
            }
            finally
            {
                m_con.FinishUsing(token);
            }
            
            return schema;
        }
    }
}
