/*
 * Brings the local resource databases and a preset meta database up to the current schema, and
 * reports progress to a form. UpdateGlobalMeta and UpdateGlobalUser locate each database, test a
 * connection, rebuild a fresh connector from it with GetConnector, and pass that connector to the
 * CheckForUpdate method for its schema type. Each of those methods closes the connector and passes
 * its connection info to DatabaseUpdater.Update. It then turns any error text into a suffix for
 * the finish message and returns true only when no error came back. ResourcesPath, GlobalMeta and
 * SystemDatabase are static settings shared across the process, and the update calls read them.
 */
using System.IO;
using System.Data;
using System.Data.Common;
using System;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data.SQLite;
using TORLATIX.Core;
using TORLATIX.UniDataProvider;
using TORLATIX.Core.Configuration;
using TORLATIX.UniDataProvider.Extensions;
using TORLATIX.UniDataProvider.DataCollection;

namespace TORLATIX.ValvaRia.DatabaseUpdater
{
	public static class CheckForUpdate
	{
		/// <summary>
		/// Passed as the first argument of each Translation.Msg call in this class, together with
		/// the message key and its fallback English text.
		/// </summary>
		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.MainForm";
		
		/// <summary>
		/// Root folder whose sqlCE subfolder GetResourcesConnector searches. This field is separate
		/// from DatabaseInitializer.ResourcesPath, so setting one leaves the other unchanged.
		/// </summary>
		static private string m_resourcesPath = @"C:\Users\Public\Documents\TORLATIX\Common\Resources";
		static public string ResourcesPath
		{
			get { return m_resourcesPath; }
			set { m_resourcesPath = value; }
		}

		/// <summary>
		/// Key of the preset meta database. When it is null or empty, GetPresetMetaConnector skips
		/// the lookup and UpdateGlobalMeta updates only the resource WCMETA file.
		/// </summary>
		static private string m_globalMeta = null;
		static public string GlobalMeta
		{
			get { return m_globalMeta; }
			set { m_globalMeta = value; }
		}

		/// <summary>
		/// Read by GetPresetMetaConnector whenever GlobalMeta is non-empty, so it must be assigned
		/// before UpdateGlobalMeta runs with a key set.
		/// </summary>
		static private SystemDatabase m_systemDatabase = null;
		static public SystemDatabase SystemDatabase
		{
			get { return m_systemDatabase; }
			set { m_systemDatabase = value; }
		}

		/// <summary>
		/// Updates up to two meta databases in turn: first the WCMETA file in the resources folder,
		/// then the one registered under GlobalMeta. Either is skipped silently when it is not
		/// found or its test connection does not succeed. Failures of the update itself show only
		/// in the progress message.
		/// </summary>
		static public void UpdateGlobalMeta(System.Windows.Forms.Form formForProgress)
		{
			//Update define GlobalMeta database
			DataConnector connectorRes = GetResourcesConnector("WCMETA");
			if (connectorRes != null && connectorRes.TryConnect(false, 5, false, 0) == CheckStateType.oConnectSucceeded)
				CheckForUpdateWCMETA(GetConnector(connectorRes), formForProgress);

			//Update preset GlobalMeta database
			DataConnector connectorPre = GetPresetMetaConnector();
			if (connectorPre != null)
				if (connectorPre.TryConnect(false, 5, false, 0) == CheckStateType.oConnectSucceeded)
					CheckForUpdateWCMETA(GetConnector(connectorPre), formForProgress);
		}

		/// <summary>
		/// Updates only the WCUSER file in the resources folder; the previous version reported by
		/// CheckForUpdateWCUSER is discarded.
		/// </summary>
		static public void UpdateGlobalUser(System.Windows.Forms.Form formForProgress)
		{
			DataConnector connectorRes = GetResourcesConnector("WCUSER");
			if (connectorRes != null && connectorRes.TryConnect(false, 5, false, 0) == CheckStateType.oConnectSucceeded)
				CheckForUpdateWCUSER(GetConnector(connectorRes), formForProgress, out var previousVersion);
		}

		/// <summary>
		/// Closes the tested connector and builds a new one from its InformationEx, so the update
		/// starts from a closed connection with the same settings. For SQL CE, null is passed in
		/// place of the options; every other database type keeps dataInfo.Options.
		/// </summary>
		private static DataConnector GetConnector(DataConnector dataCon)
		{
			if (dataCon.State == ConnectionState.Open)
				dataCon.Close();

			ConnectionInfo dataInfo = dataCon.InformationEx;
			DataConnector dataCon2; 
			if (dataInfo.DatabaseType == DatabaseType.IsSqlCe)
				dataCon2 = new DataConnector(dataInfo.DatabaseType, dataInfo.DataSource, dataInfo.DatabaseName, dataInfo.UserName, dataInfo.Password, dataInfo.IntegratedSecurity, dataInfo.Encrypted, null);
			else
				dataCon2 = new DataConnector(dataInfo.DatabaseType, dataInfo.DataSource, dataInfo.DatabaseName, dataInfo.UserName, dataInfo.Password, dataInfo.IntegratedSecurity, dataInfo.Encrypted, dataInfo.Options);
			return dataCon2; 
		}

