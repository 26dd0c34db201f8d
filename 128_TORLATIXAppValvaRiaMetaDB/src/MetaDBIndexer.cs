/*
 * Keeps a meta index table (METAIDX) in step with project user databases. Index columns come from
 * the meta database's METACOL rows and are loaded once at construction. For one user database,
 * CreateSectionIndex builds one index row per section and job position pair and one per section
 * inspection. It fills each row's columns through the EFDTOContext mapping methods, stamps project
 * and connection data on it, and replaces that project's matching rows. CreateFromFolder,
 * CreateFromServer and ReIndex find and open user databases, call CreateSectionIndex for each, and
 * write progress to a protocol file that OpenLogger opens and CloseLogger closes. ReIndexAll and
 * ReIndexSpecified first mark existing rows with MI_Control = 1, then reindex, then delete every
 * row that is still marked.
 */
namespace TORLATIX.App.ValvaRia.MetaDB
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;

    using TORLATIX.App.ValvaRia.MetaDB.Helpers;
    using TORLATIX.App.ValvaRia.MetaDB.Model;
    using TORLATIX.Core;
    using static TORLATIX.Core.Core;
    using TORLATIX.Core.Logs;
    using TORLATIX.Data;
    using TORLATIX.ValvaRia.Business;
    using TORLATIX.ValvaRia.Data;
    using TORLATIX.ValvaRia.Data.Descriptor;
    using TORLATIX.ValvaRia.Data.EF;
    using TORLATIX.ValvaRia.Database;

    /// <summary>
    /// Build it with a reachable meta database, because the constructor queries it at once. Set
    /// MessageHandler before indexing to be told about user databases that have no project row.
    /// </summary>
    public class MetaDBIndexer
    {
        public const string INDEXER_VERSION = "1.0.0.6";

        public const string META_DATA_ALIAS = "METADATA";

        /// <summary>
        /// METACOL rows whose MC_TableDir_REF differs from Guid.Empty, ordered by MC_SortOrder. The
        /// mapping loops in CreateSectionIndex visit them in this order. The array is reused by
        /// every run and is reloaded only when it is null.
        /// </summary>
        private TORLATIX.ValvaRia.Data.EF.METACOL[] m_indexCols;

        /// <summary>
        /// OpenLogger assigns this field and CloseLogger sets it back to null. Every write checks
        /// it for null first, so CreateSectionIndex also works when called on its own with no log
        /// open.
        /// </summary>
        private TORLATIX.ValvaRia.Database.ProcessLogger m_processLogger;

        /// <summary>
        /// Target of every index write. Replacing it through the MetaDatabase property does not
        /// reload m_indexCols, which keep the column list read from the earlier database.
        /// </summary>
        private TORLATIX.ValvaRia.Database.MetaDatabase m_metaDatabase;

        /// <summary>
        /// Optional callback. It is invoked only from CreateSectionIndex, when the user database
        /// has no PROJECT row.
        /// </summary>
        private MetaDBIndexer_ShowMessage m_messageHandler;

        private void CreateIndex()
        {
            // ToArray materialises the query inside ExecuteFunc, so the rows stay usable after the
            // context that loaded them is gone.
            m_indexCols = m_metaDatabase.ExecuteFunc(context => context.METACOL.Where(t => t.MC_TableDir_REF != Guid.Empty).OrderBy(t => t.MC_SortOrder).ToArray());
        }

        /// <summary>
        /// Loads the index columns right away. An unreachable meta database therefore fails here,
        /// before any indexing method is called.
        /// </summary>
        public MetaDBIndexer(TORLATIX.ValvaRia.Database.MetaDatabase 
            metaDatabase)
        {
            m_metaDatabase = metaDatabase;
            this.CreateIndex();
        }

        /// <summary>
        /// Maps each table name to the column names indexed for it. Columns are grouped by table
        /// directory reference, and the key is the schema object name that DataDescriptor returns.
        /// Text up to the first dot is removed when the dot is not the first character, so
        /// "SECTION.SEC_Name" becomes "SEC_Name" while ".X" stays as it is. Names are then
        /// de-duplicated. ToDictionary throws on a null or repeated key. Inside CreateSectionIndex
        /// that exception is caught and logged before any save, and the call returns 0.
        /// </summary>
        private Dictionary<string, List<string>> GetIndexFields()
        {
            return m_indexCols
                .GroupBy(t => t.MC_TableDir_REF.Value)
                .ToDictionary(t => DataDescriptor.Instance.GetSchemaObject(t.Key)?.Name, t => t
                .Select(x => x.MC_Column.IndexOf(".") > 0 ? x.MC_Column.Substring(x.MC_Column.IndexOf(".")+1) : x.MC_Column)
                .Distinct().ToList());
        }
                   
        /// <summary>
        /// Zuordnung Field 'MI_Project_REF' und 'MI_FromWorkstation'
        /// Copy fieldata from PROJECT Table
        /// </summary>

        private void AppendProjectData(TORLATIX.ValvaRia.Data.EF.PROJECT project, TORLATIX.Data.ConnectionInfo projectInfo, IEnumerable<TORLATIX.ValvaRia.Data.EF.METAIDX> indexObjects)
        {
            // A null or empty password is stored as null. Any other password is stored only in
            // encrypted form, and ReIndexAll turns it back with CryptoLib.DecryptString using the
            // same second argument.
            string databasePassword = string.IsNullOrEmpty(projectInfo.Password) ? null : CryptoLib.EncryptString(projectInfo.Password, null);
            // Keeps at most the last 255 characters of the connection's full name. ReIndexAll
            // groups rows by this key to find each source database once.
            string databaseKey = TORLATIX.Core.CoreLib.Right(projectInfo.FullName, 255, "");
            int authentication = (int)projectInfo.Authentication;
            // Date only, read once, so every row of the batch carries the same index date.
            DateTime indexUpdated = DateTime.Today;

            // Changes the objects in place, so the caller's list holds the stamped rows
            // afterwards. That list is the one CreateSectionIndex saves.
            indexObjects.ForEach(indexObject =>
            {
                indexObject.MI_Project_REF = project.PRJ_PK;
                indexObject.MI_ProjectType = project.PRJ_Type;
                // PRJ_Usage and PRJ_Status are copied as nullable longs, and a missing value stays
                // null.
                indexObject.MI_ProjectUsage = project.PRJ_Usage.HasValue ? (long?)project.PRJ_Usage.Value : null;
                indexObject.MI_ProjectStatus = project.PRJ_Status.HasValue ? (long?)project.PRJ_Status.Value : null;
                indexObject.MI_DatabaseKey = databaseKey;
                indexObject.MI_DatabaseType = projectInfo.DatabaseTypeText;
                indexObject.MI_Authentication = authentication;
                indexObject.MI_ServerOrPath = projectInfo.ServerOrPath;
                indexObject.MI_Service = projectInfo.Service;
                indexObject.MI_Database = projectInfo.DatabaseName;
                indexObject.MI_DatabaseOption = projectInfo.Options;
                indexObject.MI_User = projectInfo.UserName;
                indexObject.MI_Password = databasePassword;
                indexObject.MI_Encrypted = projectInfo.Encrypted;
                // Clears the mark that BeforeIndex sets. Rows written here are therefore kept by
                // the AfterIndex pass that ends ReIndexAll and ReIndexSpecified.
                indexObject.MI_Control = 0;
                indexObject.MI_IndexUpdated = indexUpdated;
                indexObject.MI_IndexActiv = true;
                indexObject.MI_UpdatedBy = TORLATIXCommon.Application.CurrentUser.Data.USER_Key;
                indexObject.MI_FromWorkstation = TORLATIXCommon.Application.WorkstationName;
            });

        }

        /// <summary>
        /// Indexes one user database and returns the sum of the four SaveChanges results.
        /// SaveChanges counts deleted and added objects alike, so a key that is updated counts
        /// twice. For example, existing job position keys {A,B,C} and new keys {B,C,D} give 3
        /// deletions (A, B, C) plus 3 insertions (B, C, D), which returns 6. Exceptions do not
        /// reach the caller: they are logged, and the result covers only the saves finished before
        /// the failure.
        /// </summary>
        public long CreateSectionIndex(TORLATIX.ValvaRia.Database.UserDatabase userDatabase, string fromSource, int mode = 0)
        {
            long count = 0;

            try
            {
                // Only the first PROJECT row is used. Every index row of this database is tied to
                // that project.
                var project = userDatabase.Entity.PROJECT.FirstOrDefault();
                if (project != null)
                {
                    TORLATIX.Data.ConnectionInfo projectInfo = userDatabase.Connector.InformationEx;

                    // Reloads the column list in case it was never loaded.
                    if (m_indexCols == null) 
                        CreateIndex();

                    // Table name to column names. Both the context below and the branch checks
                    // read it.
                    Dictionary<string, List<string>> fields = GetIndexFields();                    

                    EFDTOContext context = new EFDTOContext(userDatabase, fields);

                    // A branch runs only when the index columns include a table resolving to that
                    // name. If a branch is skipped, the rows it would manage are neither replaced
                    // nor deleted here.
                    var indexSI = fields.ContainsKey("SECINSP");
                    var indexJP = fields.ContainsKey("JOBPOS");

                    if (indexJP)
                    {
                        List<TORLATIX.ValvaRia.Data.EF.METAIDX> newMetaIdxs = new List<TORLATIX.ValvaRia.Data.EF.METAIDX>();
                        // Job positions are matched to sections through POS_Object_REF. A position
                        // whose reference matches no section produces no row, and a section
                        // without positions produces none either.
                        foreach (var section in context.Sections)
                        {
                            foreach (var jobPosition in context.JobPositions.Where(t => t.GetGuid("POS_Object_REF") == section.PrimaryKey).ToList())
                            {
                                // The job variant is optional. Without a match, MI_JobVar_REF
                                // stays null.
                                var jobVariant = context.JobVariants.FirstOrDefault(t => t.PrimaryKey == jobPosition.GetGuid("POS_JobVariant_FK"));

                                // Each row gets a fresh MI_PK. An updated key is therefore stored
                                // as a new row after the old one is deleted, not edited in place.
                                TORLATIX.ValvaRia.Data.EF.METAIDX m = new TORLATIX.ValvaRia.Data.EF.METAIDX()
                                { 
                                    MI_PK = System.Guid.NewGuid(),
                                    MI_ObjectTableDir_REF = TORLATIX.ValvaRia.Data.Descriptor.DataDescriptor.Instance.GetTableId("SECTION"),
                                    MI_Object_REF = section.PrimaryKey,
                                    MI_JobPos_REF = jobPosition.PrimaryKey,
                                    MI_JobVar_REF = jobVariant != null ? jobVariant.PrimaryKey : (Guid?)null
                                };

                                // Every index column is passed, in sort order, together with the
                                // section and the job position it may read from.
                                foreach (var column in m_indexCols)
                                {
                                    context.MapRehab(column, m, section, jobPosition);
                                } 

                                newMetaIdxs.Add(m);
                            }
                        }
                       
                        // Project and connection fields must be set before the save below, because
                        // it stores these objects as they are.
                        this.AppendProjectData(project, projectInfo, newMetaIdxs);

                        m_metaDatabase.ExecuteAction(model =>
                        {
                            // Rows of this branch are keyed by MI_JobPos_REF. MI_Insp_REF is never
                            // set here, so these rows and the inspection rows below never overlap.
                            var newIndexes = newMetaIdxs.Where(t => t.MI_JobPos_REF.HasValue).Select(t => t.MI_JobPos_REF.Value).ToList();
                            var existingIndexes = model.METAIDX.Where(t => t.MI_Project_REF == project.PRJ_PK && t.MI_JobPos_REF != null).Select(t => t.MI_JobPos_REF.Value).ToList();

                            // Set difference on job position keys. Keys that are only existing are
                            // deleted, keys that are only new are inserted, and keys in both sets
                            // are replaced.
                            var toDeleteIndexes = existingIndexes.Where(t => !newIndexes.Contains(t)).ToList();
                            var toInsertIndexes = newIndexes.Where(t => !existingIndexes.Contains(t)).ToList();
                            var toUpdateIndexes = newIndexes.Where(t => existingIndexes.Contains(t)).ToList();

                            // The filter is limited to this project, and only the deleted and
                            // replaced keys are removed. Rows of other projects with the same job
                            // position key are not touched.
                            model.METAIDX.Where(t => t.MI_Project_REF == project.PRJ_PK && t.MI_JobPos_REF != null && (toDeleteIndexes.Contains(t.MI_JobPos_REF.Value) || toUpdateIndexes.Contains(t.MI_JobPos_REF.Value))).ForEach(t =>
                                {
                                    model.METAIDX.DeleteObject(t);
                                });

                            // Deletions are saved first, so the old and new row for the same key
                            // are never pending in one save.
                            count += model.SaveChanges();

                            // Inserted keys and replaced keys together make up every new key, so
                            // each new row with a job position reference is added.
                            newMetaIdxs.Where(t => t.MI_JobPos_REF.HasValue && (toInsertIndexes.Contains(t.MI_JobPos_REF.Value) || toUpdateIndexes.Contains(t.MI_JobPos_REF.Value))).ForEach(t =>
                            {
                                model.METAIDX.AddObject(t);
                            });

                            count += model.SaveChanges();
                        });
                    }

                    if (indexSI)
                    {
                        List<TORLATIX.ValvaRia.Data.EF.METAIDX> newMetaIdxs = new List<TORLATIX.ValvaRia.Data.EF.METAIDX>();
                        // Inspections are grouped by INS_Section_FK. A group whose key matches no
                        // section is skipped, together with all its inspections.
                        foreach (var grpSection in context.SectionInspections.GroupBy(t => t.GetGuid("INS_Section_FK")))
                        {
                            var section = context.Sections.FirstOrDefault(t => t.PrimaryKey == grpSection.Key);
                            if (section != null)
                            {
                                foreach (var inspection in grpSection)
                                {
                                    // Besides the section it belongs to, the row records the
                                    // inspection and the table id of SECINSP.
                                    TORLATIX.ValvaRia.Data.EF.METAIDX m = new TORLATIX.ValvaRia.Data.EF.METAIDX()
                                    {
                                        MI_PK = System.Guid.NewGuid(),
                                        MI_ObjectTableDir_REF = TORLATIX.ValvaRia.Data.Descriptor.DataDescriptor.Instance.GetTableId("SECTION"),
                                        MI_Object_REF = section.PrimaryKey,
                                        MI_InspTableDir_REF = TORLATIX.ValvaRia.Data.Descriptor.DataDescriptor.Instance.GetTableId("SECINSP"),
                                        MI_Insp_REF = inspection.PrimaryKey
                                    };

                                    foreach (var column in m_indexCols)
                                    {
                                        // Same column pass as for job positions, with the
                                        // inspection as the second source.
                                        context.MapSectionInspection(column, m, section, inspection);
                                    }

                                    newMetaIdxs.Add(m);
                                }
                            }
                        }

                        this.AppendProjectData(project, projectInfo, newMetaIdxs);

                        m_metaDatabase.ExecuteAction(model =>
                        {
                            // Rows of this branch are keyed by MI_Insp_REF. The set difference,
                            // delete, save and insert below follow the same steps as the job
                            // position branch.
                            var newIndexes = newMetaIdxs.Where(t => t.MI_Insp_REF.HasValue).Select(t => t.MI_Insp_REF.Value).ToList();
                            var existingIndexes = model.METAIDX.Where(t => t.MI_Project_REF == project.PRJ_PK && t.MI_Insp_REF != null).Select(t => t.MI_Insp_REF.Value).ToList();

                            var toDeleteIndexes = existingIndexes.Where(t => !newIndexes.Contains(t)).ToList();
                            var toInsertIndexes = newIndexes.Where(t => !existingIndexes.Contains(t)).ToList();
                            var toUpdateIndexes = newIndexes.Where(t => existingIndexes.Contains(t)).ToList();

                            // The query is limited to this project, so rows of another project
                            // that carry the same inspection key are left alone.
                            model.METAIDX.Where(t => t.MI_Project_REF == project.PRJ_PK && t.MI_Insp_REF != null && (toDeleteIndexes.Contains(t.MI_Insp_REF.Value) || toUpdateIndexes.Contains(t.MI_Insp_REF.Value))).ForEach(t =>
                                {
                                    model.METAIDX.DeleteObject(t);
                                });

                            // Old inspection rows are saved as deleted before the new ones are
                            // added.
                            count += model.SaveChanges();

                            newMetaIdxs.Where(t => t.MI_Insp_REF.HasValue && (toInsertIndexes.Contains(t.MI_Insp_REF.Value) || toUpdateIndexes.Contains(t.MI_Insp_REF.Value))).ForEach(t =>
                            {
                                model.METAIDX.AddObject(t);
                            });

                            count += model.SaveChanges();
                        });                        
                    }

                }
                else
                {
                    // Reached when the user database has no PROJECT row. The handler receives the
                    // connection text, nothing is indexed, and the method returns 0.
                    if (m_messageHandler != null)
                    {
                        string message = "Invalid project or user database [" + userDatabase.Connector.InformationEx.ToString() + "]";
                        m_messageHandler(this, message);
                    }

                    if (m_processLogger != null)
                    {
                        m_processLogger.WriteTextLine("Project not recognizable oder database damaged!");
                        m_processLogger.WriteNewLine();
                        m_processLogger.Flush();
                    }
                }
            }
            catch (Exception exp)
            {
                // Only the exception message is logged. Rows already saved by an earlier branch
                // stay in place.
                if (m_processLogger != null)
                {
                    m_processLogger.WriteNewLine();
                    m_processLogger.WriteTextLine("$$$ERROR$$$ - Error in meta database indexer!");
                    m_processLogger.WriteTextLine(exp.Message);
                    m_processLogger.WriteNewLine();
                    m_processLogger.Flush();
                }
            }

            return count;
        }

        /// <summary>
        /// Indexes every project database that ProjectsHelper finds under the folder and returns
        /// the summed counts. Runs started on the same day write to a protocol file with the same
        /// name, built from the start date in yyyyMMdd form.
        /// </summary>
        public long CreateFromFolder(string folder)
        {
            long count = 0;
            DateTime start = DateTime.Now;
            // This connection info only describes the source in the log header. No connection is
            // opened with it.
            TORLATIX.Data.ConnectionInfo serverInfo = new ConnectionInfo();
            serverInfo.ServerOrPath = folder;
            serverInfo.DatabaseName = "...";
            this.OpenLogger(Path.Combine(TORLATIXCommon.Application.Environment.ProtocolPath, "MetaDB_" + start.ToString("yyyyMMdd") + ".txt"), "CreateFromFolder()", serverInfo);
            if (m_processLogger != null)
            {
                m_processLogger.WriteLine(null);
                m_processLogger.WriteTextLine("Process starts at " + start.ToString());
                m_processLogger.WriteNewLine();
            }

            if (Directory.Exists(folder))
            {
                DataConnector[] userDbs = TORLATIX.App.ValvaRia.MetaDB.Helpers.ProjectsHelper.ProjectsFromPath(folder).ToArray();
                foreach (DataConnector connector in userDbs)
                {
                    // Only connections that report CheckStateTypeDone are indexed. Any other
                    // result is logged, and the loop moves on to the next database.
                    if (connector.TryConnect(false, 5, false, 0) == CheckStateType.CheckStateTypeDone)
                    {
                        TORLATIX.ValvaRia.Database.UserDatabase userDatabase = null;
                        try
                        {
                            // The connection is switched to read-write before the user database is
                            // built on it.
                            connector.MakeReadWrite();

                            userDatabase = new TORLATIX.ValvaRia.Database.UserDatabase(new DataConnector(connector, "WCUSER", true), false);

                            if (m_processLogger != null)
                            {
                                m_processLogger.WriteLine(null);
                                m_processLogger.WriteTextLine("Indexing [" + connector.InformationEx.ToString() + "] ...");
                            }

                            // Rollback is called on the meta database before each user database,
                            // in all three entry points that index user databases.
                            m_metaDatabase.Rollback(null);
                            long num = this.CreateSectionIndex(userDatabase, folder, 0);
                            count += num;

                            if (m_processLogger != null)
                            {
                                m_processLogger.WriteTextLine(num.ToString() + " Items indexed!");
                                m_processLogger.WriteNewLine();
                                m_processLogger.Flush();
                            }

                            // The user database is disposed on success here, and on failure in the
                            // catch block. Clearing the variable keeps the catch block from
                            // disposing it a second time.
                            userDatabase.Dispose();
                            userDatabase = null;
                        }
                        catch (Exception exp)
                        {
                            if (userDatabase != null)
                            {
                                userDatabase.Dispose();
                            }
                            if (m_processLogger != null)
                            {
                                m_processLogger.WriteNewLine();
                                m_processLogger.WriteTextLine("$$$ERROR$$$ - Error in source database [" + connector.InformationEx.ToString() + "]!");
                                m_processLogger.WriteTextLine(exp.Message);
                                if (exp.InnerException != null)
                                {
                                    m_processLogger.WriteTextLine(exp.InnerException.Message);
                                }
                                m_processLogger.WriteNewLine();
                                m_processLogger.Flush();
                            }
                        }
                    }
                    else
                    {
                        if (m_processLogger != null)
                        {
                            m_processLogger.WriteNewLine();
                            m_processLogger.WriteTextLine("$$$ERROR$$$ - Cannot connect database!");
                            m_processLogger.WriteNewLine();
                            m_processLogger.Flush();
                        }
                    }

                    // Each connector is disposed after its turn, whether or not it connected.
                    connector.Dispose();
                }
            }
            else
            {
                if (m_processLogger != null)
                {
                    m_processLogger.WriteNewLine();
                    m_processLogger.WriteTextLine("$$$ERROR$$$ - Folder does not exist!");
                    m_processLogger.WriteNewLine();
                    m_processLogger.Flush();
                }
            }

            DateTime end = DateTime.Now;
            if (m_processLogger != null)
            {
                m_processLogger.WriteLine(null);
                m_processLogger.WriteTextLine("Process ends at " + end.ToString() + ", Duration " + (end - start).ToString());
                m_processLogger.WriteNewLine();
            }

            // Closes the protocol file. It is also called when the folder does not exist.
            CloseLogger();

            return count;
        }

        /// <summary>
        /// Lists the databases on the server and indexes each one that looks like a project
        /// database. Names ending in "_Meta", compared without regard to case, are skipped, so
        /// "Plant_META" is never indexed. A database is indexed only if it has both the USRVER and
        /// PROJECT tables.
        /// </summary>
        public long CreateFromServer(ConnectionInfo serverInfo)
        {
            long count = 0;
            DateTime start = DateTime.Now;
            this.OpenLogger(Path.Combine(TORLATIXCommon.Application.Environment.ProtocolPath, "MetaDB_" + start.ToString("yyyyMMdd") + ".txt"), "CreateFromServer()", serverInfo);
            if (m_processLogger != null)
            {
                m_processLogger.WriteLine(null);
                m_processLogger.WriteTextLine("Process starts at " + start.ToString());
                m_processLogger.WriteNewLine();
            }

            using (DataConnector serverConnection = new DataConnector(serverInfo))
            {
                if (serverConnection.TryConnect(false, 5, false, 0) == CheckStateType.CheckStateTypeDone)
                {
                    var databases = serverConnection.BrowseDatabases();
                    foreach (BrowserInfo bi in databases)
                    {
                        // Excludes meta databases by name before any connection is tried.
                        if (!bi.DatabaseName.EndsWith("_Meta", StringComparison.OrdinalIgnoreCase))
                        {
                            ConnectionInfo info = new ConnectionInfo(serverInfo, bi.DatabaseName);
                            using (var userConnection = TORLATIX.App.ValvaRia.MetaDB.Helpers.ProjectsHelper.GetDataConnector(info))
                            {
                                if (userConnection.TryConnect(false, 5, false, 0) == CheckStateType.CheckStateTypeDone)
                                {
                                    userConnection.MakeReadWrite();

                                    var tables = userConnection.BrowseTables();
                                    // A null table list, or one missing either table, skips the
                                    // database without an entry in the log.
                                    if (tables != null && tables.Contains("USRVER") && tables.Contains("PROJECT"))
                                    {
                                        TORLATIX.ValvaRia.Database.UserDatabase userDatabase = null;
                                        try
                                        {
                                            userDatabase = new TORLATIX.ValvaRia.Database.UserDatabase(new DataConnector(userConnection, "WCUSER", true), false);

                                            if (m_processLogger != null)
                                            {
                                                m_processLogger.WriteLine(null);
                                                m_processLogger.WriteTextLine("Indexing [" + info.ToString() + "] ...");
                                            }

                                            m_metaDatabase.Rollback(null);
                                            // The server's DataSource is passed as the source
                                            // text.
                                            long num = this.CreateSectionIndex(userDatabase, serverInfo.DataSource, 0);
                                            count += num;

                                            if (m_processLogger != null)
                                            {
                                                m_processLogger.WriteTextLine(num.ToString() + " Items indexed!");
                                                m_processLogger.WriteNewLine();
                                                m_processLogger.Flush();
                                            }

                                            userDatabase.Dispose();
                                            userDatabase = null;
                                        }
                                        catch (Exception exp)
                                        {
                                            if (userDatabase != null)
                                            {
                                                userDatabase.Dispose();
                                            }
                                            if (m_processLogger != null)
                                            {
                                                m_processLogger.WriteNewLine();
                                                m_processLogger.WriteTextLine("$$$ERROR$$$ - Error in source database [" + userConnection.InformationEx.ToString() + "]!");
                                                m_processLogger.WriteTextLine(exp.Message);
                                                if (exp.InnerException != null)
                                                {
                                                    m_processLogger.WriteTextLine(exp.InnerException.Message);
                                                }
                                                m_processLogger.WriteNewLine();
                                                m_processLogger.Flush();
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (m_processLogger != null)
                                    {
                                        m_processLogger.WriteNewLine();
                                        m_processLogger.WriteTextLine("$$$ERROR$$$ - Cannot connect database!");
                                        m_processLogger.WriteNewLine();
                                        m_processLogger.Flush();
                                    }
                                }
                                // The connection is closed only if it is still open, before it is
                                // disposed.
                                if (userConnection.State != ConnectionState.Closed)
                                {
                                    userConnection.Close();
                                }
                                userConnection.Dispose();
                            }
                        }
                    }
                }
                else
                {
                    // If the server itself cannot be reached, none of its databases are listed and
                    // the method returns 0.
                    if (m_processLogger != null)
                    {
                        m_processLogger.WriteLine(null);
                        m_processLogger.WriteTextLine("Cannot connect server!");
                        m_processLogger.WriteNewLine();
                    }
                }
                serverConnection.Dispose();
            }

            DateTime end = DateTime.Now;
            if (m_processLogger != null)
            {
                m_processLogger.WriteLine(null);
                m_processLogger.WriteTextLine("Process ends at " + end.ToString() + ", Duration " + (end - start).ToString());
                m_processLogger.WriteNewLine();
            }

            CloseLogger();

            return count;
        }

        /// <summary>
        /// Rebuilds the whole index. Every row is marked, each distinct source database is
        /// reindexed once, and rows still marked afterwards are deleted. For example, 40 rows from
        /// database X and 10 from database Y lead to two ReIndex calls. If Y cannot be reached, its
        /// 10 rows stay marked and AfterIndex removes them.
        /// </summary>
        public long ReIndexAll()
        {
            long count = 0;
            DateTime start = DateTime.Now;

            this.OpenLogger(Path.Combine(TORLATIXCommon.Application.Environment.ProtocolPath, "MetaDB_" + start.ToString("yyyyMMdd") + ".txt"), "ReIndex()", m_metaDatabase.Connector.InformationEx);

            if (m_processLogger != null)
            {
                m_processLogger.WriteLine(null);
                m_processLogger.WriteTextLine("Process starts at " + start.ToString());
                m_processLogger.WriteNewLine();
            }

            // Empty filter and zero limits. The result is used both for marking and for finding
            // the source databases.
            var allIndex = m_metaDatabase.METAIDXS("", "", 0, 0);

            // With the rows passed in, BeforeIndex does not query and ignores its null filter.
            BeforeIndex(m_metaDatabase, null, allIndex);

            // Takes the first row for each MI_DatabaseKey. The connection data stamped by
            // AppendProjectData is the same on all rows of one database, so one row is enough.
            foreach (var idx in allIndex.GroupBy(r => r.MI_DatabaseKey).Select(g => g.FirstOrDefault()))
            {
                ConnectionInfo userInfo = new ConnectionInfo();
                userInfo.DatabaseTypeText = idx.MI_DatabaseType;
                userInfo.ServerOrPath = idx.MI_ServerOrPath;
                userInfo.Service = idx.MI_Service;
                userInfo.DatabaseName = idx.MI_Database;
                // Casts the stored integer back to the enum that AppendProjectData converted from.
                userInfo.Authentication = (TORLATIX.Data.AuthenticationType)idx.MI_Authentication.Value;
                userInfo.UserName = idx.MI_User;
                if (!string.IsNullOrEmpty(idx.MI_Password))
                {
                    // Reverses the encryption applied in AppendProjectData. Passwords stored as
                    // null stay null.
                    userInfo.Password = CryptoLib.DecryptString(idx.MI_Password, null);
                }
                else
                {
                    userInfo.Password = null;
                }
                userInfo.Options = idx.MI_DatabaseOption;
                count += this.ReIndex(userInfo);
            }

            // Filter text for METAIDXS that selects every row still marked after reindexing, in
            // any project.
            var afterSql = "T0.MI_Control = 1";

            // No row array is passed, so AfterIndex queries again now, after reindexing. Rows
            // rewritten with MI_Control = 0 are left out.
            AfterIndex(m_metaDatabase, afterSql);

            DateTime end = DateTime.Now;
            if (m_processLogger != null)
            {
                m_processLogger.WriteLine(null);
                m_processLogger.WriteTextLine("Process ends at " + end.ToString() + ", Duration " + (end - start).ToString());
                m_processLogger.WriteNewLine();
            }

            CloseLogger();

            return count;
        }

        public long ReIndexSpecified(ProjectDir projDir)
        {
            long count = 0;
            DateTime start = DateTime.Now;

            this.OpenLogger(Path.Combine(TORLATIXCommon.Application.Environment.ProtocolPath, "MetaDB_" + start.ToString("yyyyMMdd") + ".txt"), "ReIndex(" + projDir.Data.PDIR_Key + ")", m_metaDatabase.Connector.InformationEx);

            if (m_processLogger != null)
            {
                m_processLogger.WriteLine(null);
                m_processLogger.WriteTextLine("Process starts at " + start.ToString());
                m_processLogger.WriteNewLine();
            }

            // Limits marking to rows whose MI_Project_REF equals the project directory's primary
            // key, written as a GUID literal in the filter text.
            var beforeSql = "T0.MI_Project_REF = GUID'" + projDir.PrimaryKey.ToString() + "'";

            var allIndex = m_metaDatabase.METAIDXS(beforeSql, "", 0, 0);

            BeforeIndex(m_metaDatabase, null, allIndex);

            // Only this project's connection is reindexed.
            count += this.ReIndex(projDir.GetConnection());

            // Deletes only this project's rows that are still marked. Marked rows of other
            // projects are left alone.
            var afterSql = "(T0.MI_Project_REF = GUID'" + projDir.PrimaryKey.ToString() + "') AND (T0.MI_Control = 1)";

            AfterIndex(m_metaDatabase, afterSql);

            DateTime end = DateTime.Now;
            if (m_processLogger != null)
            {
                m_processLogger.WriteLine(null);
                m_processLogger.WriteTextLine("Process ends at " + end.ToString() + ", Duration " + (end - start).ToString());
                m_processLogger.WriteNewLine();
            }

            CloseLogger();

            return count;
        }

        /// <summary>
        /// Opens one user database from connection info, attaches the meta database to it, and
        /// indexes it. Connection info that fails IsValid returns 0 with nothing logged.
        /// </summary>
        public long ReIndex(TORLATIX.Data.ConnectionInfo userInfo)
        {
            long count = 0;
            
            if (TORLATIX.Data.ConnectionInfo.IsValid(userInfo))
            {
                using (DataConnector userConnection = new DataConnector(userInfo))
                {
                    if (userConnection.TryConnect(false, 5, false, 0) == CheckStateType.CheckStateTypeDone)
                    {
                        userConnection.MakeReadWrite();                    					    

                        TORLATIX.ValvaRia.Database.UserDatabase userDatabase = null;
                        try
                        {
                            userDatabase = new TORLATIX.ValvaRia.Database.UserDatabase(new DataConnector(userConnection, "WCUSER", true), false);
                            // This entry point attaches the meta database to the user database
                            // before indexing. The folder and server paths do not do this.
                            userDatabase.AttachMetaDb();                           

                            if (m_processLogger != null)
                            {
                                m_processLogger.WriteLine(null);
                                m_processLogger.WriteTextLine("Indexing [" + userInfo.ToString() + "] ...");
                            }

                            m_metaDatabase.Rollback(null);

                            // No source text is passed here.
                            long num = this.CreateSectionIndex(userDatabase, null, 0);
                            count += num;

                            if (m_processLogger != null)
                            {
                                m_processLogger.WriteTextLine(num.ToString() + " Items indexed!");
                                m_processLogger.WriteNewLine();
                                m_processLogger.Flush();
                            }

                            userDatabase.Dispose();
                            userDatabase = null;
                        }
                        catch (Exception exp)
                        {
                            if (userDatabase != null)
                            {
                                userDatabase.Dispose();
                            }
                            if (m_processLogger != null)
                            {
                                m_processLogger.WriteNewLine();
                                m_processLogger.WriteTextLine("$$$ERROR$$$ - Error in source database [" + userConnection.InformationEx.ToString() + "]!");
                                m_processLogger.WriteTextLine(exp.Message);
                                if (exp.InnerException != null)
                                {
                                    m_processLogger.WriteTextLine(exp.InnerException.Message);
                                }
                                m_processLogger.WriteNewLine();
                                m_processLogger.Flush();
                            }
                        }
                    }
                    else
                    {
                        if (m_processLogger != null)
                        {
                            m_processLogger.WriteNewLine();
                            m_processLogger.WriteTextLine("$$$ERROR$$$ - Cannot connect database!");
                            m_processLogger.WriteNewLine();
                            m_processLogger.Flush();
                        }
                    }

                    userConnection.Dispose();
                }
            }

            return count;
        }

        /// <summary>
        /// Marks each given row, or each row the filter selects, with MI_Control = 1. It saves the
        /// rows one by one through MetaIndex wrappers, then commits once. A supplied array takes
        /// priority over the filter, and a null result does nothing.
        /// </summary>
        public static void BeforeIndex(TORLATIX.ValvaRia.Database.MetaDatabase indexDatabase, string beforeSql, TORLATIX.ValvaRia.Data.EF.METAIDX[] allIndexes = null)
        {
            var idxs = allIndexes ?? indexDatabase.METAIDXS(beforeSql, "", 0, 0);

            if (idxs != null)
            {
                foreach (var idx in idxs)
                {
                    idx.MI_Control = 1;
                    indexDatabase.Update(new TORLATIX.ValvaRia.Business.MetaIndex(idx));
                }
                indexDatabase.Commit(true, false);
            }
        }

        /// <summary>
        /// Deletes each given row, or each row the filter selects, then commits once. Passing an
        /// array deletes those rows whatever their mark. The reindex methods pass only the filter,
        /// so only rows still marked are removed.
        /// </summary>
        public static void AfterIndex(TORLATIX.ValvaRia.Database.MetaDatabase indexDatabase, string afterSql, TORLATIX.ValvaRia.Data.EF.METAIDX[] allIndexes = null)
        {
            var idxs = allIndexes ?? indexDatabase.METAIDXS(afterSql, "", 0, 0);

            if (idxs != null)
            {
                foreach (var idx in idxs)
                {
                    indexDatabase.Delete(new TORLATIX.ValvaRia.Business.MetaIndex(idx), TORLATIX.Data.TableAccessCategory.TableAccessCategoryOwn);
                }
                indexDatabase.Commit(true, false);
            }
        }

        /// <summary>
        /// Closes any earlier log first, so only one protocol file is open at a time. Exceptions
        /// are swallowed and indexing goes on. The field keeps whatever logger object was assigned
        /// before the failure.
        /// </summary>
        private void OpenLogger(string filePath, string process, TORLATIX.Data.ConnectionInfo sourceInfo)
        {
            this.CloseLogger();
            try
            {
                m_processLogger = new TORLATIX.ValvaRia.Database.ProcessLogger();
                m_processLogger.SetExternalLogger(Logger.Get<MetaDBIndexer>(TORLATIX.Core.Logs.VXComponent.AppValvaRiaMetaDB));
                m_processLogger.OpenWriter(filePath, true);
                m_processLogger.WriteContentInfo();
                m_processLogger.WriteProgramInfo(null);
                m_processLogger.WriteProcessInfo("TORLATIX.App.ValvaRia.MetaDB", Program.AssemblyInfo[1], Program.AssemblyInfo[2], "MetaDB[." + process + "]", null);
                // The header records the source connection, and the next line records the meta
                // database as the destination.
                m_processLogger.WriteSourceInfo(sourceInfo.ToString(), "<none>", "<none>", sourceInfo.FullName, "<none>", null);
                m_processLogger.WriteDestinationInfo(m_metaDatabase.Connector.InformationEx.ToString(), "<none>", "<none>", "<none>", m_metaDatabase.Connector.InformationEx.FullName, null);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Closes and releases the logger. Later writes are skipped because of their null checks.
        /// </summary>
        private void CloseLogger()
        {
            if (m_processLogger != null)
            {
                m_processLogger.Close();
            }
            m_processLogger = null;
        }

        /// <summary>
        /// Setting this changes where index rows are written, but the column list is not reloaded.
        /// </summary>
        public TORLATIX.ValvaRia.Database.MetaDatabase MetaDatabase
        {
            get
            {
                return m_metaDatabase;
            }
            set
            {
                m_metaDatabase = value;
            }
        }

        /// <summary>
        /// Used only for the "invalid project" message in CreateSectionIndex.
        /// </summary>
        public MetaDBIndexer_ShowMessage MessageHandler
        {
            get
            {
                return m_messageHandler;
            }
            set
            {
                m_messageHandler = value;
            }
        }
    }
}
