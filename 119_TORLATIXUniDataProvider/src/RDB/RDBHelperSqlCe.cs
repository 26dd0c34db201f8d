/*
 * Adapts the RDB helper to SQL Server Compact database files. It builds connections from a data
 * source, a password and key:value options, and writes the column and foreign key DDL text. It
 * also reads a database's tables, indexes and foreign keys back into a UniSchema. The connection
 * comes either from a DbConnection handed to the constructor or from Login, and is held in one
 * ConWrapper that StartUsing, FinishUsing, Connection, GetSchema, CreateDatabase and
 * AfterUpdateSchema all use. Type mapping and name formats come from a UniDbDefinition kept in a
 * static field that every instance shares.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.UniDataProvider.UniDbTypeMapping;
using System;
using System.Data.Common;
using System.Data;
using System.Data.SqlServerCe;

namespace TORLATIX.UniDataProvider.RDB
{
    /// <summary>
    /// SQL Server Compact helper. It has no server, user or catalog, so the user-related members
    /// only return fixed results.
    /// </summary>
    internal class RDBHelperSqlCe : RDBHelper
    {
        /// <summary>
        /// Shared by all instances and set only by the first constructor call that finds it null. A
        /// later instance built with another definition still maps types and formats names with the
        /// first one.
        /// </summary>
        static UniDbDefinition _uniDbDefinition;

        /// <summary>
        /// Null after the definition-only constructor until Login assigns it, so connection members
        /// need Login or the connection constructor first.
        /// </summary>
        ConWrapper<SqlCeConnection> m_con;
        public RDBHelperSqlCe(UniDbDefinition definition)
        {
            if (_uniDbDefinition == null)
            {
                _uniDbDefinition = definition;
            }
        }
        /// <summary>
        /// Wraps an existing SqlCe connection and splits its connection string into the base
        /// class's ConString fields, so Login can rebuild an equal string from them.
        /// </summary>
        public RDBHelperSqlCe(UniDbDefinition definition, DbConnection con) : base()
        {
            if (_uniDbDefinition == null)
            {
                _uniDbDefinition = definition;
            }

            // The builder parses the connection string once; data source and password are taken
            // out as their own fields.
            var sqlCeConStrBuilder = new SqlCeConnectionStringBuilder(con.ConnectionString);
            m_con = new ConWrapper<SqlCeConnection>((SqlCeConnection)con, true);

            m_con.ConStringDatasource = sqlCeConStrBuilder.DataSource;
            // User and database stay null because a Compact database is a single file with no
            // login name or catalog.
            m_con.ConStringUser = null;
            m_con.ConStringPassword = sqlCeConStrBuilder.Password;
            m_con.ConStringDatabase = null;
            // Every other key is kept as an option, compared case-insensitively through
            // ToUpperInvariant, so "Data Source" and "data source" are both excluded.
            foreach (string key in sqlCeConStrBuilder.Keys)
            {
                var value = Convert.ToString(sqlCeConStrBuilder[key]);
                var keyUpper = key.ToUpperInvariant();
                if (keyUpper != "DATA SOURCE" && keyUpper != "PASSWORD")
                {
                    m_con.ConStringOptions.Add(key, value);
                }
            }

            ConStringDatasource = m_con.ConStringDatasource;
            ConStringUser = m_con.ConStringUser;
            ConStringPassword = m_con.ConStringPassword;
            ConStringDatabase = m_con.ConStringDatabase;
            // Options are stored as "key:value" strings, the same form Login splits at the first
            // colon, e.g. Encrypt with value True becomes "Encrypt:True".
            ConStringOptions = m_con.ConStringOptions.Select(t => t.Key + ":" + t.Value).ToArray();
        }

        public override string ParameterFormat => _uniDbDefinition.ParameterFormat;

        public override string IdentifierFormat => _uniDbDefinition.IdentifierFormat;

        /// <summary>
        /// True because GetCreateColumnSpec writes the primary key constraint inline in the key
        /// column's own definition.
        /// </summary>
        public override bool HasCreateInlinePrimaryKey => true;

        /// <summary>
        /// Builds one column definition: quoted name, mapped type spec, then either a named PRIMARY
        /// KEY constraint or NULL / NOT NULL.
        /// </summary>
        public override string GetCreateColumnSpec(UniSchemaProperty property)
        {
            GetMappedDbType(property, out var mapping, out var dbtype);
            // A null result means the property has no mapped database type, and callers get no
            // column text for it.
            if (dbtype == null) return null;
            // A key column gets no NULL or NOT NULL text; only the constraint clause replaces this
            // default.
            string pkAndNullStr = "NULL";
            if (property.IsPrimaryKey)
            {
                if (!String.IsNullOrEmpty(property.SchemaObject.PKConstraintName))
                {
                    pkAndNullStr = "CONSTRAINT " + GetIdentifierString(property.SchemaObject.PKConstraintName) + " PRIMARY KEY";
                }
                else
                {
                    // Without an explicit constraint name the key is named from the table, e.g.
                    // table Customer gives PK_Customer.
                    pkAndNullStr = "CONSTRAINT " + GetIdentifierString("PK_" + property.SchemaObject.Name) + " PRIMARY KEY";
                }
            }
            else
            {
                if (!property.IsNullable)
                    pkAndNullStr = "NOT " + pkAndNullStr;
            }

            return GetIdentifierString(property.Name) + " " + GetMappedDbTypeSpec(property, mapping, dbtype) + " " + pkAndNullStr;
        }

        /// <summary>
        /// Returns a named FOREIGN KEY constraint clause from the property's column to
        /// refToObject(refToProperty), followed by any ON DELETE and ON UPDATE clauses.
        /// </summary>
        public override string GetCreateForeignKey(UniSchemaProperty property, string refToObject, string refToProperty, UniSchemaOnUpdateOrDeleteAction onUpdateAction = UniSchemaOnUpdateOrDeleteAction.NoAction, UniSchemaOnUpdateOrDeleteAction onDeleteAction = UniSchemaOnUpdateOrDeleteAction.NoAction, string name = null)
        {
            if (name == null)
            {
                // The default name joins both table names, e.g. Orders referencing Customers gives
                // FK_Orders_Customers.
                name = "FK_" + property.SchemaObject.Name + "_" + refToObject;
            }
            var fkNameString = GetIdentifierString(name);
            var propertyString = GetIdentifierString(property.Name);
            var refToPropertyString = GetIdentifierString(refToProperty);
            var reftoObjectString = GetIdentifierString(refToObject);
            string onDelete = string.Empty;
            string onUpdate = string.Empty;
            // A NoAction action leaves its clause empty.
            if (onDeleteAction != UniSchemaOnUpdateOrDeleteAction.NoAction)
            {
                onDelete = GenerateActionString(onDeleteAction, ON_DELETE);
            }
            if (onUpdateAction != UniSchemaOnUpdateOrDeleteAction.NoAction)
            {
                onUpdate = GenerateActionString(onUpdateAction, ON_UPDATE);
            }
            return "CONSTRAINT " + fkNameString + " FOREIGN KEY (" + propertyString + ") REFERENCES " + reftoObjectString + "(" + refToPropertyString + ")" + onDelete + onUpdate;
        }

        /// <summary>
        /// Both mapping calls pass the shared static definition to the base class's lookup.
        /// </summary>
        public override void GetMappedDbType(UniSchemaProperty property, out UniDbMapping mapping, out UniDbType dbType)
        {
            GetMappedDbType(_uniDbDefinition, property, out mapping, out dbType);
        }
        public override Type GetDotNetType(string dbTypeName, int dbType, int precision, int scale, int size, out bool useMaxSize)
        {
            return GetDotNetType(_uniDbDefinition, dbTypeName, dbType, precision, scale, size, out useMaxSize);
        }

        /// <summary>
        /// Token-based use of the wrapped connection; each StartUsing is paired with a FinishUsing,
        /// as GetSchema does in its finally block.
        /// </summary>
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
        /// Trusted login is an ordinary Login with no user or password, so no password is put into
        /// the connection string.
        /// </summary>
        public override bool LoginTrusted(string datasource, string database, params string[] options)
        {
            return Login(datasource, null, null, database, options);
        }
        /// <summary>
        /// Builds a new connection string and replaces m_con. It always returns true; only an
        /// existing file is actually opened.
        /// </summary>
        public override bool Login(string datasource, string user, string password, string database, params string[] options)
        {
            var connectionStringBuilder = new SqlCeConnectionStringBuilder();
            connectionStringBuilder.DataSource = datasource;
            // An empty or null password is left out of the string entirely.
            if (!String.IsNullOrEmpty(password))
                connectionStringBuilder.Password = password;
            // Added on every login before the caller's options are applied.
            connectionStringBuilder.Add("Max Database Size", 4091);
            foreach (var opt in options)
            {
                // Each option is expected as "key:value". Options with an empty value or ending in
                // -1 are skipped, e.g. "Encrypt:" and "Timeout:-1" add nothing.
                if (opt.EndsWith(":") || opt.EndsWith("-1")) continue;
                // Splitting at the first colon keeps any further colons in the value, e.g. "a:b:c"
                // gives key a and value b:c.
                var idx = opt.IndexOf(":");
                var attName = opt.Substring(0, idx);
                var attVal = opt.Substring(idx + 1);
                connectionStringBuilder.Add(attName, attVal);
            }

            var con = new SqlCeConnection(connectionStringBuilder.ConnectionString);
            m_con = new ConWrapper<SqlCeConnection>(con, true);
            // Opening and closing at once checks that an existing file and password work. A
            // missing file is not opened, so CreateDatabase can create it afterwards.
            if (File.Exists(datasource))
            {
                m_con.Connection.Open();
                m_con.Connection.Close();
            }
            return true;
        }

        /// <summary>
        /// One shared object is returned for every user name: a Windows-login user allowed to do
        /// everything.
        /// </summary>
        private static DbUserInfo _dbUserInfo = new DbUserInfo() { IsWinLoginUser = true, CanDoAll = true };
        public override DbUserInfo GetUserInfo(string loggedInUser)
        {
            return _dbUserInfo;
        }

        /// <summary>
        /// Creates the database file named by the current connection string's data source; dbName
        /// is not used.
        /// </summary>
        public override bool CreateDatabase(string dbName)
        {
            using (var eng = new SqlCeEngine(m_con.ConnectionString))
            {
                eng.CreateDatabase();
            }
            return true;
        }

        /// <summary>
        /// Compact databases have no user accounts, so this and the next two methods do nothing and
        /// report success.
        /// </summary>
        public override bool CreateDbUser(string user, string password)
        {
            return true;
        }

        public override bool AssignDbAdminUser(string user, string password, string dbName)
        {
            return true;
        }

        public override bool ChangeUser(string user, string password)
        {
            return true;
        }


        /// <summary>
        /// One row of the foreign key join in GetSchema: referencing table and column, referenced
        /// table, column and key name, and the UPDATE_RULE and DELETE_RULE text.
        /// </summary>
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
        /// Loads four information_schema result sets, groups them by table, and builds one
        /// UniSchemaObject per table with its indexes, columns, key flags and foreign keys.
        /// </summary>
        public override UniSchema GetSchema()
        {
            var schema = new UniSchema();

            // The token is held while all queries run and is released in the finally block, even
            // when a query or conversion throws.
            var token = m_con.StartUsing();
            try
            {
            var dtCols = new DataTable();
            var dtKeyCols = new DataTable();
            var dtFKJoin = new DataTable();
            var dtUniqueConstraints = new DataTable();

            using (var adptr = new SqlCeDataAdapter("SELECT * FROM information_schema.Columns", m_con.Connection))
            {
                adptr.Fill(dtCols);
            }
            using (var adptr = new SqlCeDataAdapter("SELECT * FROM information_schema.Indexes", m_con.Connection))
            {
                adptr.Fill(dtKeyCols);
            }
            using (var adptr = new SqlCeDataAdapter("SELECT TABLE_NAME, CONSTRAINT_NAME FROM information_schema.TABLE_CONSTRAINTS WHERE CONSTRAINT_TYPE = 'UNIQUE'", m_con.Connection))
            {
                adptr.Fill(dtUniqueConstraints);
            }
            using (var adptr = new SqlCeDataAdapter(
                "SELECT tTo.CONSTRAINT_TABLE_NAME AS CONST_Table, tTo.CONSTRAINT_NAME AS CONST_Name, tFrom.TABLE_NAME AS FromTable, tFrom.COLUMN_NAME AS FromColumn" +
                ", tTo.UPDATE_RULE, tTo.DELETE_RULE, tTo.UNIQUE_CONSTRAINT_TABLE_NAME AS ToTable, tPK.COLUMN_NAME AS ToColumn, tPK.CONSTRAINT_NAME AS ToCONST_Name" +
                " FROM information_schema.referential_constraints AS[tTo]" +
                " JOIN information_schema.KEY_COLUMN_USAGE AS[tFrom] ON tTo.CONSTRAINT_NAME = tFrom.CONSTRAINT_NAME" +
                " JOIN information_schema.KEY_COLUMN_USAGE AS[tPK] ON tTo.UNIQUE_CONSTRAINT_NAME = tPK.CONSTRAINT_NAME",
                m_con.Connection))
            {
                adptr.Fill(dtFKJoin);
            }
            using (var cmd = m_con.Connection.CreateCommand())
            {
                // Called with each table name once, taken from the column rows.
                ApplyKnownSchemaType(schema, cmd, dtCols.AsEnumerable().Select(t => t.Field<String>("TABLE_NAME")).Distinct());

            }

            // Maps each table to the names of its UNIQUE constraints, so an index can later be
            // told apart as constraint-backed or a plain unique index.
            var uniqueConstraintNames = dtUniqueConstraints.AsEnumerable().GroupBy(t => t.Field<String>("TABLE_NAME")).ToDictionary(t => t.Key, t => t.Select(x => x.Field<String>("CONSTRAINT_NAME")).ToList());
            // Rows are grouped by table, so a primary key over several columns gives one entry
            // listing all its key columns.
            var primaryKeyIndexes = (from dr in dtKeyCols.AsEnumerable()
                                     where dr.IsNull("PRIMARY_KEY") == false && dr.Field<Boolean>("PRIMARY_KEY")
                                     select new
                                     {
                                         TABLE_NAME = dr.Field<String>("TABLE_NAME")
                                         ,
                                         COLUMN_NAME = dr.Field<String>("COLUMN_NAME")
                                         ,
                                         INDEX_NAME = dr.Field<String>("INDEX_NAME")

                                     }).GroupBy(t => t.TABLE_NAME).ToDictionary(t => t.Key, t => new ConstraintColumn<List<String>, String>(t.Select(x => x.COLUMN_NAME).ToList(), t.First().INDEX_NAME));
            // Unique indexes that are not the primary key, as table → index name → column names; a
            // multi-column index lists each of its columns.
            var uniqueIndexes = (from dr in dtKeyCols.AsEnumerable()
                                 where dr.Field<Boolean>("UNIQUE")
                                 && (dr.IsNull("PRIMARY_KEY") || dr.Field<Boolean>("PRIMARY_KEY") == false)
                                 select new
                                 {
                                     TABLE_NAME = dr.Field<String>("TABLE_NAME")
                                     ,
                                     INDEX_NAME = dr.Field<String>("INDEX_NAME")
                                     ,
                                     COLUMN_NAME = dr.Field<String>("COLUMN_NAME")

                                 }).GroupBy(t => t.TABLE_NAME).ToDictionary(t => t.Key, t => t.GroupBy(x => x.INDEX_NAME).ToDictionary(x => x.Key, y => y.Select(z => z.COLUMN_NAME).ToList()));
            // Same shape as the unique map, but for indexes with UNIQUE false.
            var notUniqueIndexes = (from dr in dtKeyCols.AsEnumerable()
                                    where dr.Field<Boolean>("UNIQUE") == false
                                    && (dr.IsNull("PRIMARY_KEY") || dr.Field<Boolean>("PRIMARY_KEY") == false)
                                    select new
                                    {
                                        TABLE_NAME = dr.Field<String>("TABLE_NAME")
                                        ,
                                        INDEX_NAME = dr.Field<String>("INDEX_NAME")
                                        ,
                                        COLUMN_NAME = dr.Field<String>("COLUMN_NAME")

                                    }).GroupBy(t => t.TABLE_NAME).ToDictionary(t => t.Key, t => t.GroupBy(x => x.INDEX_NAME).ToDictionary(x => x.Key, y => y.Select(z => z.COLUMN_NAME).ToList()));
            // Joins each referential constraint to its own key columns and to the referenced key's
            // columns, giving one ForeignKeyRef per row.
            var fkJoin = (from dr in dtFKJoin.AsEnumerable()
                          select new ForeignKeyRef()
                          {
                              FKTable = dr.Field<String>("FromTable"),
                              FKField = dr.Field<String>("FromColumn"),
                              FKName = dr.Field<String>("CONST_Name"),
                              ReferToKEYTable = dr.Field<String>("ToTable"),
                              ReferToKEYField = dr.Field<String>("ToColumn"),
                              ReferToKEYName = dr.Field<String>("ToCONST_Name"),
                              OnUpdateMethod = dr.Field<String>("UPDATE_RULE"),
                              OnDeleteMethod = dr.Field<String>("DELETE_RULE")
                          }).ToList();

            // Tables come from the column rows, so a table appears here only if
            // information_schema.Columns lists it.
            foreach (var grp in dtCols.AsEnumerable().GroupBy(t => t.Field<String>("TABLE_NAME")))
            {
                var so = new UniSchemaObject(schema, grp.Key);
                //fetch unique constraint names
                uniqueConstraintNames.TryGetValue(grp.Key, out var uValues);
                // A table with no UNIQUE constraints gets an empty list, so the Contains checks
                // below are false and never hit null.
                if (uValues == null) uValues = new List<string>();

                //fetch indexes
                if(uniqueIndexes.TryGetValue(grp.Key, out var indexVal1))
                {
                    foreach(var ix in indexVal1)
                    {
                        // IndexDbConstraintName is set only when a UNIQUE constraint of the same
                        // name exists on the table; otherwise it stays null.
                        var si = new UniSchemaIndex(so, ix.Key) { IsUnique = true, IndexDbConstraintName = uValues.Contains(ix.Key) ? ix.Key : null };
                        si.PropertyNames.AddRange(ix.Value);
                        so.SchemaIndexes.Add(si);
                    }
                }

                if (notUniqueIndexes.TryGetValue(grp.Key, out var indexVal2))
                {
                    foreach (var ix in indexVal2)
                    {
                        var si = new UniSchemaIndex(so, ix.Key) { IsUnique = false, IndexDbConstraintName = uValues.Contains(ix.Key) ? ix.Key : null };
                        si.PropertyNames.AddRange(ix.Value);
                        so.SchemaIndexes.Add(si);
                    }
                }

                // This table's foreign keys keyed by referencing column, so each column below
                // finds its constraint by name.
                Dictionary<String, ForeignKeyRef> thisFKJoin = fkJoin.Where(t => t.FKTable == grp.Key).ToDictionary(t => t.FKField, t => t);
                primaryKeyIndexes.TryGetValue(grp.Key, out var keyIndex);
                
                // Columns are added in their ordinal position, converted to int so that 10 sorts
                // after 9.
                foreach (var drCol in grp.OrderBy(t=>Convert.ToInt32(t["ORDINAL_POSITION"])))
                {
                    var sp = new UniSchemaProperty(so, drCol.Field<String>("COLUMN_NAME"));
                    // The assignment sets IsPrimaryKey and tests it at once. When the table has no
                    // primary key, keyIndex is null and no column is marked.
                    if(sp.IsPrimaryKey = keyIndex != null && keyIndex.COLUMN_NAME.Contains(sp.Name))
                    {
                        // Every key column of the table sets the same name, which comes from the
                        // first primary key row of that table.
                        so.PKConstraintName = keyIndex.CONSTRAINT_NAME;
                    }
                    // Precision, scale and length are set only when not null, so GetDotNetType
                    // gets the property's defaults for missing ones.
                    if (drCol.IsNull("NUMERIC_PRECISION") == false)
                        sp.NumPrecision = Convert.ToInt32(drCol["NUMERIC_PRECISION"]);
                    if (drCol.IsNull("NUMERIC_SCALE") == false)
                        sp.NumScale = Convert.ToInt32(drCol["NUMERIC_SCALE"]);
                    if (drCol.IsNull("CHARACTER_MAXIMUM_LENGTH") == false)
                        sp.TextMaxLength = Convert.ToInt32(drCol["CHARACTER_MAXIMUM_LENGTH"]);

                    // The -1 passed as the numeric type code leaves the type to be chosen from the
                    // type name, precision, scale and size.
                    sp.DataType = GetDotNetType(drCol.Field<String>("DATA_TYPE"), -1, sp.NumPrecision, sp.NumScale, sp.TextMaxLength, out var useMaxSize);
                    // A -1 length marks a column that uses the maximum size.
                    if (useMaxSize) sp.TextMaxLength = -1;
                    // Any value other than the exact text YES makes the column non-nullable.
                    sp.IsNullable = Convert.ToString(drCol["IS_NULLABLE"]) == "YES";


                    if (thisFKJoin.TryGetValue(sp.Name, out var join))
                    {
                        UniSchemaOnUpdateOrDeleteAction onUpdateAction = UniSchemaOnUpdateOrDeleteAction.NoAction;
                        UniSchemaOnUpdateOrDeleteAction onDeleteAction = UniSchemaOnUpdateOrDeleteAction.NoAction;
                        // Rule text other than CASCADE or SET NULL, such as NO ACTION, stays
                        // NoAction. For example, DELETE_RULE CASCADE with UPDATE_RULE NO ACTION
                        // gives Cascade on delete and NoAction on update.
                        if (join.OnUpdateMethod == "CASCADE")
                            onUpdateAction = UniSchemaOnUpdateOrDeleteAction.Cascade;
                        else if (join.OnUpdateMethod == "SET NULL")
                            onUpdateAction = UniSchemaOnUpdateOrDeleteAction.SetNull;
                        if (join.OnDeleteMethod == "CASCADE")
                            onDeleteAction = UniSchemaOnUpdateOrDeleteAction.Cascade;
                        else if (join.OnDeleteMethod == "SET NULL")
                            onDeleteAction = UniSchemaOnUpdateOrDeleteAction.SetNull;
                        sp.IsForeignKey = true;
                        sp.FKConstraintName = join.FKName;
                        sp.RefersToObjectName = join.ReferToKEYTable;
                        sp.RefersToPropertyName = join.ReferToKEYField;
                        sp.RefOnUpdateAction = onUpdateAction;
                        sp.RefOnDeleteAction = onDeleteAction;

                    }
                    so.SchemaProperties.Add(sp);
                }
                schema.SchemaObjects.Add(so);
            }
            }
            finally
            {
                m_con.FinishUsing(token);
            }
            // Runs after the token is released, since it works only on the built schema objects
            // and not the connection.
            schema.AutoSetCreationOrder();
            return schema;
        }

        /// <summary>
        /// Shrinks the database file through SqlCeEngine after a schema update, using the current
        /// connection string, to reclaim unused space.
        /// </summary>
        public override void AfterUpdateSchema()
        {
            using (var eng = new SqlCeEngine(m_con.ConnectionString))
            {
                eng.Shrink();
            }
        }
    }
}
