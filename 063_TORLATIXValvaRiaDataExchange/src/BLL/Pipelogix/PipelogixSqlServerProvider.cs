/*
 * Imports survey data from an in-memory DataSet into the user database. The DataSet is organised
 * as sections, their inspections and their observations, with table names resolved through
 * PipelogixMapping. Import loads a type-flag table for every observation code, then walks the
 * section rows. For each section it builds nodes, location, shape, inspections and observations,
 * and adds them to an Entity Framework context that is saved and replaced every 50 sections.
 * Operators, jobs and counters are shared across all sections. A separate lateral path reads OleDb
 * tables and saves after each lateral instead of in batches.
 */
namespace TORLATIX.ValvaRia.DataExchange.BLL.Pipelogix
{
    #region

    using TORLATIX.Core;
    using TORLATIX.Data;
    using TORLATIX.ValvaRia.Data.EF;
    using TORLATIX.ValvaRia.Database;
    using TORLATIX.ValvaRia.Database.Model;
    using TORLATIX.ValvaRia.DataExchange.BLL.Pipelogix;
    using TORLATIX.ValvaRia.DataExchange.Base.BLL;
    using TORLATIX.ValvaRia.Standards;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Data.OleDb;
    using System.Linq;
    using System.Windows;

    #endregion
	/// <summary>
	/// Imports Pipelogix data into the user database.
	/// </summary>
	public class PipelogixSqlServerProvider : PipelogixImportProvider
	{
		/// <summary>
		/// Maps each observation op code to its catalogue TypeFlags. LoadTypeFlagsDictionary fills
		/// it and SetObservationFlags reads it, so it must be loaded before any observation is
		/// built.
		/// </summary>
		private Dictionary<string, long> m_flagsDictionary;
        /// <summary>
        /// Holds the continuous-defect codes of one inspection, split by their first letter. The
        /// first letter seen counts as the start marker and any other letter as the end marker.
        /// GetContinuousDefectInformation builds one instance per inspection, and SetControl uses
        /// it to set OBS_Control on each observation.
        /// </summary>
        private class ContinousDefectInformation
        {
            private List<string> m_startCodes;
            private List<string> m_endCodes;
            private string m_startCodeFirstLetter;
            private string m_endCodeFirstLetter;

            public ContinousDefectInformation(List<string> startCodes, List<string> endCodes, string startCodeFirstLetter, string endCodeFirstLetter)
            {
                this.m_startCodes = startCodes;
                this.m_endCodes = endCodes;
                this.m_startCodeFirstLetter = startCodeFirstLetter;
                this.m_endCodeFirstLetter = endCodeFirstLetter;
            }
            public List<string> StartCodes { get { return m_startCodes; } set { m_startCodes = value; } }

            public List<string> EndCodes { get { return m_endCodes; } set { m_endCodes = value; } }
            public string StartCodeFirstLetter { get { return m_startCodeFirstLetter; } set { m_startCodeFirstLetter = value; } }

            public string EndCodeFirstLetter { get { return m_endCodeFirstLetter; } set { m_endCodeFirstLetter = value; } }

            /// <summary>
            /// Always resets OBS_Control to 0 first, so an observation without a continuous-defect
            /// code keeps 0. For a row with "S01", start letter "S" and end codes containing "01",
            /// the code is copied to OBS_CD_Code1 and the control becomes the CoreLib.BitClear(0,
            /// 4) result. If "01" is not among the end codes, it becomes the CoreLib.BitSet(0, 4)
            /// result.
            /// </summary>
            public void SetControl(DataRow observationInputRow, SECOBS newObservation)
            {
                newObservation.OBS_Control = 0;
                // Whitespace-only values are treated like missing ones, so OBS_CD_Code1 is left
                // untouched for them.
                if (observationInputRow["Obs_ContDef"] != null && !string.IsNullOrWhiteSpace(observationInputRow["Obs_ContDef"].ToString()))
                {
                    newObservation.OBS_CD_Code1 = observationInputRow["Obs_ContDef"].ToString();
                    // When no code of the inspection was longer than one character, the start
                    // letter is null, Equals returns false, and the else branch keeps the control
                    // at 0.
                    if (newObservation.OBS_CD_Code1.Substring(0, 1).Equals(m_startCodeFirstLetter))
                    {
                        // The remainder after the start letter is looked up in the end-code list,
                        // so a start code whose suffix also appears with the end letter gets the
                        // cleared bit.
                        if (m_endCodes.Contains(newObservation.OBS_CD_Code1.Substring(1)))
                        {
                            newObservation.OBS_Control = CoreLib.BitClear(0, 4);
                        }
                        else
                        {
                            newObservation.OBS_Control = CoreLib.BitSet(0, 4);
                        }
                    }
                    else
                    {
                        // Codes starting with any letter other than the start letter, including
                        // end codes themselves, get control 0.
                        newObservation.OBS_Control = 0;
                    }
                }
                
            }
        }

        #region CONST
        private const string ERROR = "ERROR";
		private const string INFO = "INFO";
		/// <summary>
		/// Class name for cleaner translation text.
		/// </summary>
		private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.BLL.PipelogixSqlServerProvider";
		#endregion

		#region private variables

		/// <summary>
		/// The source tables, addressed through m_mapping.TableMappings. They are read-only for
		/// this class.
		/// </summary>
		private readonly DataSet m_inputData;

		private readonly Guid m_projectGuid;

		private FileName m_filename;

		private DbConnectionProperties m_databaseSettings;

		private ErrorLogger m_errorLogger;

		private ConfigInfo m_configInfo;

		private bool m_useExistingMeta;

		/// <summary>
		/// Shared lookups prepared before this provider runs. ObsCodes maps the numeric Obs_Code to
		/// an op-code object, and Jobs maps a project ID to the JOB entity to attach.
		/// </summary>
		private readonly ImportObjects m_importedObjects;

		/// <summary>
		/// User database whose Entity connection backs every context from CreateContext. Its
		/// MetaDatabase context receives the new operators.
		/// </summary>
		private UserDatabase m_userDb;

		private bool m_isImperial;

		/// <summary>
		/// Running count of observations added across all sections and laterals handled by this
		/// instance.
		/// </summary>
		private int m_secCounter;

		#endregion
		
		#region private members

		/// <summary>
		/// Used only by LoadTypeFlagsDictionary to resolve and prepare the catalogue that supplies
		/// the type flags.
		/// </summary>
		private CatalogHelperRelation m_catalogHelperRelation = new CatalogHelperRelation();

		/// <summary>
		/// List which is used to store inserted jobs (to improve performance).
		/// </summary>
		private List<string> m_insertedJob;
		
		/// <summary>
		/// Dictionary of all operator by ID.
		/// </summary>
		private Dictionary<string, Guid> m_operators;
		
		/// <summary>
		/// Catalog helper instance of BRAREZA dictionary according file infomrations.
		/// </summary>
		private CatalogHelper m_catalogHelper;

		/// <summary>
		/// Section number which at once will be inserted into the DB.
		/// </summary>
		private const int SECTION_TO_INSERT_AT_ONCE = 50;

		/// <summary>
		/// Gets the section import msg.
		/// </summary>
		/// <value>The section import msg.</value>
		private readonly string SECTION_IMPORT_MSG = Translation.Txt(CLASS_NAME, "msgSectionImport",
		                                                              "Importing section realated information:",
		                                                              Array.Empty<object>());
		
		/// <summary>
		/// The notify
		/// </summary>
		private NotifyAboutSectionImport m_notify;

		/// <summary>
		/// Translates the logical table names "SECTION", "SECINSP" and "SECOBS" into the table
		/// names actually present in m_inputData.
		/// </summary>
		private PipelogixMapping m_mapping;

