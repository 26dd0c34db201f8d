/*
 * Converts a SQL CE file into a new SQLite file. SqlCeToSQLite creates the target with the SQLite
 * schema for the given type, opens the source and loads its schema, then calls TransferObjects to
 * copy rows object by object. Any exception is reported through ProgressNotification with a
 * wrapping exception, and the method returns false.
 */
using System;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data;
using TORLATIX.Data;
using TORLATIX.UniDataProvider;
using TORLATIX.UniDataProvider.DataCollection;
using TORLATIX.UniDataProvider.Extensions;

namespace TORLATIX.ValvaRia.DatabaseUpdater
{
	public static class DatabaseConverter
	{
		public static bool SqlCeToSQLite(string dbSourceFileSqlCe, string dbTargetFileSQLite, WCSchemaType schemaType)
		{
			try
			{
				var target = UniDataProvider.UniDataProvider.CreateSQLiteDb(dbTargetFileSQLite, DatabaseUpdater.GetSchema(DatabaseType.IsSQLite, schemaType));
				
				var source = UniDataProvider.UniDataProvider.OpenSqlCeDb(dbSourceFileSqlCe); 
				source.GetUniSchema();
				
				TransferObjects(source, target);
			}
			catch (Exception ex)
			{
				ProgressNotification.ProgressException(null, new TORLATIXGeneralException("Failed to convert Sql Ce database file to SQLite. See inner exception", ex));
				return false;
			}
			return true;
		}

		public static bool TransferObjects(UniDataProvider.UniDataProvider sourceProvider, UniDataProvider.UniDataProvider targetProvider)
		{
			var schemaSrc = sourceProvider.Schema ?? sourceProvider.GetUniSchema(); 
			// Objects are copied in the target schema's CreationOrder. Names missing from the
			// source are skipped, and objects that exist only in the source are never read.
			var orderedNames = (targetProvider.Schema ?? targetProvider.GetUniSchema()).SchemaObjects.OrderBy(t => t.CreationOrder).Select(t => t.Name).ToList();
			foreach (var orderedName in orderedNames)
			{
				var so = schemaSrc.GetSchemaObject(orderedName);;
				if (so != null)
				{
					var priKey = so.SchemaProperties.FirstOrDefault(t => t.IsPrimaryKey);
					// Each object's rows are loaded into the collection and then imported into the
					// target as a whole.
					using (var collection = new UniCollection<UniObject>(sourceProvider, so))
					{
						collection.Load();
						targetProvider.ImportCollection(collection);
					}
				}
			}

			// Always returns true; failures reach the caller only as exceptions.
			return true;
		}
	}
}
