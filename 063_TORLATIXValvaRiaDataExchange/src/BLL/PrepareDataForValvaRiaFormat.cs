/*
 * Loads the temporary user and meta XML files of one import, repairs values that do not fit their
 * schema column types, and reshapes the rows before they are returned on FileName.
 * GetDataForValvaRiaFormat runs the steps in a fixed order: load and type-check, detect duplicates
 * into m_toReplaceGuid and m_toDeleteDictionary, copy then delete duplicate rows, back-fill the
 * kept rows, rewrite key columns through m_toReplaceGuid, fill configured defaults, then rename
 * media and count values. Nearly every helper reads and writes the shared m_dataSetUser and
 * m_dataSetMeta fields, so helpers only work after LoadToImportData has filled them, and many rely
 * on earlier steps having run.
 */
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.Data.DataExchange;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base.BLL;
using TORLATIX.ValvaRia.DataExchange.Database;
using TORLATIX.ValvaRia.DataExchange.Interface;
using TORLATIX.ValvaRia.Standards;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;

namespace TORLATIX.ValvaRia.DataExchange.BLL
{
    /// <summary>
    /// Turns the temporary user and meta XML files of one import into the two DataSets handed back
    /// on FileName. The key dictionaries and copy tables fill up during GetDataForValvaRiaFormat and
    /// are not cleared in this class, so an instance carries that state into a later call.
    /// </summary>
    public class PrepareDataForValvaRiaFormat : IPrepareDataForValvaRiaFormat
    {
        /// <summary>
        /// StandardCountry, CustomType and BaseType are set by FillStandard from the first catalog
        /// row matching the current standard and key; when several standards are filled in one run,
        /// the last call that finds a row leaves its values here.
        /// </summary>
        public string StandardCountry { get; set; }
        public string BaseType { get; set; }
        public string CustomType { get; set; }
        /// <summary>
        /// The three catalog GUIDs come from the catalog row's sec, lat and nod text columns, while
        /// the three template properties all receive the same key taken from fileName.VxTemplate.
        /// </summary>
        public Guid SecCatalog { get; set; }
        public Guid LatCatalog { get; set; }
        public Guid NodCatalog { get; set; }
        public Guid SecTemplate { get; set; }
        public Guid LatTemplate { get; set; }
        public Guid NodTemplate { get; set; }

        /// <summary>
        /// Passed to Translation.Txt as the lookup context for the project description text.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.BLL.PrepareDataForValvaRiaFormat";
        /// <summary>
        /// PRJ_PK of the PROJECT row as read by ReadUserDataSetForDoublicatedKeys; written to
        /// OBJ_Project_FK of sections and nodes and returned as text in configInfo.TransExport.
        /// Stays Guid.Empty when no PROJECT row is read.
        /// </summary>
        private Guid m_prkPk = Guid.Empty;
        /// <summary>
        /// The first TEA_PK met in TECHASST; set only while still empty, and copied to
        /// OBJ_TechAsst_FK of sections and nodes when not empty.
        /// </summary>
        private Guid m_teaPk = Guid.Empty;
        /// <summary>
        /// Maps the first primary key seen for each duplicate-detection value (the value with its
        /// table name appended) to that value; a later key carrying the same value counts as a
        /// duplicate of this one.
        /// </summary>
        private readonly Dictionary<Guid, string> m_tempIfExists = new Dictionary<Guid, string>();
        /// <summary>
        /// Old key to surviving key. Filled by the project, job, existing-database and duplicate
        /// passes, then applied to the listed key columns by FillUserFieldsWithSpecificValues and
        /// FillMetaFieldsWithSpecificValues; entries added after that pass are not applied.
        /// </summary>
        private readonly Dictionary<Guid, Guid> m_toReplaceGuid = new Dictionary<Guid, Guid>();
        /// <summary>
        /// Primary keys of duplicate rows with their table name; decides which rows are copied
        /// before deletion and which rows DeleteNotUsedDoublicatedKeys and DeleteJobPxOnDataSet
        /// remove.
        /// </summary>
        private readonly Dictionary<Guid, string> m_toDeleteDictionary = new Dictionary<Guid, string>();
        /// <summary>
        /// (TableName, ColumnsName) pairs of user and meta columns whose values are keys to
        /// rewrite; both lists are built from the schemas before any data rows are read.
        /// </summary>
        private readonly DataTable m_toReplaceUserTable = new DataTable();
        private readonly DataTable m_toReplaceMetaTable = new DataTable();
        private DataSet m_dataSetUser;
        private DataSet m_dataSetMeta;
        /// <summary>
        /// Level words written between the timestamp and the message in each log line.
        /// </summary>
        private const string ERROR = "ERROR";
        private const string WARNINGS = "WARNINGS";
        private const string INFO = "INFO";
        /// <summary>
        /// ISYBAU2006 is compared with fileName.SchemaType exactly, MIRACULIX as a lowercase prefix
        /// of it.
        /// </summary>
        private const string ISYBAU2006 = "IsyBau 2006";
        private const string MIRACULIX = "miraculix";
        /// <summary>
        /// Static, so one instance serves every import; used here only for the SQLite branch of the
        /// project meta fields.
        /// </summary>
        internal static CryptoCoder CryptoLib = new CryptoCoder();
        /// <summary>
        /// Copies of duplicate rows taken before deletion; their column order matches the user
        /// table so the back-fill methods can copy cell by cell by position.
        /// </summary>
        private DataTable m_toReplaceNode = new DataTable();
        private DataTable m_toReplaceSection = new DataTable();
        private DataTable m_toReplaceLs = new DataTable();
        private DataTable m_toReplaceJob = new DataTable();

        private readonly DataTable m_copyOfNodeTable = new DataTable();

        /// <summary>
        /// Returns false only when LoadToImportData fails; problems in later steps, such as a
        /// missing template in FillStandard or a section media row whose inspection has no
        /// observations, surface as exceptions instead. On success fileName carries both DataSets,
        /// the count of non-empty values and the media and inclination tables, and
        /// configInfo.TransExport holds the project key as text.
        /// </summary>
        public bool GetDataForValvaRiaFormat(FileName fileName, ConfigInfo configInfo, ErrorLogger errorLogger, DbConnectionProperties dbConProperties, bool existingMeta)
        {
            // New DataSets per call; LoadToImportData reads the schemas and data into them, and
            // every later step works on these two fields.
            m_dataSetUser = new DataSet();
            m_dataSetMeta = new DataSet();
            var existingMetaData = new DataSet();

            // The existing meta database is read up front so LoadToImportData can map incoming
            // participants, operators and equipment onto rows already stored there; without
            // existingMeta an empty DataSet is passed and never read.
            if (existingMeta)
            {
                var readData = new ReadDataFromDatabase();
                existingMetaData = readData.GetDataFromMetaDatabase(dbConProperties, configInfo);
            }

            // The true argument is the starting success flag; LoadToImportData clears it on any
            // schema or data read failure, and the whole import stops here.
            if (!this.LoadToImportData(fileName, configInfo, errorLogger, true, existingMeta, existingMetaData))
            {
                return false;
            }
            var sw = new Stopwatch();
            sw.Start();

            WriteErrorMessage(errorLogger, INFO, " !-- Start Stopwatch -----------------------------------------------");
            // Runs before any key scan: extra PROJECT rows are mapped to the first project's
            // PRJ_PK and deleted, so the user scan below records the first project's key in
            // m_prkPk.
            this.DeleteNotNecessaryProjectTableEnteries(m_dataSetUser);
            // Also writes 01 into every blank JOB_Number. That has to happen before
            // ReadUserDataSetForDoublicatedKeys, which identifies JOB rows by number, so
            // unnumbered jobs are merged with each other and with a job already numbered 01.
            this.SetUsedCatalogForStandard(configInfo, fileName, errorLogger);
            this.CheckLocationProperties(errorLogger);
            // Meta runs first, then user, both feeding m_tempIfExists, m_toReplaceGuid and
            // m_toDeleteDictionary; in each table the first row carrying a value is kept and later
            // rows with the same value are marked for deletion and mapped to it.
            this.ReadMetaDataSetForDoublicatedKeys();
            this.ReadUserDataSetForDoublicatedKeys();
            WriteErrorMessage(errorLogger, INFO, $"After ReadUserDataSetForDoublicatedKeys: {sw.Elapsed}");

            // Copies of marked JOB rows are taken before DeleteNotNecessaryJobTableEnteries and
            // DeleteNotUsedDoublicatedKeys remove them; AddValueToJobFromDictionary later uses
            // these copies to fill empty cells of the kept job.
            m_toReplaceJob = this.CreateJobDictionary(m_toReplaceJob, "JOB");
            this.DeleteNotNecessaryJobTableEnteries(m_dataSetUser, "JOB", "JOB_PK", "JOB_Number");
            // Drops SECOBS rows whose OBS_OpCode is empty or a single NUL character, before
            // anything refers to them.
            this.DeleteEmptyObservationSecObsEntries(m_dataSetUser, "SECOBS", "OBS_OpCode");
            // NODE and SECTION rows marked as duplicates are copied here while they still exist;
            // the copies carry every column, so the kept row with the same OBJ_Key can later take
            // over values it lacks.
            m_toReplaceNode = this.CreateNodeSectionDictionary(m_toReplaceNode, "NODE");
            WriteErrorMessage(errorLogger, INFO, $"After 1. CreateNodeSectionDictionary: {sw.Elapsed}");

            m_toReplaceSection = this.CreateNodeSectionDictionary(m_toReplaceSection, "SECTION");
            WriteErrorMessage(errorLogger, INFO, $"CreateNodeSectionDictionary SECTION Key: {sw.Elapsed}");

            m_copyOfNodeTable.Merge(m_dataSetUser.Tables["NODE"]);
            WriteErrorMessage(errorLogger, INFO, $"After 2. CreateNodeSectionDictionary: {sw.Elapsed}");

            // Removes every row whose first-column value is a marked key, in meta and user tables
            // alike; a marked table name missing from the DataSet is skipped.
            this.DeleteNotUsedDoublicatedKeys(m_dataSetMeta);
            WriteErrorMessage(errorLogger, INFO, $"After delete not used USER doublicated Key: {sw.Elapsed}");

            this.DeleteNotUsedDoublicatedKeys(m_dataSetUser);
            WriteErrorMessage(errorLogger, INFO, $"After delete not used META doublicated Key: {sw.Elapsed}");

            // JOBPX rows referring to a marked key are removed after the target rows are gone,
            // unless the row's second column matches some JOB row's first column.
            this.DeleteJobPxOnDataSet(m_dataSetUser, "JOBPX", "JOB");
            WriteErrorMessage(errorLogger, INFO, $"After DeleteJobPxOnDataSet: {sw.Elapsed}");

            // Back-fill runs after deletion: each kept row takes the value of a deleted copy with
            // the same JOB_Number or OBJ_Key wherever its own cell is empty. With two copies for
            // one key the earlier copy fills first and the later one only reaches cells still
            // empty.
            this.AddValueToJobFromDictionary(m_toReplaceJob, "JOB");
            WriteErrorMessage(errorLogger, INFO, $"After AddValueToJobFromDictionary: {sw.Elapsed}");

            this.AddValueToNodeSectionFromDictionary(m_toReplaceNode, "NODE");
            WriteErrorMessage(errorLogger, INFO, $"After 1. AddValueToNodeSectionFromDictionary: {sw.Elapsed}");

            this.AddValueToNodeSectionFromDictionary(m_toReplaceSection, "SECTION");
            WriteErrorMessage(errorLogger, INFO, $"AddValueToNodeSectionFromDictionary SECTION: {sw.Elapsed}");

            WriteErrorMessage(errorLogger, INFO, $"After 2. AddValueToNodeSectionFromDictionary: {sw.Elapsed}");

            // Only for the exact schema type in ISYBAU2006: section, node and node-part sort
            // orders are renumbered from 1.
            if (fileName.SchemaType == ISYBAU2006)
            {
                this.ResetSortOrderSection();
                this.ResetSortOrderNode();
                this.ResetSortOrderNodeParts();
            }

            // Case-insensitive prefix test on the schema type, combined with a configuration
            // switch; sections inspected against the flow then have their end nodes swapped.
            if (fileName.SchemaType.ToLowerInvariant().StartsWith(MIRACULIX) && configInfo.MiraculixImportInvertNodesWhenAgainstTheFlow)
            {
                this.InvertNodesForInspectionWithAgainstFlowInspection();
            }

            // Order inside this block matters: observations are renumbered first, so sort order 1
            // marks the smallest distance or depth; INC media rows are pulled out next; only then
            // are the remaining media rows moved onto the first observation.
            if (configInfo.ImportInspections)
            {
                ResetSortOrderOberservation(m_dataSetUser);
                WriteErrorMessage(errorLogger, INFO, $"ResetSortOrderOberservation: {sw.Elapsed}");

                fileName.InclinationFiles = this.GetAndRemoveInclinationData();
                WriteErrorMessage(errorLogger, INFO, $"GetAndRemoveInclinationData: {sw.Elapsed}");

                AddVideoFileToFirstObservation(m_dataSetUser);
                WriteErrorMessage(errorLogger, INFO, $"AddVideoFileToFirstObservation: {sw.Elapsed}");
            }

            // Runs on the media rows whether or not inspections are imported; it only renumbers
            // repeated PI1 types.
            this.CorrectMediaType(m_dataSetUser);

            // Rewrites each listed key column, and meta _PK columns when merging into an existing
            // database, through m_toReplaceGuid. The project, job, duplicate and existing-database
            // mappings are all added before this point, as they need to be.
            this.FillUserFieldsWithSpecificValues(errorLogger);
            this.FillMetaFieldsWithSpecificValues(errorLogger);
            WriteErrorMessage(errorLogger, INFO, $"After FillUserFieldsWithSpecificValues: {sw.Elapsed}");

            // Defaults are applied after the rewrite, so the project and tech-assist keys set here
            // from m_prkPk and m_teaPk do not pass through m_toReplaceGuid.
            this.FillUserFieldsWithStandardValue(fileName, configInfo, dbConProperties);
            WriteErrorMessage(errorLogger, INFO, $"FillUserFieldsWithStandardValue: {sw.Elapsed}");

            this.FillMetaFieldsWithStandardValue();
            WriteErrorMessage(errorLogger, INFO, $"FillMetaFieldsWithStandardValue: {sw.Elapsed}");

            // IgnoreMedia empties both media tables; otherwise, with inspections imported, each
            // media row gets a mapping entry with its new name or directory, handed back on
            // fileName.
            if (configInfo.MediaFilesSettings == MediaFilesOptions.IgnoreMedia)
            {
                this.ClearMediaFilesTable();
            }
            else if (configInfo.ImportInspections)
            {
                fileName.OldNewMediaFileName = this.RenameObsOmmFiles(configInfo);
                WriteErrorMessage(errorLogger, INFO, $"RenameObsOmmFiles: {sw.Elapsed}");
            }

            // Runs after the key rewrite, so PX rows that pointed at two participants or jobs
            // later merged into one now carry equal values and are removed as duplicates.
            DeleteDublicatedPxValuesOnPx(m_dataSetUser, "PROJECTPX", "PPX");
            DeleteDublicatedPxValuesOnPx(m_dataSetUser, "JOBPX", "JPX");
            this.ChangePxTables(m_dataSetUser);
            WriteErrorMessage(errorLogger, INFO, $"DeleteDublicatedPxValuesOnPx: {sw.Elapsed}");

            WriteErrorMessage(errorLogger, INFO, $"ReplaceSpaceInKey: {sw.Elapsed}");
            // The file-standard length is set first; SetSectionLengthIfMissing then fills only
            // sections whose OBJ_Length is still empty, from their observations' distances.
            this.SetSectionLengthForCiti(fileName);
            this.SetSectionLengthIfMissing();
            WriteErrorMessage(errorLogger, INFO, $"Add Length to OBJ_Length: {sw.Elapsed}");

            // FillStandard has already replaced a StandardName equal to either of these strings
            // with configInfo.CatalogName, so this test sees whatever value StandardName holds
            // after that step.
            if (configInfo.StandardName.Equals("Miraculix") || configInfo.StandardName.Equals("MiraculixEncrypted"))
            {
                MiraculixExtras.SetInspectionInspectedLengthIfMissing(m_dataSetUser);
                WriteErrorMessage(errorLogger, INFO, $"Set missing INS_InspectedLength: {sw.Elapsed}");

                MiraculixExtras.SetObservationDistanceToGoIfMissing(m_dataSetUser);
                WriteErrorMessage(errorLogger, INFO, $"Set missing OBS_DistanceToGo: {sw.Elapsed}");
            }

            // Type flags need the INS_Catalog_REF values set by CatalogRefToInspections during
            // SetUsedCatalogForStandard; SECOBS times without a colon are then turned into
            // hh:mm:ss.
            if (configInfo.ImportInspections)
            {
                this.AddCodeTypeFlagsFromCatalog(configInfo, errorLogger);
                WriteErrorMessage(errorLogger, INFO, $"AddCodeTypeFlagsFromCatalog: {sw.Elapsed}");

                this.ConvertSecondsToVideoTime();
                WriteErrorMessage(errorLogger, INFO, $"After ConvertFrameRateToVideoTime: {sw.Elapsed}");
            }

            // Counted last, after defaults and renaming, so filled-in values are part of the
            // number stored in ImportMessage.
            this.CountToImportElements(fileName);
            WriteErrorMessage(errorLogger, INFO, $"After CountToImportElements: {sw.Elapsed}");
            this.UpdateSectionNameForMiraculixUk(configInfo);
            fileName.ImportWcuserData = m_dataSetUser;
            fileName.ImportWcmetaData = m_dataSetMeta;
            // The project key read by ReadUserDataSetForDoublicatedKeys, as text; the text of
            // Guid.Empty if no PROJECT row was read.
            configInfo.TransExport = Convert.ToString(m_prkPk, CultureInfo.InvariantCulture);
            return true;
        }

