/*
 * Fills in the original and the new database connection settings for a project copy. It opens the
 * original user database through the connection in the config, reads the first PROJECT row, and
 * writes that row's path and meta-database settings into OriginalDatabaseConnection. Only then are
 * the new settings built, because most of them are copied from those original values. A
 * TargetDatabaseConnection in the config, when set, is used as it is instead.
 */
using System.Linq;
using TORLATIX.Data;
using TORLATIX.Data.DataExchange;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.CopyProject.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Database.Model;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.CopyProject.Handlers
{
	internal class CopyProjectSetUpDatabaseConnectionsHandler : DataExchangeHandler
	{
		private DataExchangeCopyProjectConfig config;
		private DataExchangeContext context;

		public CopyProjectSetUpDatabaseConnectionsHandler(DataExchangeHandler successor)
			: base(successor)
		{
		}

		protected override void HandleRequestInternal(DataExchangeContext ctx)
		{
			context = ctx;
			config = ctx.GetConfig<DataExchangeCopyProjectConfig>();
			// The user database is reached through a second connector built from this one with the
			// name WCUSER; both are disposed before the new settings are built.
			using (var dataConnWCSYS = new DataConnector(config.OriginalDatabaseConnection.GetUserConnectorInfo()))
			{
				using (
					var originalUserDatabase = new TORLATIX.ValvaRia.Database.UserDatabase(
						new DataConnector(dataConnWCSYS, "WCUSER", true), false))
				{
					var originalProject = originalUserDatabase.Entity.PROJECT.FirstOrDefault();
					// The WCUSER path is taken from the project row, the same value later stored
					// as the meta path.
					config.OriginalDatabaseConnection.WcuserPath = originalProject.PRJ_Path;
					SetupOriginalMetaDatabaseConnection(originalProject);
				}
			}
			SetupNewDatabaseConnections(config.CreateLocalCopy);
		}


		/// <summary>
		/// Copies the project row's meta-database fields into OriginalDatabaseConnection;
		/// SetupNewDatabaseConnections then reads these Wcmeta values to build the new meta
		/// settings.
		/// </summary>
		private void SetupOriginalMetaDatabaseConnection(PROJECT project)
		{
			var databaseConnectionProps = config.OriginalDatabaseConnection;
			databaseConnectionProps.WcmetaAutentication = TypeConverter.GetAuthenticationType(project.PRJ_MetaAuthentication.ToString());
			databaseConnectionProps.WcmetaDatabase = project.PRJ_MetaDatabase;
			databaseConnectionProps.WcmetaDbType = TypeConverter.SetDbType(project.PRJ_MetaDatabaseType);
			databaseConnectionProps.WcmetaKey = project.PRJ_Key;
			databaseConnectionProps.WcmetaPath = project.PRJ_Path;
			// The service name is added after a backslash only when it has text, so server "SRV"
			// with service "INST" gives "SRV\INST", and an empty service leaves "SRV".
			databaseConnectionProps.WcmetaServer = project.PRJ_MetaServerOrPath +
			                                       (string.IsNullOrWhiteSpace(project.PRJ_MetaService)
				                                       ? string.Empty
				                                       : "\\" + project.PRJ_MetaService);
			databaseConnectionProps.WcmetaUsername = project.PRJ_MetaUser;
			databaseConnectionProps.WcmetaPassword = project.PRJ_MetaPassword;
			databaseConnectionProps.WcmetaOptions = project.PRJ_MetaDatabaseOption;
		}

		/// <summary>
		/// For a local copy both databases become SQLite: an original of type Sqlite keeps that
		/// type, any other type becomes SqliteEf6, and usernames and passwords are cleared.
		/// Otherwise types and credentials are copied from the original. Names and keys come from
		/// the project name, with "_Meta" added for the meta database.
		/// </summary>
		private void SetupNewDatabaseConnections(bool localCopy)
		{
			// A preset target connection replaces everything built below.
			if (config.TargetDatabaseConnection != null)
			{
				config.DatabaseConnection = config.TargetDatabaseConnection;
				return;
			}
			var originalConfig = config.OriginalDatabaseConnection;
			var dbProps = new DbConnectionProperties
			{
				WcuserAutentication = originalConfig.WcuserAutentication,
				WcuserDatabase = config.ProjectName,
				WcuserDbType = localCopy
					? originalConfig.WcuserDbType == DatabaseType.Sqlite ? DatabaseType.Sqlite : DatabaseType.SqliteEf6 
					: originalConfig.WcuserDbType,
				WcuserServer = originalConfig.WcuserServer,
				WcuserUsername = localCopy ? null : originalConfig.WcuserUsername,
				WcuserPassword = localCopy ? null : originalConfig.WcuserPassword,
				WcuserOptions = originalConfig.WcuserOptions,
				WcuserKey = config.ProjectName,
				WcuserPath = config.ProjectPath,
				WcmetaAutentication = originalConfig.WcmetaAutentication,
				WcmetaDatabase = config.ProjectName + "_Meta",
				WcmetaDbType = localCopy ? originalConfig.WcmetaDbType == DatabaseType.Sqlite ? DatabaseType.Sqlite : DatabaseType.SqliteEf6 : originalConfig.WcmetaDbType,
				WcmetaKey = config.ProjectName + "_Meta",
				WcmetaPath = config.ProjectPath,
				WcmetaServer = originalConfig.WcmetaServer,
				WcmetaUsername = localCopy ? null : originalConfig.WcmetaUsername,
				WcmetaPassword = localCopy ? null : originalConfig.WcmetaPassword,
				WcmetaOptions = originalConfig.WcmetaOptions
			};

			// For a local copy or an SQLite original both databases are placed in the project's DB folder
			// as .db3 files, so project "P" gives "P.db3" and "P_Meta.db3".
			if (localCopy || dbProps.WcuserDbType == DatabaseType.Sqlite)
			{
				dbProps.WcuserServer = config.ProjectPath + "\\DB";
				dbProps.WcmetaServer = config.ProjectPath + "\\DB";

				dbProps.WcmetaDatabase += ".db3";
				dbProps.WcuserDatabase += ".db3";
			}


			config.DatabaseConnection = dbProps;
		}
	}
}
