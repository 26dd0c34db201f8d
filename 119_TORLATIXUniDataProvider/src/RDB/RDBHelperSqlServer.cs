/*
 * Adapts the shared relational helper to SQL Server: it writes column DDL, maps types through one
 * shared definition, builds connections from connection strings, creates databases, logins and
 * users, and reads an existing database's schema into a UniSchema. An instance either wraps a
 * connection it is given, splitting its connection string into data source, user, password,
 * database and options, or gets one from Login, LoginTrusted or ChangeUser. Each of those three
 * opens and closes the new connection once as a check. The admin methods and GetSchema wrap their
 * commands in StartUsing/FinishUsing on the same wrapper. CreateDatabase has to run before
 * CreateDbUser, because CreateDbUser uses the stored database name as the login's default
 * database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.UniDataProvider.UniDbTypeMapping;

namespace TORLATIX.UniDataProvider.RDB
{
   internal class RDBHelperSqlServer : RDBHelper
   {
      /// <summary>
      /// Static, so it is shared by every instance. Only the first instance constructed sets it,
      /// and definitions passed to later constructors are ignored.
      /// </summary>
      private static UniDbDefinition _uniDbDefinition;
      /// <summary>
      /// Null after the one-argument constructor until Login, LoginTrusted or ChangeUser runs, so
      /// every member that uses the connection depends on one of those having run first. Login and
      /// ChangeUser replace the wrapper outright.
      /// </summary>
      private ConWrapper<SqlConnection> m_con;
      /// <summary>
      /// Set by CreateDatabase and read by CreateDbUser as DEFAULT_DATABASE. If CreateDatabase has
      /// not run, it is null and the quoted name becomes "[]".
      /// </summary>
      private string m_recentlyCreatedDatabaseName;

      public RDBHelperSqlServer( UniDbDefinition definition )
      {
         if( _uniDbDefinition == null ) {
            _uniDbDefinition = definition;
         }
      }
      /// <summary>
      /// The connection must be a SqlConnection, since it is cast directly. Under integrated
      /// security the user and password stay unset, so only the data source, database and options
      /// are copied.
      /// </summary>
      public RDBHelperSqlServer( UniDbDefinition definition, DbConnection con )
      {
         if( _uniDbDefinition == null ) {
            _uniDbDefinition = definition;
         }

         m_con = new ConWrapper<SqlConnection>( (SqlConnection)con, false );
         var conStringBuilder = new SqlConnectionStringBuilder( con.ConnectionString );
         m_con.ConStringDatasource = conStringBuilder.DataSource;
         if( !conStringBuilder.IntegratedSecurity ) {
            m_con.ConStringUser = conStringBuilder.UserID;
            m_con.ConStringPassword = conStringBuilder.Password;
         }
         m_con.ConStringDatabase = conStringBuilder.InitialCatalog;

         // Every key the connection string sets, except the four stored separately, is carried
         // over as an option. This lets Login rebuild an equivalent connection later.
         foreach( string key in conStringBuilder.Keys ) {
            // Skips keys the connection string never set, so defaults are not copied into the
            // options.
            if( !conStringBuilder.ShouldSerialize( key ) ) {
               continue;
            }
            var value = Convert.ToString( conStringBuilder[key] );
            switch( key.ToUpperInvariant() ) {
               case "USER ID":
               case "INITIAL CATALOG":
               case "DATA SOURCE":
               case "PASSWORD":
                  continue;
            }
            m_con.ConStringOptions.Add( key, value );
         }

         ConStringDatasource = m_con.ConStringDatasource;
         ConStringUser = m_con.ConStringUser;
         ConStringPassword = m_con.ConStringPassword;
         ConStringDatabase = m_con.ConStringDatabase;
         // Options are exposed as "key:value" strings, the same form that Login parses back by
         // splitting at the first colon.
         ConStringOptions = m_con.ConStringOptions.Select( t => t.Key + ":" + t.Value ).ToArray();
      }

      public override string ParameterFormat => _uniDbDefinition.ParameterFormat;
      public override string IdentifierFormat => _uniDbDefinition.IdentifierFormat;
      public override bool HasCreateInlinePrimaryKey =>
         true;
      /// <summary>
      /// Returns null when the property has no mapped type, so callers must skip such columns. A
      /// primary-key column gets an inline named constraint in place of a NULL spec. For example, a
      /// table named Orders with no PKConstraintName yields "CONSTRAINT" plus the identifier string
      /// of "PK_Orders" plus "PRIMARY KEY".
      /// </summary>
      public override string GetCreateColumnSpec( UniSchemaProperty property )
      {
         GetMappedDbType( property, out var mapping, out var dbType );
         if( dbType == null ) {
            return null;
         }
         string nullSpec = "NULL";
         if( property.IsPrimaryKey ) {
            if( !string.IsNullOrEmpty( property.SchemaObject.PKConstraintName ) ) {
               nullSpec = "CONSTRAINT " + GetIdentifierString( property.SchemaObject.PKConstraintName ) + " PRIMARY KEY";
            }
            else {
               nullSpec = "CONSTRAINT " + GetIdentifierString( "PK_" + property.SchemaObject.Name ) + " PRIMARY KEY";
            }
         }
         else if( !property.IsNullable ) {
            nullSpec = "NOT " + nullSpec;
         }
         return GetIdentifierString( property.Name ) + " " + GetMappedDbTypeSpec( property, mapping, dbType ) + " " + nullSpec;
      }
      public override void GetMappedDbType( UniSchemaProperty property, out UniDbMapping mapping, out UniDbType dbType )
      {
         GetMappedDbType( _uniDbDefinition, property, out mapping, out dbType );
      }
      /// <summary>
      /// Only nvarchar and varbinary with specification parameters get special handling; every
      /// other type falls back to the base formatting.
      /// </summary>
      public override string GetMappedDbTypeSpec( UniSchemaProperty property, UniDbMapping mapping, UniDbType dbType )
      {
         if( dbType.DbName == "nvarchar" || dbType.DbName == "varbinary" ) {
            if( !string.IsNullOrEmpty( dbType.DbSpecificationParameters ) ) {
               string[] parameters = dbType.DbSpecificationParameters.Split( new char[]{',' } );
               object[] parms = new object[parameters.Length];
               for( int i = 0; i < parameters.Length; i++ ) {
                  string dbp = parameters[i].Trim().ToLowerInvariant();
                  // Parameter names other than "length" or "max length" leave their slot null in
                  // the format arguments.
                  switch( dbp ) {
                     case "length":
                     case "max length":
                        // A negative length, or one above the mapping's limit, becomes MAX. With a
                        // mapping limit of 4000, a length of 50 gives "50", while -1 or 5000 gives
                        // "MAX". GetSchema sets -1 for max-size columns, so these round-trip as
                        // MAX.
                        parms[i] = ( property.TextMaxLength < 0 || property.TextMaxLength > mapping.TextMaxLength ) ? "MAX" : string.Format( "{0}", property.TextMaxLength );
                        break;
                  }
               }
               return string.Format( dbType.DbSpecificationFormat, parms );
            }
         }
         return base.GetMappedDbTypeSpec( property, mapping, dbType );
      }

      public override System.Type GetDotNetType( string dbTypeName, int dbType, int precision, int scale, int size, out bool useMaxSize )
      {
         return GetDotNetType( _uniDbDefinition, dbTypeName, dbType, precision, scale, size, out useMaxSize );
      }

      public override ConUseToken StartUsing()
      {
         return m_con.StartUsing();
      }
      public override void FinishUsing( ConUseToken token )
      {
         m_con.FinishUsing( token );
      }

      public override DbConnection Connection => m_con.Connection;

      public override bool LoginTrusted( string datasource, string database, params string[] options )
      {
         return Login( datasource, null, null, database, options );
      }

      /// <summary>
      /// Explicit credentials are used only when both user and password are non-empty; otherwise
      /// the connection falls back to integrated security. If opening fails, the exception
      /// propagates, so the method either returns true or throws.
      /// </summary>
      public override bool Login( string datasource, string user, string password, string database, params string[] options )
      {
         var sb = new SqlConnectionStringBuilder();
         sb.DataSource = datasource;
         if( !string.IsNullOrEmpty( password ) && !string.IsNullOrEmpty( user ) ) {
            sb.UserID = user;
            sb.Password = password;
            sb.IntegratedSecurity = false;
         }
         else {
            sb.IntegratedSecurity = true;
         }

         if( !string.IsNullOrEmpty( database ) ) {
            sb.InitialCatalog = database;
         }
         foreach( var op in options ) {
            // Options with an empty value or a value of -1 are dropped.
            if( op.EndsWith( ":" ) || op.EndsWith( ":-1" ) ) {
               continue;
            }
            // Each option is expected in "key:value" form. Splitting at the first colon keeps any
            // later colons inside the value.
            int firstDelim = op.IndexOf( ":" );
            string key = op.Substring( 0, firstDelim );
            string val = op.Substring( firstDelim + 1 );
            // Adds only keys not already set, so an option cannot override the data source,
            // credentials or catalog set above.
            if( !sb.ShouldSerialize( key ) ) {
               sb.Add( key, val );
            }
         }

         var con = new SqlConnection( sb.ConnectionString );
         m_con = new ConWrapper<SqlConnection>( con, true );
         // Opening and closing immediately checks that the connection string works and leaves the
         // connection closed for later StartUsing calls.
         m_con.Connection.Open();
         m_con.Connection.Close();
         return true;
      }
      public override DbUserInfo GetUserInfo( string loggedInUser )
      {
         var userInfo = new DbUserInfo();
         userInfo.Username = loggedInUser;
         // An empty or null user name is treated as a Windows login. CanDoAll is set to true for
         // every user.
         userInfo.IsWinLoginUser = string.IsNullOrEmpty( loggedInUser );
         userInfo.CanDoAll = true;
         return userInfo;
      }
      private static string QuoteSqlIdentifier( string name )
      {
         // Wraps the name in brackets and doubles any closing bracket, so a]b becomes [a]]b]. A
         // null name gives "[]".
         return "[" + name?.Replace( "]", "]]" ) + "]";
      }
      private static string EscapeSqlLiteral( string value )
      {
         // Doubles single quotes so the value can sit inside a '...' literal. For example, O'Neil
         // becomes O''Neil.
         return value?.Replace( "'", "''" );
      }
      public override bool CreateDatabase( string dbName )
      {
         var token = m_con.StartUsing();
         try {
            using( var cmd = m_con.Connection.CreateCommand() ) {
               // The database name is stored only after the CREATE statement has run without
               // throwing.
               ExecuteNonQuery( "CREATE DATABASE " + QuoteSqlIdentifier( dbName ), cmd, false );
               m_recentlyCreatedDatabaseName = dbName;
            }
         }
         finally {
            m_con.FinishUsing( token );
         }
         return true;
      }
      public override bool CreateDbUser( string user, string password )
      {
         var token = m_con.StartUsing();
         try {
            using( var cmd = m_con.Connection.CreateCommand() ) {
               // Creates a server login first, then a user for it in whichever database the
               // connection is currently using. The USER statement needs the login to exist, so
               // the order matters.
               ExecuteNonQuery( "CREATE LOGIN " + QuoteSqlIdentifier( user ) + " WITH PASSWORD = '" + EscapeSqlLiteral( password ) + "', DEFAULT_DATABASE = " + QuoteSqlIdentifier( m_recentlyCreatedDatabaseName ) + ", CHECK_EXPIRATION = OFF", cmd, false );
               ExecuteNonQuery( "CREATE USER " + QuoteSqlIdentifier( user ) + " FOR LOGIN " + QuoteSqlIdentifier( user ) + " WITH DEFAULT_SCHEMA = dbo", cmd, false );
            }
         }
         finally {
            m_con.FinishUsing( token );
         }
         return true;
      }
      public override bool AssignDbAdminUser( string user, string password, string dbName )
      {
         var token = m_con.StartUsing();
         try {
            using( var cmd = m_con.Connection.CreateCommand() ) {
               // Switches the session's database, so the two procedure calls below act inside
               // dbName. The password argument is not used.
               ExecuteNonQuery( "USE " + QuoteSqlIdentifier( dbName ), cmd, false );

               // The user name is escaped for quotes only and then wrapped in brackets inside the
               // string argument.
               ExecuteNonQuery( @"EXEC sp_addrolemember N'db_owner', N'[" + EscapeSqlLiteral( user ) + "]'", cmd, false );
               ExecuteNonQuery( @"EXEC sp_changedbowner N'[" + EscapeSqlLiteral( user ) + "]'", cmd, false );
            }
         }
         finally {
            m_con.FinishUsing( token );
         }
         return true;
      }
      public override bool ChangeUser( string user, string password )
      {
         // Starts from the current connection string, so the data source, catalog and options
         // carry over. Only the credentials or integrated-security setting change.
         var sb = new SqlConnectionStringBuilder( m_con.ConnectionString );
         if( !string.IsNullOrEmpty( user ) && !string.IsNullOrEmpty( password ) ) {
            sb.UserID = user;
            sb.Password = password;
            sb.IntegratedSecurity = false;
         }
         else {
            sb.IntegratedSecurity = true;
         }

         var con = new SqlConnection( sb.ConnectionString );
         m_con = new ConWrapper<SqlConnection>( con, false );
         m_con.Connection.Open();
         m_con.Connection.Close();
         return true;
      }

      /// <summary>
      /// Loads each metadata source into its own DataTable, groups every source by table name, then
      /// builds one schema object per table found in information_schema.Columns. Tables appear only
      /// if they have at least one column row.
      /// </summary>
      public override UniSchema GetSchema()
      {
         var schema = new UniSchema();
         var u = m_con.StartUsing();
         try {

         DataTable colDt = new DataTable();

         using( var sda = new SqlDataAdapter( "SELECT * FROM information_schema.Columns", m_con.Connection ) ) {
            sda.Fill( colDt );
         }

         // Three null restrictions request index columns for all tables. The added UNIQUE column
         // starts as false for every row.
         var idxCols = m_con.Connection.GetSchema( "IndexColumns", new string[3] );
         idxCols.Columns.Add( new DataColumn() { ColumnName = "UNIQUE", DataType = typeof( bool ), DefaultValue = false } );

         var uids = new DataTable();
         using( var sda = new SqlDataAdapter( "SELECT * FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS WHERE CONSTRAINT_TYPE LIKE 'UNIQUE'", m_con.Connection ) ) {
            sda.Fill( uids );
         }

         foreach( DataRow row in uids.Rows ) {
            // Every index-column row whose INDEX_NAME matches the constraint is flagged UNIQUE, so
            // all columns of a multi-column unique constraint stay in one unique index group.
            foreach( var idxCol in idxCols.AsEnumerable().Where( t => t.Field<string>( "INDEX_NAME" ) == row.Field<string>( "CONSTRAINT_NAME" ) ) ) {
               idxCol.SetField( "UNIQUE", true );
            }
         }

         DataTable reldt = new DataTable();
         // Joins each foreign key's columns to the referenced key's columns by ordinal position,
         // so a two-column foreign key yields two rows that pair the columns correctly.
         using( var sda = new SqlDataAdapter( @"SELECT tFrom.TABLE_NAME AS CONST_Table, tTo.CONSTRAINT_NAME AS CONST_Name, tFrom.TABLE_NAME AS FromTable, tFrom.COLUMN_NAME AS FromColumn" +
                                               ", tTo.UPDATE_RULE, tTo.DELETE_RULE, tPK.TABLE_NAME AS ToTable, tPK.COLUMN_NAME AS ToColumn, tPK.CONSTRAINT_NAME AS ToCONST_Name" +
                                               " FROM information_schema.referential_constraints AS[tTo]" +
                                               " JOIN information_schema.KEY_COLUMN_USAGE AS[tFrom] ON tTo.CONSTRAINT_NAME = tFrom.CONSTRAINT_NAME" +
                                               " JOIN information_schema.KEY_COLUMN_USAGE AS[tPK] ON tTo.UNIQUE_CONSTRAINT_NAME = tPK.CONSTRAINT_NAME AND tFrom.ORDINAL_POSITION = tPK.ORDINAL_POSITION", m_con.Connection ) ) {

            sda.Fill( reldt );
         }

         using( var cmdKnownDbTypes = m_con.Connection.CreateCommand() ) {
            ApplyKnownSchemaType( schema, cmdKnownDbTypes, colDt.AsEnumerable().Select( t => t.Field<string>( "TABLE_NAME" ) ).Distinct() );
         }

         // For each table, lists the CONSTRAINT_NAME values of rows flagged unique. An index gets
         // IndexDbConstraintName below only when its name appears in this list.
         Dictionary<string, List<string>> uidxs = idxCols.AsEnumerable().Where( t => t.Field<bool>( "UNIQUE" ) ).GroupBy( t => t.Field<string>( "TABLE_NAME" ) )
            .ToDictionary( t => t.Key, t => t.Select( x => x.Field<string>( "CONSTRAINT_NAME" ) ).ToList() );

         // Primary-key rows are recognised only by an index name starting with "PK_". Rows are
         // grouped by TABLE_NAME, so a primary key spanning two or more columns gives one entry
         // listing all its key columns.
         var rpk = idxCols.AsEnumerable().Where( t => !t.IsNull( "INDEX_NAME" ) && t.Field<string>( "INDEX_NAME" ).StartsWith( "PK_" ) ).GroupBy( t => t.Field<string>( "TABLE_NAME" ) )
            .ToDictionary( t => t.Key, t => new { COLUMN_NAMES = t.Select( x => x.Field<string>( "COLUMN_NAME" ) ).ToList(), CONSTRAINT_NAME = t.First().Field<string>( "INDEX_NAME" ) } );

         // Unique and non-unique indexes both exclude primary-key rows. Each is grouped by table
         // and then by index name, giving the column list of every index.
         var uidxIdx = idxCols.AsEnumerable().Where( t => t.Field<bool>( "UNIQUE" ) && (t.IsNull( "INDEX_NAME" )
               || !t.Field<string>( "INDEX_NAME" ).StartsWith( "PK_" )) ).GroupBy( t => t.Field<string>( "TABLE_NAME" ) )
               .ToDictionary( t => t.Key, t => t.GroupBy( x => x.Field<string>( "INDEX_NAME" ) ).ToDictionary( x => x.Key, x => x.Select( y => y.Field<string>( "COLUMN_NAME" ) ).ToList() ) );
         var idx = idxCols.AsEnumerable().Where( t => t.Field<bool>( "UNIQUE" ) == false && (t.IsNull( "INDEX_NAME" )
               || !t.Field<string>( "INDEX_NAME" ).StartsWith( "PK_" )) ).GroupBy( t => t.Field<string>( "TABLE_NAME" ) )
               .ToDictionary( t => t.Key, t => t.GroupBy( x => x.Field<string>( "INDEX_NAME" ) ).ToDictionary( x => x.Key, x => x.Select( y => y.Field<string>( "COLUMN_NAME" ) ).ToList() ) );

         var fkRefs = reldt.AsEnumerable().Select( t => new ForeignKeyRef() {
            FKTable = t.Field<string>( "FromTable" ), FKField = t.Field<string>( "FromColumn" ), FKName = t.Field<string>( "CONST_Name" ),
            ReferToKEYTable = t.Field<string>( "ToTable" ), ReferToKEYField = t.Field<string>( "ToColumn" ), ReferToKEYName = t.Field<string>( "ToCONST_Name" ),
            OnUpdateMethod = t.Field<string>( "UPDATE_RULE" ), OnDeleteMethod = t.Field<string>( "DELETE_RULE" )
         } ).ToList();

         // colDt keeps the TABLE_NAME key used by the dictionaries above, so each lookup below
         // matches on the bare table name.
         foreach( var grp in colDt.AsEnumerable().GroupBy( t => t.Field<string>( "TABLE_NAME" ) ) ) {
            var so = new UniSchemaObject( schema, grp.Key );
            List<string> uidx;
            // A table with no unique index rows gets an empty list, so the Contains checks below
            // simply fail.
            uidxs.TryGetValue( grp.Key, out uidx );
            if( uidx == null ) {
               uidx = new List<string>();
            }
            Dictionary<string, List<string>> idxgrp;
            if( uidxIdx.TryGetValue( grp.Key, out idxgrp ) ) {
               foreach( var idxrec in idxgrp ) {
                  var scidx = new UniSchemaIndex( so, idxrec.Key ) { IsUnique = true, IndexDbConstraintName = uidx.Contains( idxrec.Key ) ? idxrec.Key : null };
                  scidx.PropertyNames.AddRange( idxrec.Value );
                  so.SchemaIndexes.Add( scidx );
               }
            }
            if( idx.TryGetValue( grp.Key, out idxgrp ) ) {
               foreach( var idxrec in idxgrp ) {
                  var scidx = new UniSchemaIndex( so, idxrec.Key ) { IsUnique = false, IndexDbConstraintName = uidx.Contains( idxrec.Key ) ? idxrec.Key : null };
                  scidx.PropertyNames.AddRange( idxrec.Value );
                  so.SchemaIndexes.Add( scidx );
               }
            }
            // If a column belongs to more than one foreign key, only the first row for that column
            // is kept.
            Dictionary<string, ForeignKeyRef> fremp = fkRefs.Where( t => t.FKTable == grp.Key ).GroupBy( t => t.FKField ).Select( t => t.FirstOrDefault() ).ToDictionary( t => t.FKField, t => t );
            rpk.TryGetValue( grp.Key, out var rpkr );
            // ORDINAL_POSITION may come back as a numeric type other than int, so it goes through
            // Convert. Ordering by it keeps the properties in the table's column order.
            foreach( var clr in grp.OrderBy( t => Convert.ToInt32( t["ORDINAL_POSITION"] ) ) ) {
               var sp = new UniSchemaProperty( so, clr.Field<string>( "COLUMN_NAME" ) );
               // The assignment inside the condition sets IsPrimaryKey and also tests it. When the
               // table has no "PK_" index, rpkr is null, so no column is marked.
               if( sp.IsPrimaryKey = rpkr != null && rpkr.COLUMN_NAMES.Contains( sp.Name ) ) {
                  so.PKConstraintName = rpkr.CONSTRAINT_NAME;
               }
               if( !clr.IsNull( "NUMERIC_PRECISION" ) ) {
                  sp.NumPrecision = Convert.ToInt32( clr["NUMERIC_PRECISION"] );
               }
               if( !clr.IsNull( "NUMERIC_SCALE" ) ) {
                  sp.NumScale = Convert.ToInt32( clr["NUMERIC_SCALE"] );
               }
               if( !clr.IsNull( "CHARACTER_MAXIMUM_LENGTH" ) ) {
                  sp.TextMaxLength = Convert.ToInt32( clr["CHARACTER_MAXIMUM_LENGTH"] );
               }
               // The type name alone drives the mapping, and -1 is passed for the numeric type
               // code.
               sp.DataType = GetDotNetType( clr.Field<string>( "DATA_TYPE" ), -1, sp.NumPrecision, sp.NumScale, sp.TextMaxLength, out bool useMaxSize );
               if( useMaxSize ) {
                  sp.TextMaxLength = -1;
               }
               // information_schema reports nullability as the text "YES" or "NO".
               sp.IsNullable = Convert.ToString( clr["IS_NULLABLE"] ) == "YES";
               ForeignKeyRef fkr;
               if( fremp.TryGetValue( sp.Name, out fkr ) ) {
                  // NO ACTION, SET DEFAULT and any other rule all leave the action as NoAction.
                  // Only CASCADE and SET NULL are mapped.
                  UniSchemaOnUpdateOrDeleteAction act = UniSchemaOnUpdateOrDeleteAction.NoAction;
                  UniSchemaOnUpdateOrDeleteAction delact = UniSchemaOnUpdateOrDeleteAction.NoAction;
                  if( fkr.OnUpdateMethod == "CASCADE" ) {
                     act = UniSchemaOnUpdateOrDeleteAction.Cascade;
                  }
                  else if( fkr.OnUpdateMethod == "SET NULL" ) {
                     act = UniSchemaOnUpdateOrDeleteAction.SetNull;
                  }
                  else if( fkr.OnUpdateMethod == "SET DEFAULT" ) {
                     //ignore..not supported
                  }
                  if( fkr.OnDeleteMethod == "CASCADE" ) {
                     delact = UniSchemaOnUpdateOrDeleteAction.Cascade;
                  }
                  else if( fkr.OnDeleteMethod == "SET NULL" ) {
                     delact = UniSchemaOnUpdateOrDeleteAction.SetNull;
                  }
                  else if( fkr.OnDeleteMethod == "SET DEFAULT" ) {
                     //ignore..not supported
                  }
                  sp.IsForeignKey = true;
                  sp.FKConstraintName = fkr.FKName;
                  sp.RefersToObjectName = fkr.ReferToKEYTable;
                  sp.RefersToPropertyName = fkr.ReferToKEYField;
                  sp.RefOnUpdateAction = act;
                  sp.RefOnDeleteAction = delact;
               }

               so.SchemaProperties.Add( sp );
            }
            schema.SchemaObjects.Add( so );
         }

         }
         finally {
            // The connection is released before AutoSetCreationOrder, which works on the in-memory
            // schema only.
            m_con.FinishUsing( u );
         }
         schema.AutoSetCreationOrder();
         return schema;
      }
      /// <summary>
      /// One row of the foreign-key query, named by role: the referencing table and column, and the
      /// referenced key's table, column and constraint.
      /// </summary>
      class ForeignKeyRef
      {
         public string FKName { get; set; }
         public string FKTable { get; set; }
         public string FKField { get; set; }
         public string ReferToKEYName { get; set; }
         public string ReferToKEYTable { get; set; }
         public string ReferToKEYField { get; set; }
         /// <summary>
         /// Holds the raw UPDATE_RULE and DELETE_RULE text, such as "CASCADE", which GetSchema maps
         /// to schema actions.
         /// </summary>
         public string OnUpdateMethod { get; set; }
         public string OnDeleteMethod { get; set; }
      }
   }
}