        private void ChangePxTables(DataSet dataSetUser)
        {
            var projectPxChanger = new ProjectPxChanger();
            projectPxChanger.Change(dataSetUser);
        }

        /// <summary>
        /// Only for the file standard named in the check below: each section's OBJ_Length becomes
        /// the largest INS_InspectedLength among its SECINSP rows, compared as stored values and
        /// written as text. A section with no inspection keeps its length.
        /// </summary>
        private void SetSectionLengthForCiti(FileName fileName)
        {
            if (!"Citi".Equals(fileName.FileStandard))
            {
                return;
            }

            foreach (DataRow dataRow in m_dataSetUser.Tables[Section.TABLE_NAME].Rows)
            {
                string sectionPK = dataRow["OBJ_PK"].ToString();
                var rows = m_dataSetUser.Tables[SecInspection.TABLE_NAME].AsEnumerable().Where(inspection => inspection["INS_Section_FK"].ToString().Equals(sectionPK));
                if (rows.Count() != 0)
                {
                    string max = rows.Max(inspection => inspection["INS_InspectedLength"]).ToString();
                    dataRow["OBJ_Length"] = max;
                }
            }
        }

        /// <summary>
        /// Numbers rows 1, 2, 3 and so on in current table order, replacing any sort order from the
        /// file; ResetSortOrderNode does the same for nodes.
        /// </summary>
        private void ResetSortOrderSection()
        {
            int i = 1;
            foreach (DataRow row in m_dataSetUser.Tables[Section.TABLE_NAME].Rows)
            {
                row["OBJ_SortOrder"] = i++;
            }
        }

        private void ResetSortOrderNode()
        {
            int i = 1;
            foreach (DataRow row in m_dataSetUser.Tables[Node.TABLE_NAME].Rows)
            {
                row["OBJ_SortOrder"] = i++;
            }
        }

        /// <summary>
        /// Only for a standard name containing the checked text and a first PROJECT row whose
        /// PRJ_Country is UK: each SEC section's OBJ_Key becomes its from-node's OBJ_Key followed
        /// by OBJ_PLRSuffix, so node MH01 with suffix X gives MH01X. Sections whose from-node is
        /// not found keep their key.
        /// </summary>
        private void UpdateSectionNameForMiraculixUk(ConfigInfo configInfo)
        {
            var prjData = m_dataSetUser.Tables["PROJECT"].Select().FirstOrDefault();
            if (prjData == null)
            {
                return;
            }

            string projectKey = prjData["PRJ_Country"].ToString();
            if (!configInfo.StandardName.Contains("Miraculix") || projectKey != "UK")
            {
                return;
            }

            var rows = m_dataSetUser.Tables["SECTION"].Select("OBJ_Type = 'SEC'");
            foreach (var row in rows)
            {
                string plrSufix = row["OBJ_PLRSuffix"].ToString();
                string fromNode = row["OBJ_FromNode_REF"].ToString();
                var fromNodeRow = m_dataSetUser.Tables["NODE"].Select("OBJ_PK='" + fromNode + "'").FirstOrDefault();
                if (fromNodeRow == null)
                {
                    continue;
                }

                var objKey = $"{fromNodeRow["OBJ_Key"]}{plrSufix}";
                row["OBJ_Key"] = objKey;
            }
        }

        /// <summary>
        /// Groups PI1 media rows by observation and renumbers repeats in table order: four PI1 rows
        /// on one observation become PI1, PI2, PI3, PI4. A single PI1 row is left alone, and the
        /// loop stops at PI6, so a seventh or later row keeps PI1. OMM_Type and OMM_Observation_FK
        /// are cast directly, so neither may be DBNull.
        /// </summary>
        private void CorrectMediaType(DataSet db)
        {
            var map = new Dictionary<Guid, List<DataRow>>();
            foreach (DataRow dataRow in db.Tables["SECOBSMM"].Rows)
            {
                string type = (string)dataRow["OMM_Type"];
                Guid foreignKey = (Guid)dataRow["OMM_Observation_FK"];
                if (type != "PI1")
                {
                    continue;
                }

                if (!map.TryGetValue(foreignKey, out List<DataRow> dataRows))
                {
                    dataRows = new List<DataRow>();
                    map[foreignKey] = dataRows;
                }

                dataRows.Add(dataRow);
            }

            foreach (List<DataRow> rows in map.Values)
            {
                if (rows.Count == 1)
                {
                    continue;
                }

                for (int i = 1; i < rows.Count && i <= 5; i++)
                {
                    rows[i]["OMM_Type"] = $"PI{i + 1}";
                }
            }
        }

        /// <summary>
        /// A schema failure returns false at once. A later failure clears the result, but the
        /// remaining steps still run so every problem is logged. configInfo.ErrorMessage keeps
        /// the last failure. A read failure inside
        /// CheckToImportData is rethrown instead of returned.
        /// </summary>
        private bool LoadToImportData(FileName fileName, ConfigInfo configInfo, ErrorLogger errorLogger, bool dataLoadsuccessful, bool existingMeta, DataSet existingMetaData)
        {
            try
            {
                // Both schemas are tried before returning, so each failure is logged and
                // ErrorMessage ends with the meta failure if both fail.
                m_dataSetUser.ReadXmlSchema(configInfo.ImportSchemaFile);
            }
            catch (Exception exception)
            {
                dataLoadsuccessful = false;
                configInfo.ErrorMessage = $"Could not load user schema file: {exception.Message}";
                WriteErrorMessage(errorLogger, ERROR, exception.Message);
            }

            try
            {
                m_dataSetMeta.ReadXmlSchema(configInfo.ImportMetaSchema);
            }
            catch (Exception exception)
            {
                dataLoadsuccessful = false;
                configInfo.ErrorMessage = $"Could not load meta schema file: {exception.Message}";
                WriteErrorMessage(errorLogger, ERROR, exception.Message);
            }

            if (!dataLoadsuccessful)
            {
                return false;
            }

            var sw = new Stopwatch();
            sw.Start();

            WriteErrorMessage(errorLogger, INFO, " !-- Start CheckToImportData -----------------------------------------------" + sw.Elapsed);
            // Each temp file is read without a schema, bad values are cleared and logged, and the
            // file is rewritten before the typed read below.
            CheckToImportData(fileName.TmpDataFilename, m_dataSetUser, errorLogger);
            WriteErrorMessage(errorLogger, INFO, " !-- CheckToImportData User -----------------------------------------------" + sw.Elapsed);
            CheckToImportData(fileName.TmpMetaDataFilename, m_dataSetMeta, errorLogger);
            WriteErrorMessage(errorLogger, INFO, " !-- Start CheckToImportData Meta-----------------------------------------------" + sw.Elapsed);
            sw.Stop();

            // Column types outside the listed set become string before any rows are loaded.
            CreateUserSchemaTemplate(m_dataSetMeta);
            CreateUserSchemaTemplate(m_dataSetUser);

            // The key-column lists and copy tables depend only on the schema, so they are built
            // before the data read.
            this.CreateUserTableToReplaceValue();
            this.CreateMetaTableToReplaceValue(existingMeta);
            this.CreateNodeSectionTableForReplacement();

            try
            {
                m_dataSetUser.ReadXmlDoubleSafe(fileName.TmpDataFilename);
            }
            catch (Exception ex)
            {
                // On a failed read only the first error row of each table with errors is logged,
                // followed by the exception message.
                foreach (DataTable dataTable in m_dataSetUser.Tables)
                {
                    if (!dataTable.HasErrors)
                    {
                        continue;
                    }

                    DataRow[] dataRow = dataTable.GetErrors();
                    if (dataRow.Any())
                    {
                        WriteErrorMessage(errorLogger, ERROR, dataRow[0].RowError);
                    }
                }

                dataLoadsuccessful = false;
                configInfo.ErrorMessage = $"Could not load user data file: {ex.Message}";
                WriteErrorMessage(errorLogger, ERROR, ex.Message);
            }

            try
            {
                m_dataSetMeta.ReadXmlDoubleSafe(fileName.TmpMetaDataFilename);
            }
            catch (Exception ex)
            {
                dataLoadsuccessful = false;
                configInfo.ErrorMessage = $"Could not load meta data file: {ex.Message}";
                WriteErrorMessage(errorLogger, ERROR, ex.Message);
            }

            // Existing-database mappings go into m_toReplaceGuid before any duplicate scan, so the
            // scans' ContainsKey checks leave them in place.
            if (existingMeta)
            {
                this.GetPrimaryKeysForExistingDatabase(existingMetaData);
            }

            return dataLoadsuccessful;
        }

        /// <summary>
        /// Collects the distinct JOB_Number values in table order, writing 01 into blank ones
        /// first, and passes them on. Two jobs numbered 01 and one blank job give the list [01].
        /// </summary>
        private void SetUsedCatalogForStandard(ConfigInfo configInfo, FileName fileName, ErrorLogger errorLogger)
        {
            var numbers = new List<string>();

            for (int i = 0; i < m_dataSetUser.Tables["JOB"].Rows.Count; i++)
            {
                if (string.IsNullOrEmpty(m_dataSetUser.Tables["JOB"].Rows[i]["JOB_Number"].ToString()))
                {
                    m_dataSetUser.Tables["JOB"].Rows[i]["JOB_Number"] = $"{"01"}";
                }

                string currentNumber = m_dataSetUser.Tables["JOB"].Rows[i]["JOB_Number"].ToString();
                if (!numbers.Contains(currentNumber))
                {
                    numbers.Add(currentNumber);
                }
            }

            this.GetStandardPerJob(configInfo, fileName, numbers, errorLogger);
        }

        /// <summary>
        /// For each job number, gathers the non-empty JOB_DefStandard values; with exactly one
        /// known, jobs of that number with an empty standard take it, and with none the configured
        /// default key is used. The list lives outside the loop, so it grows: numbers 01 with
        /// standard A and 02 with B call FillStandard for A, then for A and B. Inspections get
        /// their catalogs once all numbers are done.
        /// </summary>
        private void GetStandardPerJob(ConfigInfo configInfo, FileName fileName, IEnumerable<string> numbers, ErrorLogger errorLogger)
        {
            var standard = new List<string>();

            foreach (string number in numbers)
            {
                // In a DataColumn expression a comparison with a null value is not true, so jobs
                // whose JOB_DefStandard is null match neither this select nor the empty-standard
                // one below.
                var jobsWithStand = m_dataSetUser.Tables["JOB"].Select("JOB_Number = '" + number + "' and JOB_DefStandard <> ''");
                foreach (var jobRow in jobsWithStand)
                {
                    if (!standard.Contains(jobRow["JOB_DefStandard"].ToString()))
                    {
                        standard.Add(jobRow["JOB_DefStandard"].ToString());
                    }
                }

                var jobsWithoutStand = m_dataSetUser.Tables["JOB"].Select("JOB_Number = '" + number + "' and JOB_DefStandard = ''");

                if (standard.Count.Equals(1))
                {
                    foreach (var jobWithoutStand in jobsWithoutStand)
                    {
                        jobWithoutStand["JOB_DefStandard"] = standard[0];
                    }
                }
                else if (standard.Count.Equals(0))
                {
                    // The default key is added to the list but not written into JOB_DefStandard;
                    // FillStandard still reaches catalog-less jobs through its fallback select.
                    standard.Add(GetDefaultKey(configInfo, errorLogger));
                }

                foreach (string geStand in standard)
                {
                    this.FillStandard(configInfo, fileName, geStand);
                }
            }

            this.CatalogRefToInspections();
        }

        /// <summary>
        /// Looks for a catalog row marked default 1 whose customType equals the upper-case catalog
        /// name, then falls back to one whose Standard equals the catalog name as given. With
        /// several matches the last row's key wins. No match logs an error, sets
        /// configInfo.ErrorMessage and returns an empty string.
        /// </summary>
        private static string GetDefaultKey(ConfigInfo configInfo, ErrorLogger errorLogger)
        {
            string defKey = string.Empty;
            IEnumerable<DataRow> result = configInfo.Catalogs.AsEnumerable().Where(cat => cat.Field<string>("customType").Equals(configInfo.CatalogName.ToUpperInvariant()) && cat.Field<string>("default").Equals("1"));

            if (!result.Any())
            {
                result = configInfo.Catalogs.AsEnumerable().Where(cat => cat.Field<string>("Standard").Equals(configInfo.CatalogName) && cat.Field<string>("default").Equals("1"));
            }

            foreach (DataRow dataRow in result)
            {
                defKey = dataRow["key"].ToString();
            }

            if (string.IsNullOrEmpty(defKey))
            {
                configInfo.ErrorMessage = $"Could not add a default catalog: '{configInfo.CatalogName}'";
                WriteErrorMessage(errorLogger, ERROR, configInfo.ErrorMessage);
            }

            return defKey;
        }

        /// <summary>
        /// Uses only the first catalog row found for the standard. Throws unless
        /// fileName.VxTemplate, or else the configured default template, holds a template key. A
        /// value that is not a GUID throws a FormatException.
        /// </summary>
        private void FillStandard(ConfigInfo configInfo, FileName fileName, string standard)
        {
            var defSecCat = Guid.Empty;
            var defLatCat = Guid.Empty;
            var defNodCat = Guid.Empty;

            // The file's template, else the configured default (as FillUserFieldsWithStandardValue takes it)
            if (string.IsNullOrEmpty(fileName.VxTemplate)) fileName.VxTemplate = configInfo.DefaultValvaRiaVxTemplate;
            Guid defaultTemplateKey = string.IsNullOrEmpty(fileName.VxTemplate) ? Guid.Empty : new Guid(fileName.VxTemplate);

            var defSecTpl = defaultTemplateKey;
            var defLatTpl = defaultTemplateKey;
            var defNodTpl = defaultTemplateKey;

            // StandardName is overwritten with the catalog name, so the catalog select below and
            // later StandardName checks in the import see the catalog name.
            if (IsMiraculixOrMiraculixEncrypted(configInfo))
            {
                configInfo.StandardName = configInfo.CatalogName;
            }

            if (configInfo.StandardName.Equals("Citi"))
            {
                configInfo.StandardName = configInfo.CatalogName;
            }

            // Matches catalog rows on both Standard and key; with no match the three catalog GUIDs
            // stay Guid.Empty and the public properties keep earlier values, yet the jobs below
            // still receive the template keys.
            DataRow[] rows = configInfo.Catalogs.Select("Standard = '" + configInfo.StandardName + "' and key = '" + standard + "'");
            foreach (DataRow dataRow in rows)
            {
                defSecCat = new Guid((string)dataRow["sec"]);
                defLatCat = new Guid((string)dataRow["lat"]);
                defNodCat = new Guid((string)dataRow["nod"]);

                this.StandardCountry = dataRow["country"].ToString();
                this.CustomType = dataRow["customType"].ToString();
                this.BaseType = dataRow["baseType"].ToString();

                this.SecCatalog = defSecCat;
                this.SecTemplate = defSecTpl;
                this.LatCatalog = defLatCat;
                this.LatTemplate = defLatTpl;
                this.NodCatalog = defNodCat;
                this.NodTemplate = defNodTpl;
                break;
            }

            if (defSecTpl == Guid.Empty || defNodTpl == Guid.Empty)
            {
                throw new Exception("Vx template not found. Check your template table.");
            }

            // Jobs with this standard and no catalog references are filled; if none qualify, every
            // job without catalog references is filled, whatever its standard. Once filled, a
            // job's references are no longer null, so a later call for another standard passes
            // over it.
            DataRow[] jobRows = m_dataSetUser.Tables["JOB"].Select("JOB_DefStandard = '" + standard + "' and (JOB_DefSectionCat_REF is null and JOB_DefLateralCat_REF is null and JOB_DefNodeCat_REF is null)");
            if (jobRows.Length == 0)
            {
                jobRows = m_dataSetUser.Tables["JOB"].Select("JOB_DefSectionCat_REF is null and JOB_DefLateralCat_REF is null and JOB_DefNodeCat_REF is null");
            }

            foreach (DataRow dataRow in jobRows)
            {
                dataRow["JOB_DefSectionCat_REF"] = defSecCat;
                dataRow["JOB_DefLateralCat_REF"] = defLatCat;
                dataRow["JOB_DefNodeCat_REF"] = defNodCat;
                dataRow["JOB_DefSectionTpl_REF"] = defSecTpl;
                dataRow["JOB_DefLateralTpl_REF"] = defLatTpl;
                dataRow["JOB_DefNodeTpl_REF"] = defNodTpl;
            }
        }

