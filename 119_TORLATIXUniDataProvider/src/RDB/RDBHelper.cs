/*
 * Acts as the shared base for database-specific helpers that log in, read a schema and turn schema
 * objects into SQL text, then run that SQL through one pooled connection. The static Create picks
 * a subclass from the provider type. The subclasses supply the identifier and parameter formats,
 * the column specifications and connection handling. Base methods build DDL strings from those
 * formats, move an existing database toward a new UniSchema, and read or count rows filtered by
 * UniWhere trees. Every method that opens the connection calls StartUsing first and hands the
 * token back to FinishUsing; commands come from Connection in between.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

using TORLATIX.Core;

using TORLATIX.UniDataProvider.DataCollection;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.UniDataProvider.UniDbTypeMapping;

namespace TORLATIX.UniDataProvider.RDB
{
	abstract class RDBHelper
	{
		#region --- Member variables -----------------------------------------------------

		/// <summary>
		/// Passed as the source class name when ExecuteNonQuery wraps a failed statement in an
		/// exception for progress notification.
		/// </summary>
		private const string CLASS_NAME = "TORLATIX.UniDataProvider.RDB.RDBHelper";

		/// <summary>
		/// Keywords that GenerateActionString puts in front of a referential action in foreign key
		/// clauses.
		/// </summary>
		internal const string ON_DELETE = "ON DELETE";
		internal const string ON_UPDATE = "ON UPDATE";
		#endregion

		#region --- Properties -----------------------------------------------------------

		// DB Specific features
		public abstract string ParameterFormat { get; }
		/// <summary>
		/// A string.Format pattern with a {0} slot. GetIdentifierString wraps each name part in it,
		/// and ParameterFormat is used the same way by GetParameterString.
		/// </summary>
		public abstract string IdentifierFormat { get; }

		// Schema specific features
		public abstract void GetMappedDbType(UniSchemaProperty property, out UniDbMapping mapping, out UniDbType dbType);
		public abstract string GetCreateColumnSpec(UniSchemaProperty property);
		public abstract bool HasCreateInlinePrimaryKey { get; }

		// Connection specific features
		public abstract bool LoginTrusted(string datasource, string database, params string[] options);
		public abstract bool Login(string datasource, string user, string password, string database, params string[] options);
		public abstract DbUserInfo GetUserInfo(string loggedInUser);
		public abstract bool CreateDbUser(string user, string password);
		public abstract bool CreateDatabase(string dbName);
		public abstract bool AssignDbAdminUser(string user, string password, string dbName);
		public abstract bool ChangeUser(string user, string password);
		/// <summary>
		/// StartUsing and FinishUsing bracket any use of Connection; the base methods keep the
		/// token and pass it back once their commands are done.
		/// </summary>
		public abstract ConUseToken StartUsing();
		public abstract DbConnection Connection { get; }
		public abstract void FinishUsing(ConUseToken token);

		// Database specific features
		public abstract UniSchema GetSchema();
		#endregion

		#region --- Multi-Db Support -----------------------------------------------------

		/// <summary>
		/// This method creates and instances of the appropriate RDBHelper
		/// </summary>
		/// <param name="uniDbDefinition"></param>
		/// <returns></returns>
		public static RDBHelper Create(UniDbDefinition uniDbDefinition)
		{
			// Returns null for any provider type not listed, so callers must check the result
			// before using it.
			switch (uniDbDefinition.ProviderType)
			{
				// Create the appropriate RDBHelper
				case UniDataProviderType.Oracle:    return new RDBHelperOracle(uniDbDefinition);
				case UniDataProviderType.SqlCe:     return new RDBHelperSqlCe(uniDbDefinition);
				case UniDataProviderType.SQLite:    return new RDBHelperSQLite(uniDbDefinition);
				case UniDataProviderType.SqlServer: return new RDBHelperSqlServer(uniDbDefinition);
				default: break; // Cannot create RDBHelper
			}
			// Cannot create RDBHelper
			return null;
		}

		/// <summary>
		/// Sets the SQL on the caller's command and runs it. With exceptionHandled true, errors
		/// reach the caller so it can try or ignore them itself. Otherwise a failure is reported
		/// through ProgressNotification and -1 is returned, so batch callers such as UpdateSchema
		/// keep going after a failed statement.
		/// </summary>
		internal int ExecuteNonQuery(string sql, DbCommand cmd, bool exceptionHandled = false)
		{
			cmd.CommandText = sql;
			if (exceptionHandled) return cmd.ExecuteNonQuery();
			var retVal = -1;

			try
			{
				retVal = cmd.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				var cdlExceptions = ExceptionHandling.CreateException(CLASS_NAME, "ExecuteNonQuery", -1, "Error occured during Db update; Sql statement \"" + sql + "\"", ex);
				ProgressNotification.ProgressException(this, cdlExceptions);
			}
			return retVal;
		}
		#endregion

		#region --- Properties from UniDataProvider --------------------------------------

		// Connection string
		public string ConStringDatasource { get; set; }
		public string ConStringUser { get; set; }
		public string ConStringPassword { get; set; }
		public string ConStringDatabase { get; set; }
		public string[] ConStringOptions { get; set; }

		// Supported identifier pooling
		public string IdentifierSchema { get; set; }
		public string IdentifierUser { get; set; }

		/// <summary>
		/// Qualifies a name with the optional schema and user parts, each wrapped in
		/// IdentifierFormat and joined by dots. For example, with format "[{0}]", IdentifierSchema
		/// "dbo" and no user, "Orders" becomes "[dbo].[Orders]"; with neither part set it is just
		/// "[Orders]".
		/// </summary>
		public virtual string GetIdentifierString(string identifier)
		{
			if (IdentifierSchema == null && IdentifierUser == null) return string.Format(IdentifierFormat, identifier);
			var identifiers = new List<string>(3);
			if (IdentifierSchema != null) identifiers.Add(string.Format(IdentifierFormat, IdentifierSchema));
			if (IdentifierUser != null) identifiers.Add(string.Format(IdentifierFormat, IdentifierUser));
			identifiers.Add(string.Format(IdentifierFormat, identifier)); 
			return string.Join(".", identifiers);
		}

		public virtual string GetParameterString(string parameter)
		{
			return string.Format(ParameterFormat, parameter);
		}
		#endregion

		#region --- Generic Db Mapping ---------------------------------------------------
		/// <summary>
		/// This method gets the mapped UniDbMapping and UniDbType using at least
		/// the DataType from property. TextMaxLength will be matched if set.
		/// </summary>
		/// <param name="uniDbDefinition"></param>
		/// <param name="property"></param>
		/// <param name="mapping"></param>
		/// <param name="dbType"></param>
		internal static void GetMappedDbType(UniDbDefinition uniDbDefinition, UniSchemaProperty property, out UniDbMapping mapping, out UniDbType dbType)
		{
			// Chooses the mapping for a property by its DataType and finds the DbType whose DbName
			// matches the mapping's MapDbTypeName. Both outputs are null when no mapping fits.
			UniDbType localDbType = null;
			UniDbMapping localMapping = null;
			var mappings = uniDbDefinition.Mappings.Where(t => t.DataType == property.DataType).ToList();

			// There is no mapping for DataType
			if (mappings.Count == 0)
			{
				mapping = null;
				dbType = null;
				return;
			}

			// A single candidate is taken whatever its length. With several, a negative
			// TextMaxLength plus TextUseLargestAvailable picks the one with the greatest
			// TextMaxLength. Otherwise the first mapping in definition order whose length is at
			// least the property's wins: for mappings of 255 and 4000 and a property of 300, the
			// 4000 mapping is chosen.
			if (mappings.Count == 1)
			{
				localMapping = mappings.First();
			}
			else if (property.TextMaxLength < 0 && property.TextUseLargestAvailable)
			{
				// The largest mapping will be chosen
				localMapping = mappings.OrderBy(t => t.TextMaxLength).Last();
			}
			else
			{
				// TextMaxLength could be considered with the exception of special cases
				// These cases are set in property.TextMaxLength
				localMapping = mappings.FirstOrDefault(t => property.TextMaxLength <= t.TextMaxLength);
			}
			// The mapping may name a DbType that is not defined, in which case dbType comes back
			// null while mapping is set.
			localDbType = localMapping == null ? null : uniDbDefinition.DbTypes.FirstOrDefault(t => t.DbName == localMapping.MapDbTypeName);

			mapping = localMapping;
			dbType = localDbType;
		}

		/// <summary>
		/// This method gets a DataType by the given dbTypeName, dbType, 
		/// precision, scale and size. These parameters are retrieved from
		/// GetSchema() DataReader.
		/// </summary>
		/// <param name="dbTypeName"></param>
		/// <param name="dbType"></param>
		/// <param name="size"></param>
		/// <param name="scale"></param>
		/// <param name="precision"></param>
		/// <param name="useMaxSize"></param>
		/// <returns></returns>
		public virtual Type GetDotNetType(
			string dbTypeName,
			int dbType, 
			int precision,
			int scale, 
			int size, 
			out bool useMaxSize)
		{
			// Default for helpers that do not map database types back to .NET types: no type, and
			// no maximum-size flag.
			useMaxSize = false;
			return null;
		}

		/// <summary>
		/// This method gets a DataType by the given dbTypeName, dbType, 
		/// precision, scale and size. These parameters are retrieved from
		/// GetSchema() DataReader.
		/// </summary>
		/// <param name="uniDbDefinition"></param>
		/// <param name="dbTypeName"></param>
		/// <param name="dbType"></param>
		/// <param name="size"></param>
		/// <param name="scale"></param>
		/// <param name="precision"></param>
		/// <param name="useMaxSize"></param>
		/// <returns></returns>
		internal static Type GetDotNetType(
			UniDbDefinition uniDbDefinition,
			string dbTypeName, 
			int dbType, 
			int precision, 
			int scale, 
			int size, 
			out bool useMaxSize)
		{
			UniDbMapping foundMapping = null;
			// Matches read-back column type names to mappings case-insensitively. If none match,
			// it falls back to the DbTypes entry with that DbName and a DataTypeName, then gathers
			// all mappings sharing that DataTypeName.
			var mappings = uniDbDefinition.Mappings.Where(t => t.MapDbTypeName.Equals(dbTypeName, StringComparison.OrdinalIgnoreCase)).ToList();

			// There is no mapping by dbTypeName; Let's try to find UniDbTypeName / DataTypeName in DbTypes
			if (mappings.Count == 0)
			{
				var dbTypeDef = uniDbDefinition.DbTypes.Where(t => !string.IsNullOrEmpty(t.DataTypeName)).FirstOrDefault(t => t.DbName.Equals(dbTypeName, StringComparison.OrdinalIgnoreCase));

				// We can map by the DataType granted in DbTypes
				if (dbTypeDef != null)
				{
					mappings = uniDbDefinition.Mappings.Where(t => t.DataTypeName.Equals(dbTypeDef.DataTypeName)).ToList();
				}
			}

			if (mappings.Count == 1)
			{
				foundMapping = mappings[0];
			}
			else if (mappings.Count > 1)
			{
				// We have multiple DataTypes; Let's get the type by size
				if (size > 0)
				{
					// With several candidates and a positive size, the smallest mapping that still
					// holds the size is taken. For sizes 300 against mappings of 255 and 4000, the
					// result is 4000; if no mapping is large enough the result is null.
					foundMapping = mappings.Where(t => t.TextMaxLength >= size).OrderBy(t => t.TextMaxLength).FirstOrDefault();
				}
				else
				{
					foundMapping = mappings[0];
				}
			}
			if (foundMapping == null)
			{
				useMaxSize = false;
				return null;
			}
			// Flags that the column uses the full length of its mapping. For example, size 4000
			// against a 4000 mapping sets useMaxSize true, while 300 against 4000 leaves it false.
			useMaxSize = (size == foundMapping.TextMaxLength);
			return foundMapping.DataType;
		}

		/// <summary>
		/// Fills DbSpecificationFormat with values named in the comma-separated
		/// DbSpecificationParameters. Names are trimmed and matched case-insensitively, and an
		/// unknown name leaves its slot null. dbType must not be null, and a type with no
		/// parameters returns its format unchanged.
		/// </summary>
		public virtual string GetMappedDbTypeSpec(UniSchemaProperty property, UniDbMapping mapping, UniDbType dbType)
		{
			if (string.IsNullOrEmpty(dbType.DbSpecificationParameters)) return dbType.DbSpecificationFormat;
			var parms = dbType.DbSpecificationParameters.Split(',');
			var specParameters = new object[parms.Length];
			for (int i = 0; i < parms.Length; i++)
			{
				switch (parms[i].Trim().ToLowerInvariant())
				{
					case "max length":
						// "max length" uses the mapping's length when the property has a negative
						// length. For example, property -1 with mapping 4000 fills "NVARCHAR({0})"
						// as "NVARCHAR(4000)".
						specParameters[i] = (property.TextMaxLength < 0 ? mapping.TextMaxLength : property.TextMaxLength);
						break;
					case "length":
						specParameters[i] = property.TextMaxLength;
						break;
					case "precision":
						// For precision and scale a non-negative value on the mapping overrides
						// the property; the property value is used only when the mapping's is
						// negative.
						specParameters[i] = (mapping.NumPrecision >= 0 ? mapping.NumPrecision : property.NumPrecision);
						break;
					case "scale":
						specParameters[i] = (mapping.NumScale >= 0 ? mapping.NumScale : property.NumScale);
						break;
					case "size":
						// A positive mapping Size wins, then a positive property length, then the
						// mapping's length.
						specParameters[i] = (mapping.Size > 0 ? mapping.Size : (property.TextMaxLength > 0 ? property.TextMaxLength : mapping.TextMaxLength));
						break;
				}
			}

			if (specParameters.Length != 0)
			{
				var dummy = Convert.ToInt64(specParameters[0]);
			}
			return string.Format(dbType.DbSpecificationFormat, specParameters);
		}
		#endregion

		#region --- Generic Ddl ----------------------------------------------------------

		/// <summary>
		/// With no name given, the constraint is called "PK_" plus the table name, so table
		/// "Orders" yields constraint "PK_Orders" on the quoted key column.
		/// </summary>
		public virtual string GetCreateInlinePrimaryKey(UniSchemaProperty property, string name = null)
		{
			if (name == null) name = "PK_" + property.SchemaObject.Name;
			name = GetIdentifierString(name);
			var propertyName = GetIdentifierString(property.Name);
			return "CONSTRAINT " + name + " PRIMARY KEY (" + propertyName + ")";
		}

		public virtual string GetCreateOutlinePrimaryKey(UniSchemaProperty property, string name = null)
		{
			return GetCreateInlinePrimaryKey(property, name);
		}

		#region --- Column ---

		/// <summary>
		/// Only SetDefault, Cascade and SetNull produce a clause, each with a leading space; any
		/// other action returns defaultText, which may be null.
		/// </summary>
		internal static string GenerateActionString(UniSchemaOnUpdateOrDeleteAction action, string deleteOrUpdate, string defaultText = null)
		{
			if (action == UniSchemaOnUpdateOrDeleteAction.SetDefault) return " " + deleteOrUpdate + " SET DEFAULT";
			if (action == UniSchemaOnUpdateOrDeleteAction.Cascade) return " " + deleteOrUpdate + " CASCADE";
			if (action == UniSchemaOnUpdateOrDeleteAction.SetNull) return " " + deleteOrUpdate + " SET NULL";
			return defaultText;
		}

		/// <summary>
		/// Convenience overload that takes the referenced table and column from toProperty.
		/// </summary>
		public virtual string GetCreateForeignKey(UniSchemaProperty property, UniSchemaProperty toProperty,
			UniSchemaOnUpdateOrDeleteAction onUpdateAction = UniSchemaOnUpdateOrDeleteAction.NoAction,
			UniSchemaOnUpdateOrDeleteAction onDeleteAction = UniSchemaOnUpdateOrDeleteAction.NoAction,
			string name = null)
		{
			return GetCreateForeignKey(property, toProperty.SchemaObject.Name, toProperty.Name, onUpdateAction, onDeleteAction, name);
		}

		public virtual string GetCreateForeignKey(UniSchemaProperty property, string refToObject, string refToProperty,
			UniSchemaOnUpdateOrDeleteAction onUpdateAction = UniSchemaOnUpdateOrDeleteAction.NoAction,
			UniSchemaOnUpdateOrDeleteAction onDeleteAction = UniSchemaOnUpdateOrDeleteAction.NoAction,
			string name = null)
		{
			// An explicit name wins, then the property's FKConstraintName, then "FK_" + table +
			// "_" + referenced table. Table "Order" referencing "Customer" therefore gets
			// "FK_Order_Customer".
			if (name == null) name = string.IsNullOrEmpty(property.FKConstraintName) ? "FK_" + property.SchemaObject.Name + "_" + refToObject : property.FKConstraintName;
			name = GetIdentifierString(name);
			var propertyName = GetIdentifierString(property.Name);
			var refToPropertyName = GetIdentifierString(refToProperty);
			var refToObjectName = GetIdentifierString(refToObject);
			// Database dependendant actions
			string onDeleteDefault = string.Empty;
			var onDelete = GenerateActionString(onDeleteAction, ON_DELETE, onDeleteDefault);
			var onUpdateDefault = string.Empty;
			var onUpdate = GenerateActionString(onUpdateAction, ON_UPDATE, onUpdateDefault);
			// The update clause comes before the delete clause. When both actions give empty text,
			// Trim removes the space left between them.
			return ("CONSTRAINT " + name + " FOREIGN KEY (" + propertyName + ") REFERENCES " + refToObjectName + "(" + refToPropertyName + ")" + onUpdate + " " + onDelete).Trim();
		}

		/// <summary>
		/// Uses the property's stored FKConstraintName, so the constraint must have been created
		/// under that name.
		/// </summary>
		public virtual string GetDropForeignKey(UniSchemaProperty property)
		{
			return "ALTER TABLE " + GetIdentifierString(property.SchemaObject.Name) + " DROP CONSTRAINT " + GetIdentifierString(property.FKConstraintName);
		}

		public virtual string GetDropIndexConstraint(UniSchemaIndex index)
		{
			// The constraint name is used exactly as stored, without passing through
			// GetIdentifierString.
			return "ALTER TABLE " + GetIdentifierString(index.SchemaObjectName) + " DROP CONSTRAINT " + index.IndexDbConstraintName;
		}
		
		public virtual string GetAlterTableAddForeignKey(UniSchemaProperty property)
		{
			// Builds the same constraint text as CREATE TABLE does for this column. DropIndexes
			// uses it to restore foreign keys after dropping them.
			return "ALTER TABLE " + GetIdentifierString(property.SchemaObject.Name) + " ADD " + GetCreateForeignKey(property, property.RefersToObjectName, property.RefersToPropertyName, property.RefOnUpdateAction, property.RefOnDeleteAction);
		}
		#endregion

		#region --- Table ---
		/// <summary>
		/// Puts column specifications first, in property order, then one FOREIGN KEY constraint per
		/// foreign-key property. Each entry goes on its own indented line inside the parentheses.
		/// </summary>
		public virtual string GetCreateTable(UniSchemaObject obj)
		{
			var columns = new List<string>();
			foreach (var property in obj.SchemaProperties)
			{
				columns.Add(GetCreateColumnSpec(property));
			}

			var foreignKeys = obj.SchemaProperties.Where(t => t.IsForeignKey);
			foreach (var foreignKey in foreignKeys)
			{
				columns.Add(GetCreateForeignKey(foreignKey, foreignKey.RefersToObjectName, foreignKey.RefersToPropertyName, foreignKey.RefOnUpdateAction, foreignKey.RefOnDeleteAction));
			}
			return "CREATE TABLE " + GetIdentifierString(obj.Name) + " (" + Environment.NewLine
					+ "  " + string.Join("," + Environment.NewLine + "  ", columns) + Environment.NewLine
					+ ")";
		}
		#endregion

		#region --- Index ---
		/// <summary>
		/// Column names are quoted and joined by commas in the index's own order; IsUnique switches
		/// to UNIQUE INDEX.
		/// </summary>
		public virtual string GetCreateIndex(UniSchemaIndex index)
		{
			var indexDef = index.IsUnique ? "UNIQUE INDEX" : "INDEX";
			var propNames = string.Join(",", index.PropertyNames.Select(t => GetIdentifierString(t)));
			return "CREATE " + indexDef + " " + GetIdentifierString(index.Name) + " ON " + GetIdentifierString(index.SchemaObjectName) + " (" + propNames + ")";
		}

		public virtual string GetDropIndex(UniSchemaIndex index)
		{
			// Qualifies the index by its table as table.index.
			return "DROP INDEX " + GetIdentifierString(index.SchemaObjectName) + "." + GetIdentifierString(index.Name);
		}
		#endregion

		#region --- Alter Table ---

		/// <summary>
		/// All properties must belong to one table, and the list must be non-empty because the
		/// table name is read from the first entry. The columns are added in one ALTER TABLE ...
		/// ADD statement.
		/// </summary>
		public virtual string GetAlterTableAddNewColumns(List<UniSchemaProperty> properties)
		{
			// All columns in properties are of the same table
			var addColumns = new List<string>(properties.Count);
			properties.ForEach(t => addColumns.Add(GetCreateColumnSpec(t)));
			return "ALTER TABLE " + GetIdentifierString(properties[0].SchemaObject.Name) + " ADD " + string.Join(",",addColumns);
		}

		/// <summary>
		/// This and the two methods below emit the same ALTER COLUMN statement with the full new
		/// column specification; subclasses override them where their database needs a different
		/// form.
		/// </summary>
		public virtual string GetAlterColumnsChangedType(UniSchemaProperty property)
		{
			return "ALTER TABLE " + GetIdentifierString(property.SchemaObject.Name) + " ALTER COLUMN " + GetCreateColumnSpec(property);
		}

		public virtual string GetAlterColumnsChangedNullable(UniSchemaProperty property)
		{
			return "ALTER TABLE " + GetIdentifierString(property.SchemaObject.Name) + " ALTER COLUMN " + GetCreateColumnSpec(property);
		}

		public virtual string GetAlterColumnsChangedSize(UniSchemaProperty property, int currentSize)
		{
			return "ALTER TABLE " + GetIdentifierString(property.SchemaObject.Name) + " ALTER COLUMN " + GetCreateColumnSpec(property);
		}
		#endregion
		#endregion

		#region --- Schema Updates -------------------------------------------------------

		/// <summary>
		/// Drops tables in descending CreationOrder so that tables created later, which may
		/// reference earlier ones, go first. Every statement runs with exceptionHandled true and
		/// its error is swallowed, so a missing constraint or table never stops the loop and the
		/// method returns true.
		/// </summary>
		public virtual bool DeleteKnownObsoleteTables(IEnumerable<UniSchemaObject> tables)
		{
			// Delete the obsolete tables in inverse order of creation
			var orderedTables = tables.OrderByDescending(t => t.CreationOrder).ToList();

			// Nothing to drop
			if (orderedTables.Count == 0) return true;

			// Using single connection
			var token = StartUsing();

			// List of tables deleted
			var droppedTables = new List<string>();

			using (var cmd = Connection.CreateCommand())
			{
				foreach (var table in orderedTables)
				{
					// If we can drop constraints, we certainly are able to drop tables
					if (CanDropConstraint)
					{
						// Drop all foreign keys in that table
						foreach (var fk in table.SchemaProperties.Where(t => !string.IsNullOrEmpty(t.RefersToObjectName)).ToList())
						{
							try
							{
								ExecuteNonQuery("ALTER TABLE " + GetIdentifierString(table.Name)
									+ " DROP CONSTRAINT " + GetIdentifierString(fk.FKConstraintName),
									cmd, true);
							}
							catch { }
						}

						// Drop all the table columns that have a reference to this table
						foreach (var column in table.Schema.SchemaObjects
							.SelectMany(t => t.SchemaProperties.Where(x => x.RefersToObjectName == table.Name))
							.Where(t => !droppedTables.Contains(t.SchemaObject.Name)).ToList())
						{
							try
							{
								ExecuteNonQuery("ALTER TABLE " + GetIdentifierString(column.SchemaObject.Name)
									+ " DROP CONSTRAINT " + GetIdentifierString(column.FKConstraintName),
									cmd, true);
							}
							catch { }
						}

						// Drop the table
						try
						{
							ExecuteNonQuery("DROP TABLE " + GetIdentifierString(table.Name), cmd, true);
						}
						catch { }
					}
					// Recorded even when CanDropConstraint is false, so later tables do not try to
					// touch it.
					droppedTables.Add(table.Name);
				}
			}

			FinishUsing(token);
			return true;
		}

		/// <summary>
		/// Names the schema after the first marker table found, in the order USRVER, SYSVER,
		/// METAVER, CATVER, and reads its version from VER_Version with ExecuteScalar. Table names
		/// are compared exactly, so case must match; with no marker the command stays empty and
		/// schema is left untouched.
		/// </summary>
		public virtual void ApplyKnownSchemaType(UniSchema schema, DbCommand cmd, IEnumerable<string> tableNames)
		{
			// It may be possible that schema is derived from a user
			// Let's see if there is a schema evidence:
			//
			// 1) Check for table "USRVER" (WCUSERModel)
			// 2) Check for table "SYSVER" (WCSYSModel)
			// 3) Check for table "METAVER" (WCMETAModel)
			// 4) Check for table "CATVER" (WCCATModel)
			// 

			// We don't need to do a query, since we know all table names
			cmd.CommandText = string.Empty;
			if (tableNames.Contains("USRVER"))
			{
				schema.Name = "WCUSERModel";
				cmd.CommandText = "SELECT " + GetIdentifierString("VER_Version") + " FROM " + GetIdentifierString("USRVER");
			}
			else if (tableNames.Contains("SYSVER"))
			{
				schema.Name = "WCSYSModel";
				cmd.CommandText = "SELECT " + GetIdentifierString("VER_Version") + " FROM " + GetIdentifierString("SYSVER");
			}
			else if (tableNames.Contains("METAVER"))
			{
				schema.Name = "WCMETAModel";
				cmd.CommandText = "SELECT " + GetIdentifierString("VER_Version") + " FROM " + GetIdentifierString("METAVER");
			}
			else if (tableNames.Contains("CATVER"))
			{
				schema.Name = "WCCATModel";
				cmd.CommandText = "SELECT " + GetIdentifierString("VER_Version") + " FROM " + GetIdentifierString("CATVER");
			}
			if (cmd.CommandText != string.Empty) schema.Version = Convert.ToString(cmd.ExecuteScalar());
		}

		/// <summary>
		/// Compares the current schema with the target one, then applies changes in this order:
		/// create missing tables with their indexes, add missing columns, then alter or rebuild
		/// changed columns. Statement errors are only reported by ExecuteNonQuery, so the method
		/// still returns true.
		/// </summary>
		public virtual bool UpdateSchema(UniSchema oldCurSchema, UniSchema newSchema)
		{
			#region --- Analysis ---

			// We must create new tables on order of creation
			var newObjects = newSchema.SchemaObjects.Where(t => !oldCurSchema.SchemaObjects.Any(x => x.Name == t.Name)).OrderBy(t => t.CreationOrder).ToList();

			// Properties are matched across schemas by Fullname. New columns are looked for only
			// in tables that already exist, since new tables are created whole.
			var curPropsFullNames = oldCurSchema.SchemaObjects.SelectMany(t => t.SchemaProperties).Select(t => t.Fullname).ToList();
			var newProps = newSchema.SchemaObjects.Where(t => !newObjects.Contains(t)).SelectMany(t => t.SchemaProperties).Where(t => !curPropsFullNames.Contains(t.Fullname)).ToList();

			var newSchemaProps = newSchema.SchemaObjects.Where(t => !newObjects.Contains(t)).SelectMany(t => t.SchemaProperties).ToList();
			var oldSchemaProps = oldCurSchema.SchemaObjects.SelectMany(t => t.SchemaProperties).ToList();

			// New Properties grouped by Schema Object
			var newColsBySchemaObject = newProps.GroupBy(t => t.SchemaObject).ToDictionary(t => t.Key, t => t.ToList());

			// Columns in which DataType has changed or type is string and maximum length or Nullability changed
			var changedColumns = (from itemOld in oldSchemaProps
								  join itemNew in newSchemaProps on itemOld.Fullname equals itemNew.Fullname
								  where (itemOld.DataTypeName != itemNew.DataTypeName
									  || (itemOld.DataTypeName == "String" && itemOld.TextMaxLength != itemNew.TextMaxLength)
									  || (itemOld.IsNullable != itemNew.IsNullable))
								  select new KeyValuePair<UniSchemaProperty, UniSchemaProperty>(itemOld, itemNew)
				).GroupBy(t => t.Key.SchemaObject).ToList();
			#endregion

			#region --- Updating ---

			// Using single connection
			var token = StartUsing();
			using (var cmd = Connection.CreateCommand())
			{
				// We must create new tables on order of creation
				foreach (var item in newObjects)
				{
					ExecuteNonQuery(GetCreateTable(item), cmd);

					// Check Index
					foreach (var index in item.SchemaIndexes)
					{
						ExecuteNonQuery(GetCreateIndex(index), cmd);
					}
				}

				// Add new columns
				foreach (var schemaObject in newColsBySchemaObject)
				{
					ExecuteNonQuery(GetAlterTableAddNewColumns(schemaObject.Value), cmd);

					// If we have new Uniques in this schema table, create the indexes
					if (schemaObject.Key.SchemaIndexes.Count > 0)
					{
						var propertyNames = schemaObject.Value.Select(t => t.Name).ToList();
						foreach (var index in schemaObject.Key.SchemaIndexes)
						{
							if (index.PropertyNames.Any(t => propertyNames.Contains(t)))
							{
								ExecuteNonQuery(GetCreateIndex(index), cmd);
							}
						}
					}
				}

				// Change columns where the DataType has been changed
				foreach (var item in changedColumns)
				{
					// Due to limitation on specific DBs some are unable to change the column
					if (item.Any(t => t.Key.DataType != t.Value.DataType) || !CanAlterColumn)
					{
						RecreateTableAndCopyData(item.First().Value.SchemaObject, cmd);
					}
					else
					{
						foreach (var changedColumn in item)
						{
							// Each column gets at most one ALTER, and a length change takes
							// precedence over a nullability change. Indexes of the old table that
							// cover the column are dropped first and recreated after.
							if (changedColumn.Key.TextMaxLength != changedColumn.Value.TextMaxLength)
							{
								var indexes = item.Key.SchemaIndexes.Where(t => t.PropertyNames.Contains(changedColumn.Value.Name)).ToList();
								DropIndexes(indexes, cmd);
								ExecuteNonQuery(GetAlterColumnsChangedSize(changedColumn.Value, changedColumn.Key.TextMaxLength), cmd);
								AddIndexes(indexes, cmd);
							}
							else if (changedColumn.Key.IsNullable != changedColumn.Value.IsNullable)
							{
								var indexes = item.Key.SchemaIndexes.Where(t => t.PropertyNames.Contains(changedColumn.Value.Name)).ToList();
								DropIndexes(indexes, cmd);
								ExecuteNonQuery(GetAlterColumnsChangedNullable(changedColumn.Value), cmd);
								AddIndexes(indexes, cmd);
							}
						}
					}
				}
			}

			// Done using connection
			FinishUsing(token);

			// Update the basemodel if necessary
			AfterUpdateSchema();
			#endregion

			return true;
		}

		/// <summary>
		/// Does nothing in the base; subclasses that must rebuild tables override it.
		/// </summary>
		public virtual void RecreateTableAndCopyData(UniSchemaObject schemaObject, DbCommand cmd) { }

		/// <summary>
		/// Hook run after all schema changes are applied and the connection is released.
		/// </summary>
		public virtual void AfterUpdateSchema() { }

		/// <summary>
		/// The indexes must all belong to one table, since that table is read from the first entry.
		/// All of its foreign keys are dropped before the indexes and added back afterward.
		/// </summary>
		private void DropIndexes(List<UniSchemaIndex> indexes, DbCommand cmd)
		{
			if (indexes == null || indexes.Count == 0) return;

			var fks = indexes[0].SchemaObject.SchemaProperties.Where(t => t.IsForeignKey).ToList();

			// Foreign keys must be dropped
			foreach (var fk in fks)
			{
				ExecuteNonQuery(GetDropForeignKey(fk), cmd);
			}

			foreach (var index in indexes)
			{
				if (!string.IsNullOrEmpty(index.IndexDbConstraintName))
				{
					// An index with a constraint name is first dropped as a constraint. If that
					// throws, it is dropped as a plain index, whose failure is only reported.
					try
					{
						ExecuteNonQuery(GetDropIndexConstraint(index), cmd, true);
					}
					catch
					{
						ExecuteNonQuery(GetDropIndex(index), cmd);
					}
				}
				else
				{
					ExecuteNonQuery(GetDropIndex(index), cmd);
				}
			}

			// Create the Foreign keys again
			foreach (var fk in fks)
			{
				ExecuteNonQuery(GetAlterTableAddForeignKey(fk), cmd);
			}
		}

		private void AddIndexes(List<UniSchemaIndex> indexes, DbCommand cmd)
		{
			if (indexes == null || indexes.Count == 0) return;

			foreach (var index in indexes)
			{
				ExecuteNonQuery(GetCreateIndex(index), cmd);
			}
		}

		public virtual bool ChangeColumnsDataType(List<KeyValuePair<UniSchemaProperty, UniSchemaProperty>> changeColumns)
		{
			return false;
		}

		/// <summary>
		/// Counts rows of the collection's table that match its OrWheres, using COUNT on the
		/// primary key. The table must have a primary key property, since its Name is read without
		/// a null check.
		/// </summary>
		public int GetObjectCount<TUniObject>(UniCollection<TUniObject> collection) where TUniObject : UniObject
		{
			int retVal = 0;

			#region --- Analysis ---
			var schemaObject = collection.SchemaObject;

			// Primary key
			string primaryKey = GetIdentifierString(schemaObject.SchemaProperties.FirstOrDefault(t => t.IsPrimaryKey).Name);
			string selectMembers = "COUNT(" + primaryKey + ")";
			#endregion

			// Using single connection
			var token = StartUsing();
			try
			{
				using (var cmd = Connection.CreateCommand())
				{
					cmd.CommandText = "SELECT " + selectMembers + " FROM " + GetIdentifierString(schemaObject.Name);

					// Append Where clause
					AppendUniWhere(cmd, collection.OrWheres);
					retVal = Convert.ToInt32(cmd.ExecuteScalar());
				}
			}
			finally
			{
				// Returns the connection token even when the query throws.
				FinishUsing(token);
			}

			return retVal;
		}

		/// <summary>
		/// This method returns the objects in a collection using an optional predicate.
		/// If a predicate is set, the predicate must reuqest the objects, not the return type!
		/// </summary>
		/// <typeparam name="TUniObject"></typeparam>
		/// <param name="predicate"></param>
		/// <returns></returns>
		public IEnumerable<TUniObject> GetCollectionObjects<TUniObject>(UniCollection collection, Func<TUniObject, bool> predicate = null) where TUniObject : UniObject
		{
			var retVal = new List<TUniObject>();

			#region --- Analysis ---
			var schemaObject = collection.SchemaObject;
			var collectionProperties = collection.CollectionProperties;

			// Selects only the collection's properties in their listed order when any are given,
			// otherwise all columns.
			var select = "*";
			if (collectionProperties.Count > 0)
			{
				select = string.Join(",", collectionProperties.Select(t => GetIdentifierString(t.Name)));
			}

			// Using as temporary intermediate object in predicate
			var temp = UniObject.New<TUniObject>.Instance();
			temp.SetCollection(collection);
			#endregion

			// Using single connection
			var token = StartUsing();
			try
			{
				using (var cmd = Connection.CreateCommand())
				{
					cmd.CommandText = "SELECT " + select + " FROM " + GetIdentifierString(schemaObject.Name);

					// Append Where clause
					AppendUniWhere(cmd, collection.OrWheres);

					// Execute Reader
					using (var reader = cmd.ExecuteReader())
					{
						while (reader.Read())
						{
							bool addRecord = true;
							var values = new object[reader.FieldCount];
							reader.GetValues(values);
							if (predicate != null)
							{
								temp.SetRawValues(values);
								addRecord = predicate(temp);
							}
							if (addRecord)
							{
								var obj = UniObject.New<TUniObject>.Instance();
								obj.SetCollection(collection);
								obj.SetRawValues(values);
								retVal.Add(obj);
							}
						}
					}
				}
			}
			finally
			{
				FinishUsing(token);
			}
			return retVal;
		}

		public virtual bool ImportCollection(UniSchema schema, UniCollection<UniObject> foreignCollection)
		{
			return false;
		}

		#region --- Helpers ---

		private void AppendDbParameter(DbCommand cmd, string parameterName, object parameterValue)
		{
			var parameter = cmd.CreateParameter();
			parameter.ParameterName = parameterName;
			parameter.Value = parameterValue;
			cmd.Parameters.Add(parameter);
		}

		/// <summary>
		/// Appends a WHERE clause in which top-level conditions are ORed and each may AND a group
		/// of nested ORed conditions. Parameters are numbered p0, p1… across all levels. For
		/// example, A = 1 and then B Empty with nested C &gt; 2 give " WHERE (A = p0) OR (B IS NULL
		/// AND ((C &gt; p1)))" with quoted names and formatted parameters.
		/// </summary>
		private void AppendUniWhere(DbCommand cmd, List<UniWhere> wheres)
		{
			var whereString = new System.Text.StringBuilder();
			int parameterNumber = 0;
			for (int i = 0; i < wheres.Count; i++)
			{
				var where = wheres[i];
				var member = GetIdentifierString(where.Member);

				if (i > 0)
				{
					whereString.Append(" OR ");
				}
				else
				{
					whereString.Append(" WHERE ");
				}
				whereString.Append("(");

				if (where.Negate) whereString.Append("NOT ");

				// "Empty" tests for NULL and takes no parameter, so it does not advance the
				// parameter counter.
				if (where.Compare == "Empty")
				{
					whereString.Append(member + " IS NULL");
				}
				else if (where.Compare == "In")
				{
					whereString.Append(member + " IN (");
					// "In" expects the value to be an IEnumerable<Guid> and writes each GUID into
					// the SQL as a quoted literal rather than a parameter.
					var guids = where.Value as IEnumerable<Guid>;
					whereString.Append(string.Join(",", guids.Select(t => string.Format("'{0}'", t))));
					whereString.Append(")");
				}
				else
				{
					// Any other Compare text is written as the SQL operator between the column and
					// a bound parameter.
					string parameterName = string.Format("p{0}", parameterNumber++);
					whereString.Append(member + " " + where.Compare + " " + GetParameterString(parameterName));
					AppendDbParameter(cmd, parameterName, where.Value);
				}

				if (where.OrWheres.Count > 0) whereString.Append(" AND (");
				for (int j = 0; j < where.OrWheres.Count; j++)
				{
					UniWhere ow = where.OrWheres[j];
					var owMember = GetIdentifierString(ow.Member);
					if (j > 0)
					{
						whereString.Append(" OR ");
					}
					whereString.Append("(");
					if (ow.Negate) whereString.Append("NOT ");
					if (ow.Compare == "Empty")
					{
						whereString.Append(owMember + " IS NULL");
					}
					else
					{
						string parameterName = string.Format("p{0}", parameterNumber++);
						whereString.Append(owMember + " " + ow.Compare + " " + GetParameterString(parameterName));
						AppendDbParameter(cmd, parameterName, ow.Value);
					}
					whereString.Append(")");
				}
				if (where.OrWheres.Count > 0) whereString.Append(")");
				whereString.Append(")");
			}
			cmd.CommandText += whereString.ToString();
		}
		#endregion

		#endregion

		#region --- Schema Analysis Support ----------------------------------------------

		/// <summary>
		/// Defaults that subclasses override. CanAlterColumn false makes UpdateSchema rebuild
		/// tables, and CanDropConstraint false makes DeleteKnownObsoleteTables skip all DROP
		/// statements.
		/// </summary>
		public virtual bool CanAlterColumn { get; } = true;

		public virtual bool CanDropConstraint { get; } = true;
		#endregion
	}
}
