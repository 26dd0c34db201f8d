/*
 * Imports two DataSets carried by a FileName into their databases row by row, one into the user
 * database and one into the meta database, then rebuilds the project file from the user database.
 * Write chooses a path for each database from its configured type. Non-SQLCE types go through
 * WriteUserDataSetIntoTheDatabase, which opens a connection, wraps it in a UserDatabase or
 * MetaDatabase and passes the DataSet to ImportUserDb or ImportMetaDb; the SQLCE path throws
 * NotSupportedException. The import methods switch on each table's name and call one Do handler
 * for that table. A handler creates a record object through a factory on the database, fills it
 * from the row, inserts or updates it and commits. The fields m_configInfo, m_errorLogger and
 * m_seekFirst are set by Write and WriteUserDataSetIntoTheDatabase before any handler reads them,
 * so the handlers only work when reached through Write.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using AutoNaming = TORLATIX.Core.AutoNaming;
using CryptoProvider = TORLATIX.Core.CryptoCoder;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base.Database;
using TORLATIX.ValvaRia.DataExchange.Interface;

namespace TORLATIX.ValvaRia.DataExchange.Database
{
	/// <summary>
	/// Keeps per-run state in instance fields, so two Write calls running at the same time on one
	/// instance would overwrite each other's config, logger and seek flag.
	/// </summary>
	public class WriteDataIntoDatabase : IWriteDataIntoDatabase
	{
		#region Member Variables

		/// <summary>
		/// Assigned at the start of each WriteUserDataSetIntoTheDatabase call. The dispatchers and
		/// handlers then write their ERROR and INFO lines through it without a null check, so it
		/// must be set before ImportUserDb or ImportMetaDb runs.
		/// </summary>
		private ErrorLogger m_errorLogger;
		/// <summary>
		/// Taken from Write's cInfo argument. ImportUserDb reads its ImportInspections flag to
		/// filter tables, and each row whose commit does not execute overwrites its ErrorMessage.
		/// After a run it therefore names only the last table that had such a row.
		/// </summary>
		private ConfigInfo m_configInfo;
        internal static CryptoProvider CryptoLib = new CryptoProvider();
        /// <summary>
        /// Tables that ImportUserDb drops when ImportInspections is false. Matching is an exact,
        /// case-sensitive string comparison, so "SECOBS" is filtered but "secobs" is not and would
        /// reach the default branch as an unknown table. The LS tables LSINSP, LSOBS, LSOBSMM,
        /// LSMES and LSMP are not listed here and are dispatched whatever the flag says.
        /// </summary>
        private string[] m_inspectionDependentTables = { "SECINSP", "SECOBS", "SECOBSMM", "SECMES", "SECMP", "NODINSP", "NODOBS","NODOBSMM", "NODMES", "NODMP" };
        /// <summary>
        /// Passed as the last argument to most MetaDatabase factory calls in the meta handlers.
        /// Write assigns it from useExistingMeta just before the meta import, so it holds that
        /// value for the whole import. The user handlers never read it.
        /// </summary>
        private bool m_seekFirst;

        #endregion


        #region Constants

        private const string ERROR = "ERROR";
        private const string INFO = "INFO";

        #endregion


        #region Public Methods

        /// <summary>
        /// Stores cInfo, imports the user DataSet, then the meta DataSet, and finally rebuilds the
        /// project file. The order matters: m_configInfo must be set before any handler runs, and
        /// CreateProjectVxFile reads the user database after the user rows are committed. Each row
        /// is committed as it is processed. An exception from any step, including the SQLCE path,
        /// therefore skips the later steps but leaves rows already committed in place.
        /// </summary>
        public void Write(FileName filename, DbConnectionProperties dbSettings, ErrorLogger errorLogger,
                          ConfigInfo cInfo, bool useExistingMeta)
		{
			// Must come before both imports, because ImportUserDb reads ImportInspections from
			// this object and failing rows write ErrorMessage into it.
			m_configInfo = cInfo;

            // The type is compared by its string form with an exact, case-sensitive match on
            // "SQLCE". Any other type goes through the row-by-row import. SQLCE goes to the bulk
            // method, which throws NotSupportedException, so Write stops here and neither the meta
            // import nor the project file step runs.
            if (!dbSettings.WcuserDbType.ToString().Equals("SQLCE"))
                  WriteUserDataSetIntoTheDatabase(filename, "USER", dbSettings, errorLogger);
			else
                WriteUserDataSetIntoTheDatabaseCeBulk(filename, dbSettings, "USER", errorLogger);

            // The meta import takes the row-by-row path when its type is not SQLCE or when
            // useExistingMeta is true. A SQLCE meta type with useExistingMeta true therefore still
            // imports instead of throwing. Only the combination of a SQLCE type with
            // useExistingMeta false reaches the else branch.
            if (!dbSettings.WcmetaDbType.ToString().Equals("SQLCE") || useExistingMeta)
            {
                // Set immediately before the meta import so the meta handlers see the caller's
                // choice. The else branch throws, so any meta import that runs does so with
                // m_seekFirst equal to useExistingMeta.
                m_seekFirst = useExistingMeta;
                WriteUserDataSetIntoTheDatabase(filename, "META", dbSettings, errorLogger);
            }
            else
                WriteUserDataSetIntoTheDatabaseCeBulk(filename, dbSettings, "META", errorLogger);

            // Runs last, after both imports have finished, and opens its own connection to the
            // user database rather than reusing the one used for the import.
            CreateProjectVxFile(dbSettings);
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// Builds a new user-database connection from dbSettings in the same steps as the USER
        /// import: SetUserDataConnectorInfo, a base DataConnector, then a wrapper named "WCUSER".
        /// It passes that connection to WCProject.CreateProjectVxFile together with a model from
        /// AutoNaming.DefaultInstance.CreateModel. It is static because it needs none of the
        /// instance fields.
        /// </summary>
        private static void CreateProjectVxFile(DbConnectionProperties dbSettings)
        {
            var conInfo = new ConnectionInfo();
            conInfo = new CreateDatabase().SetUserDataConnectorInfo(conInfo, dbSettings);

            var dataConnector = new DataConnector(conInfo);
            // Same wrapping as in WriteUserDataSetIntoTheDatabase. A change to how the user
            // database is opened must be made in both places, or the project file would be written
            // from a differently opened connection.
            var userDb = new UserDatabase(new DataConnector(dataConnector, "WCUSER", true), false);

            // Reads the user database as it stands after the import, so every committed row,
            // including rows updated rather than inserted, is visible to the project file step.
            WCProject.CreateProjectVxFile(userDb, AutoNaming.DefaultInstance.CreateModel());
        }

        /// <summary>
        /// Connects to one of the two databases, chosen by dbType, and imports the matching DataSet
        /// from filename. "USER" pairs the user connector settings with ImportWcuserData, and
        /// "META" pairs the meta settings with ImportWcmetaData. The comparison is exact and
        /// case-sensitive. Any other string leaves the connection settings unset and the DataSet
        /// empty, and no import branch runs.
        /// </summary>
        private void WriteUserDataSetIntoTheDatabase(FileName filename, string dbType, DbConnectionProperties dbSettings, ErrorLogger errorLogger)
        {
            // Set first so that every dispatcher and handler reached from this call logs to the
            // logger passed in now, not to one left over from an earlier call.
            m_errorLogger = errorLogger;

            var createDb = new CreateDatabase();

            var connectionInfo = new ConnectionInfo();

            // Replaced inside the USER or META branch below. It stays empty only when dbType
            // matches neither branch.
            DataSet dataSet = new DataSet();

            // The first pair of branches fills the connection settings and picks the DataSet. The
            // second pair, after the base connector is built, chooses the typed database object.
            // Both pairs must test the same strings or the settings and the database type would
            // not match.
            if (dbType == "USER")
            {
                connectionInfo = createDb.SetUserDataConnectorInfo(connectionInfo, dbSettings);
                dataSet = filename.ImportWcuserData;
            }
			else if (dbType == "META")
            {
                connectionInfo = createDb.SetMetaDataConnectorInfo(connectionInfo, dbSettings);
                dataSet = filename.ImportWcmetaData;
            }
            
            // This base connector is wrapped again below with the name "WCUSER" or "WCMETA" before
            // it is handed to the typed database object.
            var dataConnector = new DataConnector(connectionInfo);

            if (dbType == "USER")
            {
                // The false second argument to UserDatabase matches the call in
                // CreateProjectVxFile. Keep them the same if either changes.
                var db = new UserDatabase(new DataConnector(dataConnector, "WCUSER", true), false);
                ImportUserDb(db, dataSet);
            }
            else if (dbType == "META")
            {
                var db = new MetaDatabase(new DataConnector(dataConnector, "WCMETA", true), false);
                ImportMetaDb(db, dataSet);
            }

            // Writes out anything still pending even when the DataSet had no tables or every table
            // was filtered out. ImportUserDb flushes only after tables that pass its inspection
            // filter.
            m_errorLogger.Flush();
        }

        /// <summary>
        /// Walks the user DataSet's tables in the order the DataSet holds them, not in the order of
        /// the cases below. A handler that needs rows from another table depends on the file
        /// placing that table earlier. Recognised names go to their Do handler, names in the
        /// not-imported region are accepted silently, and any other name is logged as an unknown
        /// user table.
        /// </summary>
        private void ImportUserDb(UserDatabase userDb, DataSet dataSet)
        {
            for (int i = 0; i < dataSet.Tables.Count; i++)
            {
                // DataTable.ToString returns TableName when no DisplayExpression is set, and that
                // is the text the case labels match. The unknown-table message uses TableName
                // directly.
                var tableType = dataSet.Tables[i].ToString();
                // Example with ImportInspections false: "NODINSP" is in the list, so the condition
                // becomes false || false and the table is skipped without any log line. "NODE" is
                // not in the list, so it is dispatched. With ImportInspections true, every table
                // is dispatched.
                if ((m_configInfo.ImportInspections) ||
                    (!m_inspectionDependentTables.Contains(tableType)))
                    {
                        // Labels match exact upper-case names. A table named with different casing
                        // falls through to default and is logged as unknown.
                        switch (tableType)
                    {
                        case "PROJECT":
                            DoProject(userDb, dataSet.Tables[i]); break;
                        case "PROJHIST":
                            DoProjhist(userDb, dataSet.Tables[i]); break;
                        case "PROJECTPX":
                            DoProjectpx(userDb, dataSet.Tables[i]); break;
                        case "TECHASST":
                            DoTechasst(userDb, dataSet.Tables[i]); break;
                        case "TAPX":
                            DoTapx(userDb, dataSet.Tables[i]); break;
                        case "LEG":
                            DoLeg(userDb, dataSet.Tables[i]); break;
                        case "DOCU":
                            DoDocu(userDb, dataSet.Tables[i]); break;
                        case "DOCUX":
                            DoDocux(userDb, dataSet.Tables[i]); break;
                        case "LOCATION":
                            DoLocation(userDb, dataSet.Tables[i]); break;
                        case "JOB":
                            DoJob(userDb, dataSet.Tables[i]); break;
                        case "JOBPOS":
                            DoJobpos(userDb, dataSet.Tables[i]); break;
                        case "JOBPX":
                            DoJobpx(userDb, dataSet.Tables[i]); break;
                        case "LS":
                            DoLs(userDb, dataSet.Tables[i]); break;
                        case "LSC":
                            DoLsc(userDb, dataSet.Tables[i]); break;
                        case "LSPX":
                            DoLspx(userDb, dataSet.Tables[i]); break;
                        case "LSREP":
                            DoLsrep(userDb, dataSet.Tables[i]); break;
                        case "LSHIST":
                            DoLshist(userDb, dataSet.Tables[i]); break;
                        case "LSINSP":
                            DoLsinsp(userDb, dataSet.Tables[i]); break;
                        case "LSOBS":
                            DoLsobs(userDb, dataSet.Tables[i]); break;
                        case "LSOBSMM":
                            DoLsobsmm(userDb, dataSet.Tables[i]); break;
                        case "LSSTAT":
                            DoLsstat(userDb, dataSet.Tables[i]); break;
                        case "LSMES":
                            DoLsmes(userDb, dataSet.Tables[i]); break;
                        case "LSMP":
                            DoLsmp(userDb, dataSet.Tables[i]); break;
                        case "LSUDC":
                            DoLsudc(userDb, dataSet.Tables[i]); break;
                        case "LSUDF":
                            DoLsudf(userDb, dataSet.Tables[i]); break;
                        case "LSUDV":
                            DoLsudv(userDb, dataSet.Tables[i]); break;
                        case "NODE":
                            DoNode(userDb, dataSet.Tables[i]); break;
                        case "NODPX":
                            DoNodpx(userDb, dataSet.Tables[i]); break;
                        case "NODPART":
                            DoNodpart(userDb, dataSet.Tables[i]); break;
                        case "NODENTRY":
                            DoNodentry(userDb, dataSet.Tables[i]); break;
                        case "NODCOVER":
                            DoNodcover(userDb, dataSet.Tables[i]); break;
                        case "NODBLDG":
                            DoNodbldg(userDb, dataSet.Tables[i]); break;
                        case "NODREP":
                            DoNodrep(userDb, dataSet.Tables[i]); break;
                        case "NODHIST":
                            DoNodhist(userDb, dataSet.Tables[i]); break;
                        case "NODINSP":
                            DoNodinsp(userDb, dataSet.Tables[i]); break;
                        case "NODOBS":
                            DoNodobs(userDb, dataSet.Tables[i]); break;
                        case "NODOBSMM":
                            DoNodobsmm(userDb, dataSet.Tables[i]); break;
                        case "NODSTAT":
                            DoNodstat(userDb, dataSet.Tables[i]); break;
                        case "NODUDC":
                            DoNodudc(userDb, dataSet.Tables[i]); break;
                        case "NODUDF":
                            DoNodudf(userDb, dataSet.Tables[i]); break;
                        case "NODUDV":
                            DoNodudv(userDb, dataSet.Tables[i]); break;
                        case "NODMES":
                            DoNodmes(userDb, dataSet.Tables[i]); break;
                        case "NODMP":
                            DoNodmp(userDb, dataSet.Tables[i]); break;
                        case "SECTION":
                            DoSection(userDb, dataSet.Tables[i]); break;
                        case "SECPX":
                            DoSecpx(userDb, dataSet.Tables[i]); break;
                        case "SECREP":
                            DoSecrep(userDb, dataSet.Tables[i]); break;
                        case "SECHIST":
                            DoSechist(userDb, dataSet.Tables[i]); break;
                        case "SECINSP":
                            DoSecinsp(userDb, dataSet.Tables[i]); break;
                        case "SECOBS":
                            DoSecobs(userDb, dataSet.Tables[i]); break;
                        case "SECOBSMM":
                            DoSecobsmm(userDb, dataSet.Tables[i]); break;
                        case "SECSTAT":
                            DoSecstat(userDb, dataSet.Tables[i]); break;
                        case "SECMES":
                            DoSecmes(userDb, dataSet.Tables[i]); break;
                        case "SECMP":
                            DoSecmp(userDb, dataSet.Tables[i]); break;
                        case "SECUDC":
                            DoSecudc(userDb, dataSet.Tables[i]); break;
                        case "SECUDF":
                            DoSecudf(userDb, dataSet.Tables[i]); break;
                        case "SECUDV":
                            DoSecudv(userDb, dataSet.Tables[i]); break;
                        case "POLYLINE":
                            DoPolyline(userDb, dataSet.Tables[i]); break;
                        case "USRTPL":
                            DoUsrtpl(userDb, dataSet.Tables[i]); break;
                        case "USRVAR":
                            DoUsrvar(userDb, dataSet.Tables[i]); break;
                        case "USRCOL":
                            DoUsrcol(userDb, dataSet.Tables[i]); break; 
                        case "USRLIST":
                            DoUsrlist(userDb, dataSet.Tables[i]); break;
                        case "USRCLASS":
                            DoUsrclass(userDb, dataSet.Tables[i]); break;
                        case "USRSYMBOL":
                            DoUsrsymbol(userDb, dataSet.Tables[i]); break;
                        case "USRVER":
                            DoUsrver(userDb, dataSet.Tables[i]); break;
                        case "USRLOG":
                            DoUsrlog(userDb, dataSet.Tables[i]); break;
                        case "USRTRASH":
                            DoUsrtrash(userDb, dataSet.Tables[i]); break;
                        #region NOT Imported Tables
                        // These tables are recognised but not imported. They produce no log line,
                        // unlike unknown names, and the loop moves on to the next table.
                        case "SUBSCRIPTION": break;
                        case "SUBUSERX": break;
                        case "JOBVAR": break;
                        case "JOBREPORT": break;
                        case "JOBREPPOS": break;
                        case "JOBINVOICE": break;
                        case "JOBINVPOS": break;
                        case "JOBPOSATTR": break;
                        case "JOBPOSEXT": break;
                        case "JOBPROX": break;
                        case "OBJCLASS": break;
                        case "OBJSUBCLASS": break; 
                        case "LSSUBX": break;
                        case "LSOBSSTAT": break;
                        case "NODSOC": break;
                        case "NODSUBX": break;
                        case "NODOBSSTAT": break;
                        case "SECSOC": break;
                        case "SECSUBX": break;
                        case "SECOBSSTAT": break;
                        #endregion
                        // An unknown name is logged at ERROR level but does not stop the loop. The
                        // format string is the handlers' escaped timestamp written as a regular
                        // string with doubled backslashes, so the output looks the same.
                        default:
                            m_errorLogger.WriteTextLine(DateTime.Now.ToString("yyyy-MM-dd HH\\:mm\\:ss\\:fffffff") + " " +
                                                        "ERROR" + " " + "Unknown User table: " + dataSet.Tables[i].TableName);
                            break;
                    }

                    // Placed inside the filter block, so a table skipped by the inspection filter
                    // triggers no flush. Every other table is flushed as soon as its handler
                    // returns.
                    m_errorLogger.Flush();
                    }
            }
        }

        /// <summary>
        /// Meta-side counterpart of ImportUserDb without an inspection filter. Every table is
        /// dispatched by its exact name, and the not-imported region is accepted silently. Unknown
        /// names are logged, and the log is flushed after every table, unknown ones included.
        /// </summary>
        private void ImportMetaDb(MetaDatabase metaDb, DataSet dataSet)
        {
            for (int i = 0; i < dataSet.Tables.Count; i++)
            {
                // Same TableName match as in ImportUserDb. The meta handlers reached from here
                // read m_seekFirst, which Write set before calling in.
                switch (dataSet.Tables[i].ToString())
                {
                    case "TOFP":
                        DoTofp(metaDb, dataSet.Tables[i]); break;
                    case "PARTICIPANT":
                        DoParticipant(metaDb, dataSet.Tables[i]); break;
                    case "PARTFUNC":
                        DoPartfunc(metaDb, dataSet.Tables[i]); break;
                    case "PARTHIST":
                        DoParthist(metaDb, dataSet.Tables[i]); break;
                    case "OPERATOR":
                        DoOperator(metaDb, dataSet.Tables[i]); break;
                    case "OPFUNC":
                        DoOpfunc(metaDb, dataSet.Tables[i]); break;
                    case "EQUIPMENT":
                        DoEquipment(metaDb, dataSet.Tables[i]); break;
                    case "EQFUNC":
                        DoEqfunc(metaDb, dataSet.Tables[i]); break;
                    case "EQOPX":
                        DoEqopx(metaDb, dataSet.Tables[i]); break;
                    case "EQSENS":
                        DoEqsens(metaDb, dataSet.Tables[i]); break;
                    case "PITSTD":
                        DoPitstd(metaDb, dataSet.Tables[i]); break;
                    case "INTERFACE":
                        DoInterface(metaDb, dataSet.Tables[i]); break;
                    case "EQINTX":
                        DoEqintx(metaDb, dataSet.Tables[i]); break;
                    case "EQSPSX":
                        DoEqspsx(metaDb, dataSet.Tables[i]); break;
                    case "PACKER":
                        DoPacker(metaDb, dataSet.Tables[i]); break;
                    case "DIRECTORY":
                        DoDirectory(metaDb, dataSet.Tables[i]); break;
                    case "OBJFUNC":
                        DoObjfunc(metaDb, dataSet.Tables[i]); break;
                    case "MDOCU":
                        DoMdocu(metaDb, dataSet.Tables[i]); break;
                    case "METACOL":
                        DoMetacol(metaDb, dataSet.Tables[i]); break;
                    case "METAIDX":
                        DoMetaidx(metaDb, dataSet.Tables[i]); break; 
                    case "METAOBJ":
                        DoMetaobj(metaDb, dataSet.Tables[i]); break;
                    case "MLSUDC":
                        DoMlsudc(metaDb, dataSet.Tables[i]); break;
                    case "MLSUDF":
                        DoMlsudf(metaDb, dataSet.Tables[i]); break;
                    case "MNODUDC":
                        DoMnodudc(metaDb, dataSet.Tables[i]); break;
                    case "MNODUDF":
                        DoMnodudf(metaDb, dataSet.Tables[i]); break;
                    case "MSECUDC":
                        DoMsecudc(metaDb, dataSet.Tables[i]); break;
                    case "MSECUDF":
                        DoMsecudf(metaDb, dataSet.Tables[i]); break;
                    case "METACLASS":
                        DoMetaclass(metaDb, dataSet.Tables[i]); break;
                    case "METAVER":
                        DoMetaver(metaDb, dataSet.Tables[i]); break;  
                    case "METALOG":
                        DoMetalog(metaDb, dataSet.Tables[i]); break;
                    case "METATRASH":
                        DoMetatrash(metaDb, dataSet.Tables[i]); break;
                    #region NOT Imported Tables
                    // Recognised meta tables that are accepted without being imported or logged.
                    case "PROPERTY": break;
                    case "METHODGROUP": break;
                    case "PROPX": break;
                    case "MGMGX": break;
                    case "MGSMX": break;
                    case "SMDGX": break;
                    case "SMCPX": break;
                    case "COSTPOS": break;
                    case "SINGLEMETHOD": break;
                    #endregion
                    // An unrecognised meta table is logged as ERROR, and the remaining tables are
                    // still processed.
                    default:
                        m_errorLogger.WriteTextLine(DateTime.Now.ToString("yyyy-MM-dd HH\\:mm\\:ss\\:fffffff") + " " +
                                                    "ERROR" + " " + "Unknown Meta table: " + dataSet.Tables[i].TableName);
                        break;
                }

                m_errorLogger.Flush();
            }
        }
        
        /// <summary>
        /// Imports DOCU rows. For each row it asks the user database for a new document object,
        /// overwrites its fields from every non-empty cell, chooses Update or Insert from obj.Found
        /// and commits at once, so each row is its own unit of work. A row whose commit does not
        /// execute is rolled back and logged, and the loop continues. Most other handlers below
        /// follow this same pattern and differ mainly in the factory call.
        /// </summary>
        private void DoDocu(UserDatabase userDb, DataTable dataTable)
        {
            // Holds the sum of what Commit returns for each row, and the INFO line reports this
            // sum. It equals the number of rows only if Commit returns one for each successful
            // row, which is decided inside UserDatabase.
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // The arguments are starting values only. Cells copied in the loop below overwrite
                // any fields the row supplies, and fields the row leaves empty keep whatever the
                // factory set.
                Docu obj = userDb.NewDocu("New Document", null, "UKN", false, null);

                // Copies by column name, so the import depends on the file's column names matching
                // the object's field names. Key columns are copied like any other column, so a
                // non-empty key from the file replaces whatever key the new object started with.
                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
		            // The emptiness test is on the cell's text. DBNull.Value and an empty string
		            // both give "" and are skipped, which keeps the factory's value. A value such
		            // as False or 0 has non-empty text and is copied, and a cell holding only
		            // spaces is copied as it is.
		            if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }

                // Found is read after the cells are copied. True selects Update and false selects
                // Insert, and both are given UserDatabase.COMMIT before the explicit Commit that
                // follows.
                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                // One commit per row, so a failure later in the table does not undo rows already
                // committed.
                importCount += userDb.Commit();
                
                // When CurrentState.Executed is false after the commit, the row's pending work is
                // rolled back, the table name is recorded and an ERROR line is logged. The loop
                // then continues with the next row instead of abandoning the table.
                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    // Overwritten on each failure, so after Write returns, ErrorMessage names only
                    // the most recent table with a failed row.
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    // The colons are escaped so they print literally rather than as the culture's
                    // time separator. The time part is hours, minutes, seconds and seven
                    // fractional-second digits, all separated by colons.
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " "+ "Problem at table: "+ dataTable.TableName);
                }
            }
            
            // Logged once per table after all rows, including a table with no rows, which reports
            // 0.
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        /// <summary>
        /// Imports DOCUX link rows. Unlike DoDocu, it builds the object from three Guid columns
        /// passed to NewDocuX and then copies only DX_PK, DX_Visibility and DX_TimeStamp. Any other
        /// column in the row is ignored.
        /// </summary>
        private void DoDocux(UserDatabase userDb, DataTable dataTable)
        {
            int importCount = 0;
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // new Guid parses the cell text. An empty or DBNull cell gives "", and that or any
                // ill-formed text throws FormatException, which nothing here catches, so the whole
                // Write call ends. A name that is missing from the table throws ArgumentException
                // from the DataRow indexer.
                var obj = userDb.NewDocuX(new Guid(dataTable.Rows[i]["DX_TableDir_REF"].ToString()),
                   new Guid(dataTable.Rows[i]["DX_Record_REF"].ToString()),
                   new Guid(dataTable.Rows[i]["DX_Docu_FK"].ToString()));

                // Each optional column is copied only when its text is non-empty. A row without a
                // DX_PK value keeps whatever key NewDocuX set.
                if (!string.IsNullOrEmpty(dataTable.Rows[i]["DX_PK"].ToString()))
                    obj["DX_PK"] = dataTable.Rows[i]["DX_PK"];
                if (!string.IsNullOrEmpty(dataTable.Rows[i]["DX_Visibility"].ToString()))
                    obj["DX_Visibility"] = dataTable.Rows[i]["DX_Visibility"];
                if (!string.IsNullOrEmpty(dataTable.Rows[i]["DX_TimeStamp"].ToString()))
                    obj["DX_TimeStamp"] = dataTable.Rows[i]["DX_TimeStamp"];

                // Found is read after the optional columns are set, as in DoDocu, and decides
                // between Update and Insert.
                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                // Committed per row, so earlier link rows stay stored even if a later row's Guid
                // fails to parse and ends the import.
                importCount += userDb.Commit();

                // A row whose commit does not execute is rolled back and reported, and the next
                // link row is still processed.
                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " " + "Problem at table: " + dataTable.TableName);
                }
            }
            // Same per-table INFO line as DoDocu, carrying the summed Commit results for DOCUX.
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
											 "INFO" + " " + "Nr elements on " +dataTable.TableName +  " imported: " +importCount.ToString());
        }

        private void DoGeoobj(UserDatabase userDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                var obj = userDb.NewGeoObject("New Geo Object", "UKN", false);

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                importCount += userDb.Commit();
                
                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " "+ "Problem at table: "+ dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        private void DoGeoobjx(UserDatabase userDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                var obj = userDb.NewGeoObjX(new Guid(dataTable.Rows[i]["GOX_TableDir_REF"].ToString()),
                   new Guid(dataTable.Rows[i]["GOX_Record_REF"].ToString()),
                   new Guid(dataTable.Rows[i]["GOX_GeoObject_FK"].ToString()));

                if (!string.IsNullOrEmpty(dataTable.Rows[i]["GOX_PK"].ToString()))
                    obj["GOX_PK"] = dataTable.Rows[i]["GOX_PK"];
                if (!string.IsNullOrEmpty(dataTable.Rows[i]["GOX_TimeStamp"].ToString()))
                    obj["GOX_TimeStamp"] = dataTable.Rows[i]["GOX_TimeStamp"];

                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                importCount += userDb.Commit();
                
                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " "+ "Problem at table: "+ dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        /// <summary>
        /// Imports JOB rows with the same copy-all-non-empty-cells pattern as DoDocu, starting from
        /// NewJob("New Job", "UKN", false).
        /// </summary>
        private void DoJob(UserDatabase userDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // A new object is requested for each row. Values copied into one row's object
                // never carry over to the next row.
                var obj = userDb.NewJob("New Job", "UKN", false);

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                // Each row is committed before the next row's object is created, so rows are
                // stored one at a time.
                importCount += userDb.Commit();

                // On a commit that did not execute, the row is rolled back, ErrorMessage names
                // JOB, and an ERROR line is logged before the loop continues.
                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " "+ "Problem at table: "+ dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        /// <summary>
        /// Imports JOBPOS rows by filling a JOBPOS entity directly instead of copying cells into a
        /// factory object by column name. Only POS_PK, POS_Job_FK, POS_Type, POS_Text1 and
        /// POS_ObjectType are read, and other columns in the row are not imported.
        /// </summary>
        private void DoJobpos(UserDatabase userDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // A new entity is created for each row, so no field leaks from one row to the
                // next.
                var dataItem = new JOBPOS();

                // Both keys are parsed with new Guid, so a row with an empty or malformed key
                // throws FormatException and stops the import. The three text fields take the
                // cell's text, so a DBNull cell becomes an empty string rather than null.
                dataItem.POS_PK = new Guid(dataTable.Rows[i]["POS_PK"].ToString());
                dataItem.POS_Job_FK = new Guid(dataTable.Rows[i]["POS_Job_FK"].ToString());
                dataItem.POS_Type = dataTable.Rows[i]["POS_Type"].ToString();
                dataItem.POS_Text1 = dataTable.Rows[i]["POS_Text1"].ToString();
                dataItem.POS_ObjectType = dataTable.Rows[i]["POS_ObjectType"].ToString();

                // NewJobPos receives the filled entity and returns the object whose Found flag
                // chooses Update or Insert, as in the other handlers.
                var obj = userDb.NewJobPos(dataItem);
                
                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                // Committed per row, and the sum is reported in the JOBPOS INFO line.
                importCount += userDb.Commit();

                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " "+ "Problem at table: "+ dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        /// <summary>
        /// Imports JOBPX link rows. NewJobPX receives the job key and participant reference as
        /// Guids plus the JPX_Type text, and afterwards only JPX_PK and JPX_TimeStamp are copied
        /// when non-empty.
        /// </summary>
        private void DoJobpx(UserDatabase userDb, DataTable dataTable)
        {
            int importCount = 0;
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // All three named columns must exist, or the indexer throws ArgumentException. The
                // two Guid cells must hold parseable text, or FormatException ends the import.
                var obj = userDb.NewJobPX(new Guid(dataTable.Rows[i]["JPX_Job_FK"].ToString()),
                   new Guid(dataTable.Rows[i]["JPX_Participant_REF"].ToString()),
                   dataTable.Rows[i]["JPX_Type"].ToString());

                // Copied only when present, so a row without a key or timestamp keeps the values
                // NewJobPX set.
                if (!string.IsNullOrEmpty(dataTable.Rows[i]["JPX_PK"].ToString()))
                    obj["JPX_PK"] = dataTable.Rows[i]["JPX_PK"];
                if (!string.IsNullOrEmpty(dataTable.Rows[i]["JPX_TimeStamp"].ToString()))
                    obj["JPX_TimeStamp"] = dataTable.Rows[i]["JPX_TimeStamp"];

                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                importCount += userDb.Commit();
                
                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " "+ "Problem at table: "+ dataTable.TableName);
                }
            }
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        private void DoLeg(UserDatabase userDb, DataTable dataTable)
        {

        }

        private void DoLocation(UserDatabase userDb, DataTable dataTable)
        {

        }

        private void DoLs(UserDatabase userDb, DataTable dataTable)
        {

        }
        private void DoLsc(UserDatabase userDb, DataTable dataTable)
        {

        }

        private void DoLshist(UserDatabase userDb, DataTable dataTable)
        {

        }

        private void DoLsinsp(UserDatabase userDb, DataTable dataTable)
        {

        }

        private void DoLsmes(UserDatabase userDb, DataTable dataTable)
        {

        }

        private void DoLsmp(UserDatabase userDb, DataTable dataTable)
        {

        }

        private void DoLsobs(UserDatabase userDb, DataTable dataTable)
        {

        }

        private void DoLsobsmm(UserDatabase userDb, DataTable dataTable)
        {

        }

        private void DoLspx(UserDatabase userDb, DataTable dataTable)
        {

        }

        private void DoLsrep(UserDatabase userDb, DataTable dataTable)
        {

        }

        private void DoLsstat(UserDatabase userDb, DataTable dataTable)
        {

        }

        private void DoLsudc(UserDatabase userDb, DataTable dataTable)
        {

        }

        private void DoLsudf(UserDatabase userDb, DataTable dataTable)
        {

        }

        private void DoLsudv(UserDatabase userDb, DataTable dataTable)
        {

        }

        /// <summary>
        /// Imports NODBLDG rows with the generic cell copy, starting from NewNodeBuilding("New Node
        /// Building", "UKN"). Unlike NewNode, this factory takes no boolean flag.
        /// </summary>
        private void DoNodbldg(UserDatabase userDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // Every non-empty cell in the row then overwrites the matching field of this
                // object, the key column included.
                var obj = userDb.NewNodeBuilding("New Node Building", "UKN");

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                importCount += userDb.Commit();
                
                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " "+ "Problem at table: "+ dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        private void DoNodcover(UserDatabase userDb, DataTable dataTable)
        {

        }

        /// <summary>
        /// Imports NODE rows with the generic pattern, starting from NewNode. NODE is not in
        /// m_inspectionDependentTables, so it is imported whatever ImportInspections says. Its
        /// NODINSP, NODOBS, NODOBSMM, NODMES and NODMP tables are skipped when that flag is false.
        /// </summary>
        private void DoNode(UserDatabase userDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // The false third argument is passed as is. Any field the row supplies replaces
                // what the factory set.
                var obj = userDb.NewNode("New Node", "UKN", false);

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                importCount += userDb.Commit();
                
                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " "+ "Problem at table: "+ dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        /// <summary>
        /// Imports NODENTRY rows, starting from NewNodeEntry("New Node Entry", "UKN") and copying
        /// every non-empty cell by column name.
        /// </summary>
        private void DoNodentry(UserDatabase userDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                var obj = userDb.NewNodeEntry("New Node Entry", "UKN");

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                importCount += userDb.Commit();
                
                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " " + "Problem at table: " + dataTable.TableName);
                }
            }
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " + importCount.ToString());
        }

        /// <summary>
        /// Imports NODHIST rows, starting from NewNodeHistory. DoProjhist and DoSechist call
        /// factories with the same argument shape for their own history tables.
        /// </summary>
        private void DoNodhist(UserDatabase userDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // The row's non-empty cells replace these starting values, so a history row from
                // the file keeps its own texts and keys.
                var obj = userDb.NewNodeHistory("New History", "UKN", "UKN", null);

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                importCount += userDb.Commit();
                
                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " "+ "Problem at table: "+ dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        /// <summary>
        /// Imports NODINSP rows. ImportUserDb calls this only when ImportInspections is true,
        /// because NODINSP is listed in m_inspectionDependentTables.
        /// </summary>
        private void DoNodinsp(UserDatabase userDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // Starts from NewNodeInspection with a null last argument. Whatever field that
                // fills is overwritten only if the row supplies it.
                var obj = userDb.NewNodeInspection("New Inspection", "UKN", null);

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                importCount += userDb.Commit();
                
                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " "+ "Problem at table: "+ dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        /// <summary>
        /// Imports NODMES rows with the generic pattern, starting from NewNodeMes. Like the other
        /// node inspection tables, it runs only when ImportInspections is true.
        /// </summary>
        private void DoNodmes(UserDatabase userDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // Cells copied below replace these starting values field by field, and empty cells
                // are skipped.
                var obj = userDb.NewNodeMes("New Measurement", "UKN", null);

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                importCount += userDb.Commit();
                
                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " "+ "Problem at table: "+ dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        /// <summary>
        /// Imports NODMP rows, which are also filtered by ImportInspections. NewNodeMesPoint is
        /// called with four nulls, so the object's values come from the row's non-empty cells or
        /// from what the factory set itself.
        /// </summary>
        private void DoNodmp(UserDatabase userDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // No placeholder text is passed here. Fields the row leaves empty keep only what
                // NewNodeMesPoint assigned.
                var obj = userDb.NewNodeMesPoint(null, null, null, null);

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                importCount += userDb.Commit();
                
                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " "+ "Problem at table: "+ dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        /// <summary>
        /// Imports NODOBS rows, which are filtered by ImportInspections. BypassSortOrder is set
        /// before the cells are copied, and the object is then filled and written like the other
        /// handlers. DoSecobs does the same for section observations.
        /// </summary>
        private void DoNodobs(UserDatabase userDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // Called with two nulls. Every field the row supplies is copied over afterwards.
                var obj = userDb.NewNodeObservation(null, null);
                // Set on each new object before the copy loop and before Insert or Update. Each
                // row gets a fresh object, so the flag has to be set again for every row.
                obj.BypassSortOrder = true;

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                importCount += userDb.Commit();
                
                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                    "ERROR" + " " + "Problem at table: " + dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        /// <summary>
        /// Imports NODOBSMM rows, starting from NewNodeObsMM("New Multi Media File", "UKN"). The
        /// table is filtered by ImportInspections like the other node inspection tables.
        /// </summary>
        private void DoNodobsmm(UserDatabase userDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // Non-empty cells below replace these starting values, including the key, before
                // Found is read.
                var obj = userDb.NewNodeObsMM("New Multi Media File", "UKN");

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                importCount += userDb.Commit();
                
                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " " + "Problem at table: " + dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        /// <summary>
        /// Imports NODPART rows with the generic cell copy, starting from NewNodePart("New Node
        /// Part", "UKN").
        /// </summary>
        private void DoNodpart(UserDatabase userDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                var obj = userDb.NewNodePart("New Node Part", "UKN");

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                importCount += userDb.Commit();

                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " "+ "Problem at table: "+ dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        /// <summary>
        /// Imports NODPX link rows. Three Guid columns and OPX_Type go to NewNodePX, then OPX_PK,
        /// OPX_Visibility and OPX_TimeStamp are copied when non-empty. DoSecpx reads the same OPX_
        /// column names but passes an extra false to NewSecPX.
        /// </summary>
        private void DoNodpx(UserDatabase userDb, DataTable dataTable)
        {
            int importCount = 0;
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // Missing columns throw ArgumentException, and empty or malformed Guid text throws
                // FormatException. Either one ends the import for every table that follows.
                var obj = userDb.NewNodePX(new Guid(dataTable.Rows[i]["OPX_TableDir_REF"].ToString()),
                   new Guid(dataTable.Rows[i]["OPX_Record_REF"].ToString()),
                   new Guid(dataTable.Rows[i]["OPX_Participant_REF"].ToString()),
                   dataTable.Rows[i]["OPX_Type"].ToString());

                // The optional columns are copied only when non-empty. Other columns in the row
                // are not read.
                if (!string.IsNullOrEmpty(dataTable.Rows[i]["OPX_PK"].ToString()))
                    obj["OPX_PK"] = dataTable.Rows[i]["OPX_PK"];
                if (!string.IsNullOrEmpty(dataTable.Rows[i]["OPX_Visibility"].ToString()))
                    obj["OPX_Visibility"] = dataTable.Rows[i]["OPX_Visibility"];
                if (!string.IsNullOrEmpty(dataTable.Rows[i]["OPX_TimeStamp"].ToString()))
                    obj["OPX_TimeStamp"] = dataTable.Rows[i]["OPX_TimeStamp"];

                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                importCount += userDb.Commit();
                
                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " " + "Problem at table: " + dataTable.TableName);
                }
            }
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        /// <summary>
        /// Imports NODREP rows with the generic pattern, starting from NewNodeReport("New Node
        /// Report", "UKN", null).
        /// </summary>
        private void DoNodrep(UserDatabase userDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                var obj = userDb.NewNodeReport("New Node Report", "UKN", null);

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                importCount += userDb.Commit();

                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " "+ "Problem at table: "+ dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        /// <summary>
        /// Imports NODSTAT rows, starting from NewNodeStatistics("UKN"). NODSTAT is not in the
        /// inspection list, so it is imported even when ImportInspections is false.
        /// </summary>
        private void DoNodstat(UserDatabase userDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // Takes a single argument. All other fields come from the row's non-empty cells.
                var obj = userDb.NewNodeStatistics("UKN");

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                importCount += userDb.Commit();
                
                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " "+ "Problem at table: "+ dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        private void DoNodudc(UserDatabase userDb, DataTable dataTable)
        {

        }

        private void DoNodudf(UserDatabase userDb, DataTable dataTable)
        {

        }

        private void DoNodudv(UserDatabase userDb, DataTable dataTable)
        {

        }

        private void DoPoint(UserDatabase userDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                var obj = userDb.NewPoint(null, null, null, "UKN", false);

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                importCount += userDb.Commit();
                
                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " "+ "Problem at table: "+ dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        private void DoPolyline(UserDatabase userDb, DataTable dataTable)
        {
        }

        /// <summary>
        /// Imports PROJECT rows with the generic pattern, starting from NewProject("New Project",
        /// "UKN", false). Rows are committed one by one, so projects earlier in the table are
        /// stored even if a later row fails.
        /// </summary>
        private void DoProject(UserDatabase userDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // Any non-empty PROJECT column, the key among them, overwrites what this call set.
                var obj = userDb.NewProject("New Project", "UKN", false);

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                // The sum is reported in the PROJECT INFO line once the table is done.
                importCount += userDb.Commit();
                
                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " " + "Problem at table: " + dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        /// <summary>
        /// Imports PROJECTPX link rows. NewProjectPX receives the project key and participant
        /// reference as Guids, the PPX_Type text and false, and afterwards only PPX_PK and
        /// PPX_TimeStamp are copied when non-empty.
        /// </summary>
        private void DoProjectpx(UserDatabase userDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // A missing or unparseable PPX_Project_FK or PPX_Participant_REF throws before any
                // database call for this row.
                var obj = userDb.NewProjectPX(new Guid(dataTable.Rows[i]["PPX_Project_FK"].ToString()),
                   new Guid(dataTable.Rows[i]["PPX_Participant_REF"].ToString()),
                   dataTable.Rows[i]["PPX_Type"].ToString(), 
                   false);

                // Copied only when non-empty. Other PROJECTPX columns are not imported.
                if (!string.IsNullOrEmpty(dataTable.Rows[i]["PPX_PK"].ToString()))
                    obj["PPX_PK"] = dataTable.Rows[i]["PPX_PK"];
                if (!string.IsNullOrEmpty(dataTable.Rows[i]["PPX_TimeStamp"].ToString()))
                    obj["PPX_TimeStamp"] = dataTable.Rows[i]["PPX_TimeStamp"];

                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                importCount += userDb.Commit();
                
                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                    "ERROR" + " " + "Problem at table: " + dataTable.TableName);
                }
            }
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        /// <summary>
        /// Imports PROJHIST rows, starting from NewProjectHistory with the same argument shape as
        /// the node and section history handlers, then copying every non-empty cell.
        /// </summary>
        private void DoProjhist(UserDatabase userDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                var obj = userDb.NewProjectHistory("New History", "UKN", "UKN", null);

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                importCount += userDb.Commit();
                
                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                    "ERROR" + " " + "Problem at table: " + dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        /// <summary>
        /// Imports SECHIST rows, starting from NewSecHistory and copying every non-empty cell by
        /// column name. SECHIST is not in the inspection list and is imported regardless of the
        /// flag.
        /// </summary>
        private void DoSechist(UserDatabase userDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                var obj = userDb.NewSecHistory("New History", "UKN", "UKN", null);

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                importCount += userDb.Commit();
                
                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                    "ERROR" + " " + "Problem at table: " + dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        /// <summary>
        /// Imports SECINSP rows. ImportUserDb calls this only when ImportInspections is true,
        /// because SECINSP is in m_inspectionDependentTables.
        /// </summary>
        private void DoSecinsp(UserDatabase userDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                var obj = userDb.NewSecInspection("New Inspection", "UKN", null);

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                importCount += userDb.Commit();
                
                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                    "ERROR" + " " + "Problem at table: " + dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        /// <summary>
        /// Imports SECMES rows, starting from NewSecMes. The table is filtered by ImportInspections
        /// like the other section inspection tables.
        /// </summary>
        private void DoSecmes(UserDatabase userDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                var obj = userDb.NewSecMes("New Measurement", "UKN", null);

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                importCount += userDb.Commit();
                
                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " " + "Problem at table: " + dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        /// <summary>
        /// Imports SECMP rows, which are filtered by ImportInspections. NewSecMesPoint gets four
        /// nulls, so every value comes from the row or from the factory's own defaults.
        /// </summary>
        private void DoSecmp(UserDatabase userDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                var obj = userDb.NewSecMesPoint(null, null, null, null);

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                importCount += userDb.Commit();
                
                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " "+ "Problem at table: "+ dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        /// <summary>
        /// Imports SECOBS rows, which are filtered by ImportInspections. Like DoNodobs, it sets
        /// BypassSortOrder on each new object before copying cells and writing.
        /// </summary>
        private void DoSecobs(UserDatabase userDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                var obj = userDb.NewSecObservation(null, null);
                // Must be set again for each row's new object, and before Insert or Update,
                // because the write calls below act on this object.
                obj.BypassSortOrder = true;

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                importCount += userDb.Commit();
                
                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " "+ "Problem at table: "+ dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        /// <summary>
        /// Imports SECOBSMM rows, starting from NewSecObsMM("New Multi Media File", "UKN"). It runs
        /// only when ImportInspections is true.
        /// </summary>
        private void DoSecobsmm(UserDatabase userDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                var obj = userDb.NewSecObsMM("New Multi Media File", "UKN");

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                importCount += userDb.Commit();
                
                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " "+ "Problem at table: "+ dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        /// <summary>
        /// Imports SECPX link rows from the same OPX_ column names as DoNodpx. Three Guids,
        /// OPX_Type and false go to NewSecPX, then OPX_PK, OPX_Visibility and OPX_TimeStamp are
        /// copied when non-empty.
        /// </summary>
        private void DoSecpx(UserDatabase userDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // The extra false argument is the only difference from the NewNodePX call in
                // DoNodpx.
                var obj = userDb.NewSecPX(new Guid(dataTable.Rows[i]["OPX_TableDir_REF"].ToString()),
                   new Guid(dataTable.Rows[i]["OPX_Record_REF"].ToString()),
                   new Guid(dataTable.Rows[i]["OPX_Participant_REF"].ToString()),
                   dataTable.Rows[i]["OPX_Type"].ToString(),
                   false);

                if (!string.IsNullOrEmpty(dataTable.Rows[i]["OPX_PK"].ToString()))
                    obj["OPX_PK"] = dataTable.Rows[i]["OPX_PK"];
                if (!string.IsNullOrEmpty(dataTable.Rows[i]["OPX_Visibility"].ToString()))
                    obj["OPX_Visibility"] = dataTable.Rows[i]["OPX_Visibility"];
                if (!string.IsNullOrEmpty(dataTable.Rows[i]["OPX_TimeStamp"].ToString()))
                    obj["OPX_TimeStamp"] = dataTable.Rows[i]["OPX_TimeStamp"];

                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                importCount += userDb.Commit();
                
                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " " + "Problem at table: " + dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        /// <summary>
        /// Imports SECREP rows with the generic pattern, starting from NewSecReport("New Section
        /// Report", "UKN", null).
        /// </summary>
        private void DoSecrep(UserDatabase userDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                var obj = userDb.NewSecReport("New Section Report", "UKN", null);

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                importCount += userDb.Commit();
                
                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " " + "Problem at table: " + dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        /// <summary>
        /// Imports SECSTAT rows, starting from NewSecStatistics("UKN"). Like NODSTAT, this table is
        /// imported whatever ImportInspections says.
        /// </summary>
        private void DoSecstat(UserDatabase userDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                var obj = userDb.NewSecStatistics("UKN");

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                importCount += userDb.Commit();

                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " "+ "Problem at table: "+ dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        /// <summary>
        /// Imports SECTION rows with the generic pattern, starting from NewSection("New Section",
        /// "UKN", false).
        /// </summary>
        private void DoSection(UserDatabase userDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                var obj = userDb.NewSection("New Section", "UKN", false);

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                importCount += userDb.Commit();

                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " "+ "Problem at table: "+ dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " + importCount.ToString());
        }

        private void DoSecudc(UserDatabase userDb, DataTable dataTable)
        {

        }

        private void DoSecudf(UserDatabase userDb, DataTable dataTable)
        {

        }

        private void DoSecudv(UserDatabase userDb, DataTable dataTable)
        {

        }

        /// <summary>
        /// Imports TAPX link rows. NewTechAssetPX receives the tech asset key and participant
        /// reference as Guids, the TAPX_Type text and false, and afterwards only TAPX_PK and
        /// TAPX_TimeStamp are copied when non-empty.
        /// </summary>
        private void DoTapx(UserDatabase userDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // All three columns are read by name, so a missing column throws ArgumentException
                // and an empty or malformed Guid cell throws FormatException.
                var obj = userDb.NewTechAssetPX(new Guid(dataTable.Rows[i]["TAPX_TechAsst_FK"].ToString()), new Guid(dataTable.Rows[i]["TAPX_Participant_REF"].ToString()), dataTable.Rows[i]["TAPX_Type"].ToString(), false);

                if (!string.IsNullOrEmpty(dataTable.Rows[i]["TAPX_PK"].ToString()))
                    obj["TAPX_PK"] = dataTable.Rows[i]["TAPX_PK"];
                if (!string.IsNullOrEmpty(dataTable.Rows[i]["TAPX_TimeStamp"].ToString()))
                    obj["TAPX_TimeStamp"] = dataTable.Rows[i]["TAPX_TimeStamp"];

                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                importCount += userDb.Commit();
                
                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " "+ "Problem at table: "+ dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        /// <summary>
        /// Imports TECHASST rows with the generic pattern, starting from NewTechAsset("New
        /// Technical Asset", "UKN", false).
        /// </summary>
        private void DoTechasst(UserDatabase userDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                var obj = userDb.NewTechAsset("New Technical Asset", "UKN", false);

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                importCount += userDb.Commit();

                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " "+ "Problem at table: "+ dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " +"Nr elements on " +dataTable.TableName +" imported: " +importCount.ToString());
        }

        /// <summary>
        /// Imports USRCLASS rows with the generic pattern, starting from NewUserClass("New Class",
        /// "UKN", 0).
        /// </summary>
        private void DoUsrclass(UserDatabase userDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // The 0 is replaced only if the row supplies a non-empty value for the matching
                // column.
                var obj = userDb.NewUserClass("New Class", "UKN", 0);

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                importCount += userDb.Commit();

                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " "+ "Problem at table: "+ dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        private void DoUsrcol(UserDatabase userDb, DataTable dataTable)
        {
        }

        /// <summary>
        /// Imports USRLIST rows, starting from NewUserListItem("New List", null, null, "New List
        /// Item", false) and copying every non-empty cell.
        /// </summary>
        private void DoUsrlist(UserDatabase userDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // The two null arguments leave the fields they fill to the row's cells or to the
                // factory's defaults.
                var obj = userDb.NewUserListItem("New List", null, null, "New List Item", false);

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                importCount += userDb.Commit();
                
                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                    "ERROR" + " " + "Problem at table: " + dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        private void DoUsrlog(UserDatabase userDb, DataTable dataTable)
        {

        }

        /// <summary>
        /// Imports USRSYMBOL rows with the generic pattern, starting from NewUserSymbol("New
        /// Symbol", "UKN", null).
        /// </summary>
        private void DoUsrsymbol(UserDatabase userDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                var obj = userDb.NewUserSymbol("New Symbol", "UKN", null);

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                importCount += userDb.Commit();
                
                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " "+ "Problem at table: "+ dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        private void DoUsrtpl(UserDatabase userDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                var obj = userDb.NewUserTemplate("New Template", "UKN", "1.0.0.0", false);

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                importCount += userDb.Commit();
                
                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                    "ERROR" + " " + "Problem at table: " + dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " + importCount.ToString());
        }

        private void DoUsrtrash(UserDatabase userDb, DataTable dataTable)
        {

        }

        /// <summary>
        /// Imports USRVAR rows with the generic pattern, starting from NewUserVariant("New Variant
        /// Description", "New Variant", false).
        /// </summary>
        private void DoUsrvar(UserDatabase userDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                var obj = userDb.NewUserVariant("New Variant Description", "New Variant", false);

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                importCount += userDb.Commit();
                
                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                    "ERROR" + " " + "Problem at table: " + dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " + importCount.ToString());
        }

        private void DoUsrver(UserDatabase userDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // One new object per row. A file with several USRVER rows produces one Insert or
                // Update for each of them.
                var obj = userDb.NewUserVers("1.0.0.0", false);

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    userDb.Update(obj, UserDatabase.COMMIT);
                else
                    userDb.Insert(obj, UserDatabase.COMMIT);

                importCount += userDb.Commit();
                
                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " "+ "Problem at table: "+ dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " + importCount.ToString());
        }

        /// <summary>
        /// Imports DIRECTORY rows into the meta database. Four address columns and m_seekFirst go
        /// to NewDirectory, then every non-empty cell is copied over the result. The meta handlers
        /// follow the user handlers' pattern but write through MetaDatabase and its COMMIT
        /// constant.
        /// </summary>
        private void DoDirectory(MetaDatabase metaDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // Each column is read by name and converted with ToString, so a DBNull cell
                // reaches the factory as "". The loop below then writes these columns again
                // whenever they are non-empty.
                var obj = metaDb.NewDirectory(dataTable.Rows[i]["DIR_Country"].ToString(), dataTable.Rows[i]["DIR_City"].ToString(), dataTable.Rows[i]["DIR_ZipCode"].ToString(), dataTable.Rows[i]["DIR_Street"].ToString(), m_seekFirst);

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                // Found is read after the copy, as in the user handlers, and chooses Update or
                // Insert.
                if (obj.Found)
                    metaDb.Update(obj, MetaDatabase.COMMIT);
                else
                    metaDb.Insert(obj, MetaDatabase.COMMIT);

                // Committed per row against the meta database. Rows committed earlier stay stored
                // if a later row throws.
                importCount += metaDb.Commit();

                if (!metaDb.CurrentState.Executed)
                {
                    metaDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                    "ERROR" + " " + "Problem at table: " + dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " + importCount.ToString());
        }

        private void DoEqfunc(MetaDatabase metaDb, DataTable dataTable)
        {
        }

        /// <summary>
        /// Imports EQINTX rows by filling an EQINTX entity directly from four columns. Other
        /// columns in the row are not read, and m_seekFirst is not passed.
        /// </summary>
        private void DoEqintx(MetaDatabase metaDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                var dataItem = new EQINTX();

                // The three keys are parsed with new Guid. Empty or malformed text throws
                // FormatException and ends the import.
                dataItem.EIX_PK = new Guid(dataTable.Rows[i]["EIX_PK"].ToString());
                dataItem.EIX_Equipment_FK = new Guid(dataTable.Rows[i]["EIX_Equipment_FK"].ToString());
                dataItem.EIX_Interface_FK = new Guid(dataTable.Rows[i]["EIX_Interface_FK"].ToString());
                // The timestamp is turned into text and parsed again with the current culture. A
                // DateTime cell prints without fractional seconds, so any milliseconds it held are
                // dropped, and an empty cell throws FormatException.
                dataItem.EIX_TimeStamp = Convert.ToDateTime(dataTable.Rows[i]["EIX_TimeStamp"].ToString());

                var obj = metaDb.NewEqIntX(dataItem);
                
                if (obj.Found)
                    metaDb.Update(obj, MetaDatabase.COMMIT);
                else
                    metaDb.Insert(obj, MetaDatabase.COMMIT);

                // Same per-row commit and summed count as the other meta handlers.
                importCount += metaDb.Commit();

                if (!metaDb.CurrentState.Executed)
                {
                    metaDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " "+ "Problem at table: "+ dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        /// <summary>
        /// Imports EQOPX link rows. NewEqOpX receives the equipment and operator keys as Guids,
        /// EOX_Type and m_seekFirst, and afterwards EOX_PK, EOX_Type and EOX_TimeStamp are copied
        /// when non-empty.
        /// </summary>
        private void DoEqopx(MetaDatabase metaDb, DataTable dataTable)
        {
            int importCount = 0;
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // A missing or unparseable Guid column throws before the factory runs, and nothing
                // here catches it.
                var obj = metaDb.NewEqOpX(new Guid(dataTable.Rows[i]["EOX_Equipment_FK"].ToString()),
                   new Guid(dataTable.Rows[i]["EOX_Operator_FK"].ToString()),
   				   dataTable.Rows[i]["EOX_Type"].ToString(), m_seekFirst);

				if (!string.IsNullOrEmpty(dataTable.Rows[i]["EOX_PK"].ToString()))
                	obj["EOX_PK"] = dataTable.Rows[i]["EOX_PK"];
                // EOX_Type, already passed to the factory, is written again here whenever it is
                // non-empty.
                if (!string.IsNullOrEmpty(dataTable.Rows[i]["EOX_Type"].ToString()))
                	obj["EOX_Type"] = dataTable.Rows[i]["EOX_Type"];
                if (!string.IsNullOrEmpty(dataTable.Rows[i]["EOX_TimeStamp"].ToString()))
                	obj["EOX_TimeStamp"] = dataTable.Rows[i]["EOX_TimeStamp"];

                if (obj.Found)
                    metaDb.Update(obj, MetaDatabase.COMMIT);
                else
                    metaDb.Insert(obj, MetaDatabase.COMMIT);

                importCount += metaDb.Commit();
                
                if (!metaDb.CurrentState.Executed)
                {
                    metaDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " " + "Problem at table: " + dataTable.TableName);
                }
            }
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " + importCount.ToString());
        }

        /// <summary>
        /// Imports EQSENS rows with the generic cell copy, starting from NewEqSensor("New Sensor",
        /// "UKN"). Unlike most meta factories, this one is not given m_seekFirst.
        /// </summary>
        private void DoEqsens(MetaDatabase metaDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // Non-empty cells below replace these two starting values when the row supplies
                // them.
                var obj = metaDb.NewEqSensor("New Sensor", "UKN");

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    metaDb.Update(obj, MetaDatabase.COMMIT);
                else
                    metaDb.Insert(obj, MetaDatabase.COMMIT);

                importCount += metaDb.Commit();
                
                if (!metaDb.CurrentState.Executed)
                {
                    metaDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " "+ "Problem at table: "+ dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        /// <summary>
        /// Imports EQSPSX rows by filling an EQSPSX entity from seven named columns. Other columns
        /// are ignored, and m_seekFirst is not passed.
        /// </summary>
        private void DoEqspsx(MetaDatabase metaDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                var dataItem = new EQSPSX();

                // Three Guid keys are parsed first. Any one of them that is empty or malformed
                // throws FormatException and stops the import.
                dataItem.EPX_PK = new Guid(dataTable.Rows[i]["EPX_PK"].ToString());
                dataItem.EPX_Sensor_FK = new Guid(dataTable.Rows[i]["EPX_Sensor_FK"].ToString());
                dataItem.EPX_Standard_FK = new Guid(dataTable.Rows[i]["EPX_Standard_FK"].ToString());
                dataItem.EPX_ObjectType = dataTable.Rows[i]["EPX_ObjectType"].ToString();
                dataItem.EPX_TestType = dataTable.Rows[i]["EPX_TestType"].ToString();
                // Convert.ToBoolean accepts "True" or "False" in any case. A bool cell prints as
                // one of these, while text such as "1" or an empty cell throws FormatException.
                dataItem.EPX_Active = Convert.ToBoolean(dataTable.Rows[i]["EPX_Active"].ToString());
                // Reparsed from text with the current culture, so fractional seconds are lost and
                // an empty cell throws FormatException.
                dataItem.EPX_TimeStamp = Convert.ToDateTime(dataTable.Rows[i]["EPX_TimeStamp"].ToString());

                var obj = metaDb.NewEqSPsX(dataItem);

                if (obj.Found)
                    metaDb.Update(obj, MetaDatabase.COMMIT);
                else
                    metaDb.Insert(obj, MetaDatabase.COMMIT);

                importCount += metaDb.Commit();
                
                if (!metaDb.CurrentState.Executed)
                {
                    metaDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " "+ "Problem at table: "+ dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        /// <summary>
        /// Imports EQUIPMENT rows. EQ_Key, EQ_Brand, EQ_Model, EQ_SerialNumber, EQ_Type and
        /// m_seekFirst go to NewEquipment, then every non-empty cell is copied.
        /// </summary>
        private void DoEquipment(MetaDatabase metaDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // All five columns must exist in the table. Their text, with DBNull turned into
                // "", is what the factory receives.
                var obj = metaDb.NewEquipment(dataTable.Rows[i]["EQ_Key"].ToString(), dataTable.Rows[i]["EQ_Brand"].ToString(), dataTable.Rows[i]["EQ_Model"].ToString(), dataTable.Rows[i]["EQ_SerialNumber"].ToString(), dataTable.Rows[i]["EQ_Type"].ToString(), m_seekFirst);

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    metaDb.Update(obj, MetaDatabase.COMMIT);
                else
                    metaDb.Insert(obj, MetaDatabase.COMMIT);

                importCount += metaDb.Commit();
                
                if (!metaDb.CurrentState.Executed)
                {
                    metaDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " "+ "Problem at table: "+ dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        /// <summary>
        /// Imports INTERFACE rows. INT_Key, INT_Type and m_seekFirst go to NewInterface, then every
        /// non-empty cell is copied by column name.
        /// </summary>
        private void DoInterface(MetaDatabase metaDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // Both columns must exist, or the DataRow indexer throws ArgumentException before
                // the factory runs.
                var obj = metaDb.NewInterface(dataTable.Rows[i]["INT_Key"].ToString(), dataTable.Rows[i]["INT_Type"].ToString(), m_seekFirst);

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    metaDb.Update(obj, MetaDatabase.COMMIT);
                else
                    metaDb.Insert(obj, MetaDatabase.COMMIT);

                importCount += metaDb.Commit();

                if (!metaDb.CurrentState.Executed)
                {
                    metaDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " "+ "Problem at table: "+ dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        private void DoMdocu(MetaDatabase metaDb, DataTable dataTable)
        {

        }

        /// <summary>
        /// Imports METACLASS rows. The template key as a Guid, CLASS_Key, CLASS_Type,
        /// CLASS_NumberFrom as a decimal and m_seekFirst go to NewMetaClass, then every non-empty
        /// cell is copied.
        /// </summary>
        private void DoMetaclass(MetaDatabase metaDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // CLASS_NumberFrom is parsed with the current culture, so its text must use that
                // culture's decimal separator. For example, "12" gives 12. An empty cell throws
                // FormatException, as does an empty CLASS_Template_FK.
                var obj = metaDb.NewMetaClass(new Guid(dataTable.Rows[i]["CLASS_Template_FK"].ToString()), 
					                          dataTable.Rows[i]["CLASS_Key"].ToString(), 
					                          dataTable.Rows[i]["CLASS_Type"].ToString(), 
					                          Convert.ToDecimal(dataTable.Rows[i]["CLASS_NumberFrom"].ToString()), 
					                          m_seekFirst);

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    metaDb.Update(obj, MetaDatabase.COMMIT);
                else
                    metaDb.Insert(obj, MetaDatabase.COMMIT);

                importCount += metaDb.Commit();
                
                if (!metaDb.CurrentState.Executed)
                {
                    metaDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " "+ "Problem at table: "+ dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " + importCount.ToString());
        }

        private void DoMetacol(MetaDatabase metaDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // NewMetaColumn receives the table reference as a Guid, MC_Column, MC_IndexCol and
                // m_seekFirst. After that, only the six MC_ columns below are copied, and
                // MC_Column is set through the factory alone.
                var obj = metaDb.NewMetaColumn(new Guid(dataTable.Rows[i]["MC_TableDir_REF"].ToString()), 
					                           dataTable.Rows[i]["MC_Column"].ToString(), 
					                           dataTable.Rows[i]["MC_IndexCol"].ToString(), 
					                           m_seekFirst);

				// Each optional column is copied only when non-empty. MC_IndexCol is written again
				// here after being passed to the factory.
				if (!string.IsNullOrEmpty(dataTable.Rows[i]["MC_PK"].ToString()))
                	obj["MC_PK"] = dataTable.Rows[i]["MC_PK"];
                if (!string.IsNullOrEmpty(dataTable.Rows[i]["MC_IndexCol"].ToString()))
                	obj["MC_IndexCol"] = dataTable.Rows[i]["MC_IndexCol"];
                if (!string.IsNullOrEmpty(dataTable.Rows[i]["MC_SortOrder"].ToString()))
                	obj["MC_SortOrder"] = dataTable.Rows[i]["MC_SortOrder"];
                if (!string.IsNullOrEmpty(dataTable.Rows[i]["MC_SysData"].ToString()))
                	obj["MC_SysData"] = dataTable.Rows[i]["MC_SysData"];
                if (!string.IsNullOrEmpty(dataTable.Rows[i]["MC_Deleted"].ToString()))
                	obj["MC_Deleted"] = dataTable.Rows[i]["MC_Deleted"];
                if (!string.IsNullOrEmpty(dataTable.Rows[i]["MC_TimeStamp"].ToString()))
                	obj["MC_TimeStamp"] = dataTable.Rows[i]["MC_TimeStamp"];

                if (obj.Found)
                    metaDb.Update(obj, MetaDatabase.COMMIT);
                else
                    metaDb.Insert(obj, MetaDatabase.COMMIT);

                importCount += metaDb.Commit();
                
                if (!metaDb.CurrentState.Executed)
                {
                    metaDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " "+ "Problem at table: "+ dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " + importCount.ToString());
        }

        private void DoMetaidx(MetaDatabase metaDb, DataTable dataTable)
        {

        }

        private void DoMetalog(MetaDatabase metaDb, DataTable dataTable)
        {

        }

        /// <summary>
        /// Imports METAOBJ rows. NewMetaObject receives OBJ_PK and OBJ_ProjDir_REF as Guids,
        /// OBJ_Key and m_seekFirst, and afterwards six OBJ_ columns are copied when non-empty.
        /// </summary>
        private void DoMetaobj(MetaDatabase metaDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // OBJ_PK reaches the object only through this call and is not copied again below.
                // An empty key cell throws FormatException here.
                var obj = metaDb.NewMetaObject(new Guid(dataTable.Rows[i]["OBJ_PK"].ToString()), 
					                           new Guid(dataTable.Rows[i]["OBJ_ProjDir_REF"].ToString()), 
					                           dataTable.Rows[i]["OBJ_Key"].ToString(), 
					                           m_seekFirst);

                // OBJ_Key is written again when non-empty. The other optional columns follow the
                // same rule, and the columns not listed here are not imported.
                if (!string.IsNullOrEmpty(dataTable.Rows[i]["OBJ_Key"].ToString()))
                	obj["OBJ_Key"] = dataTable.Rows[i]["OBJ_Key"];
                if (!string.IsNullOrEmpty(dataTable.Rows[i]["OBJ_Foreign_REF"].ToString()))
                	obj["OBJ_Foreign_REF"] = dataTable.Rows[i]["OBJ_Foreign_REF"];
                if (!string.IsNullOrEmpty(dataTable.Rows[i]["OBJ_SortOrder"].ToString()))
                	obj["OBJ_SortOrder"] = dataTable.Rows[i]["OBJ_SortOrder"];
                if (!string.IsNullOrEmpty(dataTable.Rows[i]["OBJ_SysData"].ToString()))
                	obj["OBJ_SysData"] = dataTable.Rows[i]["OBJ_SysData"];
                if (!string.IsNullOrEmpty(dataTable.Rows[i]["OBJ_Deleted"].ToString()))
                	obj["OBJ_Deleted"] = dataTable.Rows[i]["OBJ_Deleted"];
                if (!string.IsNullOrEmpty(dataTable.Rows[i]["OBJ_TimeStamp"].ToString()))
                	obj["OBJ_TimeStamp"] = dataTable.Rows[i]["OBJ_TimeStamp"];

                if (obj.Found)
                    metaDb.Update(obj, MetaDatabase.COMMIT);
                else
                    metaDb.Insert(obj, MetaDatabase.COMMIT);

                importCount += metaDb.Commit();
                
                if (!metaDb.CurrentState.Executed)
                {
                    metaDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                    "ERROR" + " " + "Problem at table: " + dataTable.TableName);
                }
            }
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " + importCount.ToString());
        }

        private void DoMetatrash(MetaDatabase metaDb, DataTable dataTable)
        {

        }

        /// <summary>
        /// Imports METAVER rows. VER_Version and m_seekFirst go to NewMetaVers, then every
        /// non-empty cell is copied.
        /// </summary>
        private void DoMetaver(MetaDatabase metaDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // VER_Version must exist as a column. A DBNull value reaches the factory as "".
                var obj = metaDb.NewMetaVers(dataTable.Rows[i]["VER_Version"].ToString(), m_seekFirst);

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    metaDb.Update(obj, MetaDatabase.COMMIT);
                else
                    metaDb.Insert(obj, MetaDatabase.COMMIT);

                importCount += metaDb.Commit();
                
                if (!metaDb.CurrentState.Executed)
                {
                    metaDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " " + "Problem at table: " + dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " + importCount.ToString());
        }

        private void DoMlsudc(MetaDatabase metaDb, DataTable dataTable)
        {

        }

        private void DoMlsudf(MetaDatabase metaDb, DataTable dataTable)
        {

        }

        private void DoMnodudc(MetaDatabase metaDb, DataTable dataTable)
        {

        }

        private void DoMnodudf(MetaDatabase metaDb, DataTable dataTable)
        {

        }

        private void DoMsecudc(MetaDatabase metaDb, DataTable dataTable)
        {

        }

        private void DoMsecudf(MetaDatabase metaDb, DataTable dataTable)
        {

        }

        private void DoObjfunc(MetaDatabase metaDb, DataTable dataTable)
        {

        }

        /// <summary>
        /// Imports OPERATOR rows. OP_Key, OP_Name1, OP_Name2, OP_Function, OP_Type and m_seekFirst
        /// go to NewOperator, then every non-empty cell is copied.
        /// </summary>
        private void DoOperator(MetaDatabase metaDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // Each of these five columns is required by name. The copy loop below writes them
                // again when non-empty.
                var obj = metaDb.NewOperator(dataTable.Rows[i]["OP_Key"].ToString(), dataTable.Rows[i]["OP_Name1"].ToString(), dataTable.Rows[i]["OP_Name2"].ToString(), dataTable.Rows[i]["OP_Function"].ToString(), dataTable.Rows[i]["OP_Type"].ToString(), m_seekFirst);

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    metaDb.Update(obj, MetaDatabase.COMMIT);
                else
                    metaDb.Insert(obj, MetaDatabase.COMMIT);

                importCount += metaDb.Commit();

                if (!metaDb.CurrentState.Executed)
                {
                    metaDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " "+ "Problem at table: "+ dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        private void DoOpfunc(MetaDatabase metaDb, DataTable dataTable)
        {
        }

        /// <summary>
        /// Imports PACKER rows. PAC_Key, PAC_Description, the manufacturer key as a Guid and
        /// m_seekFirst go to NewPacker, then every non-empty cell is copied.
        /// </summary>
        private void DoPacker(MetaDatabase metaDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // An empty or malformed PAC_Manufacturer_FK throws FormatException before the
                // factory runs.
                var obj = metaDb.NewPacker(dataTable.Rows[i]["PAC_Key"].ToString(), dataTable.Rows[i]["PAC_Description"].ToString(), new Guid(dataTable.Rows[i]["PAC_Manufacturer_FK"].ToString()), m_seekFirst);

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    metaDb.Update(obj, MetaDatabase.COMMIT);
                else
                    metaDb.Insert(obj, MetaDatabase.COMMIT);

                importCount += metaDb.Commit();
                
                if (!metaDb.CurrentState.Executed)
                {
                    metaDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " "+ "Problem at table: "+ dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " + importCount.ToString());
        }

        private void DoPartfunc(MetaDatabase metaDb, DataTable dataTable)
        {
        }

        /// <summary>
        /// Imports PARTHIST rows. Three text columns, H_EnteringDate as a DateTime, the participant
        /// key as a Guid and m_seekFirst go to NewPartHistory, then every non-empty cell is copied.
        /// </summary>
        private void DoParthist(MetaDatabase metaDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // H_EnteringDate is parsed from text with the current culture, and
                // H_Participant_FK with new Guid. An empty cell in either one throws
                // FormatException.
                var obj = metaDb.NewPartHistory(dataTable.Rows[i]["H_ShortText"].ToString(), dataTable.Rows[i]["H_Type"].ToString(), dataTable.Rows[i]["H_Status"].ToString(), Convert.ToDateTime(dataTable.Rows[i]["H_EnteringDate"].ToString()), new Guid(dataTable.Rows[i]["H_Participant_FK"].ToString()), m_seekFirst);

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    metaDb.Update(obj, MetaDatabase.COMMIT);
                else
                    metaDb.Insert(obj, MetaDatabase.COMMIT);

                importCount += metaDb.Commit();

                if (!metaDb.CurrentState.Executed)
                {
                    metaDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " "+ "Problem at table: "+ dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        /// <summary>
        /// Imports PARTICIPANT rows. P_Key, P_Name1, P_Address1, P_City, P_Type and m_seekFirst go
        /// to NewParticipant, then every non-empty cell is copied.
        /// </summary>
        private void DoParticipant(MetaDatabase metaDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // All five columns must exist in the table. DBNull values reach the factory as "".
                var obj = metaDb.NewParticipant(dataTable.Rows[i]["P_Key"].ToString(), dataTable.Rows[i]["P_Name1"].ToString(), dataTable.Rows[i]["P_Address1"].ToString(), dataTable.Rows[i]["P_City"].ToString(), dataTable.Rows[i]["P_Type"].ToString(), m_seekFirst);

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    metaDb.Update(obj, MetaDatabase.COMMIT);
                else
                    metaDb.Insert(obj, MetaDatabase.COMMIT);

                importCount += metaDb.Commit();

                if (!metaDb.CurrentState.Executed)
                {
                    metaDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " "+ "Problem at table: "+ dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        /// <summary>
        /// Imports PITSTD rows. PS_Key, PS_Description and m_seekFirst go to NewPitStandard, then
        /// every non-empty cell is copied.
        /// </summary>
        private void DoPitstd(MetaDatabase metaDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // Both columns are read by name. A table without them throws ArgumentException at
                // this line.
                var obj = metaDb.NewPitStandard(dataTable.Rows[i]["PS_Key"].ToString(), dataTable.Rows[i]["PS_Description"].ToString(), m_seekFirst);

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    metaDb.Update(obj, MetaDatabase.COMMIT);
                else
                    metaDb.Insert(obj, MetaDatabase.COMMIT);

                importCount += metaDb.Commit();

                if (!metaDb.CurrentState.Executed)
                {
                    metaDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " "+ "Problem at table: "+ dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " +importCount.ToString());
        }

        /// <summary>
        /// Imports TOFP rows. TP_FirstTerm as an int, TP_FirstDiscount as a decimal, TP_FirstText
        /// and m_seekFirst go to NewTermsOfPayment, then every non-empty cell is copied.
        /// </summary>
        private void DoTofp(MetaDatabase metaDb, DataTable dataTable)
        {
            int importCount = 0;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // Convert.ToInt32 accepts "30" as 30 but throws FormatException for "30.5" or an
                // empty cell. The discount is parsed as a decimal with the current culture's
                // separator.
                var obj = metaDb.NewTermsOfPayment(Convert.ToInt32(dataTable.Rows[i]["TP_FirstTerm"].ToString()), Convert.ToDecimal(dataTable.Rows[i]["TP_FirstDiscount"].ToString()), dataTable.Rows[i]["TP_FirstText"].ToString(), m_seekFirst);

                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    var column = dataTable.Columns[j].ToString();
                    if (!string.IsNullOrEmpty(dataTable.Rows[i][j].ToString()))
                        obj[column] = dataTable.Rows[i][column];
                }
                
                if (obj.Found)
                    metaDb.Update(obj, MetaDatabase.COMMIT);
                else
                    metaDb.Insert(obj, MetaDatabase.COMMIT);

                importCount += metaDb.Commit();

                if (!metaDb.CurrentState.Executed)
                {
                    metaDb.Rollback();
                    m_configInfo.ErrorMessage = "Problem at table: " + dataTable.TableName;
                    m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                                "ERROR" + " "+ "Problem at table: "+ dataTable.TableName);
                }
            }
            
            m_errorLogger.WriteTextLine(DateTime.Now.ToString(@"yyyy-MM-dd HH\:mm\:ss\:fffffff") + " " +
                                             "INFO" + " " + "Nr elements on " + dataTable.TableName + " imported: " + importCount.ToString());
        }


        /// <summary>
        /// Reached from Write when the user type is SQLCE, or when the meta type is SQLCE and
        /// useExistingMeta is false. It imports nothing and throws instead.
        /// </summary>
        private void WriteUserDataSetIntoTheDatabaseCeBulk(FileName filename, DbConnectionProperties dbSettings, string dbType, ErrorLogger errorLogger)
        {
            // The exception is not caught in Write, so it reaches Write's caller and skips the
            // project file step.
            throw new NotSupportedException("SQL Server Compact is no longer supported. Please convert your database to SQLite.");
        }

        #endregion
    }
}