        private static bool IsMiraculixOrMiraculixEncrypted(ConfigInfo configInfo)
        {
            return configInfo.StandardName.Equals("Miraculix") || configInfo.StandardName.Equals("MiraculixEncrypted");
        }

        /// <summary>
        /// Sets INS_Catalog_REF on every inspection from its job: node inspections take
        /// JOB_DefNodeCat_REF, section inspections take JOB_DefSectionCat_REF or
        /// JOB_DefLateralCat_REF by the section's OBJ_Type SEC or LAT. A node inspection whose job
        /// is not found gets an empty string; a section inspection of another or no type is left
        /// unchanged.
        /// </summary>
        private void CatalogRefToInspections()
        {
            var list = new List<string> { "NODINSP", "SECINSP" };
            foreach (var name in list)
            {
                for (int i = 0; i < m_dataSetUser.Tables[name].Rows.Count; i++)
                {
                    string job = m_dataSetUser.Tables[name].Rows[i]["INS_Job_FK"].ToString();
                    if (name.Equals("NODINSP"))
                    {
                        string nodDefault = string.Empty;
                        foreach (DataRow dataRow in m_dataSetUser.Tables["JOB"].Select("JOB_PK ='" + job + "'"))
                        {
                            nodDefault = dataRow["JOB_DefNodeCat_REF"].ToString();
                        }

                        m_dataSetUser.Tables[name].Rows[i]["INS_Catalog_REF"] = nodDefault;
                    }

                    if (name.Equals("SECINSP"))
                    {
                        string section = m_dataSetUser.Tables[name].Rows[i]["INS_Section_FK"].ToString();
                        string sectionType = string.Empty;
                        foreach (DataRow dataRow in m_dataSetUser.Tables["SECTION"].Select("OBJ_PK ='" + section + "'"))
                        {
                            sectionType = dataRow["OBJ_Type"].ToString();
                        }

                        if (sectionType.Equals("SEC"))
                        {
                            foreach (DataRow dataRow in m_dataSetUser.Tables["JOB"].Select("JOB_PK ='" + job + "'"))
                            {
                                m_dataSetUser.Tables[name].Rows[i]["INS_Catalog_REF"] = dataRow["JOB_DefSectionCat_REF"].ToString();
                            }
                        }
                        else if (sectionType.Equals("LAT"))
                        {
                            foreach (DataRow dataRow in m_dataSetUser.Tables["JOB"].Select("JOB_PK ='" + job + "'"))
                            {
                                m_dataSetUser.Tables[name].Rows[i]["INS_Catalog_REF"] = dataRow["JOB_DefLateralCat_REF"].ToString();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The catalog helper is prepared again only when the catalog key differs from the previous
        /// observation's, so runs of observations on one catalog load it once. Nothing is set when
        /// TORLATIXCommon.Application.Environment is null, the inspection has no catalog or the
        /// observation has no op code.
        /// </summary>
        private void AddCodeTypeFlagsFromCatalog(ConfigInfo configInfo, ErrorLogger errorLogger)
        {
            var list = new List<string> { "SECOBS", "NODOBS" };
            string catKeyCache = string.Empty;
            var carKey = new CatalogHelperRelation();

            foreach (var name in list)
            {
                for (int i = 0; i < m_dataSetUser.Tables[name].Rows.Count; i++)
                {
                    string inspectionKey = m_dataSetUser.Tables[name].Rows[i]["OBS_Inspection_FK"].ToString();
                    // SECOBS leads to SECINSP and NODOBS to NODINSP through the first three
                    // letters; with no matching inspection usedCatalog stays empty and the row is
                    // skipped.
                    DataRow[] insDr = m_dataSetUser.Tables[name.Substring(0, 3) + "INSP"].Select("INS_PK='" + inspectionKey + "'");
                    string usedCatalog = string.Empty;

                    foreach (DataRow dataRow in insDr)
                    {
                        usedCatalog = dataRow["INS_Catalog_REF"].ToString();
                    }

                    string opCode = m_dataSetUser.Tables[name].Rows[i]["OBS_OpCode"].ToString();
                    if (TORLATIXCommon.Application.Environment != null && !string.IsNullOrEmpty(usedCatalog) && !string.IsNullOrEmpty(opCode))
                    {
                        string catKey = carKey.GetCatalogKey(usedCatalog, configInfo);

                        // catKeyCache spans both tables, so the switch from the last SECOBS row to
                        // the first NODOBS row reuses the prepared helper when both use the same
                        // catalog key.
                        if (catKey.Equals(catKeyCache) == false)
                        {
                            carKey.PrepareCatalogHelper(catKey, false);
                            catKeyCache = catKey;
                        }

                        this.SetTypeFlagsAndCodeRef(configInfo, errorLogger, usedCatalog, opCode, name, i, catKey);
                    }
                }
            }
        }

        /// <summary>
        /// Looks the op code up in the catalog loaded for usedCatalog, preferring CharExtByCode's
        /// result over BaseCodeByCode's, stores its TypeFlags as a long, and fills OBS_Code_REF
        /// only when it is DBNull, so a code reference from the file is kept. An unknown code sets
        /// configInfo.Warnings; any exception, such as usedCatalog not being a loaded catalog, is
        /// logged with ErrorMessage set and the caller's loop moves on.
        /// </summary>
        private void SetTypeFlagsAndCodeRef(ConfigInfo configInfo, ErrorLogger errorLogger, string usedCatalog, string opCode, string tableName, int i, string catKey)
        {
            try
            {
                var charExt = CatalogHelper.LoadedCatalogs[new Guid(usedCatalog)].Catalog.CharExtByCode(opCode);
                var baseCode = CatalogHelper.LoadedCatalogs[new Guid(usedCatalog)].Catalog.BaseCodeByCode(opCode);

                if (charExt != null)
                {
                    m_dataSetUser.Tables[tableName].Rows[i]["OBS_CodeTypeFlags"] = Convert.ToInt64(charExt.TypeFlags);
                    if (m_dataSetUser.Tables[tableName].Rows[i]["OBS_Code_REF"] == DBNull.Value)
                    {
                        m_dataSetUser.Tables[tableName].Rows[i]["OBS_Code_REF"] = charExt.Key;
                    }
                }
                else if (baseCode != null)
                {
                    m_dataSetUser.Tables[tableName].Rows[i]["OBS_CodeTypeFlags"] = Convert.ToInt64(baseCode.TypeFlags);
                    if (m_dataSetUser.Tables[tableName].Rows[i]["OBS_Code_REF"] == DBNull.Value)
                    {
                        m_dataSetUser.Tables[tableName].Rows[i]["OBS_Code_REF"] = baseCode.Key;
                    }
                }
                else
                {
                    configInfo.Warnings = true;
                    WriteErrorMessage(errorLogger, WARNINGS, $"TypeFlag '{opCode}' unknown in this catalog {catKey}");
                }
            }
            catch (Exception exception)
            {
                configInfo.ErrorMessage = $"TypeFlag '{opCode}' exception in this catalog {catKey}";
                WriteErrorMessage(errorLogger, ERROR, configInfo.ErrorMessage + "; " + exception.Message);
            }
        }

        /// <summary>
        /// Only SECOBS rows; values already holding a colon are kept as they are, and any other
        /// value is replaced by GetVideoFormat's result, which is null for empty text or text that
        /// is not a whole number.
        /// </summary>
        private void ConvertSecondsToVideoTime()
        {
            for (int i = 0; i < m_dataSetUser.Tables["SECOBS"].Rows.Count; i++)
            {
                string seconds = m_dataSetUser.Tables["SECOBS"].Rows[i]["OBS_TimeCtr"].ToString();
                if (!seconds.Contains(":"))
                {
                    m_dataSetUser.Tables["SECOBS"].Rows[i]["OBS_TimeCtr"] = this.GetVideoFormat(seconds);
                }
            }
        }

        /// <summary>
        /// Example: 3725 gives hours 3725 / 3600 = 1, shown 01; minutes 3725 / 60 = 62, mod 60 = 2,
        /// shown 02; seconds 3725 mod 60 = 5, shown 05; result 01:02:05.
        /// </summary>
        private string GetVideoFormat(string secondsAsString)
        {
            int result;
            if (!string.IsNullOrEmpty(secondsAsString) && int.TryParse(secondsAsString, out result))
            {
                string hours = this.GetHoursFromSeconds(result, 3600);
                string minutes = this.GetMinutesFromSeconds(result, 60);
                string seconds = this.GetSecondsFromSeconds(result);
                return $"{hours}:{minutes}:{seconds}";
            }

            return null;
        }

        /// <summary>
        /// Hours wrap at 24: 90000 seconds is 25 hours and gives 01. Single digits are zero-padded
        /// to two.
        /// </summary>
        private string GetHoursFromSeconds(int seconds, int divisor)
        {
            int hours = seconds / divisor;
            hours %= 24;
            if (hours.ToString(CultureInfo.InvariantCulture).Length < 2)
            {
                return hours.ToString("D2");
            }

            return hours.ToString(CultureInfo.InvariantCulture);
        }

        private string GetMinutesFromSeconds(int seconds, int divisor)
        {
            int minutes = seconds / divisor;
            minutes %= 60;
            if (minutes.ToString(CultureInfo.InvariantCulture).Length < 2)
            {
                return minutes.ToString("D2");
            }

            return minutes.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Keeps the remainder within a minute, zero-padded to two digits, so 125 gives 05.
        /// </summary>
        private string GetSecondsFromSeconds(int seconds)
        {
            int s = seconds % 60;
            if (s.ToString(CultureInfo.InvariantCulture).Length < 2)
            {
                return s.ToString("D2");
            }

            if (s.ToString(CultureInfo.InvariantCulture).Length > 2)
            {
                return s.ToString(CultureInfo.InvariantCulture).Substring(0, 2);
            }

            return s.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Media rows whose OMM_Observation_FK holds an inspection key are moved onto that
        /// inspection's observation with OBS_SortOrder 1. For section media a matching inspection
        /// without such an observation throws; for node media a new NODOBS row with sort order 1 is
        /// created to take the file. Rows whose key matches no inspection are left alone.
        /// </summary>
        private static void AddVideoFileToFirstObservation(DataSet dataSet)
        {
            for (int i = 0; i < dataSet.Tables["SECOBSMM"].Rows.Count; i++)
            {
                string inspection = dataSet.Tables["SECOBSMM"].Rows[i]["OMM_Observation_FK"].ToString();
                DataRow[] rows = dataSet.Tables["SECINSP"].Select("INS_PK='" + inspection + "'");

                if (rows.Length == 0)
                {
                    continue;
                }

                // Relies on ResetSortOrderOberservation having numbered the observations from 1
                // just before this call.
                if (rows
                    .Select(dataRow => dataRow["INS_PK"].ToString())
                    .Select(inspId => dataSet.Tables["SECOBS"].Select("OBS_Inspection_FK='" + inspId + "' and OBS_SortOrder = '1'"))
                    .SelectMany(dr2 => dr2).Count() == 0)
                {
                    throw new Exception($"Error in AddVideoFileToFirstObservation method: No observations for inspections");
                }

                // With several observations of sort order 1 the last one's OBS_PK is the one left
                // in the media row.
                foreach (DataRow dataRow2 in rows
                .Select(dataRow => dataRow["INS_PK"].ToString())
                .Select(inspId => dataSet.Tables["SECOBS"].Select("OBS_Inspection_FK='" + inspId + "' and OBS_SortOrder = '1'"))
                .SelectMany(dr2 => dr2))
                {
                    dataSet.Tables["SECOBSMM"].Rows[i]["OMM_Observation_FK"] = $"{dataRow2["OBS_PK"]}";
                }
            }

            for (int l = 0; l < dataSet.Tables["NODOBSMM"].Rows.Count; l++)
            {
                string inspection = dataSet.Tables["NODOBSMM"].Rows[l]["OMM_Observation_FK"].ToString();

                if (dataSet.Tables["NODINSP"].Select("INS_PK='" + inspection + "'").Length == 0)
                {
                    continue;
                }

                // A NODINSP without a first observation gets a placeholder observation holding
                // only a new key, the inspection key and sort order 1, so the node media row has
                // something to attach to.
                if (dataSet.Tables["NODOBS"].Select("OBS_Inspection_FK='" + inspection + "' and OBS_SortOrder = '1'").FirstOrDefault() == null)
                {
                    var newRow = dataSet.Tables["NODOBS"].NewRow();
                    var key = Guid.NewGuid();
                    newRow["OBS_PK"] = key;
                    newRow["OBS_Inspection_FK"] = inspection;
                    newRow["OBS_SortOrder"] = 1;

                    dataSet.Tables["NODOBS"].Rows.Add(newRow);
                }

                //Select first observation which is appeared
                dataSet.Tables["NODOBSMM"].Rows[l]["OMM_Observation_FK"] = dataSet.Tables["NODOBS"].Select("OBS_Inspection_FK='" + inspection + "' and OBS_SortOrder = '1'").FirstOrDefault()["OBS_PK"];
            }
        }

        /// <summary>
        /// Deletes rows whose condition column is empty or a single NUL character. A table of zero
        /// or one row is left as is, even if that row is empty. Stepping i back relies on Delete
        /// removing a newly added row from Rows, which keeps the index on the next row.
        /// </summary>
        private void DeleteEmptyObservationSecObsEntries(DataSet dataSet, string table, string tableCondi)
        {
            if (dataSet.Tables[table].Rows.Count <= 1)
            {
                return;
            }

            for (int i = 0; i < dataSet.Tables[table].Rows.Count; i++)
            {
                string tableValue = dataSet.Tables[table].Rows[i][tableCondi].ToString();
                if (string.IsNullOrEmpty(tableValue) || tableValue == "\0")
                {
                    dataSet.Tables[table].Rows[i].Delete();
                    i--;
                }
            }
        }

        /// <summary>
        /// Keeps the first row for each job number, compared case-insensitively, and deletes later
        /// ones after mapping their JOB_PK to the kept row's PK. Example: rows A 01, B 01, C ab, D
        /// AB: B maps to A and D to C, and only A and C remain.
        /// </summary>
        private void DeleteNotNecessaryJobTableEnteries(DataSet dataSet, string table, string tablePk, string tableCondi)
        {
            var valuesOfPk = new Dictionary<string, string>();

            if (dataSet.Tables[table].Rows.Count <= 1)
            {
                return;
            }

            for (int i = 0; i < dataSet.Tables[table].Rows.Count; i++)
            {
                if (!valuesOfPk.ContainsValue(dataSet.Tables[table].Rows[i][tableCondi].ToString().ToUpperInvariant()))
                {
                    valuesOfPk.Add(dataSet.Tables[table].Rows[i][tablePk].ToString(), dataSet.Tables[table].Rows[i][tableCondi].ToString().ToUpperInvariant());
                }
                else
                {
                    string oldPk = string.Empty;
                    if (valuesOfPk.ContainsValue(dataSet.Tables[table].Rows[i][tableCondi].ToString().ToUpperInvariant()))
                    {
                        oldPk = valuesOfPk.FirstOrDefault(x => x.Value == dataSet.Tables[table].Rows[i][tableCondi].ToString().ToUpperInvariant()).Key;
                    }

                    var newKeyGuid = new Guid(dataSet.Tables[table].Rows[i][tablePk].ToString());

                    // A PK already mapped, for instance by ReadUserDataSetForDoublicatedKeys,
                    // keeps its earlier target; the row is deleted either way.
                    if (!m_toReplaceGuid.ContainsKey(newKeyGuid))
                    {
                        var toReplaceGuid = new Guid(oldPk);
                        // Entries that already pointed at the row being deleted are redirected to
                        // the kept key, so no mapping ends at a deleted job: if X mapped to B and
                        // B now maps to A, X is changed to map to A.
                        if (m_toReplaceGuid.ContainsValue(newKeyGuid))
                        {
                            var ok = m_toReplaceGuid.Where(x => x.Value == newKeyGuid).ToList();
                            ok.ForEach(x => m_toReplaceGuid[x.Key] = toReplaceGuid);
                        }

                        m_toReplaceGuid.Add(newKeyGuid, toReplaceGuid);
                    }

                    dataSet.Tables[table].Rows[i].Delete();
                    i--;
                }
            }
        }

        /// <summary>
        /// Keeps the first PROJECT row; every later row's PRJ_PK is mapped to the first one's and
        /// the row deleted. Walking backwards keeps the indexes valid whether or not Delete removes
        /// a row from Rows. PRJ_PK is cast directly, so it must be a non-null Guid.
        /// </summary>
        private void DeleteNotNecessaryProjectTableEnteries(DataSet dataSet)
        {
            DataTable projectTable = dataSet.Tables["PROJECT"];

            if (projectTable.Rows.Count <= 1)
            {
                return;
            }

            var oldGuid = (Guid)projectTable.Rows[0]["PRJ_PK"];

            for (int i = projectTable.Rows.Count - 1; i > 0; i--)
            {
                var newGuid = (Guid)projectTable.Rows[i]["PRJ_PK"];
                if (!m_toReplaceGuid.ContainsKey(newGuid))
                {
                    m_toReplaceGuid.Add(newGuid, oldGuid);
                }

                projectTable.Rows[i].Delete();
            }
        }

        private void ClearMediaFilesTable()
        {
            m_dataSetUser.Tables["SECOBSMM"].Clear();
            m_dataSetUser.Tables["NODOBSMM"].Clear();
        }

        /// <summary>
        /// Builds the table handed back as fileName.OldNewMediaFileName: one row per section and
        /// node media row with element type, OMM type, old and new file name, the path to use and
        /// the original path. SCA rows go to RenameScanExFiles, all other types to
        /// RenamePictureOrVideo.
        /// </summary>
        private DataTable RenameObsOmmFiles(ConfigInfo configInfo)
        {
            var mediaFileName = new DataTable();
            mediaFileName.Columns.Add("type", typeof(string));
            mediaFileName.Columns.Add("ommType", typeof(string));
            mediaFileName.Columns.Add("oldFileName", typeof(string));
            mediaFileName.Columns.Add("newFileName", typeof(string));
            mediaFileName.Columns.Add("filePath", typeof(string));
            mediaFileName.Columns.Add("OriginalFilePathInfo", typeof(string));
            var list = new List<string> { "SECOBSMM", "NODOBSMM" };

            foreach (string name in list)
            {
                string type = GetElementType(name);

                var rows = m_dataSetUser.Tables[name].Rows;

                foreach (DataRow row in rows)
                {
                    if (row["OMM_Type"].ToString() == "SCA")
                    {
                        this.RenameScanExFiles(configInfo, row, type, mediaFileName);
                    }
                    else
                    {
                        this.RenamePictureOrVideo(configInfo, row, type, mediaFileName);
                    }
                }
            }

            return mediaFileName;
        }

        /// <summary>
        /// SCA rows keep their file name and get a new directory name built from the owning object
        /// key with special characters removed plus a new GUID, so key MH-01 gives MH01_ followed
        /// by the GUID. With IgnoreExceptVideo the media row is left unchanged, but the mapping row
        /// is still recorded with the new directory.
        /// </summary>
        private void RenameScanExFiles(ConfigInfo configInfo, DataRow row, string type, DataTable mediaFileName)
        {
            List<string> list = this.GetObjTyp(row["OMM_Observation_FK"].ToString(), type);
            string oldFileName = row["OMM_FileName"].ToString();
            string originalFilePath = Convert.ToString(row["OMM_FilePath"], CultureInfo.InvariantCulture);
            var newDirectoryName = $"{RemoveSpecialCharacters(list[1])}_{Guid.NewGuid()}";
            if (configInfo.MediaFilesSettings != MediaFilesOptions.IgnoreExceptVideo)
            {
                row["OMM_FileName"] = oldFileName;
                row["OMM_FilePath"] = newDirectoryName;
            }

            var newRow = mediaFileName.NewRow();
            newRow["type"] = type;
            newRow["ommType"] = row["OMM_Type"].ToString();
            newRow["oldFileName"] = oldFileName;
            newRow["newFileName"] = oldFileName;
            newRow["filePath"] = newDirectoryName;
            newRow["OriginalFilePathInfo"] = originalFilePath;
            mediaFileName.Rows.Add(newRow);
        }

        /// <summary>
        /// Other media get a new file name: cleaned object key, underscore, new GUID and the
        /// lowercased extension, so key A.1 with file cam.JPG gives A1_ plus the GUID plus .jpg.
        /// OMM_FilePath is cleared on the row in every case, while the old path goes into the
        /// mapping as both filePath and OriginalFilePathInfo.
        /// </summary>
        private void RenamePictureOrVideo(ConfigInfo configInfo, DataRow row, string type, DataTable mediaFileName)
        {
            string oldFileName = row["OMM_FileName"].ToString();
            string extension = Path.GetExtension(row["OMM_FileName"].ToString());

            extension = extension.ToLowerInvariant();

            string guid = Guid.NewGuid().ToString();
            var list = this.GetObjTyp(row["OMM_Observation_FK"].ToString(), type);
            string objType = list[0];

            string newFileName = $"{RemoveSpecialCharacters(list[1])}_{guid}{extension}";

            if (configInfo.MediaFilesSettings != MediaFilesOptions.IgnoreExceptVideo)
            {
                row["OMM_FileName"] = newFileName;
            }

            string origPath = row["OMM_FilePath"].ToString();
            row["OMM_FilePath"] = null;

            var newRow = mediaFileName.NewRow();
            newRow["type"] = type;
            newRow["ommType"] = row["OMM_Type"].ToString();
            newRow["oldFileName"] = oldFileName;
            newRow["newFileName"] = newFileName;
            newRow["filePath"] = origPath;
            newRow["OriginalFilePathInfo"] = origPath;
            mediaFileName.Rows.Add(newRow);
        }

        /// <summary>
        /// Removes each listed character in turn; spaces, letters and digits stay, so MH-01/2
        /// becomes MH012.
        /// </summary>
        private string RemoveSpecialCharacters(string str)
        {
            return new[]
            {
                "{", "}", "|", ":", "\"", "<", ">", "?", "-", "[", "]", "\\", ";", "'", ",", ".", "/",
            }.Aggregate(str, (current, t) => current.Replace(t, string.Empty));
        }

        /// <summary>
        /// Pulls every INC media row out of SECOBSMM and NODOBSMM. For each one whose observation
        /// is found it records the file path, that observation's inspection key and the element
        /// type; the row is deleted whether or not the observation was found. Select returns an
        /// array, so deleting inside the loop does not disturb it.
        /// </summary>
        private DataTable GetAndRemoveInclinationData()
        {
            var inclinationData = new DataTable();
            inclinationData.Columns.Add("incFilePath", typeof(string));
            inclinationData.Columns.Add("incInsFk", typeof(string));
            inclinationData.Columns.Add("incType", typeof(string));

            var list = new List<string> { "SECOBSMM", "NODOBSMM" };
            foreach (string typeName in list)
            {
                string type = GetElementType(typeName);
                foreach (DataRow row in m_dataSetUser.Tables[typeName].Select("OMM_Type ='INC'"))
                {
                    string filePath = row["OMM_FilePath"].ToString();
                    string observationKey = row["OMM_Observation_FK"].ToString();

                    var obsDataRow = m_dataSetUser.Tables[type + "OBS"].Select("OBS_PK ='" + observationKey + "'").FirstOrDefault();
                    if (obsDataRow != null)
                    {
                        string inspectionKey = obsDataRow["OBS_Inspection_FK"].ToString();
                        var newRow = inclinationData.NewRow();
                        newRow["incFilePath"] = filePath;
                        newRow["incInsFk"] = inspectionKey;
                        newRow["incType"] = type;
                        inclinationData.Rows.Add(newRow);
                    }

                    row.Delete();
                }
            }

            return inclinationData;
        }

        /// <summary>
        /// Follows observation to inspection to node or section and returns [OBJ_Type, OBJ_Key] of
        /// the first object found, or null when the observation, inspection or object is missing.
        /// NOD reads INS_Node_FK against NODE, any other type INS_Section_FK against SECTION.
        /// </summary>
        private List<string> GetObjTyp(string obsRef, string type)
        {
            var returnValue = new List<string>();
            var observation = m_dataSetUser.Tables[type + "OBS"].Select("OBS_PK ='" + obsRef + "'").FirstOrDefault();
            if (observation == null)
            {
                return null;
            }

            string inspection = observation["OBS_Inspection_FK"].ToString();

            foreach (DataRow row in m_dataSetUser.Tables[type + "INSP"].Select("INS_PK ='" + inspection + "'"))
            {
                string typeNod = type.Equals("NOD") ? "Node" : "Section";
                string id = row["INS_" + typeNod + "_FK"].ToString();

                DataRow[] dataRow = m_dataSetUser.Tables[typeNod.ToUpperInvariant()].Select(
                    "OBJ_PK ='" + id + "'");

                foreach (DataRow dr in dataRow)
                {
                    var objType = dr["OBJ_Type"].ToString();
                    returnValue.Add(objType);

                    string key = dr["OBJ_Key"].ToString();
                    returnValue.Add(key);

                    return returnValue;
                }
            }

            return null;
        }

        /// <summary>
        /// Keeps the first row for each composite value and deletes later ones. JOBPX values join
        /// participant, type, job and type again; other tables join participant and type. Two JOBPX
        /// rows for one participant and type but different jobs therefore both stay. The dictionary
        /// is keyed by row PK and searched by value.
        /// </summary>
        private static void DeleteDublicatedPxValuesOnPx(DataSet dataSetUser, string tableName, string prefix)
        {
            var dublicatedValues = new Dictionary<string, string>();
            for (int i = 0; i < dataSetUser.Tables[tableName].Rows.Count; i++)
            {
                string key;
                if (tableName == "JOBPX")
                {
                    key = $"{dataSetUser.Tables[tableName].Rows[i][$"{prefix}_Participant_{"REF"}"]}{dataSetUser.Tables[tableName].Rows[i][$"{prefix}_Type"]}";
                    key += $"{dataSetUser.Tables[tableName].Rows[i][$"{prefix}_Job_FK"]}{dataSetUser.Tables[tableName].Rows[i][$"{prefix}_Type"]}";
                }
                else
                {
                    key = $"{dataSetUser.Tables[tableName].Rows[i][$"{prefix}_Participant_{"REF"}"]}{dataSetUser.Tables[tableName].Rows[i][$"{prefix}_Type"]}";
                }

                if (dublicatedValues.ContainsValue(key))
                {
                    dataSetUser.Tables[tableName].Rows[i].Delete();
                    i--;
                }
                else
                {
                    dublicatedValues.Add(dataSetUser.Tables[tableName].Rows[i][$"{prefix}_PK"].ToString(), key);
                }
            }
        }

        /// <summary>
        /// Maps a table name to its element prefix by first letter: SECOBSMM gives SEC, NODOBSMM
        /// gives NOD, a name starting with L gives LS, anything else gives an empty string.
        /// </summary>
        private static string GetElementType(string tableName)
        {
            string type = string.Empty;
            switch (tableName.Substring(0, 1))
            {
                case "S":
                    type = "SEC";
                    break;
                case "L":
                    type = "LS";
                    break;
                case "N":
                    type = "NOD";
                    break;
            }

            return type;
        }

        /// <summary>
        /// Gives the copy tables the same column names, types and order as the user NODE, SECTION
        /// and LS tables. Order matters because back-fill copies cells by position. A table missing
        /// from the user schema leaves its copy table without columns.
        /// </summary>
        private void CreateNodeSectionTableForReplacement()
        {
            m_toReplaceNode = new DataTable("NODE");
            m_toReplaceSection = new DataTable("SECTION");
            m_toReplaceLs = new DataTable("LS");

            if (m_dataSetUser.Tables.Contains("NODE"))
            {
                for (int i = 0; i < m_dataSetUser.Tables["NODE"].Columns.Count; i++)
                {
                    m_toReplaceNode.Columns.Add(m_dataSetUser.Tables["NODE"].Columns[i].ToString(), m_dataSetUser.Tables["NODE"].Columns[i].DataType);
                }
            }

            if (m_dataSetUser.Tables.Contains("SECTION"))
            {
                for (int i = 0; i < m_dataSetUser.Tables["SECTION"].Columns.Count; i++)
                {
                    m_toReplaceSection.Columns.Add(m_dataSetUser.Tables["SECTION"].Columns[i].ToString(), m_dataSetUser.Tables["SECTION"].Columns[i].DataType);
                }
            }

            if (m_dataSetUser.Tables.Contains("LS"))
            {
                for (int i = 0; i < m_dataSetUser.Tables["LS"].Columns.Count; i++)
                {
                    m_toReplaceLs.Columns.Add(m_dataSetUser.Tables["LS"].Columns[i].ToString(), m_dataSetUser.Tables["LS"].Columns[i].DataType);
                }
            }
        }

        /// <summary>
        /// Lists each user column whose last underscore segment is REF or FK, except the two
        /// foreign-reference columns named below. Example: INS_Section_FK has two underscores, its
        /// segment at index 2 is FK, so it is listed; a name without an underscore yields itself as
        /// the segment and is never listed.
        /// </summary>
        private void CreateUserTableToReplaceValue()
        {
            var defaultKeys = new List<string>
            {
                "_REF",
                "_FK",
            };

            this.m_toReplaceUserTable.Columns.Add("TableName", typeof(string));
            this.m_toReplaceUserTable.Columns.Add("ColumnsName", typeof(string));
            var notToPutKeyOn = new List<string> { "INS_Foreign_REF", "OBS_Foreign_REF" };

            for (int i = 0; i < m_dataSetUser.Tables.Count; i++)
            {
                string table = m_dataSetUser.Tables[i].ToString();

                for (int j = 0; j < m_dataSetUser.Tables[i].Columns.Count; j++)
                {
                    string column = m_dataSetUser.Tables[i].Columns[j].ToString();

                    int count = column.Count(f => f == '_');
                    string currentKey = column.Split('_')[count];
                    string checkColumn = "_" + currentKey;
                    if (defaultKeys.Contains(checkColumn) && !notToPutKeyOn.Contains(column))
                    {
                        this.m_toReplaceUserTable.Rows.Add(table, column);
                    }
                }
            }
        }

        /// <summary>
        /// Same selection as for user columns, without exclusions; when merging into an existing
        /// meta database _PK columns are listed too, so incoming meta primary keys can be replaced
        /// by the matching stored keys.
        /// </summary>
        private void CreateMetaTableToReplaceValue(bool existingMeta)
        {
            var defaultKeys = new List<string>
            {
                "_REF",
                "_FK",
            };

            if (existingMeta)
            {
                defaultKeys.Add("_PK");
            }

            this.m_toReplaceMetaTable.Columns.Add("TableName", typeof(string));
            this.m_toReplaceMetaTable.Columns.Add("ColumnsName", typeof(string));

            for (int i = 0; i < m_dataSetMeta.Tables.Count; i++)
            {
                string table = m_dataSetMeta.Tables[i].ToString();

                for (int j = 0; j < m_dataSetMeta.Tables[i].Columns.Count; j++)
                {
                    string column = m_dataSetMeta.Tables[i].Columns[j].ToString();

                    int count = column.Count(f => f == '_');
                    string currentKey = column.Split('_')[count];
                    string checkColumn = "_" + currentKey;
                    if (defaultKeys.Contains(checkColumn))
                    {
                        this.m_toReplaceMetaTable.Rows.Add(table, column);
                    }
                }
            }
        }

        /// <summary>
        /// Counts every cell with non-empty text across all tables of both DataSets and stores the
        /// number as invariant text in ImportMessage; DBNull cells give empty text and are not
        /// counted.
        /// </summary>
        private void CountToImportElements(FileName filename)
        {
            int count = 0;

            count = GetNumbersOfFoundValues(m_dataSetUser, count);
            count = GetNumbersOfFoundValues(m_dataSetMeta, count);

            filename.ImportMessage = count.ToString(CultureInfo.InvariantCulture);
        }

        private int GetNumbersOfFoundValues(DataSet dataSetToCount, int count)
        {
            for (int i = 0; i < dataSetToCount.Tables.Count; i++)
            {
                for (int j = 0; j < dataSetToCount.Tables[i].Rows.Count; j++)
                {
                    for (int k = 0; k < dataSetToCount.Tables[i].Columns.Count; k++)
                    {
                        if (!string.IsNullOrEmpty(dataSetToCount.Tables[i].Rows[j][k].ToString()))
                        {
                            count++;
                        }
                    }
                }
            }

            return count;
        }

        /// <summary>
        /// For each listed column, replaces values that are keys in m_toReplaceGuid with the mapped
        /// key; other values stay. Guid columns are read directly; string columns must hold GUID
        /// text in every non-empty cell, as the Guid constructor throws otherwise. A listed column
        /// of any other type writes an Expected error line and is left unchanged.
        /// </summary>
        private void FillUserFieldsWithSpecificValues(ErrorLogger errorLogger)
        {
            foreach (DataRow tableAndColumn in this.m_toReplaceUserTable.AsEnumerable().Select(rip => rip))
            {
                var filledWithGuid = false;

                string tableName = tableAndColumn[0].ToString();
                var columnName = tableAndColumn[1].ToString();
                string columnType = m_dataSetUser.Tables[tableName].Columns[columnName].DataType.ToString();

                if (columnType.Equals("System.Guid"))
                {
                    IEnumerable<DataRow> toUpdate = m_dataSetUser.Tables[tableName].AsEnumerable().Where(rip => rip.Field<Guid?>(columnName).HasValue);
                    foreach (DataRow row in toUpdate)
                    {
                        Guid existingGuid = new Guid(row[columnName].ToString());

                        if (this.m_toReplaceGuid.ContainsKey(existingGuid))
                        {
                            row[columnName] = this.m_toReplaceGuid[existingGuid];
                        }
                    }

                    filledWithGuid = true;
                }

                if (columnType.Equals("System.String"))
                {
                    IEnumerable<DataRow> toUpdate = m_dataSetUser.Tables[tableName].AsEnumerable().Where(rip => rip.Field<string>(columnName) != null && rip.Field<string>(columnName) != string.Empty);
                    foreach (DataRow row in toUpdate)
                    {
                        Guid existingGuid = new Guid(row[columnName].ToString());

                        if (this.m_toReplaceGuid.ContainsKey(existingGuid))
                        {
                            row[columnName] = this.m_toReplaceGuid[existingGuid];
                        }
                    }

                    filledWithGuid = true;
                }

                if (!filledWithGuid)
                {
                    WriteErrorMessage(errorLogger, ERROR, $"Expected {columnType} ");
                }
            }
        }

        /// <summary>
        /// Same rewrite for the meta DataSet. With an existing meta database this also covers _PK
        /// columns, so rows matched in GetPrimaryKeysForExistingDatabase take the stored key while
        /// their references follow through the REF/FK columns.
        /// </summary>
        private void FillMetaFieldsWithSpecificValues(ErrorLogger errorLogger)
        {
            foreach (DataRow tableAndColumn in this.m_toReplaceMetaTable.AsEnumerable().Select(rip => rip))
            {
                var filledWithGuid = false;

                string tableName = tableAndColumn[0].ToString();
                var columnName = tableAndColumn[1].ToString();
                string columnType = m_dataSetMeta.Tables[tableName].Columns[columnName].DataType.ToString();

                if (columnType.Equals("System.Guid"))
                {
                    IEnumerable<DataRow> toUpdate = m_dataSetMeta.Tables[tableName].AsEnumerable().Where(rip => rip.Field<Guid?>(columnName).HasValue);

                    foreach (DataRow row in toUpdate)
                    {
                        Guid existingGuid = new Guid(row[columnName].ToString());

                        if (this.m_toReplaceGuid.ContainsKey(existingGuid))
                        {
                            row[columnName] = this.m_toReplaceGuid[existingGuid];
                        }
                    }

                    filledWithGuid = true;
                }

                if (columnType.Equals("System.String"))
                {
                    IEnumerable<DataRow> toUpdate = m_dataSetMeta.Tables[tableName].AsEnumerable().Where(rip => rip.Field<string>(columnName) != null && rip.Field<string>(columnName) != string.Empty);

                    foreach (DataRow row in toUpdate)
                    {
                        Guid existingGuid = new Guid(row[columnName].ToString());
                        if (this.m_toReplaceGuid.ContainsKey(existingGuid))
                        {
                            row[columnName] = this.m_toReplaceGuid[existingGuid];
                        }
                    }

                    filledWithGuid = true;
                }

                if (!filledWithGuid)
                {
                    WriteErrorMessage(errorLogger, ERROR, $"Expected {columnType} ");
                }
            }
        }

        /// <summary>
        /// For each marked key, deletes rows of the named table whose first column equals it,
        /// taking the first column as the key column. It is called for both DataSets with the same
        /// dictionary, so a marked table found in only one of them is only touched there.
        /// </summary>
        private void DeleteNotUsedDoublicatedKeys(DataSet dataSetToDelete)
        {
            foreach (var dictionaryEntery in m_toDeleteDictionary)
            {
                string tableNameKeyToDelete = dictionaryEntery.Value;
                string keyToDelete = dictionaryEntery.Key.ToString();
                if (!dataSetToDelete.Tables.Contains(tableNameKeyToDelete))
                {
                    continue;
                }

                string key = dataSetToDelete.Tables[tableNameKeyToDelete].Columns[0].ToString();
#pragma warning disable IDE0056 // Use index operator
                foreach (DataRow dataRowToRemove in dataSetToDelete.Tables[tableNameKeyToDelete].Select(key + "='" + keyToDelete + "'"))
#pragma warning restore IDE0056 // Use index operator
                {
                    dataRowToRemove.Delete();
                }
            }
        }

        /// <summary>
        /// For every marked key, scans live rows of tableName and checks each column whose name
        /// ends in _REF. A row is deleted when such a column holds the marked key and the row's
        /// second column matches no JOB row's first column. Deleted rows are skipped, and i steps
        /// back only when Delete removed the row from Rows.
        /// </summary>
        private void DeleteJobPxOnDataSet(DataSet dataSetToDelete, string tableName, string toCheckOnTable)
        {
            DataSet dataSet = dataSetToDelete;
            foreach (var dictionaryEnterey in m_toDeleteDictionary)
            {
                string keyToDelete = dictionaryEnterey.Key.ToString();
                if (!dataSet.Tables.Contains(tableName))
                {
                    continue;
                }

                for (int i = 0; i < dataSetToDelete.Tables[tableName].Rows.Count; i++)
                {
                    if (dataSetToDelete.Tables[tableName].Rows[i].RowState == DataRowState.Deleted)
                    {
                        continue;
                    }

                    for (int j = 0; j < dataSetToDelete.Tables[tableName].Columns.Count; j++)
                    {
                        string colomn = dataSetToDelete.Tables[tableName].Columns[j].ToString();

                        if (colomn.Substring(colomn.Length - 4) != "_REF")
                        {
                            continue;
                        }

                        // as we  have jop and project pex, we need to make the check first with the value
                        string value = dataSetToDelete.Tables[tableName].Rows[i][j].ToString();
                        bool isJob = false;

                        string typeValue = dataSetToDelete.Tables[tableName].Rows[i][1].ToString();
                        for (int k = 0; k < dataSetToDelete.Tables[toCheckOnTable].Rows.Count; k++)
                        {
                            if (dataSetToDelete.Tables[toCheckOnTable].Rows[k][0].ToString().Equals(typeValue))
                            {
                                isJob = true;
                            }
                        }

                        if (isJob == false && value == keyToDelete)
                        {
                            DataRow rowToDelete = dataSetToDelete.Tables[tableName].Rows[i];
                            rowToDelete.Delete();
                            if (rowToDelete.RowState == DataRowState.Detached)
                            {
                                i--;
                            }

                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scans the listed user tables row by row and column by column; each table's action sets
        /// resultValue at the column that identifies a row, and once the row's _PK column has been
        /// met a non-empty resultValue goes to AddValuesToDictonary with that key. primaryKey is
        /// reset per row and resultValue per column, so the _PK column must come before the
        /// identifying column in schema order.
        /// </summary>
        private void ReadUserDataSetForDoublicatedKeys()
        {
            string resultValue = string.Empty;
            Guid guidPrimaryKey = Guid.Empty;
            var userDatasetActions = new Dictionary<string, Action<string, int, int, int>>
            {
                {
                    "NODE", new Action<string, int, int, int>((columnsName, tableOfData, column, row) =>
                    {
                        if (columnsName == "OBJ_Key")
                        {
                            // Node MH1 is recorded as nod_MH1, to which AddValuesToDictonary
                            // appends NODE, giving nod_MH1NODE.
                            resultValue = "nod_" + m_dataSetUser.Tables[tableOfData].Rows[row][column];
                        }
                    })
                },
                {
                    "SECTION", new Action<string, int, int, int>((columnsName, tableOfData, column, row) =>
                    {
                        // A section key is only recorded when
                        // ShouldCreateSectionsInsteadOfMultipleInspections finds exactly one
                        // section with this key and matching node keys; otherwise the section is
                        // never marked and stays.
                        if (columnsName == "OBJ_Key" && ShouldCreateSectionsInsteadOfMultipleInspections(tableOfData, row))
                        {
                            resultValue = "sec_" + m_dataSetUser.Tables[tableOfData].Rows[row][column];
                        }
                    })
                },
                {
                    "LS", new Action<string, int, int, int>((columnsName, tableOfData, column, row) =>
                    {
                        if (columnsName == "OBJ_Key")
                        {
                            resultValue = "ls_" + m_dataSetUser.Tables[tableOfData].Rows[row][column];
                        }
                    })
                },
                {
                    "LEG", new Action<string, int, int, int>((columnsName, tableOfData, column, row) =>
                    {
                        if (columnsName == "LEG_Key")
                        {
                            resultValue = "leg_" + m_dataSetUser.Tables[tableOfData].Rows[row][column];
                        }
                    })
                },
                {
                    "TECHASST", new Action<string, int, int, int>((columnsName, tableOfData, column, row) =>
                    {
                        // The first non-empty TEA_PK is kept in m_teaPk; every TECHASST row is
                        // still checked for duplicates by TEA_ObjectKey, with an empty key
                        // replaced by fixed text, so all such rows count as equal.
                        if (columnsName == "TEA_PK" && m_teaPk == Guid.Empty)
                        {
                            m_teaPk = new Guid(m_dataSetUser.Tables[tableOfData].Rows[row][column].ToString());
                        }

                        if (columnsName != "TEA_ObjectKey")
                        {
                            return;
                        }

                        resultValue = m_dataSetUser.Tables[tableOfData].Rows[row][column].ToString();
                        if (string.IsNullOrEmpty(resultValue))
                        {
                            resultValue = "TEA Data Import";
                        }
                    })
                },
                {
                    "JOB", new Action<string, int, int, int>((columnsName, tableOfData, column, row) =>
                    {
                        if (columnsName == "JOB_Number")
                        {
                            resultValue = m_dataSetUser.Tables[tableOfData].Rows[row][column].ToString();
                        }
                    })
                },
                {
                    "SECOBSMM", new Action<string, int, int, int>((columnsName, tableOfData, column, row) =>
                    {
                        if (columnsName == "OMM_FileName")
                        {
                            resultValue = m_dataSetUser.Tables[tableOfData].Rows[row][column].ToString();
                        }
                    })
                },
                {
                    "NODOBSMM", new Action<string, int, int, int>((columnsName, tableOfData, column, row) =>
                    {
                        if (columnsName == "OMM_FileName")
                        {
                            resultValue = m_dataSetUser.Tables[tableOfData].Rows[row][column].ToString();
                        }
                    })
                },
                {
                    "PROJECT", new Action<string, int, int, int>((columnsName, tableOfData, column, row) =>
                    {
                        // PRJ_PK is stored in m_prkPk; with one PROJECT row left by
                        // DeleteNotNecessaryProjectTableEnteries this is the kept project. An
                        // empty PRJ_Key is replaced by fixed text before the duplicate check.
                        if (columnsName == "PRJ_PK")
                        {
                            m_prkPk = new Guid(m_dataSetUser.Tables[tableOfData].Rows[row][column].ToString());
                        }

                        if (columnsName != "PRJ_Key")
                        {
                            return;
                        }

                        resultValue = m_dataSetUser.Tables[tableOfData].Rows[row][column].ToString();
                        if (string.IsNullOrEmpty(resultValue))
                        {
                            resultValue = "PRJ Data Import";
                        }
                    })
                },
                {
                    "LOCATION", new Action<string, int, int, int>((columnsName, tableOfData, column, row) =>
                    {
                        if (columnsName != "LOC_CityName")
                        {
                            return;
                        }

                        // The value joins LOC_CityName with the columns two after and four before
                        // it in schema order, so this check depends on that column layout.
                        resultValue = m_dataSetUser.Tables[tableOfData].Rows[row][column].ToString();
                        resultValue += m_dataSetUser.Tables[tableOfData].Rows[row][column + 2].ToString();
                        resultValue += m_dataSetUser.Tables[tableOfData].Rows[row][column - 4].ToString();
                    })
                },
                {
                    "POINT", new Action<string, int, int, int>((columnsName, tableOfData, column, row) =>
                    {
                        if (columnsName != "POINT_X")
                        {
                            return;
                        }

                        // Points are compared by owner, all three coordinates and attribute,
                        // joined without separators; the check fires once per row, at POINT_X.
                        resultValue = m_dataSetUser.Tables[tableOfData].Rows[row]["POINT_GeoObject_FK"].ToString();
                        resultValue += m_dataSetUser.Tables[tableOfData].Rows[row]["POINT_X"].ToString();
                        resultValue += m_dataSetUser.Tables[tableOfData].Rows[row]["POINT_Y"].ToString();
                        resultValue += m_dataSetUser.Tables[tableOfData].Rows[row]["POINT_Z"].ToString();
                        resultValue += m_dataSetUser.Tables[tableOfData].Rows[row]["POINT_Attribute"].ToString();
                    })
                },
            };

            for (int i = 0; i < m_dataSetUser.Tables.Count; i++)
            {
                if (!userDatasetActions.ContainsKey(m_dataSetUser.Tables[i].ToString()))
                {
                    continue;
                }

                var actionToCall = userDatasetActions[m_dataSetUser.Tables[i].ToString()];
                for (int j = 0; j < m_dataSetUser.Tables[i].Rows.Count; j++)
                {
                    string primaryKey = string.Empty;

                    for (int k = 0; k < m_dataSetUser.Tables[i].Columns.Count; k++)
                    {
                        resultValue = string.Empty;
                        string column = m_dataSetUser.Tables[i].Columns[k].ToString();

                        // if we got the primary key
                        if (column.Substring(column.Length - 3) == "_PK")
                        {
                            primaryKey = m_dataSetUser.Tables[i].Rows[j][k].ToString();
                            guidPrimaryKey = new Guid(m_dataSetUser.Tables[i].Rows[j][k].ToString());
                        }

                        actionToCall(column, i, k, j);

                        // Fires only in the column pass where the action set resultValue, such as
                        // JOB_Number for jobs, so each row is added once per identifying column.
                        if (!string.IsNullOrEmpty(primaryKey) && !string.IsNullOrEmpty(resultValue))
                        {
                            this.AddValuesToDictonary(m_dataSetUser.Tables[i].ToString(), primaryKey, resultValue, guidPrimaryKey);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Counts sections in this table with the same OBJ_Key whose from and to references point
        /// at nodes sharing the keys of this section's from and to nodes; the section itself
        /// counts. Returns true only for a count of 1. Two sections K, one from A to B and one from
        /// C to D, each count 1, so both are recorded and the second becomes a duplicate; if both
        /// run A to B, each counts 2 and neither is recorded.
        /// </summary>
        private bool ShouldCreateSectionsInsteadOfMultipleInspections(int sectionTableIndex, int msectionRowIndex)
        {
            object sectionKey = m_dataSetUser.Tables[sectionTableIndex].Rows[msectionRowIndex]["OBJ_Key"];
            var fromNodeMachIds = this.GetMatchingUpstreamNodes(sectionTableIndex, msectionRowIndex);

            var toNodeMachIds = this.GetMatchingDownstreamNodes(sectionTableIndex, msectionRowIndex);

            int matchingNodesInspections = m_dataSetUser.Tables[sectionTableIndex].AsEnumerable()
                .Select(wcUserData => new
                {
                    wcUserData,
                    FromRef = wcUserData.Field<Guid?>("OBJ_FromNode_REF"),
                })
                .Select(c => new
                {
                    c.wcUserData,
                    c.FromRef,
                    ToRef = c.wcUserData.Field<Guid?>("OBJ_ToNode_REF"),
                })
                .Where(c => c.FromRef != null && c.ToRef != null &&
                            c.wcUserData.Field<string>("OBJ_Key") == (string)sectionKey &&
                            fromNodeMachIds.Contains(c.FromRef.Value) &&
                            toNodeMachIds.Contains(c.ToRef.Value))
                .Select(c => c.wcUserData)
                .Count();

            return matchingNodesInspections == 1;
        }

        /// <summary>
        /// Returns the PKs of all NODE rows whose OBJ_Key equals that of the section's to-node, the
        /// to-node included, or nothing when the to-node is not found. The result is a deferred
        /// query, so it is evaluated again for each section row the caller tests.
        /// </summary>
        private IEnumerable<Guid> GetMatchingDownstreamNodes(int sectionTableIndex, int msectionRowIndex)
        {
            Guid? toNode = m_dataSetUser.Tables[sectionTableIndex].Rows[msectionRowIndex].Field<Guid?>("OBJ_ToNode_REF");
            DataRow currentToNode = m_dataSetUser.Tables["NODE"].AsEnumerable().FirstOrDefault(f => f.Field<Guid>("OBJ_PK") == toNode);
            IEnumerable<Guid> toNodeMachIds = m_dataSetUser.Tables["NODE"].AsEnumerable()
                .Where(wcUserData => currentToNode != null)
                .Select(wcUserData => new
                {
                    wcUserData,
                    currentNodeKey = (string)currentToNode["OBJ_Key"],
                 })
                .Where(c => c.wcUserData.Field<string>("OBJ_Key") == c.currentNodeKey)
                .Select(c => c.wcUserData.Field<Guid>("OBJ_PK"));
            return toNodeMachIds;
        }

        /// <summary>
        /// Mirror of GetMatchingDownstreamNodes for the section's from-node.
        /// </summary>
        private IEnumerable<Guid> GetMatchingUpstreamNodes(int sectionTableIndex, int msectionRowIndex)
        {
            Guid? fromNode = m_dataSetUser.Tables[sectionTableIndex].Rows[msectionRowIndex].Field<Guid?>("OBJ_FromNode_REF");
            DataRow currentFromNode = m_dataSetUser.Tables["NODE"].AsEnumerable().FirstOrDefault(f => f.Field<Guid>("OBJ_PK") == fromNode);
            IEnumerable<Guid> fromNodeMachIds = m_dataSetUser.Tables["NODE"].AsEnumerable()
                .Where(wcUserData => currentFromNode != null)
                .Select(wcUserData => new
                {
                    wcUserData,
                    currentNodeKey = (string)currentFromNode["OBJ_Key"],
                })
                .Where(c => c.wcUserData.Field<string>("OBJ_Key") == c.currentNodeKey)
                .Select(c => c.wcUserData.Field<Guid>("OBJ_PK"));
            return fromNodeMachIds;
        }

        /// <summary>
        /// Appends the table name to the value. The first key for a value is stored in
        /// m_tempIfExists; a later key with the same value is mapped in m_toReplaceGuid to that
        /// first key, unless it already has a mapping, and recorded in m_toDeleteDictionary with
        /// its table. Nodes P1 and P2 both keyed MH1 give nod_MH1NODE: P1 is stored, then P2 maps
        /// to P1 and is marked for deletion from NODE.
        /// </summary>
        private void AddValuesToDictonary(string tableName, string primaryKey, string secondaryValue, Guid guidPrimaryKey)
        {
            var resultGuid = Guid.Empty;
            secondaryValue += tableName;
            if (!m_tempIfExists.ContainsKey(new Guid(primaryKey)) && !m_tempIfExists.ContainsValue(secondaryValue))
            {
                m_tempIfExists.Add(guidPrimaryKey, secondaryValue);
            }
            else
            {
                if (m_tempIfExists.ContainsValue(secondaryValue))
                {
                    resultGuid = m_tempIfExists.FirstOrDefault(x => x.Value == secondaryValue).Key;
                }

                if (!m_toReplaceGuid.ContainsKey(guidPrimaryKey))
                {
                    m_toReplaceGuid.Add(guidPrimaryKey, resultGuid);
                }

                m_toDeleteDictionary.Add(guidPrimaryKey, tableName);
            }
        }

        /// <summary>
        /// For participants, operators and equipment, finds the stored row whose name or key column
        /// equals the incoming one and maps the incoming PK to the stored PK; with several matches
        /// the last wins, and rows with no match or an empty key are not mapped. Equipment is
        /// matched on EQ_Key alone, unlike the duplicate scan, which joins EQ_Type to it.
        /// </summary>
        private void GetPrimaryKeysForExistingDatabase(DataSet existingMetaData)
        {
            var checkTables = new DataTable();
            checkTables.Columns.Add("Table", typeof(string));
            checkTables.Columns.Add("Column", typeof(string));
            checkTables.Columns.Add("ResultCol", typeof(string));

            var dr = checkTables.NewRow();
            dr["Table"] = "PARTICIPANT";
            dr["Column"] = "P_Name1";
            dr["ResultCol"] = "P_PK";
            checkTables.Rows.Add(dr);

            dr = checkTables.NewRow();
            dr["Table"] = "OPERATOR";
            dr["Column"] = "OP_Name1";
            dr["ResultCol"] = "OP_PK";
            checkTables.Rows.Add(dr);

            dr = checkTables.NewRow();
            dr["Table"] = "EQUIPMENT";
            dr["Column"] = "EQ_Key";
            dr["ResultCol"] = "EQ_PK";
            checkTables.Rows.Add(dr);

            for (int i = 0; i < checkTables.Rows.Count; i++)
            {
                string nameOfTable = checkTables.Rows[i]["Table"].ToString();
                string column = checkTables.Rows[i]["Column"].ToString();

                string primaryKeyColumnName = checkTables.Rows[i]["ResultCol"].ToString();
                for (int j = 0; j < m_dataSetMeta.Tables[nameOfTable].Rows.Count; j++)
                {
                    string metaKey = m_dataSetMeta.Tables[nameOfTable].Rows[j][primaryKeyColumnName].ToString();
                    string toCheckValue = m_dataSetMeta.Tables[nameOfTable].Rows[j][column].ToString();
                    var resultValue = string.Empty;

                    foreach (DataRow row in existingMetaData.Tables[nameOfTable].AsEnumerable().Where(wcMetaData => wcMetaData.Field<string>(column) == toCheckValue))
                    {
                        resultValue = row[primaryKeyColumnName].ToString();
                    }

                    if (!string.IsNullOrEmpty(metaKey) && !string.IsNullOrEmpty(resultValue))
                    {
                        this.m_toReplaceGuid.Add(new Guid(metaKey), new Guid(resultValue));
                    }
                }
            }
        }

        /// <summary>
        /// Same scan as for user tables, over PARTICIPANT, OPERATOR and EQUIPMENT. Here primaryKey
        /// and secondaryValue are cleared right after a row is added, and primaryKey is not reset
        /// between rows, so each row is added at most once: at the first listed column holding a
        /// value after its _PK column.
        /// </summary>
        private void ReadMetaDataSetForDoublicatedKeys()
        {
            string primaryKey = string.Empty;
            string secondaryValue = string.Empty;
            Guid guidPrimaryKey = Guid.Empty;
            var metaDatasetActions = new Dictionary<string, Action<string, int, int, int>>
            {
                {
                    "PARTICIPANT", new Action<string, int, int, int>((columnsName, tableOfData, column, row) =>
                    {
                        if (columnsName == "P_Name1")
                        {
                            secondaryValue = m_dataSetMeta.Tables[tableOfData].Rows[row][column].ToString();
                        }
                    })
                },
                {
                    "OPERATOR", new Action<string, int, int, int>((columnsName, tableOfData, column, row) =>
                    {
                        if (columnsName == "OP_Name1")
                        {
                            secondaryValue = m_dataSetMeta.Tables[tableOfData].Rows[row][column].ToString();
                        }
                    })
                },
                {
                    "EQUIPMENT", new Action<string, int, int, int>((columnsName, tableOfData, column, row) =>
                    {
                        if (columnsName == "EQ_Key")
                        {
                            // EQ_Key is joined to EQ_Type, so type CAM and key 7 give CAM_7; with
                            // the underscore the value is never empty, so when EQ_Key follows
                            // EQ_PK the row is added here and the later display, brand, model and
                            // license values are not used for it.
                            secondaryValue = $"{m_dataSetMeta.Tables[tableOfData].Rows[row]["EQ_Type"]}_{m_dataSetMeta.Tables[tableOfData].Rows[row][column]}";
                        }

                        if (columnsName.Equals("EQ_Display"))
                        {
                            secondaryValue = m_dataSetMeta.Tables[tableOfData].Rows[row][column].ToString();
                        }

                        if (columnsName.Equals("EQ_Brand"))
                        {
                            secondaryValue = m_dataSetMeta.Tables[tableOfData].Rows[row][column].ToString();
                        }

                        if (columnsName.Equals("EQ_Model"))
                        {
                            secondaryValue = m_dataSetMeta.Tables[tableOfData].Rows[row][column].ToString();
                        }

                        if (columnsName.Equals("EQ_LicenseTag"))
                        {
                            secondaryValue = m_dataSetMeta.Tables[tableOfData].Rows[row][column].ToString();
                        }
                    })
                },
            };

            for (int i = 0; i < m_dataSetMeta.Tables.Count; i++)
            {
                if (!metaDatasetActions.ContainsKey(m_dataSetMeta.Tables[i].ToString()))
                {
                    continue;
                }

                var actionToCall = metaDatasetActions[m_dataSetMeta.Tables[i].ToString()];
                for (int j = 0; j < m_dataSetMeta.Tables[i].Rows.Count; j++)
                {
                    secondaryValue = string.Empty;

                    for (int k = 0; k < m_dataSetMeta.Tables[i].Columns.Count; k++)
                    {
                        string column = m_dataSetMeta.Tables[i].Columns[k].ToString();

                        // if we got the primary key
                        if (column.Substring(column.Length - 3) == "_PK")
                        {
                            primaryKey = m_dataSetMeta.Tables[i].Rows[j][k].ToString();
                            // The _PK value must be GUID text; the Guid constructor throws on
                            // anything else.
                            guidPrimaryKey = new Guid(primaryKey);
                        }

                        actionToCall(column, i, k, j);

                        if (!string.IsNullOrEmpty(primaryKey) && !string.IsNullOrEmpty(secondaryValue))
                        {
                            this.AddValuesToDictonary(m_dataSetMeta.Tables[i].ToString(), primaryKey, secondaryValue, guidPrimaryKey);
                            primaryKey = string.Empty;
                            secondaryValue = string.Empty;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each copied duplicate job, finds kept JOB rows with the same JOB_Number as exact
        /// text and copies the copy's cell into every empty cell by column position. Empty means
        /// empty text, so DBNull cells are filled too. The copy table got its columns from the JOB
        /// table, so positions line up.
        /// </summary>
        private void AddValueToJobFromDictionary(DataTable toReplace, string tableName)
        {
            for (int i = 0; i < toReplace.Rows.Count; i++)
            {
                string jobNumberKey = toReplace.Rows[i]["JOB_Number"].ToString();

                var rowsToChange = m_dataSetUser.Tables[tableName].Select("JOB_Number='" + jobNumberKey + "'");
                foreach (DataRow row in rowsToChange)
                {
                    for (int j = 0; j < row.ItemArray.Length; j++)
                    {
                        if (string.IsNullOrEmpty(row[j].ToString()))
                        {
                            row[j] = toReplace.Rows[i][j];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same back-fill for NODE or SECTION, matched by OBJ_Key; the copy tables were created
        /// with the user table's columns in order.
        /// </summary>
        private void AddValueToNodeSectionFromDictionary(DataTable toReplace, string tableName)
        {
            for (int i = 0; i < toReplace.Rows.Count; i++)
            {
                string objKey = toReplace.Rows[i]["OBJ_Key"].ToString();

                var rowsToChange = m_dataSetUser.Tables[tableName].AsEnumerable().Where(rip => rip.Field<string>("OBJ_Key") == objKey);
                foreach (DataRow row in rowsToChange)
                {
                    for (int j = 0; j < row.ItemArray.Length; j++)
                    {
                        if (string.IsNullOrEmpty(row[j].ToString()))
                        {
                            row[j] = toReplace.Rows[i][j];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends to toReplace a copy of each JOB row whose PK is marked in m_toDeleteDictionary
        /// and returns the same table. toReplace starts without columns; Merge adds the JOB columns
        /// in source order with the first copy.
        /// </summary>
        private DataTable CreateJobDictionary(DataTable toReplace, string tableName)
        {
            for (int i = 0; i < m_dataSetUser.Tables[tableName].Rows.Count; i++)
            {
                if (!m_toDeleteDictionary.ContainsKey(new Guid(m_dataSetUser.Tables[tableName].Rows[i]["JOB_PK"].ToString())))
                {
                    continue;
                }

                DataRow[] jobDataToCopy = m_dataSetUser.Tables[tableName].Select("JOB_PK='" + m_dataSetUser.Tables[tableName].Rows[i]["JOB_PK"] + "'");
                if (jobDataToCopy.Length != 0)
                {
                    toReplace.Merge(jobDataToCopy.CopyToDataTable());
                }
            }

            return toReplace;
        }

        /// <summary>
        /// As CreateJobDictionary, but matched by OBJ_PK and skipped when the table is missing; the
        /// copy tables already carry the matching columns.
        /// </summary>
        private DataTable CreateNodeSectionDictionary(DataTable toReplace, string tableName)
        {
            if (!m_dataSetUser.Tables.Contains(tableName))
            {
                return toReplace;
            }

            for (int i = 0; i < m_dataSetUser.Tables[tableName].Rows.Count; i++)
            {
                if (!m_toDeleteDictionary.ContainsKey(new Guid(m_dataSetUser.Tables[tableName].Rows[i]["OBJ_PK"].ToString())))
                {
                    continue;
                }

                DataRow[] jobDataToCopy = m_dataSetUser.Tables[tableName].Select("OBJ_PK='" + m_dataSetUser.Tables[tableName].Rows[i]["OBJ_PK"] + "'");

                if (jobDataToCopy.Length != 0)
                {
                    toReplace.Merge(jobDataToCopy.CopyToDataTable());
                }
            }

            return toReplace;
        }

        /// <summary>
        /// Clears JOB_Number when the job's key equals its number and the name of the participant
        /// referenced by its first JOBPX row. JOB_Key has just been set to configInfo.DbUser
        /// followed by JOB_Number, so key and number can only match when DbUser is empty. The GUID
        /// fields are read with Field&lt;Guid&gt;, so they must be non-null.
        /// </summary>
        private void UpdateJobKeyNumberCustomer(DataRow jobRow)
        {
            var jobpx = m_dataSetUser.Tables["JOBPX"].AsEnumerable().FirstOrDefault(t => t.Field<Guid>("JPX_Job_FK") == jobRow.Field<Guid>("JOB_PK"));

            if (jobpx != null)
            {
                var participant = m_dataSetMeta.Tables["PARTICIPANT"].AsEnumerable().FirstOrDefault(t => t.Field<Guid>("P_PK") == jobpx.Field<Guid>("JPX_Participant_REF"));

                if (participant != null && jobRow.Field<string>("JOB_Key") == jobRow.Field<string>("JOB_Number") &&
                    jobRow.Field<string>("JOB_Key") == participant.Field<string>("P_Name1"))
                {
                    jobRow.SetField("JOB_Number", string.Empty);
                }
            }
        }

        /// <summary>
        /// Fills configured defaults per table: project settings and meta connection data, project
        /// and tech-assist keys on sections and nodes, template references on inspections lacking
        /// one, job key, date and type, and location keys. It runs after duplicate removal, so only
        /// kept rows are touched.
        /// </summary>
        private void FillUserFieldsWithStandardValue(FileName filename, ConfigInfo configInfo, DbConnectionProperties dbConProperties)
        {
            var tablesToCheck = new List<string>();
            tablesToCheck.Add("PROJECT");
            tablesToCheck.Add("SECTION");
            tablesToCheck.Add("NODE");
            tablesToCheck.Add("SECINSP");
            tablesToCheck.Add("NODINSP");
            tablesToCheck.Add("JOB");
            tablesToCheck.Add("LOCATION");

            foreach (string tableName in tablesToCheck)
            {
                for (int i = 0; i < m_dataSetUser.Tables[tableName].Rows.Count; i++)
                {
                    switch (tableName)
                    {
                        case "PROJECT":
                            {
                                // PRJ_Key comes from the user database key, cut to the column's
                                // MaxLength; the description comes from Translation.Txt with the
                                // schema type as its argument.
                                m_dataSetUser.Tables[tableName].Rows[i]["PRJ_Key"] = CheckProjectNameLength(dbConProperties.WcuserKey);
                                m_dataSetUser.Tables[tableName].Rows[i]["PRJ_Type"] = configInfo.DefaultProjectType;
                                m_dataSetUser.Tables[tableName].Rows[i]["PRJ_Owner"] = configInfo.DefaultProjectOwner;
                                m_dataSetUser.Tables[tableName].Rows[i]["PRJ_Description"] = TORLATIX.Core.Translation.Txt(CLASS_NAME, "PrpImportStandard", "ValvaRia Import in {0} Standard", new object[] { filename.SchemaType });
                                m_dataSetUser.Tables[tableName].Rows[i]["PRJ_MetaDatabaseType"] = dbConProperties.WcmetaDbType.ToString();
                                m_dataSetUser.Tables[tableName].Rows[i]["PRJ_MetaAuthentication"] = TypeConverter.GetAuthenticationType(dbConProperties.WcmetaAutentication);
                                m_dataSetUser.Tables[tableName].Rows[i]["PRJ_MetaDatabase"] = dbConProperties.WcmetaDatabase;
                                m_dataSetUser.Tables[tableName].Rows[i]["PRJ_MetaDatabaseOption"] = dbConProperties.WcmetaOptions;
                                // For SQLite the user field holds the database path and the
                                // password field the EncryptString result of its lowercase form;
                                // other types copy user name and password as given.
                                if (dbConProperties.WcmetaDbType == DatabaseType.SQLite)
                                {
                                    m_dataSetUser.Tables[tableName].Rows[i]["PRJ_MetaUser"] = dbConProperties.WcmetaDatabase;
                                    m_dataSetUser.Tables[tableName].Rows[i]["PRJ_MetaPassword"] =
                                        CryptoLib.EncryptString(dbConProperties.WcmetaDatabase.ToLowerInvariant(), null);
                                }
                                else
                                {
                                    m_dataSetUser.Tables[tableName].Rows[i]["PRJ_MetaUser"] = dbConProperties.WcmetaUsername;
                                    m_dataSetUser.Tables[tableName].Rows[i]["PRJ_MetaPassword"] = dbConProperties.WcmetaPassword;
                                }

                                if (dbConProperties.WcmetaDbType == DatabaseType.MsAccess || dbConProperties.WcmetaDbType == DatabaseType.Postgres)
                                {
                                    m_dataSetUser.Tables[tableName].Rows[i]["PRJ_MetaServerOrPath"] = dbConProperties.WcmetaServer;
                                }
                                else
                                {
                                    // For the remaining types a server name such as HOST\INST is
                                    // split at the backslash: HOST goes to PRJ_MetaServerOrPath
                                    // and INST to PRJ_MetaService; without a backslash only the
                                    // server part is written.
                                    string[] serviceAndServerName = dbConProperties.WcmetaServer.Split('\\');

                                    if (serviceAndServerName.Length > 1)
                                    {
                                        m_dataSetUser.Tables[tableName].Rows[i]["PRJ_MetaService"] = serviceAndServerName[1];
                                    }

                                    if (serviceAndServerName.Length != 0)
                                    {
                                        m_dataSetUser.Tables[tableName].Rows[i]["PRJ_MetaServerOrPath"] = serviceAndServerName[0];
                                    }
                                }

                                m_dataSetUser.Tables[tableName].Rows[i]["PRJ_MetaEncrypted"] = false;
                                // WorkstationId must be GUID text. PRJ_Usage and PRJ_Status keep
                                // file values and take configured defaults only when empty.
                                m_dataSetUser.Tables[tableName].Rows[i]["PRJ_MetaWorkstation_ID"] = new Guid(configInfo.WorkstationId);
                                m_dataSetUser.Tables[tableName].Rows[i]["PRJ_Path"] = configInfo.ProjectPath;
                                m_dataSetUser.Tables[tableName].Rows[i]["PRJ_Date"] = DateTime.Now;
                                if (string.IsNullOrEmpty(m_dataSetUser.Tables[tableName].Rows[i]["PRJ_Usage"].ToString()))
                                {
                                    m_dataSetUser.Tables[tableName].Rows[i]["PRJ_Usage"] = Convert.ToInt32(configInfo.DefaultProjectUsage);
                                }

                                if (string.IsNullOrEmpty(m_dataSetUser.Tables[tableName].Rows[i]["PRJ_Status"].ToString()))
                                {
                                    m_dataSetUser.Tables[tableName].Rows[i]["PRJ_Status"] = Convert.ToInt32(configInfo.DefaultProjectStatus);
                                }

                                // Same fallback as in FillStandard, which has set VxTemplate
                                // already whenever a job existed; the key then sets the default
                                // template and, through GetCountry, country and language.
                                if (string.IsNullOrEmpty(filename.VxTemplate))
                                {
                                    filename.VxTemplate = configInfo.DefaultValvaRiaVxTemplate;
                                }

                                m_dataSetUser.Tables[tableName].Rows[i]["PRJ_DefTemplate_REF"] = new Guid(filename.VxTemplate);
                                List<string> countryAndLanguage = this.GetCountry(filename, configInfo, filename.VxTemplate);
                                m_dataSetUser.Tables[tableName].Rows[i]["PRJ_Country"] = countryAndLanguage[0];
                                m_dataSetUser.Tables[tableName].Rows[i]["PRJ_Language"] = countryAndLanguage[1];

                                break;
                            }

                        case "SECTION":
                            // Sections and nodes all take the kept project's key; the tech-assist
                            // key only when a TECHASST row supplied one.
                            m_dataSetUser.Tables[tableName].Rows[i]["OBJ_Project_FK"] = m_prkPk;
                            if (m_teaPk != Guid.Empty)
                            {
                                m_dataSetUser.Tables[tableName].Rows[i]["OBJ_TechAsst_FK"] = m_teaPk;
                            }

                            break;
                        case "NODE":
                            // Nodes without a type become NOD.
                            if (string.IsNullOrEmpty(m_dataSetUser.Tables[tableName].Rows[i]["OBJ_Type"].ToString()))
                            {
                                m_dataSetUser.Tables[tableName].Rows[i]["OBJ_Type"] = "NOD";
                            }

                            m_dataSetUser.Tables[tableName].Rows[i]["OBJ_Project_FK"] = m_prkPk;
                            if (m_teaPk != Guid.Empty)
                            {
                                m_dataSetUser.Tables[tableName].Rows[i]["OBJ_TechAsst_FK"] = m_teaPk;
                            }

                            break;
                        case "SECINSP":
                            // continue here moves on to the next row of the for loop, so an
                            // inspection with its own template keeps it.
                            if (!string.IsNullOrEmpty(m_dataSetUser.Tables[tableName].Rows[i]["INS_Template_REF"].ToString()))
                            {
                                continue;
                            }

                            m_dataSetUser.Tables[tableName].Rows[i]["INS_Template_REF"] = filename.VxTemplate;

                            break;
                        case "NODINSP":
                            if (!string.IsNullOrEmpty(m_dataSetUser.Tables[tableName].Rows[i]["INS_Template_REF"].ToString()))
                            {
                                continue;
                            }

                            m_dataSetUser.Tables[tableName].Rows[i]["INS_Template_REF"] = filename.VxTemplate;

                            break;
                        case "JOB":
                            // JOB_Key is rebuilt for every job as DbUser followed by JOB_Number;
                            // date and type get defaults only when empty, the date as yyyy-MM-dd
                            // text.
                            m_dataSetUser.Tables[tableName].Rows[i]["JOB_Key"] = configInfo.DbUser + m_dataSetUser.Tables[tableName].Rows[i]["JOB_Number"];
                            if (string.IsNullOrEmpty(m_dataSetUser.Tables[tableName].Rows[i]["JOB_Date"].ToString()))
                            {
                                m_dataSetUser.Tables[tableName].Rows[i]["JOB_Date"] = DateTime.Now.ToString("yyyy-MM-dd");
                            }

                            if (string.IsNullOrEmpty(m_dataSetUser.Tables[tableName].Rows[i]["JOB_Type"].ToString()))
                            {
                                m_dataSetUser.Tables[tableName].Rows[i]["JOB_Type"] = "TVI";
                            }

                            this.UpdateJobKeyNumberCustomer(m_dataSetUser.Tables[tableName].Rows[i]);

                            break;
                        case "LOCATION":
                            // Without LOC_Key, a key is built from community, city, district,
                            // street and country joined without separators, passed through
                            // CoreLib.GenKey and cut to 100 characters; with all parts empty
                            // LOC_Key stays empty. An existing LOC_Key is also passed through
                            // GenKey and cut.
                            if (string.IsNullOrEmpty(m_dataSetUser.Tables[tableName].Rows[i]["LOC_Key"].ToString()))
                            {
                                var newKeyList = new List<string>
                                {
                                    "LOC_Community",
                                    "LOC_CityName",
                                    "LOC_District",
                                    "LOC_StreetName",
                                    "LOC_CountryName",
                                };
                                string keyCombined = KeyCombined(m_dataSetUser.Tables[tableName], newKeyList, i);

                                if (!string.IsNullOrEmpty(keyCombined))
                                {
                                    keyCombined = CoreLib.GenKey(keyCombined, true);
                                    string val = keyCombined.Length > 100 ? keyCombined.Substring(0, 100) : keyCombined;
                                    m_dataSetUser.Tables[tableName].Rows[i]["LOC_Key"] = val;
                                }
                            }
                            else
                            {
                                string key = m_dataSetUser.Tables[tableName].Rows[i]["LOC_Key"].ToString();
                                key = CoreLib.GenKey(key, true);
                                string val = key.Length > 100 ? key.Substring(0, 100) : key;
                                m_dataSetUser.Tables[tableName].Rows[i]["LOC_Key"] = val;
                            }

                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Builds missing OP_Key, P_Key and EQ_Key values the same way: name, address and city for
        /// operators and participants, display, brand and model for equipment, through GenKey and
        /// cut to 100 characters. Rows that have a key, or whose parts are all empty, are left as
        /// they are.
        /// </summary>
        private void FillMetaFieldsWithStandardValue()
        {
            var tablesToCheck = new List<string>();
            tablesToCheck.Add("OPERATOR");
            tablesToCheck.Add("PARTICIPANT");
            tablesToCheck.Add("EQUIPMENT");
            foreach (string tableName in tablesToCheck)
            {
                for (int i = 0; i < m_dataSetMeta.Tables[tableName].Rows.Count; i++)
                {
                    switch (tableName)
                    {
                        case "OPERATOR":
                            if (!string.IsNullOrEmpty(m_dataSetMeta.Tables[tableName].Rows[i]["OP_Key"].ToString()))
                            {
                                continue;
                            }

                            var newLocKeyList = new List<string>
                            {
                                "OP_Name1",
                                "OP_Address1",
                                "OP_City",
                            };
                            string locKeyCombined = KeyCombined(m_dataSetMeta.Tables[tableName], newLocKeyList, i);

                            if (string.IsNullOrEmpty(locKeyCombined))
                            {
                                continue;
                            }

                            locKeyCombined = CoreLib.GenKey(locKeyCombined, true);
                            string locVal = locKeyCombined.Length > 100 ? locKeyCombined.Substring(0, 100) : locKeyCombined;
                            m_dataSetMeta.Tables[tableName].Rows[i]["OP_Key"] = locVal;

                            break;
                        case "PARTICIPANT":
                            if (!string.IsNullOrEmpty(m_dataSetMeta.Tables[tableName].Rows[i]["P_Key"].ToString()))
                            {
                                continue;
                            }

                            var newKeyList = new List<string>
                            {
                                "P_Name1",
                                "P_Address1",
                                "P_City",
                            };
                            string keyCombined = KeyCombined(m_dataSetMeta.Tables[tableName], newKeyList, i);

                            if (string.IsNullOrEmpty(keyCombined))
                            {
                                continue;
                            }

                            keyCombined = CoreLib.GenKey(keyCombined, true);
                            string val = keyCombined.Length > 100 ? keyCombined.Substring(0, 100) : keyCombined;
                            m_dataSetMeta.Tables[tableName].Rows[i]["P_Key"] = val;

                            break;
                        case "EQUIPMENT":
                            if (!string.IsNullOrEmpty(m_dataSetMeta.Tables[tableName].Rows[i]["EQ_Key"].ToString()))
                            {
                                continue;
                            }

                            var newEqKeyList = new List<string>
                            {
                                "EQ_Display",
                                "EQ_Brand",
                                "EQ_Model",
                            };
                            string eqKeyCombined = KeyCombined(m_dataSetMeta.Tables[tableName], newEqKeyList, i);

                            if (string.IsNullOrEmpty(eqKeyCombined))
                            {
                                continue;
                            }

                            eqKeyCombined = CoreLib.GenKey(eqKeyCombined, true);
                            string eqVal = eqKeyCombined.Length > 100 ? eqKeyCombined.Substring(0, 100) : eqKeyCombined;
                            m_dataSetMeta.Tables[tableName].Rows[i]["EQ_Key"] = eqVal;

                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Joins the non-empty parts in list order without separators: Main, empty, Town gives
        /// MainTown.
        /// </summary>
        private static string KeyCombined(DataTable dt, List<string> newKeyList, int i)
        {
            string keyCombined = string.Empty;
            foreach (string newkeyPart in newKeyList)
            {
                if (!string.IsNullOrEmpty(dt.Rows[i][newkeyPart].ToString()))
                {
                    keyCombined += dt.Rows[i][newkeyPart].ToString();
                }
            }

            return keyCombined;
        }

        /// <summary>
        /// Returns [country, language]. For a template key, each SysCtx row of the template points
        /// to a catalog directory whose country and language are read; a row without one goes
        /// through the template's TPL_Key to catalog directories of that custom type. The last
        /// match wins and no match leaves both empty. Without a template key the configured project
        /// defaults are returned.
        /// </summary>
        public List<string> GetCountry(FileName fileName, ConfigInfo configInfo, string templateKey)
        {
            var returnvalue = new List<string>();
            string country = string.Empty;
            string language = string.Empty;

            if (!string.IsNullOrEmpty(templateKey))
            {
                foreach (DataRow dataRow in configInfo.SysCtx.Select("CTX_Template_FK = '" + templateKey + "'"))
                {
                    string templateCatalogkey = dataRow["CTX_CatalogDir_FK"].ToString();

                    if (!string.IsNullOrEmpty(templateCatalogkey))
                    {
                        foreach (DataRow row in configInfo.CatalogsVx.Select("CDIR_PK='" + templateCatalogkey + "'"))
                        {
                            country = row["CDIR_Country"].ToString();
                            language = row["CDIR_Language"].ToString();
                        }
                    }
                    else
                    {
                        foreach (DataRow row in fileName.TemplateCatalogues.Select("TPL_PK='" + templateKey + "'"))
                        {
                            templateCatalogkey = row["TPL_Key"].ToString();
                            if (!string.IsNullOrEmpty(templateCatalogkey))
                            {
                                foreach (DataRow catRow in configInfo.CatalogsVx.Select("CDIR_CustomType='" + templateCatalogkey + "'"))
                                {
                                    country = catRow["CDIR_Country"].ToString();
                                    language = catRow["CDIR_Language"].ToString();
                                }
                            }
                            else
                            {
                                foreach (DataRow catRow in configInfo.CatalogsVx.Select("CDIR_PK='" + templateCatalogkey + "'"))
                                {
                                    country = catRow["CDIR_Country"].ToString();
                                    language = catRow["CDIR_Language"].ToString();
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                country = configInfo.DefaultProjectCountry;
                language = configInfo.DefaultProjectLanguage;
            }

            returnvalue.Add(country);
            returnvalue.Add(language);
            return returnvalue;
        }

        /// <summary>
        /// Sets each column's DataType from its current type name: the ten listed types are set to
        /// the type they already have, and any other type, such as TimeSpan, becomes string. Runs
        /// on schema-only DataSets, before rows are loaded.
        /// </summary>
        private static void CreateUserSchemaTemplate(DataSet dataSetSchema)
        {
            for (int i = 0; i < dataSetSchema.Tables.Count; i++)
            {
                for (int j = 0; j < dataSetSchema.Tables[i].Columns.Count; j++)
                {
                    switch (dataSetSchema.Tables[i].Columns[j].DataType.ToString())
                    {
                        case "System.String":
                            dataSetSchema.Tables[i].Columns[j].DataType = typeof(string);

                            break;
                        case "System.Guid":
                            dataSetSchema.Tables[i].Columns[j].DataType = typeof(Guid);

                            break;
                        case "System.Double":
                            dataSetSchema.Tables[i].Columns[j].DataType = typeof(double);

                            break;
                        case "System.Int32":
                            dataSetSchema.Tables[i].Columns[j].DataType = typeof(int);

                            break;
                        case "System.Int64":
                            dataSetSchema.Tables[i].Columns[j].DataType = typeof(long);

                            break;
                        case "System.DateTime":
                            dataSetSchema.Tables[i].Columns[j].DataType = typeof(DateTime);

                            break;
                        case "System.Boolean":
                            dataSetSchema.Tables[i].Columns[j].DataType = typeof(bool);

                            break;
                        case "System.Byte":
                            dataSetSchema.Tables[i].Columns[j].DataType = typeof(byte);

                            break;
                        case "System.Byte[]":
                            dataSetSchema.Tables[i].Columns[j].DataType = typeof(byte[]);

                            break;
                        case "System.Decimal":
                            dataSetSchema.Tables[i].Columns[j].DataType = typeof(decimal);

                            break;
                        default:
                            dataSetSchema.Tables[i].Columns[j].DataType = typeof(string);

                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Cuts the name to PRJ_Key's MaxLength from the user schema: with MaxLength 60 a
        /// 75-character name keeps its first 60 characters.
        /// </summary>
        private string CheckProjectNameLength(string projectName)
        {
            var length = m_dataSetUser.Tables["PROJECT"].Columns["PRJ_Key"].MaxLength;

            if (projectName.Length > length)
            {
                projectName = projectName.Substring(0, length);
            }

            return projectName;
        }

        /// <summary>
        /// Each line is a local timestamp with seven fractional digits, the level word and the
        /// message; it is flushed at once, so the log holds every step up to one that throws.
        /// </summary>
        private static void WriteErrorMessage(ErrorLogger errorLogger, string type, string message)
        {
            errorLogger.WriteTextLine($"{DateTime.Now.ToString("yyyy-MM-dd HH\\:mm\\:ss\\:fffffff")} {type} {message}");
            errorLogger.Flush();
        }

        /// <summary>
        /// For sections with an empty OBJ_Length, takes each of their inspections that has
        /// observations, sorts those by OBS_Distance ascending and writes the last distance. With
        /// several inspections the one processed last decides: distances up to 40 followed by
        /// distances up to 35 leave 35.
        /// </summary>
        private void SetSectionLengthIfMissing()
        {
            for (int i = 0; i < m_dataSetUser.Tables["SECTION"].Rows.Count; i++)
            {
                if (string.IsNullOrEmpty(m_dataSetUser.Tables["SECTION"].Rows[i]["OBJ_Length"].ToString()))
                {
                    string sectionKey = m_dataSetUser.Tables["SECTION"].Rows[i]["OBJ_PK"].ToString();

                    foreach (DataRow rowSecInspection in m_dataSetUser.Tables["SECINSP"].Select("INS_Section_FK='" + sectionKey + "'"))
                    {
                        string inspecctionKey = rowSecInspection["INS_PK"].ToString();
                        if (m_dataSetUser.Tables["SECOBS"].Select("OBS_Inspection_FK='" + inspecctionKey + "'").Length != 0)
                        {
                            var dvLastObs = new DataView(m_dataSetUser.Tables["SECOBS"].Select("OBS_Inspection_FK='" + inspecctionKey + "'").CopyToDataTable());
                            dvLastObs.Sort = "OBS_Distance asc";
                            var lastObservationDistance = Convert.ToDecimal(dvLastObs[dvLastObs.Count - 1]["OBS_Distance"]);
                            m_dataSetUser.Tables["SECTION"].Rows[i]["OBJ_Length"] = lastObservationDistance;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Numbers each inspection's observations 1, 2, 3 and so on by OBS_Distance for sections
        /// and OBS_Depth for nodes, ascending. A null value sorts first and equal values keep table
        /// order, so depths 2.5, null, 1.0 get 3, 1, 2.
        /// </summary>
        private static void ResetSortOrderOberservation(DataSet dataSet)
        {
            var list = new List<string> { "SECINSP", "NODINSP" };

            foreach (string name in list)
            {
                string type = name.Substring(0, 3);
                string dist = "OBS_Distance";
                if (type.Equals("NOD"))
                {
                    dist = "OBS_Depth";
                }

                for (int i = 0; i < dataSet.Tables[name].Rows.Count; i++)
                {
                    string id = dataSet.Tables[name].Rows[i]["INS_PK"].ToString();

                    var obsWithOrder = dataSet.Tables[type + "OBS"].AsEnumerable().Where(obs => obs.Field<Guid>("OBS_Inspection_FK") == new Guid(id)).OrderBy(obs => obs.Field<decimal?>(dist));
                    int j = 0;

                    foreach (DataRow row in obsWithOrder)
                    {
                        row["OBS_SortOrder"] = ++j;
                    }
                }
            }
        }

        /// <summary>
        /// Renumbers node parts per NOP_NODE_FK from 1 in order of their current NOP_SortOrder, so
        /// 3, 7, 10 become 1, 2, 3.
        /// </summary>
        private void ResetSortOrderNodeParts()
        {
            var grouped = m_dataSetUser.Tables["NODPART"].AsEnumerable().GroupBy(r => r["NOP_NODE_FK"]);

            foreach (var group in grouped)
            {
                int sortOrder = 1;

                foreach (var row in group.OrderBy(x => x["NOP_SortOrder"]))
                {
                    row["NOP_SortOrder"] = sortOrder++;
                }
            }
        }

        /// <summary>
        /// Reads the temp file without a schema, so every value is text, and checks each value of a
        /// column the schema also has against the schema type. A failing value is cleared and
        /// logged, and the checked data is written back over the file, so the typed read in
        /// LoadToImportData meets no such value. Every table name in the file must exist in the
        /// schema.
        /// </summary>
        private void CheckToImportData(string file, DataSet schema, ErrorLogger errorLogger)
        {
            GC.Collect();
            var data = new DataSet();

            try
            {
                var xmlFileInfo = new FileInfo(file);

                // 104857600 bytes is 100 × 1024 × 1024; from that size on the file is read element
                // by element.
                if (xmlFileInfo.Length < 104857600) //100 mb
                {
                    this.GetDataSetFromXml(data, file);
                }
                else
                {
                    this.GetDataSetFromLargeXml(data, file);
                }
            }
            catch (Exception exception)
            {
                WriteErrorMessage(errorLogger, ERROR, "Fatal Error could not read file " + exception.Message);
                throw;
            }

            // Columns the file lacks are skipped; checking runs per schema column, so file columns
            // outside the schema pass through untouched.
            for (int i = 0; i < data.Tables.Count; i++)
            {
                string name = data.Tables[i].TableName;

                for (int j = 0; j < schema.Tables[name].Columns.Count; j++)
                {
                    string dataType = schema.Tables[name].Columns[j].DataType.ToString();
                    string columnName = schema.Tables[name].Columns[j].ColumnName;

                    if (!data.Tables[name].Columns.Contains(columnName))
                    {
                        continue;
                    }

                    for (int k = 0; k < data.Tables[i].Rows.Count; k++)
                    {
                        var value = data.Tables[name].Rows[k][columnName].ToString();
                        if (!string.IsNullOrEmpty(value) && CheckValueDataType(data, dataType, value, columnName, i, k))
                        {
                            WriteErrorMessage(errorLogger, ERROR,
                                $"The value '{value}' from column '{columnName}' doesn't match the expected dataType '{dataType}'");
                        }
                    }
                }
            }

            OverrideExistingXmlFile(file, data);
        }

        /// <summary>
        /// Takes the root element's name and namespace for data, reads each element met below it as
        /// its own subtree into a DataSet kept per element name, and merges all of them into data
        /// at the end.
        /// </summary>
        private void GetDataSetFromLargeXml(DataSet data, string file)
        {
            string xmlFile = file;
            var xrs = new XmlReaderSettings(); //Settings
            xrs.IgnoreWhitespace = true; //Ignore unneeded whitespace (improves performance)

            using (XmlReader xr = XmlReader.Create(xmlFile, xrs))
            {
                bool foundFirstElement = false;

                var dataSets = new Dictionary<string, DataSet>();

                while (xr.Read()) //Read the next node
                {
                    if (xr.NodeType == XmlNodeType.Element) //We only care about elements
                    {
                        //"Manually" handle the most outer element.
                        if (foundFirstElement)
                        {
                            //Return a new XmlReader starting at the current element
                            XmlReader subTree = xr.ReadSubtree();
                            if (!dataSets.ContainsKey(xr.Name))
                            {
                                dataSets.Add(xr.Name, new DataSet());
                            }

                            //And read it as a new DataSet
                            dataSets[xr.Name].ReadXml(subTree);
                        }
                        else
                        {
                            foundFirstElement = true;
                            data.DataSetName = xr.Name;
                            data.Namespace = xr.NamespaceURI;
                        }
                    }
                }

                foreach (var newData in dataSets)
                {
                    //Merge all DataSets into one to simulate all xml-elements being in one file.
                    data.Merge(newData.Value);
                }
            }
        }

        private void GetDataSetFromXml(DataSet data, string file)
        {
            using (FileStream stream = File.OpenRead(file))
            {
                var bufferedStream = new BufferedStream(stream);
                data.ReadXml(bufferedStream);
            }
        }

        private static bool IsString(object value)
        {
            return value is string;
        }

        /// <summary>
        /// Returns true when the value failed its schema type, after setting the cell to null or
        /// empty text; the caller then logs it.
        /// </summary>
        private static bool CheckValueDataType(DataSet data, string dataType, string value, string columnName, int tableNr, int rowNr)
        {
            bool oldData = false;
            string decimalSeparator;
            switch (dataType)
            {
                case "System.String":
                    if (!IsString(value))
                    {
                        data.Tables[tableNr].Rows[rowNr][columnName] = string.Empty;
                        oldData = true;
                    }

                    break;
                case "System.Guid":
                    if (!Guid.TryParse(value, out _))
                    {
                        data.Tables[tableNr].Rows[rowNr][columnName] = null;
                        oldData = true;
                    }

                    break;
                case "System.Double":
                    // Numbers use the current culture: with a comma separator a dot is turned into
                    // a comma first, otherwise a comma into a dot, so 3.5 and 3,5 both parse as
                    // three and a half.
                    decimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                    value = decimalSeparator.Equals(",") ? value.ToString().Replace(".", decimalSeparator) : value.ToString().Replace(",", decimalSeparator);

                    if (!double.TryParse(value, out _))
                    {
                        data.Tables[tableNr].Rows[rowNr][columnName] = null;
                        oldData = true;
                    }

                    break;
                case "System.Int32":
                    if (!int.TryParse(value, out _))
                    {
                        data.Tables[tableNr].Rows[rowNr][columnName] = null;
                        oldData = true;
                    }

                    break;
                case "System.Int64":
                    if (!long.TryParse(value, out _))
                    {
                        data.Tables[tableNr].Rows[rowNr][columnName] = null;
                        oldData = true;
                    }

                    break;
                case "System.DateTime":
                    if (!DateTime.TryParse(value, out _))
                    {
                        data.Tables[tableNr].Rows[rowNr][columnName] = null;
                        oldData = true;
                    }

                    break;
                case "System.Boolean":

                    // Only 0 maps to false and any other text to true, so bool.TryParse succeeds
                    // on both and no boolean value is cleared.
                    value = value.Equals("0") ? "false" : "true";

                    if (!bool.TryParse(value, out _))
                    {
                        data.Tables[tableNr].Rows[rowNr][columnName] = null;
                        oldData = true;
                    }

                    break;
                case "System.Byte":
                    if (!byte.TryParse(value, out _))
                    {
                        data.Tables[tableNr].Rows[rowNr][columnName] = null;
                        oldData = true;
                    }

                    break;
                case "System.Byte[]":
                    // A byte-array cell only passes when its text is Byte[], the name of that
                    // type.
                    if (new byte[0].GetType().Name != value)
                    {
                        data.Tables[tableNr].Rows[rowNr][columnName] = null;
                        oldData = true;
                    }

                    break;
                case "System.Decimal":
                    decimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                    value = decimalSeparator.Equals(",") ? value.ToString().Replace(".", decimalSeparator) : value.ToString().Replace(",", decimalSeparator);

                    if (!decimal.TryParse(value, out _))
                    {
                        data.Tables[tableNr].Rows[rowNr][columnName] = null;
                        oldData = true;
                    }

                    break;
                default:
                    if (!IsString(value))
                    {
                        data.Tables[tableNr].Rows[rowNr][columnName] = null;
                        oldData = true;
                    }

                    break;
            }

            return oldData;
        }

        /// <summary>
        /// The file is deleted and rewritten from the checked data, so later reads of this path see
        /// the cleaned values.
        /// </summary>
        private static void OverrideExistingXmlFile(string file, DataSet dataFromDb)
        {
            if (File.Exists(file))
            {
                File.Delete(file);
            }

            dataFromDb.WriteXml(file);
        }

        /// <summary>
        /// For each location without a city, looks for a city used by other locations on the same
        /// street. Exactly one such city is written in; several give a warning and the row stays
        /// empty; none writes an empty string.
        /// </summary>
        private void CheckLocationProperties(ErrorLogger errorLogger)
        {
            var city = string.Empty;
            var street = string.Empty;
            for (int i = 0; i < this.m_dataSetUser.Tables["LOCATION"].Rows.Count; i++)
            {
                city = this.m_dataSetUser.Tables["LOCATION"].Rows[i]["LOC_CityName"].ToString();
                street = this.m_dataSetUser.Tables["LOCATION"].Rows[i]["LOC_StreetName"].ToString();

                if (string.IsNullOrEmpty(city))
                {
                    city = this.GetCityName(city, street);

                    if (city.Equals("Not known"))
                    {
                        WriteErrorMessage(errorLogger, WARNINGS, $"Couldn't add City to the database, review the imported locations!");
                    }
                    else
                    {
                        this.m_dataSetUser.Tables["LOCATION"].Rows[i]["LOC_CityName"] = city;
                    }
                }
            }
        }

        /// <summary>
        /// Collects the distinct city names of locations on the same street whose city differs from
        /// cityName; more than one returns Not known, exactly one returns it, none returns an empty
        /// string. Street High with cities A, A and B gives Not known.
        /// </summary>
        private string GetCityName(string cityName, string streetName)
        {
            var returnValue = string.Empty;
            var result = this.m_dataSetUser.Tables["LOCATION"].AsEnumerable()
                .Where(city => city.Field<string>("LOC_StreetName").Equals(streetName) && city.Field<string>("LOC_CityName") != cityName)
                                    .Select(city => city.Field<string>("LOC_CityName"))
                                    .GroupBy(g => g)
                                    .Select(g => new { loc = g });
            if (result.Count() > 1)
            {
                returnValue = "Not known";
            }
            else
            {
                foreach (var keyValue in result)
                {
                    returnValue = keyValue.loc.Key.ToString();
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Swaps the from/to nodes and depths of every section that has an inspection with
        /// INS_InspectionDir 2. A section with two such inspections is swapped only once.
        /// INS_InspectionDir must be non-null, as Field&lt;int&gt; throws on
        /// DBNull.
        /// </summary>
        private void InvertNodesForInspectionWithAgainstFlowInspection()
        {
            var divertedSections = m_dataSetUser.Tables["SECTION"].AsEnumerable()
                .Join(m_dataSetUser.Tables["SECINSP"].AsEnumerable(),
                sections => sections.Field<Guid>("OBJ_PK"),
                inspections => inspections.Field<Guid>("INS_Section_FK"),
                (sections, inspections) => new { sections, inspections })
                .Where(c => c.inspections.Field<int>("INS_InspectionDir") == 2)
                .Select(c => c.sections)
                .Distinct();

            foreach (var divertedSection in divertedSections)
            {
                // All four values are read before any write, since each write overwrites a column
                // read later.
                var fromNode = divertedSection["OBJ_FromNode_REF"];
                var fromNodeDepth = divertedSection["OBJ_FromNodeDepth"];
                var toNode = divertedSection["OBJ_ToNode_REF"];
                var toNodeDepth = divertedSection["OBJ_ToNodeDepth"];

                divertedSection["OBJ_FromNode_REF"] = toNode;
                divertedSection["OBJ_FromNodeDepth"] = toNodeDepth;
                divertedSection["OBJ_ToNode_REF"] = fromNode;
                divertedSection["OBJ_ToNodeDepth"] = fromNodeDepth;
            }
        }
    }
}