		/// <summary>
		/// Total number of section rows, including rows later skipped by the filter. It is shown as
		/// the denominator of the progress message.
		/// </summary>
		private int m_allSections;
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="PipelogixSqlServerProvider"/> class.
		/// </summary>
		/// <param name="inputData">The input data.</param>
		/// <param name="projectGuid">The project GUID.</param>
		/// <param name="databaseSettings">The database settings.</param>
		/// <param name="errorLogger">The error logger.</param>
		/// <param name="configInfo">The config info.</param>
		/// <param name="useExistingMeta">if set to <c>true</c> [use existing meta].</param>
		/// <param name="imperial">if set to <c>true</c> when imperial catalog will be used.</param>
		/// <param name="notify">The notify.</param>
		public PipelogixSqlServerProvider(DataSet inputData, Guid projectGuid, FileName filename,
		                                  DbConnectionProperties m_databaseSettings,
		                                  ErrorLogger errorLogger,
		                                  ConfigInfo configInfo, bool useExistingMeta, ImportObjects importedObjects,
		                                  bool imperial,
		                                  NotifyAboutSectionImport notify)
            : base(imperial, errorLogger)
		{
			m_inputData = inputData;
			m_projectGuid = projectGuid;
			this.m_filename = filename;
			this.m_databaseSettings = m_databaseSettings;
			this.m_configInfo = configInfo;
			this.m_useExistingMeta = useExistingMeta;
			this.m_importedObjects = importedObjects;
			this.m_isImperial = imperial;
			m_errorLogger = errorLogger;
			m_configInfo = configInfo;
			// The user connection info is built from the database settings first. A DataConnector
			// over it is then wrapped for "WCUSER" to create the UserDatabase that every later
			// context shares.
			TORLATIX.ValvaRia.DataExchange.Base.Database.CreateDatabase m_database = new TORLATIX.ValvaRia.DataExchange.Base.Database.CreateDatabase();
			ConnectionInfo m_userConnectionInfo = new ConnectionInfo();
			m_userConnectionInfo = m_database.SetUserDataConnectorInfo(m_userConnectionInfo, m_databaseSettings);
			bool m_useExistingMetaDatabase = filename.ImportWcuserData != null;
			DataConnector m_connector = new DataConnector(m_userConnectionInfo);
			m_userDb = new UserDatabase(new DataConnector(m_connector, "WCUSER", true), false);
            m_mapping = new PipelogixMapping();


            m_insertedJob = new List<string>();
			m_operators = new Dictionary<string, Guid>();
			m_notify = notify;
            // The imperial flag decides which BRAREZA catalogue key builds the text generator used
            // for every observation.
            if (m_isImperial) {
                this.m_catalogHelper = new CatalogHelper("BRAREZA_PACP-6_USA_ENG_SEC", TORLATIXCommon.Application.Environment.CatalogPath, TORLATIXCommon.Application.Environment.SchemaPath, TORLATIXCommon.Application.Environment.MemoPath, false);
            }
            else {
                this.m_catalogHelper = new CatalogHelper("BRAREZA_PACP-6m_USA_ENG_SEC", TORLATIXCommon.Application.Environment.CatalogPath, TORLATIXCommon.Application.Environment.SchemaPath, TORLATIXCommon.Application.Environment.MemoPath, false);
            }
		}
		#endregion

		#region public methods
		/// <summary>
		/// Imports this instance.
		/// </summary>
		public void Import()
		{
			ImportData();
		}
		#endregion

		#region private methods

        /// <summary>
        /// Builds m_flagsDictionary from the distinct Obs_Code values of the observation table.
        /// This way each catalogue lookup runs once per code rather than once per observation.
        /// </summary>
        private void LoadTypeFlagsDictionary() {
            this.m_flagsDictionary = new Dictionary<string, long>();

            // The default section catalogue GUID is turned into text here. Below it is parsed back
            // with new Guid to index CatalogHelper.LoadedCatalogs, so it must be in GUID format.
            string defaultCatalogKey = this.DefaultSecCatalog.ToString();
            string catalogKey = m_catalogHelperRelation.GetCatalogKey(defaultCatalogKey, m_configInfo);
            // Prepares the helper for the key resolved from the configuration before
            // LoadedCatalogs is read below.
            m_catalogHelperRelation.PrepareCatalogHelper(catalogKey, false);

            string tableName = this.m_mapping.TableMappings["SECOBS"];

            // ToTable(true, "Obs_Code") returns one row per distinct code. For example, 500
            // observations using 12 codes cause 12 iterations.
            foreach (DataRow row in this.m_inputData.Tables[tableName].DefaultView.ToTable(true, new string[] { "Obs_Code" }).Rows)
            {
                int obsIdInt;
                string opCode;
                // Codes that are not integers, and codes that are missing from ObsCodes, are
                // skipped silently here. They are reported later by InsertObservations or
                // SetObservationFlags.
                if (int.TryParse(row["Obs_Code"].ToString(), out obsIdInt))
                {
                    if (this.m_importedObjects.ObsCodes.ContainsKey(obsIdInt))
                    {
                        opCode = this.m_importedObjects.ObsCodes[obsIdInt].Code;
                        // The character-extension lookup wins over the base-code lookup. Codes
                        // found in neither get no entry. Two numeric codes mapping to the same op
                        // code share one entry.
                        if (CatalogHelper.LoadedCatalogs[new Guid(defaultCatalogKey)].Catalog.CharExtByCode(opCode) != null)
                            this.m_flagsDictionary[opCode] = Convert.ToInt64(CatalogHelper.LoadedCatalogs[new Guid(defaultCatalogKey)].Catalog.CharExtByCode(opCode).TypeFlags);
                        else if (CatalogHelper.LoadedCatalogs[new Guid(defaultCatalogKey)].Catalog.BaseCodeByCode(opCode) != null)
                            this.m_flagsDictionary[opCode] = Convert.ToInt64(CatalogHelper.LoadedCatalogs[new Guid(defaultCatalogKey)].Catalog.BaseCodeByCode(opCode).TypeFlags);
                    }
                }
            }
        }

        /// <summary>
        /// Imports the data.
        /// </summary>
        private void ImportData()
		{
            ImportSections();
        }

        /// <summary>
        /// Imports the sections.
        /// </summary>
        private void ImportSections()
		{
            // Must run before the section loop, because every observation reads its flags from
            // this dictionary.
            LoadTypeFlagsDictionary();

            DataTable sectionTable = this.m_inputData.Tables[this.m_mapping.TableMappings["SECTION"]];
            DataTable sectionInspectionTable = this.m_inputData.Tables[this.m_mapping.TableMappings["SECINSP"]];
            DataTable observationTable = this.m_inputData.Tables[this.m_mapping.TableMappings["SECOBS"]];

            // Counts every row, so a file with 120 rows where 10 fail the filter below shows
            // progress out of 120.
            this.m_allSections = sectionTable.Rows.Count;
            int count = 0;
            // Starts null so the finally block can tell whether a context was ever created.
            WCUSEREntities contextEntities = null;

            try
			{
				contextEntities = CreateContext();

                foreach (DataRow sectionInputRow in sectionTable.Rows)
                {
                    // A section is imported only when it has a non-empty facility number and a
                    // schedule length. Other rows are skipped without logging.
                    if (sectionInputRow["P_FacilityNum"] != DBNull.Value && sectionInputRow["P_FacilityNum"].ToString() != "" && sectionInputRow["P_ScheduleLength"] != DBNull.Value)
                    {
                        // The section is fully built, with nodes, location, shape and its
                        // inspection tree, before it is added to the context. Nodes and jobs are
                        // added directly to this same context.
                        SECTION newSectionEntity = CreateNewSectionEntity(sectionInputRow, this.m_projectGuid);
                        InsertUpstreamNode(sectionInputRow, newSectionEntity, contextEntities);
                        InsertDownstreamNode(sectionInputRow, newSectionEntity, contextEntities);
                        InsertLocation(sectionInputRow, newSectionEntity, contextEntities);
                        SetShapeWKT(sectionInputRow, newSectionEntity, contextEntities);
                        InsertInspections(sectionInputRow, newSectionEntity, sectionInspectionTable, observationTable, contextEntities);
                        count++;
                        // The context is passed by ref because AddToContext may dispose it and
                        // create a new one. The next section must then use the replacement.
                        AddToContext(ref contextEntities, newSectionEntity, count, SECTION_TO_INSERT_AT_ONCE, true);
                    }
                }

                // Writes what remains after the last full batch. With 120 accepted sections,
                // batches of 50 and 100 were already saved, so this call saves the last 20.
                contextEntities.SaveChanges(false);
                // Operators go into the meta database context rather than the per-batch context.
                // They are saved only once, here, after all sections.
                this.m_userDb.MetaDatabase.Entity.SaveChanges(false);
            }
			finally
			{
                // Disposes whichever context is current, including one replaced mid-loop. This
                // also runs when an exception stops the import.
                if(contextEntities != null)
                    contextEntities.Dispose();
                GC.Collect();
			}
		}

