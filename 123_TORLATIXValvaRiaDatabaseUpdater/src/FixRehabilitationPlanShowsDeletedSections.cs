/*
 * Runs a one-time data migration that marks JOBPOS rows as deleted when the SECTION or NODE row
 * they reference is already deleted. Run opens a connection and looks in USRLOG for an entry
 * carrying the fixed update id. Only if no such entry exists does it run the raw SQL update and
 * then add a USRLOG entry recording it, so later runs skip the work. The SQL runs on the
 * connection directly, while the log entry goes through the entity context and is saved last. Any
 * exception is logged and not rethrown.
 */
using TORLATIX.Core.Logs;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.DatabaseUpdater
{
    public class FixRehabilitationPlanShowsDeletedSections
    {
        /// <summary>
        /// This id is stored in L_Reference_REF and is what marks the migration as applied;
        /// changing it makes the update run again on databases that already had it.
        /// </summary>
        private const string UPDATE_ID = "503798A8-AF18-4A52-8BE6-9B4C323CCD14";

        private readonly ILogger _log = Logger.Get<FixRehabilitationPlanShowsDeletedSections>(VXComponent.Update);
        private readonly string m_dbVersion;
        private readonly ConnectionInfo m_rawDbConnector;

        public FixRehabilitationPlanShowsDeletedSections(string dbVersion, ConnectionInfo connection)
        {
            m_dbVersion = dbVersion;
            m_rawDbConnector = connection;
        }

        public void Run()
        {
            try
            {
                using (var conUserDb = new DataConnector(m_rawDbConnector))
                {
                    conUserDb.Open();
                    using (var userDatabase = new UserDatabase(new DataConnector(conUserDb, "WCUSER", true), false))
                    {
                        var guidUpdateId = Guid.Parse(UPDATE_ID);

                        // Order matters: the log entry is added and saved only after the update
                        // has returned, so if the update throws, nothing is logged and the next
                        // run tries again.
                        if (!UserLogExistsForMigration(userDatabase, guidUpdateId))
                        {
                            FixDatabaseJobPosRecords(conUserDb);
                            InsertUserLog(userDatabase, this.m_dbVersion, guidUpdateId);
                            userDatabase.Entity.SaveChanges(false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _log.Error("Exception while fixing data for rahabilitation plan shows deleted sections.", ex);
            }
        }

        private void FixDatabaseJobPosRecords(DataConnector conUserDb)
        {
            // Records whether this method has to open the connection, so that it closes only what
            // it opened; when called from Run, the connection is already open and stays open.
            var alreadyOpen = conUserDb.Connection.State != System.Data.ConnectionState.Closed;

            if (!alreadyOpen)
            {
                conUserDb.Open();
            }

            string DelStrPrefix = conUserDb.IdentifierDelimiterPrefix;
            string DelStrSuffix = conUserDb.IdentifierDelimiterSuffix;
            // Picks the database's own current-time expression, which is written into both the
            // deleted and the timestamp columns.
            string UTCDateString = string.Empty;
            switch (conUserDb.GetDatabaseType())
            {
                case DatabaseType.SQLServer:
                case DatabaseType.SQLServerCE:
                    UTCDateString = "getdate()";
                    break;

                case DatabaseType.Oracle:
                    UTCDateString = "SYSDATE";
                    break;

                case DatabaseType.SQLite:
                    UTCDateString = "datetime('now')";
                    break;
            }

            // Sets POS_Deleted and POS_Timestamp to now for each JOBPOS row not yet deleted whose
            // POS_Object_REF matches the OBJ_PK of a SECTION or NODE row with OBJ_Deleted set;
            // UNION merges both key sets. Example: a deleted section with two live job positions
            // gives two updated rows, while a job position already deleted keeps its original
            // date.
            var sqlJobPos = @"UPDATE " + DelStrPrefix + "JOBPOS" + DelStrSuffix 
                + " SET " + DelStrPrefix + "POS_Deleted" + DelStrSuffix + " = " + UTCDateString
                + ", " + DelStrPrefix + "POS_Timestamp" + DelStrSuffix + " = " + UTCDateString
                + @"
                WHERE " + DelStrPrefix + "POS_PK" + DelStrSuffix + @" in 
                (
                SELECT " + DelStrPrefix + "JOBPOS" + DelStrSuffix + "." + DelStrPrefix + "POS_PK" + DelStrSuffix + " FROM " 
                + DelStrPrefix + "SECTION" + DelStrSuffix + @" 
                INNER JOIN " + DelStrPrefix + "JOBPOS" + DelStrSuffix + " on " + DelStrPrefix 
                + "JOBPOS" + DelStrSuffix + "." + DelStrPrefix + "POS_Object_REF" + DelStrSuffix + " = " 
                + DelStrPrefix + "SECTION" + DelStrSuffix + "." + DelStrPrefix + "OBJ_PK" + DelStrSuffix + @" 
                WHERE " + DelStrPrefix + "SECTION" + DelStrSuffix + "." 
                + DelStrPrefix + "OBJ_Deleted" + DelStrSuffix + " is not null and " 
                + DelStrPrefix + "JOBPOS" + DelStrSuffix + "." + DelStrPrefix + "POS_Deleted" + DelStrSuffix + @" is null
                UNION
                SELECT " + DelStrPrefix + "JOBPOS" + DelStrSuffix + "." + DelStrPrefix + "POS_PK" + DelStrSuffix + " FROM " 
                + DelStrPrefix + "NODE" + DelStrSuffix + @" 
                INNER JOIN " + DelStrPrefix + "JOBPOS" + DelStrSuffix + " on " + DelStrPrefix 
                + "JOBPOS" + DelStrSuffix + "." + DelStrPrefix + "POS_Object_REF" + DelStrSuffix + " = " 
                + DelStrPrefix + "NODE" + DelStrSuffix + "." + DelStrPrefix + "OBJ_PK" + DelStrSuffix + @"
                WHERE " + DelStrPrefix + "NODE" + DelStrSuffix + "." 
                + DelStrPrefix + "OBJ_Deleted" + DelStrSuffix + " is not null and " 
                + DelStrPrefix + "JOBPOS" + DelStrSuffix + "." + DelStrPrefix + "POS_Deleted" + DelStrSuffix + @" is null
                )";

            using (var dbCmnd = conUserDb.CreateDbCommand())
            {
                dbCmnd.CommandText = sqlJobPos;
                // The affected-row count is ignored, so a database with no matching rows passes
                // through without error.
                dbCmnd.ExecuteNonQuery();
            }

            if (!alreadyOpen)
            {
                conUserDb.Close();
            }
        }

        private bool UserLogExistsForMigration(UserDatabase database, Guid migrationId)
        {
            // Reads only the nullable reference column and takes the first value equal to the
            // migration id; rows with no reference are skipped.
            var refId = database.Entity.USRLOG.Select(o => o.L_Reference_REF).FirstOrDefault(o => o.HasValue && o == migrationId);
            return refId.HasValue;
        }

        private void InsertUserLog(UserDatabase database, string currentVersion, Guid guidUpdateId)
        {
            // L_DateTime is local machine time, and L_Version is the version string passed to the
            // constructor.
            var entry = new USRLOG
            {
                L_PK = Guid.NewGuid(),
                L_Reference_REF = guidUpdateId,
                L_Key = "JOBPOS/FixRehabilitationPlanDeletedSections",
                L_Type = "SQL-UPD",
                L_DateTime = DateTime.Now,
                L_Appendix = @"Fix rehabilitation plan shows deleted sections",
                L_Version = currentVersion,
                L_Memo = @"Fix rehabilitation plan shows deleted sections"
            };

            // The entry is only added to the context here; it is written when Run calls
            // SaveChanges.
            database.Entity.USRLOG.AddObject(entry);
        }
    }
}
