/*
 * Connects a shared helper to SQLite: it builds or parses the connection string, generates column
 * and ALTER TABLE text, reads the database schema into a UniSchema, rebuilds tables to change
 * columns, and bulk-inserts a foreign collection. All instances share the static
 * `_uniDbDefinition`, which supplies parameter and identifier formats and type mappings, while
 * each instance owns its own `m_con` wrapper. `m_con` is set only by the two-argument constructor
 * or by Login, so one of them must run before any method that touches the connection. GetSchema
 * and ImportCollection hold a usage token from `m_con` and release it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Data.SqlServerCe;
using System.Linq;
using System.Text;

using TORLATIX.UniDataProvider.Schema;
using TORLATIX.UniDataProvider.DataCollection;
using TORLATIX.UniDataProvider.UniDbTypeMapping;
using System.IO;

namespace TORLATIX.UniDataProvider.RDB
{
    internal class RDBHelperSQLite : RDBHelper
    {
        private class ForeignKeyRef
        {
            public string FKName { get; set; }
            public string FKTable { get; set; }
            public string FKField { get; set; }

            public string ReferToKEYName { get; set; }
            public string ReferToKEYTable { get; set; }
            public string ReferToKEYField { get; set; }

            public string OnUpdateMethod { get; set; }
            public string OnDeleteMethod { get; set; }
        }


        /// <summary>
        /// The column type is compared against these to decide whether a column gets COLLATE
        /// NOCASE.
        /// </summary>
        private static readonly Type STRING_TYPE = typeof(string);
        private static readonly Type GUID_TYPE = typeof(Guid);

        /// <summary>
        /// Static, so every instance reads the same definition. It is assigned only while it is
        /// still null, so the first non-null definition passed to a constructor wins and later ones
        /// are ignored.
        /// </summary>
        private static UniDbDefinition _uniDbDefinition = null;

        /// <summary>
        /// Null until Login or the two-argument constructor runs; the connection members
        /// dereference it without a check.
        /// </summary>
        private ConWrapper<SQLiteConnection> m_con;
        /// <summary>
        /// One shared object, returned by GetUserInfo for every user.
        /// </summary>
        static DbUserInfo _dbUserInfo = new DbUserInfo { IsWinLoginUser = true, CanDoAll = true };

        #region Construct


        /// <summary>
        /// Stores only the definition. The connection is created later by Login.
        /// </summary>
        public RDBHelperSQLite(UniDbDefinition definition)
        {
            if (_uniDbDefinition == null)
            {
                _uniDbDefinition = definition;
            }
        }

        /// <summary>
        /// Wraps an existing connection and copies its settings into the base class properties.
        /// Data source and password are kept separately; user and database stay null, because
        /// SQLite has neither.
        /// </summary>
        public RDBHelperSQLite(UniDbDefinition definition, DbConnection con)
        {
            if (_uniDbDefinition == null)
            {
                _uniDbDefinition = definition;
            }

            m_con = new ConWrapper<SQLiteConnection>((SQLiteConnection)con, true);
            // The builder splits the connection string into keys, so the data source and password
            // can be taken out and the rest kept as options.
            SQLiteConnectionStringBuilder conBulder = new SQLiteConnectionStringBuilder(con.ConnectionString);
            m_con.ConStringDatasource = conBulder.DataSource;
            m_con.ConStringUser = null;
            m_con.ConStringPassword = conBulder.Password;
            m_con.ConStringDatabase = null;

            // Every key except Data Source and Password becomes an option. For example, "Data
            // Source=a.db;Version=3;Pooling=True" yields the options Version=3 and Pooling=True.
            foreach (string key in conBulder.Keys)
            {
                string value = Convert.ToString(conBulder[key]);

                switch (key.ToUpperInvariant())
                {
                    case "DATA SOURCE":
                    case "PASSWORD":
                        break;
                    default:
                        m_con.ConStringOptions.Add(key, value);
                        break;
                }
            }

            this.ConStringDatasource = m_con.ConStringDatasource;
            this.ConStringUser = m_con.ConStringUser;
            this.ConStringPassword = m_con.ConStringPassword;
            this.ConStringDatabase = m_con.ConStringDatabase;
            // Options are flattened to "key:value", the format Login splits on the first colon,
            // for example "Version:3".
            this.ConStringOptions = m_con.ConStringOptions.Select(t => t.Key + ":" + t.Value).ToArray();
        }


        #endregion

        #region DDL / DML



        public override string ParameterFormat
        {
            get { return _uniDbDefinition.ParameterFormat; }
        }

        public override string IdentifierFormat
        {
            get { return _uniDbDefinition.IdentifierFormat; }
        }

        public override bool HasCreateInlinePrimaryKey
        {
            get { return true; }
        }

        public override bool CanAlterColumn
        {
            get { return false; }
        }

        public override bool CanDropConstraint
        {
            get { return false; }
        }


        /// <summary>
        /// Builds one column definition as name, mapped type, optional collation and nullability or
        /// primary key clause. Returns null when the definition has no mapped type for the
        /// property.
        /// </summary>
        public override string GetCreateColumnSpec(UniSchemaProperty property)
        {
            UniDbMapping mapping;
            UniDbType dbType;
            GetMappedDbType(property, out mapping, out dbType);

            if (dbType == null) return null;

            // A primary key is never emitted as NULL; its clause is replaced just below.
            string strNULL = property.IsNullable && !property.IsPrimaryKey ? "NULL" : "NOT NULL";
            // Strings and Guids compare case-insensitively. Login sets BinaryGuid=false, so Guids
            // are stored as text and need this collation too.
            string collate = (dbType.DataType == STRING_TYPE || dbType.DataType == GUID_TYPE) ? "COLLATE NOCASE" : string.Empty;

            // SQLite declares the primary key inline on the column. A table "Orders" with no
            // stored constraint name gives CONSTRAINT PK_Orders PRIMARY KEY, quoted through
            // GetIdentifierString.
            if (property.IsPrimaryKey)
            {
                if (!string.IsNullOrEmpty(property.SchemaObject.PKConstraintName))
                {
                    strNULL = "CONSTRAINT " + GetIdentifierString(property.SchemaObject.PKConstraintName) + " PRIMARY KEY";
                }
                else
                {
                    strNULL = "CONSTRAINT " + GetIdentifierString("PK_" + property.SchemaObject.Name) + " PRIMARY KEY";
                }
            }

            // When collate is empty the result has two spaces in a row, which SQL ignores.
            return GetIdentifierString(property.Name) + " " + GetMappedDbTypeSpec(property, mapping, dbType) + " " + collate + " " + strNULL;
        }


        public override void GetMappedDbType(UniSchemaProperty property, out UniDbMapping mapping, out UniDbType dbType)
        {
            RDBHelper.GetMappedDbType(_uniDbDefinition, property, out mapping, out dbType);
        }

        /// <summary>
        /// Emits one ALTER TABLE ... ADD statement per column, because SQLite adds columns one at a
        /// time. The table name is taken from the first property, so all properties must belong to
        /// the same table. An empty list returns an empty string, since the loop never reads
        /// properties[0].
        /// </summary>
        public override string GetAlterTableAddNewColumns(List<UniSchemaProperty> properties)
        {
            List<string> addColumns = new List<string>(properties.Count);
            properties.ForEach(t =>
            {
                addColumns.Add(GetCreateColumnSpec(t));
            });

            StringBuilder strSB = new StringBuilder();

            foreach (string addColumn in addColumns)
            {
                strSB.AppendLine("ALTER TABLE " + GetIdentifierString(properties[0].SchemaObject.Name) + " ADD " + addColumn + ";");
            }

            return strSB.ToString();
        }

        #endregion

        #region LoginInfo

        /// <summary>
        /// Start and finish are delegated to the wrapper. Every token taken here should be returned
        /// through FinishUsing.
        /// </summary>
        public override ConUseToken StartUsing()
        {
            return m_con.StartUsing();
        }

        public override void FinishUsing(ConUseToken token)
        {
            m_con.FinishUsing(token);
        }

        public override DbConnection Connection
        {
            get { return m_con.Connection; }
        }

        /// <summary>
        /// SQLite has no server accounts, so a trusted login is just Login with no user and no
        /// password.
        /// </summary>
        public override bool LoginTrusted(string datasource, string database, params string[] options)
        {
            return Login(datasource, null, null, database, options);
        }

        /// <summary>
        /// Builds a new connection string and wrapper, replacing any earlier `m_con`. The user and
        /// database arguments are ignored. Only a non-empty password is added to the connection
        /// string.
        /// </summary>
        public override bool Login(string datasource, string user, string password, string database, params string[] options)
        {
            SQLiteConnectionStringBuilder connectionStringBuilder = new SQLiteConnectionStringBuilder();

            connectionStringBuilder.DataSource = datasource;

            if (!string.IsNullOrEmpty(password))
            {
                connectionStringBuilder.Password = password;
            }

            foreach (string item in options)
            {
                // Options whose value is empty or -1 are treated as unset. For example, "Pooling:"
                // and "Default Timeout:-1" are both skipped.
                if (item.EndsWith(":") || item.EndsWith("-1")) continue;

                // Splits on the first colon, so "Journal Mode:WAL" gives the key "Journal Mode"
                // and the value "WAL". An item with no colon gives pos -1, and Substring then
                // throws ArgumentOutOfRangeException.
                int pos = item.IndexOf(":");
                string key = item.Substring(0, pos);
                string val = item.Substring(pos + 1);
                connectionStringBuilder.Add(key, val);
            }

            // These defaults apply only when the options did not already set the key: database
            // version 3, Guids stored as text, and UTF-16 text encoding.
            if (!connectionStringBuilder.ContainsKey("Version")) connectionStringBuilder.Add("Version", 3);
            if (!connectionStringBuilder.ContainsKey("BinaryGuid")) connectionStringBuilder.Add("BinaryGuid", false);
            if (!connectionStringBuilder.ContainsKey("UseUTF16Encoding")) connectionStringBuilder.Add("UseUTF16Encoding", true);

            SQLiteConnection con = new SQLiteConnection(connectionStringBuilder.ConnectionString, true);

            m_con = new ConWrapper<SQLiteConnection>(con, true);

            // The connection is opened and closed only when the file already exists, which tests
            // the connection string against it. A missing file is not created here (CreateDatabase
            // does that), and Login still returns true.
            if (File.Exists(datasource))
            {
                m_con.Connection.Open();
                m_con.Connection.Close();
            }

            return true;

        }

        public override DbUserInfo GetUserInfo(string loggedInUser)
        {
            return _dbUserInfo;
        }

        /// <summary>
        /// With a null name the file path is read from the current connection string, so Login or
        /// the connection constructor must have run first.
        /// </summary>
        public override bool CreateDatabase(string dbName)
        {
            if (dbName == null)
            {
                SQLiteConnectionStringBuilder builder = new SQLiteConnectionStringBuilder(m_con.ConnectionString);
                dbName = builder.DataSource;
            }

            System.Data.SQLite.SQLiteConnection.CreateFile(dbName);

            return true;
        }

        public override bool CreateDbUser(string user, string password)
        {
            // not supported
            return true;
        }

        public override bool AssignDbAdminUser(string user, string password, string dbName)
        {
            // not supported
            return true;
        }

        /// <summary>
        /// Switching users means nothing for SQLite, so this does nothing and reports success.
        /// </summary>
        public override bool ChangeUser(string user, string password)
        {
            return true;
        }


        #endregion

        #region Schema


        /// <summary>
        /// Runs three catalog queries (columns, indexes, foreign keys) into DataTables. It then
        /// builds one UniSchemaObject per table from the column rows and attaches the indexes,
        /// primary key and foreign key details.
        /// </summary>
        public override UniSchema GetSchema()
        {
            UniSchema schema = new UniSchema();

            var conToken = m_con.StartUsing();
            try
            {

            DataTable dtColumn = new DataTable();
            DataTable dtIndex = new DataTable();
            DataTable dtForeignKeys = new DataTable();

            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(
@"SELECT m.name AS TableName, tableInfo.* FROM sqlite_master AS m, pragma_table_info(m.name) AS tableInfo WHERE m.type = 'table' AND NOT m.name LIKE 'sqlite_%'",
            m_con.Connection))
            {
                adapter.Fill(dtColumn);
            }

            // One row per indexed column. Automatic indexes, named sqlite_autoindex_..., are
            // filtered out by the name test.
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(
@"SELECT m.tbl_name AS TableName, il.name AS IndexName, il.[unique] AS IsUnique, ii.name AS ColumnName" +
@" FROM sqlite_master AS m, pragma_index_list(m.name) AS il, pragma_index_info(il.name) AS ii" +
@" WHERE NOT il.name LIKE 'sqlite_%' ORDER BY m.tbl_name, il.name",
            m_con.Connection))
            {
                adapter.Fill(dtIndex);
            }

            // One row per column of each foreign key, with the ON UPDATE and ON DELETE rules as
            // SQLite reports them.
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(
@"SELECT m.tbl_name AS FromTable, fk.[from] AS FromColumn, fk.[table] AS ToTable, fk.[to] AS ToColumn, fk.on_update AS UpdateRule, fk.on_delete AS DeleteRule" +
@" FROM sqlite_master AS m, pragma_foreign_key_list(m.name) AS fk",
            m_con.Connection))
            {
                adapter.Fill(dtForeignKeys);
            }

            using (SQLiteCommand cmd = m_con.Connection.CreateCommand())
            {
                // Each table name is passed only once, because the column rows repeat it for every
                // column.
                this.ApplyKnownSchemaType(schema, cmd, 
                    dtColumn.AsEnumerable().Select(t=> t.Field<String>("TableName")).Distinct());
            }

            Dictionary<String, ConstraintColumn<string, string>> pkInfo =
                dtColumn.AsEnumerable().Where(t => t.Field<long>("pk") == 1)
                .ToDictionary(t => t.Field<String>("TableName"), t => new ConstraintColumn<string, string>(t.Field<String>("name"), "PK_" + t.Field<String>("TableName")));

            // Maps table to index to column list, for example Orders → {IX_Code: [Code, Region]}.
            // The non-unique map below is built the same way.
            Dictionary<String, Dictionary<string, List<String>>> uniqueIndexInfo =
                dtIndex.AsEnumerable().Where(t => t.Field<long>("IsUnique") == 1).GroupBy(t => t.Field<String>("TableName")).
                ToDictionary(t => t.Key, t => t.GroupBy(x => x.Field<String>("IndexName")).ToDictionary(x=> x.Key, x => x.Select(y=> y.Field<String>("ColumnName")).ToList()));

            Dictionary<String, Dictionary<string, List<String>>> normalIndexInfo =
                dtIndex.AsEnumerable().Where(t => t.Field<long>("IsUnique") == 0).GroupBy(t => t.Field<String>("TableName")).
                ToDictionary(t => t.Key, t => t.GroupBy(x => x.Field<String>("IndexName")).ToDictionary(x => x.Key, x => x.Select(y => y.Field<String>("ColumnName")).ToList()));


            // Names are made up as FK_<from>_<to>, so two foreign keys between the same pair of
            // tables get the same name.
            List<ForeignKeyRef> allForeignKeyRefs = dtForeignKeys.AsEnumerable().Select(t =>
               new ForeignKeyRef()
               {
                   FKTable = t.Field<String>("FromTable"),
                   FKField = t.Field<String>("FromColumn"),
                   FKName = "FK_" + t.Field<String>("FromTable") + "_" + t.Field<String>("ToTable"),

                   ReferToKEYTable = t.Field<String>("ToTable"),
                   ReferToKEYField = t.Field<String>("ToColumn"),
                   ReferToKEYName = "PK_" + t.Field<String>("ToTable"),

                   OnUpdateMethod = t.Field<String>("UpdateRule"),
                   OnDeleteMethod = t.Field<String>("DeleteRule"),
               }
            ).ToList();

            foreach (IGrouping<string, DataRow> grp in dtColumn.AsEnumerable().GroupBy(t => t.Field<String>("TableName")))
            {
                UniSchemaObject schemaObject = new UniSchemaObject(schema, grp.Key);
                Dictionary<String, List<String>> indexInfo;

                if (uniqueIndexInfo.TryGetValue(grp.Key, out indexInfo))
                {
                    foreach (var v in indexInfo)
                    {
                        UniSchemaIndex uniSchemaIndex = new UniSchemaIndex(schemaObject, v.Key);
                        uniSchemaIndex.IsUnique = true;
                        uniSchemaIndex.PropertyNames.AddRange(v.Value);
                        schemaObject.SchemaIndexes.Add(uniSchemaIndex);
                    }
                }

                if (normalIndexInfo.TryGetValue(grp.Key, out indexInfo))
                {
                    foreach (var v in indexInfo)
                    {
                        UniSchemaIndex uniSchemaIndex = new UniSchemaIndex(schemaObject, v.Key);
                        uniSchemaIndex.IsUnique = false;
                        uniSchemaIndex.PropertyNames.AddRange(v.Value);
                        schemaObject.SchemaIndexes.Add(uniSchemaIndex);
                    }
                }

                // Keyed by the referencing column. A column that appears in more than one foreign
                // key row makes ToDictionary throw ArgumentException.
                Dictionary<String, ForeignKeyRef> fkInfo =
                    allForeignKeyRefs.Where(t=> t.FKTable == grp.Key).ToDictionary(t => t.FKField, t => t);

                ConstraintColumn<string, string> pk;
                // pk stays null for a table without a primary key. The null-conditional below then
                // compares against null, so no column is marked.
                pkInfo.TryGetValue(grp.Key, out pk);

                foreach (var row in grp.OrderBy(t => t.Field<long>("cid")))
                {
                    UniSchemaProperty schemaProperty = new UniSchemaProperty(schemaObject, row.Field<String>("name"));

                    // The assignment sets IsPrimaryKey, and its result drives the test.
                    if (schemaProperty.IsPrimaryKey = schemaProperty.Name == pk?.COLUMN_NAME)
                    {
                        schemaObject.PKConstraintName = pk.CONSTRAINT_NAME;
                    }

                    // -1 means the declared type gave no size.
                    int precision = -1, scale = -1, textMaxLength = -1;

                    string dbType = row.Field<String>("type");

                    // Splits the size out of the declared type. "DECIMAL(10, 2)" gives type
                    // DECIMAL, precision 10 and scale 2. "VARCHAR(50)" gives text length 50.
                    // "INTEGER" leaves all three at -1. A non-numeric size makes Convert.ToInt32
                    // throw, and three or more values are ignored.
                    if (dbType.IndexOf("(") > 0)
                    {
                        string strValued = dbType.Substring(dbType.IndexOf("(") + 1);
                        strValued = strValued.Substring(0, strValued.LastIndexOf(")"));

                        dbType = dbType.Substring(0, dbType.IndexOf("("));

                        string[] values = strValued.Split(',').Select(t => t.Trim()).ToArray();
                        if (values.Length == 1)
                        {
                            textMaxLength = Convert.ToInt32(values[0]);
                        }
                        else if (values.Length == 2)
                        {
                            precision = Convert.ToInt32(values[0]);
                            scale = Convert.ToInt32(values[1]);
                        }
                    }

                    schemaProperty.NumPrecision = precision;
                    schemaProperty.NumScale = scale;
                    schemaProperty.TextMaxLength = textMaxLength;

                    // When the base mapping reports a long-text type, the length is reset to -1,
                    // so no size is applied.
                    schemaProperty.DataType = GetDotNetType(dbType, -1, schemaProperty.NumPrecision, schemaProperty.NumScale, schemaProperty.TextMaxLength, out bool isLongText);
                    if (isLongText) schemaProperty.TextMaxLength = -1;

                    // Primary key columns are always non-nullable, whatever their notnull flag
                    // says.
                    schemaProperty.IsNullable = !schemaProperty.IsPrimaryKey && row.Field<long>("notnull") == 0;


                    ForeignKeyRef fk;
                    if (fkInfo.TryGetValue(schemaProperty.Name, out fk))
                    {
                        // Only CASCADE and SET NULL are mapped. Any other rule, such as RESTRICT
                        // or SET DEFAULT, becomes NoAction.
                        UniSchemaOnUpdateOrDeleteAction onUpdateAction = UniSchemaOnUpdateOrDeleteAction.NoAction,
                            onDeleteAction = UniSchemaOnUpdateOrDeleteAction.NoAction;

                        if (fk.OnUpdateMethod == "CASCADE")
                        {
                            onUpdateAction = UniSchemaOnUpdateOrDeleteAction.Cascade;
                        }
                        else if (fk.OnUpdateMethod == "SET NULL")
                        {
                            onUpdateAction = UniSchemaOnUpdateOrDeleteAction.SetNull;
                        }

                        if (fk.OnDeleteMethod == "CASCADE")
                        {
                            onDeleteAction = UniSchemaOnUpdateOrDeleteAction.Cascade;
                        }
                        else if (fk.OnDeleteMethod == "SET NULL")
                        {
                            onDeleteAction = UniSchemaOnUpdateOrDeleteAction.SetNull;
                        }

                        schemaProperty.IsForeignKey = true;
                        schemaProperty.FKConstraintName = fk.FKName;
                        schemaProperty.RefersToObjectName = fk.ReferToKEYTable;
                        schemaProperty.RefersToPropertyName = fk.ReferToKEYField;
                        schemaProperty.RefOnUpdateAction = onUpdateAction;
                        schemaProperty.RefOnDeleteAction = onDeleteAction;
                    }

                    schemaObject.SchemaProperties.Add(schemaProperty);
                }

                schema.SchemaObjects.Add(schemaObject);

            }

            }
            finally
            {
                // Releasing the token in finally returns it even when a query or a parse fails.
                m_con.FinishUsing(conToken);
            }

            schema.AutoSetCreationOrder();

            return schema;
        }

        #endregion

        /// <summary>
        /// The command must be a SQLiteCommand; any other type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public override void RecreateTableAndCopyData(UniSchemaObject schemaObject, DbCommand cmd)
        {
            ChangeFieldType(schemaObject, (SQLiteCommand)cmd);
        }


        #region Helper private

        /// <summary>
        /// Rebuilds a table to match curSchemaObject. It creates the new table under a temporary
        /// name, copies the data, drops the old table, renames the new one, and then recreates the
        /// indexes.
        /// </summary>
        private void ChangeFieldType(UniSchemaObject curSchemaObject, SQLiteCommand cmd)
        {
            string tableName = GetIdentifierString(curSchemaObject.Name);

            string tempTableName = "tmp";
            // Uses the first tmpN whose name is not already in the schema. If tmp0 exists, tmp1 is
            // used. If all 100000 names are taken, the name stays the unquoted "tmp".
            for (int i = 0; i < 100000; i++)
            {
                if (!curSchemaObject.Schema.SchemaObjects.Any(t => t.Name == string.Format("{0}{1}", tempTableName, i)))
                {
                    tempTableName = GetIdentifierString(string.Format("{0}{1}", tempTableName, i));
                    break;
                }
            }


            // The column list comes from the new definition. Any column in it that is missing from
            // the old table makes the INSERT ... SELECT fail, and the catch block then rolls back.
            string strColumns = string.Join(",", curSchemaObject.SchemaProperties.Select(t => GetIdentifierString(t.Name)));

            cmd.CommandText = "PRAGMA foreign_keys=OFF";
            cmd.ExecuteNonQuery();

            cmd.CommandText = "BEGIN TRANSACTION";
            cmd.ExecuteNonQuery();
            try
            {

            cmd.CommandText = GetCreateTable(curSchemaObject);
            // The text replacement relies on GetCreateTable starting with exactly "CREATE TABLE "
            // followed by the quoted name. If it does not, the table would be created under the
            // original name and fail because that table already exists.
            cmd.CommandText = cmd.CommandText.Replace("CREATE TABLE " + tableName, "CREATE TABLE " + tempTableName);
            cmd.ExecuteNonQuery();
            cmd.CommandText = "INSERT INTO " + tempTableName + " (" + strColumns + ") SELECT " + strColumns + " FROM " + tableName;
            cmd.ExecuteNonQuery();
            // Dropping the table also drops its indexes, which is why they are recreated after the
            // rename.
            cmd.CommandText = "DROP TABLE " + tableName;
            cmd.ExecuteNonQuery();
            cmd.CommandText = "ALTER TABLE " + tempTableName + " RENAME TO " + tableName;
            cmd.ExecuteNonQuery();

            if (curSchemaObject.SchemaIndexes.Any())
            {
                // All index statements are joined with semicolons and run as one command text.
                var createIndexes = curSchemaObject.SchemaIndexes.Aggregate(new StringBuilder(), (sb, index) => sb.Append(GetCreateIndex(index) + ";"));

                cmd.CommandText = createIndexes.ToString();
                cmd.ExecuteNonQuery();
            }

            cmd.CommandText = "COMMIT TRANSACTION";
            cmd.ExecuteNonQuery();
            }
            catch
            {
                // Rolls back, then turns foreign keys back on in finally even if the rollback
                // fails, and rethrows the original exception.
                try
                {
                    cmd.CommandText = "ROLLBACK TRANSACTION";
                    cmd.ExecuteNonQuery();
                }
                finally
                {
                    cmd.CommandText = "PRAGMA foreign_keys=ON";
                    cmd.ExecuteNonQuery();
                }
                throw;
            }

            cmd.CommandText = "PRAGMA foreign_keys=ON";
            cmd.ExecuteNonQuery();

        }

        #endregion


        /// <summary>
        /// Copies every row of a collection from another source into the table of the same name in
        /// this database. Only fields that exist both in the collection and in the target schema
        /// are copied.
        /// </summary>
        public override bool ImportCollection(UniSchema schema, UniCollection<UniObject> foreignCollection)
        {
            List<string> allSelectedFieldNames = foreignCollection.CollectionProperties.Select(t => t.Name).ToList();
            // If no table in the schema has this name, FirstOrDefault returns null and the next
            // line throws NullReferenceException.
            var collectionSchema = schema.SchemaObjects.FirstOrDefault(t => t.Name == foreignCollection.SchemaObject.Name);
            var collectionSchemaPropertyNames = collectionSchema.SchemaProperties.Select(t => t.Name).ToList();

            // Keeps the collection's fields that the target table also has, and narrows the
            // collection to just those before loading.
            var allSelecteddataFieldNames = allSelectedFieldNames.Where(t => collectionSchemaPropertyNames.Contains(t)).ToList();

            foreignCollection.Select(allSelecteddataFieldNames);

            if (!foreignCollection.IsLoaded)
            {
                foreignCollection.Load();
            }

            // An empty collection returns true without opening a transaction.
            if (foreignCollection.Count == 0) return true;


            // Pairs each target column position with the field's position in the collection. With
            // table columns [Id, Name, Price] and collection fields [Name, Extra, Id], the map is
            // (0,2),(1,0), and Price is left out.
            var indexMap = new List<KeyValuePair<int, int>>();
            for (int i = 0; i < collectionSchemaPropertyNames.Count; i++)
            {
                var name = collectionSchemaPropertyNames[i];

                if (allSelecteddataFieldNames.Contains(name))
                {
                    var foreignIndex = allSelectedFieldNames.IndexOf(name);
                    indexMap.Add(new KeyValuePair<int, int>(i, foreignIndex));
                }
            }

            var conToken = m_con.StartUsing();
            try
            {

            // All rows go in under one transaction. If any insert throws, the transaction is
            // disposed without Commit and none of the rows are kept.
            using (SQLiteTransaction tran = m_con.Connection.BeginTransaction())
            {
                using (SQLiteCommand cmd = m_con.Connection.CreateCommand())
                {
                    // The table and column names are quoted, as elsewhere in this class.
                    cmd.CommandText = "INSERT INTO " + GetIdentifierString(foreignCollection.SchemaObject.Name) + "(";
                    // Columns follow the table's order, while each parameter is named after the
                    // collection index. The example above gives (Id,Name) VALUES (@p2,@p0).
                    cmd.CommandText += string.Join(",", indexMap.Select(t => GetIdentifierString(collectionSchemaPropertyNames[t.Key])));
                    cmd.CommandText += ") VALUES (";
                    cmd.CommandText += string.Join(",", indexMap.Select(t => string.Format("@p{0}", t.Value)));
                    cmd.CommandText += ")";

                    foreach (UniObject item in foreignCollection)
                    {
                        object[] values = item.GetRawValues();

                        // Parameters are created on the first row only. Later rows just overwrite
                        // their values, so one command text serves every insert.
                        if (cmd.Parameters.Count < 1)
                        {
                            indexMap.ForEach(mapIndex =>
                            {
                                cmd.Parameters.AddWithValue(string.Format("@p{0}", mapIndex.Value), values[mapIndex.Value]);
                            });
                        }
                        else
                        {
                            indexMap.ForEach(mapIndex =>
                            {
                                cmd.Parameters[string.Format("@p{0}", mapIndex.Value)].Value = values[mapIndex.Value];
                            });
                        }

                        cmd.ExecuteNonQuery();
                    }
                }

                tran.Commit();
            }

            }
            finally
            {
                this.m_con.FinishUsing(conToken);
            }

            // Success always returns true; failures surface as exceptions.
            return true;
        }
    }
}