		/// <summary>
		/// Adds one section and commits when count is a multiple of commitCount. With commitCount
		/// 50, it saves at 50, 100, 150 and so on. When recreateContext is true, the saved context
		/// is disposed and replaced, so one context never holds more than one batch of objects.
		/// </summary>
		private void AddToContext(ref WCUSEREntities userEntities, SECTION entity, int count,
			int commitCount, bool recreateContext)
		{
			userEntities.SECTION.AddObject(entity);
			if (count % commitCount == 0)
			{
				// The progress text is the translated prefix followed by, for example, "50/120".
				Notify(this.SECTION_IMPORT_MSG + string.Format("{0}/{1}", count, m_allSections));

				userEntities.SaveChanges(false);
				if (recreateContext)
				{
					userEntities.Dispose();
					userEntities = CreateContext();
					GC.Collect();
				}
			}            
		}

		/// <summary>
		/// Create Entity framework context.
		/// </summary>
		/// <returns></returns>
		private WCUSEREntities CreateContext()
		{
			// Each new context reuses the entity connection of m_userDb, so all batches go to the
			// same database.
			var contextEntities = new WCUSEREntities((System.Data.Entity.Core.EntityClient.EntityConnection)m_userDb.Entity.Connection);
			// NoTracking applies to objects these sets load by query. It does not apply to objects
			// added with AddObject.
			contextEntities.SECTION.MergeOption = System.Data.Entity.Core.Objects.MergeOption.NoTracking;
			contextEntities.SECINSP.MergeOption = System.Data.Entity.Core.Objects.MergeOption.NoTracking;
			contextEntities.SECOBS.MergeOption = System.Data.Entity.Core.Objects.MergeOption.NoTracking;
			contextEntities.NODE.MergeOption = System.Data.Entity.Core.Objects.MergeOption.NoTracking;
			contextEntities.LOCATION.MergeOption = System.Data.Entity.Core.Objects.MergeOption.NoTracking;
			return contextEntities;
		}

        /// <summary>
        /// Creates the new section entity.
        /// </summary>
        /// <param name="sectionDataRow">The section data row.</param>
        /// <param name="project">The project.</param>
        /// <returns></returns>
        private SECTION CreateNewSectionEntity(DataRow sectionDataRow, Guid project)
        {
            // Builds a section with a fresh GUID key. No lookup is made for an existing section
            // with the same facility number.
            SECTION sectionNewEntity = new SECTION();
            sectionNewEntity.OBJ_PK = Guid.NewGuid();
            sectionNewEntity.OBJ_Project_FK = project;
            sectionNewEntity.OBJ_Key = sectionDataRow["P_FacilityNum"].ToString();
            sectionNewEntity.OBJ_Type = "UKN"; //Old ValvaRia type "Section"
            sectionNewEntity.OBJ_Unit = "mm";
            // P_ScheduleLength was checked for DBNull by the caller, but non-numeric text makes
            // Convert.ToDecimal throw and stops the import.
            sectionNewEntity.OBJ_Length = Convert.ToDecimal(sectionDataRow["P_ScheduleLength"].ToString());
            // Overwrites the "UKN" set above, so every section created here ends up with type
            // "SEC".
            sectionNewEntity.OBJ_Type = "SEC";
            if (sectionDataRow["P_Material"] != DBNull.Value)
            {
                sectionNewEntity.OBJ_Material = sectionDataRow["P_Material"].ToString();
            }
            if (sectionDataRow["P_BySize"] != DBNull.Value)
            {
                sectionNewEntity.OBJ_Size1 = Convert.ToDecimal(sectionDataRow["P_BySize"].ToString());
            }

            if (sectionDataRow["P_Shape"] != DBNull.Value)
            {
                sectionNewEntity.OBJ_Shape = sectionDataRow["P_Shape"].ToString();
            }

            //Flow direction is always in flow direction
            sectionNewEntity.OBJ_FlowDir = 1;

            // The node depths are stored on the section itself, not on the NODE entities created
            // later.
            if (sectionDataRow["P_UpDepth"] != DBNull.Value)
            {
                sectionNewEntity.OBJ_FromNodeDepth = Convert.ToDecimal(sectionDataRow["P_UpDepth"].ToString());
            }

            if (sectionDataRow["P_DownDepth"] != DBNull.Value)
            {
                sectionNewEntity.OBJ_ToNodeDepth = Convert.ToDecimal(sectionDataRow["P_DownDepth"].ToString());
            }

            return sectionNewEntity;
        }

        /// <summary>
        /// Inserts the upstream node.
        /// </summary>
        /// <param name="sectionDataRow">The section data row.</param>
        /// <param name="sectionNewEntity">The section new entity.</param>
        /// <param name="contextEntities"></param>
        private void InsertUpstreamNode(DataRow sectionDataRow, SECTION sectionNewEntity, WCUSEREntities contextEntities)
        {
            // Each section with an upstream number gets its own new NODE with a new GUID. Two
            // sections naming the same upstream number therefore produce two NODE rows with the
            // same key.
            if (sectionDataRow["P_UpNumber"] != DBNull.Value && !String.IsNullOrWhiteSpace(sectionDataRow["P_UpNumber"].ToString()))
            {
                NODE node = new NODE();
                node.OBJ_PK = Guid.NewGuid();
                node.OBJ_Key = sectionDataRow["P_UpNumber"].ToString();
                node.OBJ_Project_FK = this.m_projectGuid;
                node.OBJ_Type = "NOD";
                // The node joins the same context as its section, so both are saved in the same
                // batch.
                contextEntities.NODE.AddObject(node);
                // Only the node's GUID is stored on the section, as OBJ_FromNode_REF.
                sectionNewEntity.OBJ_FromNode_REF = node.OBJ_PK;
                
            }
        }

        /// <summary>
        /// Insert downstream node.
        /// </summary>
        /// <param name="sectionDataRow">The section data row.</param>
        /// <param name="sectionNewEntity">The section new entity.</param>
        private void InsertDownstreamNode(DataRow sectionDataRow, SECTION sectionNewEntity, WCUSEREntities contextEntities)
        {
            // Same rule as the upstream node, writing OBJ_ToNode_REF. A blank or missing number
            // leaves the reference unset.
            if (sectionDataRow["P_DownNumber"] != DBNull.Value && !String.IsNullOrWhiteSpace(sectionDataRow["P_DownNumber"].ToString()))
            {
                NODE node = new NODE();
                node.OBJ_PK = Guid.NewGuid();
                node.OBJ_Key = sectionDataRow["P_DownNumber"].ToString();
                node.OBJ_Project_FK = this.m_projectGuid;
                node.OBJ_Type = "NOD";
                contextEntities.NODE.AddObject(node);
                sectionNewEntity.OBJ_ToNode_REF = node.OBJ_PK;
            }
        }

