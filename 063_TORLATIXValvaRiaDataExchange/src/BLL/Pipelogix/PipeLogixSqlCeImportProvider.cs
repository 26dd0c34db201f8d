/*
 * Imports PipeLogix inspection data, held in an in-memory DataSet, into SQL Server Compact user
 * and meta databases through bulk copy. The constructor loads two XML schemas into empty DataSets,
 * which serve as staging buffers. Import then walks the mapped section table and builds section,
 * node, inspection, observation and job rows in the user buffer, plus operator rows in the meta
 * buffer. Sections are handled in batches; after each batch, every user table is bulk-written and
 * emptied. Operator rows build up for the whole run and are written only by the final meta step,
 * so the user step has to run first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base.BLL;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.Standards;
using ConnectionInfo = TORLATIX.Data.ConnectionInfo;
using ErikEJ.SqlCe;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.BLL.Pipelogix
{
    internal class PipeLogixSqlCeImportProvider : PipelogixImportProvider
    {
        #region Constants

        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.BLL.Pipelogix.PipeLogixSqlCeImportProvider";

        /// <summary>
        /// Prefix for a progress message; ImportSections appends a "done/total" counter such as
        /// "5000/12000".
        /// </summary>
        private readonly string SECTION_IMPORT_MSG = Translation.Txt(
            CLASS_NAME, "msgSectionImport", "Importing section realated information:");

        private readonly string SECTION_GATHERING_INFO_MSG =
            Translation.Txt(CLASS_NAME, "msgSectionGathering", "Gathering section related information:");

        #endregion

        #region Declarations

        /// <summary>
        /// Source tables, addressed by the names that PipelogixMapping returns; they are only read,
        /// never changed.
        /// </summary>
        private readonly DataSet m_inputData;
        private readonly FileName m_filename;
        private readonly DbConnectionProperties m_databaseSettings;
        private readonly ConfigInfo m_configInfo;
        private readonly bool m_useExistingMeta;
        private readonly Guid m_projectGuid;
        private readonly ImportObjects m_importedObjects;
        /// <summary>
        /// Staging buffer built from the user XML schema; rows build up here during a batch and are
        /// cleared once InsertSectionRows has written them.
        /// </summary>
        private DataSet m_dataSetUserSchema;
        /// <summary>
        /// Staging buffer built from the meta schema; it holds operator rows for the whole run, and
        /// ImportMetaData alone writes it.
        /// </summary>
        private DataSet m_dataSetMetaSchema;
        private readonly bool m_isImperial;
        private readonly NotifyAboutSectionImport m_notification;

        /// <summary>
        /// Maps a catalog code to its type flags; rebuilt at the start of each ImportSections call
        /// and read by SetObservationFlags.
        /// </summary>
        private Dictionary<string, long> m_flagsDictionary;
        /// <summary>
        /// Batch size: the number of source sections staged before every user table is flushed to
        /// the database.
        /// </summary>
        private const int SECTION_TO_INSERT_AT_ONCE = 5000;
        /// <summary>
        /// KeepNulls makes the bulk copy keep null source values instead of putting column defaults
        /// in their place.
        /// </summary>
        private const SqlCeBulkCopyOptions SQLCE_OPTIONS = SqlCeBulkCopyOptions.KeepNulls;

        private PipelogixMapping m_mapping;
        /// <summary>
        /// Keys of jobs already staged; it lives across batches, so each job row is written once in
        /// the whole run, in the batch where it first appears.
        /// </summary>
        private List<string> m_insertedJob;
        /// <summary>
        /// Operator name text mapped to the OP_PK created for it, so repeated names reuse a single
        /// operator row.
        /// </summary>
        private Dictionary<string, Guid> m_operators;
        private CatalogHelperRelation m_catalogHelperRelation = new CatalogHelperRelation();

        #endregion

        #region Constructor

        /// <summary>
        /// Stores the settings and reads both schemas right away, so a missing or invalid schema
        /// file makes construction fail before any import can start.
        /// </summary>
        public PipeLogixSqlCeImportProvider(
            DataSet inputData, Guid projectGuid, FileName filename, DbConnectionProperties databaseSettings,
            ErrorLogger errorLogger, ConfigInfo configInfo, bool useExistingMeta, ImportObjects importedObjects,
            bool isImperial, NotifyAboutSectionImport notification)
            : base(isImperial, errorLogger)
        {
            m_isImperial = isImperial;
            m_notification = notification;
            m_importedObjects = importedObjects;
            m_inputData = inputData;
            m_filename = filename;
            m_databaseSettings = databaseSettings;
            m_configInfo = configInfo;
            m_useExistingMeta = useExistingMeta;
            m_mapping = new PipelogixMapping();

            m_projectGuid = projectGuid;

            ReadUserDatabaseSchema();
            ReadMetaDatabaseSchema();
        }

        #endregion

        #region IDataImporter

        public void Import()
        {
            ImportData();
        }

        #endregion

        /// <summary>
        /// Resets the job and operator bookkeeping for each run, then imports user data before meta
        /// data, because the operator rows written by the meta step are only gathered while the
        /// user data is built.
        /// </summary>
        private void ImportData()
        {
            m_insertedJob = new List<string>();
            m_operators = new Dictionary<string, Guid>();

            ImportUserData();
            ImportMetaData();
        }

        /// <summary>
        /// Read pipelogix database schema.
        /// </summary>
        private void ReadUserDatabaseSchema()
        {
            try
            {
                m_dataSetUserSchema = new DataSet();
                // ReadXmlSchema yields tables with columns but no rows, which the import methods
                // later fill through NewRow.
                m_dataSetUserSchema.ReadXmlSchema(m_configInfo.ImportSchemaFile);
            }
            catch (Exception e)
            {
                // The message goes onto ConfigInfo for the caller and the exception is rethrown,
                // so the constructor fails.
                m_configInfo.ErrorMessage = string.Format("Could not load user schema file: {0}", e.Message);
                throw;
            }
        }

        /// <summary>
        /// Read valvaRia meta database schema.
        /// </summary>
        private void ReadMetaDatabaseSchema()
        {
            try
            {
                m_dataSetMetaSchema = new DataSet();
                m_dataSetMetaSchema.ReadXmlSchema(m_configInfo.ImportMetaSchema);
            }
            catch (Exception e)
            {
                m_configInfo.ErrorMessage = string.Format("Could not load meta schema file: {0}", e.Message);
                throw;
            }
        }

        /// <summary>
        /// Builds a SQL Server Compact connection description from the Wcuser settings;
        /// CreateMetaConnection does the same with the Wcmeta settings.
        /// </summary>
        private ConnectionInfo CreateUserConnection()
        {
            return new ConnectionInfo
            {
                DatabaseType = DatabaseType.SqlServerCe,
                DataSource = m_databaseSettings.WcuserServer,
                DatabaseName = m_databaseSettings.WcuserDatabase,
                Authentication = m_databaseSettings.WcuserAutentication,
                UserName = m_databaseSettings.WcuserUsername,
                Password = m_databaseSettings.WcuserPassword
            };
        }

        private ConnectionInfo CreateMetaConnection()
        {
            return new ConnectionInfo
            {
                DatabaseType = DatabaseType.SqlServerCe,
                DataSource = m_databaseSettings.WcmetaServer,
                DatabaseName = m_databaseSettings.WcmetaDatabase,
                Authentication = m_databaseSettings.WcmetaAutentication,
                UserName = m_databaseSettings.WcmetaUsername,
                Password = m_databaseSettings.WcmetaPassword
            };
        }

        /// <summary>
        /// Import user data to database.
        /// </summary>
        private void ImportUserData()
        {
            // DataConnector turns the ConnectionInfo into the connection string for the
            // SqlCeConnection.
            var connection = new System.Data.SqlServerCe.SqlCeConnection(new DataConnector(CreateUserConnection()).ToString());
            var bulkCopy = new SqlCeBulkCopy(connection, SQLCE_OPTIONS);

            // Any failure during the section import is logged, marks the file's ImportStatus false
            // and is rethrown; the finally block closes the bulk copy and connection either way.
            try {
                // Open connection
                connection.Open();

                ImportSections(bulkCopy);
            }
            catch (Exception ex1)
            {
                WriteError("Problem at :" + ex1.Message);
                m_filename.ImportStatus = false;
                throw;
            }
            finally
            {
                bulkCopy.Close();
                connection.Close();
                connection.Dispose();
            }
        }

        /// <summary>
        /// Loops over the source section rows in windows of SECTION_TO_INSERT_AT_ONCE. For each
        /// window it builds section rows with their nodes, inspections, observations and jobs, and
        /// then flushes every user table.
        /// </summary>
        private void ImportSections(SqlCeBulkCopy bulkCopy)
        {            
            LoadTypeFlagsDictionary();

            var sectionTableName = m_mapping.TableMappings["SECTION"];
            var sectionColumnMapping = m_mapping.ColumnMappings[sectionTableName];
            var countOfRecordsToImport = m_inputData.Tables[sectionTableName].Rows.Count;

            var start = 0;
            // The first window ends at the batch size or the row count, whichever is smaller; with
            // 3000 rows, end is 3000.
            var end = SECTION_TO_INSERT_AT_ONCE < countOfRecordsToImport ? SECTION_TO_INSERT_AT_ONCE : countOfRecordsToImport;

            // With no source sections, start equals end, so the loop never runs and nothing is
            // written.
            var hasMoreRows = start != end;
            while (hasMoreRows)
            {
                for (var i = start; i < end; i++)
                {
                    // Reports progress every 50 rows: at 0, 50, 100 and so on.
                    if (i % 50 == 0)
                    {
                        Notify(SECTION_GATHERING_INFO_MSG + string.Format("{0}/{1}", i, countOfRecordsToImport));
                    }

                    // create new section
                    var newSectionDataRow = m_dataSetUserSchema.Tables["SECTION"].NewRow();
                    // The new row gets its OBJ_PK before any child row is built, because nodes and
                    // inspections link to the section through it.
                    var inputSectionDataRow = m_inputData.Tables[sectionTableName].Rows[i];

                    // prepare meta data
                    newSectionDataRow["OBJ_PK"] = Guid.NewGuid();
                    newSectionDataRow["OBJ_Project_FK"] = m_projectGuid;
                    // Fixed values are set before the mapping loop, so a mapping that targets the
                    // same column replaces them.
                    newSectionDataRow["OBJ_Type"] = "UKN";

                    // Fill mapped data
                    foreach (var columnMapping in sectionColumnMapping)
                    {
                        // Each mapping pairs a target SECTION column (Key) with a source column
                        // (Value).
                        newSectionDataRow[columnMapping.Key] = inputSectionDataRow[columnMapping.Value];
                    }

                    // links to node
                    AddUpstreamNode(inputSectionDataRow, newSectionDataRow);
                    AddDownstreamNode(inputSectionDataRow, newSectionDataRow);

                    // add others infromation
                    AddLocation(inputSectionDataRow, newSectionDataRow);
                    SetShapeWKT(inputSectionDataRow, newSectionDataRow);

                    // Add others tables (Inspection, Observation)
                    AddInspections(inputSectionDataRow, newSectionDataRow);

                    // add to dataset
                    m_dataSetUserSchema.Tables["SECTION"].Rows.Add(newSectionDataRow);
                }

                // Reports the end index of the window just staged.
                Notify(SECTION_IMPORT_MSG + string.Format("{0}/{1}", end, countOfRecordsToImport));
                // Flushes and clears every user table, not just SECTION, so the window's nodes,
                // inspections, observations and jobs are written too.
                InsertSectionRows(bulkCopy);

                // Trace with 12000 rows: windows 0-5000, 5000-10000 and 10000-12000, then one pass
                // with start = end = 12000, which stages nothing and writes empty tables; on the
                // next check start equals end and the loop stops.
                if (start != end)
                {
                    start = end;
                    end = (end + SECTION_TO_INSERT_AT_ONCE) < countOfRecordsToImport
                          ? end + SECTION_TO_INSERT_AT_ONCE
                          : countOfRecordsToImport;
                }
                else
                {
                    hasMoreRows = false;
                }
            }
        }

        /// <summary>
        /// Builds a two-point LINESTRING from the upstream and downstream coordinates; the shape
        /// stays unset unless all four values are present.
        /// </summary>
        private void SetShapeWKT(DataRow sectionDataRow, DataRow newSection)
        {
            if (sectionDataRow["P_UpLat"] != DBNull.Value &&
                sectionDataRow["P_UpLng"] != DBNull.Value &&
                sectionDataRow["P_DwLat"] != DBNull.Value &&
                sectionDataRow["P_DwLng"] != DBNull.Value)
            {
                var upLat = 0.0;
                // When the text does not parse as a double, TryParse leaves 0.0, so a bad value
                // puts that point at 0 rather than skipping the shape.
                Double.TryParse(sectionDataRow["P_UpLat"].ToString(), out upLat);

                var upLng = 0.0;
                Double.TryParse(sectionDataRow["P_UpLng"].ToString(), out upLng);

                var downLat = 0.0;
                Double.TryParse(sectionDataRow["P_DwLat"].ToString(), out downLat);

                var downLng = 0.0;
                Double.TryParse(sectionDataRow["P_DwLng"].ToString(), out downLng);

                // Longitude goes in the X slot and latitude in Y, with the downstream point first
                // and the upstream point second.
                var basePointList = new List<Point3D>
                {
                    new Point3D(downLng, downLat, 0),
                    new Point3D(upLng, upLat, 0)
                };

                newSection["OBJ_Shape_WKT"] = ShapeWKT.ToWKTString(
                    basePointList,
                    WKTType.LINESTRING);
            }
        }

        /// <summary>
        /// City and street are copied only when both place name and road name are present; if
        /// either is missing, all three location fields stay unset.
        /// </summary>
        private void AddLocation(DataRow sectionDataRow, DataRow newSection)
        {
            if (sectionDataRow["P_PlaceName"] != DBNull.Value &&
                sectionDataRow["P_RoadName"] != DBNull.Value)
            {
                // The country is always set to this fixed value whenever the location is filled.
                newSection["OBJ_Country"] = "USA";
                newSection["OBJ_City"] = sectionDataRow["P_PlaceName"];
                newSection["OBJ_Street"] = sectionDataRow["P_RoadName"];
            }
        }

        /// <summary>
        /// Creates a new NODE row for the downstream number and links the section's OBJ_ToNode_REF
        /// to it; blank or null numbers add no node.
        /// </summary>
        private void AddDownstreamNode(DataRow sectionDataRow, DataRow newSection)
        {
            // add node to node table and set this refer to section
            if (sectionDataRow["P_DownNumber"] != DBNull.Value && !string.IsNullOrWhiteSpace(sectionDataRow["P_DownNumber"].ToString()))
            {
                // Nodes are not looked up by key, so two sections that name the same manhole
                // number each create their own NODE row.
                var node = m_dataSetUserSchema.Tables["NODE"].NewRow();
                node["OBJ_PK"] = Guid.NewGuid();
                node["OBJ_Key"] = sectionDataRow["P_DownNumber"];
                node["OBJ_Project_FK"] = m_projectGuid;
                node["OBJ_Type"] = "NOD"; // MAGIC - Name misc defined in xsd
                m_dataSetUserSchema.Tables["NODE"].Rows.Add(node);

                newSection["OBJ_ToNode_REF"] = node["OBJ_PK"];
            }

        }

        /// <summary>
        /// Mirrors AddDownstreamNode for the upstream end; the section's OBJ_FromNode_REF is set to
        /// the new node.
        /// </summary>
        private void AddUpstreamNode(DataRow sectionDataRow, DataRow newSection)
        {
            // add node to node table and set this refer to section
            if (sectionDataRow["P_UpNumber"] != DBNull.Value && !string.IsNullOrWhiteSpace(sectionDataRow["P_UpNumber"].ToString()))
            {
                var node = m_dataSetUserSchema.Tables["NODE"].NewRow();
                node["OBJ_PK"] = Guid.NewGuid();
                node["OBJ_Key"] = sectionDataRow["P_UpNumber"];
                node["OBJ_Project_FK"] = m_projectGuid;
                node["OBJ_Type"] = "NOD"; // MAGIC - Name misc defined in xsd
                m_dataSetUserSchema.Tables["NODE"].Rows.Add(node);

                newSection["OBJ_FromNode_REF"] = node["OBJ_PK"];
            }

        }

        /// <summary>
        /// Writes each table in the user buffer to the database table of the same name, in schema
        /// order, using one shared bulk copy object.
        /// </summary>
        private void InsertSectionRows(SqlCeBulkCopy bulkCopy)
        {
            foreach (DataTable table in m_dataSetUserSchema.Tables)
            {
                bulkCopy.DestinationTableName = table.TableName;
                bulkCopy.WriteToServer(table);
                // Clearing after each write keeps rows from being written again in the next batch.
                table.Rows.Clear();
            }
        }

        /// <summary>
        /// Adds one SECINSP row for each source inspection that matches the section's pipe ID, and
        /// fills each one's job, operator and observations.
        /// </summary>
        private void AddInspections(DataRow sectionDataRow, DataRow sectionNewDataRow)
        {
            var sectionTableName = m_mapping.TableMappings["SECTION"];

            //  inspection
            var inspTableName = m_mapping.TableMappings["SECINSP"];
            var inspColumnMapping = m_mapping.ColumnMappings[inspTableName];

            var tableToFilter = m_inputData.Tables[inspTableName];

            // The pipe ID is concatenated unquoted into a DataTable.Select expression, so the
            // comparison follows the expression rules for the column's type.
            foreach (var inputInspectionRow in tableToFilter.Select("Vid_PipeID = " + sectionDataRow["P_PipeID"].ToString()))
            {
                // An inspection that lacks any of these six fields is skipped silently, together
                // with its observations.
                if (inputInspectionRow["Vid_Sheet"] == DBNull.Value ||
                    inputInspectionRow["Vid_StartDate"] == DBNull.Value ||
                    inputInspectionRow["Vid_StartTime"] == DBNull.Value ||
                    inputInspectionRow["Vid_CertNum"] == DBNull.Value ||
                    inputInspectionRow["Vid_LengthSurveyed"] == DBNull.Value ||
                    inputInspectionRow["Vid_PreClean"] == DBNull.Value)
                {
                    continue;
                }

                var newSectionInspection = m_dataSetUserSchema.Tables["SECINSP"].NewRow();
                newSectionInspection["INS_PK"] = Guid.NewGuid();
                newSectionInspection["INS_Type"] = "TVI";
                // Links the inspection to the section through the OBJ_PK set in ImportSections.
                newSectionInspection["INS_Section_FK"] = sectionNewDataRow["OBJ_PK"];
                newSectionInspection["INS_Template_REF"] = DefaultSecTemplate;
                newSectionInspection["INS_Catalog_REF"] = DefaultSecCatalog;
                newSectionInspection["INS_StartDate"] = inputInspectionRow["Vid_StartDate"];
                newSectionInspection["INS_StartTime"] = inputInspectionRow["Vid_StartTime"];
                // Any value other than exactly "N" counts as cleaned: "Y" gives 1, "N" gives 0,
                // and "n" or an empty string give 1.
                newSectionInspection["INS_Cleaned"] = inputInspectionRow["Vid_PreClean"].ToString() != "N" ? 1 : 0; // MAGIC

                // INS_Control starts at 0; AddObservations later sets or clears bits in it from
                // what the observations show.
                newSectionInspection["INS_Control"] = 0;
                newSectionInspection["INS_HighestGrade"] = 0;

                // Fill data
                foreach (var columnMapping in inspColumnMapping)
                {
                    // Mapped columns are filled after the fixed values, so a mapping to the same
                    // column replaces them.
                    newSectionInspection[columnMapping.Key] = inputInspectionRow[columnMapping.Value];
                }

                // Refer to job
                AddJobs(inputInspectionRow, newSectionInspection);

                // Add others data
                AddOperator(inputInspectionRow, newSectionInspection);
                // Observations are built before the inspection row is added, because
                // AddObservations updates this row's control bits.
                AddObservations(inputInspectionRow, newSectionInspection);

                m_dataSetUserSchema.Tables["SECINSP"].Rows.Add(newSectionInspection);
            }
        }

        /// <summary>
        /// Adds SECOBS rows for the inspection's survey and sets the inspection's control bits
        /// based on the reverse-inspection marks and the lateral and end type flags found among
        /// them.
        /// </summary>
        private void AddObservations(DataRow inputInspectionRow, DataRow newSectionInspection)
        {
            var obsTableName = m_mapping.TableMappings["SECOBS"];
            var obsColumnMapping = m_mapping.ColumnMappings[obsTableName];

            // First need to read datarow from observations filter by
            var filterData = m_inputData.Tables[obsTableName].Select("Obs_SurveyID = " + inputInspectionRow["Vid_SurveyID"].ToString());
            // The continuous-defect start and end codes are gathered from every row of the survey,
            // including rows that the checks below skip.
            var continuousDefectInfo = GetContinuousDefectInformation(filterData);
            bool reverseInspection = false;
            bool connectedLat = false;
            bool connectedEnd = false;

            // Bit masks tested against OBS_CodeTypeFlags: LAT is 1 and END is 4.
            var LAT = 1;
            var END = 4;
            int codetypeFlags;
            // Numbers the kept observations 1, 2, 3…; skipped rows use up no number.
            var sortOrder = 1;

            foreach (var inputObservationRow in (filterData))
            {
                // Rows without a counter or a code are logged and skipped.
                if (inputObservationRow["Obs_Counter"] == DBNull.Value || inputObservationRow["Obs_Code"] == DBNull.Value)
                {
                    WriteError("Missing Obs_Code or Obs_Counter for observation with id:"
                            + inputObservationRow["Obs_Id"].ToString());
                    continue;
                }

                int codeId;
                // Obs_Code has to be an integer ID that can be looked up in the imported ObsCodes
                // table.
                var isCodeNumericValue = Int32.TryParse(inputObservationRow["Obs_Code"].ToString(), out codeId);

                if (!isCodeNumericValue)
                {
                    WriteError("Wrong Obs_Code for observation with Id:" + inputObservationRow["Obs_Id"].ToString());
                    continue;
                }

                if (m_importedObjects.ObsCodes.ContainsKey(codeId) == false)
                {
                    WriteError(" Obs_Code does not exists in T_OBSCodes. Observation will be omitted. Obs_Id"
                               + inputObservationRow["Obs_Id"].ToString());
                    continue;
                }

                var observationCode = m_importedObjects.ObsCodes[codeId].Code;
                var newObservationRow = m_dataSetUserSchema.Tables["SECOBS"].NewRow();
                newObservationRow["OBS_PK"] = Guid.NewGuid();
                // Convert.ToDecimal on the text throws for a non-numeric counter, which aborts the
                // user import through ImportUserData's catch.
                newObservationRow["OBS_Distance"] = Convert.ToDecimal(inputObservationRow["Obs_Counter"].ToString());
                newObservationRow["OBS_OpCode"] = observationCode;
                newObservationRow["OBS_Inspection_FK"] = newSectionInspection["INS_PK"];
                // Qualifier values are copied only when present; otherwise the columns keep their
                // default.
                if (inputObservationRow["Obs_Q1"] != DBNull.Value) newObservationRow["OBS_Q1_Value"] = inputObservationRow["Obs_Q1"];
                if (inputObservationRow["Obs_Q2"] != DBNull.Value) newObservationRow["OBS_Q2_Value"] = inputObservationRow["Obs_Q2"];
                if (inputObservationRow["Obs_Q3"] != DBNull.Value) newObservationRow["OBS_Q3_Value"] = inputObservationRow["Obs_Q3"];

                // Sets OBS_Control and OBS_CD_Code1 from the continuous-defect mark.
                continuousDefectInfo.SetControl(inputObservationRow, newObservationRow);

                newObservationRow["OBS_SortOrder"] = sortOrder;

                // Flags have to be set before the checks below read OBS_CodeTypeFlags, and
                // SetObservationText needs OBS_OpCode and the qualifiers already filled.
                SetObservationFlags(newSectionInspection, newObservationRow);
                SetObservationText(inputObservationRow, newObservationRow);

                // Once any observation's OBS_ReverseInsp text is "0", the inspection is treated as
                // reversed; the loop goes on so that later rows still count.
                if (!reverseInspection && newObservationRow["OBS_ReverseInsp"]!=null && newObservationRow["OBS_ReverseInsp"].ToString().Trim().Equals("0"))
                {
                    // MAGIC
                    // Found - No break to found Connected lat and end
                    reverseInspection = true;
                }

                // Example: flags 5 (binary 101) have both the LAT bit (1) and the END bit (4) set;
                // flags 4 set only connectedEnd. When a code had no flags, the value does not
                // parse and neither is set.
                if (newObservationRow["OBS_CodeTypeFlags"] != null && !string.IsNullOrWhiteSpace(newObservationRow["OBS_CodeTypeFlags"].ToString()) &&  Int32.TryParse(newObservationRow["OBS_CodeTypeFlags"].ToString(), out codetypeFlags))
                {
                    if (!connectedEnd && (codetypeFlags & END) == END)
                    {
                        // Found - No break to found Connected lat and end
                        connectedEnd = true;
                    }

                    if (!connectedLat && (codetypeFlags & LAT) == LAT)
                    {
                        // Found - No break to found Connected lat and end
                        connectedLat = true;
                    }
                }

                sortOrder++;
                m_dataSetUserSchema.Tables["SECOBS"].Rows.Add(newObservationRow);
            }

            // After all observations: an end flag sets bit 2 of INS_control through
            // CoreLib.BitSet.
            if (connectedEnd)
            {
                newSectionInspection["INS_control"] = CoreLib.BitSet(newSectionInspection["INS_control"], 2);
            }


            // A reversed inspection clears bit 1 and sets bit 3; only when it is not reversed does
            // a lateral flag set bits 1 and 2, so reversal takes precedence over laterals.
            if (reverseInspection)
            {
                newSectionInspection["INS_control"] = CoreLib.BitClear(newSectionInspection["INS_control"], 1);
                newSectionInspection["INS_control"] = CoreLib.BitSet(newSectionInspection["INS_control"], 3);
            }
            else if (connectedLat)
            {
                newSectionInspection["INS_control"] = CoreLib.BitSet(newSectionInspection["INS_control"], 1);
                newSectionInspection["INS_control"] = CoreLib.BitSet(newSectionInspection["INS_control"], 2);
            }
        }

        /// <summary>
        /// Copies the type flags for the observation's catalog code from m_flagsDictionary; an
        /// unknown code leaves the column unset, raises the warnings flag and logs an error.
        /// </summary>
        private void SetObservationFlags(DataRow newSectionInspection, DataRow newObservation)
        {
            var codeType = newObservation["OBS_OpCode"].ToString();

            if (m_flagsDictionary.ContainsKey(codeType))
            {
                newObservation["OBS_CodeTypeFlags"] = m_flagsDictionary[codeType];
            }
            else
            {
                m_configInfo.Warnings = true;
                WriteError(string.Format("TypeFlag {0} unknown", codeType));
            }
        }

        /// <summary>
        /// Builds m_flagsDictionary from the default section catalog, with one entry for each
        /// catalog code used by the source observations. It has to run before any
        /// SetObservationFlags call.
        /// </summary>
        private void LoadTypeFlagsDictionary()
        {
            m_flagsDictionary = new Dictionary<string, long>();

            var defaultCatalog = DefaultSecCatalog.ToString();
            // Looks up the catalog key for the default section catalog and prepares the catalog
            // helper for it; CatalogHelper.LoadedCatalogs is then indexed by that catalog's Guid.
            var currentCatalogKey = m_catalogHelperRelation.GetCatalogKey(defaultCatalog, m_configInfo);

            m_catalogHelperRelation.PrepareCatalogHelper(currentCatalogKey, false);

            var obsTableName = m_mapping.TableMappings["SECOBS"];

            // Taking distinct values keeps the same raw code from being added twice. Two raw codes
            // that resolve to the same catalog code, such as "1" and "01", are added only once.
            var inputData = m_inputData.Tables[obsTableName].DefaultView.ToTable(true, "Obs_Code");

            foreach (var inputRow in inputData.Rows)
            {
                int codeId;
                var result = Int32.TryParse(((DataRow)inputRow)["Obs_Code"].ToString(), out codeId);
                // Codes that are not integers or are missing from ObsCodes are skipped here and
                // are logged later in AddObservations.
                if (!result || !m_importedObjects.ObsCodes.ContainsKey(codeId))
                {
                    continue;
                }

                var codeTypeCode = m_importedObjects.ObsCodes[codeId].Code;
                // Several raw IDs can resolve to the same catalog code; only the first one adds an
                // entry.
                if (m_flagsDictionary.ContainsKey(codeTypeCode))
                {
                    continue;
                }

                // This slows import time little bit, time is affected with data schema too (eg. catalok distanc-code-observation text - not optimal)

                if (CatalogHelper.LoadedCatalogs[new Guid(defaultCatalog)].Catalog.CharExtByCode(codeTypeCode) != null)
                {
                   // An extended characteristic entry comes first; the base code is used only when
                   // there is none. A code found in neither is left out, so SetObservationFlags
                   // warns about it later.
                   m_flagsDictionary.Add(codeTypeCode, Convert.ToInt64(CatalogHelper.LoadedCatalogs[new Guid(defaultCatalog)].Catalog.CharExtByCode(codeTypeCode).TypeFlags));
                }
                else if (CatalogHelper.LoadedCatalogs[new Guid(defaultCatalog)].Catalog.BaseCodeByCode(codeTypeCode) != null)
                {
                   m_flagsDictionary.Add(codeTypeCode, Convert.ToInt64(CatalogHelper.LoadedCatalogs[new Guid(defaultCatalog)].Catalog.BaseCodeByCode(codeTypeCode).TypeFlags));
                }
            }
        }

        /// <summary>
        /// Has the import catalog generate the observation text from the catalog code and a
        /// temporary SECOBS made from the new row's values.
        /// </summary>
        private void SetObservationText(DataRow observationInputRow, DataRow newObservation)
        {
            var obsDistance = 0m;
            // A counter that does not parse gives a distance of 0 here; by this point
            // AddObservations has already converted it once.
            decimal.TryParse(observationInputRow["Obs_Counter"].ToString(), out obsDistance);
            newObservation["OBS_Observation"] = ImportCatalogHelper.Catalog.GenerateObservationText(
                    newObservation["OBS_OpCode"].ToString(),
                    new SECOBS
                    {
                        OBS_PK = (Guid)newObservation["OBS_PK"],
                        OBS_Distance = obsDistance,
                        OBS_OpCode = m_importedObjects.ObsCodes[Int32.Parse(observationInputRow["Obs_Code"].ToString())].Code,
                        OBS_Q1_Value = newObservation["OBS_Q1_Value"].ToString(),
                        OBS_Q2_Value = newObservation["OBS_Q2_Value"].ToString(),
                        OBS_Q3_Value = newObservation["OBS_Q3_Value"].ToString()
                    },
                    null
                );
        }

        /// <summary>
        /// Splits the survey's continuous-defect marks into start and end groups. The first letter
        /// of the first usable mark defines "start"; every mark with a different first letter
        /// counts as an end. The rest of each mark after its first letter is stored.
        /// </summary>
        private ContinousDefectInformation GetContinuousDefectInformation(DataRow[] obsRows)
        {
            var startCodes = new List<string>();
            var endCodes = new List<string>();
            String startCodeFirstLetter = null;
            String endCodeFirstLetter = null;

            foreach (var obsRow in obsRows)
            {
                // DBNull prints as an empty string, so null marks and single-character marks are
                // skipped by the length test.
                if (obsRow["Obs_ContDef"] == null || obsRow["Obs_ContDef"].ToString().Trim().Length <= 1)
                {
                    continue;
                }
                if (startCodeFirstLetter == null)
                {
                    startCodeFirstLetter = obsRow["Obs_ContDef"].ToString().Substring(0, 1);
                }
                // Example: marks "S1", "F1", "S2" give start letter S, StartCodes ["1", "2"],
                // EndCodes ["1"] and end letter F.
                if (obsRow["Obs_ContDef"].ToString().StartsWith(startCodeFirstLetter))
                {
                    startCodes.Add(obsRow["Obs_ContDef"].ToString().Substring(1));
                }
                else
                {
                    // When several other letters occur, the end letter holds the last one seen.
                    endCodeFirstLetter = obsRow["Obs_ContDef"].ToString().Substring(0, 1);
                    endCodes.Add(obsRow["Obs_ContDef"].ToString().Substring(1));
                }
            }

            // Both letters stay null when no usable mark exists; SetControl then matches no
            // observation as a start.
            return new ContinousDefectInformation(startCodes, endCodes, startCodeFirstLetter, endCodeFirstLetter);
        }
        /// <summary>
        /// Contious defects control
        /// </summary>
        private class ContinousDefectInformation {

            /// <summary>
            /// Suffixes of the start-letter marks and of all other marks, with the first letters
            /// that were seen; see GetContinuousDefectInformation.
            /// </summary>
            private List<string> m_startCodes;
            private List<String> m_endCodes;
            private String m_startCodeFirstLetter;
            private String m_endCodeFirstLetter;

            public ContinousDefectInformation(List<string> startCodes, List<string> endCodes, String startCodeFirstLetter, String endCodeFirstLetter)
            {
                this.m_startCodes = startCodes;
                this.m_endCodes = endCodes;
                this.m_startCodeFirstLetter = startCodeFirstLetter;
                this.m_endCodeFirstLetter = endCodeFirstLetter;

            }

            public List<string> StartCodes
            {
                get
                {
                    return m_startCodes;
                }

                set
                {
                    m_startCodes = value;
                }
            }

            public List<string> EndCodes
            {
                get
                {
                    return m_endCodes;
                }

                set
                {
                    m_endCodes = value;
                }
            }

            public string StartCodeFirstLetter
            {
                get
                {
                    return m_startCodeFirstLetter;
                }

                set
                {
                    m_startCodeFirstLetter = value;
                }
            }

            public string EndCodeFirstLetter
            {
                get
                {
                    return m_endCodeFirstLetter;
                }

                set
                {
                    m_endCodeFirstLetter = value;
                }
            }

            /// <summary>
            /// Resets OBS_Control to 0. For a non-blank mark, it copies the mark into OBS_CD_Code1
            /// and, for start marks only, sets bit 4 when no end mark has the same suffix. With
            /// "S1", "F1", "S2": S1 keeps bit 4 cleared, S2 gets bit 4 set, and F1 stays 0.
            /// </summary>
            public void SetControl(DataRow observationInputRow,DataRow newObservation)
            {
                newObservation["OBS_Control"] = 0;
                if (observationInputRow["Obs_ContDef"] != null && !string.IsNullOrWhiteSpace(observationInputRow["Obs_ContDef"].ToString())) {
                    newObservation["OBS_CD_Code1"] = observationInputRow["Obs_ContDef"];

                    if (newObservation["OBS_CD_Code1"].ToString().Substring(0, 1).Equals(this.m_startCodeFirstLetter))
                    {
                        if ((this.m_endCodes.Contains(newObservation["OBS_CD_Code1"].ToString().Substring(1))))
                        {
                            newObservation["OBS_Control"] = CoreLib.BitClear(0,4);
                        }
                        else
                        {
                            newObservation["OBS_Control"] = CoreLib.BitSet(0, 4);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Links the inspection to an operator in the meta buffer, creating one OPERATOR row per
        /// distinct Vid_Operator text; inspections without an operator get no reference.
        /// </summary>
        private void AddOperator(DataRow inputRow, DataRow newSectionInspection)
        {
            if (inputRow["Vid_Operator"] != DBNull.Value)
            {
                if (m_operators.ContainsKey(inputRow["Vid_Operator"].ToString()))
                {
                    newSectionInspection["INS_Operator_REF"] = m_operators[inputRow["Vid_Operator"].ToString()];
                }
                else
                {
                    var newOperator = m_dataSetMetaSchema.Tables["OPERATOR"].NewRow();
                    newOperator["OP_PK"] = Guid.NewGuid();
                    newOperator["OP_Key"] = inputRow["Vid_Operator"];
                    newOperator["OP_Name1"] = inputRow["Vid_Operator"];
                    newOperator["OP_Name2"] = inputRow["Vid_Operator"];
                    newOperator["OP_Function"] = "operator";

                    // MAGIC
                    newOperator["OP_Type"] = "OPE";

                    // The certificate number comes from the first inspection seen for that
                    // operator; later inspections by the same operator do not change it.
                    if (inputRow["Vid_CertNum"] != DBNull.Value)
                    {
                        newOperator["OP_CertificateNo"] = inputRow["Vid_CertNum"];
                    }
                    m_dataSetMetaSchema.Tables["OPERATOR"].Rows.Add(newOperator);
                    newSectionInspection["INS_Operator_REF"] = newOperator["OP_PK"];
                    // Cached by the same text used as OP_Key, so the lookup above finds it for
                    // later inspections.
                    m_operators.Add(newOperator["OP_Key"].ToString(), (Guid)newOperator["OP_PK"]);
                }
            }
        }

        /// <summary>
        /// Points the inspection at its job, found in the imported jobs by Vid_ProjectID, and
        /// stages the JOB row the first time that key occurs in the run.
        /// </summary>
        private void AddJobs(DataRow sourceSectionRow, DataRow newSectionInspection)
        {
            var jobKey = sourceSectionRow["Vid_ProjectID"].ToString();
            var currentJob = m_importedObjects.Jobs[sourceSectionRow["Vid_ProjectID"].ToString()];
            // The foreign key is set for every inspection, including those whose job row was
            // staged earlier.
            newSectionInspection["INS_Job_FK"] = currentJob.JOB_PK;
            if (m_insertedJob.Contains(jobKey))
            {
                return;
            }
            m_insertedJob.Add(jobKey);


            var projectJob = m_dataSetUserSchema.Tables["JOB"].NewRow();
            projectJob["JOB_PK"] = currentJob.JOB_PK;
            projectJob["JOB_Key"] = currentJob.JOB_Key;
            projectJob["JOB_Type"] = "TVI";

            projectJob["JOB_Description"] = currentJob.JOB_Description;
            projectJob["JOB_IsDefault"] = true;
            projectJob["JOB_Date"] = currentJob.JOB_Date;

            // Default catalog and template references are copied only for imperial imports;
            // otherwise those columns keep their default.
            if (m_isImperial)
            {
                projectJob["JOB_DefLateralCat_REF"] = currentJob.JOB_DefLateralCat_REF;
                projectJob["JOB_DefLateralTpl_REF"] = currentJob.JOB_DefLateralTpl_REF;
                projectJob["JOB_DefNodeCat_REF"] = currentJob.JOB_DefNodeCat_REF;
                projectJob["JOB_DefNodeTpl_REF"] = currentJob.JOB_DefNodeTpl_REF;
                projectJob["JOB_DefSectionCat_REF"] = currentJob.JOB_DefSectionCat_REF;
                projectJob["JOB_DefSectionTpl_REF"] = currentJob.JOB_DefSectionTpl_REF;
            }

            projectJob["JOB_SortOrder"] = currentJob.JOB_SortOrder;
            projectJob["JOB_DefStandard"] = currentJob.JOB_DefStandard;

            m_dataSetUserSchema.Tables["JOB"].Rows.Add(projectJob);
        }

        #region ImportMetaData

        /// <summary>
        /// Writes each meta table, in practice the operators gathered during the user import, with
        /// one bulk copy, then clears it. Failures are logged, mark ImportStatus false and are
        /// rethrown.
        /// </summary>
        private void ImportMetaData()
        {
            Notify(Translation.Txt(CLASS_NAME, "msgMetaImport", "Importing meta information"));
            var connection = new System.Data.SqlServerCe.SqlCeConnection(new DataConnector(CreateMetaConnection()).ToString());
            var bulkCopy = new SqlCeBulkCopy(connection, SQLCE_OPTIONS);

            try
            {
                foreach (DataTable table in m_dataSetMetaSchema.Tables)
                {
                    bulkCopy.DestinationTableName = table.TableName;
                    bulkCopy.WriteToServer(table);
                    table.Rows.Clear();
                }
            }
            catch (Exception ex1)
            {
                WriteError(" Problem at: " + ex1.Message);
                m_filename.ImportStatus = false;
                throw;
            }
            finally
            {
                bulkCopy.Close();
                connection.Close();
                connection.Dispose();
            }
        }
        #endregion

        /// <summary>
        /// Passes progress text to the optional callback; without one, messages are dropped.
        /// </summary>
        private void Notify(string message)
        {
            if (m_notification != null)
            {
                m_notification(message);
            }
        }
    }
}
