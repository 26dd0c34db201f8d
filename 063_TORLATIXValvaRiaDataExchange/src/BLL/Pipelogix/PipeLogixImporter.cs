/*
 * Imports a survey file into the user database. The public entry method stores its arguments in
 * fields, opens the user database and builds a catalog helper, then runs Import. Import first
 * creates and saves a PROJECT row, then opens the data file over OLE DB. It reads the project rows
 * into JOB entities and the observation codes into the shared m_impotObjects. It then loads the
 * pipe, video survey and observation tables into one DataSet and hands it, with the same
 * m_impotObjects, to PipelogixSqlServerProvider, which writes the sections. The jobs and codes
 * must be loaded before that hand-off, because the provider gets the filled container.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using static TORLATIX.ValvaRia.Database.TORLATIXCommon.Application;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base;
using TORLATIX.ValvaRia.DataExchange.Base.Database;
using TORLATIX.ValvaRia.Standards;
using TypeConverter = TORLATIX.Data.DataExchange.TypeConverter;

namespace TORLATIX.ValvaRia.DataExchange.BLL.Pipelogix
{
    /// <summary>
    /// Importer for Pipelogix projects
    /// </summary>
    public class PipeLogixImporter
    {
        /// <summary>
        /// Shared lookup container. LoadJobs and LoadSecObs replace its dictionaries, and
        /// ImportSections passes this same instance to the provider, so it has to be filled before
        /// ImportSections runs.
        /// </summary>
        private ImportObjects m_impotObjects = new ImportObjects();
        private const String ERROR          = "ERROR";
        private const String INFO           = "INFO";
        private Guid m_projectGuid;

        private const String CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.BLL.PipeLogixImporter";
        //Private fields
        private FileName m_filename;
        private DbConnectionProperties m_databaseSettings;
        private ErrorLogger m_errorLogger;
        private ConfigInfo m_configInfo;
        private Boolean m_useExistingMeta;
        private UserDatabase m_userDb;
        private Boolean m_isImperial;
        private List<String> m_insertedJob;
        private Dictionary<String, Guid> m_operators;

        private CatalogHelper m_catalogHelper;
        private NotifyAboutSectionImport m_notify;

        /// <summary>
        /// Default template and catalog keys in two sets: plain names for metric and "Feet" names
        /// for imperial. m_isImperial picks the set in LoadJobs and CreateProject.
        /// </summary>
        private readonly Guid defaultSecTemplate       = Guid.Parse("1de0d100-37b3-4a5e-97de-7b5c9a4fbf72");
        private readonly Guid defaultSecCatalog        = Guid.Parse("a19dcefa-8415-48fa-8ef2-2da423a3c027");
        private readonly Guid defaultLatTemplate       = Guid.Parse("fc9be12a-d1e2-48fd-a8f4-158b9145e8b9");
        private readonly Guid defaultLatCatalog        = Guid.Parse("3bb8008f-1e22-485d-8c5f-ae57f8c66bcf");
        private readonly Guid defaultNodTemplate       = Guid.Parse("df64e11e-356c-4645-9a70-229aed7293e2");
        private readonly Guid defaultNodCatalog        = Guid.Parse("ca5ad7bf-ff1d-4923-abb7-098ee6fb9806");
        private readonly Guid defaultSecFeetTemplate   = Guid.Parse("baf77bee-01ab-42be-a121-3ff47d32aa90");
        private readonly Guid defaultSecFeetCatalog    = Guid.Parse("eff8006b-5422-44ab-a8f9-362ff3b2dfca");
        private readonly Guid defaultLatFeetTemplate   = Guid.Parse("2bd9f86a-2b98-4b41-a803-6cec89fb296a");
        private readonly Guid defaultLatFeetCatolog    = Guid.Parse("da7b0755-9603-4f03-ad88-f883a9825ddb");
        private readonly Guid defaultNodFeetTemplate   = Guid.Parse("a46520a4-3f8f-4780-b420-70afdb5a3c01");
        private readonly Guid defaultNodFeetCatalog    = Guid.Parse("dc04ffbb-87a0-4035-a5c0-329df774b5ee");

        private const int SECTION_TO_INSERT_AT_ONCE    = 50;

        /// <summary>
        /// Write the data into the database
        /// </summary>
        public void WriteUserDataSetIntoTheDatabase(FileName filename, DbConnectionProperties databaseSettings, ErrorLogger errorLogger, ConfigInfo configInfo, Boolean useExistingMeta, Boolean imperial, NotifyAboutSectionImport notify)
        {
            // The private methods read only these fields, so they must all be assigned before
            // Import is called.
            m_filename = filename;
            m_databaseSettings = databaseSettings;
            m_configInfo = configInfo;
            m_useExistingMeta = useExistingMeta;
            m_isImperial = imperial;
            m_errorLogger = errorLogger;
            m_configInfo = configInfo;

            CreateDatabase cu = new CreateDatabase();
            TORLATIX.Data.ConnectionInfo connectionInfoUser = new TORLATIX.Data.ConnectionInfo();
            // Fills the connection info from the database settings; the connector below is built
            // from the result.
            connectionInfoUser = cu.SetUserDataConnectorInfo(connectionInfoUser, m_databaseSettings);

            Boolean useMultiple = m_filename.ImportWcuserData != null;

            TORLATIX.Data.DataConnector connectorUser = new TORLATIX.Data.DataConnector(connectionInfoUser);

            // m_userDb is the user database that CreateProject writes the new PROJECT row into.
            m_userDb = new UserDatabase(new TORLATIX.Data.DataConnector(connectorUser, "WCUSER", true), false);
            m_insertedJob = new List<String>();
            m_operators = new Dictionary<string, Guid>();
            m_notify = notify;

            // The imperial flag selects the catalog key, "BRAREZA_PACP-6_USA_ENG_SEC" or
            // "BRAREZA_PACP-6m_USA_ENG_SEC" (metric). The provider constructor uses the same choice.
            if (m_isImperial)
            {
                m_catalogHelper = new CatalogHelper(@"BRAREZA_PACP-6_USA_ENG_SEC", TORLATIXCommon.Application.Environment.CatalogPath, TORLATIXCommon.Application.Environment.SchemaPath, TORLATIXCommon.Application.Environment.MemoPath, false);
            }
            else
            {
                m_catalogHelper = new CatalogHelper(@"BRAREZA_PACP-6m_USA_ENG_SEC", TORLATIXCommon.Application.Environment.CatalogPath, TORLATIXCommon.Application.Environment.SchemaPath, TORLATIXCommon.Application.Environment.MemoPath, false);
            }

            // Runs synchronously. Exceptions from creating the project, opening the file or
            // parsing rows reach the caller of this method.
            Import();
        }


        private void Import()
        {

            // The project is saved before the data file is opened, so a file that fails to open
            // still leaves the new project row in the user database.
            Guid project = CreateProject();
            // The connection string is the configured prefix with the data file path appended. The
            // using block disposes the connection if any load step throws.
            using (OleDbConnection mdbConn = new OleDbConnection(m_configInfo.DefaultAccessConnection + m_filename.DataFilename))
            {
                mdbConn.Open();
                // Jobs and observation codes are loaded before ImportSections because the provider
                // reads them from m_impotObjects.
                LoadJobs(mdbConn);
                LoadSecObs(mdbConn);
                ImportSections(mdbConn, project);
                mdbConn.Close();
            }
            
        }
        private void ImportSections(OleDbConnection connection, Guid project)
        {

            // Each table is named after its source table ("T_PIPES", "T_VIDEO_SURVEY", "T_OBS").
            // These names match the values in PipelogixMapping.TableMappings, so the DataSet can
            // be searched by those names.
            DataTable table = GetSection(connection);
            DataTable insTable = GetInspectionTable(connection);
            DataTable obsTable = GetObservationTable(connection);
            DataSet ds = new DataSet();
            ds.Tables.Add(table);
            ds.Tables.Add(insTable);
            ds.Tables.Add(obsTable);
            Boolean proxy = false;
            // proxy is always false on this path. The provider gets the project key returned by
            // CreateProject.
            PipelogixSqlServerProvider provider = new PipelogixSqlServerProvider(ds, project, m_filename, m_databaseSettings, m_errorLogger, m_configInfo, proxy, m_impotObjects, m_isImperial, m_notify);
            provider.Import();
        }

        /// <summary>
        /// Turns each T_PROJECT row into a JOB keyed by Proj_ID as text. A repeated Proj_ID makes
        /// Dictionary.Add throw. A Proj_ID that is not an integer, or a create date that cannot be
        /// parsed, throws a FormatException.
        /// </summary>
        private void LoadJobs(OleDbConnection mdbConn)
        {
            OleDbCommand command = mdbConn.CreateCommand();
            command.CommandText = "SELECT * FROM T_PROJECT";
            OleDbDataReader reader = command.ExecuteReader();
            Dictionary<string, JOB> df = new Dictionary<string, JOB>();
            DataTable schemaTable = new DataTable();
            schemaTable.Load(reader);
            foreach (DataRow reade in schemaTable.Rows)
            {
                JOB job = new JOB();
                // A new key is made on every run, so importing the same file twice gives two
                // separate sets of jobs.
                job.JOB_PK = Guid.NewGuid();
                job.JOB_Key = reade["Proj_ID"].ToString();
                job.JOB_Type = "TVI";
                job.JOB_Description = reade["Proj_Title"].ToString();
                job.JOB_IsDefault = true;
                // The date goes through ToString and back, so the parse uses the current culture.
                // A null column becomes an empty string, and that throws.
                job.JOB_Date = Convert.ToDateTime(reade["Proj_CreateDate"].ToString());
                if (m_isImperial)
                {
                    job.JOB_DefLateralCat_REF = defaultLatFeetCatolog;
                    job.JOB_DefLateralTpl_REF = defaultLatFeetTemplate;
                    job.JOB_DefNodeCat_REF = defaultNodFeetCatalog;
                    job.JOB_DefNodeTpl_REF = defaultNodFeetTemplate;
                    job.JOB_DefSectionCat_REF = defaultSecFeetCatalog;
                    job.JOB_DefSectionTpl_REF = defaultSecFeetTemplate;
                }
                else
                {
                    job.JOB_DefLateralCat_REF = defaultLatCatalog;
                    job.JOB_DefLateralTpl_REF = defaultLatTemplate;
                    job.JOB_DefNodeCat_REF = defaultNodCatalog;
                    job.JOB_DefNodeTpl_REF = defaultNodTemplate;
                    job.JOB_DefSectionCat_REF = defaultSecCatalog;
                    job.JOB_DefSectionTpl_REF = defaultSecTemplate;
                }

                // The same Proj_ID gives both the dictionary key and the sort order. For example,
                // Proj_ID 12 gives key "12" and JOB_SortOrder 12.
                job.JOB_SortOrder = Convert.ToInt32(reade["Proj_ID"].ToString());
                job.JOB_DefStandard = "BRAREZA";
                df.Add(reade["Proj_ID"].ToString(), job);
            }

            // Replaces the whole Jobs dictionary instead of merging into it.
            m_impotObjects.Jobs = df;
        }

        /// <summary>
        /// Reads every row of T_PIPES into a DataTable named after the source table, so the
        /// provider can find it in the DataSet.
        /// </summary>
        private DataTable GetSection(OleDbConnection mdbConnection)
        {
            OleDbCommand command = mdbConnection.CreateCommand();
            command.CommandText = "SELECT * FROM T_PIPES";
            OleDbDataReader reader = command.ExecuteReader();
            DataTable schemaTable = new DataTable();
            schemaTable.TableName = "T_PIPES";
            if (reader != null)
            {
                schemaTable.Load(reader);
            }
            return schemaTable;
        }

        /// <summary>
        /// Same pattern as GetSection, for the inspection rows in T_VIDEO_SURVEY.
        /// </summary>
        private DataTable GetInspectionTable(OleDbConnection mdbConnection)
        {
            OleDbCommand command = mdbConnection.CreateCommand();
            command.CommandText = "SELECT * FROM T_VIDEO_SURVEY";
            OleDbDataReader reader = command.ExecuteReader();
            DataTable schemaTable = new DataTable();
            schemaTable.TableName = "T_VIDEO_SURVEY";
            if (reader != null)
            {
                schemaTable.Load(reader);
            }
            return schemaTable;
        }

        /// <summary>
        /// Same pattern as GetSection, for the observation rows in T_OBS.
        /// </summary>
        private DataTable GetObservationTable(OleDbConnection mDbConnection)
        {
            OleDbCommand command = mDbConnection.CreateCommand();
            command.CommandText = "SELECT * FROM T_OBS";
            OleDbDataReader reader = command.ExecuteReader();
            DataTable schemaTable = new DataTable();
            schemaTable.TableName = "T_OBS";
            if (reader != null)
            {
                schemaTable.Load(reader);
            }
            return schemaTable;
        }

        /// <summary>
        /// Builds a map from integer CodeID to code and description. A repeated CodeID throws on
        /// Add, and a non-numeric CodeID throws a FormatException.
        /// </summary>
        private void LoadSecObs(OleDbConnection mdbConn)
        {
            OleDbCommand command = mdbConn.CreateCommand();
            command.CommandText = "SELECT * FROM T_ObsCodes";
            OleDbDataReader reader = command.ExecuteReader();
            DataTable schemaTable = new DataTable();
            schemaTable.Load(reader);
            Dictionary<int, ObservationCode> dic = new Dictionary<int, ObservationCode>();
            foreach (DataRow row in schemaTable.Rows)
            {
                ObservationCode code = new ObservationCode();
                code.Code = row["Code"].ToString();
                code.Description = row["Description"].ToString();
                dic.Add(Convert.ToInt32(row["CodeID"].ToString()), code);
            }
            m_impotObjects.ObsCodes = dic;

        }

        /// <summary>
        /// Create a project for the imported data
        /// </summary>
        private Guid CreateProject() {
            
            PROJECT project = new PROJECT();
            project.PRJ_PK = Guid.NewGuid();
            // The key is cut to 100 characters; see CheckProjectNameLength.
            project.PRJ_Key = CheckProjectNameLength(m_databaseSettings.WcuserKey);
            project.PRJ_Type = m_configInfo.DefaultProjectType;
            project.PRJ_Owner = m_configInfo.DefaultProjectOwner;
            project.PRJ_Description = Core.Translation.Txt(CLASS_NAME, "PrpImportStandard", "ValvaRia Import in {0} Standard", m_filename.SchemaType);
            project.PRJ_MetaDatabaseType = m_databaseSettings.WcmetaDbType.ToString();
            project.PRJ_MetaAuthentication = TypeConverter.GetAuthenticationType(m_databaseSettings.WcmetaAutentication);
            project.PRJ_MetaDatabase = m_databaseSettings.WcmetaDatabase;
            project.PRJ_MetaUser = m_databaseSettings.WcmetaUsername;
            project.PRJ_MetaPassword = m_databaseSettings.WcmetaPassword;

            // A web-service connection keeps the server value whole. Any other type is split at
            // the backslash: "host\inst" gives path "host" and service "inst", and a value with no
            // backslash sets only the path.
            if (m_databaseSettings.WcmetaDbType == DatabaseType.MicrosoftWEBService)
            {
                project.PRJ_MetaServerOrPath = m_databaseSettings.WcmetaServer;
            }
            else
            {
                List<String> parts = m_databaseSettings.WcmetaServer.Split('\\').ToList();
                if (parts.Count > 1)
                {
                    project.PRJ_MetaService = parts[1];
                }
                if (parts.Count > 0)
                {
                    project.PRJ_MetaServerOrPath = parts[0];
                }
            }
            project.PRJ_MetaEncrypted = false;
            // WorkstationId must be a GUID string, or the Guid constructor throws a
            // FormatException.
            project.PRJ_MetaWorkstation_ID = new Guid(m_configInfo.WorkstationId);
            project.PRJ_Path = m_configInfo.ProjectPath;
            project.PRJ_Date = DateTime.Now;
            // Usage and status come from the configuration and are converted to integers; values
            // that are not numeric throw.
            project.PRJ_Usage = Convert.ToInt32(m_configInfo.DefaultProjectUsage);
            project.PRJ_Status = Convert.ToInt32(m_configInfo.DefaultProjectStatus);



            // Writes the default section template into the shared FileName object. It is parsed
            // back as the project's template and passed to GetCountry as the lookup key.
            if (m_isImperial)
            {
                m_filename.VxTemplate = this.defaultSecFeetTemplate.ToString();
            }
            else
            {
                m_filename.VxTemplate = this.defaultSecTemplate.ToString();
            }
            project.PRJ_DefTemplate_REF = new Guid(m_filename.VxTemplate);
            List<String> countryCode = GetCountry(m_filename, m_configInfo, m_filename.VxTemplate);
            // GetCountry always returns exactly two entries, country first and language second.
            project.PRJ_Country = countryCode[0];
            project.PRJ_Language = countryCode[1];
            // Puts the new project key into the configuration as text, for code that reads
            // TransExport later.
            m_configInfo.TransExport = project.PRJ_PK.ToString();
            m_userDb.Entity.PROJECT.AddObject(project);
            m_userDb.Entity.SaveChanges(false);
            // If SaveChanges did not execute, the transaction is rolled back and the import stops
            // before any file data is read.
            if (!m_userDb.CurrentState.Executed)
            {
                m_userDb.Rollback(null);
                throw new InvalidOperationException("The project could not be saved to the user database.");
            }
            m_projectGuid = project.PRJ_PK;

            return project.PRJ_PK;
        }

        /// <summary>
        /// Truncates to at most 100 characters; for example, a 150-character key keeps its first
        /// 100. Shorter keys come back unchanged.
        /// </summary>
        private String CheckProjectNameLength(String projectName)
        {
            int maxLength = 100;
            if (projectName.Length > maxLength)
            {
                projectName = projectName.Substring(0,maxLength);
            }
            return projectName;
        }

        /// <summary>
        /// Get a list of countries that are to be applicable for the selected template/catalog
        /// </summary>
        public List<String> GetCountry(FileName fileName, ConfigInfo configInfo, String templateKey)
        {
            List<String> results = new List<String>();
            String currentCountryCode = String.Empty;
            String currentLanguageCode = String.Empty;
            if (!String.IsNullOrEmpty(templateKey))
            {
                // The key is placed in quotes inside a DataTable.Select filter expression.
                DataRow[] searchTemplate = configInfo.SysCtx.Select("CTX_Template_FK = '" + templateKey + "'");
                foreach (DataRow row in searchTemplate)
                {
                    String sysDir = row["CTX_CatalogDir_FK"].ToString();
                    if (!String.IsNullOrEmpty(sysDir))
                    {
                        DataRow[] searchSysDir = configInfo.CatalogsVx.Select("CDIR_PK='" + sysDir + "'");
                        foreach (DataRow rower in searchSysDir)
                        {
                            currentCountryCode = rower["CDIR_Country"].ToString();
                            currentLanguageCode = rower["CDIR_Language"].ToString();
                        }
                    }
                    else
                    {
                        // When no catalog directory is set, the template's own key is used as the
                        // custom catalog type.
                        DataRow[] search = fileName.TemplateCatalogues.Select("TPL_PK='" + templateKey + "'");
                        foreach (DataRow roww in search)
                        {
                            sysDir = roww["TPL_Key"].ToString();
                            if (!String.IsNullOrEmpty(sysDir))
                            {
                                DataRow[] searchCustomDir = configInfo.CatalogsVx.Select("CDIR_CustomType='" + sysDir + "'");
                                foreach (DataRow rower in searchCustomDir)
                                {
                                    currentCountryCode = rower["CDIR_Country"].ToString();
                                    currentLanguageCode = rower["CDIR_Language"].ToString();
                                }
                            }
                            else
                            {
                                DataRow[] searchSysDir = configInfo.CatalogsVx.Select("CDIR_PK='" + sysDir + "'");
                                foreach (DataRow rower in searchSysDir)
                                {
                                    currentCountryCode = rower["CDIR_Country"].ToString();
                                    currentLanguageCode = rower["CDIR_Language"].ToString();
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // An empty template key skips all lookups and uses the configured project
                // defaults.
                currentCountryCode = configInfo.DefaultProjectCountry;
                currentLanguageCode = configInfo.DefaultProjectLanguage;
            }
            // Country is added first and language second; CreateProject reads them by those
            // positions.
            results.Add(currentCountryCode);
            results.Add(currentLanguageCode);
            return results;
        }
    }
}