        /// <summary>
        /// Inserts the location.
        /// </summary>
        /// <param name="sectionDataRow">The section data row.</param>
        /// <param name="sectionNewEntity">The section new entity.</param>
        /// <param name="contextEntities"></param>
        private void InsertLocation(DataRow sectionDataRow, SECTION sectionNewEntity, WCUSEREntities contextEntities)
        {
            // Both the place and the road must be present, otherwise no location field is set. The
            // country is always "USA" when they are.
            if (sectionDataRow["P_PlaceName"] != DBNull.Value && sectionDataRow["P_RoadName"] != DBNull.Value)
            {
                sectionNewEntity.OBJ_Country = "USA";
                sectionNewEntity.OBJ_City = sectionDataRow["P_PlaceName"].ToString();
                sectionNewEntity.OBJ_Street = sectionDataRow["P_RoadName"].ToString();
            }
        }

        /// <summary>
        /// Sets the shape WKT.
        /// </summary>
        /// <param name="sectionDataRow">The section data row.</param>
        /// <param name="sectionNewEntity">The section new entity.</param>
        /// <param name="contextEntities"></param>
        private void SetShapeWKT(DataRow sectionDataRow, SECTION sectionNewEntity, WCUSEREntities contextEntities)
        {
            // All four coordinates must be non-null. A value that is present but fails to parse
            // stays 0 because TryParse sets its out value to 0.
            if (sectionDataRow["P_UpLat"] != DBNull.Value && sectionDataRow["P_UpLng"] != DBNull.Value && sectionDataRow["P_DwLat"] != DBNull.Value && sectionDataRow["P_DwLng"] != DBNull.Value)
            {
                double lat1, lng1, lat2, lng2;
                Double.TryParse(sectionDataRow["P_UpLat"].ToString(), out lat1);
                Double.TryParse(sectionDataRow["P_UpLng"].ToString(), out lng1);
                Double.TryParse(sectionDataRow["P_DwLat"].ToString(), out lat2);
                Double.TryParse(sectionDataRow["P_DwLng"].ToString(), out lng2);
                // The line runs downstream first, then upstream, with longitude as x and latitude
                // as y. For example, up (40.1, -75.2) and down (40.3, -75.4) give the points
                // (-75.4, 40.3) then (-75.2, 40.1).
                List<TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension.Point3D> points = new List<TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension.Point3D>()
                {
                    new TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension.Point3D(lng2, lat2, 0),
                    new TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension.Point3D(lng1, lat1, 0)
                };
                sectionNewEntity.OBJ_Shape_WKT = TORLATIX.ValvaRia.SDK.GIS.Infrastructure.ShapeWKT.ToWKTString(points,
                    TORLATIX.ValvaRia.SDK.GIS.Infrastructure.WKTType.LINESTRING,
                    TORLATIX.ValvaRia.SDK.GIS.Infrastructure.MeasurementType.GPS);
            }
        }

        /// <summary>
        /// Inserts the job.
        /// </summary>
        /// <param name="secInspRow">The sec insp row.</param>
        /// <param name="inspectionNewEntity">The inspection new entity.</param>
        /// <param name="contextEntities"></param>
        private void InsertJob(DataRow secInspRow, SECINSP inspectionNewEntity, WCUSEREntities contextEntities)
        {
            // Every inspection points at the job shared under its Vid_ProjectID, so inspections of
            // one project share one JOB_PK.
            JOB job = this.m_importedObjects.Jobs[secInspRow["Vid_ProjectID"].ToString()];
            inspectionNewEntity.INS_Job_FK = job.JOB_PK;

            // m_insertedJob lives for the whole provider and is also used by laterals. A job is
            // therefore added to a context only once, in whichever batch first needs it, and later
            // batches only reference its key.
            if (!m_insertedJob.Contains(secInspRow["Vid_ProjectID"].ToString()))
            {
                m_insertedJob.Add(secInspRow["Vid_ProjectID"].ToString());
                contextEntities.JOB.AddObject(job);
            }
        }

        /// <summary>
        /// Inserts the operator.
        /// </summary>
        /// <param name="secInspRow">The sec insp row.</param>
        /// <param name="inspectionNewEntity">The inspection new entity.</param>
        /// <param name="contextEntities"></param>
        private void InsertOperator(DataRow secInspRow, SECINSP inspectionNewEntity, WCUSEREntities contextEntities)
        {
            // Inspections without an operator keep INS_Operator_REF unset.
            if (secInspRow["Vid_Operator"] != DBNull.Value)
            {
				// m_operators caches operators created by this instance, keyed by operator text. A
				// repeated name reuses the first GUID and takes no new certificate number.
				if (m_operators.ContainsKey(secInspRow["Vid_Operator"].ToString()))
				{
					inspectionNewEntity.INS_Operator_REF =
						m_operators[secInspRow["Vid_Operator"].ToString()];
					return;
				}

                // Operator does not exist yet. Create it.
                OPERATOR newOperator = new OPERATOR();
                newOperator.OP_PK = Guid.NewGuid();
                newOperator.OP_Key = secInspRow["Vid_Operator"].ToString();
                newOperator.OP_Name1 = secInspRow["Vid_Operator"].ToString();
                newOperator.OP_Name2 = secInspRow["Vid_Operator"].ToString();
                newOperator.OP_Function = "operator";
                newOperator.OP_Type = "OPE";
                if (secInspRow["Vid_CertNum"] != DBNull.Value)
                {
                    newOperator.OP_CertificateNo = secInspRow["Vid_CertNum"].ToString();
                }

                // Added to the meta database context, which ImportSections saves only after the
                // last section.
                m_userDb.MetaDatabase.Entity.OPERATOR.AddObject(newOperator);
                inspectionNewEntity.INS_Operator_REF = newOperator.OP_PK;

				// Registered after creation so that later inspections with the same name take the
				// cached branch above.
				m_operators.Add(newOperator.OP_Key, newOperator.OP_PK);
            }
        }

