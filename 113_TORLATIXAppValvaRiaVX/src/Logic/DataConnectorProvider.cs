/*
 * Builds DataConnector objects for the meta database, either from the settings stored on one
 * project (local) or from a preset meta directory entry or a bundled SQLite file (global).
 * GetLocalMetaConnector first backfills missing authentication values through
 * UpdateNullMetaAuthentication when the user database is writable. It then assembles a
 * ConnectionInfo and returns a connector only if a test connection succeeds.
 * GetGlobalMetaConnector does no connection test. Both methods wrap an inner connector in a second
 * DataConnector labelled "WCMETA".
 */
using System;
using System.Linq;
using TORLATIX.Core.Logs;
using TORLATIX.Data;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    public static class DataConnectorProvider
    {
        /// <summary>
        /// Returns null for a null project or when the connection test fails, so callers must
        /// handle null.
        /// </summary>
        public static DataConnector GetLocalMetaConnector(WCProject wcProject)
        {
            if (wcProject == null)
                return null;

            PROJECT thisProject = wcProject.ThisProject;

            // The null-conditional chain yields null, not false, when UserDatabase or its
            // Connector is missing. The backfill therefore runs only for a connector known to be
            // writable, and only while this project still lacks a value.
            if (wcProject.UserDatabase?.Connector?.ReadOnly == false && !thisProject.PRJ_MetaAuthentication.HasValue)
            {
                UpdateNullMetaAuthentication(wcProject);
            }

            ConnectionInfo connection = new ConnectionInfo
                                        { DatabaseTypeText = thisProject.PRJ_MetaDatabaseType,
                                          ServerOrPath = thisProject.PRJ_MetaServerOrPath,
                                          Service = thisProject.PRJ_MetaService,
                                          DatabaseName = thisProject.PRJ_MetaDatabase,
                                          Authentication = (AuthenticationType?)thisProject.PRJ_MetaAuthentication ?? AuthenticationType.Windows,
                                          UserName = thisProject.PRJ_MetaUser };

            // The stored password is kept encrypted and is decrypted only when present; otherwise
            // Password stays unset.
            if (!String.IsNullOrEmpty(thisProject.PRJ_MetaPassword))
            {
                connection.Password = TORLATIX.Core.Core.CryptoLib.DecryptString(thisProject.PRJ_MetaPassword, null);
            }

            connection.Options = thisProject.PRJ_MetaDatabaseOption;

            var metaConnection = new DataConnector(connection);
            // The connector that passed the test becomes the inner connector of the returned one.
            if (metaConnection.TryConnect() != CheckStateType.ConnectedOK)
                return null;

            return new DataConnector(metaConnection, "WCMETA");
        }

        /// <summary>
        /// Sets PRJ_MetaAuthentication to 0 on every project row in the user database where it is
        /// null, not just the current project, and saves once. Errors are logged and swallowed, so
        /// the caller carries on with its fallback value.
        /// </summary>
        private static void UpdateNullMetaAuthentication(WCProject wcProject)
        {
            try
            {
                wcProject.UserDatabase.ExecuteAction(context =>
                {
                    var prjects = context.PROJECT.Where(prj => prj.PRJ_MetaAuthentication == null);
                    foreach (var prj in prjects)
                    {
                        prj.PRJ_MetaAuthentication = 0;
                    }
                    context.SaveChanges(false);
                });
            }
            catch (Exception exc)
            {
                Logger.Get("DataConnectorProvider", VXComponent.Database).Exception(exc, "Cannot update PRJ_MetaAuthentication");
            }
        }

        public static DataConnector GetGlobalMetaConnector()
        {
            var connection = new ConnectionInfo();

            string key = TORLATIX.ValvaRia.ValvaRiaCommon.Application.PresetGlobalMetaDatabase();

            MetaDir meta = null;
            // Without a preset key no meta directory lookup is made.
            if (!String.IsNullOrEmpty(key))
            {
                meta = TORLATIXCommon.Application.Environment.SystemDatabase.FindMetaDirByKey(key);
            }

            if (meta.IsFound())
            {
                connection = meta.GetConnection();
            }
            else
            {
                // Fallback path: the bundled meta database under the resources sqlCE folder.
                string fileName = System.IO.Path.Combine(TORLATIXCommon.Application.Environment.ResourcesPath, @"sqlCE\WCMETA.db3");

                // When only the older .sdf file exists, it is converted first and the file name
                // returned by the conversion is used. If neither file exists, the .db3 path is
                // used as is.
                if (!System.IO.File.Exists(fileName))
                {
                    var sdfName = System.IO.Path.Combine(TORLATIXCommon.Application.Environment.ResourcesPath, @"sqlCE\WCMETA.sdf");

                    if (System.IO.File.Exists(sdfName))
                    {
                        fileName = Super.TheMainForm.DoSqlCeToSQLiteConversion(sdfName, WCSchemaType.Meta);
                    }
                }

                connection.DatabaseType = DatabaseType.SQLite;
                // For SQLite the folder goes into DataSource and the file name into DatabaseName.
                connection.DataSource = System.IO.Path.GetDirectoryName(fileName);
                connection.DatabaseName = System.IO.Path.GetFileName(fileName);
            }

            return new DataConnector(new DataConnector(connection), "WCMETA");
        }
    }
}