		/// <summary>
		/// Returns null when GlobalMeta is empty, when no MetaDir matches the key, or when the
		/// MetaDir has no connection info. Otherwise it wraps that connection info in a connector
		/// created with the name WCMETA.
		/// </summary>
		private static DataConnector GetPresetMetaConnector()
		{
			//1. from GlobalMeta-Key
			MetaDir metadir = null;  
			if (!string.IsNullOrEmpty(GlobalMeta))
				metadir = SystemDatabase.FindMetaDirByKey(GlobalMeta);

			if (metadir != null)
			{
				ConnectionInfo dataInfo = metadir.GetConnection();
				if (dataInfo != null)
					return new DataConnector(new DataConnector(dataInfo), "WCMETA", true);
			}
			return null;
		}

		/// <summary>
		/// Try to open connection to specific databases in local resource diretory
		/// </summary>
		/// <param name="connector"></param>
		/// <returns></returns>
		private static DataConnector GetResourcesConnector(string connector)
		{
			//Try SQLite-File (*.db3)
			var path = Path.Combine(ResourcesPath, @"sqlCE\" + connector + ".db3");
			// The SQLite file wins when both files exist. For connector WCMETA this checks
			// sqlCE\WCMETA.db3 under ResourcesPath first and falls back to WCMETA.sdf only if the
			// .db3 is missing; with neither file present the result is null.
			if (File.Exists(path))
				return new DataConnector(new DataConnector(new ConnectionInfo() { DatabaseType = DatabaseType.IsSQLite, DataSource = Path.GetDirectoryName(path), DatabaseName = Path.GetFileName(path) }), connector, true); 

			//old: Try SQLce-File (*.sdf)
			path = Path.Combine(ResourcesPath, @"sqlCE\" + connector + ".sdf");
			if (File.Exists(path))
				return new DataConnector(new DataConnector(new ConnectionInfo() { DatabaseType = DatabaseType.IsSqlCe, DataSource = Path.GetDirectoryName(path), DatabaseName = Path.GetFileName(path) }), connector, true); 

			return null; 
		}

		/// <summary>
		/// Updates the user database, if necessary
		/// </summary>
		/// <param name="connWCUSER"></param>
		/// <param name="formForProgress"></param>
		/// <param name="previousVersion"></param>
		/// <returns></returns>
		public static bool CheckForUpdateWCUSER(DataConnector connWCUSER, System.Windows.Forms.Form formForProgress, out string previousVersion)
		{
			//WCUSER - for database and local sync database
			ProgressNotification.ProgressSimple(formForProgress, 0, Translation.Msg(CLASS_NAME, "CheckForUpdateWCUSER_UpdateStartX", "Check user database for update..."));
			// Closed before the update, which is given the connection info rather than this
			// connection.
			connWCUSER.Close();
			// Update returns an error text, which is null or empty on success, and reports whether
			// it created a backup and what the version was before.
			string error = DatabaseUpdater.Update(connWCUSER.InformationEx, WCSchemaType.WCUSER, out var backupCreated, out previousVersion);
			// On error the text becomes a suffix of the form " with error [...]!" for the finish
			// message. The integrity check runs only after a successful update that created a
			// backup.
			if (!string.IsNullOrEmpty(error))
				error = " with error [" + error + "]!";
			else
			{
				if (backupCreated)
				{
					Database.Database.CheckDbIntegrity(connWCUSER.Information, null, out var _, true, true);
				}
			}
			// The finish message appears only when ProcessLine is non-zero after the update; an
			// error still makes the method return false whether or not the message is shown.
			if (DatabaseUpdater.ProcessLine != 0)
				ProgressNotification.ProgressSimple(formForProgress, 0, Translation.Msg(CLASS_NAME, "CheckForUpdateWCUSER_UpdateFinished", "User database has been updated") + error);
			return (string.IsNullOrEmpty(error));
		}

		/// <summary>
		/// Checks if there are any triggers which update the USRSES database.
		/// Deletes any triggers without checking if the USRSES is open or not.
		/// WARNING!!! 
		/// Always make sure the sessions are properly closed 
		/// before using this function!
		/// </summary>
		/// <param name="connWCUSER"></param>
		/// <returns></returns>
		public static Exception CheckAndDropTriggersIfNecessary(DataConnector connWCUSER)
		{
			// Records whether this method opened the connection, so a connection the caller
			// already had open is left open.
			var closeOnCompletion = false;
			try
			{
				if (connWCUSER.State == ConnectionState.Closed)
				{
					connWCUSER.Open();
					closeOnCompletion = true;
				}

				using (var cmd = connWCUSER.Connection.CreateCommand())
				{
					// A null or malformed version value makes the Version constructor throw, and
					// that exception becomes the return value.
					cmd.CommandText = "select VER_Version from USRVER";
					var v = cmd.ExecuteScalar() as string;
					Version foundVersion = new Version(v); 
					
					if (new Version("1.0.0.70") <= foundVersion)
					{
						// EXISTS yields 0 or 1 as a SQLite integer, which is read here as a long.
						cmd.CommandText = "SELECT EXISTS (SELECT Name FROM sqlite_master WHERE type = 'trigger')";
						long triggerCounts = (long)cmd.ExecuteScalar();
						if(triggerCounts > 0L)
						{
							//Found one or more triggers for the USRSES database. Delete them.
							var dropStatementBuilder = new System.Text.StringBuilder();
							cmd.CommandText = "SELECT Name FROM sqlite_master WHERE type = 'trigger'";
							using(var reader = cmd.ExecuteReader())
							{
								while(reader.Read())
								{
									// Single quotes in a trigger name are doubled so the name
									// stays one quoted literal; for example, a'b becomes 'a''b'.
									// All drops run as one batch after the reader is disposed.
									dropStatementBuilder.Append("DROP TRIGGER '" + reader.GetString(0).Replace("'", "''") + "';");
								}
							}
							cmd.CommandText = dropStatementBuilder.ToString();
							cmd.ExecuteNonQuery();
						}
					}
				}

				if(closeOnCompletion)
				{
					connWCUSER.Close();
				}
			}
			catch(Exception ex)
			{
				// Any failure is returned rather than thrown, and the finally block still closes a
				// connection this method opened. A null result means success.
				return ex;
			}
			finally
			{
				if (closeOnCompletion && connWCUSER.State != ConnectionState.Closed)
					connWCUSER.Close();
			}

			return null;
		}

		/// <summary>
		/// Same steps as CheckForUpdateWCUSER for the WCMETA schema, except that the previous
		/// version is not reported and the integrity check's message is discarded.
		/// </summary>
		public static bool CheckForUpdateWCMETA(DataConnector connWCMETA, System.Windows.Forms.Form formForProgress)
		{
         ProgressNotification.ProgressSimple(formForProgress, 0, Translation.Msg(CLASS_NAME, "CheckForUpdateWCMETA_UpdateStartX", "Check meta database for update..."));
			connWCMETA.Close();
         string error = DatabaseUpdater.Update(connWCMETA.InformationEx, WCSchemaType.WCMETA, out var backup, out var _);
         if (!string.IsNullOrEmpty(error))
				error = " with error [" + error + "]!";
			else
         {
				if (backup)
					Database.Database.CheckDbIntegrity(connWCMETA.Information, null, out var message, true, true);
         }
			if(DatabaseUpdater.ProcessLine != 0)
            ProgressNotification.ProgressSimple(formForProgress, 0, Translation.Msg(CLASS_NAME, "CheckForUpdateWCMETA_UpdateFinished", "Meta database has been updated") + error);
			return (string.IsNullOrEmpty(error));
		}

		/// <summary>
		/// Like CheckForUpdateWCMETA for the WCSYS schema, but no integrity check follows even when
		/// a backup was made.
		/// </summary>
		public static bool CheckForUpdateWCSYS(DataConnector connWCSYS, System.Windows.Forms.Form formForProgress)
		{
			ProgressNotification.ProgressSimple(formForProgress, 0, Translation.Msg(CLASS_NAME, "CheckForUpdateWCSYS_UpdateStartX", "Check system database for update..."));
			connWCSYS.Close();
			string error = DatabaseUpdater.Update(connWCSYS.InformationEx, WCSchemaType.WCSYS, out var backup, out var _);
			if (!string.IsNullOrEmpty(error))
				error = " with error [" + error + "]!";
			if (DatabaseUpdater.ProcessLine != 0)
				ProgressNotification.ProgressSimple(formForProgress, 0, Translation.Msg(CLASS_NAME, "CheckForUpdateWCSYS_UpdateFinished", "System database has been updated") + error);
			return (string.IsNullOrEmpty(error)); 
		}

		/// <summary>
		/// Like CheckForUpdateWCSYS, applied to the WCCAT schema; no integrity check follows the
		/// update.
		/// </summary>
		public static bool CheckForUpdateWCCAT(DataConnector connWCCAT, System.Windows.Forms.Form formForProgress)
		{
			ProgressNotification.ProgressSimple(formForProgress, 0, Translation.Msg(CLASS_NAME, "CheckForUpdateWCCAT_UpdateStartX", "Check catalog database for update..."));
			connWCCAT.Close();
			string error = DatabaseUpdater.Update(connWCCAT.InformationEx, WCSchemaType.WCCAT, out var backup, out var _);
			if (!string.IsNullOrEmpty(error))
				error = " with error [" + error + "]!";
			if (DatabaseUpdater.ProcessLine != 0)
				ProgressNotification.ProgressSimple(formForProgress, 0, Translation.Msg(CLASS_NAME, "CheckForUpdateWCCAT_UpdateFinished", "Catalog database has been updated") + error);
			return (string.IsNullOrEmpty(error)); 
		}
	}
}