        /// <summary>
        /// Inserts the inspections.
        /// </summary>
        /// <param name="sectionDataRow">The section data row.</param>
        /// <param name="sectionNewEntity">The section new entity.</param>
        /// <param name="inspectionTable">The inspection table.</param>
        /// <param name="observationTable">The observation table.</param>
        /// <param name="contextEntities">The context entities.</param>
        private void InsertInspections(DataRow sectionDataRow, SECTION sectionNewEntity, DataTable inspectionTable, DataTable observationTable, WCUSEREntities contextEntities)
        {
            // All section observations are generated with the catalogue chosen in the constructor
            // from the imperial flag.
            CatalogHelper catalogHelper = this.m_catalogHelper;

            sectionNewEntity.SECINSP.Clear();

            // Inspections are matched by pipe ID with an unquoted comparison, so this filter works
            // only when P_PipeID is numeric.
            DataRow[] secInsptRow = inspectionTable.Select("Vid_PipeID = " + sectionDataRow["P_PipeID"].ToString());
            foreach (DataRow secInspRow in secInsptRow)
            {
                SECINSP inspectionNewEntity = new SECINSP();
                inspectionNewEntity.INS_PK = Guid.NewGuid();
                // INS_Key is read before the null check below. A DBNull sheet gives an empty
                // string, but such an inspection is then dropped anyway.
                inspectionNewEntity.INS_Key = secInspRow["Vid_Sheet"].ToString();
                inspectionNewEntity.INS_Type = "TVI";
                inspectionNewEntity.INS_Section_FK = sectionNewEntity.OBJ_PK;
                // The nested checks mean an inspection is kept only when the sheet, start date,
                // start time, certificate, surveyed length and pre-clean values are all present.
                // If any of them is missing, the entity built so far is discarded.
                if (secInspRow["Vid_Sheet"] != DBNull.Value && secInspRow["Vid_StartDate"] != DBNull.Value)
                {
                    inspectionNewEntity.INS_StartDate = Convert.ToDateTime(secInspRow["Vid_StartDate"].ToString());
                    if (secInspRow["Vid_StartTime"] != DBNull.Value)
                    {
                        inspectionNewEntity.INS_StartTime = Convert.ToDateTime(secInspRow["Vid_StartTime"].ToString());
                        if (secInspRow["Vid_CertNum"] != DBNull.Value)
                        {
                            inspectionNewEntity.INS_Certificate = secInspRow["Vid_CertNum"].ToString();
                            if (secInspRow["Vid_LengthSurveyed"] != DBNull.Value)
                            {
                                inspectionNewEntity.INS_InspectedLength = Convert.ToDecimal(secInspRow["Vid_LengthSurveyed"].ToString());
                                if (secInspRow["Vid_PreClean"] != DBNull.Value)
                                {
                                    // Only the exact text "N" counts as not cleaned. Any other
                                    // value, including an empty string, gives 1.
                                    inspectionNewEntity.INS_Cleaned = (secInspRow["Vid_PreClean"].ToString()=="N")?0:1;
                                    inspectionNewEntity.INS_Template_REF = DefaultSecTemplate;
                                    inspectionNewEntity.INS_Catalog_REF = DefaultSecCatalog;
                                    inspectionNewEntity.INS_Control = 0;
                                    inspectionNewEntity.INS_HighestGrade = 0;

                                    // The job, the operator and then the observations are attached
                                    // before the inspection is added to the section. The
                                    // observation pass sets the Completed, Abandoned and Combined
                                    // flags on it.
                                    InsertJob(secInspRow, inspectionNewEntity, contextEntities);
                                    InsertOperator(secInspRow, inspectionNewEntity, contextEntities);
                                    InsertObservations(secInspRow, inspectionNewEntity, observationTable, catalogHelper);

                                    sectionNewEntity.SECINSP.Add(inspectionNewEntity);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cuts a name to at most 100 characters. A 130-character name keeps its first 100 and a
        /// 40-character name is returned unchanged. A null name throws when its Length is read.
        /// </summary>
        private string CheckProjectNameLength(string projectName)
        {
            int StringDataMaxLenght = 100;
            if (projectName.Length > StringDataMaxLenght )
            {
                projectName = projectName.Substring(0, StringDataMaxLenght);
            }            
            return projectName;
        }

		/// <summary>
		/// Gets the country.
		/// </summary>
		/// <param name="fileName">The file name.</param>
		/// <param name="configInfo">The config info.</param>
		/// <returns></returns>
		public List<string> GetCountry(FileName fileName, ConfigInfo configInfo,
                                       string templateKey)
		{
			// Always returns two items: country at index 0 and language at index 1. Either may be
			// an empty string when no configuration row matches.
			List<string> returnList = new List<string>();

			string country = string.Empty;
			string lang = string.Empty;

            // With a template key, the country and language come from the catalogue directory tied
            // to the template. Without one, the configured project defaults are used.
            if (!string.IsNullOrEmpty(templateKey))
            {
                // Every context row for the template is visited, and the last matching catalogue
                // row wins.
                foreach (DataRow row in configInfo.SysCtx.Select("CTX_Template_FK = '" +
                                                                 templateKey + "'"))
                {
                    string catalogDirFk = row["CTX_CatalogDir_FK"].ToString();

                    // A context row with its own catalogue directory key is resolved directly
                    // through CDIR_PK.
                    if (!string.IsNullOrEmpty(catalogDirFk))
                    {
                        foreach (DataRow catdir in
                            configInfo.CatalogsVx.Select("CDIR_PK='" + catalogDirFk + "'"))
                        {
                            country = catdir["CDIR_Country"].ToString();
                            lang = catdir["CDIR_Language"].ToString();
                        }
                    }
                    else
                    {
                        // Otherwise the template's TPL_Key is used instead, and matched against
                        // CDIR_CustomType of the catalogue directories.
                        foreach (DataRow firstRow in
                            fileName.TemplateCatalogues.Select("TPL_PK='" + templateKey + "'"))
                        {
                            catalogDirFk = firstRow["TPL_Key"].ToString();

                            if (!string.IsNullOrEmpty(catalogDirFk))
                            {
                                foreach (DataRow secondrow in
                                    configInfo.CatalogsVx.Select("CDIR_CustomType='" + catalogDirFk + "'"))
                                {
                                    country = secondrow["CDIR_Country"].ToString();
                                    lang = secondrow["CDIR_Language"].ToString();
                                }
                            }
                            else
                            {
                                // Reached only when TPL_Key is empty, so this lookup compares
                                // CDIR_PK against an empty string.
                                foreach (DataRow thirdRow in
                                    configInfo.CatalogsVx.Select("CDIR_PK='" + catalogDirFk + "'"))
                                {
                                    country = thirdRow["CDIR_Country"].ToString();
                                    lang = thirdRow["CDIR_Language"].ToString();
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                country = configInfo.DefaultProjectCountry;
				lang = configInfo.DefaultProjectLanguage;
            }

			returnList.Add(country);
			returnList.Add(lang);

			return returnList;
		}

		/// <summary>
		/// Inserts the observations.
		/// </summary>
		/// <param name="secInspRow">The sec insp row.</param>
		/// <param name="inspectionNewEntity">The inspection new entity.</param>
		/// <param name="observationTable">The observation table.</param>
		/// <param name="catalogHelper">The catalog helper.</param>
		private void InsertObservations(DataRow secInspRow,
                                        SECINSP inspectionNewEntity, DataTable observationTable, CatalogHelper catalogHelper)
        {
            // Builds the SECOBS children of one inspection, in input order, and derives the
            // inspection status from their flags. defect and comb are the bit masks 1 and 4 tested
            // against each observation's type flags.
            inspectionNewEntity.SECOBS.Clear();

			string catalogChanged = string.Empty;
			bool abandoned = false;
			bool contComb = false;
			bool output = false;
			int defect = 1;
            int comb = 4;
			int obscount = 1;

			ContinousDefectInformation m_continousDefectInformation;

            // Observations are matched to the inspection by survey ID with an unquoted,
            // numeric-style filter.
            DataRow[] obsRows = observationTable.Select("Obs_SurveyID = " + secInspRow["Vid_SurveyID"].ToString());

            // The start and end codes are collected from all of the inspection's rows before the
            // loop, so SetControl sees every end code, including those later in the list.
            m_continousDefectInformation = GetContinuousDefectInformation(obsRows);
      
            foreach (DataRow observationInputRow in obsRows)
            {
                // Rows without a counter or a code are skipped without logging and without taking
                // a sort number.
                if (observationInputRow["Obs_Counter"] != DBNull.Value && observationInputRow["Obs_Code"] != DBNull.Value)
                {
                    SECOBS observationEntity = new SECOBS();
                    observationEntity.OBS_PK = Guid.NewGuid();
                    observationEntity.OBS_Distance = Convert.ToDecimal(observationInputRow["Obs_Counter"].ToString());
					// Unknown codes are logged and skipped before obscount is incremented, so the
					// sort order stays gapless. A code that is not an integer makes
					// Convert.ToInt32 throw instead.
					if (!m_importedObjects.ObsCodes.ContainsKey(Convert.ToInt32(observationInputRow["Obs_Code"].ToString()))) {
						WriteError(" Obs_Code does not exists in T_OBSCodes. Observation will be omitted. Obs_Id" + observationInputRow["Obs_Id"].ToString());
						continue;
					}

					observationEntity.OBS_OpCode = m_importedObjects.ObsCodes[Convert.ToInt32(observationInputRow["Obs_Code"].ToString())].Code;
                    observationEntity.OBS_Inspection_FK = inspectionNewEntity.INS_PK;
                    if (observationInputRow["Obs_Q1"] != DBNull.Value)
                    {
                        observationEntity.OBS_Q1_Value = observationInputRow["Obs_Q1"].ToString();
                    }
                    if (observationInputRow["Obs_Q2"] != DBNull.Value)
                    {
                        observationEntity.OBS_Q2_Value = observationInputRow["Obs_Q2"].ToString();
                    }
                    if (observationInputRow["Obs_Q3"] != DBNull.Value)
                    {
                        observationEntity.OBS_Q3_Value = observationInputRow["Obs_Q3"].ToString();
                    }

                    // OBS_SortOrder starts at 1 and counts only the observations that are kept.
                    // For example, rows A, unknown, B get the numbers 1 and 2.
                    observationEntity.OBS_SortOrder = obscount;

                    // The control value and the type flags are set before the text is generated,
                    // so the entity passed to GenerateObservationText already carries them.
                    m_continousDefectInformation.SetControl(observationInputRow, observationEntity);

                    // Unknown op codes leave OBS_CodeTypeFlags unset, and the null check below
                    // then keeps them out of the status tests.
                    SetObservationFlags(inspectionNewEntity, observationEntity, ref catalogChanged);
					observationEntity.OBS_Observation =
						catalogHelper.Catalog.GenerateObservationText(
						observationEntity.OBS_OpCode,
						observationEntity, null);

					// Any single observation with OBS_ReverseInsp equal to 0 marks the inspection
					// as combined.
					if (!contComb && observationEntity.OBS_ReverseInsp != null &&
                        observationEntity.OBS_ReverseInsp == 0)
					{
						contComb = true;
					}

					if (observationEntity.OBS_CodeTypeFlags != null)
                    {
                        // Type flags of 4 or 5 contain bit 4 and mark the inspection as completed.
                        // Flags of 1 or 5 contain bit 1 and mark it as abandoned below.
                        if (!output && (((int) observationEntity.OBS_CodeTypeFlags) & (int) comb) == comb)
                        {
                            output = true;
                        }
                        if (!abandoned && (((int) observationEntity.OBS_CodeTypeFlags) & defect) == defect)
                        {
                            abandoned = true;
                        }
                    }

					obscount++;
                    inspectionNewEntity.SECOBS.Add(observationEntity);
                    m_secCounter++;
                }
            }

            // Completed is set first. The abandoned branch below can turn it back to false, while
            // the combined branch leaves it as it is.
            if (output)
            {
                inspectionNewEntity.V_INS_Completed = true;
            }

			// Combined takes precedence: the inspection is never flagged abandoned, even if an
			// abandon bit was seen. With flags 5 and one OBS_ReverseInsp of 0, the result is
			// Completed true, Abandoned false and Combined true.
			if (contComb)
			{
				inspectionNewEntity.V_INS_Abandoned = false;
				inspectionNewEntity.V_INS_Combined = true;
				return;
			}

			// Without the combined case, an abandon bit overrides completion. Flags 5 alone give
			// Abandoned true and Completed false.
			if (abandoned)
			{
				inspectionNewEntity.V_INS_Abandoned = true;
				inspectionNewEntity.V_INS_Completed = false;
			}
		}

        /// <summary>
        /// Copies the preloaded catalogue flags onto the observation. A code without flags only
        /// raises the configuration's Warnings flag and logs an error, and the observation is still
        /// imported.
        /// </summary>
        private void SetObservationFlags(SECINSP newSectionInspection, SECOBS newObservation, ref string catlogChanged)
        {
            string code = newObservation.OBS_OpCode;
            // only expected observation codes
            if (this.m_flagsDictionary.ContainsKey(code))
            {
                newObservation.OBS_CodeTypeFlags = this.m_flagsDictionary[code];
            }
            else
            {
                this.m_configInfo.Warnings = true;
                this.WriteError(String.Format("TypeFlag '{0}' unknown", code));
            }
        }

        /// <summary>
        /// Scans the inspection's continuous-defect values to split them into start and end codes.
        /// For "S01", "S02" and "F01", the start letter is "S" with codes "01" and "02", and the
        /// end letter is "F" with code "01".
        /// </summary>
        private ContinousDefectInformation GetContinuousDefectInformation(DataRow[] obsRows)
        {
            List<string> startCodes = new List<string>();
            List<string> endCodes = new List<string>();
            string startCodeFirstLetter = null, endCodeFirstLetter = null;

            foreach (DataRow observationInputRow in obsRows)
            {
                // A DBNull value turns into an empty string and fails the length test. Values of a
                // single character are ignored here, although SetControl still copies them.
                if (observationInputRow["Obs_ContDef"] != null && observationInputRow["Obs_ContDef"].ToString().Trim().Length > 1)
                {
                    // The first qualifying value fixes the start letter for the whole inspection,
                    // so the order of the input rows matters.
                    if (startCodeFirstLetter == null)
                    {
                        startCodeFirstLetter = observationInputRow["Obs_ContDef"].ToString().Substring(0, 1);
                    }

                    // The comparison uses the untrimmed text, so a value with leading spaces has a
                    // space as its first letter.
                    if (observationInputRow["Obs_ContDef"].ToString().StartsWith(startCodeFirstLetter))
                    {
                        startCodes.Add(observationInputRow["Obs_ContDef"].ToString().Substring(1));
                    }
                    else
                    {
                        // If the end codes use several letters, the last one seen is kept as the
                        // end letter.
                        endCodeFirstLetter = observationInputRow["Obs_ContDef"].ToString().Substring(0, 1);
                        endCodes.Add(observationInputRow["Obs_ContDef"].ToString().Substring(1));
                    }
                }
                
            }

            return new ContinousDefectInformation(startCodes, endCodes, startCodeFirstLetter, endCodeFirstLetter);
        }

		/// <summary>
		/// Notifies the specified notify.
		/// </summary>
		/// <param name="message">The message.</param>
		private void Notify(string message)
		{
			// Progress messages are simply dropped when no callback was supplied.
			if (m_notify != null)
			{
				m_notify(message);
			}
		}

		/// <summary>
		/// Imports the laterals.
		/// </summary>
		/// <param name="connection">The connection.</param>
		/// <param name="project">The project.</param>
		private void ImportLaterals(OleDbConnection connection, Guid project)
		{
			// All three lateral tables are loaded in full from the open connection before any
			// lateral is processed.
			DataTable latTable = GetLaterals(connection);
			DataTable latInspTable = GetLateralInspectionTable(connection);
			DataTable latObsTable = GetLateralsObservationTable(connection);

			foreach (DataRow sectionDataRow in latTable.Rows)
			{
				// Laterals need only a non-empty facility number. Their length is optional, unlike
				// a section's schedule length.
				if (sectionDataRow["L_FacilityNum"] != DBNull.Value &&
					sectionDataRow["L_FacilityNum"].ToString() != "")
				{
					SECTION newLatEntity = CreateNewLateralEntity(sectionDataRow, project);
					InsertLateralUpstreamNode(sectionDataRow, newLatEntity);
					InsertLateralDownstreamNode(sectionDataRow, newLatEntity);
					InsertLateralLocation(sectionDataRow, newLatEntity);
					SetLateralShapeWKT(sectionDataRow, newLatEntity);
					InsertLateralInspections(sectionDataRow, newLatEntity, latInspTable, latObsTable);	
					
					// Unlike sections, each lateral is added to m_userDb.Entity and saved at once,
					// followed by a save of the meta database. There is no batching and no context
					// is recreated.
					m_userDb.Entity.SECTION.AddObject(newLatEntity);
					m_userDb.Entity.SaveChanges(false);
					m_userDb.MetaDatabase.Entity.SaveChanges(false);
				}
			}
		}

		/// <summary>
		/// Mirrors InsertInspections for laterals, with LS_ columns and the default lateral
		/// template and catalogue. The same six values must all be present for an inspection to be
		/// kept.
		/// </summary>
		private void InsertLateralInspections(DataRow lateralDataRow, SECTION lateralNewEntity,
											  DataTable lateralinspectionTable, DataTable lateralObservationTable)
		{
			CatalogHelper catalogHelper = m_catalogHelper;

			lateralNewEntity.SECINSP.Clear();

			// Lateral surveys are matched by lateral ID with the same unquoted, numeric-style
			// filter as the section path.
			DataRow[] secInsptRow = lateralinspectionTable.Select("LS_LateralID = " + lateralDataRow["L_LateralID"].ToString());
			foreach (DataRow secInspRow in secInsptRow)
			{
				SECINSP inspectionNewEntity = new SECINSP();
				inspectionNewEntity.INS_PK = Guid.NewGuid();
				inspectionNewEntity.INS_Key = secInspRow["LS_Sheet"].ToString();
				inspectionNewEntity.INS_Type = "TVI";
				inspectionNewEntity.INS_Section_FK = lateralNewEntity.OBJ_PK;
				if (secInspRow["LS_Sheet"] != DBNull.Value && secInspRow["LS_StartDate"] != DBNull.Value)
				{
					inspectionNewEntity.INS_StartDate = Convert.ToDateTime(secInspRow["LS_StartDate"].ToString());
					if (secInspRow["LS_StartTime"] != DBNull.Value)
					{
						inspectionNewEntity.INS_StartTime = Convert.ToDateTime(secInspRow["LS_StartTime"].ToString());
						if (secInspRow["LS_CertNum"] != DBNull.Value)
						{
							inspectionNewEntity.INS_Certificate = secInspRow["LS_CertNum"].ToString();
							if (secInspRow["LS_LengthSurveyed"] != DBNull.Value)
							{
								inspectionNewEntity.INS_InspectedLength =
									Convert.ToDecimal(secInspRow["LS_LengthSurveyed"].ToString());
								if (secInspRow["LS_PreClean"] != DBNull.Value)
								{
									// As for sections, only "N" means not cleaned.
									inspectionNewEntity.INS_Cleaned =
										(secInspRow["LS_PreClean"].ToString() == "N") ? 0 : 1;
									inspectionNewEntity.INS_Template_REF = DefaultLatTemplate;
									inspectionNewEntity.INS_Catalog_REF = DefaultLatCatalog;

									InsertJobForLateral(secInspRow, inspectionNewEntity);
									InsertOperatorForLateral(secInspRow, inspectionNewEntity);
									InsertObservationsForLateral(secInspRow, inspectionNewEntity, lateralObservationTable,
																 catalogHelper);

									lateralNewEntity.SECINSP.Add(inspectionNewEntity);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Lateral observations only get a distance, an op code, a Q1 value taken from LO_Value and
		/// a sort number starting at 1. No control, flags, text or status is derived here.
		/// </summary>
		private void InsertObservationsForLateral(DataRow secInspRow, SECINSP inspectionNewEntity,
												  DataTable lateralObservationTable, CatalogHelper catalogHelper)
		{
			inspectionNewEntity.SECOBS.Clear();

			DataRow[] obsRows = lateralObservationTable.Select("LO_SurveyID = " + secInspRow["LS_SurveyID"].ToString());
			int obscount = 1;

			foreach (DataRow observationInputRow in obsRows)
			{
				if (observationInputRow["LO_Counter"] != DBNull.Value && observationInputRow["LO_Code"] != DBNull.Value)
				{
					SECOBS observationEntity = new SECOBS();
					observationEntity.OBS_PK = Guid.NewGuid();
					observationEntity.OBS_Distance = Convert.ToDecimal(observationInputRow["LO_Counter"].ToString());
					// This path has no ContainsKey check on ObsCodes and no WriteError call,
					// unlike the section path.
					observationEntity.OBS_OpCode = m_importedObjects.ObsCodes[Convert.ToInt32(observationInputRow["LO_Code"].ToString())].Code;
					observationEntity.OBS_Inspection_FK = inspectionNewEntity.INS_PK;
					if (observationInputRow["LO_Value"] != DBNull.Value)
					{
						observationEntity.OBS_Q1_Value = observationInputRow["LO_Value"].ToString();
					}

					observationEntity.OBS_SortOrder = obscount;
					obscount++;

					inspectionNewEntity.SECOBS.Add(observationEntity);
					m_secCounter++;
				}
			}
		}

		/// <summary>
		/// Inserts the operator for lateral.
		/// </summary>
		/// <param name="secInspRow">The sec insp row.</param>
		/// <param name="inspectionNewEntity">The inspection new entity.</param>
		private void InsertOperatorForLateral(DataRow secInspRow, SECINSP inspectionNewEntity)
		{
			// Shares the m_operators cache with the section path, so an operator created for a
			// section is reused for a lateral with the same name.
			if (secInspRow["LS_Operator"] != DBNull.Value)
			{
				if (m_operators.ContainsKey(secInspRow["LS_Operator"].ToString()))
				{
					inspectionNewEntity.INS_Operator_REF =
						m_operators[secInspRow["LS_Operator"].ToString()];
					return;
				}

				// Operator does not exist yet. Create it.
				OPERATOR newOperator = new OPERATOR();
				newOperator.OP_PK = Guid.NewGuid();
				newOperator.OP_Key = secInspRow["LS_Operator"].ToString();
				newOperator.OP_Name1 = secInspRow["LS_Operator"].ToString();
				newOperator.OP_Name2 = secInspRow["LS_Operator"].ToString();
				newOperator.OP_Function = "operator";
				newOperator.OP_Type = "OPE";
				if (secInspRow["LS_CertNum"] != DBNull.Value)
				{
					newOperator.OP_CertificateNo = secInspRow["LS_CertNum"].ToString();
				}

				m_userDb.MetaDatabase.Entity.OPERATOR.AddObject(newOperator);
				inspectionNewEntity.INS_Operator_REF = newOperator.OP_PK;
				// A new lateral operator is saved to the meta database at once instead of waiting
				// for the end of the import.
				m_userDb.MetaDatabase.Entity.SaveChanges(false);

				m_operators.Add(newOperator.OP_Key, newOperator.OP_PK);
			}
		}

		/// <summary>
		/// Sets the lateral shape WKT.
		/// </summary>
		/// <param name="sectionDataRow">The section data row.</param>
		/// <param name="sectionNewEntity">The section new entity.</param>
		private void SetLateralShapeWKT(DataRow sectionDataRow, SECTION sectionNewEntity)
		{
			// Applies the same coordinate rules as SetShapeWKT. Values that fail to parse become
			// 0, and the downstream point comes first.
			if (sectionDataRow["L_UpLat"] != DBNull.Value && sectionDataRow["L_UpLng"] != DBNull.Value &&
				sectionDataRow["L_DwLat"] != DBNull.Value && sectionDataRow["L_DwLng"] != DBNull.Value)
			{
				double lat1;
				Double.TryParse(sectionDataRow["L_UpLat"].ToString(), out lat1);
				double lng1;
				Double.TryParse(sectionDataRow["L_UpLng"].ToString(), out lng1);
				double lat2;
				Double.TryParse(sectionDataRow["L_DwLat"].ToString(), out lat2);
				double lng2;
				Double.TryParse(sectionDataRow["L_DwLng"].ToString(), out lng2);
				var pointList = new List<TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension.Point3D>
				                	{
										new TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension.Point3D(lng2, lat2, 0), 
				                		new TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension.Point3D(lng1, lat1, 0)
				                	};
				sectionNewEntity.OBJ_Shape_WKT = TORLATIX.ValvaRia.SDK.GIS.Infrastructure.ShapeWKT.ToWKTString(pointList, TORLATIX.ValvaRia.SDK.GIS.Infrastructure.WKTType.LINESTRING, TORLATIX.ValvaRia.SDK.GIS.Infrastructure.MeasurementType.GPS);
			}
		}

		/// <summary>
		/// Inserts the lateral location.
		/// </summary>
		/// <param name="sectionDataRow">The section data row.</param>
		/// <param name="sectionNewEntity">The section new entity.</param>
		private void InsertLateralLocation(DataRow sectionDataRow, SECTION sectionNewEntity)
		{
			// City and street must both be present. The country is then always "USA".
			if (sectionDataRow["L_City"] != DBNull.Value && sectionDataRow["L_Street"] != DBNull.Value)
			{
				sectionNewEntity.OBJ_Country = "USA";
				sectionNewEntity.OBJ_City = sectionDataRow["L_City"].ToString();
				sectionNewEntity.OBJ_Street = sectionDataRow["L_Street"].ToString();


			}
		}

		/// <summary>
		/// Inserts the lateral down stream node.
		/// </summary>
		/// <param name="sectionDataRow">The section data row.</param>
		/// <param name="sectionNewEntity">The section new entity.</param>
		private void InsertLateralDownstreamNode(DataRow sectionDataRow, SECTION sectionNewEntity)
		{
			// Every lateral gets its own new downstream NODE. Existing nodes with the same key are
			// not reused.
			if (sectionDataRow["L_DownMH"] != DBNull.Value && sectionDataRow["L_DownMH"].ToString() != "")
			{
				NODE node = new NODE();
				node.OBJ_PK = Guid.NewGuid();
				node.OBJ_Key = sectionDataRow["L_DownMH"].ToString();
				node.OBJ_Project_FK = m_projectGuid;
				m_userDb.Entity.NODE.AddObject(node);
				sectionNewEntity.OBJ_ToNode_REF = node.OBJ_PK;
			}
		}

		/// <summary>
		/// Inserts the lateral up stream node.
		/// </summary>
		/// <param name="sectionDataRow">The section data row.</param>
		/// <param name="sectionNewEntity">The section new entity.</param>
		private void InsertLateralUpstreamNode(DataRow sectionDataRow, SECTION sectionNewEntity)
		{
			// Same as the downstream case, writing OBJ_FromNode_REF from L_UpMH.
			if (sectionDataRow["L_UpMH"] != DBNull.Value && sectionDataRow["L_UpMH"].ToString() != "")
			{
				NODE node = new NODE();
				node.OBJ_PK = Guid.NewGuid();
				node.OBJ_Key = sectionDataRow["L_UpMH"].ToString();
				node.OBJ_Project_FK = m_projectGuid;
				m_userDb.Entity.NODE.AddObject(node);
				sectionNewEntity.OBJ_FromNode_REF = node.OBJ_PK;
			}
		}

		/// <summary>
		/// Creates the lateral new entity.
		/// </summary>
		/// <param name="sectionDataRow">The section data row.</param>
		/// <param name="project">The project.</param>
		/// <returns></returns>
		private SECTION CreateNewLateralEntity(DataRow sectionDataRow, Guid project)
		{
			// Laterals are stored as SECTION entities whose type is "LAT".
			var sectionNewEntity = new SECTION();
			sectionNewEntity.OBJ_PK = Guid.NewGuid();
			sectionNewEntity.OBJ_Project_FK = project;
			sectionNewEntity.OBJ_Key = sectionDataRow["L_FacilityNum"].ToString();
			sectionNewEntity.OBJ_Type = "LAT";
			sectionNewEntity.OBJ_Unit = "mm";
			decimal total;
			// A missing or unparsable total length leaves OBJ_Length unset instead of throwing,
			// unlike the section length.
			if (sectionDataRow["L_TotalLength"] != DBNull.Value &&
			    decimal.TryParse(sectionDataRow["L_TotalLength"].ToString(), out total))
			{
				sectionNewEntity.OBJ_Length = total;
			}
			if (sectionDataRow["L_Material"] != DBNull.Value)
			{
				sectionNewEntity.OBJ_Material = sectionDataRow["L_Material"].ToString();
			}
			if (sectionDataRow["L_BySize"] != DBNull.Value)
			{
				// Non-numeric size text makes Convert.ToDecimal throw.
				sectionNewEntity.OBJ_Size1 = Convert.ToDecimal(sectionDataRow["L_BySize"].ToString());
			}

			if (sectionDataRow["L_Shape"] != DBNull.Value)
			{
				sectionNewEntity.OBJ_Shape = sectionDataRow["L_Shape"].ToString();
			}

			//Flow direction is always in flow direction
			sectionNewEntity.OBJ_FlowDir = 1;

			return sectionNewEntity;
		}

		/// <summary>
		/// Gets the laterals.
		/// </summary>
		/// <param name="mdbConnection">The MDB connection.</param>
		/// <returns></returns>
		private DataTable GetLaterals(OleDbConnection mdbConnection)
		{
			// ExecuteReader needs the connection to be open already. The whole table is read into
			// memory, and the same pattern is used for the survey and observation tables below.
			OleDbCommand mSelectCmd = mdbConnection.CreateCommand();
			mSelectCmd.CommandText = "SELECT * FROM T_Laterals";
			OleDbDataReader dataReader = mSelectCmd.ExecuteReader();
			var dataTable = new DataTable();
			if (dataReader != null)
			{
				dataTable.Load(dataReader);
			}
			return dataTable;
		}

		/// <summary>
		/// Gets the lateral inspection table.
		/// </summary>
		/// <param name="mdbConnection">The MDB connection.</param>
		/// <returns></returns>
		private DataTable GetLateralInspectionTable(OleDbConnection mdbConnection)
		{
			OleDbCommand mSelectCmd = mdbConnection.CreateCommand();
			mSelectCmd.CommandText = "SELECT * FROM T_LateralSurvey";
			OleDbDataReader dataReader = mSelectCmd.ExecuteReader();
			var dataTable = new DataTable();
			if (dataReader != null)
			{
				dataTable.Load(dataReader);
			}
			return dataTable;
		}

		/// <summary>
		/// Gets the laterals observation table.
		/// </summary>
		/// <param name="mDbConnection">The m db connection.</param>
		/// <returns></returns>
		private DataTable GetLateralsObservationTable(OleDbConnection mDbConnection)
		{
			OleDbCommand mSelectCmd = mDbConnection.CreateCommand();
			mSelectCmd.CommandText = "SELECT * FROM T_LateralObs";
			OleDbDataReader dataReader = mSelectCmd.ExecuteReader();
			var dataTable = new DataTable();
			if (dataReader != null)
			{
				dataTable.Load(dataReader);
			}

			return dataTable;
		}

		/// <summary>
		/// Inserts the job for lateral.
		/// </summary>
		/// <param name="secInspRow">The sec insp row.</param>
		/// <param name="inspectionNewEntity">The inspection new entity.</param>
		private void InsertJobForLateral(DataRow secInspRow, SECINSP inspectionNewEntity)
		{
			// Uses the same job lookup and the same m_insertedJob list as sections, so a job
			// already added during the section import is only referenced here.
			JOB job = this.m_importedObjects.Jobs[secInspRow["LS_ProjectID"].ToString()];

			inspectionNewEntity.INS_Job_FK = job.JOB_PK;

			if (!m_insertedJob.Contains(secInspRow["LS_ProjectID"].ToString()))
			{
				m_insertedJob.Add(secInspRow["LS_ProjectID"].ToString());
				// The job is added to the long-lived m_userDb.Entity context and saved with the
				// lateral.
				m_userDb.Entity.JOB.AddObject(job);
			}
		}

		/// <summary>
		/// Writes the error.
		/// </summary>
		/// <param name="message">The message.</param>
		private void WriteError(string message)
		{
			// Writes local time as year-month-day, hours:minutes:seconds:seven fractional digits.
			// The literal colons are escaped in the format string, and " ERROR: " and the message
			// follow the timestamp.
			m_errorLogger.WriteTextLine(DateTime.Now.ToString("yyyy-MM-dd HH\\:mm\\:ss\\:fffffff") + " " + ERROR + ": " + message);
		}

		#endregion
	}
}
