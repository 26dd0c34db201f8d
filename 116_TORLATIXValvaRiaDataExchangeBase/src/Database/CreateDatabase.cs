/*
 * Creates, registers, maintains and drops the project (user) and meta databases used by a data
 * exchange import. It also reads project, template and catalog listings into DataTables. Most
 * public methods first turn a DbConnectionProperties into a ConnectionInfo through
 * SetUserDataConnectorInfo or SetMetaDataConnectorInfo. They then open a UserDatabase or
 * MetaDatabase over a DataConnector tagged "WCUSER" or "WCMETA" inside a using block, so the
 * connection is released when the method ends. Several methods depend on
 * TORLATIXCommon.Application.Environment.SystemDatabase and return early when it is null. Results
 * and error texts go back through ConfigInfo, FileName or DbConnectionProperties, not through
 * return values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.Data.DataExchange;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.ValvaRia.DataExchange.Base.Database
{
    public class CreateDatabase
    {
        #region [ members  ]

        /// <summary>
        /// Shared by every instance. It decrypts stored passwords in the Set...DataConnectorInfo
        /// methods and encrypts the generated SQL CE passwords when a database is created.
        /// </summary>
        internal static CryptoCoder CryptoLib = new CryptoCoder();
        /// <summary>
        /// Type tag written between the timestamp and the message by WriteTextLineInErrorLogger
        /// when an observation text is truncated.
        /// </summary>
        private const string WARNINGS = "WARNINGS";
        private const string ERROR = "ERROR";
        #endregion [ members ]

        /// <summary>
        /// Creates the user database and then opens it once, so it can be reached with the
        /// credentials now held in info. For SqlCe35, the user name and password are derived from
        /// the database name and written back into dbConnectionProperties, so later connections use
        /// the same values.
        /// </summary>
        public void CreateUserDatabase(ConfigInfo configInfo, DbConnectionProperties dbConnectionProperties)
        {
            var info = new ConnectionInfo();

            info = SetUserDataConnectorInfo(info, dbConnectionProperties);
            // Create runs before the SQL CE credentials are set, so it receives the user name and
            // password that came from dbConnectionProperties.
            UserDatabase.Create(20, info, dbConnectionProperties.WcuserPath);
            if (info.DatabaseType == DatabaseType.SqlCe35)
            {
                // The chained assignment sets info and the properties object together. For
                // example, database "ProjA" gives user "ProjA" and password "proja".
                info.UserName = dbConnectionProperties.WcuserUsername = dbConnectionProperties.WcuserDatabase;
                info.Password = dbConnectionProperties.WcuserDatabase.ToLowerInvariant();
                // Only the encrypted form is stored back. SetUserDataConnectorInfo decrypts it
                // again when the database is next opened.
                dbConnectionProperties.WcuserPassword = CryptoLib.EncryptString(info.Password, null);
            }

            // The connector is disposed when the block ends, so this only opens the new database
            // and closes it again.
            using (var userDb = new UserDatabase(new DataConnector(new DataConnector(info), "WCUSER", true), false))
            {
                // user database created
            }
        }

        /// <summary>
        /// Counterpart of CreateUserDatabase for the meta database. It uses the Wcmeta* properties,
        /// the MetaDatabase type and the "WCMETA" tag, and derives SQL CE credentials from the
        /// database name in the same way.
        /// </summary>
        public void CreateMetaDatabase(ConfigInfo configInfo, DbConnectionProperties dbConnectionProperties)
        {
            var info = new ConnectionInfo();

            info = SetMetaDataConnectorInfo(info, dbConnectionProperties);
            MetaDatabase.Create(20, info, dbConnectionProperties.WcmetaPath);
            if (info.DatabaseType == DatabaseType.SqlCe35)
            {
                info.UserName = dbConnectionProperties.WcmetaUsername = dbConnectionProperties.WcmetaDatabase;
                info.Password = dbConnectionProperties.WcmetaDatabase.ToLowerInvariant();
                dbConnectionProperties.WcmetaPassword = CryptoLib.EncryptString(info.Password, null);
            }

            // The base connector is built after the SQL CE credentials are set on info.
            // Afterwards it is wrapped under the "WCMETA" tag.
            using (var metaconnector = new DataConnector(info))
            using (var metaDb = new MetaDatabase(new DataConnector(metaconnector, "WCMETA", true), false))
            {
                // meta database created
            }
        }

        /// <summary>
        /// Registers the user database and then the meta database in the system database under the
        /// label "Importing". The same ConnectionInfo object is reused for both calls.
        /// </summary>
        public void ConnectNewDatabaseToWcsys(ConfigInfo configInfo, FileName fileName, DbConnectionProperties dbConnectionProperties)
        {
            var info = new ConnectionInfo();

            info = SetUserDataConnectorInfo(info, dbConnectionProperties);
            TORLATIXCommon.Application.Environment.SystemDatabase.RegisterUserDb(info, "Importing", true, true);
            // project database registered in Wcsys

            info = SetMetaDataConnectorInfo(info, dbConnectionProperties);
            // SetMetaDataConnectorInfo has just overwritten the same fields that the user call
            // set, so info now describes the meta database.
            TORLATIXCommon.Application.Environment.SystemDatabase.RegisterMetaDb(info, "Importing", true, true);
            // meta database registered in Wcsys
        }

        /// <summary>
        /// Opens the user database described by dbConnectionProperties and has it recompute its
        /// virtual fields. Nothing is written back to the caller.
        /// </summary>
        public void UpdateVirtualFields(ConfigInfo configInfo, FileName fileName, DbConnectionProperties dbConnectionProperties)
        {
            var importer = new CreateDatabase();
            var info = new ConnectionInfo();

            info = importer.SetUserDataConnectorInfo(info, dbConnectionProperties);
            using (var cn = new DataConnector(info))
            using (var userDb = new UserDatabase(new DataConnector(cn, "WCUSER", true), false))
            {
                userDb.UpdateVirtualFields(true);
            }
        }

        /// <summary>
        /// Regenerates stored observation texts from the catalog, first for section observations
        /// and then for node observations, over one open user database. Each pass gets its own copy
        /// of catalogChanged, which is empty here, so the node pass starts its catalog tracking
        /// afresh and does not reuse the section pass's helper.
        /// </summary>
        public void UpdatObservationText(ConfigInfo configInfo, FileName fileName, DbConnectionProperties dbConnectionProperties, bool overwriteExistingObservationText, ErrorLogger errorLogger, ErrorLogger processLogger, TORLATIX.ValvaRia.DataExchange.Base.Common.ICatalogHelperRelation chr)
        {
            var importer = new CreateDatabase();
            var info = new ConnectionInfo();
            var catalogChanged = String.Empty;

            info = importer.SetUserDataConnectorInfo(info, dbConnectionProperties);
            using (UserDatabase userDb = new UserDatabase(new DataConnector(new DataConnector(info), "WCUSER", true), false))
            {
                SetSecObservationText(configInfo, userDb, chr, catalogChanged, overwriteExistingObservationText, errorLogger, processLogger);
                SetNodObservationText(configInfo, userDb, chr, catalogChanged, overwriteExistingObservationText, errorLogger, processLogger);
            }
        }

        /// <summary>
        /// Walks every section observation in inspection order. It resolves the catalog once for
        /// each run of observations that share an inspection. Each observation is written and
        /// committed on its own through DoSecobs, so an earlier success is kept if a later one
        /// fails.
        /// </summary>
        private void SetSecObservationText(ConfigInfo configInfo, UserDatabase userDb, TORLATIX.ValvaRia.DataExchange.Base.Common.ICatalogHelperRelation chr, string catalogChanged, bool overwriteExistingObservationText, ErrorLogger errorLogger, ErrorLogger processLogger)
        {

            // Sorting by inspection FK puts all observations of one inspection next to each other.
            // Without it, the catalog lookup below would run again each time the inspection
            // changes.
            var observations = userDb.Entity.SECOBS.OrderBy(x => x.OBS_Inspection_FK).ToList();

            // Passed to text generation for sections. The node pass passes null instead.
            var dataProvider = new TORLATIX.ValvaRia.Data.ObservationTextDataProvider(userDb.Entity);

            CatalogHelper catalogHelper = null;
            // Starts at Guid.Empty, so the first observation with a real inspection FK always
            // triggers the catalog lookup.
            Guid inspectionPK = Guid.Empty;
            foreach (var obs in observations)
            {
                // Observations without an operation code are skipped entirely and keep their
                // stored text.
                if (!String.IsNullOrEmpty(obs.OBS_OpCode))
                {
                    // A text is regenerated when overwriting is requested or the stored text is
                    // blank. A null text counts as blank.
                    if (overwriteExistingObservationText || string.IsNullOrWhiteSpace(obs.OBS_Observation))
                    {
                        if (inspectionPK != obs.OBS_Inspection_FK)
                        {
                            inspectionPK = obs.OBS_Inspection_FK;
                            // First requires a matching SECINSP row and throws when the sequence
                            // is empty.
                            var catalogAndTemplate = userDb.Entity.SECINSP
                                .Where(x => x.INS_PK == obs.OBS_Inspection_FK)
                                .Select(x => new
                                {
                                    templateId = x.INS_Template_REF.Value,
                                    catalogId = x.INS_Catalog_REF.Value
                                }).First();

                            string newCatalog = chr.GetCatalogKey(catalogAndTemplate.templateId, catalogAndTemplate.catalogId);

                            // The helper is rebuilt only when the key differs from the last one.
                            // For inspections with keys K1, K1, K2, it is prepared twice, and the
                            // second inspection reuses the first helper.
                            if (newCatalog != catalogChanged)
                            {
                                catalogHelper = newCatalog == null ? null : chr.PrepareCatalogHelper(newCatalog, false);
                                catalogChanged = newCatalog;
                            }
                        }

                        // The helper stays null until a catalog has been prepared, is null when
                        // no catalog key is found, and PrepareCatalogHelper may itself return
                        // null. In each case the observation keeps its old text and is not written.
                        if (catalogHelper != null)
                        {
                            var text = catalogHelper.Catalog.GenerateObservationText(obs.OBS_OpCode, obs, dataProvider);
                            // The stored text is capped at 255 characters. A 300-character text is
                            // logged in full to both loggers, then cut to its first 255
                            // characters. A null text passes through and is stored as null.
                            if (text != null && text.Length > 255)
                            {
                                WriteTextLineInErrorLogger(errorLogger, WARNINGS, string.Format("The text '{0}' was truncated to 255 characters", text));
                                WriteTextLineInErrorLogger(processLogger, WARNINGS, string.Format("The text '{0}' was truncated to 255 characters", text));
                                text = text.Substring(0, 255);
                            }

                            obs.OBS_Observation = text;
                            // Each changed observation gets its own update and commit.
                            DoSecobs(userDb, obs, configInfo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes one section observation and commits it at once. If the commit did not execute, it
        /// rolls back and records a message in configInfo. The loop carries on, so a later failure
        /// overwrites an earlier message and only the last one is kept.
        /// </summary>
        private void DoSecobs(UserDatabase userDb, SECOBS obs, ConfigInfo configInfo)
        {
            var observationToUpdate = userDb.Cast(obs);
            userDb.Update(observationToUpdate, 1);
            userDb.Commit(true);

            if (!userDb.CurrentState.Executed)
            {
                userDb.Rollback();
                configInfo.ErrorMessage = "Problem to Update SECOBS with the value " + obs.OBS_Observation;
            }
        }

        /// <summary>
        /// Same procedure as SetSecObservationText, run over NODOBS with catalogs looked up through
        /// NODINSP. Each changed observation is committed through DoNodobs.
        /// </summary>
        private void SetNodObservationText(ConfigInfo configInfo, UserDatabase userDb, TORLATIX.ValvaRia.DataExchange.Base.Common.ICatalogHelperRelation chr, string catalogChanged, bool overwriteExistingObservationText, ErrorLogger errorLogger, ErrorLogger processLogger)
        {
            var observations = userDb.Entity.NODOBS.OrderBy(x => x.OBS_Inspection_FK).ToList();

            CatalogHelper catalogHelper = null;
            Guid inspectionPK = Guid.Empty;
            foreach (var obs in observations)
            {
                if (!String.IsNullOrEmpty(obs.OBS_OpCode))
                {
                    // The same blank test applies as for sections. A null stored text counts as
                    // blank.
                    if (overwriteExistingObservationText || string.IsNullOrWhiteSpace(obs.OBS_Observation))
                    {
                        if (inspectionPK != obs.OBS_Inspection_FK)
                        {
                            inspectionPK = obs.OBS_Inspection_FK;
                            var catalogAndTemplate = userDb.Entity.NODINSP
                                .Where(x => x.INS_PK == obs.OBS_Inspection_FK)
                                .Select(x => new
                                {
                                    templateId = x.INS_Template_REF.Value,
                                    catalogId = x.INS_Catalog_REF.Value
                                }).First();

                            string newCatalog = chr.GetCatalogKey(catalogAndTemplate.templateId, catalogAndTemplate.catalogId);

                            if (newCatalog != catalogChanged)
                            {
                                catalogHelper = newCatalog == null ? null : chr.PrepareCatalogHelper(newCatalog, false);
                                catalogChanged = newCatalog;
                            }
                        }

                        if (catalogHelper != null)
                        {
                            // No data provider is passed for node observations, unlike the section
                            // pass.
                            var text = catalogHelper.Catalog.GenerateObservationText(obs.OBS_OpCode, obs, null);
                            if (text != null && text.Length > 255)
                            {
                                WriteTextLineInErrorLogger(errorLogger, WARNINGS, string.Format("The text '{0}' was truncated to 255 characters", text));
                                WriteTextLineInErrorLogger(processLogger, WARNINGS, string.Format("The text '{0}' was truncated to 255 characters", text));
                                text = text.Substring(0, 255);
                            }

                            obs.OBS_Observation = text;
                            DoNodobs(userDb, obs, configInfo);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Node counterpart of DoSecobs. It updates and commits one observation, and on failure
        /// rolls back and overwrites configInfo.ErrorMessage.
        /// </summary>
        private static void DoNodobs(UserDatabase userDb, NODOBS obs, ConfigInfo configInfo)
        {
            var observationToUpdate = userDb.Cast(obs);
            userDb.Update(observationToUpdate, 1);
            userDb.Commit(true);

            if (!userDb.CurrentState.Executed)
            {
                userDb.Rollback();
                configInfo.ErrorMessage = configInfo.ErrorMessage = "Problem to Update NOBOBS with the value " + obs.OBS_Observation;
            }
        }

        /// <summary>
        /// Copies the profile from the system database into the user database and commits it.
        /// Without a system database, it sets an error message and returns before opening anything.
        /// </summary>
        public void RunUpdateProfile(ConfigInfo configInfo, DbConnectionProperties dbSettings)
        {
            if (TORLATIXCommon.Application.Environment.SystemDatabase == null)
            {
                configInfo.ErrorMessage = " Cannot finde System Database";
                return;
            }
            var importer = new CreateDatabase();
            var info = new ConnectionInfo();
            info = importer.SetUserDataConnectorInfo(info, dbSettings);
            using (UserDatabase userDb = new UserDatabase(new DataConnector(new DataConnector(info), "WCUSER", true), false))
            {
                userDb.SetProfile(TORLATIXCommon.Application.Environment.SystemDatabase, false);
                userDb.Commit(true);
                if (!userDb.CurrentState.Executed)
                {
                    // The profile change is undone and the failure is reported through
                    // configInfo.ErrorMessage.
                    userDb.Rollback();
                    configInfo.ErrorMessage = "Problem to commit the profile update";
                    return;
                }
            }
        }

        /// <summary>
        /// Fills fileName.ExistingDatabases with one row per project directory in the system
        /// database that is not marked deleted, preceded by an all-empty row. If the system
        /// database is missing, it logs the fact when a logger is given and leaves
        /// ExistingDatabases untouched.
        /// </summary>
        public void ReadAllProjectDatabase(ConfigInfo configInfo, FileName fileName, ErrorLogger errorLogger = null)
        {
            if (TORLATIXCommon.Application.Environment.SystemDatabase == null)
            {
                if (errorLogger != null)
                {
                    errorLogger.WriteTextLine(DateTime.Now.ToString("yyyy-MM-dd HH\\:mm\\:ss\\:fffffff") + " Cannot finde System Database");
                    errorLogger.Flush();
                }
                return;
            }

            // A new table is built on each call, so earlier rows are discarded. All eleven columns
            // are untyped, which makes them strings.
            fileName.ExistingDatabases = new DataTable();
            fileName.ExistingDatabases.Columns.Add("PDIR_PK");
            fileName.ExistingDatabases.Columns.Add("PDIR_Key");
            fileName.ExistingDatabases.Columns.Add("PDIR_Database");
            fileName.ExistingDatabases.Columns.Add("PDIR_DatabaseType");
            fileName.ExistingDatabases.Columns.Add("PDIR_ServerOrPath");
            fileName.ExistingDatabases.Columns.Add("PDIR_Service");
            fileName.ExistingDatabases.Columns.Add("PDIR_User");
            fileName.ExistingDatabases.Columns.Add("PDIR_Password");
            fileName.ExistingDatabases.Columns.Add("PDIR_Authentication");
            fileName.ExistingDatabases.Columns.Add("PDIR_DatabaseOption");
            fileName.ExistingDatabases.Columns.Add("PDIR_GUID_REF");

            // ToList runs the query before the second Select. ToString and the GUID fallback
            // therefore run in memory: a row without PDIR_GUID_REF reports its own PDIR_PK in that
            // column.
            var projDirs =  (from t in TORLATIXCommon.Application.Environment.SystemDatabase.Entity.PROJDIR
                            where t.PDIR_Deleted == null
                            select new { 
                                PDIR_PK = t.PDIR_PK,
                                PDIR_Key = t.PDIR_Key,
                                PDIR_Database = t.PDIR_Database,
                                PDIR_DatabaseType = t.PDIR_DatabaseType,
                                PDIR_ServerOrPath = t.PDIR_ServerOrPath,
                                PDIR_Service = t.PDIR_Service,
                                PDIR_User = t.PDIR_User,
                                PDIR_Password = t.PDIR_Password,
                                PDIR_Authentication = t.PDIR_Authentication,
                                PDIR_DatabaseOption = t.PDIR_DatabaseOption,
                                PDIR_GUID_REF = t.PDIR_GUID_REF
                              }
                            ).ToList().Select(t => new object[]{
                                t.PDIR_PK.ToString(),
                                t.PDIR_Key,
                                t.PDIR_Database,
                                t.PDIR_DatabaseType,
                                t.PDIR_ServerOrPath,
                                t.PDIR_Service,
                                t.PDIR_User,
                                t.PDIR_Password,
                                t.PDIR_Authentication,
                                t.PDIR_DatabaseOption,
                                (t.PDIR_GUID_REF != null?t.PDIR_GUID_REF.Value:t.PDIR_PK).ToString()
                                
                            }).ToList();
            // Eleven empty strings, one for each column. Inserting at index 0 makes the blank row
            // come before every project row.
            projDirs.Insert(0, new object[]{
                                string.Empty,
                                string.Empty,
                                string.Empty,
                                string.Empty,
                                string.Empty,
                                string.Empty,
                                string.Empty,
                                string.Empty,
                                string.Empty,
                                string.Empty,
                                string.Empty,
                            });
            // The table has no primary key, so LoadDataRow appends each array as a new row.
            // Passing true marks the rows as unchanged.
            projDirs.ForEach(t => fileName.ExistingDatabases.LoadDataRow(t, true));
        }

        /// <summary>
        /// Lists template entries for Guid.Empty as a three-column table of template id, catalog id
        /// and template key, and stores it on fileName.
        /// </summary>
        public void GetTemplateCatalogues(ConfigInfo configInfo, FileName fileName)
        {
            var templates = TemplateCatalogProvider.GetEntriesForACatalog(Guid.Empty, false);


            var tblTemplates = new DataTable("TemplateVX");
            tblTemplates.Columns.Add("TPL_PK");
            tblTemplates.Columns.Add("TPL_Catalog_REF");
            tblTemplates.Columns.Add("TPL_Key");

            templates.ForEach(t =>
            {
                var newRow = tblTemplates.NewRow();
                newRow.SetField("TPL_PK", t.TemplateId);
                newRow.SetField("TPL_Catalog_REF", t.CatalogId);
                newRow.SetField("TPL_Key", t.TemplateKey);
                tblTemplates.Rows.Add(newRow);
            });

            fileName.TemplateCatalogues = tblTemplates;

        }
        /// <summary>
        /// Builds a table of catalog headers and stores it on configInfo, not on fileName. Headers
        /// are grouped by CAT_PK and only the first of each group is kept, so two headers with the
        /// same PK yield one row.
        /// </summary>
        public void GetCatalogues(ConfigInfo configInfo, FileName fileName)
        {
            var tblCatalogs = new DataTable("CatalogVX");
            tblCatalogs.Columns.Add("CDIR_PK");
            tblCatalogs.Columns.Add("CDIR_Key");
            tblCatalogs.Columns.Add("CDIR_CustomType");
            tblCatalogs.Columns.Add("CDIR_Country");
            tblCatalogs.Columns.Add("CDIR_Language");

            var catalogHeaders = TemplateCatalogProvider.Instance.CatalogHeaders.GroupBy(t => t.CAT_PK).Select(t => t.First()).Select(t => new object[]{ t.CAT_PK, t.CatalogName, t.CAT_CustomType, t.CAT_Country,t.CAT_Language });

            foreach (var chs in catalogHeaders)
            {
                var newRow =  tblCatalogs.NewRow();
                // The array order matches the column order added above. Reordering either side
                // would shift values into the wrong columns.
                newRow.ItemArray = chs;
                tblCatalogs.Rows.Add(newRow);
            }
            configInfo.CatalogsVx = tblCatalogs;
        }

        /// <summary>
        /// Returns seven strings for each METADIRS entry whose PK matches: key, database, server,
        /// user, password, database type and authentication. Callers must read them by position.
        /// The list is empty when the system database is missing or nothing matches, and it grows
        /// by seven for each additional match.
        /// </summary>
        public List<string> GetPresetMetaDatabaseProperties(Guid choosenGuid)
        {
            var result = new List<string>();
            if (TORLATIXCommon.Application.Environment.SystemDatabase == null)
            {
                return result;
            }
            foreach (var md in TORLATIXCommon.Application.Environment.SystemDatabase.METADIRS("", "", 0, 0))
            {
                if (md.MDIR_PK.Equals(choosenGuid))
                {
                    result.Add(md.MDIR_Key);
                    result.Add(md.MDIR_Database);
                    StringBuilder tempServer = new StringBuilder();
                    tempServer.Append(md.MDIR_ServerOrPath);
                    // The service is appended only when it is non-blank. Server "SRV" with service
                    // "INST" gives "SRV\INST", while a service of "  " leaves "SRV".
                    if (md.MDIR_Service != null && md.MDIR_Service.Trim() != "")
                    {
                        tempServer.Append("\\" + md.MDIR_Service);
                    }
                    result.Add(tempServer.ToString());
                    result.Add(md.MDIR_User);
                    result.Add(md.MDIR_Password);
                    result.Add(md.MDIR_DatabaseType);
                    result.Add(md.MDIR_Authentication.ToString());
                }
            }
            return result;
        }

        /// <summary>
        /// Builds a two-column table pairing catalog id with template id for the Guid.Empty
        /// template entries, and stores it on configInfo.SysCtx.
        /// </summary>
        public void GetSysCtx(ConfigInfo configInfo, FileName fileName)
        {
            var tblSysCtx = new DataTable("SysCtx");
            tblSysCtx.Columns.Add("CTX_CatalogDir_FK");
            tblSysCtx.Columns.Add("CTX_Template_FK");

            var sysTemplates= TemplateCatalogProvider.GetEntriesForACatalog(Guid.Empty, false).Select(t => new object[] { t.CatalogId, t.TemplateId });
            
            foreach (var st in sysTemplates)
            {
                var newRow = tblSysCtx.NewRow();
                newRow.ItemArray = st;
                tblSysCtx.Rows.Add(newRow);
            }
            configInfo.SysCtx = tblSysCtx;
        }

        /// <summary>
        /// Drops the user database and then the meta database, for SQL Server only. Any other
        /// database type returns without doing anything. On failure, it logs and returns when a
        /// logger is given, and rethrows otherwise. A failure on the user database means the meta
        /// drop is never attempted.
        /// </summary>
        public void DeleteDatabase(DbConnectionProperties dbConnectionProperties, ErrorLogger errorLogger = null)
        {
            var info = new ConnectionInfo();

            info = SetUserDataConnectorInfo(info, dbConnectionProperties);

            if (info.DatabaseType == DatabaseType.SqlServer)
            {
                // Connects to the Master catalog, because a database cannot be dropped while
                // connected to it. Null server, user or password values become empty strings.
                SqlConnection conn = new SqlConnection(new SqlConnectionStringBuilder { DataSource = info.ServerOrPath ?? "", UserID = info.UserName ?? "", Password = info.Password ?? "", InitialCatalog = "Master" }.ConnectionString);
                try
                {
                    // SINGLE_USER WITH ROLLBACK IMMEDIATE disconnects other sessions so that DROP
                    // DATABASE does not fail on open connections. The name is bracket-quoted with
                    // any ']' doubled by EscapeIdentifier.
                    String sqlCommandStr = string.Format("ALTER DATABASE [{0}] SET SINGLE_USER WITH ROLLBACK IMMEDIATE; DROP DATABASE [{0}];", EscapeIdentifier(dbConnectionProperties.WcuserDatabase));
                    using (conn)
                    {
                        using (var sqlCommand = new SqlCommand(sqlCommandStr, conn))
                        {
                            // Closes pooled connections held by this process, which would
                            // otherwise keep sessions open on the database being dropped.
                            SqlConnection.ClearAllPools();
                            conn.Open();
                            sqlCommand.ExecuteNonQuery();
                            // The connection is closed here so the same object can be opened again
                            // for the meta database command.
                            conn.Close();
                        }

                        sqlCommandStr = string.Format("ALTER DATABASE [{0}] SET SINGLE_USER WITH ROLLBACK IMMEDIATE; DROP DATABASE [{0}];", EscapeIdentifier(dbConnectionProperties.WcmetaDatabase));
                        using (var sqlCommand = new SqlCommand(sqlCommandStr, conn))
                        {
                            SqlConnection.ClearAllPools();
                            conn.Open();
                            sqlCommand.ExecuteNonQuery();
                            conn.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (errorLogger != null)
                    {
                        errorLogger.WriteTextLine(DateTime.Now.ToString("yyyy-MM-dd HH\\:mm\\:ss\\:fffffff") + " Couldn't delete project database: " + ex.Message);
                        errorLogger.Flush();
                        return;
                    }
                    else
                    {
                        throw;
                    }
                }
            }

        }

        /// <summary>
        /// Doubles each closing bracket so the name stays inside its [ ] quotes. For example, "a]b"
        /// becomes "a]]b", and null stays null.
        /// </summary>
        private static string EscapeIdentifier(string name)
        {
            return name == null ? null : name.Replace("]", "]]");
        }

        /// <summary>
        /// Writes a "Project import" history entry with the import message for the project whose PK
        /// is in configInfo.TransExport. It updates the entry when NewProjectHistory found an
        /// existing one and inserts it otherwise. An invalid history object ends the method without
        /// writing.
        /// </summary>
        public void WriteProjectHistory(ConfigInfo configInfo, DbConnectionProperties dbConnectionProperties)
        {
            var info = new ConnectionInfo();
            info = SetUserDataConnectorInfo(info, dbConnectionProperties);
            using (UserDatabase userDb = new UserDatabase(new DataConnector(new DataConnector(info), "WCUSER", true), false))
            {
                ProjectHistory projectHistory = userDb.NewProjectHistory("Project import", "MEM", "CLO", DateTime.Today);
                if (!BaseObjects.IsValid(projectHistory))
                {
                    return;
                }
                // Guid.Parse throws a FormatException when TransExport is not a GUID string.
                var pk = Guid.Parse(configInfo.TransExport);
                projectHistory.Data.H_PersonEntering = TORLATIX.Core.Core.Application.UserName;
                projectHistory.Data.H_Project_FK = pk;
                projectHistory.Data.H_Concerning = "Project import";
                projectHistory.Data.H_Memo = configInfo.ImportMessage;
                // An existing entry is updated and a new one is inserted. The change is committed
                // at once; on failure it is rolled back.
                if (projectHistory.Found)
                {
                    userDb.Update(projectHistory, 1);
                }
                else
                {
                    userDb.Insert(projectHistory, 1);
                }
                userDb.Commit(true);
                if (!userDb.CurrentState.Executed)
                {
                    userDb.Rollback();
                }
            }
        }

        /// <summary>
        /// Reads the meta database connection settings stored on a project row of the user database
        /// into dbProperties, along with the project path. If no project has the given PK, it falls
        /// back to the first project. Guid.Parse throws when projectPk is not a GUID string.
        /// </summary>
        public void GetMetaDatabaseName(string projectPk, DbConnectionProperties dbProperties, ErrorLogger errorLogger)
        {
            var info = new ConnectionInfo();
            info = SetUserDataConnectorInfo(info, dbProperties);
            using (var userDb = new UserDatabase(new DataConnector(new DataConnector(info), "WCUSER", true), false))
            {
                var pk = Guid.Parse(projectPk);
                var project = userDb.Entity.PROJECT.FirstOrDefault(t => t.PRJ_PK == pk) ?? userDb.Entity.PROJECT.FirstOrDefault();

                // The meta key and the meta database name both come from PRJ_MetaDatabase.
                dbProperties.WcmetaKey = project.PRJ_MetaDatabase;
                dbProperties.WcmetaDatabase = project.PRJ_MetaDatabase;
                dbProperties.WcmetaServer = project.PRJ_MetaServerOrPath;
                dbProperties.WcmetaUsername = project.PRJ_MetaUser;
                dbProperties.WcmetaPassword = project.PRJ_MetaPassword;
                dbProperties.WcmetaDbType = TORLATIX.Data.DataExchange.TypeConverter.SetDbType(project.PRJ_MetaDatabaseType);
                dbProperties.WcmetaAutentication = TORLATIX.Data.DataExchange.TypeConverter.GetAuthenticationType(project.PRJ_MetaAuthentication.ToString());
                dbProperties.WcuserPath = project.PRJ_Path;

                // For SQL Server, the stored service is appended as a named instance only when the
                // server has no backslash yet. "SRV" with "INST" becomes "SRV\INST", while
                // "SRV\INST" is left as it is.
                if (dbProperties.WcmetaDbType == DatabaseType.SqlServer && !string.IsNullOrEmpty(project.PRJ_MetaService) && (dbProperties.WcmetaServer.IndexOf("\\") < 0))
                    dbProperties.WcmetaServer = dbProperties.WcmetaServer + "\\" + project.PRJ_MetaService;
            }
        }

        /// <summary>
        /// Copies the Wcuser* settings into the given info and returns that same instance. Callers
        /// may use either the argument or the return value. The password is decrypted when
        /// possible. If decryption throws for any reason, the stored value is used as is, so both
        /// encrypted and plain passwords are accepted.
        /// </summary>
        public ConnectionInfo SetUserDataConnectorInfo(ConnectionInfo info, DbConnectionProperties dbProperties)
        {
            info.DatabaseType = dbProperties.WcuserDbType;
            info.DataSource = dbProperties.WcuserServer;
            info.DatabaseName = dbProperties.WcuserDatabase;
            info.Authentication = dbProperties.WcuserAutentication;
            info.UserName = dbProperties.WcuserUsername;
            info.Options = dbProperties.WcuserOptions;
            try
            {
                info.Password = CryptoLib.DecryptString(dbProperties.WcuserPassword, null);
            }
            catch
            {
                info.Password = dbProperties.WcuserPassword;
            }

            return info;
        }

        /// <summary>
        /// Meta counterpart of SetUserDataConnectorInfo. It reads the Wcmeta* settings with the
        /// same decrypt-or-use-as-is password rule.
        /// </summary>
        public ConnectionInfo SetMetaDataConnectorInfo(ConnectionInfo info, DbConnectionProperties dbProperties)
        {
            info.DatabaseType = dbProperties.WcmetaDbType;
            info.DataSource = dbProperties.WcmetaServer;
            info.DatabaseName = dbProperties.WcmetaDatabase;
            info.Authentication = dbProperties.WcmetaAutentication;
            info.UserName = dbProperties.WcmetaUsername;
            info.Options = dbProperties.WcmetaOptions;
            try
            {
                info.Password = CryptoLib.DecryptString(dbProperties.WcmetaPassword, null);
            }
            catch
            {
                info.Password = dbProperties.WcmetaPassword;
            }

            return info;
        }

        /// <summary>
        /// System-database counterpart, reading the Wcsys* settings with the same password rule.
        /// </summary>
        public ConnectionInfo SetSysDataConnectorInfo(ConnectionInfo info, DbConnectionProperties dbProperties)
        {
            info.DatabaseType = dbProperties.WcsysDbType;
            info.DataSource = dbProperties.WcsysServer;
            info.DatabaseName = dbProperties.WcsysDatabase;
            info.Authentication = dbProperties.WcsysAutentication;
            info.UserName = dbProperties.WcsysUsername;
            info.Options = dbProperties.WcsysOptions;
            try
            {
                info.Password = CryptoLib.DecryptString(dbProperties.WcsysPassword, null);
            }
            catch
            {
                info.Password = dbProperties.WcsysPassword;
            }

            return info;
        }

        /// <summary>
        /// Writes one line made of a timestamp with seven fractional-second digits, the type tag
        /// and the message, then flushes so each line reaches the log at once.
        /// </summary>
        private static void WriteTextLineInErrorLogger(ErrorLogger logger, string type, string message)
        {
            logger.WriteTextLine(String.Format("{0} {1} {2}", DateTime.Now.ToString("yyyy-MM-dd HH\\:mm\\:ss\\:fffffff"), type, message));
            logger.Flush();
        }

        /// <summary>
        /// Opens WCUSER.sdf from the sqlCE folder under the resources path and distributes to the
        /// target user database, which is passed as the only checked selection together with its
        /// connection info. If that file does not exist, the method returns before doing anything.
        /// </summary>
        public void DistributeUserFields(DbConnectionProperties dbSettings)
        {
            string dbFile = Path.Combine(TORLATIXCommon.Application.Environment.ResourcesPath, "sqlCE", "WCUSER.sdf");
            if (!File.Exists(dbFile))
                return;

            var info = new ConnectionInfo();
            // The return value is not needed, because the method fills info in place.
            this.SetUserDataConnectorInfo(info, dbSettings);

            var cn = new DataConnector(DatabaseType.SqlCe, System.IO.Path.GetDirectoryName(dbFile), System.IO.Path.GetFileName(dbFile));
            using (var userDb = new UserDatabase(new DataConnector(cn, "WCUSER", true), false))
            {
                var selection = new System.Collections.Generic.List<AdvancedItem>();
                selection.Add(new AdvancedItem(new string[] { dbSettings.WcuserDatabase }, Guid.Empty, 0) { Checked = true });
                TORLATIXCommon.DistributeToUser(userDb, selection, info, null);
            }
            // The base connector is created outside the using block, so it is closed here after
            // the wrapped UserDatabase has been disposed.
            cn.Close();
            cn = null;
        }
    }
}
