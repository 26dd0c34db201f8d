/*
 * Picks a project row from the file's table of existing databases, copies its connection fields
 * into the given connection properties and returns the row's key. The first loop can set
 * fileName.CurrentProject, and the second loop reads it, so that loop order matters.
 * CreateDatabase then resolves the metadata database name, and an active NAS sync finally replaces
 * both server names with the connector's data source.
 */
using System;
using System.Linq;
using System.Data;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.Database.DbConfigFile;
using TORLATIX.ValvaRia.Database;
using TORLATIX.Data.DataExchange;
using static TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.ValvaRia.DataExchange.Base.Database
{
    public class BaseDatabaseHelper
    {
        /// <summary>
        /// Resolves sSelectedDatabase (matched against PDIR_Key), or else the project already in
        /// fileName.CurrentProject, to a project row, fills connectionProperties from it and returns
        /// that row's PDIR_Key; returns empty when no row matches.
        /// </summary>
        public string SetDatabaseProperties(string sSelectedDatabase, DbConnectionProperties connectionProperties, FileName fileName, ErrorLogger errorLogger)
        {
            CreateDatabase cd = new CreateDatabase();
            string sDbGuid = string.Empty;
            string sRootDb = string.Empty;
            TORLATIX.Data.DatabaseType dbDatabaseType = new TORLATIX.Data.DatabaseType();
            string sServer = string.Empty;
            string sService = string.Empty;
            string sUser = string.Empty;
            string sPassword = string.Empty;
            string sAsPath = string.Empty;
            string sAuthentication = string.Empty;
            string sProjectOptions = string.Empty;
            bool bFound = false;

            DataTable exisDb = fileName.ExistingDatabases;
            // If several rows share the key, the last one wins. If none match, CurrentProject is
            // left unchanged and sRootDb stays empty.
            foreach (DataRow dr in exisDb.Rows.Cast<DataRow>().Where(f => (string)f["PDIR_Key"] == sSelectedDatabase).ToArray())
            {
                fileName.CurrentProject = dr["PDIR_PK"].ToString();
                sRootDb = dr["PDIR_Key"].ToString();
            }
            // Matches on the first column's text, not on a named column. With several matches, the
            // last row's values are the ones kept.
            foreach (DataRow row in (from DataRow a in exisDb.Rows where fileName.CurrentProject == a[0].ToString() select a))
            {
                bFound = true;
                sAsPath = row["PDIR_Key"].ToString();
                // From here sSelectedDatabase holds the row's database name, not the key passed
                // in.
                sSelectedDatabase = row["PDIR_Database"].ToString();
                dbDatabaseType = TypeConverter.SetDbType(row["PDIR_DatabaseType"].ToString());
                sServer = row["PDIR_ServerOrPath"].ToString();
                sService = row["PDIR_Service"].ToString();
                if (sService.Trim() != String.Empty)
                {
                    // For example, server "SRV01" and service "SQLEXPRESS" become
                    // "SRV01\SQLEXPRESS". A whitespace-only service is not appended.
                    sServer = sServer + "\\" + sService;
                }
                sDbGuid = row["PDIR_GUID_REF"].ToString();
                sUser = row["PDIR_User"].ToString();
                sPassword = row["PDIR_Password"].ToString();
                sAuthentication = row["PDIR_Authentication"].ToString();
                sProjectOptions = row["PDIR_DatabaseOption"].ToString();
                if (dbDatabaseType == TORLATIX.Data.DatabaseType.MSACCESS && string.IsNullOrEmpty(sSelectedDatabase))
                {
                    //If use access is true, but the database name is empty
                    sSelectedDatabase = sUser;
                }

            }

            // Nothing is written to connectionProperties when no row matched or the database name
            // is empty. WcuserKey is empty when the row was found only through the existing
            // CurrentProject.
            if (bFound && !string.IsNullOrEmpty(sSelectedDatabase))
            {
                connectionProperties.WcuserKey = sRootDb;
                connectionProperties.WcuserDatabase = sSelectedDatabase;
                connectionProperties.WcuserServer = sServer;
                connectionProperties.WcuserUsername = sUser;
                connectionProperties.WcuserPassword = sPassword;
                connectionProperties.WcuserDbType = dbDatabaseType;
                connectionProperties.WcuserAutentication = TypeConverter.GetAuthenticationType(sAuthentication);
                connectionProperties.WcuserOptions = sProjectOptions;

                // Runs after the properties are filled, so the lookup sees this project's
                // connection.
                cd.GetMetaDatabaseName(sDbGuid, connectionProperties, errorLogger);
            }

            //Handle NAS connections
            Guid projectGuid;
            // When no row matched, sDbGuid is empty, TryParse fails, and the NAS override is
            // skipped.
            var projectInfo = Guid.TryParse(sDbGuid, out projectGuid) ? TORLATIXCommon.Application.Environment.UserDatabase.FindProjectByPK(projectGuid) : null;
            if (projectInfo != null && TORLATIXCommon.Application.Environment.UserDatabase.NasSync != null && TORLATIXCommon.Application.Environment.UserDatabase.NasSync.IsActive)
            {
                connectionProperties.WcuserServer = TORLATIXCommon.Application.Environment.UserDatabase.Connector.Connector.InformationEx.DataSource;
                // The metadata server is set to the same NAS data source as the user server.
                connectionProperties.WcmetaServer = connectionProperties.WcuserServer;
            }

            // Returns empty when no row matched, even if the first loop already changed
            // CurrentProject.
            return sAsPath;
        }
    }
}
