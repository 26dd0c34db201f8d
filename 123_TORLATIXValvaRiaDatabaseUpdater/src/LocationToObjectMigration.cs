/*
 * Fills empty address fields of SECTION and NODE rows from the LOCATION row each one references,
 * and does so once per user database. Run looks in USRLOG for a bookmark that carries
 * MIGRATION_ID. If there is none, it loads every LOCATION row into one keyed DataTable and passes
 * it first to the section copy and then to the node copy. Each copy branches to an Oracle routine
 * that runs one parameterized UPDATE per changed row; other providers fill a DataTable through a
 * data adapter and write the changed rows in batches. The bookmark row is only queued and saved
 * after both copies return, so a run that throws leaves no bookmark and the next call tries again.
 * A PACP flag, read from the system template of a job, decides whether street and city come first
 * from the row's own spare columns.
 */
using TORLATIX.Core.Logs;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using System;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;

namespace TORLATIX.ValvaRia.DatabaseUpdater
{
    /// <summary>
    /// Run is the only public entry point and can be called again on the same database: once the
    /// bookmark exists, it skips the copy steps entirely.
    /// </summary>
    public class LocationToObjectMigration
    {
        #region Fields
        /// <summary>
        /// Receives the error when any step of Run throws. Run does not rethrow, so this log entry
        /// is the only visible sign of a failed migration.
        /// </summary>
        private readonly ILogger _log = Logger.Get<LocationToObjectMigration>(VXComponent.Data);
        /// <summary>
        /// Stored unchanged in L_Version of the USRLOG bookmark row that Run adds.
        /// </summary>
        private readonly string m_dbVersion;
        /// <summary>
        /// Connection details for the user database. Run builds one DataConnector from them, and
        /// that open connector is shared by every raw SQL step.
        /// </summary>
        private readonly ConnectionInfo m_rawDbConnector;
        /// <summary>
        /// Read only by IsPacpProject, which looks up the template key in SYSTPL.
        /// </summary>
        private readonly SystemDatabase m_systemDatabase;

        /// <summary>
        /// Restarted at the start of each Run call.
        /// </summary>
        private readonly Stopwatch m_stopwatch = new Stopwatch();

        // The database update needs a version >= 1_0_0_53 of the database
        private const string MIN_DB_VERSION = "1.0.0.53";
        /// <summary>
        /// Fixed identifier written into L_Reference_REF of the bookmark row.
        /// UserLogExistsForMigration searches for it to decide whether the copy already ran. A
        /// different value would make every database run the copy again, which only fills fields
        /// that are still DBNull.
        /// </summary>
        private const string MIGRATION_ID = "FB75E077-8916-4B15-9EC3-74688A69E390";
        #endregion

        #region Constructor

        /// <summary>
        /// Only stores the arguments and checks none of them. A null system database, for example,
        /// first shows up as an exception in IsPacpProject, which Run catches and logs.
        /// </summary>
        public LocationToObjectMigration(string dbVersion, ConnectionInfo connection, SystemDatabase systemDatabase)
        {
            this.m_dbVersion = dbVersion;
            this.m_rawDbConnector = connection;
            this.m_systemDatabase = systemDatabase;
        }

        #endregion

        #region Functions

        /// <summary>
        /// This is the main function, for the migration from location to section and nodes. 
        /// </summary>
        public void Run()
        {
            // Timing starts from zero on each call, including calls that find the bookmark and do
            // nothing else.
            m_stopwatch.Restart();

            // Every exception from the steps below is caught and logged rather than passed to the
            // caller, so Run's return says nothing about success. Only the presence of the
            // bookmark row tells a later call whether to run again.
            try
            {
                // The connector is opened here and stays open through every step. Because of that,
                // each copy method finds it open and leaves it open when it finishes.
                using (DataConnector conUser = new DataConnector(m_rawDbConnector))
                {
                    conUser.Open();

                    // The entity-based database is built from a second DataConnector made from
                    // conUser. It serves the USRLOG check, the PACP lookup and the bookmark
                    // insert, while the copies use conUser directly.
                    using (UserDatabase database = new UserDatabase(new DataConnector(conUser, "WCUSER", true), false))
                    {
                        // Parsing the constant each call; a malformed string would throw
                        // FormatException, which the catch below logs.
                        Guid migrationId = new Guid(MIGRATION_ID);

                        // Check if the migration was already run on this database
                        if (!UserLogExistsForMigration(database, migrationId))
                        {
                            // Captured before any copy runs and written later into the bookmark.
                            string currentVersion = this.m_dbVersion;

                            // Decided once and passed to both copies, so sections and nodes follow
                            // the same rule for street and city.
                            bool isPacp = IsPacpProject(database);

                            // Get all the LOCATIONS data for later re-use
                            DataTable tblLocation = GetLocations(conUser);

                            // Copy all the LOCATION entries and store them in the location references of the SECTION and NODE entries
                            CopyLocationToSections(conUser, tblLocation, isPacp);
                            // Runs only after the section copy has returned, and by then the
                            // section copy has committed its own transaction. If this call throws,
                            // the section changes stay while no bookmark is written. The retry is
                            // harmless for those rows, because fields they received are no longer
                            // DBNull and are not touched again.
                            CopyLocationToNodes(conUser, tblLocation, isPacp);

                            // Add USRLOG bookmark entry
                            this.InsertUserLog(database, currentVersion, migrationId);

                            // Apply...
                            database.Entity.SaveChanges(false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Covers failures in any step: the USRLOG check, the PACP lookup, loading
                // locations, either copy and SaveChanges.
                _log.Error("Exception while migrating data from locations to sections/nodes.", ex);
            }
            finally
            {

            }
        }

        /// <summary>
        /// Returns true only when a template key is found for a job's default section template and
        /// that key contains "ACP".
        /// </summary>
        private bool IsPacpProject(UserDatabase database)
        {
            // Uses the default section template reference of whichever job row the query yields
            // first among those that have one.
            Guid templateId = database.Entity.JOB
                .Where(x => x.JOB_DefSectionTpl_REF != null)
                .Select(x => x.JOB_DefSectionTpl_REF.Value).FirstOrDefault();

            // Looks up that template's key in the system database. templateKey stays null when no
            // SYSTPL row matches, and the method then returns false.
            string templateKey = m_systemDatabase.Entity.SYSTPL.Where(x => x.TPL_PK == templateId).Select(x => x.TPL_Key).FirstOrDefault();

            // string.Contains is ordinal and case-sensitive here, because it runs on the loaded
            // string: a key "PACP" gives true, "pacp" gives false.
            return (templateKey != null && templateKey.Contains("ACP"));
        }

        /// <summary>
        /// Reads every LOCATION row, deleted ones included, into a table keyed by LOC_PK. The copy
        /// methods then find a location with one Rows.Find call per object and skip deleted ones by
        /// checking LOC_Deleted themselves.
        /// </summary>
        private DataTable GetLocations(DataConnector conUserDb)
        {
            DataTable tblLocation = new DataTable();
            // BeginInit and BeginLoadData suspend notifications, index upkeep and constraint
            // checks while Fill adds rows; EndLoadData and EndInit below turn them back on.
            tblLocation.BeginInit();
            tblLocation.BeginLoadData();

            using (DbCommand cmd = conUserDb.CreateDbCommand())
            {
                // SELECT * takes whatever columns LOCATION has. The copy loops index LOC_PK,
                // LOC_Deleted and the address columns by name, so each of them must exist.
                cmd.CommandText = "SELECT * FROM LOCATION";

                using (DbDataAdapter ada = conUserDb.CreateDataAdapter(cmd))
                {
                    // Fill adds each row in the Unchanged state.
                    ada.Fill(tblLocation);
                }
            }

            tblLocation.EndLoadData();
            // Set after loading ends, because Rows.Find needs a primary key. Making LOC_PK the key
            // also adds a unique constraint, so duplicate LOC_PK values would throw here.
            tblLocation.PrimaryKey = new DataColumn[] { tblLocation.Columns["LOC_PK"] };
            tblLocation.EndInit();

            return tblLocation;
        }

        /// <summary>
        /// If there is an entry in "USRLOG" for the migration return "true", otherwhise return false.
        /// </summary>
        private bool UserLogExistsForMigration(UserDatabase database, Guid migrationId)
        {
            // Projects the nullable reference of every USRLOG row and keeps the first one equal to
            // migrationId. FirstOrDefault gives null when no row matches, and the comparison then
            // returns false.
            return database.Entity.USRLOG.Select(o => o.L_Reference_REF).FirstOrDefault(o => o.HasValue && o == migrationId) != null;
        }

        /// <summary>
        /// Insert bookmark in USRLOG for the migration
        /// </summary>
        private void InsertUserLog(UserDatabase database, string currentVersion, Guid migrationId)
        {
            // L_Reference_REF carries the value that UserLogExistsForMigration searches for.
            // L_Key, L_Type and the two texts are fixed strings, and L_DateTime is local time.
            USRLOG item = new USRLOG()
            {
                L_PK = Guid.NewGuid(),
                L_Reference_REF = migrationId,
                L_Key = "LOCATION-OBJECT/AfterUpdate",
                L_Type = "SQL-UPD",
                L_DateTime = DateTime.Now,
                L_Appendix = "location data migration",
                L_Version = currentVersion,
                L_Memo = "location data migration"
            };
            // Only queues the row in the entity context. It reaches the database when Run calls
            // SaveChanges after both copies.
            database.Entity.USRLOG.AddObject(item);
        }

        /// <summary>
        /// Evaluating copy functions for oracle
        /// </summary>
        /// <param name="conUserDb"></param>
        /// <param name="tblLocation"></param>
        private void CopyLocationToSections_ORACLE(DataConnector conUserDb, DataTable tblLocation, bool isPacp)
        {
            // Opens the connector only if it was closed and remembers that, so the close at the
            // end matches this open. Called from Run, the connector is already open and stays
            // open.
            bool isClosed = (conUserDb.Connection.State == ConnectionState.Closed);
            if (isClosed) conUserDb.Open();

            int i_loopCount = 0;
            // Oracle quotes identifiers with double quotes and marks parameters with a colon:
            // {0}OBJ_PK{1} becomes "OBJ_PK" and {2}p1 becomes :p1 in the UPDATE below.
            string doubleQuote = "\"";
            string doubleQuote2 = "\"";
            string colon = ":";

            // Holds the SECTION rows for the whole loop. It only carries values to the parameters
            // and is never handed to an adapter for writing.
            DataTable tblNew;

            tblNew = new DataTable("SECTION");
            using (DbCommand cmd = conUserDb.CreateDbCommand())
            {
                // Unlike the non-Oracle path, this read includes OBJ_FromLocation_REF, so each row
                // carries its own location reference and no separate map is needed. Only sections
                // not marked deleted and with a reference are loaded.
                cmd.CommandText = string.Format("SELECT {0}OBJ_PK{1}, " +
                                                       "{0}OBJ_CountryKey{1}, " +
                                                       "{0}OBJ_Country{1}, " +
                                                       "{0}OBJ_DistrictKey{1}, " +
                                                       "{0}OBJ_District{1}, " +
                                                       "{0}OBJ_CommunityKey{1}, " +
                                                       "{0}OBJ_Community{1}, " +
                                                       "{0}OBJ_CityKey{1}, " +
                                                       "{0}OBJ_StreetKey{1}, " +
                                                       "{0}OBJ_Division{1}, " +
                                                       "{0}OBJ_Ownership{1}, " +
                                                       "{0}OBJ_Street{1}, " +
                                                       "{0}OBJ_City{1}, " +
                                                       "{0}OBJ_Spare9{1}, " +           // Stadtteil
                                                       "{0}OBJ_Spare10{1}, " +          // Ortsteil
                                                       "{0}OBJ_FromLocation_REF{1} FROM SECTION WHERE {0}OBJ_Deleted{1} IS NULL AND NOT {0}OBJ_FromLocation_REF{1} IS NULL",
                                                       doubleQuote,
                                                       doubleQuote2);

                using (DbDataAdapter ada = conUserDb.CreateDataAdapter(cmd))
                {
                    // Fill leaves every loaded row Unchanged, so a row turns Modified only when
                    // the loop below assigns one of its fields.
                    ada.Fill(tblNew);
                }
            }

            // Committed only when at least one UPDATE ran. If none ran, the using block disposes
            // the transaction without a commit, which rolls it back.
            using (DbTransaction tr = conUserDb.Connection.BeginTransaction())
            {
                // Built once and reused for every changed row; only the parameter values are
                // replaced on each pass.
                using (DbCommand cmd = conUserDb.CreateDbCommand())
                {
                    // Default update command (only one record returned, PK-Update)
                    cmd.CommandText = string.Format("UPDATE SECTION SET {0}OBJ_CountryKey{1}={2}p1, " +
                                                                        "{0}OBJ_Country{1}={2}p2, " +
                                                                        "{0}OBJ_DistrictKey{1}={2}p3, " +
                                                                        "{0}OBJ_District{1}={2}p4, " +
                                                                        "{0}OBJ_CommunityKey{1}={2}p5, " +
                                                                        "{0}OBJ_Community{1}={2}p6, " +
                                                                        "{0}OBJ_CityKey{1}={2}p7, " +
                                                                        "{0}OBJ_StreetKey{1}={2}p8, " +
                                                                        "{0}OBJ_Division{1}={2}p9, " +
                                                                        "{0}OBJ_Ownership{1}={2}p10, " +
                                                                        "{0}OBJ_Street{1}={2}p11, " +
                                                                        "{0}OBJ_City{1}={2}p12 WHERE {0}OBJ_PK{1}={2}recKey", doubleQuote, doubleQuote2, colon);

                    // Thirteen parameters follow: p1 to p12 fill the twelve SET columns in order,
                    // and recKey fills the WHERE key. Their names must match the :name
                    // placeholders in the text above.
                    DbParameter sqlParam;

                    // Each parameter starts without a value and gets one per row just before the
                    // command runs.
                    sqlParam = cmd.CreateParameter(); sqlParam.ParameterName = "p1"; sqlParam.SourceColumnNullMapping = true;
                    cmd.Parameters.Add(sqlParam);

                    sqlParam = cmd.CreateParameter(); sqlParam.ParameterName = "p2"; sqlParam.SourceColumnNullMapping = true;
                    cmd.Parameters.Add(sqlParam);

                    sqlParam = cmd.CreateParameter(); sqlParam.ParameterName = "p3"; sqlParam.SourceColumnNullMapping = true;
                    cmd.Parameters.Add(sqlParam);

                    sqlParam = cmd.CreateParameter(); sqlParam.ParameterName = "p4"; sqlParam.SourceColumnNullMapping = true;
                    cmd.Parameters.Add(sqlParam);

                    sqlParam = cmd.CreateParameter(); sqlParam.ParameterName = "p5"; sqlParam.SourceColumnNullMapping = true;
                    cmd.Parameters.Add(sqlParam);

                    sqlParam = cmd.CreateParameter(); sqlParam.ParameterName = "p6"; sqlParam.SourceColumnNullMapping = true;
                    cmd.Parameters.Add(sqlParam);

                    sqlParam = cmd.CreateParameter(); sqlParam.ParameterName = "p7"; sqlParam.SourceColumnNullMapping = true;
                    cmd.Parameters.Add(sqlParam);

                    sqlParam = cmd.CreateParameter(); sqlParam.ParameterName = "p8"; sqlParam.SourceColumnNullMapping = true;
                    cmd.Parameters.Add(sqlParam);

                    sqlParam = cmd.CreateParameter(); sqlParam.ParameterName = "p9"; sqlParam.SourceColumnNullMapping = true;
                    cmd.Parameters.Add(sqlParam);

                    sqlParam = cmd.CreateParameter(); sqlParam.ParameterName = "p10"; sqlParam.SourceColumnNullMapping = true;
                    cmd.Parameters.Add(sqlParam);

                    sqlParam = cmd.CreateParameter(); sqlParam.ParameterName = "p11"; sqlParam.SourceColumnNullMapping = true;
                    cmd.Parameters.Add(sqlParam);

                    sqlParam = cmd.CreateParameter(); sqlParam.ParameterName = "p12"; sqlParam.SourceColumnNullMapping = true;
                    cmd.Parameters.Add(sqlParam);

                    sqlParam = cmd.CreateParameter(); sqlParam.ParameterName = "recKey"; sqlParam.SourceColumnNullMapping = true;
                    cmd.Parameters.Add(sqlParam);

                    // Reused across iterations: oID holds the row's location key and rwSelect
                    // holds the matching LOCATION row.
                    object oID;
                    DataRow rwSelect;
                    foreach (DataRow rwNew in tblNew.Rows)
                    {
                        // Never DBNull here, since the query only returns rows where
                        // OBJ_FromLocation_REF is set.
                        oID = rwNew["OBJ_FromLocation_REF"];

                        // Find returns null when no LOCATION row has this key.
                        rwSelect = tblLocation.Rows.Find(oID);
                        // A section whose location is missing or marked deleted keeps all its
                        // values and is not written.
                        if (rwSelect != null && rwSelect.IsNull("LOC_Deleted"))
                        {
                            /* Take over all null values of the row from
                             * the location entry, if available there!
                             */
                            if (rwNew["OBJ_CountryKey"] == DBNull.Value && rwSelect["LOC_CountryKey"] != DBNull.Value) rwNew["OBJ_CountryKey"] = rwSelect["LOC_CountryKey"];
                            // Column names differ on the two sides for country, street and city:
                            // OBJ_Country takes LOC_CountryName, OBJ_Street takes LOC_StreetName
                            // and OBJ_City takes LOC_CityName. The other columns pair by the same
                            // suffix, and each is assigned only while the section value is DBNull
                            // and the location value is not.
                            if (rwNew["OBJ_Country"] == DBNull.Value && rwSelect["LOC_CountryName"] != DBNull.Value) rwNew["OBJ_Country"] = rwSelect["LOC_CountryName"];
                            if (rwNew["OBJ_DistrictKey"] == DBNull.Value && rwSelect["LOC_DistrictKey"] != DBNull.Value) rwNew["OBJ_DistrictKey"] = rwSelect["LOC_DistrictKey"];
                            if (rwNew["OBJ_District"] == DBNull.Value && rwSelect["LOC_District"] != DBNull.Value) rwNew["OBJ_District"] = rwSelect["LOC_District"];
                            if (rwNew["OBJ_CommunityKey"] == DBNull.Value && rwSelect["LOC_CommunityKey"] != DBNull.Value) rwNew["OBJ_CommunityKey"] = rwSelect["LOC_CommunityKey"];
                            if (rwNew["OBJ_Community"] == DBNull.Value && rwSelect["LOC_Community"] != DBNull.Value) rwNew["OBJ_Community"] = rwSelect["LOC_Community"];
                            if (rwNew["OBJ_CityKey"] == DBNull.Value && rwSelect["LOC_CityKey"] != DBNull.Value) rwNew["OBJ_CityKey"] = rwSelect["LOC_CityKey"];
                            if (rwNew["OBJ_StreetKey"] == DBNull.Value && rwSelect["LOC_StreetKey"] != DBNull.Value) rwNew["OBJ_StreetKey"] = rwSelect["LOC_StreetKey"];
                            if (rwNew["OBJ_Division"] == DBNull.Value && rwSelect["LOC_Division"] != DBNull.Value) rwNew["OBJ_Division"] = rwSelect["LOC_Division"];
                            if (rwNew["OBJ_Ownership"] == DBNull.Value && rwSelect["LOC_Ownership"] != DBNull.Value) rwNew["OBJ_Ownership"] = rwSelect["LOC_Ownership"];

                            // Example: with OBJ_Street DBNull, OBJ_Spare9 "A" and LOC_StreetName
                            // "B", the PACP branch sets the street to "A" and the other branch
                            // sets it to "B". A street that already has a value is left as it is
                            // in both branches.
                            if (isPacp)
                            {
                                /* The street-Info will be taken from OBJ_Spare9 which contains the Stadtteil-Key. Alternatively it's going to
                                 * be read from LOC_StreetName when "isPacp" is set. Similar for OBJ_Spare10 containing the Ortsteil-Key.
                                 */
                                if (rwNew["OBJ_Street"] == DBNull.Value && rwNew["OBJ_Spare9"] != DBNull.Value)
                                {
                                    // The section's own spare value wins over the location
                                    // whenever it is present.
                                    rwNew["OBJ_Street"] = rwNew["OBJ_Spare9"];
                                }
                                else if (rwNew["OBJ_Street"] == DBNull.Value && rwSelect["LOC_StreetName"] != DBNull.Value)
                                {
                                    // Reached only when the section has neither a street nor a
                                    // Spare9 value.
                                    rwNew["OBJ_Street"] = rwSelect["LOC_StreetName"];
                                }

                                // City follows the same order: OBJ_Spare10 first, then
                                // LOC_CityName, and only while OBJ_City is DBNull.
                                if (rwNew["OBJ_City"] == DBNull.Value && rwNew["OBJ_Spare10"] != DBNull.Value)
                                {
                                    rwNew["OBJ_City"] = rwNew["OBJ_Spare10"];
                                }
                                else if (rwNew["OBJ_City"] == DBNull.Value && rwSelect["LOC_CityName"] != DBNull.Value)
                                {
                                    rwNew["OBJ_City"] = rwSelect["LOC_CityName"];
                                }
                            }
                            else
                            {
                                // Outside PACP projects the spare columns play no part, and street
                                // and city come only from the location.
                                if (rwNew["OBJ_Street"] == DBNull.Value && rwSelect["LOC_StreetName"] != DBNull.Value) rwNew["OBJ_Street"] = rwSelect["LOC_StreetName"];
                                if (rwNew["OBJ_City"] == DBNull.Value && rwSelect["LOC_CityName"] != DBNull.Value) rwNew["OBJ_City"] = rwSelect["LOC_CityName"];
                            }

                            // Only sections that received at least one value are written. A
                            // section whose fields were all set already, or whose location had
                            // nothing to add, stays Unchanged and costs no UPDATE.
                            if (rwNew.RowState == DataRowState.Modified)
                            {
                                // The count only decides whether the transaction is committed.
                                ++i_loopCount;

                                // All twelve columns are sent, including ones that had a value
                                // already, so those are written back as read; a field still DBNull
                                // is sent as DBNull.
                                cmd.Parameters["p1"].Value = rwNew["OBJ_CountryKey"];
                                cmd.Parameters["p2"].Value = rwNew["OBJ_Country"];
                                cmd.Parameters["p3"].Value = rwNew["OBJ_DistrictKey"];
                                cmd.Parameters["p4"].Value = rwNew["OBJ_District"];
                                cmd.Parameters["p5"].Value = rwNew["OBJ_CommunityKey"];
                                cmd.Parameters["p6"].Value = rwNew["OBJ_Community"];
                                cmd.Parameters["p7"].Value = rwNew["OBJ_CityKey"];
                                cmd.Parameters["p8"].Value = rwNew["OBJ_StreetKey"];
                                cmd.Parameters["p9"].Value = rwNew["OBJ_Division"];
                                cmd.Parameters["p10"].Value = rwNew["OBJ_Ownership"];
                                cmd.Parameters["p11"].Value = rwNew["OBJ_Street"];
                                cmd.Parameters["p12"].Value = rwNew["OBJ_City"];
                                // Binds the row's own key, so each execution changes exactly the
                                // section that was read.
                                cmd.Parameters["recKey"].Value = rwNew["OBJ_PK"];
                                
                                // Runs at once for this row, so the writes happen during the loop.
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }
                }
                // With no changed section, the transaction ends without a commit.
                if (i_loopCount > 0) tr.Commit();
            }
            // Closes the connector only if this method opened it.
            if (isClosed) conUserDb.Close();
        }

        /// <summary>
        /// Copy the addressinfo from LOCATION to SECTION.
        /// </summary>
        private void CopyLocationToSections(DataConnector conUserDb, DataTable tblLocation, bool isPacp)
        {
            // Local
            int i_loopCount = 0;
            // Bracket quoting is used for every provider other than Oracle; Oracle is sent to its
            // own routine before anything else happens.
            string startDelimiter = "[", endDelimiter = "]";

            // The Oracle routine does the whole job, opening and closing included, so this method
            // returns right after it.
            if (conUserDb.GetDatabaseType() == DatabaseType.ORACLE)
            {
                CopyLocationToSections_ORACLE(conUserDb, tblLocation, isPacp);
                return;
            }

            // Same open and close pairing as in the Oracle routine: a connector that was already
            // open stays open.
            bool isClosed = (conUserDb.Connection.State == ConnectionState.Closed);
            if (isClosed) conUserDb.Open();

            // Maps each SECTION OBJ_PK to its OBJ_FromLocation_REF. Dictionary.Add throws on a
            // repeated key, so the query must return each OBJ_PK only once.
            System.Collections.Generic.Dictionary<object, object> dicLocationUpdates = new System.Collections.Generic.Dictionary<object, object>();

            DataTable tblNew;

            tblNew = new DataTable("SECTION");
            using (DbCommand cmd = conUserDb.CreateDbCommand())
            {
                // Lookup the Location_REF values, as they cannot be retrieved from the Section when set to NULL
                cmd.CommandText = string.Format("SELECT {0}OBJ_PK{1}, {0}OBJ_FromLocation_REF{1} FROM SECTION WHERE {0}OBJ_Deleted{1} IS NULL AND NOT {0}OBJ_FromLocation_REF{1} IS NULL", startDelimiter, endDelimiter);
                // Runs before the transaction below begins, so it is not part of it.
                System.Data.Common.DbDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    // Row (SecID) must exist, as the query above has returned the object
                    dicLocationUpdates.Add(reader.GetValue(0), reader.GetValue(1));
                }
                    
                // The reader is closed before any further command runs on this connection, since
                // many providers refuse a new command while a reader is still open.
                reader.Close();
                reader = null;
            }

            // Covers the fill and the batched update. It is committed at the end even when no row
            // changed.
            using (DbTransaction tr = conUserDb.Connection.BeginTransaction())
            {
                using (DbCommand cmd = conUserDb.CreateDbCommand())
                {
                    // The adapter's select runs on this command, so it is enlisted in the same
                    // transaction as the update.
                    cmd.Transaction = tr;

                    // This select leaves out OBJ_FromLocation_REF, so each row's reference comes
                    // from the map built above, keyed by OBJ_PK. Its WHERE clause is the same as
                    // the earlier query, so both return the same rows as long as the data does not
                    // change between them.
                    cmd.CommandText = string.Format("SELECT {0}OBJ_PK{1}, " +
                                                          "{0}OBJ_CountryKey{1}, " +
                                                          "{0}OBJ_Country{1}, " +
                                                          "{0}OBJ_DistrictKey{1}, " +
                                                          "{0}OBJ_District{1}, " +
                                                          "{0}OBJ_CommunityKey{1}, " +
                                                          "{0}OBJ_Community{1}, " +
                                                          "{0}OBJ_CityKey{1}, " +
                                                          "{0}OBJ_StreetKey{1}, " +
                                                          "{0}OBJ_Division{1}, " +
                                                          "{0}OBJ_Ownership{1}, " +
                                                          "{0}OBJ_Street{1}, " +
                                                          "{0}OBJ_City{1}, " +
                                                          "{0}OBJ_Spare9{1}, " +
                                                          "{0}OBJ_Spare10{1} FROM SECTION WHERE {0}OBJ_Deleted{1} IS NULL AND NOT {0}OBJ_FromLocation_REF{1} IS NULL", startDelimiter, endDelimiter);
                    using (DbDataAdapter ada = conUserDb.CreateDataAdapter(cmd))
                    {
                        ada.SelectCommand = cmd;
                        // The command builder derives the UPDATE from this select, which needs the
                        // key column OBJ_PK in its result. The generated command then has to be
                        // enlisted in the transaction separately.
                        DbCommand upd = conUserDb.CreateCommandBuilder(ada).GetUpdateCommand();
                        upd.Transaction = tr;
                        ada.UpdateCommand = upd;
                        // Fill runs after the update command is in place; the rows arrive
                        // Unchanged, like the LOCATION rows.
                        ada.Fill(tblNew);

                        object oID;
                        DataRow rwSelect;
                        foreach (DataRow rwNew in tblNew.Rows)
                        {
                            // The indexer throws KeyNotFoundException if a row appears here that
                            // the first query did not return.
                            oID = dicLocationUpdates[rwNew["OBJ_PK"]];

                            // Rows without a live location are skipped and stay Unchanged, so
                            // ada.Update leaves them out.
                            rwSelect = tblLocation.Rows.Find(oID);
                            if (rwSelect != null && rwSelect.IsNull("LOC_Deleted"))
                            {
                                /* Take over all null values of the row from
                                 * the location entry, if available there!
                                 */
                                if (rwNew["OBJ_CountryKey"] == DBNull.Value && rwSelect["LOC_CountryKey"] != DBNull.Value) rwNew["OBJ_CountryKey"] = rwSelect["LOC_CountryKey"];
                                // Same fill rules as the Oracle routine, one column at a time,
                                // each only while the section value is DBNull.
                                if (rwNew["OBJ_Country"] == DBNull.Value && rwSelect["LOC_CountryName"] != DBNull.Value) rwNew["OBJ_Country"] = rwSelect["LOC_CountryName"];
                                if (rwNew["OBJ_DistrictKey"] == DBNull.Value && rwSelect["LOC_DistrictKey"] != DBNull.Value) rwNew["OBJ_DistrictKey"] = rwSelect["LOC_DistrictKey"];
                                if (rwNew["OBJ_District"] == DBNull.Value && rwSelect["LOC_District"] != DBNull.Value) rwNew["OBJ_District"] = rwSelect["LOC_District"];
                                if (rwNew["OBJ_CommunityKey"] == DBNull.Value && rwSelect["LOC_CommunityKey"] != DBNull.Value) rwNew["OBJ_CommunityKey"] = rwSelect["LOC_CommunityKey"];
                                if (rwNew["OBJ_Community"] == DBNull.Value && rwSelect["LOC_Community"] != DBNull.Value) rwNew["OBJ_Community"] = rwSelect["LOC_Community"];
                                if (rwNew["OBJ_CityKey"] == DBNull.Value && rwSelect["LOC_CityKey"] != DBNull.Value) rwNew["OBJ_CityKey"] = rwSelect["LOC_CityKey"];
                                if (rwNew["OBJ_StreetKey"] == DBNull.Value && rwSelect["LOC_StreetKey"] != DBNull.Value) rwNew["OBJ_StreetKey"] = rwSelect["LOC_StreetKey"];
                                if (rwNew["OBJ_Division"] == DBNull.Value && rwSelect["LOC_Division"] != DBNull.Value) rwNew["OBJ_Division"] = rwSelect["LOC_Division"];
                                if (rwNew["OBJ_Ownership"] == DBNull.Value && rwSelect["LOC_Ownership"] != DBNull.Value) rwNew["OBJ_Ownership"] = rwSelect["LOC_Ownership"];

                                // PACP has 2 new fields in the template for "Stadtteil" and "Ortsteil" which contained the old Code-Ids. STREET now contains the name and the ID are in "Spare9" and "Spare10" respectively.
                                if (isPacp)
                                {
                                    /* The street-Info will be taken from OBJ_Spare9 which contains the Stadtteil-Key. Alternatively it's going to
                                     * be read from LOC_StreetName when "isPacp" is set. Similar for OBJ_Spare10 containing the Ortsteil-Key.
                                     */
                                    if (rwNew["OBJ_Street"] == DBNull.Value && rwNew["OBJ_Spare9"] != DBNull.Value)
                                    {
                                        rwNew["OBJ_Street"] = rwNew["OBJ_Spare9"];
                                    }
                                    else if (rwNew["OBJ_Street"] == DBNull.Value && rwSelect["LOC_StreetName"] != DBNull.Value)
                                    {
                                        rwNew["OBJ_Street"] = rwSelect["LOC_StreetName"];
                                    }

                                    if (rwNew["OBJ_City"] == DBNull.Value && rwNew["OBJ_Spare10"] != DBNull.Value)
                                    {
                                        rwNew["OBJ_City"] = rwNew["OBJ_Spare10"];
                                    }
                                    else if (rwNew["OBJ_City"] == DBNull.Value && rwSelect["LOC_CityName"] != DBNull.Value)
                                    {
                                        rwNew["OBJ_City"] = rwSelect["LOC_CityName"];
                                    }
                                }
                                else
                                {
                                    if (rwNew["OBJ_Street"] == DBNull.Value && rwSelect["LOC_StreetName"] != DBNull.Value) rwNew["OBJ_Street"] = rwSelect["LOC_StreetName"];
                                    if (rwNew["OBJ_City"] == DBNull.Value && rwSelect["LOC_CityName"] != DBNull.Value) rwNew["OBJ_City"] = rwSelect["LOC_CityName"];
                                }

                                // Rows are only counted here. Nothing is written until ada.Update
                                // after the loop, which sends only rows in the Modified state.
                                if (rwNew.RowState == DataRowState.Modified)
                                {
                                    ++i_loopCount;
                                }
                            }
                        }

                        // When no row changed, no update is attempted, although the transaction is
                        // still committed below.
                        if (i_loopCount > 0)
                        {
                            // 22.01.2008 failed with ULTRALITE ATTACHED when UpdateBatchSize > 5000
                            if (i_loopCount > 5000) i_loopCount = 5000;

                            // Keeps the adapter's starting batch size. A failure once the size is
                            // at or below this value is rethrown instead of retried.
                            int l_isSize = ada.UpdateBatchSize;

                            // Each pass either writes all remaining changed rows and breaks out,
                            // or halves the batch and tries again.
                            while (true)
                            {
                                // The batch size is set only for providers other than ULTRALITE
                                // and SQLSERVERCE. A provider that refuses the value keeps its
                                // current size through the empty catch. In either case the size
                                // stays at l_isSize, so the first failure is rethrown at once.
                                try { if (conUserDb.GetDatabaseType() != DatabaseType.ULTRALITE && conUserDb.GetDatabaseType() != DatabaseType.SQLSERVERCE)
                                        ada.UpdateBatchSize = i_loopCount; }
                                catch { }

                                // Rows that earlier batches wrote successfully are accepted by the
                                // adapter and are not sent again on the next pass.
                                try { ada.Update(tblNew); break; }

                                catch
                                {
                                    // On failure the batch is halved and the write retried, for
                                    // example 5000, 2500, 1250, down to 1. When the size can no
                                    // longer shrink, the error is rethrown and the transaction is
                                    // not committed.
                                    if (ada.UpdateBatchSize <= l_isSize || i_loopCount <= 1) throw;
                                    // Integer division rounds odd sizes down, for example 625
                                    // becomes 312, and the next pass applies the new size.
                                    i_loopCount /= 2;
                                }
                            }
                        }
                    }
                }
                // Reached only if the update loop broke out normally; a rethrown error skips the
                // commit, and disposal rolls the transaction back.
                tr.Commit();
            }
            // Closes the connector only if this method opened it.
            if (isClosed) conUserDb.Close();
        }

        /// <summary>
        /// Evaluating copy functions for oracle
        /// </summary>
        /// <param name="conUserDb"></param>
        /// <param name="tblLocation"></param>
        private void CopyLocationToNodes_ORACLE(DataConnector conUserDb, DataTable tblLocation, bool isPacp)
        {
            // Same procedure as the Oracle section copy, applied to NODE, whose reference column
            // is OBJ_Location_REF instead of OBJ_FromLocation_REF.
            bool isClosed = (conUserDb.Connection.State == ConnectionState.Closed);
            if (isClosed) conUserDb.Open();

            int i_loopCount = 0;
            // Same quoting as for sections: "OBJ_PK" for identifiers and :p1 for parameters.
            string doubleQuote = "\"";
            string doubleQuote2 = "\"";
            string colon = ":";

            DataTable tblNew;

            // Loaded once and used only to read values and track which nodes changed.
            tblNew = new DataTable("NODE");
            using (DbCommand cmd = conUserDb.CreateDbCommand())
            {
                // Reads the reference column along with the address fields, so each node brings
                // its own location key. Only nodes not marked deleted and with a reference are
                // loaded.
                cmd.CommandText = string.Format("SELECT {0}OBJ_PK{1}, " +
                                                       "{0}OBJ_CountryKey{1}, " +
                                                       "{0}OBJ_Country{1}, " +
                                                       "{0}OBJ_DistrictKey{1}, " +
                                                       "{0}OBJ_District{1}, " +
                                                       "{0}OBJ_CommunityKey{1}, " +
                                                       "{0}OBJ_Community{1}, " +
                                                       "{0}OBJ_CityKey{1}, " +
                                                       "{0}OBJ_StreetKey{1}, " +
                                                       "{0}OBJ_Division{1}, " +
                                                       "{0}OBJ_Ownership{1}, " +
                                                       "{0}OBJ_Street{1}, " +
                                                       "{0}OBJ_City{1}, " +
                                                       "{0}OBJ_Spare9{1}, " +
                                                       "{0}OBJ_Spare10{1}, " +
                                                       "{0}OBJ_Location_REF{1} FROM NODE WHERE {0}OBJ_Deleted{1} IS NULL AND NOT {0}OBJ_Location_REF{1} IS NULL",
                                                       doubleQuote,
                                                       doubleQuote2);

                using (DbDataAdapter ada = conUserDb.CreateDataAdapter(cmd))
                {
                    // The loaded rows are Unchanged, so Modified later means the loop filled at
                    // least one field.
                    ada.Fill(tblNew);
                }
            }

            // Committed only if at least one node was updated; otherwise it is disposed without a
            // commit and rolled back.
            using (DbTransaction tr = conUserDb.Connection.BeginTransaction())
            {
                // One UPDATE command serves every changed node; only the parameter values change
                // between runs.
                using (DbCommand cmd = conUserDb.CreateDbCommand())
                {
                    // Default update command (only one record returned, PK-Update)
                    cmd.CommandText = string.Format("UPDATE NODE SET {0}OBJ_CountryKey{1}={2}p1, " +
                                                                        "{0}OBJ_Country{1}={2}p2, " +
                                                                        "{0}OBJ_DistrictKey{1}={2}p3, " +
                                                                        "{0}OBJ_District{1}={2}p4, " +
                                                                        "{0}OBJ_CommunityKey{1}={2}p5, " +
                                                                        "{0}OBJ_Community{1}={2}p6, " +
                                                                        "{0}OBJ_CityKey{1}={2}p7, " +
                                                                        "{0}OBJ_StreetKey{1}={2}p8, " +
                                                                        "{0}OBJ_Division{1}={2}p9, " +
                                                                        "{0}OBJ_Ownership{1}={2}p10, " +
                                                                        "{0}OBJ_Street{1}={2}p11, " +
                                                                        "{0}OBJ_City{1}={2}p12 WHERE {0}OBJ_PK{1}={2}recKey", doubleQuote, doubleQuote2, colon);

                    // p1 to p12 follow the order of the SET columns and recKey fills the WHERE
                    // key; names must match the :name placeholders.
                    DbParameter sqlParam;

                    sqlParam = cmd.CreateParameter(); sqlParam.ParameterName = "p1"; sqlParam.SourceColumnNullMapping = true;
                    cmd.Parameters.Add(sqlParam);

                    sqlParam = cmd.CreateParameter(); sqlParam.ParameterName = "p2"; sqlParam.SourceColumnNullMapping = true;
                    cmd.Parameters.Add(sqlParam);

                    sqlParam = cmd.CreateParameter(); sqlParam.ParameterName = "p3"; sqlParam.SourceColumnNullMapping = true;
                    cmd.Parameters.Add(sqlParam);

                    sqlParam = cmd.CreateParameter(); sqlParam.ParameterName = "p4"; sqlParam.SourceColumnNullMapping = true;
                    cmd.Parameters.Add(sqlParam);

                    sqlParam = cmd.CreateParameter(); sqlParam.ParameterName = "p5"; sqlParam.SourceColumnNullMapping = true;
                    cmd.Parameters.Add(sqlParam);

                    sqlParam = cmd.CreateParameter(); sqlParam.ParameterName = "p6"; sqlParam.SourceColumnNullMapping = true;
                    cmd.Parameters.Add(sqlParam);

                    sqlParam = cmd.CreateParameter(); sqlParam.ParameterName = "p7"; sqlParam.SourceColumnNullMapping = true;
                    cmd.Parameters.Add(sqlParam);

                    sqlParam = cmd.CreateParameter(); sqlParam.ParameterName = "p8"; sqlParam.SourceColumnNullMapping = true;
                    cmd.Parameters.Add(sqlParam);

                    sqlParam = cmd.CreateParameter(); sqlParam.ParameterName = "p9"; sqlParam.SourceColumnNullMapping = true;
                    cmd.Parameters.Add(sqlParam);

                    sqlParam = cmd.CreateParameter(); sqlParam.ParameterName = "p10"; sqlParam.SourceColumnNullMapping = true;
                    cmd.Parameters.Add(sqlParam);

                    sqlParam = cmd.CreateParameter(); sqlParam.ParameterName = "p11"; sqlParam.SourceColumnNullMapping = true;
                    cmd.Parameters.Add(sqlParam);

                    sqlParam = cmd.CreateParameter(); sqlParam.ParameterName = "p12"; sqlParam.SourceColumnNullMapping = true;
                    cmd.Parameters.Add(sqlParam);

                    sqlParam = cmd.CreateParameter(); sqlParam.ParameterName = "recKey"; sqlParam.SourceColumnNullMapping = true;
                    cmd.Parameters.Add(sqlParam);

                    object oID;
                    DataRow rwSelect;
                    foreach (DataRow rwNew in tblNew.Rows)
                    {
                        // Never DBNull, given the IS NULL filter in the read above.
                        oID = rwNew["OBJ_Location_REF"];

                        // Returns null when LOCATION has no row with this key, and the node is
                        // then skipped.
                        rwSelect = tblLocation.Rows.Find(oID);
                        // Missing or deleted locations leave the node unchanged and unwritten.
                        if (rwSelect != null && rwSelect.IsNull("LOC_Deleted"))
                        {
                            /* Take over all null values of the row from
                             * the location entry, if available there!
                             */
                            if (rwNew["OBJ_CountryKey"] == DBNull.Value && rwSelect["LOC_CountryKey"] != DBNull.Value) rwNew["OBJ_CountryKey"] = rwSelect["LOC_CountryKey"];
                            // Country name comes from LOC_CountryName, and the same rule holds: a
                            // field is filled only while it is DBNull and the location has a
                            // value.
                            if (rwNew["OBJ_Country"] == DBNull.Value && rwSelect["LOC_CountryName"] != DBNull.Value) rwNew["OBJ_Country"] = rwSelect["LOC_CountryName"];
                            if (rwNew["OBJ_DistrictKey"] == DBNull.Value && rwSelect["LOC_DistrictKey"] != DBNull.Value) rwNew["OBJ_DistrictKey"] = rwSelect["LOC_DistrictKey"];
                            if (rwNew["OBJ_District"] == DBNull.Value && rwSelect["LOC_District"] != DBNull.Value) rwNew["OBJ_District"] = rwSelect["LOC_District"];
                            if (rwNew["OBJ_CommunityKey"] == DBNull.Value && rwSelect["LOC_CommunityKey"] != DBNull.Value) rwNew["OBJ_CommunityKey"] = rwSelect["LOC_CommunityKey"];
                            if (rwNew["OBJ_Community"] == DBNull.Value && rwSelect["LOC_Community"] != DBNull.Value) rwNew["OBJ_Community"] = rwSelect["LOC_Community"];
                            if (rwNew["OBJ_CityKey"] == DBNull.Value && rwSelect["LOC_CityKey"] != DBNull.Value) rwNew["OBJ_CityKey"] = rwSelect["LOC_CityKey"];
                            if (rwNew["OBJ_StreetKey"] == DBNull.Value && rwSelect["LOC_StreetKey"] != DBNull.Value) rwNew["OBJ_StreetKey"] = rwSelect["LOC_StreetKey"];
                            if (rwNew["OBJ_Division"] == DBNull.Value && rwSelect["LOC_Division"] != DBNull.Value) rwNew["OBJ_Division"] = rwSelect["LOC_Division"];
                            if (rwNew["OBJ_Ownership"] == DBNull.Value && rwSelect["LOC_Ownership"] != DBNull.Value) rwNew["OBJ_Ownership"] = rwSelect["LOC_Ownership"];

                            // Street takes OBJ_Spare9 before LOC_StreetName and city takes
                            // OBJ_Spare10 before LOC_CityName, and only while the node's own field
                            // is DBNull.
                            if (isPacp)
                            {
                                /* The street-Info will be taken from OBJ_Spare9 which contains the Stadtteil-Key. Alternatively it's going to
                                 * be read from LOC_StreetName when "IsPacp" is set. Similar for OBJ_Spare10 containing the Ortsteil-Key.
                                 */
                                if (rwNew["OBJ_Street"] == DBNull.Value && rwNew["OBJ_Spare9"] != DBNull.Value)
                                {
                                    rwNew["OBJ_Street"] = rwNew["OBJ_Spare9"];
                                }
                                else if (rwNew["OBJ_Street"] == DBNull.Value && rwSelect["LOC_StreetName"] != DBNull.Value)
                                {
                                    rwNew["OBJ_Street"] = rwSelect["LOC_StreetName"];
                                }

                                // If OBJ_City already holds a value, neither source is used.
                                if (rwNew["OBJ_City"] == DBNull.Value && rwNew["OBJ_Spare10"] != DBNull.Value)
                                {
                                    rwNew["OBJ_City"] = rwNew["OBJ_Spare10"];
                                }
                                else if (rwNew["OBJ_City"] == DBNull.Value && rwSelect["LOC_CityName"] != DBNull.Value)
                                {
                                    rwNew["OBJ_City"] = rwSelect["LOC_CityName"];
                                }
                            }
                            else
                            {
                                // Without PACP, the node's spare columns are ignored.
                                if (rwNew["OBJ_Street"] == DBNull.Value && rwSelect["LOC_StreetName"] != DBNull.Value) rwNew["OBJ_Street"] = rwSelect["LOC_StreetName"];
                                if (rwNew["OBJ_City"] == DBNull.Value && rwSelect["LOC_CityName"] != DBNull.Value) rwNew["OBJ_City"] = rwSelect["LOC_CityName"];
                            }

                            // Only nodes that received a value get an UPDATE; the count decides
                            // whether to commit.
                            if (rwNew.RowState == DataRowState.Modified)
                            {
                                ++i_loopCount;

                                // All twelve fields are sent, so fields that already had a value
                                // are written back as they were read.
                                cmd.Parameters["p1"].Value = rwNew["OBJ_CountryKey"];
                                cmd.Parameters["p2"].Value = rwNew["OBJ_Country"];
                                cmd.Parameters["p3"].Value = rwNew["OBJ_DistrictKey"];
                                cmd.Parameters["p4"].Value = rwNew["OBJ_District"];
                                cmd.Parameters["p5"].Value = rwNew["OBJ_CommunityKey"];
                                cmd.Parameters["p6"].Value = rwNew["OBJ_Community"];
                                cmd.Parameters["p7"].Value = rwNew["OBJ_CityKey"];
                                cmd.Parameters["p8"].Value = rwNew["OBJ_StreetKey"];
                                cmd.Parameters["p9"].Value = rwNew["OBJ_Division"];
                                cmd.Parameters["p10"].Value = rwNew["OBJ_Ownership"];
                                cmd.Parameters["p11"].Value = rwNew["OBJ_Street"];
                                cmd.Parameters["p12"].Value = rwNew["OBJ_City"];
                                cmd.Parameters["recKey"].Value = rwNew["OBJ_PK"];

                                // Executes immediately, one round trip per changed node.
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }
                }
                // A run with no changed node leaves the transaction uncommitted.
                if (i_loopCount > 0) tr.Commit();
            }
            // Closes the connector only if this method opened it.
            if (isClosed) conUserDb.Close();
        }

        /// <summary>
        /// Copy the addressinfo from LOCATION to NODE.
        /// </summary>
        private void CopyLocationToNodes(DataConnector conUserDb, DataTable tblLocation, bool isPacp)
        {
            // Local
            int i_loopCount = 0;
            // Bracket quoting for every non-Oracle provider; Oracle is handled entirely by the
            // routine called next.
            string startDelimiter = "[", endDelimiter = "]";

            // The Oracle routine does all the work, including its own transaction, so this method
            // returns straight after it.
            if (conUserDb.GetDatabaseType() == DatabaseType.ORACLE)
            {
                CopyLocationToNodes_ORACLE(conUserDb, tblLocation, isPacp);
                return;
            }

            // Leaves an open connector open, as it is when Run calls this method.
            bool isClosed = (conUserDb.Connection.State == ConnectionState.Closed);
            if (isClosed) conUserDb.Open();

            // Maps each NODE OBJ_PK to its OBJ_Location_REF; Add throws if an OBJ_PK appears
            // twice.
            System.Collections.Generic.Dictionary<object, object> dicLocationUpdates = new System.Collections.Generic.Dictionary<object, object>();

            DataTable tblNew;
            tblNew = new DataTable("NODE");
            using (DbCommand cmd = conUserDb.CreateDbCommand())
            {
                // Lookup the Location_REF values, as they cannot be retrieved from the NODE when set to NULL
                cmd.CommandText = string.Format("SELECT {0}OBJ_PK{1}, {0}OBJ_Location_REF{1} FROM NODE WHERE {0}OBJ_Deleted{1} IS NULL AND NOT {0}OBJ_Location_REF{1} IS NULL", startDelimiter, endDelimiter);
                // Read outside the transaction that starts below.
                System.Data.Common.DbDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    // Row (NodID) must exist, as the query above has returned the object
                    dicLocationUpdates.Add(reader.GetValue(0), reader.GetValue(1));
                }
                // Closed before the transaction and the adapter commands use the same connection.
                reader.Close();
                reader = null;
            }

            // Spans the fill and the batched update and is committed at the end whether or not any
            // node changed.
            using (DbTransaction tr = conUserDb.Connection.BeginTransaction())
            {
                using (DbCommand cmd = conUserDb.CreateDbCommand())
                {
                    // Enlists the adapter's select in the transaction.
                    cmd.Transaction = tr;

                    // The reference column is left out of this select, so each node's location key
                    // comes from the map above, keyed by OBJ_PK. Its WHERE clause is the same as
                    // the earlier query.
                    cmd.CommandText = string.Format("SELECT {0}OBJ_PK{1}, " +
                                                          "{0}OBJ_CountryKey{1}, " +
                                                          "{0}OBJ_Country{1}, " +
                                                          "{0}OBJ_DistrictKey{1}, " +
                                                          "{0}OBJ_District{1}, " +
                                                          "{0}OBJ_CommunityKey{1}, " +
                                                          "{0}OBJ_Community{1}, " +
                                                          "{0}OBJ_CityKey{1}, " +
                                                          "{0}OBJ_StreetKey{1}, " +
                                                          "{0}OBJ_Division{1}, " +
                                                          "{0}OBJ_Ownership{1}, " +
                                                          "{0}OBJ_Street{1}, " +
                                                          "{0}OBJ_City{1}, " +
                                                          "{0}OBJ_Spare9{1}, " +
                                                          "{0}OBJ_Spare10{1} FROM NODE WHERE {0}OBJ_Deleted{1} IS NULL AND NOT {0}OBJ_Location_REF{1} IS NULL", startDelimiter, endDelimiter);
                    using (DbDataAdapter ada = conUserDb.CreateDataAdapter(cmd))
                    {
                        // The builder derives the UPDATE from the select passed to
                        // CreateDataAdapter and needs OBJ_PK in that select; the generated command
                        // is enlisted in the transaction before use.
                        DbCommand upd = conUserDb.CreateCommandBuilder(ada).GetUpdateCommand();
                        upd.Transaction = tr;
                        ada.UpdateCommand = upd;
                        // Rows arrive Unchanged, so only nodes the loop fills are sent by
                        // ada.Update.
                        ada.Fill(tblNew);

                        object oID;
                        DataRow rwSelect;

                        foreach (DataRow rwNew in tblNew.Rows)
                        {
                            // Throws KeyNotFoundException if the node was not returned by the
                            // first query.
                            oID = dicLocationUpdates[rwNew["OBJ_PK"]];

                            // A null result means no location with that key, and the node is
                            // skipped.
                            rwSelect = tblLocation.Rows.Find(oID);
                            if (rwSelect != null && rwSelect.IsNull("LOC_Deleted"))
                            {
                                /* Take over all null values of the row from
                                 * the location entry, if available there!
                                 */
                                if (rwNew["OBJ_CountryKey"] == DBNull.Value && rwSelect["LOC_CountryKey"] != DBNull.Value) rwNew["OBJ_CountryKey"] = rwSelect["LOC_CountryKey"];
                                // Each pairing copies only into a DBNull node field from a
                                // non-DBNull location field; country name comes from
                                // LOC_CountryName.
                                if (rwNew["OBJ_Country"] == DBNull.Value && rwSelect["LOC_CountryName"] != DBNull.Value) rwNew["OBJ_Country"] = rwSelect["LOC_CountryName"];
                                if (rwNew["OBJ_DistrictKey"] == DBNull.Value && rwSelect["LOC_DistrictKey"] != DBNull.Value) rwNew["OBJ_DistrictKey"] = rwSelect["LOC_DistrictKey"];
                                if (rwNew["OBJ_District"] == DBNull.Value && rwSelect["LOC_District"] != DBNull.Value) rwNew["OBJ_District"] = rwSelect["LOC_District"];
                                if (rwNew["OBJ_CommunityKey"] == DBNull.Value && rwSelect["LOC_CommunityKey"] != DBNull.Value) rwNew["OBJ_CommunityKey"] = rwSelect["LOC_CommunityKey"];
                                if (rwNew["OBJ_Community"] == DBNull.Value && rwSelect["LOC_Community"] != DBNull.Value) rwNew["OBJ_Community"] = rwSelect["LOC_Community"];
                                if (rwNew["OBJ_CityKey"] == DBNull.Value && rwSelect["LOC_CityKey"] != DBNull.Value) rwNew["OBJ_CityKey"] = rwSelect["LOC_CityKey"];
                                if (rwNew["OBJ_StreetKey"] == DBNull.Value && rwSelect["LOC_StreetKey"] != DBNull.Value) rwNew["OBJ_StreetKey"] = rwSelect["LOC_StreetKey"];
                                if (rwNew["OBJ_Division"] == DBNull.Value && rwSelect["LOC_Division"] != DBNull.Value) rwNew["OBJ_Division"] = rwSelect["LOC_Division"];
                                if (rwNew["OBJ_Ownership"] == DBNull.Value && rwSelect["LOC_Ownership"] != DBNull.Value) rwNew["OBJ_Ownership"] = rwSelect["LOC_Ownership"];

                                // PACP has 2 new fields in the template for "Stadtteil" and "Ortsteil" which contained the old Code-Ids. STREET now contains the name and the ID are in "Spare9" and "Spare10" respectively.
                                if (isPacp)
                                {
                                    /* The street-Info will be taken from OBJ_Spare9 which contains the Stadtteil-Key. Alternatively it's going to
                                     * be read from LOC_StreetName when "isPacp" is set. Similar for OBJ_Spare10 containing the Ortsteil-Key.
                                     */
                                    if (rwNew["OBJ_Street"] == DBNull.Value && rwNew["OBJ_Spare9"] != DBNull.Value)
                                    {
                                        rwNew["OBJ_Street"] = rwNew["OBJ_Spare9"];
                                    }
                                    else if (rwNew["OBJ_Street"] == DBNull.Value && rwSelect["LOC_StreetName"] != DBNull.Value)
                                    {
                                        rwNew["OBJ_Street"] = rwSelect["LOC_StreetName"];
                                    }

                                    if (rwNew["OBJ_City"] == DBNull.Value && rwNew["OBJ_Spare10"] != DBNull.Value)
                                    {
                                        rwNew["OBJ_City"] = rwNew["OBJ_Spare10"];
                                    }
                                    else if (rwNew["OBJ_City"] == DBNull.Value && rwSelect["LOC_CityName"] != DBNull.Value)
                                    {
                                        rwNew["OBJ_City"] = rwSelect["LOC_CityName"];
                                    }
                                }
                                else
                                {
                                    if (rwNew["OBJ_Street"] == DBNull.Value && rwSelect["LOC_StreetName"] != DBNull.Value) rwNew["OBJ_Street"] = rwSelect["LOC_StreetName"];
                                    if (rwNew["OBJ_City"] == DBNull.Value && rwSelect["LOC_CityName"] != DBNull.Value) rwNew["OBJ_City"] = rwSelect["LOC_CityName"];
                                }

                                // The node is only counted here; ada.Update after the loop writes
                                // every Modified row.
                                if (rwNew.RowState == DataRowState.Modified)
                                {
                                    ++i_loopCount;
                                }
                            }
                        }

                        // No update is attempted when nothing changed, but the commit below still
                        // runs.
                        if (i_loopCount > 0)
                        {
                            // 22.01.2008 failed with ULTRALITE ATTACHED when UpdateBatchSize > 5000
                            if (i_loopCount > 5000) i_loopCount = 5000;

                            // The starting batch size sets the floor: a failure at or below this
                            // size is rethrown.
                            int l_isSize = ada.UpdateBatchSize;

                            // Repeats until one ada.Update call writes all remaining changed nodes
                            // or an error is rethrown.
                            while (true)
                            {
                                // Skipped for ULTRALITE and SQLSERVERCE, and a refused value is
                                // swallowed. In both cases the size stays at l_isSize, so the
                                // first failure ends the loop by rethrowing.
                                try { if (conUserDb.GetDatabaseType() != DatabaseType.ULTRALITE && conUserDb.GetDatabaseType() != DatabaseType.SQLSERVERCE) ada.UpdateBatchSize = i_loopCount; }
                                catch { }

                                // Nodes written by earlier successful batches are accepted by the
                                // adapter and are left out of the retry.
                                try { ada.Update(tblNew); break; }

                                catch
                                {
                                    // Halves the batch after each failure, for example 5000, 2500,
                                    // 1250. It rethrows the error once the size can no longer
                                    // shrink.
                                    if (ada.UpdateBatchSize <= l_isSize || i_loopCount <= 1) throw;
                                    // Integer halving, so for example 5 becomes 2; the smaller
                                    // size is applied at the top of the next pass.
                                    i_loopCount /= 2;
                                }
                            }
                        }
                    }
                }
                // Not reached after a rethrown error; the transaction is then disposed uncommitted
                // and rolled back, and Run logs the exception.
                tr.Commit();
            }
            // Closes the connector only if this method opened it.
            if (isClosed) conUserDb.Close();
        }
        #endregion
    }
}
